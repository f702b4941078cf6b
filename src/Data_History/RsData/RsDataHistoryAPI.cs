// History records of RS robots: the same record layout as RK, read from the RS operation table.
namespace Server.Data_History.RsData
{
    class RsDataHistoryAPI : RkDataHistoryAPI
    {
        public RsDataHistoryAPI(string robot_serial_number) : base(robot_serial_number)
        {
            Robot_type = GlobalVariables.RobotType.RS_robot;
            Operation_data_final_table_name = "[SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RS]";
        }
    }
}
