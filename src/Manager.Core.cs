/*
 * Holds the server's shared state in static fields and starts it. Initialize reads the language
 * and the SQL server list from the settings, connects to the first server that answers, fills the
 * reference lists from its tables, creates the docking station and ATE clients and starts one
 * background thread. That thread sleeps on Robot_background_thread_pause_event and, each time the
 * event is set, writes the queued new translation keys to SQL. Connect_robot must succeed before
 * Start_bit_test can run a test. Every event goes out to the Event_published subscribers through
 * Publish.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using Server.API;
using Server.Events;
using Server.Localization;
using Server.Mail;
using static GlobalVariables;

namespace Server
{
    /// <summary>
    /// Manager's state, its start and the services its calls share.
    /// </summary>
    public static partial class Manager
    {
        #region Members

        public static List<DebugInfoType> Debug_info_Table = new List<DebugInfoType>();
        public static List<RobotUserMessageType> Robot_user_messages = new List<RobotUserMessageType>();
        public static List<RobotEdgeEndReasonType> Robot_edge_end_reasons = new List<RobotEdgeEndReasonType>();
        public static List<MailConfigurationType> Mails_configuration = new List<MailConfigurationType>();
        public static List<RobotoolsTranslateUserType> Robotools_translate_users = new List<RobotoolsTranslateUserType>();
        public static Dictionary<TranslationRowType, string> Languages_dictionary = new Dictionary<TranslationRowType, string>();
        /// <summary>
        /// Other code adds keys here, and the background thread removes them and writes them to
        /// SQL.
        /// </summary>
        public static BlockingCollection<TranslationRowType> New_translation_keys = new BlockingCollection<TranslationRowType>();
        public static LanguagesType Selected_language;
        public static List<SqlParamType> Sql_server_dns_list = new List<SqlParamType>();
        public static SqlParamType Local_sql_server_path = new SqlParamType();
        public static bool Network_connection;
        public static bool Remote_sql_server_connection;
        public static SqlAPI Database_api = new SqlAPI();
        public static RobotInfoType Robot_info = new RobotInfoType();
        public static RsAPI Robot_api;
        public static DockingStationAPI Docking_station_api;
        public static AteAPI Ate_api;
        /// <summary>
        /// Auto reset, so each Set lets the background thread drain the queue once, after which it
        /// blocks again.
        /// </summary>
        public static AutoResetEvent Robot_background_thread_pause_event = new AutoResetEvent(false);
        private static Thread robot_background_thread;

        /// <summary>
        /// Raised with every event Manager publishes; the user interface subscribes to it.
        /// </summary>
        public static event Action<ManagerEvent> Event_published;

        #endregion

        #region Start

        /// <summary>
        /// Reads the settings, connects to the first reachable SQL server, loads the reference tables and the
        /// selected language, creates the device APIs and starts the background thread.
        /// </summary>
        public static void Initialize()
        {
            Selected_language = (LanguagesType)Properties.Settings.Default.Selected_language;
            Load_default_app_translations();

            // The setting separates servers with '|' and fields with ';' in the order host, port,
            // user, password, database. For example, "host1;1433;u;p;db" gives Dns_path "host1"
            // and Port ",1433", so Dns_path + Port becomes "host1,1433". An entry with fewer than
            // five fields throws.
            Sql_server_dns_list = Properties.Settings.Default.Sql_servers.Split('|', StringSplitOptions.RemoveEmptyEntries)
                .Select(server => server.Split(';'))
                .Select(fields => new SqlParamType { Dns_path = fields[0], Port = "," + fields[1], User_name = fields[2], Password = fields[3], Default_db = fields[4] })
                .ToList();
            // Takes the first listed server whether or not it answers, or an empty SqlParamType
            // when the list is empty.
            Local_sql_server_path = Sql_server_dns_list.FirstOrDefault() ?? new SqlParamType();

            // Tries the servers in list order and stops at the first one whose connection check
            // succeeds.
            SqlParamType sql_server = Sql_server_dns_list.Find(server => Check_sql_connection(server.Dns_path, server.User_name, server.Password, server.Port));
            Network_connection = sql_server != null;
            Remote_sql_server_connection = Network_connection;
            // Without a server, the reference lists stay empty and Database_api keeps its default
            // instance.
            if (Network_connection)
            {
                Database_api = new SqlAPI { Database_path = sql_server.Dns_path + sql_server.Port, Database_username = sql_server.User_name,
                    Database_password = sql_server.Password, Database_initial_catalog = sql_server.Default_db };

                // Each table is loaded on its own, so one that fails only sends a notification and
                // the rest still load.
                Load_table("[SW_ROBOTOOLS].[dbo].[Debug Info]", Insert_debug_info_table_to_list);
                Load_table("[SW_DATA_GENERAL].[dbo].[Robot User Messages]", Insert_robot_user_messages_table_to_list);
                Load_table("[SW_DATA_GENERAL].[dbo].[Edge End Reasons]", Insert_robot_edge_end_reasons_table_to_list);
                Load_table("[SW_ROBOTOOLS].[dbo].[Mail Configurations]", Get_mail_configurations);
                Load_table("[SW_ROBOTOOLS].[dbo].[Translate Users]", Get_robotools_translate_users);
                Load_table("[SW_ROBOTESTS].[dbo].[Bit Input Params]", Insert_bit_input_params_table_to_list);
                Load_table("[SW_ROBOTESTS].[dbo].[Bit Output Params]", Insert_bit_output_params_table_to_list);
                Get_selected_language(Selected_language);
            }
            else
                Send_notifications("No SQL server can be reached.");

            // The addresses must be "host:port". A missing or non-numeric port makes int.Parse
            // throw, and these clients are created even when no SQL server was reached.
            string[] docking_station_address = Properties.Settings.Default.Docking_station_address.Split(':');
            Docking_station_api = new DockingStationAPI { Host = docking_station_address[0], Port = int.Parse(docking_station_address[1]) };
            string[] ate_address = Properties.Settings.Default.Ate_address.Split(':');
            Ate_api = new AteAPI { Host = ate_address[0], Port = int.Parse(ate_address[1]) };

            // A repeated Initialize reloads the settings and tables but never starts a second
            // background thread.
            if (robot_background_thread == null)
            {
                robot_background_thread = new Thread(Robot_background_thread) { IsBackground = true, Name = "Robot background thread" };
                robot_background_thread.Start();
            }
        }

        /// <summary>
        /// Passes the whole table to the given insert method. A null result from Send_query counts
        /// as a failure and sends a notification.
        /// </summary>
        private static void Load_table(string table_name, Action<DataTable> insert_to_list)
        {
            DataTable data_table = Database_api.Send_query("SELECT * FROM " + table_name, 240);
            if (data_table != null)
                insert_to_list(data_table);
            else
                Send_notifications("There is a problem with SQL data.");
        }

        /// <summary>
        /// Writes each queued translation key to SQL: an update when its English string is already known, else a new row.
        /// </summary>
        private static void Robot_background_thread()
        {
            // Never exits; the thread is a background thread, so it ends with the process.
            while (true)
            {
                Robot_background_thread_pause_event.WaitOne();
                // Drains every key queued up to now, then goes back to waiting for the next Set.
                while (New_translation_keys.TryTake(out TranslationRowType new_translation_key))
                {
                    // Matches on Source_string alone, unlike TranslationRowType equality, which
                    // also compares Controller_name. A known English string under a new controller
                    // therefore becomes an update, not a new row.
                    if (Languages_dictionary.Keys.Any(key => key.Source_string == new_translation_key.Source_string))
                        Update_traslation_data_base(new_translation_key);
                    else
                        Insert_new_traslations(new_translation_key);
                }
            }
        }

        #endregion

        #region Bit test parameters

        private static List<string> Get_param_names(DataRow row)
        {
            List<string> param_names = new List<string>();
            // Reads "Param 1", "Param 2" and onward, and stops at the first column that is missing
            // or null. For example, "A", null, "C" gives ["A"].
            for (int i = 1; row.Table.Columns.Contains("Param " + i) && row["Param " + i] != DBNull.Value; i++)
                param_names.Add(row["Param " + i].ToString());
            return param_names;
        }

        public static void Insert_bit_input_params_table_to_list(DataTable data_table)
        {
            // A new list replaces the old one, so loading again does not duplicate the rows.
            Bit_input_params_table = new List<BitTestInputParam>();
            foreach (DataRow row in data_table.Rows)
            {
                // The (int) casts unbox, so the columns must hold exactly int values; any other
                // numeric type throws InvalidCastException.
                BitTestInputParam input_param = new BitTestInputParam { test_id = (int)row["Test Id"], robot_type = (int)row["Robot Type"] };
                input_param.input_params.Add(new BitTestParam { param_name = row["Test Name"].ToString() });
                input_param.input_params.AddRange(Get_param_names(row).Select(name => new BitTestParam { param_name = name }));
                Bit_input_params_table.Add(input_param);
            }
        }

        public static void Insert_bit_output_params_table_to_list(DataTable data_table)
        {
            Bit_output_params_table = new List<BitTestOutputParam>();
            foreach (DataRow row in data_table.Rows)
                Bit_output_params_table.Add(new BitTestOutputParam { test_id = (int)row["Test Id"], robot_type = (int)row["Robot Type"], output_param_names = Get_param_names(row) });
        }

        #endregion

        #region Robot

        /// <summary>
        /// Connects the RS robot at its configured address and reads its identity from its EEPROM strings.
        /// </summary>
        public static bool Connect_robot()
        {
            string[] robot_address = Properties.Settings.Default.Robot_address.Split(':');
            Robot_api = new RsAPI { Host = robot_address[0], Port = int.Parse(robot_address[1]) };
            // Reset before the read, so a failed read leaves Robot_info disconnected and empty.
            Robot_info = new RobotInfoType();
            if (!Robot_api.Get_eeprom_strings())
                return false;

            // Get_eeprom_strings fills Response_info, and the configuration is taken from
            // parameter 3 of its entry 9.
            Robot_info.Robot_configuration = (int)Robot_api.Response_info[9].api_parameters[3].parameter;
            Robot_info.Robot_type = RobotType.RS_robot;
            Robot_info.Is_connected = true;
            return true;
        }

        /// <summary>
        /// Runs a BIT test on the connected robot; its result is published by Test_result_handler.
        /// </summary>
        public static bool Start_bit_test(int test_id)
        {
            // Returns false without contacting the robot when no connection has succeeded.
            if (Robot_api == null || !Robot_info.Is_connected)
                return false;
            return Robot_api.Start_bit_test(test_id);
        }

        public static void Test_result_handler(int test_id, List<string> parameter_names, List<string> parameter_values, long test_errors, long test_warnings, bool extended)
        {
            Publish(new BitTestResultEvent(test_id, parameter_names, parameter_values, test_errors, test_warnings, extended));
        }

        #endregion

        #region Services

        public static void Publish(ManagerEvent manager_event)
        {
            // With no subscribers the event is dropped without error.
            Event_published?.Invoke(manager_event);
        }

        public static void Send_notifications(string message)
        {
            Publish(new NotificationEvent(message));
        }

        public static void Catch_exception(Exception e, string function_name, int error_code, string description)
        {
            // Writes the error code, function name, description and the exception's full text as
            // one log line.
            Logger.Log.Write_line(error_code + " " + function_name + " (" + description + "): " + e);
        }

        public static bool Check_sql_connection(string dns_path, string user_name, string password, string port)
        {
            SqlAPI sql_api = new SqlAPI { Database_path = dns_path + port, Database_username = user_name, Database_password = password };
            // Only checks that the server accepts a connection; unlike the Database_api built in
            // Initialize, no initial catalog is set here.
            return sql_api.Connect("3");
        }

        /// <summary>
        /// Sets field from a SQL value, converted to the field's type; a null value leaves it as it is.
        /// </summary>
        public static void Get_object_value<T>(ref T field, object value)
        {
            // Converts with Convert.ChangeType; for example, a long 5 read into an int field gives
            // 5. An incompatible value throws. A null or DBNull value keeps the field's earlier
            // value, so callers set defaults before calling this.
            if (value != null && value != DBNull.Value)
                field = (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// The edge end reason of an id; empty when the id is unknown.
        /// </summary>
        public static string Get_Robot_edge_end_reasons(int id)
        {
            // Takes the first reason with this id, if there are duplicates.
            RobotEdgeEndReasonType reason = Robot_edge_end_reasons.Find(edge_end_reason => edge_end_reason.Id == id);
            return reason != null ? reason.Edge_end_reason : string.Empty;
        }

        #endregion
    }
}
