/*
 * Runs the server library end to end against local servers: SqlServerStandIn gets a database built
 * from two script files, then ErpStandIn, RobotStandIn, DockingStationStandIn and AteStandIn are
 * started. Their endpoints are written into the shared Settings.Default, and every SqlAPI
 * connection is routed through the SQL server object. Manager.Event_published is hooked to
 * Print_event before Manager.Initialize, so events are printed between the return values Main
 * prints itself. The calls then run in a fixed order: language, tables, history and ERP checks,
 * robot, docking station and bench. The four device servers are stopped at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Server;
using Server.API;
using Server.Events;
using Server.Localization;
using Stubs;

/// <summary>
/// Plays the user interface's part: starts the stand-ins, points the settings at them, starts Manager, prints what
/// it publishes and runs the jobs a user reaches. Arguments: [robot serial] [language].
/// </summary>
public static class Program
{
    /// <summary>
    /// Turns each published event into one console line. The switch matches on the runtime type,
    /// and an event type not listed prints an empty text after its type name.
    /// </summary>
    private static void Print_event(ManagerEvent manager_event)
    {
        // Null tables or lists in a LanguageTableEvent leave a blank where the count would be,
        // because ?. yields a null int and concatenation prints null as nothing.
        // DeviceResponseEvent shows only the parameters of Response_info[0]. For a
        // BitTestResultEvent, Zip pairs names with values by position and stops at the shorter
        // list, e.g. names a, b, c with values 1, 2 print a=1, b=2.
        string text = manager_event switch
        {
            NotificationEvent notification => notification.Message,
            SelectedLanguageChangedEvent language => language.Language.ToString(),
            LanguageTableEvent tables => "translations " + tables.Translations_table?.Rows.Count + ", users " + tables.Users?.Count + ", stop reasons " + tables.Stop_reasons_table?.Rows.Count,
            ServerSettingEvent setting => "software versions " + setting.Software_version_table?.Rows.Count,
            RobotHistoryEvent history => history.Data_history.GetType().Name + ", " + history.Data_history.History_parameters.Count + " records: " +
                string.Join("; ", history.Data_history.History_parameters.Select(record => record.Operation_date + " " + record.Operation_start_time + " stop: " + record.Stop_cause)),
            DeviceResponseEvent device => device.Device + ": " + string.Join(", ", device.Response_info[0].api_parameters.Select(parameter => parameter.name + "=" + parameter.parameter)),
            BitTestResultEvent bit => "test " + bit.Test_id + " errors " + bit.Test_errors + (bit.Parameter_names == null ? "" :
                ": " + string.Join(", ", bit.Parameter_names.Zip(bit.Parameter_values, (name, value) => name + "=" + value))),
            _ => ""
        };
        // Indented two spaces so event lines stand apart from the step headings Main prints.
        Console.WriteLine("  event " + manager_event.GetType().Name + ": " + text);
    }

    public static void Main(string[] args)
    {
        // The serial argument feeds only the ERP and history calls. The robot connected later is
        // configured separately through Eeprom_strings.
        string robot_serial = args.Length > 0 ? args[0] : "RS2001000001";
        // Enum.Parse ignores case here, so "english" and "ENGLISH" both match. A name that is not
        // a LanguagesType member throws ArgumentException and ends the program before any server
        // starts.
        LanguagesType language = args.Length > 1 ? Enum.Parse<LanguagesType>(args[1], true) : LanguagesType.German;
        // The SQL scripts and erp_records.txt are looked up in the executable's folder, so they
        // must be copied to the build output.
        string folder = AppContext.BaseDirectory;

        // This endpoint, with host and port joined by a comma, is the one the second Sql_servers
        // entry below names with ';'-separated fields.
        SqlServerStandIn sql_server = new SqlServerStandIn("127.0.0.1,14330", Path.Combine(Path.GetTempPath(), "server-example-sql"));
        sql_server.Create_database(Path.Combine(folder, "Schema.sql"), Path.Combine(folder, "sample_rows.sql"));
        // Provider_factory is static, so from here on every connection any SqlAPI instance opens
        // goes through sql_server. It is set before the first Manager call.
        SqlAPI.Provider_factory = sql_server;
        // DeviceStandIn.Free_port supplies the port. Address is later copied into
        // Priority_address, the base URL PriorityAPI appends "?serial=..." to on every request.
        ErpStandIn erp_server = new ErpStandIn(DeviceStandIn.Free_port(), Path.Combine(folder, "erp_records.txt"));
        erp_server.Start();
        // The connect step below prints the serial and configuration Manager reads back from this
        // robot.
        RobotStandIn robot = new RobotStandIn { Eeprom_strings = new[] { "MB-V2", "RS2001000001", "MB77001" }, Robot_configuration = 3 };
        // Keyed by 7 to match the Start_bit_test(7) call below.
        robot.Bit_answers[7] = new RobotStandIn.BitAnswerType { Result = 0, Errors = 0, Warnings = 2, Input_values = new List<short> { 120, 131 }, Output_values = new List<short> { 900, 905 } };
        DockingStationStandIn docking_station = new DockingStationStandIn();
        AteStandIn ate = new AteStandIn();
        // Each device server is started before its port goes into the settings and before Manager
        // is initialized.
        robot.Start();
        docking_station.Start();
        ate.Start();

        // Settings.Default is one shared instance. PriorityAPI reads Priority_address from it on
        // each request, so values set here take effect without reloading.
        Server.Properties.Settings settings = Server.Properties.Settings.Default;
        // Two entries separated by '|', each with five ';'-separated fields. The first names a
        // host in the reserved .invalid domain, which never resolves. The second names the
        // SqlServerStandIn endpoint.
        settings.Sql_servers = "sql-down.invalid;1433;robotools;password;SW_ROBOTOOLS|127.0.0.1;14330;robotools;password;SW_ROBOTOOLS";
        settings.Priority_address = erp_server.Address;
        // Device addresses use the host:port form with the port each server reports.
        settings.Robot_address = "127.0.0.1:" + robot.Port;
        settings.Docking_station_address = "127.0.0.1:" + docking_station.Port;
        settings.Ate_address = "127.0.0.1:" + ate.Port;
        // The stored setting is English, while Select_language below switches to the language
        // argument. With default arguments that is German, so it differs from the stored value.
        settings.Selected_language = (int)LanguagesType.English;

        // Subscribed before Initialize so events published during Initialize are printed too; a
        // handler added afterwards would miss them.
        Manager.Event_published += Print_event;
        Console.WriteLine("Initialize:");
        Manager.Initialize();
        Console.WriteLine("  SQL connected: " + Manager.Network_connection + ", debug info rows " + Manager.Debug_info_Table.Count + ", mail configurations " + Manager.Mails_configuration.Count);

        Console.WriteLine("Select language " + language + ":");
        Manager.Select_language(language);
        // Each key is a TranslationRowType shown by its Source_string, next to its translated
        // text.
        Console.WriteLine("  translations loaded: " + string.Join(", ", Manager.Languages_dictionary.Select(pair => pair.Key.Source_string + " -> " + pair.Value)));

        Console.WriteLine("Register a UI string 'Pause':");
        Manager.Add_language_key(new TranslationRowType("Pause", "Pause_button", 60, "Normal", "Arial", "Normal", "Normal", 11, 0, false));
        Thread.Sleep(500);

        Console.WriteLine("Next test id: " + Manager.Get_last_test_id());
        Console.WriteLine("Tables:");
        // These calls return nothing here. In this program their tables reach the console only
        // through Print_event's LanguageTableEvent and ServerSettingEvent cases.
        Manager.Get_language_table();
        Manager.Get_stop_reasons_table();
        Manager.Get_software_version_table();
        Console.WriteLine("History database reachable: " + Manager.Check_history_data_connection());
        Console.WriteLine("ERP reachable: " + Manager.Check_priority_connection());
        Console.WriteLine("ERP knows " + robot_serial + ": " + Manager.Check_robot_serial_vs_priority(robot_serial) + ", robot type " + Manager.Check_robot_type_vs_priority(robot_serial));
        Console.WriteLine("History of " + robot_serial + ":");
        // Nothing is returned. Records appear through Print_event's RobotHistoryEvent case, as one
        // "date start stop: cause" entry per record.
        Manager.Get_history_data(robot_serial);

        Console.WriteLine("Connect robot: " + Manager.Connect_robot() + ", serial " + Manager.Robot_info.Robot_serial_number + ", configuration " + Manager.Robot_info.Robot_configuration);
        Console.WriteLine("BIT test 7:");
        Console.WriteLine("  sent: " + Manager.Start_bit_test(7));

        Console.WriteLine("Docking station signal type 2: " + Manager.Docking_station_Set_signal_type(DockingStationAPI.WireSignalType.Signal_2));
        Console.WriteLine("  read: " + Manager.Get_docking_station_parameters());
        // 0b11 is a bitmap with bits 0 and 1 set, which selects the first two LEDs.
        Console.WriteLine("Bench garden: " + Manager.Set_garden_parameters(AteAPI.GardenType.Medium, AteAPI.GardenLength.Long) + ", motors: " +
            Manager.Motor_parameters(AteAPI.MotorDirection.Forward, AteAPI.MotorDirection.Forward, 80, 80) + ", LEDs: " + Manager.Led_state(0b11, true) +
            ", direction: " + Manager.Garden_dirct(true));
        Console.WriteLine("  read: " + Manager.Get_ate_parameter());

        // Shuts down the device servers after the last Manager call has returned.
        erp_server.Stop();
        robot.Stop();
        docking_station.Stop();
        ate.Stop();
    }
}
