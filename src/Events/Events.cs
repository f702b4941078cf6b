/*
 * Defines the messages that Manager hands to its Event_published subscribers. Each one derives
 * from the empty ManagerEvent and carries its data in public fields that its constructor sets
 * once. Each is raised through Manager.Publish, so a subscriber tells them apart by their runtime
 * type.
 */
using System.Collections.Generic;
using System.Data;
using Server.Data_History;
using Server.Localization;
using static GlobalVariables;
using static RobotoolsAPI.ProtoAPI;

namespace Server.Events
{
    /// <summary>
    /// The base of every event Manager publishes.
    /// </summary>
    public abstract class ManagerEvent
    {
    }

    /// <summary>
    /// Carries the translation, user and stop reason tables in one event, so a subscriber gets them
    /// together; Users keeps the same list object the caller passed in.
    /// </summary>
    public class LanguageTableEvent : ManagerEvent
    {
        public DataTable Translations_table;
        public DataTable Users_table;
        public List<RobotoolsTranslateUserType> Users;
        public DataTable Stop_reasons_table;

        public LanguageTableEvent(DataTable translations_table, DataTable users_table, List<RobotoolsTranslateUserType> users, DataTable stop_reasons_table)
        {
            Translations_table = translations_table;
            Users_table = users_table;
            Users = users;
            Stop_reasons_table = stop_reasons_table;
        }
    }

    public class SelectedLanguageChangedEvent : ManagerEvent
    {
        public LanguagesType Language;

        public SelectedLanguageChangedEvent(LanguagesType language)
        {
            Language = language;
        }
    }

    public class ServerSettingEvent : ManagerEvent
    {
        public DataTable Software_version_table;
        /// <summary>
        /// Typed as object, so a subscriber must cast it to the type the publisher put in.
        /// </summary>
        public object Setting;

        public ServerSettingEvent(DataTable software_version_table, object setting)
        {
            Software_version_table = software_version_table;
            Setting = setting;
        }
    }

    public class RobotHistoryEvent : ManagerEvent
    {
        public DataHistoryAPI Data_history;

        public RobotHistoryEvent(DataHistoryAPI data_history)
        {
            Data_history = data_history;
        }
    }

    public class DeviceResponseEvent : ManagerEvent
    {
        public ResponseInfoType[] Response_info;
        /// <summary>
        /// Tells the subscriber which device the Response_info array came from, since the docking
        /// station and the ATE both reply with ResponseInfoType arrays.
        /// </summary>
        public DeviceType Device;

        public DeviceResponseEvent(ResponseInfoType[] response_info, DeviceType device)
        {
            Response_info = response_info;
            Device = device;
        }
    }

    /// <summary>
    /// Manager.Send_notifications builds this event from plain text, for example when no SQL server
    /// can be reached or a table fails to load.
    /// </summary>
    public class NotificationEvent : ManagerEvent
    {
        public string Message;

        public NotificationEvent(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// Manager.Test_result_handler publishes this event with its arguments unchanged, so the fields
    /// hold exactly what the robot API reported for the test id.
    /// </summary>
    public class BitTestResultEvent : ManagerEvent
    {
        public int Test_id;
        public List<string> Parameter_names;
        public List<string> Parameter_values;
        public long Test_errors;
        public long Test_warnings;
        public bool Extended;

        public BitTestResultEvent(int test_id, List<string> parameter_names, List<string> parameter_values, long test_errors, long test_warnings, bool extended)
        {
            Test_id = test_id;
            Parameter_names = parameter_names;
            Parameter_values = parameter_values;
            Test_errors = test_errors;
            Test_warnings = test_warnings;
            Extended = extended;
        }
    }
}
