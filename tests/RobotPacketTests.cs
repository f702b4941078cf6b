/*
 * Sends packets built in the test through RsAPI.Analyze_incoming_packet and checks what they leave
 * behind. That is either identity strings written into Manager.Robot_info, or a BitTestResultEvent
 * read back with Last_published. BIT decoding depends on the global Robot_info configuration and
 * type and on the global BIT parameter tables, so each test sets those before sending its packet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Server.Events;
using Xunit;
using static GlobalVariables;

namespace Server.Tests
{
    /// <summary>
    /// RsAPI's EEPROM identity and BIT decoding, on packets the tests build, through RobotAPI's dispatch.
    /// </summary>
    public class RobotPacketTests : ManagerTestBase
    {
        /// <summary>
        /// Command 0x20 carries a leading word followed by NUL-separated ASCII strings. The first
        /// string is expected as the mainboard version name, the second as the robot serial and the
        /// third as the mainboard serial.
        /// </summary>
        [Fact]
        public void Eeprom_strings_give_the_robot_identity()
        {
            // A fresh RobotInfoType keeps identity values from earlier tests out of these checks.
            Manager.Robot_info = new RobotInfoType();
            RsAPI robot = new RsAPI();

            robot.Analyze_incoming_packet(Make_packet(0x20, Words(4).Concat(Encoding.ASCII.GetBytes("MB-V2\0RS2001000001\0MB77001")).ToArray()));

            Assert.Equal(("RS2001000001", "MB77001", "MB-V2"),
                (Manager.Robot_info.Robot_serial_number, Manager.Robot_info.Mainboard_serial_number, Manager.Robot_info.Mainboard_version_name));
            // The leading word, 4, is expected to be kept as a response parameter rather than as
            // identity text.
            Assert.Equal(4, robot.Response_info[9].api_parameters[3].parameter);
        }

        [Fact]
        public void Bit_result_from_configuration_3_names_the_inputs_and_outputs_of_its_test_and_robot_type()
        {
            Manager.Robot_info = new RobotInfoType { Robot_configuration = 3, Robot_type = RobotType.RS_robot };
            // Only the robot_type 1 entry for test 7 is expected to match an RS robot. Its first
            // name, "Wire test", does not appear among the result names; only the two current
            // names after it do.
            Bit_input_params_table = new List<BitTestInputParam>
            {
                new BitTestInputParam { test_id = 7, robot_type = 2, input_params = { new BitTestParam { param_name = "Other robot" }, new BitTestParam { param_name = "Wrong" } } },
                new BitTestInputParam { test_id = 7, robot_type = 1, input_params = { new BitTestParam { param_name = "Wire test" },
                    new BitTestParam { param_name = "Left current" }, new BitTestParam { param_name = "Right current" } } }
            };
            // The test 8 entry comes first to show that outputs are picked by test id, not by
            // position.
            Bit_output_params_table = new List<BitTestOutputParam>
            {
                new BitTestOutputParam { test_id = 8, robot_type = 1, output_param_names = { "Other test" } },
                new BitTestOutputParam { test_id = 7, robot_type = 1, output_param_names = { "Signal left", "Signal right" } }
            };
            RsAPI robot = new RsAPI { Bit_test_id = 7 };

            // Reading the expected values: 9 and 2 are the output and input counts. The words
            // 0x0001 and 0x0002 join high word first into errors 0x10002, and 0 and 0x0010 give
            // warnings 0x10. 0xFFFF is shown as "-1", a signed 16-bit value. The leading 0 appears
            // in no value.
            robot.Analyze_incoming_packet(Make_packet(0x10, Words(0, 9, 2, 0x0001, 0x0002, 0, 0x0010, 120, 130, 0xFFFF, 5)));

            BitTestResultEvent result = Last_published<BitTestResultEvent>();
            Assert.True(result.Extended);
            Assert.Equal(new[] { "Number of output parameters", "Number of input parameters", "Test Errors", "Test Warnings",
                "Left current", "Right current", "Signal left", "Signal right" }, result.Parameter_names);
            // Errors and warnings are printed in hex with an upper-case "0X" prefix.
            Assert.Equal(new[] { "9", "2", "0X10002", "0X10", "120", "130", "-1", "5" }, result.Parameter_values);
            Assert.Equal((7, 0x10002L, 0x10L), (result.Test_id, result.Test_errors, result.Test_warnings));
        }

        [Fact]
        public void Bit_result_below_configuration_3_is_the_plain_result_and_a_reply_without_parameters_is_ignored()
        {
            Manager.Robot_info = new RobotInfoType { Robot_configuration = 2, Robot_type = RobotType.RS_robot };
            RsAPI robot = new RsAPI { Bit_test_id = 4 };

            // A lone word is too short for a result, so nothing is published.
            robot.Analyze_incoming_packet(Make_packet(0x10, Words(6)));
            Assert.Null(Last_published<BitTestResultEvent>());

            // With two words, the first becomes the error value and the second the warning value.
            // Below configuration 3 no names are attached and Extended stays false.
            robot.Analyze_incoming_packet(Make_packet(0x10, Words(6, 0)));
            BitTestResultEvent result = Last_published<BitTestResultEvent>();
            Assert.Equal((4, 6L, 0L, false), (result.Test_id, result.Test_errors, result.Test_warnings, result.Extended));
            Assert.Null(result.Parameter_names);
        }
    }
}
