/*
 * Checks that RkDataHistoryAPI.Get_history_raw_data turns the rows of a history DataTable into
 * HistoryPatametersType records, one per row and in row order. The test first loads edge end
 * reason names into Manager and gives the history object its stop and departure-disable reason
 * lists, because the expected strings come from these lists. It then maps one full row and one row
 * that is mostly nulls, and compares the resulting strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Server.Data_History;
using Xunit;
using static GlobalVariables;

namespace Server.Tests
{
    /// <summary>
    /// The RK record mapping (Get_history_raw_data) on a table the test builds.
    /// </summary>
    public class RkHistoryMappingTests : ManagerTestBase
    {
        [Fact]
        public void Records_are_mapped_with_times_reasons_and_bits()
        {
            // Edge end reasons are held by Manager, not by the history object, so they have to be
            // loaded before mapping. Ids 1 and 3 are the ones the binary strings below are
            // expected to name.
            Manager.Insert_robot_edge_end_reasons_table_to_list(Make_table(new[] { ("edge end reason id", typeof(int)), ("edge end reason description", typeof(string)) },
                new object[] { 1, "Base reached" }, new object[] { 3, "Timeout" }));
            RkDataHistoryAPI history = new RkDataHistoryAPI("RK2101000002");
            // Both entries share id 2. The RK mapping is expected to take the RK_robot entry, so
            // id 2 becomes "Battery low" and never "RS reason".
            history.Stop_reasons = new List<RobotStopReasonsType>
            {
                new RobotStopReasonsType { Robot_type = RobotType.RS_robot, Stop_reason_id = 2, User_message = "RS reason" },
                new RobotStopReasonsType { Robot_type = RobotType.RK_robot, Stop_reason_id = 2, User_message = "Battery low", Stop_reason_descripition = "Cells below limit" }
            };
            // Only id 1 is known here, so 1 becomes "Rain" while the 4 in the second row stays
            // "4".
            history.Departure_disable_reasons = new List<HistoryDataDepartureDisableReasonsType> { new HistoryDataDepartureDisableReasonsType { Disable_reason_id = 1, Disable_reason_description = "Rain" } };
            (string, Type)[] columns = { ("Operation id", typeof(int)), ("Operation Date", typeof(DateTime)), ("Base Search Start Time", typeof(DateTime)),
                ("Param 3", typeof(short)), ("Param 4", typeof(short)), ("Param 5", typeof(short)), ("Param 6", typeof(short)), ("Param 7", typeof(short)),
                ("Param 8", typeof(short)), ("Param 11", typeof(int)), ("Param 53", typeof(short)), ("Param 79", typeof(short)), ("Param 93", typeof(short)),
                ("Param 94", typeof(short)), ("Param 97", typeof(short)), ("Edge End Reason Binary", typeof(string)) };
            // The first row fills every column. The second row leaves the times and most params
            // null, to show the fallbacks: "00:00" for a missing start time and the plain number
            // for an id with no match.
            DataTable data_table = Make_table(columns,
                new object[] { 31, new DateTime(2026, 5, 12), new DateTime(2026, 5, 12, 14, 20, 0), (short)605, (short)900, (short)2, (short)99, (short)1,
                    (short)5, 95, (short)0x35, null, null, (short)630, (short)480, "0101" },
                new object[] { 32, null, null, null, null, (short)7, (short)2, (short)4, (short)0, null, null, null, null, null, null, "0010" });

            List<HistoryPatametersType> records = history.Get_history_raw_data(data_table);

            Assert.Equal(2, records.Count);
            HistoryPatametersType first = records[0];
            // Dates come out as day/month/year, so 12 May 2026 reads "12/05/2026". The row's 605
            // and 95 match "10:05" and "01:35" when read as minutes (605 = 10×60 + 5).
            Assert.Equal(("31", "12/05/2026", "10:05", "12/05/2026 10:05", "01:35"),
                (first.Operation_id, first.Operation_date, first.Operation_start_time, first.Operation_timeline_start_time, first.Mowing_duration));
            Assert.Equal(("14:20", "00:40", "12/05/2026 08:00", "10:30"),
                (first.Go_to_base_start_time, first.Go_to_base_duration, first.Operation_timeline_ready, first.Operation_timeline_mowing_start_time));
            // Id 2 resolves through the RK stop reason. The 99 is in no list, so it comes back as
            // "99" with a null description.
            Assert.Equal(("Battery low", "Battery low", "99", null, "Rain"),
                (first.Go_to_base_reason, first.Operation_timeline_mowing_end_reason, first.Stop_cause, first.Stop_cause_description, first.Operation_timeline_no_depart_reason));
            Assert.Equal(("Zone A", 3, "3"), (first.Active_zone, first.Near_wire_following_distance, first.Operation_timeline_near_wire_following_distance));
            // The string "0101" is expected to name both ids 1 and 3, joined by a comma and a
            // space.
            Assert.Equal("Base reached, Timeout", first.Wire_following_end_reason);

            HistoryPatametersType second = records[1];
            // Here the ids shift. The 7 has no stop reason and stays "7", and 2 now gives the stop
            // cause together with its description. A null zone parameter gives "Main".
            Assert.Equal(("7", "Battery low", "Cells below limit", "4", "Main"),
                (second.Go_to_base_reason, second.Stop_cause, second.Stop_cause_description, second.Operation_timeline_no_depart_reason, second.Active_zone));
            // With a null start time the clock reads "00:00", and "0010" yields an empty reason
            // string rather than null.
            Assert.Equal(("00:00", string.Empty), (second.Operation_start_time, second.Wire_following_end_reason));
        }
    }
}
