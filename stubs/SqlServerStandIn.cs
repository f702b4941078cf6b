// Stand-in for SQL Server, which cannot run here: an ADO.NET provider over SQLite. Each catalog is one SQLite
// file in a folder; a connection attaches them all (its Initial Catalog first) and `[CAT].[dbo].[Table]` becomes `[CAT].[Table]`.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    /// <summary>
    /// Provider factory answering one SQL Server `Data Source` from SQLite files, one a catalog.
    /// </summary>
    public class SqlServerStandIn : DbProviderFactory
    {
        #region Fields

        /// <summary>The catalogs served, each a `CATALOG.db` file in the folder.</summary>
        public static readonly string[] Catalogs = { "SW_ROBOTOOLS", "SW_DATA_GENERAL", "SW_ROBOTESTS", "SW_ROBOT_OPERATION_DATA_TEST" };

        /// <summary>The only `Data Source` a connection can open, e.g. `127.0.0.1,14330`.</summary>
        public readonly string Data_source;

        /// <summary>The folder holding the catalog files.</summary>
        public readonly string Folder;

        private static readonly Regex Identity = new Regex(@"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", RegexOptions.IgnoreCase);

        #endregion

        #region Factory

        /// <summary>Creates the stand-in for a data source whose catalogs live in folder.</summary>
        public SqlServerStandIn(string data_source, string folder)
        {
            Data_source = data_source;
            Folder = folder;
        }

        /// <summary>
        /// Deletes the catalog files, then runs the schema and the sample rows scripts (statements end with `;` at a line end;
        /// `int IDENTITY(1,1)` becomes `INTEGER` and `(max)` is dropped).
        /// </summary>
        public void Create_database(string schema_path, string sample_rows_path)
        {
            Directory.CreateDirectory(Folder);
            foreach (string catalog in Catalogs)
                File.Delete(Catalog_path(catalog));
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ["Data Source"] = Data_source, ["Initial Catalog"] = Catalogs[0] };
            using (DbConnection connection = CreateConnection())
            {
                connection.ConnectionString = builder.ConnectionString;
                connection.Open();
                foreach (string path in new[] { schema_path, sample_rows_path })
                    foreach (string statement in Regex.Split(File.ReadAllText(path), @";[ \t]*\r?$", RegexOptions.Multiline).Where(text => text.Trim().Length > 0))
                        using (DbCommand command = connection.CreateCommand())
                        {
                            command.CommandText = Identity.Replace(Regex.Replace(statement, @"\(\s*max\s*\)", string.Empty, RegexOptions.IgnoreCase), "INTEGER");
                            command.ExecuteNonQuery();
                        }
            }
        }

        /// <summary>The SQLite file of a catalog.</summary>
        public string Catalog_path(string catalog) => Path.Combine(Folder, catalog + ".db");

        /// <inheritdoc/>
        public override DbConnection CreateConnection() => new StandInConnection(this);

        /// <inheritdoc/>
        public override DbCommand CreateCommand() => new StandInCommand();

        /// <inheritdoc/>
        public override DbParameter CreateParameter() => new SqliteParameter();

        #endregion

        #region Connection

        private class StandInException : DbException
        {
            public StandInException(string message) : base(message)
            {
                HResult = -2146232060; // the HRESULT of SQL Server client errors
            }
        }

        private class StandInConnection : DbConnection
        {
            private readonly SqlServerStandIn Server;
            private string Catalog = string.Empty;
            public SqliteConnection Sqlite;

            public StandInConnection(SqlServerStandIn server)
            {
                Server = server;
            }

            /// <summary>
            /// The string is stored as given, with no parsing; only Data Source and Initial Catalog
            /// are read, and only at Open. SqlConnection's setter, unlike this, rejects keywords it
            /// does not support.
            /// </summary>
            public override string ConnectionString { get; set; } = string.Empty;
            public override string Database => Catalog;
            public override string DataSource => Server.Data_source;
            /// <summary>
            /// Gives "SQLite " with no number while the connection is closed, unlike SqlConnection,
            /// which throws InvalidOperationException when ServerVersion is read on a closed
            /// connection.
            /// </summary>
            public override string ServerVersion => "SQLite " + Sqlite?.ServerVersion;
            public override ConnectionState State => Sqlite?.State ?? ConnectionState.Closed;

            public override void Open()
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
                string source = builder.TryGetValue("Data Source", out object value) ? value as string : null;
                if (source != Server.Data_source)
                    throw new StandInException("A network-related error occurred: the server '" + source + "' was not found or was not accessible.");
                string catalog = builder.TryGetValue("Initial Catalog", out value) ? value as string ?? string.Empty : string.Empty;
                // With no Initial Catalog the login's default database, the first catalog, is opened.
                Catalog = catalog == string.Empty ? Catalogs[0] : Catalogs.FirstOrDefault(name => name.Equals(catalog, StringComparison.OrdinalIgnoreCase));
                if (Catalog == null)
                    throw new StandInException("Cannot open database \"" + catalog + "\" requested by the login.");
                Sqlite = new SqliteConnection("Data Source=:memory:;Pooling=False");
                Sqlite.Open();
                foreach (string name in Catalogs.OrderBy(name => name != Catalog))
                    using (SqliteCommand attach = Sqlite.CreateCommand())
                    {
                        attach.CommandText = "ATTACH DATABASE @path AS [" + name + "]";
                        attach.Parameters.AddWithValue("@path", Server.Catalog_path(name));
                        attach.ExecuteNonQuery();
                    }
            }

            public override void Close()
            {
                Sqlite?.Dispose();
                Sqlite = null;
            }

            public override void ChangeDatabase(string database_name)
            {
                Close();
                // Closes, rewrites Initial Catalog in ConnectionString and reopens, so it works on
                // a closed connection and changes the string. SqlConnection instead needs an open
                // connection and leaves its ConnectionString as it was.
                ConnectionString = new DbConnectionStringBuilder { ConnectionString = ConnectionString, ["Initial Catalog"] = database_name }.ConnectionString;
                Open();
            }

            protected override DbTransaction BeginDbTransaction(IsolationLevel isolation_level) => Sqlite.BeginTransaction(isolation_level);

            protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };

            protected override void Dispose(bool disposing)
            {
                Close();
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Command

        private class StandInCommand : DbCommand
        {
            private static readonly Regex Dbo = new Regex(@"\.\s*(\[dbo\]|dbo)\s*\.", RegexOptions.IgnoreCase);
            private readonly SqliteCommand Inner = new SqliteCommand();
            private StandInConnection Owner;

            public override string CommandText { get; set; } = string.Empty;
            public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
            public override CommandType CommandType { get => Inner.CommandType; set => Inner.CommandType = value; }
            public override bool DesignTimeVisible { get => Inner.DesignTimeVisible; set => Inner.DesignTimeVisible = value; }
            public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }
            protected override DbConnection DbConnection { get => Owner; set => Owner = (StandInConnection)value; }
            protected override DbParameterCollection DbParameterCollection => Inner.Parameters;
            protected override DbTransaction DbTransaction { get => Inner.Transaction; set => Inner.Transaction = (SqliteTransaction)value; }

            private SqliteCommand Rewritten()
            {
                Inner.Connection = Owner?.Sqlite;
                Inner.CommandText = Dbo.Replace(CommandText, ".");
                return Inner;
            }

            public override void Cancel() => Inner.Cancel();
            public override void Prepare() => Rewritten().Prepare();
            public override int ExecuteNonQuery() => Rewritten().ExecuteNonQuery();
            public override object ExecuteScalar() => Rewritten().ExecuteScalar();
            protected override DbParameter CreateDbParameter() => Inner.CreateParameter();

            /// <summary>
            /// The behavior argument is ignored, and every row is read into a DataTable before a
            /// reader over it is returned. SqlCommand, unlike this, honors CommandBehavior and
            /// streams rows from the server.
            /// </summary>
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
            {
                DataTable table = new DataTable();
                using (SqliteDataReader reader = Rewritten().ExecuteReader())
                {
                    DataTable schema = reader.FieldCount > 0 ? reader.GetSchemaTable() : null;
                    Type[] declared = Enumerable.Range(0, reader.FieldCount)
                        .Select(i => schema.Rows[i]["BaseColumnName"] is DBNull ? null : Declared_type(reader.GetDataTypeName(i))).ToArray();
                    string[] names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    for (int i = 0; i < names.Length; i++)
                        table.Columns.Add(table.Columns.Contains(names[i]) ? "Column" + (i + 1) : names[i], declared[i] ?? Value_type(rows.Select(row => row[i])));
                    foreach (object[] values in rows)
                        table.Rows.Add(values.Select((value, i) => value is DBNull ? value : Convert.ChangeType(value, table.Columns[i].DataType, CultureInfo.InvariantCulture)).ToArray());
                }
                return table.CreateDataReader();
            }

            private static Type Declared_type(string type_name) => type_name.Split('(')[0].Trim().ToLowerInvariant() switch
            {
                "smallint" => typeof(short),
                "int" or "integer" => typeof(int),
                "bigint" => typeof(long),
                "bit" => typeof(bool),
                "float" or "real" => typeof(double),
                "decimal" or "numeric" => typeof(decimal),
                "datetime" or "date" => typeof(DateTime),
                "nvarchar" or "varchar" or "text" => typeof(string),
                _ => null
            };

            private static Type Value_type(IEnumerable<object> values)
            {
                List<object> present = values.Where(value => !(value is DBNull)).ToList();
                if (present.Count > 0 && present.All(value => value is long))
                    return typeof(long);
                return present.Count > 0 && present.All(value => value is long || value is double) ? typeof(double) : typeof(string);
            }

            protected override void Dispose(bool disposing)
            {
                Inner.Dispose();
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
