using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace Server.API
{
    /// <summary>
    /// The SQL Server client: one connection a call, through an ADO.NET provider factory.
    /// </summary>
    public class SqlAPI
    {
        /// <summary>
        /// The provider every connection is opened through; SQL Server's unless a caller sets another.
        /// </summary>
        public static DbProviderFactory Provider_factory = SqlClientFactory.Instance;

        public string Database_path { get; set; }
        public string Database_username { get; set; }
        public string Database_password { get; set; }
        public string Database_initial_catalog { get; set; }

        private DbConnection Create_connection(string timeout_seconds)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = Database_path;
            builder["Initial Catalog"] = Database_initial_catalog;
            builder["User ID"] = Database_username;
            builder["Password"] = Database_password;
            builder["Connect Timeout"] = timeout_seconds;
            builder["TrustServerCertificate"] = "True";
            DbConnection connection = Provider_factory.CreateConnection();
            connection.ConnectionString = builder.ConnectionString;
            return connection;
        }

        private DbCommand Create_command(DbConnection connection, string query, int timeout, object[] parameters)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = query;
            command.CommandTimeout = timeout;
            for (int i = 0; i < parameters.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = parameters[i] == null || parameters[i] as string == string.Empty ? DBNull.Value : parameters[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Opens and closes a connection; false when the server can't be reached in timeout_seconds.
        /// </summary>
        public bool Connect(string timeout_seconds)
        {
            try
            {
                using (DbConnection connection = Create_connection(timeout_seconds))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs a query; values are passed as the parameters @p0, @p1, ... . Returns the filled table, or null when the query can't run.
        /// </summary>
        public DataTable Send_query(string query, int timeout, params object[] parameters)
        {
            try
            {
                using (DbConnection connection = Create_connection("15"))
                {
                    connection.Open();
                    using (DbCommand command = Create_command(connection, query, timeout, parameters))
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        DataTable data_table = new DataTable();
                        data_table.Load(reader);
                        return data_table;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private int Execute_non_query(string query, object[] parameters)
        {
            using (DbConnection connection = Create_connection("15"))
            {
                connection.Open();
                using (DbCommand command = Create_command(connection, query, 30, parameters))
                    return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The highest value of a column, 0 when the table is empty.
        /// </summary>
        public int Get_last_column_value(string table_name, string column_name)
        {
            DataTable data_table = Send_query("SELECT MAX(" + column_name + ") FROM " + table_name, 30);
            if (data_table == null || data_table.Rows.Count == 0 || data_table.Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(data_table.Rows[0][0]);
        }

        /// <summary>
        /// Inserts a row. With check_keys, a row whose key columns (key_indexes of columns) hold the same values is
        /// updated when replace_existing is set, and otherwise left as it is with no row added.
        /// </summary>
        public bool Add_row(string table_name, string[] columns, string[] values, bool replace_existing, bool check_keys, List<int> key_indexes)
        {
            if (check_keys)
            {
                List<string> key_columns = key_indexes.Select(index => columns[index]).ToList();
                List<string> key_values = key_indexes.Select(index => values[index]).ToList();
                string where = string.Join(" AND ", key_columns.Select((column, i) => "[" + column + "] = @p" + i));
                DataTable existing = Send_query("SELECT COUNT(*) FROM " + table_name + " WHERE " + where, 30, key_values.ToArray());
                if (existing == null)
                    return false;
                if (Convert.ToInt32(existing.Rows[0][0]) > 0)
                    return replace_existing && Update_row(table_name, columns, values, key_columns, key_values);
            }

            string column_list = string.Join(", ", columns.Select(column => "[" + column + "]"));
            string value_list = string.Join(", ", columns.Select((column, i) => "@p" + i));
            return Execute_non_query("INSERT INTO " + table_name + " (" + column_list + ") VALUES (" + value_list + ")", values) > 0;
        }

        /// <summary>
        /// Sets columns_set to values_set in the rows whose columns_where hold values_where.
        /// </summary>
        public bool Update_row(string table_name, string[] columns_set, string[] values_set, List<string> columns_where, List<string> values_where)
        {
            string set = string.Join(", ", columns_set.Select((column, i) => "[" + column + "] = @p" + i));
            string where = string.Join(" AND ", columns_where.Select((column, i) => "[" + column + "] = @p" + (columns_set.Length + i)));
            return Execute_non_query("UPDATE " + table_name + " SET " + set + " WHERE " + where, values_set.Concat(values_where).ToArray()) > 0;
        }
    }
}
