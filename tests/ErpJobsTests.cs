using System.Linq;
using Server.Data_History;
using Server.Data_History.RcData;
using Server.Data_History.RsData;
using Server.Events;
using Stubs;
using Xunit;
using static GlobalVariables;

namespace Server.Tests
{
    /// <summary>
    /// With the ERP stand-in: the ERP checks of a robot, and the history of robots the ERP knows or not.
    /// </summary>
    [Collection("Stand-ins")]
    public class ErpJobsTests : StandInsTestBase
    {
        public ErpJobsTests(StandInsFixture stand_ins) : base(stand_ins)
        {
        }

        [Fact]
        public void Erp_connection_is_up_when_it_answers_and_down_when_it_cannot_be_reached()
        {
            Assert.True(Manager.Check_priority_connection());

            // Priority_address is pointed at a port from Free_port, so both the connection check
            // and a serial the ERP otherwise confirms are expected to come back false.
            Properties.Settings.Default.Priority_address = "http://127.0.0.1:" + DeviceStandIn.Free_port() + "/robots";
            Assert.False(Manager.Check_priority_connection());
            Assert.False(Manager.Check_robot_serial_vs_priority("RS2001000001"));
        }

        [Fact]
        public void Serial_is_known_only_when_the_erp_holds_it_and_without_a_serial_the_connected_robot_is_asked_about()
        {
            Assert.True(Manager.Check_robot_serial_vs_priority("RS2001000001"));
            Assert.False(Manager.Check_robot_serial_vs_priority("RS2001999999"));

            // A Robot_info with a serial but not marked connected is expected to fail the check.
            // Once Is_connected is set the same serial passes, so the no-argument form asks the
            // ERP only about a connected robot.
            Manager.Robot_info = new RobotInfoType { Robot_serial_number = "RX2201000003" };
            Assert.False(Manager.Check_robot_serial_vs_priority());
            Manager.Robot_info.Is_connected = true;
            Assert.True(Manager.Check_robot_serial_vs_priority());
        }

        [Fact]
        public void Robot_type_comes_from_the_platform_line_and_without_a_record_from_the_serial_prefix()
        {
            Assert.Equal(RobotType.RK_robot, Manager.Check_robot_type_vs_priority("RK2101000002"));
            Assert.Equal(RobotType.RC_robot, Manager.Check_robot_type_vs_priority("RC1751024068"));
            Assert.Equal(RobotType.RC_robot, Manager.Check_robot_type_vs_priority("RC1801000005"));
            // A serial with a prefix that belongs to no known robot family is expected to give
            // RobotType.None.
            Assert.Equal(RobotType.None, Manager.Check_robot_type_vs_priority("ZZ1801000005"));
        }

        [Fact]
        public void History_uses_the_table_of_the_platform_the_erp_holds_and_the_rc_table_for_an_unknown_rc_serial()
        {
            // The concrete type of the published history shows which table was read. The RK serial
            // gives two operations, 31 and 32, while the RS and RC serials below each give a
            // single row.
            Manager.Get_history_data("RK2101000002");
            Assert.Equal(new[] { "31", "32" }, Assert.IsType<RkDataHistoryAPI>(Last_published<RobotHistoryEvent>().Data_history).History_parameters.Select(record => record.Operation_id));

            Manager.Get_history_data("RS2001000001");
            DataHistoryAPI history = Last_published<RobotHistoryEvent>().Data_history;
            Assert.IsType<RsDataHistoryAPI>(history);
            Assert.Equal(("11", "Mowing done", "16:00"), (Assert.Single(history.History_parameters).Operation_id, history.History_parameters[0].Stop_cause,
                history.History_parameters[0].Go_to_base_start_time));

            Manager.Get_history_data("RC1801000005");
            history = Last_published<RobotHistoryEvent>().Data_history;
            Assert.IsType<RcDataHistoryAPI>(history);
            Assert.Equal(("21", "Wire signal lost", "Sub zone 1"), (Assert.Single(history.History_parameters).Operation_id, history.History_parameters[0].Go_to_base_reason,
                history.History_parameters[0].Active_zone));
        }
    }
}
