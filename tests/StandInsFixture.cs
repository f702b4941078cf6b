using System;
using System.IO;
using Server.API;
using Stubs;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// Starts the stand-ins once, points the settings at them as a caller would, and starts Manager.
    /// </summary>
    public class StandInsFixture : IDisposable
    {
        /// <summary>
        /// Host and port are joined by a comma, the form Database_path is expected to hold. The
        /// same port appears in the second entry of Sql_servers.
        /// </summary>
        public const string Sql_data_source = "127.0.0.1,14330";
        public readonly SqlServerStandIn Sql_server;
        public readonly ErpStandIn Erp_server;
        public readonly RobotStandIn Robot = new RobotStandIn();
        public readonly DockingStationStandIn Docking_station = new DockingStationStandIn();
        public readonly AteStandIn Ate = new AteStandIn();

        public StandInsFixture()
        {
            // A Guid in the folder name gives each run its own database files.
            Sql_server = new SqlServerStandIn(Sql_data_source, Path.Combine(Path.GetTempPath(), "server-stand-in-" + Guid.NewGuid().ToString("N")));
            Sql_server.Create_database(Path.Combine(AppContext.BaseDirectory, "Schema.sql"), Path.Combine(AppContext.BaseDirectory, "sample_rows.sql"));
            SqlAPI.Provider_factory = Sql_server;
            Erp_server = new ErpStandIn(DeviceStandIn.Free_port(), Path.Combine(AppContext.BaseDirectory, "erp_records.txt"));
            Erp_server.Start();
            Robot.Start();
            Docking_station.Start();
            Ate.Start();

            Properties.Settings settings = Properties.Settings.Default;
            // Language 0 and an empty translation setting start every run from the same language
            // state.
            settings.Selected_language = 0;
            settings.Traslation_jason = string.Empty;
            // Entries are separated by '|' and fields by ';'. The first server cannot be reached,
            // so Initialize has to fall through to the second.
            settings.Sql_servers = "sql-down.invalid;1433;robotools;password;SW_ROBOTOOLS|127.0.0.1;14330;robotools;password;SW_ROBOTOOLS";
            settings.Priority_address = Erp_server.Address;
            settings.Robot_address = "127.0.0.1:" + Robot.Port;
            settings.Docking_station_address = "127.0.0.1:" + Docking_station.Port;
            settings.Ate_address = "127.0.0.1:" + Ate.Port;
            Manager.Initialize();
        }

        public void Dispose()
        {
            Erp_server.Stop();
            Robot.Stop();
            Docking_station.Stop();
            Ate.Stop();
        }
    }

    /// <summary>
    /// A test class on the stand-ins; each starts with the ERP address pointing at the ERP stand-in.
    /// </summary>
    public abstract class StandInsTestBase : ManagerTestBase
    {
        protected readonly StandInsFixture Stand_ins;

        protected StandInsTestBase(StandInsFixture stand_ins)
        {
            Stand_ins = stand_ins;
            // xUnit constructs the test class anew for each test, so this undoes any earlier test
            // that pointed the ERP address elsewhere.
            Properties.Settings.Default.Priority_address = stand_ins.Erp_server.Address;
        }
    }

    /// <summary>
    /// Tests in one collection share this fixture and do not run in parallel with each other, which
    /// the shared settings and Manager state rely on.
    /// </summary>
    [CollectionDefinition("Stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandInsFixture>
    {
    }
}
