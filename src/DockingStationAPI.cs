using RobotoolsAPI;
using static GlobalVariables;

namespace Server
{
    /// <summary>
    /// Docking station client: reads its parameters and sets the wire signal type.
    /// </summary>
    public class DockingStationAPI : ProtoAPI
    {
        /// <summary>Signal the station sends on the boundary wire.</summary>
        public enum WireSignalType
        {
            Signal_1 = 1,
            Signal_2 = 2,
            Signal_3 = 3,
            Signal_4 = 4
        }

        public DockingStationAPI()
        {
            Response_info = New_response_info(1, 2);
            Name_parameters(0, "Signal type", "Wire connected");
        }

        /// <summary>
        /// Fills Response_info[0] with the signal type and wire connected (0/1); false without a valid reply.
        /// </summary>
        public bool Get_docking_station_parameters()
        {
            return Get_words((byte)DockingStationCommandType.Get_parameters, Response_info[0].api_parameters);
        }

        /// <summary>
        /// Sets the signal type; true when the station answers with that signal type as its own.
        /// </summary>
        public bool Set_signal_type(WireSignalType signal)
        {
            byte[] reply = Send_words((byte)DockingStationCommandType.Set_signal_type, (ushort)signal);
            return reply != null && reply.Length >= Header_length + 3 &&
                   GlobalFunctions.Convert_byte_array_to_ushort_value(reply, Header_length) == (ushort)signal;
        }
    }
}
