/*
 * Holds the enums, SQL row shapes and BIT parameter tables that the server shares. The row classes
 * are plain public fields that Manager fills from SQL tables. The two static BIT tables are
 * replaced with new lists on each load rather than changed in place.
 */
using System.Collections.Generic;

/// <summary>
/// Types and tables shared by the whole server.
/// </summary>
public static class GlobalVariables
{
    #region Enums

    /// <summary>
    /// Convert_robot_software_version_to_string shows the text before the first '_', so RS_robot is
    /// shown as "RS". The BIT tables keep the robot type as its int value, for example 1 for
    /// RS_robot.
    /// </summary>
    public enum RobotType { None = 0, RS_robot = 1, RC_robot = 2, RX_robot = 3, RK_robot = 4 }

    public enum RobotMessageType { Info = 0, Warning = 1, Error = 2 }

    /// <summary>
    /// Goes with DeviceResponseEvent to name the device whose reply the event carries.
    /// </summary>
    public enum DeviceType { Docking_station, Ate }

    /// <summary>
    /// Mowing zones; the names are shown with '_' as a space.
    /// </summary>
    public enum Zones { Main = 0, Sub_zone_1 = 1, Sub_zone_2 = 2, Sub_zone_3 = 3, Sub_zone_4 = 4, Zone_A = 5, Zone_B = 6 }

    /// <summary>
    /// Wire signal ids.
    /// </summary>
    public enum SignalTypes { None = 0, Signal_1 = 1, Signal_2 = 2, Signal_3 = 3, Signal_4 = 4 }

    public enum ImageType { Operation_status }

    /// <summary>
    /// The docking station's commands.
    /// </summary>
    public enum DockingStationCommandType : byte { Get_parameters = 1, Set_signal_type = 2 }

    #endregion

    #region Sql data types

    public class DebugInfoType
    {
        public class DebugParametersType
        {
            public string Name;
            public bool Is_duplicated;
        }

        public RobotType Robot_type;
        public int Debug_id;
        public string Debug_name;
        public string Row_prefix;
        public int Debug_row_number;
        public int Debug_row_param_count;
        public string Debug_string;
        public string Debug_gruop_name;
        public int Debug_row_count;
        /// <summary>
        /// Starts as an empty list, so a new instance never has a null Debug_data.
        /// </summary>
        public List<DebugParametersType> Debug_data = new List<DebugParametersType>();
    }

    public class RobotUserMessageType
    {
        public RobotMessageType Message_type;
        public RobotType Robot_type;
        public int Message_id;
        public string Message;
    }

    public class RobotEdgeEndReasonType
    {
        public int Id;
        public string Edge_end_reason;
    }

    public class SqlParamType
    {
        public string Dns_path;
        public string User_name;
        public string Password;
        public string Port;
        public string Default_db;
    }

    /// <summary>
    /// Manager.Connect_robot creates a new instance before each connection attempt, so a failed
    /// attempt leaves Is_connected false. Start_bit_test refuses to run while Is_connected is
    /// false.
    /// </summary>
    public class RobotInfoType
    {
        public bool Is_connected;
        public string Robot_serial_number;
        public string Mainboard_serial_number;
        public string Mainboard_version_name;
        public int Robot_configuration;
        public RobotType Robot_type;
    }

    public class RobotStopReasonsType
    {
        public RobotType Robot_type;
        public int Stop_reason_id;
        public string User_message;
        public string Stop_reason_descripition;
    }

    public class HistoryDataDepartureDisableReasonsType
    {
        public int Disable_reason_id;
        public string Disable_reason_description;
    }

    public class HistoryDataNearWireEndReasonsType
    {
        public RobotType Robot_type;
        public string Description_binary;
        public string Description;
    }

    #endregion

    #region Bit test parameters

    public class BitTestParam
    {
        public string param_name;
    }

    /// <summary>
    /// The input parameter names of one BIT test; index 0 holds the test name, the inputs start at 1.
    /// </summary>
    public class BitTestInputParam
    {
        /// <summary>
        /// Manager fills these from the "Test Id" and "Robot Type" columns.
        /// </summary>
        public int test_id;
        public int robot_type;
        public List<BitTestParam> input_params = new List<BitTestParam>();
    }

    public class BitTestOutputParam
    {
        /// <summary>
        /// Unlike input_params, these hold only the "Param n" column values, so index 0 is already
        /// the first output.
        /// </summary>
        public int test_id;
        public int robot_type;
        public List<string> output_param_names = new List<string>();
    }

    /// <summary>
    /// Manager's insert methods assign new lists here on every load. Code that kept a reference to
    /// an earlier list keeps seeing the old rows.
    /// </summary>
    public static List<BitTestInputParam> Bit_input_params_table = new List<BitTestInputParam>();
    public static List<BitTestOutputParam> Bit_output_params_table = new List<BitTestOutputParam>();

    #endregion
}
