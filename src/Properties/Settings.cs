/*
 * Keeps the server's user-scoped settings as typed properties over ApplicationSettingsBase. Each
 * property reads and writes the base indexer under a key equal to its own name. When no saved
 * value exists, the attribute's default string is converted to the property type. Code reaches the
 * settings through the shared Default instance.
 */
using System.Configuration;

namespace Server.Properties
{
    /// <summary>
    /// The server's user settings. The defaults name the production hosts.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one instance for use from several threads, and the cast is needed
        /// because it returns the base type.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Until a value is saved for the user, the getter yields 0, parsed from the default
        /// string.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Selected_language
        {
            get { return (int)this["Selected_language"]; }
            set { this["Selected_language"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Traslation_jason
        {
            // The key must match the property name as spelled here, or the indexer cannot find the
            // setting.
            get { return (string)this["Traslation_jason"]; }
            set { this["Traslation_jason"] = value; }
        }

        /// <summary>
        /// The SQL servers in the order they are tried, separated by '|'; each "dns;port;user;password;default database".
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("sql-local.example;1433;robotools;;SW_ROBOTOOLS|sql-server.example;1433;robotools;;SW_ROBOTOOLS")]
        public string Sql_servers
        {
            // The whole '|'-separated list comes back as one string, and no splitting happens
            // here.
            get { return (string)this["Sql_servers"]; }
            set { this["Sql_servers"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("http://priority-server.example/robots")]
        public string Priority_address
        {
            get { return (string)this["Priority_address"]; }
            set { this["Priority_address"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("robot.example:5000")]
        public string Robot_address
        {
            // Host and port come together as one "host:port" string, unlike TcpLink's separate
            // Host and Port.
            get { return (string)this["Robot_address"]; }
            set { this["Robot_address"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("docking-station.example:5001")]
        public string Docking_station_address
        {
            get { return (string)this["Docking_station_address"]; }
            set { this["Docking_station_address"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ate.example:5002")]
        public string Ate_address
        {
            get { return (string)this["Ate_address"]; }
            set { this["Ate_address"] = value; }
        }
    }
}
