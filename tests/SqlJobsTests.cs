using System;
using System.Data;
using System.Linq;
using System.Threading;
using Server.API;
using Server.Data_History;
using Server.Events;
using Server.Localization;
using Stubs;
using Xunit;
using static GlobalVariables;

namespace Server.Tests
{
    /// <summary>
    /// The jobs that read or write SQL, from their start, on the SQL Server stand-in.
    /// </summary>
    [Collection("Stand-ins")]
    public class SqlJobsTests : StandInsTestBase
    {
        public SqlJobsTests(StandInsFixture stand_ins) : base(stand_ins)
        {
        }

        private static int Count_translations(string english)
        {
            DataTable data_table = Manager.Database_api.Send_query("SELECT COUNT(*) FROM [SW_ROBOTOOLS].[dbo].[Translations] WHERE [English] = @p0", 30, english);
            return Convert.ToInt32(data_table.Rows[0][0]);
        }

        [Fact]
        public void Initialize_skips_an_unreachable_server_and_loads_the_reference_tables()
        {
            Manager.Initialize();

            Assert.True(Manager.Network_connection);
            Assert.Equal(StandInsFixture.Sql_data_source, Manager.Database_api.Database_path);
            Assert.Equal((3, 2, 3, 1, 2), (Manager.Debug_info_Table.Count, Manager.Robot_user_messages.Count, Manager.Robot_edge_end_reasons.Count,
                Manager.Mails_configuration.Count, Manager.Robotools_translate_users.Count));
            Assert.Equal(new[] { "Motor test", "Left current", "Right current" }, Assert.Single(Bit_input_params_table).input_params.Select(param => param.param_name));
            Assert.Equal(new[] { "Left speed", "Right speed" }, Assert.Single(Bit_output_params_table).output_param_names);
            Assert.Equal("Timeout", Manager.Get_Robot_edge_end_reasons(3));
        }

        [Fact]
        public void Next_test_id_is_the_highest_plus_one_and_minus_one_when_no_server_answers()
        {
            Assert.Equal(13, Manager.Get_last_test_id());

            string sql_servers = Properties.Settings.Default.Sql_servers;
            try
            {
                // Only the unreachable server is left, so Initialize finds no connection and the
                // id query returns -1.
                Properties.Settings.Default.Sql_servers = "sql-down.invalid;1433;robotools;password;SW_ROBOTOOLS";
                Manager.Initialize();
                Assert.False(Manager.Network_connection);
                Assert.Equal(-1, Manager.Get_last_test_id());
            }
            finally
            {
                Properties.Settings.Default.Sql_servers = sql_servers;
                Manager.Initialize();
            }
        }

        [Fact]
        public void Selected_language_is_saved_loaded_from_its_column_cached_and_published()
        {
            // Selecting a language saves its number in the settings, loads the dictionary from
            // that language's column and publishes the change.
            Manager.Select_language(LanguagesType.German);

            Assert.Equal((int)LanguagesType.German, Properties.Settings.Default.Selected_language);
            // The lookup key has only the source text and control name set, with its layout fields
            // zero or null, and it still finds the entry.
            TranslationRowType start_key = new TranslationRowType("Start", "Start_button", 0, null, null, null, null, 0, 0, false);
            Assert.Equal("Starten", Manager.Languages_dictionary[start_key]);
            Assert.Equal(LanguagesType.German, Last_published<SelectedLanguageChangedEvent>().Language);

            // Clearing first means the German text that follows must come from reloading with the
            // saved selection.
            Manager.Languages_dictionary.Clear();
            Manager.Load_default_app_translations();
            Assert.Equal("Anhalten", Manager.Languages_dictionary[new TranslationRowType("Stop", "Stop_button", 0, null, null, null, null, 0, 0, false)]);
            // Keys loaded this way carry a Max_witdh of -1.
            Assert.Equal(-1, Manager.Languages_dictionary.Keys.Single(key => key.Source_string == "Stop").Max_witdh);
            // Switching back to English lets later tests in the shared collection see the default
            // language.
            Manager.Select_language(LanguagesType.English);
        }

        [Fact]
        public void New_language_keys_are_written_once_by_the_background_thread_and_known_ones_update_their_row()
        {
            Manager.Get_selected_language(LanguagesType.English);
            // Pause is added twice and is expected to end up as a single row. Start already has a
            // row, so its font size and max width are expected to change to 14 and 90.
            Manager.Add_language_key(new TranslationRowType("Pause", "Pause_button", 60, "Normal", "Arial", "Normal", "Normal", 11, 0, false));
            Manager.Add_language_key(new TranslationRowType("Pause", "Pause_button", 60, "Normal", "Arial", "Normal", "Normal", 11, 0, false));
            Manager.Add_language_key(new TranslationRowType("Start", "Start_button", 90, "Bold", "Arial", "Normal", "Normal", 14, 0, false));

            // Waits up to 100 × 50 ms = 5 s, until the Pause row exists and the queue of new keys
            // is empty. The extra 200 ms gives the Start update time to land after the queue
            // drains.
            for (int i = 0; i < 100 && (Count_translations("Pause") == 0 || Manager.New_translation_keys.Count > 0); i++)
                Thread.Sleep(50);
            Thread.Sleep(200);

            Assert.Equal(1, Count_translations("Pause"));
            DataTable start_rows = Manager.Database_api.Send_query("SELECT [Font Size], [Max Width] FROM [SW_ROBOTOOLS].[dbo].[Translations] WHERE [English] = @p0", 30, "Start");
            // Both columns come back as double, hence the casts.
            Assert.Equal((14.0, 90.0), ((double)start_rows.Rows[0][0], (double)start_rows.Rows[0][1]));
        }

        [Fact]
        public void Table_fetches_publish_their_tables_with_the_condition_applied()
        {
            // The condition string is appended to the query, so only the Stop row comes back.
            Manager.Get_language_table("*", " WHERE [English] = 'Stop'");
            Assert.Equal("Anhalten", Assert.Single(Last_published<LanguageTableEvent>().Translations_table.Rows.Cast<DataRow>())["German"]);

            Manager.Get_stop_reasons_table();
            Assert.Equal(4, Last_published<LanguageTableEvent>().Stop_reasons_table.Rows.Count);

            Manager.Get_software_version_table("[Version]", " WHERE [Application] = 'Robotools'");
            Assert.Equal("4.2.1", Assert.Single(Last_published<ServerSettingEvent>().Software_version_table.Rows.Cast<DataRow>())["Version"]);
        }

        [Fact]
        public void History_connection_is_up_on_the_stand_in_and_down_at_another_server()
        {
            Assert.True(Manager.Check_history_data_connection());

            SqlAPI database_api = Manager.Database_api;
            Manager.Database_api = new SqlAPI { Database_path = "sql-down.invalid,1433" };
            Assert.False(Manager.Check_history_data_connection());
            Manager.Database_api = database_api;
        }

        [Fact]
        public void History_of_an_rk_serial_unknown_to_a_down_erp_carries_its_records_only()
        {
            // A free port with nothing listening acts as an ERP that is down. The base constructor
            // restores the working address for the next test.
            Properties.Settings.Default.Priority_address = "http://127.0.0.1:" + DeviceStandIn.Free_port() + "/robots";

            // An RK serial yields an RkDataHistoryAPI, which still carries the SQL records when
            // the ERP does not answer.
            Manager.Get_history_data("RK2101000002");

            DataHistoryAPI history = Last_published<RobotHistoryEvent>().Data_history;
            Assert.IsType<RkDataHistoryAPI>(history);
            Assert.True(history.Robot_data_exist);
            Assert.Equal(new[] { "31", "32" }, history.History_parameters.Select(record => record.Operation_id));
            Assert.Equal(("Rain", "Rain sensor wet", "Rain", "Base reached, Timeout"), (history.History_parameters[0].Stop_cause,
                history.History_parameters[0].Stop_cause_description, history.History_parameters[0].Operation_timeline_no_depart_reason, history.History_parameters[0].Wire_following_end_reason));
            Assert.Equal(("9", "Battery low", "Battery charging"), (history.History_parameters[1].Go_to_base_reason, history.History_parameters[1].Stop_cause,
                history.History_parameters[1].Operation_timeline_no_depart_reason));

            // A serial with no rows gives an empty record list, and an event is still published
            // for it.
            Manager.Get_history_data("RK2101000055");
            Assert.Empty(Last_published<RobotHistoryEvent>().Data_history.History_parameters);
        }
    }
}
