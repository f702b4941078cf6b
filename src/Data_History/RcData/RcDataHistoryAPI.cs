// History records of RC robots: the same record layout as RK, read from the RC operation table.
namespace Server.Data_History.RcData
{
    class RcDataHistoryAPI : RkDataHistoryAPI
    {
        public RcDataHistoryAPI(string robot_serial_number) : base(robot_serial_number)
        {
            Robot_type = GlobalVariables.RobotType.RC_robot;
            Operation_data_final_table_name = "[SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RC]";
        }
    }
}
