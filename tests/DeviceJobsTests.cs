using System.Collections.Generic;
using System.Linq;
using Server.Events;
using Stubs;
using Xunit;
using static GlobalVariables;
using static RobotoolsAPI.ProtoAPI;

namespace Server.Tests
{
    /// <summary>
    /// With the device stand-ins: the docking station, the test bench, the robot's identity and its BIT test.
    /// </summary>
    [Collection("Stand-ins")]
    public class DeviceJobsTests : StandInsTestBase
    {
        public DeviceJobsTests(StandInsFixture stand_ins) : base(stand_ins)
        {
        }

        /// <summary>
        /// Last throws when no response for the device was published, so the test fails instead of
        /// comparing against nothing.
        /// </summary>
        private long[] Published_values(DeviceType device)
        {
            DeviceResponseEvent response = Published.OfType<DeviceResponseEvent>().Last(response_event => response_event.Device == device);
            return response.Response_info[0].api_parameters.Select(parameter => parameter.parameter).ToArray();
        }

        [Fact]
        public void Docking_station_takes_a_signal_type_and_publishes_it_and_a_station_out_of_reach_publishes_nothing()
        {
            Assert.True(Manager.Docking_station_Set_signal_type(DockingStationAPI.WireSignalType.Signal_3));
            Assert.True(Manager.Get_docking_station_parameters());
            Assert.Equal(new long[] { 3, 1 }, Published_values(DeviceType.Docking_station));

            DockingStationAPI docking_station_api = Manager.Docking_station_api;
            // The real API object is kept aside and swapped for one on a port from
            // DeviceStandIn.Free_port. The query is then expected to fail and publish nothing, and
            // the original is put back so later tests in the collection use it again.
            Manager.Docking_station_api = new DockingStationAPI { Host = "127.0.0.1", Port = DeviceStandIn.Free_port() };
            Published.Clear();
            Assert.False(Manager.Get_docking_station_parameters());
            Assert.Empty(Published);
            Manager.Docking_station_api = docking_station_api;
        }

        [Fact]
        public void Test_bench_takes_garden_motors_leds_and_direction_and_publishes_them()
        {
            Assert.True(Manager.Set_garden_parameters(AteAPI.GardenType.Large, AteAPI.GardenLength.Long, AteAPI.WireThickness.Two_ohm, false));
            Assert.True(Manager.Motor_parameters(AteAPI.MotorDirection.Forward, AteAPI.MotorDirection.Backward, 100, 50));
            // The mask turns 0b101 on and then 0b001 off, so the published LED value is 0b100, the
            // ninth number in the expected list.
            Assert.True(Manager.Led_state(0b101, true));
            Assert.True(Manager.Led_state(0b001, false));
            Assert.True(Manager.Garden_dirct(true));

            Assert.True(Manager.Get_ate_parameter());
            Assert.Equal(new long[] { 2, 1, 2, 0, 1, 2, 100, 50, 0b100, 1 }, Published_values(DeviceType.Ate));
        }

        [Fact]
        public void Connecting_the_robot_reads_its_identity_and_the_erp_check_then_uses_its_serial()
        {
            // The expected tuple shows the order in which the EEPROM strings are read: mainboard
            // version, robot serial, then mainboard serial. The serial is also one the ERP check
            // accepts.
            Stand_ins.Robot.Eeprom_strings = new[] { "MB-V2", "RS2001000001", "MB77001" };
            Stand_ins.Robot.Robot_configuration = 3;

            Assert.True(Manager.Connect_robot());

            RobotInfoType robot_info = Manager.Robot_info;
            Assert.Equal(("RS2001000001", "MB77001", "MB-V2", 3, RobotType.RS_robot, true), (robot_info.Robot_serial_number, robot_info.Mainboard_serial_number,
                robot_info.Mainboard_version_name, robot_info.Robot_configuration, robot_info.Robot_type, robot_info.Is_connected));
            Assert.True(Manager.Check_robot_serial_vs_priority());
        }

        [Fact]
        public void Bit_test_publishes_the_named_parameters_from_sql_from_configuration_3_and_the_plain_result_below()
        {
            Stand_ins.Robot.Eeprom_strings = new[] { "MB-V2", "RS2001000001", "MB77001" };
            Stand_ins.Robot.Robot_configuration = 3;
            Stand_ins.Robot.Bit_answers[7] = new RobotStandIn.BitAnswerType { Result = 1, Errors = 0x20001, Warnings = 4,
                Input_values = new List<short> { 120, -130 }, Output_values = new List<short> { 900, 905 } };
            Manager.Connect_robot();

            Assert.True(Manager.Start_bit_test(7));

            BitTestResultEvent result = Last_published<BitTestResultEvent>();
            Assert.Equal(new[] { "Number of output parameters", "Number of input parameters", "Test Errors", "Test Warnings",
                "Left current", "Right current", "Left speed", "Right speed" }, result.Parameter_names);
            // Errors 0x20001 and Warnings 4 are expected as upper-case hex with a 0X prefix,
            // followed by the two input values and the two output values in order.
            Assert.Equal(new[] { "9", "2", "0X20001", "0X4", "120", "-130", "900", "905" }, result.Parameter_values);

            // Connect_robot runs again so that the lowered configuration is read before the next
            // BIT test, whose event is then expected without the extended parameters.
            Stand_ins.Robot.Robot_configuration = 2;
            Manager.Connect_robot();
            Assert.True(Manager.Start_bit_test(7));
            result = Last_published<BitTestResultEvent>();
            Assert.Equal((7, 1L, false), (result.Test_id, result.Test_errors, result.Extended));
        }
    }
}
