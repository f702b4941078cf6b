using System;
using System.Text;
using RobotoolsAPI;

namespace Server
{
    /// <summary>
    /// Robot side of the device protocol: BIT tests and the EEPROM strings. Each robot model decodes the BIT answer.
    /// </summary>
    public abstract class RobotAPI : ProtoAPI
    {
        public enum RobotCommandType : byte
        {
            Bit_test = 0x10,
            Eeprom_strings_get = 0x20
        }

        protected const int Bit_entry = 3;
        protected const int Eeprom_entry = 9;

        /// <summary>Id of the BIT test last started.</summary>
        public int Bit_test_id;

        protected RobotAPI()
        {
            Response_info = New_response_info(10, 4);
            Response_info[Bit_entry] = New_response_info(1, 64)[0];
            Name_parameters(Bit_entry, "Bit test result");
            Name_parameters(Eeprom_entry, "Mainboard version name", "Robot serial number",
                "Mainboard serial number", "Robot configuration");
        }

        /// <summary>
        /// Hands a valid reply carrying at least one data word to the analyzer of its command (byte 3).
        /// </summary>
        public void Analyze_incoming_packet(byte[] packet)
        {
            if (!Check_packet(packet) || packet.Length < Header_length + 3)
                return;
            switch ((RobotCommandType)packet[3])
            {
                case RobotCommandType.Bit_test:
                    Analyze_incoming_bit_message(packet);
                    break;
                case RobotCommandType.Eeprom_strings_get:
                    Analyze_incoming_eeprom_string_get_message(packet);
                    break;
            }
        }

        /// <summary>Decodes a BIT answer into Response_info[3].</summary>
        public abstract void Analyze_incoming_bit_message(byte[] incoming_packet);

        /// <summary>
        /// Decodes the EEPROM answer into Response_info[9]: word at 6 = robot configuration ([3]), then three
        /// ASCII strings separated by 0 bytes: mainboard version name ([0]), robot serial ([1]), mainboard serial ([2]).
        /// </summary>
        public virtual void Analyze_incoming_eeprom_string_get_message(byte[] incoming_packet)
        {
            ApiParameterType[] parameters = Response_info[Eeprom_entry].api_parameters;
            int end = incoming_packet.Length - 1;
            parameters[3].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, Header_length);
            int start = Header_length + 2;
            for (int index = 0; index < 3; ++index)
            {
                int stop = Array.IndexOf(incoming_packet, (byte)0, start, end - start);
                if (stop < 0)
                    stop = end;
                parameters[index].parameter_string = Encoding.ASCII.GetString(incoming_packet, start, stop - start);
                start = Math.Min(stop + 1, end);
            }
        }

        /// <summary>
        /// Reads the EEPROM strings and the configuration number; false when the robot gives no valid reply.
        /// </summary>
        public bool Get_eeprom_strings()
        {
            return Request(Send_words((byte)RobotCommandType.Eeprom_strings_get));
        }

        /// <summary>
        /// Runs BIT test test_id on the robot and decodes its answer; false when the robot gives no valid reply.
        /// </summary>
        public bool Start_bit_test(int test_id)
        {
            Bit_test_id = test_id;
            return Request(Send_words((byte)RobotCommandType.Bit_test, (ushort)test_id));
        }

        private bool Request(byte[] reply)
        {
            if (reply == null || reply.Length < Header_length + 3)
                return false;
            Analyze_incoming_packet(reply);
            return true;
        }
    }
}
