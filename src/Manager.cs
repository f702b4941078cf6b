/*
 * Loads SQL result tables into Manager's shared static lists and settings, keeps the translation
 * dictionary in step across the database, the saved settings JSON and newly reported keys, and
 * answers lookup and connectivity queries. It also builds per-robot history objects and forwards
 * docking station and ATE commands. Results reach the rest of the program mostly through Publish
 * events, not return values. Database_api is shared, and its Database_initial_catalog is
 * reassigned by several methods, so each query first sets the catalog it needs. The table loaders
 * replace their target list before parsing, so a failed load leaves only the rows read before the
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

using Server.Events;
using Server.Logger;
using Server.Network;
using System.Data;
using Server.Localization;
using Server.Mail;
using RobotoolsAPI;
using Server.API;
using static GlobalVariables;
using System.Management;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using static RobotoolsAPI.ProtoAPI;
using static GlobalVariables.DockingStationCommandType;
using Server.Data_History.RsData;
using Server.Data_History.RcData;
using Server.Data_History;

namespace Server
{
    /// <summary>
    /// Manager works between dispatcher and network.
    /// </summary>
    public static partial class Manager
    {

        #region Sql Handle

        /// <summary>
        /// Builds Debug_info_Table from a debug-definition table, one DebugInfoType per row, then
        /// fills each entry's Debug_row_count from the finished list.
        /// </summary>
        public static void Insert_debug_info_table_to_list(DataTable data_table)
        {
            // The list is replaced before the try. If a row fails to parse, the list keeps only
            // the rows added before that row.
            Debug_info_Table = new List<DebugInfoType>();

            try
            {
                foreach (DataRow row in data_table.Rows)
                {
                    DebugInfoType debug_row = new DebugInfoType();

                    // Each column is checked for DBNull, so a null cell leaves that field at its
                    // default. The casts unbox directly, so a column stored with another numeric
                    // type throws InvalidCastException and ends in the catch block.
                    if (row["product family id"] != DBNull.Value)
                        debug_row.Robot_type = (RobotType)row["product family id"];
                    if (row["Debug Type"] != DBNull.Value)
                        debug_row.Debug_id = (int)row["Debug Type"];
                    if (row["Debug Name"] != DBNull.Value)
                        debug_row.Debug_name = row["Debug Name"].ToString();
                    if (row["Row Prefix"] != DBNull.Value)
                        debug_row.Row_prefix = row["Row Prefix"].ToString();
                    if (row["Debug Row Number"] != DBNull.Value)
                        debug_row.Debug_row_number = (int)row["Debug Row Number"];
                    if (row["Debug Row Param Count"] != DBNull.Value)
                        debug_row.Debug_row_param_count = (int)row["Debug Row Param Count"];
                    if (row["Debug String"] != DBNull.Value)
                        debug_row.Debug_string = row["Debug String"].ToString();
                    if (row["Debug Group Name"] != DBNull.Value)
                        debug_row.Debug_gruop_name = row["Debug Group Name"].ToString();

                    // Reads "Param 1" up to "Param 150" in order and stops at the first null, so
                    // values after a gap are ignored. For example, Param 1 "x", Param 2 "y", Param
                    // 3 "x" and a null Param 4 give three entries, and only the third is flagged
                    // as a duplicate. A table without a "Param N" column throws and ends in the
                    // catch block.
                    for (int i = 1; i <= 150; i++)
                    {
                        if (row["Param " + i] != DBNull.Value)
                        {

                            // Checks only the parameters already added for this row, so the first
                            // occurrence of a name keeps Is_duplicated false and each later repeat
                            // is true.
                            bool is_duplicated = debug_row.Debug_data.Find((name) => name.Name == row["Param " + i].ToString()) != null;
                            debug_row.Debug_data.Add(new DebugInfoType.DebugParametersType() { Name = row["Param " + i].ToString(), Is_duplicated = is_duplicated });
                        }
                        else
                            break;
                    }

                    Debug_info_Table.Add(debug_row);
                }

                // Runs only after every row is loaded, so each count covers the whole table. Three
                // rows with Debug_id 7 each get Debug_row_count 3. Each row rescans the full list.
                for (int i = 0; i < Debug_info_Table.Count(); i++)
                {
                    Debug_info_Table[i].Debug_row_count = Debug_info_Table.FindAll(same_debug_type => (same_debug_type.Debug_id == Debug_info_Table[i].Debug_id)).Count();
                }
            }
            catch (Exception e)
            {
                // On any parse failure the user is notified and Network_connection is cleared.
                // Clearing it makes Get_selected_language return without querying. The exception
                // is then logged.
                Send_notifications("There is a problem with SQL data.");
                Network_connection = false;
                Catch_exception(e, "Insert_debug_info_table_to_list", 5976, "Insert debug info");
            }

        }

        /// <summary>
        /// Fills Robot_user_messages from a message table, one entry per row, using the same
        /// null-skipping and partial-list-on-failure behaviour as the debug loader.
        /// </summary>
        public static void Insert_robot_user_messages_table_to_list(DataTable data_table)
        {
            Robot_user_messages = new List<RobotUserMessageType>();

            try
            {
                foreach (DataRow row in data_table.Rows)
                {
                    RobotUserMessageType robot_user_message_row = new RobotUserMessageType();

                    // Inser type parm from DB
                    if (row["Message Type"] != DBNull.Value)
                        robot_user_message_row.Message_type = (RobotMessageType)row["Message Type"];
                    // Insert robot type param from DB
                    if (row["Robot Type"] != DBNull.Value)
                        robot_user_message_row.Robot_type = (RobotType)row["Robot Type"];
                    // Insert message id param from DB
                    if (row["Message Id"] != DBNull.Value)
                        robot_user_message_row.Message_id = (int)row["Message Id"];
                    // Insert message param from DB
                    if (row["Message"] != DBNull.Value)
                        robot_user_message_row.Message = row["Message"].ToString();

                    Robot_user_messages.Add(robot_user_message_row);
                }
            }
            catch (Exception e)
            {
                Send_notifications("There is a problem with SQL data.");
                Network_connection = false;
                Catch_exception(e, "Insert_robot_user_messages_table_to_list", 6009, "Insert Robot User Messages");
            }
        }

        /// <summary>
        /// Fills Robot_edge_end_reasons with id and description pairs, using the same rules as the
        /// other table loaders.
        /// </summary>
        public static void Insert_robot_edge_end_reasons_table_to_list(DataTable data_table)
        {
            Robot_edge_end_reasons = new List<RobotEdgeEndReasonType>();

            try
            {
                foreach (DataRow row in data_table.Rows)
                {
                    RobotEdgeEndReasonType robot_row = new RobotEdgeEndReasonType();

                    // Inser id from DB
                    if (row["edge end reason id"] != DBNull.Value)
                        robot_row.Id = (int)row["edge end reason id"];
                    // Insert description from DB
                    if (row["edge end reason description"] != DBNull.Value)
                        robot_row.Edge_end_reason = row["edge end reason description"].ToString();

                    Robot_edge_end_reasons.Add(robot_row);
                }
            }
            catch (Exception e)
            {
                Send_notifications("There is a problem with SQL data.");
                Network_connection = false;
                Catch_exception(e, "Insert_robot_edge_end_reasons_table_to_list", 6036, "Insert_robot_edge_end_reasons_table_to_list");
            }
        }

        /// <summary>
        /// Walks Sql_server_dns_list in order and builds Database_api from the first server that
        /// passes Check_sql_connection. The database path is Dns_path with Port appended as plain
        /// text. It then returns the next free test id.
        /// </summary>
        public static int Get_last_test_id()
        {
            foreach (SqlParamType sql_param in Sql_server_dns_list)
            {
                if (Check_sql_connection(sql_param.Dns_path, sql_param.User_name, sql_param.Password, sql_param.Port))
                {
                    Database_api = new SqlAPI
                    {
                        Database_path = sql_param.Dns_path + sql_param.Port,
                        Database_username = sql_param.User_name,
                        Database_password = sql_param.Password,
                        Database_initial_catalog = Local_sql_server_path.Default_db
                    };
                    Remote_sql_server_connection = true;
                    break;
                }
            }
            // This catalog reassignment runs whether or not the loop found a server, and it
            // overrides the Default_db catalog set just above.
            Database_api.Database_initial_catalog = "SW_ROBOTESTS";

            // Returns the last Test Id value plus one, so a last id of 41 gives 42. A result of -1
            // signals that no remote server connection is flagged.
            if (Remote_sql_server_connection)
            {
                return Database_api.Get_last_column_value("[Test Types]", "[Test Id]") + 1;
            }
            else
                return -1;
        }

        #region Robotools services

        /// <summary>
        /// Rebuilds Mails_configuration from a mail table. Every column is guarded by
        /// Columns.Contains, so a table lacking some columns still loads with defaults. There is no
        /// try block here, so cast failures propagate to the caller.
        /// </summary>
        public static void Get_mail_configurations(DataTable data_table)
        {
             Mails_configuration = new List<MailConfigurationType>(); // inizializes list

            foreach (DataRow row in data_table.Rows)
            {
                MailConfigurationType mail_kind;
                mail_kind = new MailConfigurationType();

                // insert mail params from DB
                if (data_table.Columns.Contains("Application Type") && row["Application Type"] != DBNull.Value)
                    mail_kind.Application_type = row["Application Type"].ToString();
                if (data_table.Columns.Contains("Feedback Type") && row["Feedback Type"] != DBNull.Value)
                    mail_kind.Feedback_type = (MailFeedbackType)row["Feedback Type"];
                if (data_table.Columns.Contains("Source Mail") && row["Source Mail"] != DBNull.Value)
                    mail_kind.Source_mail = row["Source Mail"].ToString();
                if (data_table.Columns.Contains("User Name") && row["User Name"] != DBNull.Value)
                    mail_kind.User_name = row["User Name"].ToString();
                if (data_table.Columns.Contains("Password") && row["Password"] != DBNull.Value)
                    mail_kind.Password = row["Password"].ToString();
                if (data_table.Columns.Contains("Port") && row["Port"] != DBNull.Value)
                    mail_kind.Port = (int)row["Port"];
                if (data_table.Columns.Contains("Smtp") && row["Smtp"] != DBNull.Value)
                    mail_kind.Smtp = row["Smtp"].ToString();
                // Splits on commas without trimming, so "a,b" gives "a" and "b", while "a, b"
                // gives "a" and " b" with a leading space.
                if (data_table.Columns.Contains("Mail Adresses") && row["Mail Adresses"] != DBNull.Value)
                    mail_kind.Mail_adresses = new List<string>(row["Mail Adresses"].ToString().Split(','));
                if (data_table.Columns.Contains("Max Size") && row["Max Size"] != DBNull.Value)
                    mail_kind.Max_size = (int)row["Max Size"];

                Mails_configuration.Add(mail_kind);

            }
        }


        /// <summary>
        /// Rebuilds Robotools_translate_users from a user table. Every flag is unboxed as bool, so
        /// those columns must hold bit values. A missing column is skipped, and exceptions are not
        /// caught here.
        /// </summary>
        public static void Get_robotools_translate_users(DataTable data_table)
        {
            Robotools_translate_users = new List<RobotoolsTranslateUserType>(); // inizializes list

            foreach (DataRow row in data_table.Rows)
            {
                RobotoolsTranslateUserType user;
                user = new RobotoolsTranslateUserType();

                // insert user params from DB
                if (data_table.Columns.Contains("User Name") && row["User Name"] != DBNull.Value)
                    user.User_name = row["User Name"].ToString();
                if ( data_table.Columns.Contains("Password") && row["Password"] != DBNull.Value)
                    user.Password = row["Password"].ToString();
                if (data_table.Columns.Contains("Active") && row["Active"] != DBNull.Value)
                    user.Active = (bool)row["Active"];
                if (data_table.Columns.Contains("Translate Tab") && row["Translate Tab"] != DBNull.Value)
                    user.Translate_tab = (bool)row["Translate Tab"];
                if (data_table.Columns.Contains("Version Managemant Tab") && row["Version Managemant Tab"] != DBNull.Value)
                    user.Version_managemant_tab = (bool)row["Version Managemant Tab"];
                if (data_table.Columns.Contains("Admin Managment") && row["Admin Managment"] != DBNull.Value)
                    user.Admin_managment = (bool)row["Admin Managment"];
                if (data_table.Columns.Contains("Admin Name") && row["Admin Name"] != DBNull.Value)
                    user.Admin_name = row["Admin Name"].ToString();
                if (data_table.Columns.Contains("German") && row["German"] != DBNull.Value)
                    user.German = (bool)row["German"];
                if (data_table.Columns.Contains("Danish") && row["Danish"] != DBNull.Value)
                    user.Danish = (bool)row["Danish"];
                if (data_table.Columns.Contains("French") && row["French"] != DBNull.Value)
                    user.French = (bool)row["French"];
                if (data_table.Columns.Contains("Italian") && row["Italian"] != DBNull.Value)
                    user.Italian = (bool)row["Italian"];
                if (data_table.Columns.Contains("Norwegian") && row["Norwegian"] != DBNull.Value)
                    user.Norwegian = (bool)row["Norwegian"];
                if (data_table.Columns.Contains("Swedish") && row["Swedish"] != DBNull.Value)
                    user.Swedish = (bool)row["Swedish"];
                if (data_table.Columns.Contains("Dutch") && row["Dutch"] != DBNull.Value)
                    user.Dutch = (bool)row["Dutch"];
                if (data_table.Columns.Contains("English Validation") && row["English Validation"] != DBNull.Value)
                    user.English_validation = (bool)row["English Validation"];
                if (data_table.Columns.Contains("Language Option") && row["Language Option"] != DBNull.Value)
                    user.Language_option = (bool)row["Language Option"];
                if (data_table.Columns.Contains("Export To Excel") && row["Export To Excel"] != DBNull.Value)
                    user.Export_to_excel = (bool)row["Export To Excel"];
                if (data_table.Columns.Contains("Controller Column") && row["Controller Column"] != DBNull.Value)
                    user.Controller_column = (bool)row["Controller Column"];

                Robotools_translate_users.Add(user);

            }

            // Publishes both the raw table and the parsed user list in the second and third
            // LanguageTableEvent slots.
            Publish(new LanguageTableEvent(null, data_table, Robotools_translate_users, null));
        }

        /// <summary>
        /// Selects language.
        /// </summary>
        /// <param name="language">The language.</param>
        public static void Select_language(LanguagesType language)
        {
            // Selecting the current language again does nothing: no settings write, no reload and
            // no event.
            if (language == Selected_language) return;

            Selected_language = language;


            // Save the selected language variable in the application settings
            Server.Properties.Settings.Default.Selected_language = language.GetHashCode();
            // The new choice is persisted before the reload so the setting is stored even if the
            // database query below fails.
            Server.Properties.Settings.Default.Save();         // Saves settings
            Server.Properties.Settings.Default.Upgrade();      // Force upgrade from previous version
            
            // The dictionary is reloaded before the event is published, so subscribers read the
            // new language. If Network_connection is false, the reload is skipped and the old
            // dictionary stays.
            Get_selected_language(language);
            
            Publish(new SelectedLanguageChangedEvent(language));
        }

        /// <summary>
        /// Deserializes json string which is contain default translations of the application from the application settings
        /// </summary>
        public static void Load_default_app_translations()
        {
            // Uses the same DictionaryAsArrayResolver that Get_selected_language uses when writing
            // Traslation_jason, so the dictionary with object keys round-trips as an array.
            JsonSerializerSettings dictionary_as_array_resolver = new JsonSerializerSettings()
            {
                Formatting = Formatting.Indented,
                ContractResolver = new DictionaryAsArrayResolver(),
            };
            string jsonStringFromSettings = Server.Properties.Settings.Default.Traslation_jason;
            Languages_dictionary = JsonConvert.DeserializeObject<Dictionary<TranslationRowType, string>>(jsonStringFromSettings, dictionary_as_array_resolver);
            // An empty or missing settings string deserializes to null. It is replaced with an
            // empty dictionary so later lookups and Add calls have a valid object.
            if (Languages_dictionary == null)
                Languages_dictionary = new Dictionary<TranslationRowType, string>();
        }

        /// <summary>
        /// Queues a key reported by the UI and sets Robot_background_thread_pause_event, so a
        /// thread waiting on that event resumes and can process the queue.
        /// </summary>
        public static void Add_language_key(TranslationRowType translation_row)
        {
            New_translation_keys.Add(translation_row);
            Robot_background_thread_pause_event.Set();
        }

        /// <summary>
        /// Rebuilds Languages_dictionary from the Translations table, mapping each English row key
        /// to its text in the chosen language column, then saves the result as JSON in the
        /// settings.
        /// </summary>
        public static void Get_selected_language(LanguagesType selected_language)
        {
            try
            {
                // Without a network connection the method returns silently and keeps whatever
                // dictionary is loaded, such as the one restored by Load_default_app_translations.
                if (!Network_connection)
                    return;

                Database_api.Database_initial_catalog = "SW_ROBOTOOLS";
                DataTable data_table = Database_api.Send_query("SELECT * FROM Translations", 240);
                // The dictionary and the saved JSON are replaced only when both the English column
                // and the chosen language column exist. Otherwise both stay unchanged.
                if (data_table.Columns.Contains("English") && data_table.Columns.Contains(selected_language.ToString()))
                {
                    // Create the dictionary key will be english source string, value - selected language string
                    Languages_dictionary = new Dictionary<TranslationRowType, string>();
                    foreach (DataRow item in data_table.Rows)
                    {
                        string language_string = item[selected_language.ToString()].ToString() != string.Empty ? item[selected_language.ToString()].ToString() : "";
                        string source_string = item["English"].ToString();
                        string controller_name = item["Controller Name"].ToString();
                        // A null Max Width or Font Size becomes -1. A non-null value is unboxed as
                        // double, so these columns must be floating point.
                        double max_width = item["Max Width"] != DBNull.Value ? (double)item["Max Width"] : -1;
                        // Index has no null check, so a null Index throws into the catch block.
                        // That leaves the new dictionary only partly filled and the settings
                        // unsaved.
                        int index = (int)item["Index"];
                        string font_weight = item["Font Weight"].ToString();
                        string font_family = item["Font Family"].ToString();
                        string font_style = item["Font Style"].ToString();
                        string font_stretch = item["Font Stretch"].ToString();
                        double font_size = item["Font Size"] != DBNull.Value ? (double)item["Font Size"] : -1;
                        int is_english_validation = item["English Validation"] != DBNull.Value ? ((bool)item["English Validation"]? 1 : 0) : -1;

                        TranslationRowType translation_row = new TranslationRowType(source_string, controller_name, max_width, font_weight, font_family, font_style, font_stretch, font_size, index, false);
                        // Whether two rows count as the same key depends on TranslationRowType
                        // equality. When they match, the first row's translation is kept and later
                        // ones are dropped.
                        if (!Languages_dictionary.ContainsKey(translation_row))
                        {
                            Languages_dictionary.Add(translation_row, language_string);
                        }
                    }

                    // Add new json of the translations info to the settings
                    JsonSerializerSettings dictionary_as_array_resolver = new JsonSerializerSettings() {
                        Formatting = Formatting.Indented,
                        ContractResolver = new DictionaryAsArrayResolver(),
                    };
                    Server.Properties.Settings.Default.Traslation_jason = string.Empty;
                    // The snapshot written here is what Load_default_app_translations reads back
                    // from the settings.
                    Server.Properties.Settings.Default.Traslation_jason = JsonConvert.SerializeObject(Languages_dictionary, dictionary_as_array_resolver);
                    Server.Properties.Settings.Default.Save();         // Saves settings
                    Server.Properties.Settings.Default.Upgrade();      // Force upgrade from previous version
                }
            }
            catch (Exception e)
            {
                Catch_exception(e, "Get_selected_language", 6269, "Get Translation Table");
            }
        }

        /// <summary>
        /// Inserts an English row for a newly reported UI string, but only when no existing key has
        /// the same source text (ignoring case) and the same controller name. For example, with
        /// "Start" on "btn" already present, "START" on "btn" is skipped and "START" on "lbl"
        /// continues.
        /// </summary>
        private static void Insert_new_traslations(TranslationRowType new_translation_key)
        {
            // If there is no english row in database with the same source string and controller name, insert this string to traslations table.
            if (Languages_dictionary.Keys.FirstOrDefault((key) => (key.Source_string.ToUpper() == new_translation_key.Source_string.ToUpper() && key.Controller_name == new_translation_key.Controller_name)) == null)
            {
                //If the new string does not exist yet in languages dictionary, insert it.
                if (!Languages_dictionary.ContainsValue(new_translation_key.Source_string))
                {
                    // The dictionary entry is added only after Add_row succeeds, so a failed
                    // insert is swallowed and not recorded, and the same key will be tried again
                    // on a later call.
                    try
                    {
                        Database_api.Database_initial_catalog = "SW_ROBOTOOLS";

                        // An infinite or NaN width is written as an empty value, and any finite
                        // width uses its default string form.
                        string max_width_str = (double.IsInfinity(new_translation_key.Max_witdh) || double.IsNaN(new_translation_key.Max_witdh)) ? "" : new_translation_key.Max_witdh.ToString();
                        // The index list {0, 2} points at the English and Controller Name entries
                        // of the column array, the same pair the lookup above matches on.
                        Database_api.Add_row("Translations", 
                            new string[] { LanguagesType.English.ToString(), "Max Width", "Controller Name", "Font Weight", "Font Family", 
                                "Font Style", "Font Stretch", "Font Size" },
                            new string[] { new_translation_key.Source_string, max_width_str, new_translation_key.Controller_name, 
                                new_translation_key.Font_weight, new_translation_key.Font_family, new_translation_key.Font_style, 
                                new_translation_key.Font_stretch, new_translation_key.Font_size.ToString()}, 
                            false, true, new List<int>() { 0, 2 });

                        // Add new row in dictionary to know the string is already exsists and prevent duplicates
                        Languages_dictionary.Add(new_translation_key, "");
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Rewrites the English row matching the new key's text and controller name. The dictionary
        /// check matches only the exact, case-sensitive source string and ignores the controller
        /// name.
        /// </summary>
        private static void Update_traslation_data_base(TranslationRowType new_translation_key)
        {
            // Any exception from the update or from the dictionary Add is swallowed here.
            try
            {
                // If new language translation core string exists in dictionary.
                if (Languages_dictionary.Keys.FirstOrDefault((key) => (key.Source_string == new_translation_key.Source_string)) != null)
                {
                    Database_api.Database_initial_catalog = "SW_ROBOTOOLS";

                    // String values are set
                    string max_width_str = (double.IsInfinity(new_translation_key.Max_witdh) || double.IsNaN(new_translation_key.Max_witdh) || new_translation_key.Max_witdh == 0) ? "" : new_translation_key.Max_witdh.ToString();
                    // Unlike the insert path, a width of zero is also written as empty here, along
                    // with infinity and NaN.
                    string[] col_set = new string[] { LanguagesType.English.ToString(), "Max Width", "Controller Name", "Font Weight", "Font Family",
                                "Font Style", "Font Stretch", "Font Size" };
                    string[] val_set = new string[] { new_translation_key.Source_string, max_width_str, new_translation_key.Controller_name,
                                new_translation_key.Font_weight, new_translation_key.Font_family, new_translation_key.Font_style,
                                new_translation_key.Font_stretch, new_translation_key.Font_size.ToString()};
                    // The WHERE pair is English plus Controller Name, so rows whose controller
                    // name differs from the key's are left untouched.
                    List<string> col_where = new List<string>() { LanguagesType.English.ToString(), "Controller Name" };
                    List<string> val_where = new List<string>() { new_translation_key.Source_string, new_translation_key.Controller_name };

                    //Updated data in the data base
                    Database_api.Update_row("Translations", col_set, val_set, col_where, val_where);

                    // Add new row in dictionary to know the string is already exsists and prevent duplicates
                    Languages_dictionary.Add(new_translation_key, "");

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The columns and condition strings are concatenated into the SQL as given, so a condition
        /// must include its own leading space and WHERE, for example " WHERE [Index] &gt; 5". The
        /// table name is fully qualified, so the current catalog does not matter.
        /// </summary>
        public static void Get_language_table(string columns = "*", string condition = "")
        {
            DataTable data_table = Database_api.Send_query("SELECT " + columns + " FROM [SW_ROBOTOOLS].[dbo].[Translations]" + condition, 240);
            // The table goes in the first LanguageTableEvent slot. The stop reasons query below
            // uses the fourth slot.
            Publish(new LanguageTableEvent(data_table, null, null, null));
        }

        /// <summary>
        /// Same query pattern as Get_language_table, against the fully qualified Stop Reasons
        /// table.
        /// </summary>
        public static void Get_stop_reasons_table(string columns = "*", string condition = "")
        {
            DataTable data_table = Database_api.Send_query("SELECT " + columns + " FROM [SW_DATA_GENERAL].[dbo].[Stop Reasons]" + condition, 240);
            Publish(new LanguageTableEvent(null, null, null, data_table));
        }

        /// <summary>
        /// This table name is not qualified, so the catalog must be set first as done here. The
        /// result is published as a ServerSettingEvent.
        /// </summary>
        public static void Get_software_version_table(string columns = "*", string condition = "")
        {
            Database_api.Database_initial_catalog = "SW_ROBOTOOLS";
            DataTable data_table = Database_api.Send_query("SELECT " + columns + " FROM [Software Version]" + condition, 240);
            Publish(new ServerSettingEvent(data_table, null));
        }

        /// <summary>
        /// Check if the history server is connected
        /// </summary>
        public static bool Check_history_data_connection()
        {
            // Any exception, including one from the catalog change, is reported as not connected.
            try
            {
                Database_api.Database_initial_catalog = "SW_ROBOTOOLS";
                return Database_api.Connect("3");
            } 
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Network analyzer
        /// <summary>
        /// Probes PriorityAPI with a fixed serial number. It returns false for either of the two
        /// status values checked inline or for the name-resolution error text, and true for any
        /// other reply.
        /// </summary>
        public static bool Check_priority_connection()
        {
            try
            {
                List<string> priority_robot_info = PriorityAPI.Get_all_robot_data_from_priority("RC1751024068");
                // An entry without '=' makes index [1] throw, and the catch returns false.
                if (priority_robot_info[0].Split('=')[1] == "220") // Ready status indicate
                    return false;

                if (priority_robot_info[0].Split('=')[1] == "250") // Completed status indicate
                    return false;

                if (priority_robot_info[0] == "The remote name could not be resolved: 'priority-server.example'")
                    return false;

                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Reports whether PriorityAPI knows a serial number. A null argument falls back to the
        /// connected robot's serial, and with no robot connected the result is false.
        /// </summary>
        public static bool Check_robot_serial_vs_priority(string robot_serial_number = null)
        {
            // Get connected robot info
            try
            {
                if (robot_serial_number == null)
                {
                    if(Robot_info.Is_connected)
                        robot_serial_number = Robot_info.Robot_serial_number;
                    else
                        return false;
                }

                List<string> priority_robot_info = PriorityAPI.Get_all_robot_data_from_priority(robot_serial_number);
                if (priority_robot_info[0] == "The remote name could not be resolved: 'priority-server.example'")
                {
                    return false;
                }

                // The second entry carries the model. The "No Data Found" reply means the serial
                // is unknown, so the result is false.
                string model = priority_robot_info[1];
                if (model == "ErrorMsg=No Data Found")
                    return false;
                else
                    return true;
            }
            catch (Exception e) { return false; }
        }

        /// <summary>
        /// Checks robot type vs priority.
        /// </summary>
        /// <returns></returns>
        public static RobotType Check_robot_type_vs_priority(string robot_serial_number = null)
        {
            // Declared outside the try so that a guess already made from the serial survives a
            // later failure. A serial "RC123" with a reply shorter than 20 entries still returns
            // RC_robot.
            RobotType robot_type = RobotType.None;
            try
            {
                // The lookup runs before the serial guess, so if it throws the result is None. A
                // null serial also ends as None.
                List<string> priority_robot_info = PriorityAPI.Get_all_robot_data_from_priority(robot_serial_number);
                
                //Added for prevent from disconneting and returning the connection failed during the detail by priority works
                if (robot_serial_number.Contains("RS"))
                {
                    robot_type = RobotType.RS_robot;
                }
                else if (robot_serial_number.Contains("RC"))
                {
                    robot_type = RobotType.RC_robot;
                }
                else if (robot_serial_number.Contains("RX"))
                {
                    robot_type = RobotType.RX_robot;
                }
                else if (robot_serial_number.Contains("RK"))
                {
                    robot_type = RobotType.RK_robot;
                }

                // A recognized Platform value in entry 19 overrides the serial guess. Any other
                // value keeps the guess.
                switch (priority_robot_info[19])
                {
                    case "Platform=X Model":
                        robot_type = RobotType.RX_robot;
                        break;

                    case "Platform=C Model":
                        robot_type = RobotType.RC_robot;
                        break;


                    case "Platform=S Model":
                        robot_type = RobotType.RS_robot;
                        break;

                    case "Platform=K Model":
                        robot_type = RobotType.RK_robot;
                        break;
                }
                return robot_type;
            }
            catch (Exception e) { return robot_type; }
        }
        #endregion

        #region History data

        /// <summary>
        /// Builds the history API matching the robot's type, loads its data sets and publishes it.
        /// None, RX and unmatched types return without publishing anything.
        /// </summary>
        public static void Get_history_data(string robot_serial_number) {

            try
            {
                DataHistoryAPI data_history;

                switch (Check_robot_type_vs_priority(robot_serial_number))
                {
                    case RobotType.None:
                        return;
                    case RobotType.RS_robot:
                        data_history = new RsDataHistoryAPI(robot_serial_number);
                        break;
                    case RobotType.RC_robot:
                        data_history = new RcDataHistoryAPI(robot_serial_number);
                        break;
                    case RobotType.RX_robot:
                        return;
                    case RobotType.RK_robot:
                        data_history = new RkDataHistoryAPI(robot_serial_number);
                        break;
                    default:
                        return;
                }

                // All five loads finish before the event is raised, so subscribers receive a
                // filled object. A failure in any load skips the publish.
                data_history.Get_departure_disable_reasons();
                data_history.Get_near_wire_end_reasons();
                data_history.Get_stop_reasons();
                data_history.Get_zones_area();
                data_history.Get_robot_operations();

                Publish(new RobotHistoryEvent(data_history));

            }
            catch (Exception e)
            {
                Catch_exception(e, "Get_history_data", 6544, "");
            }
        }

        #endregion


        #endregion

        #region Events

        /// <summary>
        /// Returns false when no docking station API exists. Response_info is published only when
        /// the read succeeds.
        /// </summary>
        public static bool Get_docking_station_parameters()
        {
            if (Docking_station_api == null)
                return false;

            bool ret = Docking_station_api.Get_docking_station_parameters();

            if (ret)
                Publish(new DeviceResponseEvent(Docking_station_api.Response_info, DeviceType.Docking_station));

            return ret;
        }

        /// <summary>
        /// Returns false without a docking station API, and otherwise passes through the device's
        /// result without publishing.
        /// </summary>
        public static bool Docking_station_Set_signal_type(DockingStationAPI.WireSignalType wires_signal)
        {
            if (Docking_station_api == null)
                return false;

            bool ret = Docking_station_api.Set_signal_type(wires_signal);
            return ret;
        }

        /// <summary>
        /// Returns false without an ATE API. The wire thickness defaults to One_ohm and the open
        /// flag defaults to true.
        /// </summary>
        public static bool Set_garden_parameters(AteAPI.GardenType garden_type, AteAPI.GardenLength garden_length, AteAPI.WireThickness wire_thicknes = AteAPI.WireThickness.One_ohm, bool open = true)
        {
            if (Ate_api == null)
                return false;
            bool ret = Ate_api.Ate_config_garden(garden_type, garden_length, wire_thicknes, open);
            return ret;
        }

        /// <summary>
        /// The values are cast to byte without a range check, so a PWM of 300 is sent as 44. The
        /// method returns true whenever an ATE API exists, whatever the device does.
        /// </summary>
        public static bool Motor_parameters(AteAPI.MotorDirection Motor_left_direction, AteAPI.MotorDirection motor_right_direction, int Left_pwm, int Right_pwm)
        {
            if (Ate_api == null)
                return false;
            Ate_api.Drive_motors_enable((byte)Motor_left_direction, (byte)motor_right_direction, (byte)Left_pwm, (byte)Right_pwm);
            return true;
        }

        /// <summary>
        /// The bit map and state are passed straight through, and the device's result is returned.
        /// </summary>
        public static bool Led_state(int bit_map, bool state)
        {
            if (Ate_api == null)
                return false;
            return Ate_api.Open_leds(bit_map, state);
        }
        /// <summary>
        /// Returns false without an ATE API, and otherwise returns capsize_garden's result.
        /// </summary>
        public static bool Garden_dirct(bool state)
        {
            if (Ate_api == null)
                return false;
            return Ate_api.capsize_garden(state);
        }
        /// <summary>
        /// Mirrors Get_docking_station_parameters: Response_info is published as an ATE
        /// DeviceResponseEvent only on success.
        /// </summary>
        public static bool Get_ate_parameter()
        {
            if (Ate_api == null)
                return false;

            bool ret = Ate_api.Get_ate_parameters();

            if (ret)
                Publish(new DeviceResponseEvent(Ate_api.Response_info, DeviceType.Ate));

            return ret;
        }

        #endregion
    }
}
