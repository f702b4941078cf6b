/*
 * Decodes robot replies for a built-in test and for an EEPROM string read, storing values in the
 * shared Response_info table and in Manager.Robot_info. For a test reply, the word at offset 6 is
 * stored first. Robots with configuration below 3 report only that code to
 * Manager.Test_result_handler. Configuration 3 or higher unpacks a counted run of signed words,
 * builds parallel name and value lists from the tables matched on test id and robot type, and
 * reports them with combined error and warning masks. The EEPROM override lets the base class fill
 * the entry, then copies three strings into robot info.
 */
using System.Collections.Generic;

namespace Server
{
    public class RsAPI : RobotAPI
    {
        /// <summary>
        /// Raw word at offset 6 of the most recent test reply; static, so every instance shares it.
        /// </summary>
        public static int Robot_bit_test_result;

        public override void Analyze_incoming_bit_message(byte[] incoming_packet)
        {
            Response_info[Bit_entry].api_parameters[0].parameter =
                GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 6);

            Robot_bit_test_result = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 6);
            // When byte 1 minus one equals 8, the reply carries only the result word and the
            // method returns before any result is reported.
            int packet_len = incoming_packet[1] - 1;
            if (packet_len == 8)
                return;
            if (Manager.Robot_info.Robot_configuration >= 3)
            {
                if (incoming_packet.Length < 10)
                    return;
                int parameter_count = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                // The loop writes slots 1 through parameter_count+1 and reads bytes 8 through
                // 9+parameter_count*2, so both bounds are checked first; for example, a count of 3
                // needs at least 5 slots and 16 bytes.
                if (parameter_count + 1 >= Response_info[Bit_entry].api_parameters.Length ||
                    8 + (parameter_count + 1) * 2 > incoming_packet.Length)
                    return;
                // Index 0 reads offset 8 again, so slot 1 holds the count word itself and later
                // slots hold the words that follow it.
                for (int index = 0; index <= parameter_count; ++index)
                {
                    Response_info[Bit_entry].api_parameters[index + 1].parameter =
                        GlobalFunctions.Convert_ushort_to_short(
                            GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8 + index * 2));
                }

                long number_of_output_params = Response_info[Bit_entry].api_parameters[1].parameter;
                long number_of_input_params = Response_info[Bit_entry].api_parameters[2].parameter;
                // Slot 3 is the high half and slot 4 the low half; masking removes the sign
                // extension, so slots -1 and 2 give 0xFFFF0002.
                long test_errors = ((Response_info[Bit_entry].api_parameters[3].parameter & 65535L) << 16) |
                             Response_info[Bit_entry].api_parameters[4].parameter & 65535L;
                long test_warnings = ((Response_info[Bit_entry].api_parameters[5].parameter & 65535L) << 16) |
                             Response_info[Bit_entry].api_parameters[6].parameter & 65535L;
                List<string> parameter_names = new List<string>();
                List<string> parameter_values = new List<string>();
                parameter_names.Add("Number of output parameters");
                parameter_names.Add("Number of input parameters");
                parameter_names.Add("Test Errors");
                parameter_names.Add("Test Warnings");
                parameter_values.Add(number_of_output_params.ToString());
                parameter_values.Add(number_of_input_params.ToString());
                parameter_values.Add(string.Format("0X{0:X}", test_errors));
                parameter_values.Add(string.Format("0X{0:X}", test_warnings));
                foreach (GlobalVariables.BitTestInputParam input_param in GlobalVariables.Bit_input_params_table)
                {
                    if (input_param.test_id == Bit_test_id && input_param.robot_type == (int) Manager.Robot_info.Robot_type)
                    {
                        // Input values start at slot 7 and take their names from input_params
                        // index+1; the loop stops at the end of the slot array even if the count
                        // is larger.
                        for (int index = 0;
                             index < number_of_input_params && 7 + index < Response_info[Bit_entry].api_parameters.Length;
                             ++index)
                        {
                            parameter_names.Add(input_param.input_params[index + 1].param_name);
                            parameter_values.Add(Response_info[Bit_entry].api_parameters[7 + index].parameter.ToString());
                        }
                    }
                }

                foreach (GlobalVariables.BitTestOutputParam output_param in GlobalVariables.Bit_output_params_table)
                {
                    if (output_param.test_id == Bit_test_id && output_param.robot_type == (int) Manager.Robot_info.Robot_type)
                    {
                        for (int index = 0; index < output_param.output_param_names.Count; ++index)
                        {
                            // Output values follow the inputs, so with 2 inputs the first output
                            // is read from slot 9.
                            long value_index = index + number_of_input_params + 7L;
                            if (value_index < 0 || value_index >= Response_info[Bit_entry].api_parameters.Length)
                                break;
                            parameter_names.Add(output_param.output_param_names[index]);
                            parameter_values.Add(Response_info[Bit_entry].api_parameters[value_index]
                                .parameter.ToString());
                        }
                    }
                }

                Manager.Test_result_handler(Bit_test_id, parameter_names, parameter_values, test_errors, test_warnings, true);
            }
            else
            {
                // Lower configurations pass the raw result word as the error value, with no names,
                // zero warnings and a false flag.
                Manager.Test_result_handler(Bit_test_id, null, null,
                    Response_info[Bit_entry].api_parameters[0].parameter, 0L, false);
            }

        }

        public override void Analyze_incoming_eeprom_string_get_message(byte[] incoming_packet)
        {
            // The base call must run first so the Eeprom_entry strings are filled before they are
            // copied.
            base.Analyze_incoming_eeprom_string_get_message(incoming_packet);
            Manager.Robot_info.Robot_serial_number = Response_info[Eeprom_entry].api_parameters[1].parameter_string;
            Manager.Robot_info.Mainboard_serial_number = Response_info[Eeprom_entry].api_parameters[2].parameter_string;
            Manager.Robot_info.Mainboard_version_name = Response_info[Eeprom_entry].api_parameters[0].parameter_string;
        }
    }
}
