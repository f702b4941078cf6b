using System.Data;
using System.Linq;
using Server.Events;
using Server.Localization;
using Server.Mail;
using Xunit;
using static GlobalVariables;

namespace Server.Tests
{
    /// <summary>
    /// The reference tables and the cached translations, on tables and settings the tests make.
    /// </summary>
    public class ReferenceTablesTests : ManagerTestBase
    {
        [Fact]
        public void Debug_info_rows_take_their_parameters_up_to_the_first_null_and_count_rows_of_the_same_type()
        {
            // Family 4 is expected to map to RK_robot. The first Wire row keeps all three
            // parameters and flags the second "Left" as duplicated within the row. The second row
            // keeps only "Front", because the null ends its list before "Ignored". Two rows share
            // debug type 12 and one has type 13, which gives row counts of 2, 2 and 1.
            DataTable data_table = Make_table(new[] { ("product family id", typeof(int)), ("Debug Type", typeof(int)), ("Debug Name", typeof(string)),
                ("Row Prefix", typeof(string)), ("Debug Row Number", typeof(int)), ("Debug Row Param Count", typeof(int)), ("Debug String", typeof(string)),
                ("Debug Group Name", typeof(string)), ("Param 1", typeof(string)), ("Param 2", typeof(string)), ("Param 3", typeof(string)), ("Param 4", typeof(string)) },
                new object[] { 4, 12, "Wire", "W", 1, 3, "W,1,2", "Sensors", "Left", "Right", "Left", null },
                new object[] { 4, 12, "Wire", "W", 2, 1, "W,3", "Sensors", "Front", null, "Ignored", null },
                new object[] { 1, 13, "Motor", "M", 1, 0, "M", null, null, null, null, null });

            Manager.Insert_debug_info_table_to_list(data_table);

            Assert.Equal(3, Manager.Debug_info_Table.Count);
            DebugInfoType first = Manager.Debug_info_Table[0];
            Assert.Equal(RobotType.RK_robot, first.Robot_type);
            Assert.Equal(new[] { "Left", "Right", "Left" }, first.Debug_data.Select(data => data.Name));
            Assert.Equal(new[] { false, false, true }, first.Debug_data.Select(data => data.Is_duplicated));
            Assert.Equal(new[] { "Front" }, Manager.Debug_info_Table[1].Debug_data.Select(data => data.Name));
            Assert.Equal(new[] { 2, 2, 1 }, Manager.Debug_info_Table.Select(row => row.Debug_row_count));
            Assert.Null(Manager.Debug_info_Table[2].Debug_gruop_name);
        }

        [Fact]
        public void A_table_that_misses_a_column_is_reported_and_marks_the_connection_down()
        {
            // Network_connection is set to true first, so the assertion below shows that the
            // incomplete table, which has only Message Type, is what turns it false.
            Manager.Network_connection = true;

            Manager.Insert_robot_user_messages_table_to_list(Make_table(new[] { ("Message Type", typeof(int)) }, new object[] { 1 }));

            Assert.False(Manager.Network_connection);
            Assert.Equal("There is a problem with SQL data.", Last_published<NotificationEvent>().Message);
        }

        [Fact]
        public void Robot_user_messages_are_read_with_their_types()
        {
            // Message type 2 and robot type 1 are expected to read as Error and RS_robot. The
            // second row's null type and null message are accepted; its robot type 4 gives
            // RK_robot and its message stays null.
            Manager.Insert_robot_user_messages_table_to_list(Make_table(new[] { ("Message Type", typeof(int)), ("Robot Type", typeof(int)),
                ("Message Id", typeof(int)), ("Message", typeof(string)) },
                new object[] { 2, 1, 40, "Blade blocked" }, new object[] { null, 4, 41, null }));

            RobotUserMessageType message = Manager.Robot_user_messages[0];
            Assert.Equal((RobotMessageType.Error, RobotType.RS_robot, 40, "Blade blocked"), (message.Message_type, message.Robot_type, message.Message_id, message.Message));
            Assert.Equal((RobotType.RK_robot, 41, (string)null), (Manager.Robot_user_messages[1].Robot_type, Manager.Robot_user_messages[1].Message_id, Manager.Robot_user_messages[1].Message));
        }

        [Fact]
        public void Edge_end_reasons_are_found_by_id_and_an_unknown_id_gives_an_empty_text()
        {
            Manager.Insert_robot_edge_end_reasons_table_to_list(Make_table(new[] { ("edge end reason id", typeof(int)), ("edge end reason description", typeof(string)) },
                new object[] { 1, "Base reached" }, new object[] { 3, "Timeout" }));

            // Id 2 lies between the loaded ids 1 and 3 but is absent, and it is expected to give
            // string.Empty rather than null or an exception.
            Assert.Equal("Timeout", Manager.Get_Robot_edge_end_reasons(3));
            Assert.Equal(string.Empty, Manager.Get_Robot_edge_end_reasons(2));
        }

        [Fact]
        public void Mail_configurations_split_their_addresses_and_skip_absent_columns()
        {
            // Feedback type 1 is expected as Bug, and the comma-separated addresses become two
            // entries. Smtp stays null because the table has no column for it.
            Manager.Get_mail_configurations(Make_table(new[] { ("Application Type", typeof(string)), ("Feedback Type", typeof(int)),
                ("Port", typeof(int)), ("Mail Adresses", typeof(string)) }, new object[] { "Robotools", 1, 587, "a@mail.example,b@mail.example" }));

            MailConfigurationType mail = Assert.Single(Manager.Mails_configuration);
            Assert.Equal((MailFeedbackType.Bug, 587, "Robotools"), (mail.Feedback_type, mail.Port, mail.Application_type));
            Assert.Equal(new[] { "a@mail.example", "b@mail.example" }, mail.Mail_adresses);
            Assert.Null(mail.Smtp);
        }

        [Fact]
        public void Translator_users_are_read_and_published_with_their_table()
        {
            DataTable data_table = Make_table(new[] { ("User Name", typeof(string)), ("Active", typeof(bool)), ("German", typeof(bool)), ("Dutch", typeof(bool)) },
                new object[] { "anna", true, true, false });

            // The published event must carry the very DataTable passed in, not a copy, along with
            // the user rows read from it.
            Manager.Get_robotools_translate_users(data_table);

            LanguageTableEvent published = Last_published<LanguageTableEvent>();
            Assert.Same(data_table, published.Users_table);
            RobotoolsTranslateUserType user = Assert.Single(published.Users);
            Assert.Equal(("anna", true, true, false), (user.User_name, user.Active, user.German, user.Dutch));
        }

        [Fact]
        public void Cached_translations_are_read_from_the_settings_and_none_give_an_empty_dictionary()
        {
            Properties.Settings.Default.Traslation_jason = "[{\"Key\":{\"Source_string\":\"Start\",\"Controller_name\":\"Start_button\",\"Max_witdh\":80.0," +
                "\"Font_weight\":\"Bold\",\"Font_family\":\"Arial\",\"Font_style\":\"\",\"Font_stretch\":\"\",\"Font_size\":12.0,\"Index\":5," +
                "\"Is_english_validation\":false},\"Value\":\"Starten\"}]";

            Manager.Load_default_app_translations();

            TranslationRowType key = Assert.Single(Manager.Languages_dictionary.Keys);
            Assert.Equal(("Start_button", 80.0, 5), (key.Controller_name, key.Max_witdh, key.Index));
            // The lookup key has the same "Start" and "Start_button" strings but zeros, nulls and
            // false for the rest. Finding "Starten" with it therefore requires TranslationRowType
            // equality to leave out width, fonts and index.
            Assert.Equal("Starten", Manager.Languages_dictionary[new TranslationRowType("Start", "Start_button", 0, null, null, null, null, 0, 0, false)]);

            // An empty setting is expected to clear the entry loaded above, leaving no keys.
            Properties.Settings.Default.Traslation_jason = string.Empty;
            Manager.Load_default_app_translations();
            Assert.Empty(Manager.Languages_dictionary);
        }
    }
}
