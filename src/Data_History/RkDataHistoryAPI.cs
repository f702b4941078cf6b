/*
 * Loads one robot's operation records from a SQL Server table and turns each row into a
 * HistoryPatametersType record for display. Get_robot_operations builds and sends the query, flags
 * a lost connection through Timeout_expired, and passes the returned DataTable to
 * Get_history_raw_data. That method creates a fresh record per row in the shared History_parameter
 * field, runs a fixed sequence of per-column getters on it and appends it to History_parameters.
 * Many getters decode packed values: minute counts into clock times, bit fields of a short, binary
 * strings into flags, and numeric ids into enum names or lookup-table messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Server.Data_History
{
    /// <summary>
    /// Specialises DataHistoryAPI for the robot type set in the constructor. The column names read
    /// by the getters below belong to the table that the constructor names, and the base class
    /// supplies the shared state they write to (History_parameter, History_parameters, the lookup
    /// lists and flags).
    /// </summary>
    class RkDataHistoryAPI : DataHistoryAPI
    {
        /// <summary>
        /// Passes the serial number to the base class, then fixes two values every later call
        /// depends on. Robot_type is the filter for the stop-reason and near-wire lookups and is
        /// handed to the model conversion. The table name is what Get_robot_operations queries.
        /// </summary>
        public RkDataHistoryAPI(string robot_serial_number) : base(robot_serial_number)
        {
            Robot_type = GlobalVariables.RobotType.RK_robot;
            // Fully qualified three-part name; Get_robot_operations concatenates it into the query
            // text exactly as written here, so it must stay valid T-SQL with its brackets.
            Operation_data_final_table_name = "[SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RK]";
        }

        /// <summary>
        /// Returns History_parameters for the serial number given at construction. Robot_data_exist
        /// is cleared first and set only when the query returns at least one row, so an empty
        /// result leaves it false and yields an empty list. A null result from the database layer
        /// sets Timeout_expired and returns the list as it was before this call, without rebuilding
        /// it.
        /// </summary>
        public override List<HistoryPatametersType> Get_robot_operations()
        {
            DataTable robot_operations = new DataTable();
            // Passed unchanged to Send_query together with the query text.
            int timeout = 30;

            Robot_data_exist = false;

            // The serial number is embedded as a T-SQL string literal, so each single quote is
            // doubled, the escape for a quote inside such a literal: a serial of AB'1 becomes
            // 'AB''1'. A null serial becomes an empty literal, which matches only rows whose
            // serial is an empty string, not rows where it is NULL.
            string query = @"SELECT * FROM " + Operation_data_final_table_name + @" Where [Robot Serial Number]= '" + (Robot_serial_number ?? string.Empty).Replace("'", "''") + "'";

            robot_operations = Manager.Database_api.Send_query(query, timeout);

            // A null table is read as no connection. History_parameters is not rebuilt on this
            // path, so the Timeout_expired flag, not the list, is what tells this case apart from
            // a robot that simply has no rows.
            if (robot_operations == null) //If there is not connection to the database.
            {
                Timeout_expired = true;
                return History_parameters;
            }

            // Any row at all marks the robot as having data; nothing else in this method sets the
            // flag back to true.
            if (robot_operations.Rows.Count > 0)
            {
                Robot_data_exist = true;
            }

            // Parsing runs before Calc_sort_id, so the extra SortID column is not yet in the table
            // while the getters read each row, and the list returned is the one
            // Get_history_raw_data has just built.
            Get_history_raw_data(robot_operations);
            Calc_sort_id(robot_operations);
            return History_parameters;
        }

        /// <summary>
        /// Adds a column named SortID to the given table and returns that same table object.
        /// DataTable column names must be unique, so calling this twice on one table throws
        /// DuplicateNameException; Get_robot_operations calls it once on each freshly queried
        /// table, which keeps the name free.
        /// </summary>
        private DataTable Calc_sort_id(DataTable data_table)
        {
            data_table.Columns.Add("SortID");

            var rows = data_table.Select().OrderBy(operations => operations["Param 3"]).ToList();

            return data_table;
        }
        
        /// <summary>
        /// Turns a count of minutes into a DateTime on the first day of year 1 whose time of day is
        /// that count: 900 gives 15:00. Counts of 1440 or more roll into later days, so any HH:mm
        /// format of the result wraps (1500 shows as 01:00). A negative count would go below
        /// DateTime.MinValue, and AddMinutes then throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime Get_date_time_from_short_value(short time_count)
        {
            DateTime time_calc = new DateTime();
            time_calc = time_calc.AddMinutes(time_count);
            return time_calc;
        }

        /// <summary>
        /// Extracts bits start_index through stop_index, both inclusive with bit 0 lowest, as an
        /// unsigned field. The mask is 2^(stop-start+1)-1, so bits 4 to 7 use 15: 0x00A5 shifted
        /// right by 4 is 0x0A, masked gives 10. The short is sign-extended to int before the shift,
        /// but the mask drops the extended bits, so a negative input still yields the correct
        /// field.
        /// </summary>
        private int Get_bit_from_short_value(short bitmap, int start_index, int stop_index)
        {
            return (bitmap >> start_index) & ((int)Math.Pow(2, stop_index - start_index + 1) - 1);
        }

        /// <summary>
        /// Builds a new History_parameters list with one record per row, in the table's row order.
        /// Each iteration replaces the shared History_parameter field and every getter writes into
        /// that field, so a getter called outside this loop writes into whatever record was last
        /// created. Only the getters listed in the loop run here.
        /// </summary>
        public virtual List<HistoryPatametersType> Get_history_raw_data(DataTable data_table)
        {
            History_parameters = new List<HistoryPatametersType>();

            // One try wraps the whole loop: the first bad row, such as a missing column (the
            // DataRow indexer throws ArgumentException) or a stored type that does not match a
            // cast below, ends parsing. The list returned then holds only the rows completed
            // before that row.
            try
            {
                foreach (DataRow row in data_table.Rows) //Go over all the data base operations
                {
                    // A fresh record per row, so a getter that skips a DBNull column leaves that
                    // field at the record's initial value rather than at the previous row's value.
                    History_parameter = new HistoryPatametersType();

                    // Must stay first: it sets Operation_start_date_date_time, which
                    // Get_operation_start_time, Get_operation_timeline_ready and
                    // Get_operation_timeline_start_time later read from the same record instead of
                    // reading a column.
                    Get_operation_date_time_parameters(row);
                    Get_operation_id(row);
                    Get_active_zone(row);
                    Get_operation_date(row);
                    Get_operation_start_time(row);
                    Get_mowing_duration(row);
                    Get_go_to_base_reason(row);
                    // Get_go_to_base_start_time stores Go_to_base_start_time_date_time, which
                    // Get_go_to_base_duration subtracts from, so these two calls must keep this
                    // order.
                    Get_go_to_base_start_time(row);
                    Get_go_to_base_duration(row);
                    Get_stop_cause(row);

                    //Operation view
                    Get_operation_timeline_ready(row);
                    // The operation-view getters from here on fill the timeline fields of the same
                    // record; several repeat values already decoded above with a different format.
                    Get_operation_timeline_no_depart_reason(row);
                    Get_operation_timeline_start_time(row);
                    Get_operation_timeline_active_zone(row);
                    Get_operation_timeline_edge_mowing_duration(row);
                    Get_operation_timeline_go_to_sub_zone_duration(row);
                    Get_operation_timeline_mowing_start_time(row);
                    Get_operation_timeline_mowing_duration(row);
                    // Copies Go_to_base_reason, so it depends on Get_go_to_base_reason having
                    // already run in this iteration; moving it earlier would copy the record's
                    // initial value.
                    Get_operation_timeline_mowing_end_reason(row);
                    Get_operation_timeline_serching_base_start_time(row);
                    Get_operation_timeline_near_wire_following_distance(row);
                    Get_wire_following_end_reason(row);

                    // Added only after every getter has returned; a throw above skips this record
                    // and leaves the loop, so no half-filled record reaches the list.
                    History_parameters.Add(History_parameter);
                }
            }
            catch (Exception e)
            {
                // The catch sits outside the loop, so the notification and the exception report
                // are sent once per call, however many rows remain unread.
                Manager.Send_notifications("There is a problem with SQL data.");
                Manager.Catch_exception(e, "Get_history_raw_data", 6545, "Robot operations");
            }

            return History_parameters;
        }

        /// <summary>
        /// Joins the calendar date of Operation Date with the time of day held in Param 3 as
        /// minutes since midnight: Param 3 = 495 gives 08:15 on that date. Seconds are always zero,
        /// and a count of 1440 or more loses its day part because only Hour and Minute are taken
        /// (1500 gives 01:00 on the same date). When either column is DBNull the field keeps the
        /// value a new record starts with.
        /// </summary>
        protected void Get_operation_date_time_parameters(DataRow row)
        {
            if ((row["Operation Date"] != DBNull.Value) && (row["Param 3"] != DBNull.Value))
            {
                DateTime date = (DateTime)row["Operation Date"];
                // (short) here is an unboxing cast, so Param 3 must be stored as a SQL smallint
                // (Int16); any other column type throws InvalidCastException, which
                // Get_history_raw_data catches. The same holds for every Param column cast to
                // short below.
                DateTime time = Get_date_time_from_short_value((short)row["Param 3"]);
                History_parameter.Operation_start_date_date_time = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            }
        }

        /// <summary>
        /// Empty override: for this robot type asking for the sort id leaves the record unchanged.
        /// </summary>
        protected override void Get_sort_id(DataRow row)
        {

        }

        protected override void Get_operation_mode_id(DataRow row)
        {
            // This and the following getters up to Get_searching_base_laps pass the record's field
            // by reference to Manager.Get_object_value together with the raw column value, DBNull
            // included, leaving any conversion and null handling to that helper.
            Manager.Get_object_value(ref History_parameter.Operation_mode_id, row["OperationModeID"]);
        }

        protected override void Get_continue_stage(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Continue_stage, row["ContinueStage"]);
        }

        protected override void Get_operation_stop_reason_id(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Operation_stop_reason_id, row["Operation Stop Reason ID"]);
        }

        protected override void Get_charge_time_sort_id(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Charge_time_sort_id, row["ChargeTimeSortID"]);
        }

        protected override void Get_operation_start_from_base(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Operation_start_from_base, row["Operation Start From Base"]);
        }

        protected override void Get_operation_start_automatic(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Operation_start_automatic, row["Operation Start Automatic"]);
        }

        protected override void Get_base_depart_disable_short_reason(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Base_depart_disable_short_reason, row["Base Depart Disable Short Reason"]);
        }

        protected override void Get_edge_mow_time(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Edge_mow_time, row["Edge Mow Time"]);
        }

        protected override void Get_mowing_duration_without_conditions(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Mowing_duration_without_conditions, row["Mowing duration without conditions"]);
        }

        protected override void Get_average_operation_current(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Average_operation_current, row["Average operation current"]);
        }

        protected override void Get_mow_stop_time(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Mow_stop_time, row["Mow Stop time"]);
        }

        protected override void Get_searching_base_laps(DataRow row)
        {
            Manager.Get_object_value(ref History_parameter.Searching_base_laps, row["Searching base laps"]);
        }

        //Basic Data
        protected override void Get_robot_serial(DataRow row)
        {
            // Most getters from here on pass the raw column and a Parameter_data_type_index value
            // to Get_parameter_value and store the string it returns. The index chosen per column
            // (Parameter_single, Parameter_decimal_one_digits or Parameter_decimal_two_digits) is
            // the only thing that varies between them.
            History_parameter.Robot_serial_number = Get_parameter_value(row["Robot Serial Number"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_robot_model(DataRow row)
        {
            // model id is unboxed as int, so the column must be a SQL int; the number and
            // Robot_type go to GlobalFunctions.Convert_robot_software_version_to_string. A DBNull
            // id leaves Robot_model at its initial value.
            if (row["model id"] != DBNull.Value)
                History_parameter.Robot_model = GlobalFunctions.Convert_robot_software_version_to_string((int)row["model id"], Robot_type);
        }

        protected override void Get_robot_time(DataRow row)
        {
            History_parameter.Robot_time = Get_parameter_value(row["Time"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_robot_total_work_time(DataRow row)
        {
            // Every '.' in the string returned by Get_time_from_hour_interval is replaced with
            // ':', so a result such as 12.30 is shown as 12:30.
            History_parameter.Total_work_time = Get_time_from_hour_interval(row["Robot Work Time Total"], "HH:mm").Replace('.', ':');
        }

        protected override void Get_software_version(DataRow row)
        {
            History_parameter.Software_version = Get_parameter_value(row["Software Version"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_last_software_update(DataRow row)
        {
            // Day-first pattern, matching the other date displays in this class.
            History_parameter.Last_software_update = Get_time_from_datetime(row["LastUpdateVer"], @"dd/MM/yyyy");
        }

        protected override void Get_email_source(DataRow row)
        {
            // Fixed value: every record built from this table reports GSM as its source, whatever
            // the row holds; the row is not read.
            History_parameter.Email_source = "GSM";
        }

        //Operation view
        protected override void Get_operation_id(DataRow row)
        {
            History_parameter.Operation_id = Get_parameter_value(row["Operation id"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_charging_duration(DataRow row)
        {
        }

        protected override void Get_charging_current(DataRow row)
        {
            // Reads the same column as Get_charge_stage1_avg_current with the same two-decimal
            // index, so both fields always hold the same text.
            History_parameter.Charging_current = Get_parameter_value(row["Fast charging average current"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_active_zone(DataRow row)
        {
            if (row["Param 8"] != DBNull.Value)
            {
                // Param 8 is cast to GlobalVariables.Zones and shown by its enum name with
                // underscores turned into spaces, so a member named X_Y displays as X Y. A number
                // with no matching member prints as the number itself, since Enum.ToString falls
                // back to the numeric value.
                History_parameter.Active_zone = ((GlobalVariables.Zones)((short)row["Param 8"])).ToString().Replace('_', ' ');
                // The raw zone number is also kept in Active_zone_id, alongside the display text
                // built above.
                Manager.Get_object_value(ref History_parameter.Active_zone_id, row["Param 8"]);
            }
        }

        protected override void Get_operation_date(DataRow row)
        {
            // Guarded here, so a DBNull date leaves Operation_date unset instead of being passed
            // to Get_time_from_datetime.
            if (row["Operation Date"] != DBNull.Value)
            {
                History_parameter.Operation_date = Get_time_from_datetime(row["Operation Date"], @"dd/MM/yyyy");
            }
        }

        protected override void Get_operation_start_time(DataRow row)
        {
            // Reads no column: it formats the value Get_operation_date_time_parameters stored for
            // this row. When that method skipped the row because Operation Date or Param 3 was
            // DBNull, this formats the record's initial value instead.
            History_parameter.Operation_start_time = History_parameter.Operation_start_date_date_time.ToString(@"HH:mm");
        }

        protected override void Get_mowing_duration(DataRow row)
        {
            // Param 11 goes through Get_time_from_minutes_interval with HH:mm;
            // Get_operation_timeline_mowing_duration reads the same column with the same pattern,
            // so the two fields match.
            History_parameter.Mowing_duration = Get_time_from_minutes_interval(row["Param 11"], @"HH:mm");
        }

        protected override void Get_go_to_base_reason(DataRow row)
        {
            int stop_reason_id;
            if (row["Param 5"] != DBNull.Value)
            {
                // Unboxed from a smallint and widened to int so it can be compared with
                // Stop_reason_id in the lookup.
                stop_reason_id = (short)row["Param 5"];

                // Matches on both Robot_type and id; List.Find returns the first match, so if the
                // list holds several entries for one pair only the first entry's User_message is
                // shown. With no match the bare number is shown, for example 42 becomes "42". A
                // DBNull Param 5 leaves Go_to_base_reason at its initial value, which the timeline
                // end reason then copies.
                GlobalVariables.RobotStopReasonsType reason_type = Stop_reasons.Find(stop_reason => stop_reason.Robot_type == Robot_type && stop_reason.Stop_reason_id == stop_reason_id);

                if (reason_type != null)
                    History_parameter.Go_to_base_reason = reason_type.User_message;
                else
                    History_parameter.Go_to_base_reason = stop_reason_id.ToString();
            }
        }

        protected override void Get_go_to_base_start_time(DataRow row)
        {
            // The display text keeps hours and minutes only; the date is dropped.
            History_parameter.Go_to_base_start_time = Get_time_from_datetime(row["Base Search Start Time"], @"HH:mm");
            // The DateTime copy, not the text above, is what Get_go_to_base_duration later
            // subtracts from.
            Manager.Get_object_value(ref History_parameter.Go_to_base_start_time_date_time, row["Base Search Start Time"]);
        }

        /// <summary>
        /// Param 4 holds the end of the base search as minutes since midnight. It is moved onto the
        /// date of Base Search Start Time, or the next day when it is earlier than the start, then
        /// the start is subtracted. For example, a start of 14:20 and Param 4 = 900 (15:00) give "00:40".
        /// </summary>
        protected override void Get_go_to_base_duration(DataRow row)
        {
            if (row["Param 4"] != DBNull.Value)
            {
                // Param 4 starts on the first day of year 1; the next three steps add the start's
                // year, month and day offsets, so only the time of day comes from Param 4.
                DateTime time = Get_date_time_from_short_value((short)row["Param 4"]);
                time = time.AddYears(History_parameter.Go_to_base_start_time_date_time.Year - 1);
                // Months are added before days so the day offset starts from the 1st of the target
                // month; for a start on the 31st, months first lands on the 1st, then 30 days
                // reach the 31st without any month-end clamping.
                time = time.AddMonths(History_parameter.Go_to_base_start_time_date_time.Month - 1);
                time = time.AddDays(History_parameter.Go_to_base_start_time_date_time.Day - 1);
                // Worked case for a search that crosses midnight: start 23:50 and Param 4 = 20
                // (00:20) first land on the start's date, which is earlier, so a day is added and
                // the result is 00:30.
                if (time < History_parameter.Go_to_base_start_time_date_time)
                    time = time.AddDays(1);
                TimeSpan timespan = time - History_parameter.Go_to_base_start_time_date_time;
                // TimeSpan custom formats require the colon to be escaped, or ToString throws
                // FormatException; hh is the hours component 0 to 23, so whole days in the span
                // are not shown.
                History_parameter.Go_to_base_duration = timespan.ToString(@"hh\:mm");
            }
        }

        protected override void Get_stop_cause(DataRow row)
        {
            int stop_cause;

            if (row["Param 6"] != DBNull.Value)
            {
                // Same widening as in Get_go_to_base_reason, here for Param 6.
                stop_cause = (short)row["Param 6"];
                // Same Robot_type and id lookup as Get_go_to_base_reason, with the first match
                // winning.
                GlobalVariables.RobotStopReasonsType reason_type = Stop_reasons.Find(stop_reason => stop_reason.Robot_type == Robot_type && stop_reason.Stop_reason_id == stop_cause);

                // Only a match sets Stop_cause_description; with no match the number is shown as
                // text and the description keeps its initial value.
                if (reason_type != null)
                {
                    History_parameter.Stop_cause = reason_type.User_message;
                    History_parameter.Stop_cause_description = reason_type.Stop_reason_descripition;
                }
                else
                    History_parameter.Stop_cause = stop_cause.ToString();
            }
        }

        protected override void Get_alert_icon(DataRow row)
        {
            // RoleIDx is unboxed as int, so the column must be a SQL int; the number picks the
            // image through Get_image with the Operation_status image type. DBNull leaves the path
            // unset.
            if (row["RoleIDx"] != DBNull.Value)
                History_parameter.Alert_image_path = Get_image(GlobalVariables.ImageType.Operation_status, (int)row["RoleIDx"]);
        }

        protected override void Get_alert_id(DataRow row)
        {
            // Same column as the icon, stored as a plain number; a DBNull value leaves Alert_id
            // unset.
            if (row["RoleIDx"] != DBNull.Value)
                History_parameter.Alert_id = (int)row["RoleIDx"];
        }
        
        //Charging view

        protected override void Get_charge_stage1_start_time(DataRow row)
        {
            // Charging stage start times use a pattern with the date, unlike the HH:mm start times
            // in the operation view; the stage 1 time is also passed as a DateTime through
            // Get_object_value.
            History_parameter.Charge_stage1_start_time = Get_time_from_datetime(row["Charge Stage 1 Start Time"], @"dd/MM/yyyy HH:mm");
            Manager.Get_object_value(ref History_parameter.Charge_stage1_start_time_date_time, row["Charge Stage 1 Start Time"]);
        }

        protected override void Get_charge_stage1_capacity_start(DataRow row)
        {
            History_parameter.Charge_stage1_capacity_start = Get_parameter_value(row["Charge Stage 1 Battery Capacity Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charge_stage1_avg_current(DataRow row)
        {
            // Same column and index as Get_charging_current.
            History_parameter.Charge_stage1_avg_current = Get_parameter_value(row["Fast charging average current"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charge_stage1_min_cell_volltage(DataRow row)
        {
            History_parameter.Charge_stage1_min_cell_volltage = Get_parameter_value(row["Charge Stage 1 Cell Volt Min"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charge_stage1_duration(DataRow row)
        {
            // Reads the column named Charge Stage 2-1 Start Time as a minute interval;
            // Get_charge_summery_duration reads the same column, so both durations show the same
            // text.
            History_parameter.Charge_stage1_duration = Get_time_from_minutes_interval(row["Charge Stage 2-1 Start Time"], @"HH:mm");
        }

        protected override void Get_charge_stage2_start_time(DataRow row)
        {
            History_parameter.Charge_stage2_start_time = Get_time_from_datetime(row["Charge Stage 2 Start Time"], @"dd/MM/yyyy HH:mm");
        }

        protected override void Get_charge_stage2_capacity_start(DataRow row)
        {
            // The stage 2 start capacity is read from the stage 1 end capacity column; stage 3
            // does the same with the stage 2 end column.
            History_parameter.Charge_stage2_capacity_start = Get_parameter_value(row["Charge Stage 1 Battery Capacity End"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charge_stage2_duration(DataRow row)
        {
            History_parameter.Charge_stage2_duration = Get_time_from_minutes_interval(row["Charge Stage 3-2 Start Time"], @"HH:mm");
        }

        protected override void Get_charge_stage3_start_time(DataRow row)
        {
            History_parameter.Charge_stage3_start_time = Get_time_from_datetime(row["Charge Stage 3 Start Time"], @"dd/MM/yyyy HH:mm");
        }

        protected override void Get_charge_stage3_capacity_start(DataRow row)
        {
            History_parameter.Charge_stage3_capacity_start = Get_parameter_value(row["Charge Stage 2 Battery Capacity End"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charge_stage3_duration(DataRow row)
        {
            // Stage 3 duration comes from the Balancing duration column as a minute interval.
            History_parameter.Charge_stage3_duration = Get_time_from_minutes_interval(row["Balancing duration"], @"HH:mm");
        }

        protected override void Get_charge_summery_duration(DataRow row)
        {
            // Same column as Get_charge_stage1_duration.
            History_parameter.Charge_summery_duration = Get_time_from_minutes_interval(row["Charge Stage 2-1 Start Time"], @"HH:mm");
        }

        protected override void Get_charge_summery_capacity(DataRow row)
        {
            // Charged capacity is shown with Parameter_single, unlike the two-decimal stage
            // capacities.
            History_parameter.Charge_summery_capacity = Get_parameter_value(row["Charged capacity"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_charge_power_supply_voltage(DataRow row)
        {
            History_parameter.Charge_power_supply_voltage = Get_parameter_value(row["Power Supply Voltage"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_charge_ready_for_operation(DataRow row)
        {
            // The ready-for-operation time comes from Battery Base Depart Enable Time, kept both
            // as dd/MM/yyyy HH:mm text and, through Get_object_value, in its DateTime field.
            History_parameter.Charge_ready_for_operation = Get_time_from_datetime(row["Battery Base Depart Enable Time"], @"dd/MM/yyyy HH:mm");
            Manager.Get_object_value(ref History_parameter.Charge_ready_for_operation_date_time, row["Battery Base Depart Enable Time"]);
        }

        //Battery view

        protected override void Get_battery_cells_operation_start_cell1(DataRow row)
        {
            // Eight getters per phase follow, one per cell, all shown with two decimals; the
            // operation start and stop phases read columns named Battery Cell N Volt followed by
            // the phase.
            History_parameter.Battery_cells_operation_start_cell1 = Get_parameter_value(row["Battery Cell 1 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell2(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell2 = Get_parameter_value(row["Battery Cell 2 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell3(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell3 = Get_parameter_value(row["Battery Cell 3 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell4(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell4 = Get_parameter_value(row["Battery Cell 4 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell5(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell5 = Get_parameter_value(row["Battery Cell 5 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell6(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell6 = Get_parameter_value(row["Battery Cell 6 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell7(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell7 = Get_parameter_value(row["Battery Cell 7 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_start_cell8(DataRow row)
        {
            History_parameter.Battery_cells_operation_start_cell8 = Get_parameter_value(row["Battery Cell 8 Volt Operation Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell1(DataRow row)
        {
            // For the go-to-base phase cell 1 reads Battery Cell 1 Volt Operation GoTo Base, while
            // cells 2 to 8 read columns named Battery Cell 1-N Volt Operation GoTo Base, so any
            // column rename has to keep that pattern.
            History_parameter.Battery_cells_go_to_base_cell1 = Get_parameter_value(row["Battery Cell 1 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell2(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell2 = Get_parameter_value(row["Battery Cell 1-2 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell3(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell3 = Get_parameter_value(row["Battery Cell 1-3 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell4(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell4 = Get_parameter_value(row["Battery Cell 1-4 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell5(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell5 = Get_parameter_value(row["Battery Cell 1-5 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell6(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell6 = Get_parameter_value(row["Battery Cell 1-6 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell7(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell7 = Get_parameter_value(row["Battery Cell 1-7 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_go_to_base_cell8(DataRow row)
        {
            History_parameter.Battery_cells_go_to_base_cell8 = Get_parameter_value(row["Battery Cell 1-8 Volt Operation GoTo Base"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell1(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell1 = Get_parameter_value(row["Battery Cell 1 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell2(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell2 = Get_parameter_value(row["Battery Cell 2 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell3(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell3 = Get_parameter_value(row["Battery Cell 3 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell4(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell4 = Get_parameter_value(row["Battery Cell 4 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell5(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell5 = Get_parameter_value(row["Battery Cell 5 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell6(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell6 = Get_parameter_value(row["Battery Cell 6 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell7(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell7 = Get_parameter_value(row["Battery Cell 7 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_battery_cells_operation_stop_cell8(DataRow row)
        {
            History_parameter.Battery_cells_operation_stop_cell8 = Get_parameter_value(row["Battery Cell 8 Volt Operation Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charging_operation_battery_voltage_start(DataRow row)
        {
            // Start voltage is read from the Charge Battery Volt Max column and is the only value
            // in this class formatted with Parameter_decimal_one_digits.
            History_parameter.Charging_operation_battery_voltage_start = Get_parameter_value(row["Charge Battery Volt Max"], (int)Parameter_data_type_index.Parameter_decimal_one_digits);
        }

        protected override void Get_charging_operation_battery_capacity_start(DataRow row)
        {
            // Operation start and stop capacities use the two-decimal index, like the charging
            // stage capacities.
            History_parameter.Charging_operation_battery_capacity_start = Get_parameter_value(row["Operation Battery Capacity Start"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charging_operation_battery_capacity_end(DataRow row)
        {
            History_parameter.Charging_operation_battery_capacity_end = Get_parameter_value(row["Operation Battery Capacity Stop"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_charging_operation_battery_cycle_number(DataRow row)
        {
            History_parameter.Charging_operation_battery_cycle_number = Get_parameter_value(row["Battery Cycle Number"], (int)Parameter_data_type_index.Parameter_single);
        }

        //Operation view
        protected override void Get_operation_timeline_ready(DataRow row)
        {
            if (row["Param 97"] != DBNull.Value) //Take the date from the operation date
            {
                // Param 97 minutes give the time of day and the three offsets move it onto the
                // date of Operation_start_date_date_time; 1380 becomes 23:00 on that date. Unlike
                // Get_go_to_base_duration there is no next-day step, so a ready time after
                // midnight is shown on the start date.
                DateTime time = Get_date_time_from_short_value((short)row["Param 97"]);
                time = time.AddYears(History_parameter.Operation_start_date_date_time.Year - 1);
                time = time.AddMonths(History_parameter.Operation_start_date_date_time.Month - 1);
                time = time.AddDays(History_parameter.Operation_start_date_date_time.Day - 1);
                History_parameter.Operation_timeline_ready = time.ToString(@"dd/MM/yyyy HH:mm");
            }
        }

        protected override void Get_operation_timeline_no_depart_reason(DataRow row)
        {
            if (row["Param 7"] != DBNull.Value)
            {
                // Unboxed from a smallint and widened to int for the comparison with
                // Disable_reason_id.
                int disable_reason_id = (short)row["Param 7"];
                // This lookup checks Disable_reason_id alone, unlike the stop-reason lookups that
                // also filter on Robot_type. The first match wins and an unknown id is shown as
                // its number.
                GlobalVariables.HistoryDataDepartureDisableReasonsType reason_type = Departure_disable_reasons.Find(reason => reason.Disable_reason_id == disable_reason_id);

                if (reason_type != null)
                    History_parameter.Operation_timeline_no_depart_reason = reason_type.Disable_reason_description;
                else
                    History_parameter.Operation_timeline_no_depart_reason = disable_reason_id.ToString();                
            }
        }

        protected override void Get_operation_timeline_start_time(DataRow row)
        {
            // Same start as Get_operation_start_time but with the date included, so it too depends
            // on Get_operation_date_time_parameters having run first.
            History_parameter.Operation_timeline_start_time = History_parameter.Operation_start_date_date_time.ToString(@"dd/MM/yyyy HH:mm");
        }

        protected override void Get_operation_timeline_active_zone(DataRow row)
        {
            if (row["Param 8"] != DBNull.Value)
            {
                // Same enum conversion as Get_active_zone, without storing the numeric id.
                History_parameter.Operation_timeline_active_zone = ((GlobalVariables.Zones)((short)row["Param 8"])).ToString().Replace('_', ' ');
            }
        }

        protected override void Get_operation_timeline_edge_mowing_duration(DataRow row)
        {
            // Param 79, 93 and 94 are minute counts shown as HH:mm through
            // Get_date_time_from_short_value, so a count of 1440 or more wraps (1500 shows as
            // 01:00). Each getter is skipped when its column is DBNull.
            if (row["Param 79"] != DBNull.Value)
                History_parameter.Operation_timeline_edge_mowing_duration = Get_date_time_from_short_value((short)row["Param 79"]).ToString(@"HH:mm");
        }

        protected override void Get_operation_timeline_go_to_sub_zone_duration(DataRow row)
        {
            if (row["Param 93"] != DBNull.Value)
                History_parameter.Operation_timeline_go_to_sub_zone_duration = Get_date_time_from_short_value((short)row["Param 93"]).ToString(@"HH:mm");
        }

        protected override void Get_operation_timeline_mowing_start_time(DataRow row)
        {
            if (row["Param 94"] != DBNull.Value)
                History_parameter.Operation_timeline_mowing_start_time = Get_date_time_from_short_value((short)row["Param 94"]).ToString(@"HH:mm");
        }

        protected override void Get_operation_timeline_mowing_duration(DataRow row)
        {
            // Same column and pattern as Get_mowing_duration.
            History_parameter.Operation_timeline_mowing_duration = Get_time_from_minutes_interval(row["Param 11"], @"HH:mm");
        }

        protected override void Get_operation_timeline_mowing_end_reason(DataRow row)
        {
            // Reads no column: it repeats the Go_to_base_reason already set on this record.
            History_parameter.Operation_timeline_mowing_end_reason = History_parameter.Go_to_base_reason;
        }

        protected override void Get_operation_timeline_serching_base_start_time(DataRow row)
        {
            // Same Base Search Start Time column as Get_go_to_base_start_time, here with the date
            // included.
            History_parameter.Operation_timeline_serching_base_start_time = Get_time_from_datetime(row["Base Search Start Time"], @"dd/MM/yyyy HH:mm");
        }

        protected override void Get_operation_timeline_near_wire_following_distance(DataRow row)
        {
            // The field sits in bits 4 to 7, so both stored values are in the range 0 to 15; for
            // Param 53 = 0x5A (90) the result is 5. It is kept twice, as text in the timeline
            // field and as a number in Near_wire_following_distance.
            if (row["Param 53"] != DBNull.Value)
            {
                 //Get from bit 7-4
                History_parameter.Operation_timeline_near_wire_following_distance = Get_bit_from_short_value((short)row["Param 53"], 4, 7).ToString();
                History_parameter.Near_wire_following_distance = Get_bit_from_short_value((short)row["Param 53"], 4, 7);
            }
        }

        protected override void Get_operation_timeline_searching_base_duration(DataRow row)
        {
            History_parameter.Operation_timeline_searching_base_duration = Get_time_from_minutes_interval(row["Searching base duration"], @"HH:mm");
        }

        protected override void Get_operation_timeline_searching_base_duration_to_wire(DataRow row)
        {
            History_parameter.Operation_timeline_searching_base_duration_to_wire = Get_time_from_minutes_interval(row["Searching base to wire duration"], @"HH:mm");
        }

        protected override void Get_operation_timeline_searching_base_duration_on_wire(DataRow row)
        {
            // The on-wire duration reads the GoTo Base Follow Wire Time column, while the total
            // and to-wire durations read their own searching base columns.
            History_parameter.Operation_timeline_searching_base_duration_on_wire = Get_time_from_minutes_interval(row["GoTo Base Follow Wire Time"], @"HH:mm");
        }

        protected override void Get_operation_timeline_near_wire_following_end_reason(DataRow row)
        {
            // Each candidate in Near_wire_end_reasons is compared against Get_parameter_value of
            // the binary column, which is recomputed for every candidate. The first entry matching
            // both Robot_type and that string wins, and no match leaves the field unset.
            GlobalVariables.HistoryDataNearWireEndReasonsType reason_type = Near_wire_end_reasons.Find(reason => reason.Robot_type == Robot_type && reason.Description_binary == Get_parameter_value(row["Edge Follow Near Wire End Reason Binary"], (int)Parameter_data_type_index.Parameter_single));

            if (reason_type != null)
                History_parameter.Operation_timeline_near_wire_following_end_reason = reason_type.Description;
        }

        protected override void Get_operation_timeline_stop_time(DataRow row)
        {
            History_parameter.Operation_timeline_stop_time = Get_time_from_datetime(row["Operation Stop Time"], @"HH:mm");
            // Stop time is kept as HH:mm text and, through Get_object_value, in
            // Operation_stop_time.
            Manager.Get_object_value(ref History_parameter.Operation_stop_time, row["Operation Stop Time"]);
        }

        protected override void Get_operation_timeline_operation_duration(DataRow row)
        {
            History_parameter.Operation_timeline_operation_duration = Get_time_from_minutes_interval(row["Operation duration"], @"HH:mm");
        }

        protected override void Get_wire_following_edge_distance(DataRow row)
        {
            History_parameter.Wire_following_edge_distance = Get_parameter_value(row["Edge Distance"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_wire_following_on_wire_edge_distance(DataRow row)
        {
            History_parameter.Wire_following_on_wire_edge_distance = Get_parameter_value(row["Edge Distance Accumulate"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_wire_following_edge_quarters(DataRow row)
        {
            History_parameter.Wire_following_edge_quarters = Get_parameter_value(row["Edge Quarter"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_wire_following_total_time(DataRow row)
        {
            // Edge Time is the only wire-following value shown with two decimals; distance and
            // quarters use Parameter_single.
            History_parameter.Wire_following_total_time = Get_parameter_value(row["Edge Time"], (int)Parameter_data_type_index.Parameter_decimal_two_digits);
        }

        protected override void Get_wire_following_end_reason(DataRow row)
        {
            // Starts empty and is assigned whatever happens, so a row with no set bits clears the
            // field to an empty string.
            string end_reasons = string.Empty;

            // A DataRow returns DBNull.Value rather than null for a missing value, so this check
            // passes for DBNull; DBNull.ToString() is empty, which gives no bits and an empty
            // result.
            if (row["Edge End Reason Binary"] != null)
            {
                // Each character is one flag; only '1' counts, and any other character is skipped.
                char[] reason_bits = row["Edge End Reason Binary"].ToString().ToArray();

                for (int index = reason_bits.Count() - 1; index >= 0; index--) //Goes over the string value in reverse since we need the descripition array in reverse
                {
                    if (reason_bits[index] == '1') //If logic 1
                    {
                        // The position passed is counted from the right end, starting at 1: for
                        // "0101" (length 4) the '1' at index 3 gives 1 and the one at index 1
                        // gives 3, so reason 1 is listed before reason 3.
                        // Get_Robot_edge_end_reasons is called twice per set bit, once to test and
                        // once to append, and reasons with empty text are left out.
                        if (Manager.Get_Robot_edge_end_reasons(reason_bits.Count() - index) != string.Empty)
                            end_reasons += (Manager.Get_Robot_edge_end_reasons(reason_bits.Count() - index)) + @", ";
                    }
                }

                // Every appended reason carries a trailing ", "; removing the last two characters
                // drops the final one, so reasons 1 and 3 end up as "r1, r3" shape rather than
                // "r1, r3, ".
                if (end_reasons != string.Empty)
                    end_reasons = end_reasons.Remove(end_reasons.Length - 2);
            }

            History_parameter.Wire_following_end_reason = end_reasons;
        }

        protected override void Get_stop_information_stop_time(DataRow row)
        {
            // Same Operation Stop Time column as Get_operation_timeline_stop_time, here with the
            // date included.
            History_parameter.Stop_information_stop_time = Get_time_from_datetime(row["Operation Stop Time"], @"dd/MM/yyyy HH:mm");
        }

        protected override void Get_stop_information_stop_reason(DataRow row)
        {
            History_parameter.Stop_information_stop_reason = Get_parameter_value(row["Operation Stop Reason Short Msg"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_stop_information_timing(DataRow row)
        {
            History_parameter.Stop_information_timing = Get_parameter_value(row["Operation Stop Event Type 1 ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_stop_information_temporary_stop_reason(DataRow row)
        {
            History_parameter.Stop_information_temporary_stop_reason = Get_parameter_value(row["Operation Halt Reason"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_stop_information_temporary_stop_duration(DataRow row)
        {
            // Halt time goes through Get_time_from_hour_interval, unlike the minute-based
            // durations in the operation view.
            History_parameter.Stop_information_temporary_stop_duration = Get_time_from_hour_interval(row["Operation Halt Time"], @"HH:mm");
        }

        //System view
        protected override void Get_system_view_mowing_turbo_mode_enable(DataRow row)
        {
            // True only for the exact text On. Get_settings_turbo_mow_enable reads the same column
            // but is false only for Off, so any other text (an empty value, for one) makes this
            // field false and that one true.
            History_parameter.System_view_mowing_turbo_mode_enable = Get_parameter_value(row["Program Turbo Mow Enable"], (int)Parameter_data_type_index.Parameter_single) == @"On" ? true : false;
        }

        protected override void Get_system_view_mowing_over_current_event_left(DataRow row)
        {
            // The mowing, drive, wire, sensor, temperature, GSM and tilt getters that follow all
            // store text from Parameter_single, each from the column named in its call.
            History_parameter.System_view_mowing_over_current_event_left = Get_parameter_value(row["Mow Left Overcurrent Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_over_current_event_right(DataRow row)
        {
            History_parameter.System_view_mowing_over_current_event_right = Get_parameter_value(row["Mow Right Overcurrent Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_over_current_event_total(DataRow row)
        {
            History_parameter.System_view_mowing_over_current_event_total = Get_parameter_value(row["Mow Overcurrent Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_over_heat_event_left(DataRow row)
        {
            History_parameter.System_view_mowing_over_heat_event_left = Get_parameter_value(row["Mow Left Overheat Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_over_heat_event_right(DataRow row)
        {
            History_parameter.System_view_mowing_over_heat_event_right = Get_parameter_value(row["Mow Right Overheat Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_over_heat_event_total(DataRow row)
        {
            History_parameter.System_view_mowing_over_heat_event_total = Get_parameter_value(row["Mow Overheat Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_mow_current_left(DataRow row)
        {
            History_parameter.System_view_mowing_mow_current_left = Get_parameter_value(row["Mow Left Current"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_mow_current_right(DataRow row)
        {
            History_parameter.System_view_mowing_mow_current_right = Get_parameter_value(row["Mow Right Current"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_mowing_speed_left(DataRow row)
        {
            History_parameter.System_view_mowing_speed_left = Get_parameter_value(row["Mow Left Speed"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_mowing_speed_right(DataRow row)
        {
            History_parameter.System_view_mowing_speed_right = Get_parameter_value(row["Mow Right Speed"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_speed_settings_eco(DataRow row)
        {
            History_parameter.System_view_mowing_speed_settings_eco = Get_parameter_value(row["Mow RPM Eco Mode"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_mowing_speed_settings_normal(DataRow row)
        {
            History_parameter.System_view_mowing_speed_settings_normal = Get_parameter_value(row["Mow RPM Normal Mode"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_drive_over_current_event_left(DataRow row)
        {
            History_parameter.System_view_drive_over_current_event_left = Get_parameter_value(row["Drive Left Overcurrent Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_drive_over_current_event_right(DataRow row)
        {
            History_parameter.System_view_drive_over_current_event_right = Get_parameter_value(row["Drive Right Overcurrent Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_drive_over_current_event_total(DataRow row)
        {
            History_parameter.System_view_drive_over_current_event_total = Get_parameter_value(row["Drive Overcurrent Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_drive_over_heat_event(DataRow row)
        {
            History_parameter.System_view_drive_over_heat_event = Get_parameter_value(row["Drive Overheat Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_drive_current_left(DataRow row)
        {
            History_parameter.System_view_drive_current_left = Get_parameter_value(row["Drive Left Current"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_drive_current_right(DataRow row)
        {
            History_parameter.System_view_drive_current_right = Get_parameter_value(row["Drive Right Current"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_wire_avg_reading_in_left(DataRow row)
        {
            History_parameter.System_view_wire_avg_reading_in_left = Get_parameter_value(row["Wire Left In"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_wire_avg_reading_in_right(DataRow row)
        {
            History_parameter.System_view_wire_avg_reading_in_right = Get_parameter_value(row["Wire Right In"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_wire_avg_reading_out_left(DataRow row)
        {
            History_parameter.System_view_wire_avg_reading_out_left = Get_parameter_value(row["Wire Left Out"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_wire_avg_reading_out_right(DataRow row)
        {
            History_parameter.System_view_wire_avg_reading_out_right = Get_parameter_value(row["Wire Right Out"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_wire_no_wire_signal_event(DataRow row)
        {
            History_parameter.System_view_wire_no_wire_signal_event = Get_parameter_value(row["No Wire Signal Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_rain_sensor_departure_disables(DataRow row)
        {
            History_parameter.System_view_rain_sensor_departure_disables = Get_parameter_value(row["Humidity Base Depart Disable"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_rain_sensor_stopped_mowing(DataRow row)
        {
            History_parameter.System_view_rain_sensor_stopped_mowing = Get_parameter_value(row["Humidity Operation Stop"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_rain_sensor_operation_ended(DataRow row)
        {
            // The operation-ended count reads the plain Humidity column, while the other two rain
            // sensor counts read columns with a suffix.
            History_parameter.System_view_rain_sensor_operation_ended = Get_parameter_value(row["Humidity"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_front_wheel_drop_off_avg_reading(DataRow row)
        {
            History_parameter.System_view_front_wheel_drop_off_avg_reading = Get_parameter_value(row["Front Wheel Dropoff"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_front_wheel_drop_off_event_count(DataRow row)
        {
            History_parameter.System_view_front_wheel_drop_off_event_count = Get_parameter_value(row["Front Wheel Dropoff Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_front_wheel_slippage_event_count(DataRow row)
        {
            History_parameter.System_view_front_wheel_slippage_event_count = Get_parameter_value(row["Front Wheel Slippage Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_bumper_front_event_count(DataRow row)
        {
            History_parameter.System_view_bumper_front_event_count = Get_parameter_value(row["Bumper Front Events"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_bumper_avg_reading_left(DataRow row)
        {
            History_parameter.System_view_bumper_avg_reading_left = Get_parameter_value(row["Bumper Left"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_bumper_avg_reading_right(DataRow row)
        {
            History_parameter.System_view_bumper_avg_reading_right = Get_parameter_value(row["Bumper Right"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_temperature_charging(DataRow row)
        {
            History_parameter.System_view_temperature_charging = Get_parameter_value(row["Charge Ambience Temperature"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_temperature_battery(DataRow row)
        {
            History_parameter.System_view_temperature_battery = Get_parameter_value(row["Battery Temperature"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_temperature_mowing_left(DataRow row)
        {
            History_parameter.System_view_temperature_mowing_left = Get_parameter_value(row["Mow Left Temperature"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_temperature_mowing_right(DataRow row)
        {
            History_parameter.System_view_temperature_mowing_right = Get_parameter_value(row["Mow Right Temperature"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_roboconnect_sim_card_id(DataRow row)
        {
            History_parameter.System_view_roboconnect_sim_card_id = Get_parameter_value(row["GSM Sim Card ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_roboconnect_gsm_rssi_level(DataRow row)
        {
            History_parameter.System_view_roboconnect_gsm_rssi_level = Get_parameter_value(row["GSM RSSI Level"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_tilt_avg_angle_vertical(DataRow row)
        {
            History_parameter.System_view_tilt_avg_angle_vertical = Get_parameter_value(row["Tilt Vertical Angle"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_tilt_avg_angle_horizontal(DataRow row)
        {
            History_parameter.System_view_tilt_avg_angle_horizontal = Get_parameter_value(row["Tilt Horizontal Angle"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_tilt_abs_angle_vertical(DataRow row)
        {
            History_parameter.System_view_tilt_abs_angle_vertical = Get_parameter_value(row["Tilt Vertical Angle Absolute"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_system_view_tilt_abs_angle_horizontal(DataRow row)
        {
            History_parameter.System_view_tilt_abs_angle_horizontal = Get_parameter_value(row["Tilt Horizontal Angle Absolute"], (int)Parameter_data_type_index.Parameter_single);
        }

        //Settings

        protected override void Get_settings_zones_enable_main(DataRow row)
        {
            // AreaZoneTypeID is read as a string and one position of it becomes a bool through
            // Get_bool_from_db_string. This and the next six getters use positions 0 to 6 for
            // main, sub 1 to 4, A and B. A null or empty string leaves the flag unset.
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);

            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_main = Get_bool_from_db_string(parameter, 0);
        }

        protected override void Get_settings_zones_enable_sub1(DataRow row)
        {
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);
            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_sub1 = Get_bool_from_db_string(parameter, 1);
        }

        protected override void Get_settings_zones_enable_sub2(DataRow row)
        {
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);
            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_sub2 = Get_bool_from_db_string(parameter, 2);
        }

        protected override void Get_settings_zones_enable_sub3(DataRow row)
        {
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);
            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_sub3 = Get_bool_from_db_string(parameter, 3);
        }

        protected override void Get_settings_zones_enable_sub4(DataRow row)
        {
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);
            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_sub4 = Get_bool_from_db_string(parameter, 4);
        }

        protected override void Get_settings_zones_enable_a(DataRow row)
        {
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);
            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_a = Get_bool_from_db_string(parameter, 5);
        }

        protected override void Get_settings_zones_enable_b(DataRow row)
        {
            string parameter = Get_parameter_value(row["AreaZoneTypeID"], (int)Parameter_data_type_index.Parameter_single);
            if (parameter != null && parameter != string.Empty)
                History_parameter.Settings_zones_enable_b = Get_bool_from_db_string(parameter, 6);
        }

        protected override void Get_settings_zones_area_main(DataRow row)
        {
            // Zone area ids, entry point distances, intensities and mowing frequencies below are
            // stored as text, each from its own zone column.
            History_parameter.Settings_zones_area_main = Get_parameter_value(row["Area Zone Main ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_area_sub1(DataRow row)
        {
            History_parameter.Settings_zones_area_sub1 = Get_parameter_value(row["Area Subzone 1 ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_area_sub2(DataRow row)
        {
            History_parameter.Settings_zones_area_sub2 = Get_parameter_value(row["Area Subzone 2 ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_area_sub3(DataRow row)
        {
            History_parameter.Settings_zones_area_sub3 = Get_parameter_value(row["Area Subzone 3 ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_area_sub4(DataRow row)
        {
            History_parameter.Settings_zones_area_sub4 = Get_parameter_value(row["Area Subzone 4 ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_area_a(DataRow row)
        {
            History_parameter.Settings_zones_area_a = Get_parameter_value(row["Area Zone A ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_area_b(DataRow row)
        {
            History_parameter.Settings_zones_area_b = Get_parameter_value(row["Area Zone B ID"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_base_station_enable_main(DataRow row)
        {
            // False only for the exact text No; any other value, including an empty one, counts as
            // enabled. The five getters after it follow the same rule for base station zones A and
            // B and for the edge enables.
            History_parameter.Settings_zones_base_station_enable_main = Get_parameter_value(row["Base Enable Zone Main"], (int)Parameter_data_type_index.Parameter_single) == @"No" ? false : true;
        }

        protected override void Get_settings_zones_base_station_enable_a(DataRow row)
        {
            History_parameter.Settings_zones_base_station_enable_a = Get_parameter_value(row["Base Enable Zone A"], (int)Parameter_data_type_index.Parameter_single) == @"No" ? false : true;
        }

        protected override void Get_settings_zones_base_station_enable_b(DataRow row)
        {
            History_parameter.Settings_zones_base_station_enable_b = Get_parameter_value(row["Base Enable Zone B"], (int)Parameter_data_type_index.Parameter_single) == @"No" ? false : true;
        }

        protected override void Get_settings_zones_edge_enable_main(DataRow row)
        {
            History_parameter.Settings_zones_edge_enable_main = Get_parameter_value(row["Edge Enable Zone Main"], (int)Parameter_data_type_index.Parameter_single) == @"No" ? false : true;
        }

        protected override void Get_settings_zones_edge_enable_a(DataRow row)
        {
            History_parameter.Settings_zones_edge_enable_a = Get_parameter_value(row["Edge Enable Zone A"], (int)Parameter_data_type_index.Parameter_single) == @"No" ? false : true;
        }

        protected override void Get_settings_zones_edge_enable_b(DataRow row)
        {
            History_parameter.Settings_zones_edge_enable_b = Get_parameter_value(row["Edge Enable Zone B"], (int)Parameter_data_type_index.Parameter_single) == @"No" ? false : true;
        }

        protected override void Get_settings_zones_distance_sub1(DataRow row)
        {
            History_parameter.Settings_zones_distance_sub1 = Get_parameter_value(row["Entry Point Distance Subzone 1"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_distance_sub2(DataRow row)
        {
            History_parameter.Settings_zones_distance_sub2 = Get_parameter_value(row["Entry Point Distance Subzone 2"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_distance_sub3(DataRow row)
        {
            History_parameter.Settings_zones_distance_sub3 = Get_parameter_value(row["Entry Point Distance Subzone 3"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_distance_sub4(DataRow row)
        {
            History_parameter.Settings_zones_distance_sub4 = Get_parameter_value(row["Entry Point Distance Subzone 4"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_main(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_main = Get_parameter_value(row["Program Intensity Zone Main"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_sub1(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_sub1 = Get_parameter_value(row["Program Intensity Subzone 1"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_sub2(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_sub2 = Get_parameter_value(row["Program Intensity Subzone 2"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_sub3(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_sub3 = Get_parameter_value(row["Program Intensity Subzone 3"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_sub4(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_sub4 = Get_parameter_value(row["Program Intensity Subzone 4"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_a(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_a = Get_parameter_value(row["Program Intensity Zone A"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_b(DataRow row)
        {
            History_parameter.Settings_zones_mowing_hours_b = Get_parameter_value(row["Program Intensity Zone B"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_hours_required_main(DataRow row)
        {
            // Guarded against DBNull, then unboxed as decimal, so the column must be SQL decimal
            // or numeric; Interval_decimal_to_time_format builds the display text. All the
            // required and actual mowing-time getters below follow this same pattern.
            if (row["Program Mow Time Required Zone Main"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_main = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Zone Main"]);
        }

        protected override void Get_settings_zones_mowing_hours_required_sub1(DataRow row)
        {
            if (row["Program Mow Time Required Sub Zone 1"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_sub1 = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Sub Zone 1"]);
        }

        protected override void Get_settings_zones_mowing_hours_required_sub2(DataRow row)
        {
            if (row["Program Mow Time Required Sub Zone 2"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_sub2 = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Sub Zone 2"]);
        }

        protected override void Get_settings_zones_mowing_hours_required_sub3(DataRow row)
        {
            if (row["Program Mow Time Required Sub Zone 3"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_sub3 = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Sub Zone 3"]);
        }

        protected override void Get_settings_zones_mowing_hours_required_sub4(DataRow row)
        {
            if (row["Program Mow Time Required Sub Zone 4"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_sub4 = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Sub Zone 4"]);
        }

        protected override void Get_settings_zones_mowing_hours_required_a(DataRow row)
        {
            if (row["Program Mow Time Required Zone A"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_a = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Zone A"]);
        }

        protected override void Get_settings_zones_mowing_hours_required_b(DataRow row)
        {
            if (row["Program Mow Time Required Zone B"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_required_b = Interval_decimal_to_time_format((decimal)row["Program Mow Time Required Zone B"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_main(DataRow row)
        {
            if (row["Mow Time Zone Main"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_main = Interval_decimal_to_time_format((decimal)row["Mow Time Zone Main"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_sub1(DataRow row)
        {
            if (row["Mow Time Subzone 1"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_sub1 = Interval_decimal_to_time_format((decimal)row["Mow Time Subzone 1"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_sub2(DataRow row)
        {
            if (row["Mow Time Subzone 2"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_sub2 = Interval_decimal_to_time_format((decimal)row["Mow Time Subzone 2"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_sub3(DataRow row)
        {
            if (row["Mow Time Subzone 3"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_sub3 = Interval_decimal_to_time_format((decimal)row["Mow Time Subzone 3"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_sub4(DataRow row)
        {
            if (row["Mow Time Subzone 4"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_sub4 = Interval_decimal_to_time_format((decimal)row["Mow Time Subzone 4"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_a(DataRow row)
        {
            if (row["Mow Time Zone A"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_a = Interval_decimal_to_time_format((decimal)row["Mow Time Zone A"]);
        }

        protected override void Get_settings_zones_mowing_hours_actual_b(DataRow row)
        {
            if (row["Mow Time Zone B"] != DBNull.Value)
                History_parameter.Settings_zones_mowing_hours_actual_b = Interval_decimal_to_time_format((decimal)row["Mow Time Zone B"]);
        }

        protected override void Get_settings_zones_mowing_freq_main(DataRow row)
        {
            History_parameter.Settings_zones_mowing_freq_main = Get_parameter_value(row["Mow Cycle Time Interval Zone Main"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_freq_a(DataRow row)
        {
            History_parameter.Settings_zones_mowing_freq_a = Get_parameter_value(row["Mow Cycle Time Interval Zone A"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_mowing_freq_b(DataRow row)
        {
            History_parameter.Settings_zones_mowing_freq_b = Get_parameter_value(row["Mow Cycle Time Interval Zone B"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_islands_main(DataRow row)
        {
            History_parameter.Settings_zones_islands_main = Get_parameter_value(row["Perimeter Island Enable"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_near_wire_follow_main(DataRow row)
        {
            // Near-wire enables exist for main, A and B only, while the max distances cover all
            // seven zones.
            History_parameter.Settings_zones_near_wire_follow_main = Get_parameter_value(row["Near Wire Enable Zone Main"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_near_wire_follow_a(DataRow row)
        {
            History_parameter.Settings_zones_near_wire_follow_a = Get_parameter_value(row["Near Wire Enable Zone A"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_near_wire_follow_b(DataRow row)
        {
            History_parameter.Settings_zones_near_wire_follow_b = Get_parameter_value(row["Near Wire Enable Zone B"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_main(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_main = Get_parameter_value(row["Edge Near Wire Track Max Zone Main"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_sub1(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_sub1 = Get_parameter_value(row["Edge Near Wire Track Max Sub Zone 1"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_sub2(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_sub2 = Get_parameter_value(row["Edge Near Wire Track Max Sub Zone 2"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_sub3(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_sub3 = Get_parameter_value(row["Edge Near Wire Track Max Sub Zone 3"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_sub4(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_sub4 = Get_parameter_value(row["Edge Near Wire Track Max Sub Zone 4"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_a(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_a = Get_parameter_value(row["Edge Near Wire Track Max Zone A"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_zones_max_distance_b(DataRow row)
        {
            History_parameter.Settings_zones_max_distance_b = Get_parameter_value(row["Edge Near Wire Track Max Zone B"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_schedule(DataRow row)
        {
            // Shown as Off only when the text is exactly 0; any other value, an empty one
            // included, shows On.
            History_parameter.Settings_schedule = Get_parameter_value(row["Program Disable Reason Binary"], (int)Parameter_data_type_index.Parameter_single) == "0" ? @"Off" : @"On";
        }

        protected override void Get_settings_child_lock_enable(DataRow row)
        {
            // False only for the exact text Off; any other text, empty included, counts as
            // enabled. Anti theft, rain sensor, turbo mow, eco mode and smart mow below use the
            // same rule.
            History_parameter.Settings_child_lock_enable = Get_parameter_value(row["Child Lock Enable"], (int)Parameter_data_type_index.Parameter_single) == @"Off" ? false : true;
        }

        protected override void Get_settings_anti_theft_enable(DataRow row)
        {
            History_parameter.Settings_anti_theft_enable = Get_parameter_value(row["Anti Theft Enable"], (int)Parameter_data_type_index.Parameter_single) == @"Off" ? false : true;
        }

        protected override void Get_settings_pin_code(DataRow row)
        {
            // Stored as text like the other settings, with no decoding.
            History_parameter.Settings_pin_code = Get_parameter_value(row["Anti Theft Password"], (int)Parameter_data_type_index.Parameter_single);
        }

        protected override void Get_settings_rain_sensor_enable(DataRow row)
        {
            History_parameter.Settings_rain_sensor_enable = Get_parameter_value(row["Humidity Enable"], (int)Parameter_data_type_index.Parameter_single) == @"Off" ? false : true;
        }

        protected override void Get_settings_sensitivity(DataRow row)
        {
            // An empty result is replaced by N/A; Get_parameter_value is called twice on the same
            // column, once to test and once to assign.
            History_parameter.Settings_sensitivity = Get_parameter_value(row["Humidity Sensitivity"], (int)Parameter_data_type_index.Parameter_single) != string.Empty ? Get_parameter_value(row["Humidity Sensitivity"], (int)Parameter_data_type_index.Parameter_single) : "N/A";    
        }

        protected override void Get_settings_turbo_mow_enable(DataRow row)
        {
            History_parameter.Settings_turbo_mow_enable = Get_parameter_value(row["Program Turbo Mow Enable"], (int)Parameter_data_type_index.Parameter_single) == @"Off" ? false : true;
        }

        protected override void Get_settings_eco_mode_enable(DataRow row)
        {
            History_parameter.Settings_eco_mode_enable = Get_parameter_value(row["Eco Mode Enable"], (int)Parameter_data_type_index.Parameter_single) == @"Off" ? false : true;
        }

        protected override void Get_settings_smart_mow_enable(DataRow row)
        {
            History_parameter.Settings_smart_mow_enable = Get_parameter_value(row["Scan In Motion Enable"], (int)Parameter_data_type_index.Parameter_single) == @"Off" ? false : true;
        }

        protected override void Get_settings_roboHome_enable(DataRow row)
        {
            // Shelter Enable is unboxed as bool, so the column must be SQL bit; DBNull leaves the
            // flag unset.
            if (row["Shelter Enable"] != DBNull.Value)
                History_parameter.Settings_roboHome_enable = (bool)row["Shelter Enable"];
        }

        protected override void Get_settings_signal_type(DataRow row)
        {
            // A smallint cast to GlobalVariables.SignalTypes and shown by its enum name; a number
            // with no member prints as digits.
            if (row["Wire Active Signal Type ID"] != DBNull.Value)
                History_parameter.Settings_signal_type = ((GlobalVariables.SignalTypes)((short)row["Wire Active Signal Type ID"])).ToString();
        }

        //Program schedule settings

        protected override void Get_settings_program_schedule_inactive_day_mon(DataRow row)
        {
            // Program Inactive Days Binary is read as text and position 0 becomes the Monday flag
            // through Get_bool_from_db_bool_array_string; the tue to san getters that follow take
            // positions 1 to 6. DBNull or an empty string leaves the flag unset.
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_mon = Get_bool_from_db_bool_array_string(parameter, 0);
            }
        }

        protected override void Get_settings_program_schedule_inactive_day_tue(DataRow row)
        {
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_tue = Get_bool_from_db_bool_array_string(parameter, 1);
            }
        }

        protected override void Get_settings_program_schedule_inactive_day_wen(DataRow row)
        {
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_wen = Get_bool_from_db_bool_array_string(parameter, 2);
            }
        }

        protected override void Get_settings_program_schedule_inactive_day_thu(DataRow row)
        {
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_thu = Get_bool_from_db_bool_array_string(parameter, 3);
            }
        }

        protected override void Get_settings_program_schedule_inactive_day_fri(DataRow row)
        {
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_fri = Get_bool_from_db_bool_array_string(parameter, 4);
            }
        }

        protected override void Get_settings_program_schedule_inactive_day_sat(DataRow row)
        {
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_sat = Get_bool_from_db_bool_array_string(parameter, 5);
            }
        }

        protected override void Get_settings_program_schedule_inactive_day_san(DataRow row)
        {
            if (row["Program Inactive Days Binary"] != DBNull.Value)
            {
                string parameter = row["Program Inactive Days Binary"].ToString();

                if (parameter != null && parameter != string.Empty)
                    History_parameter.Settings_program_schedule_inactive_day_san = Get_bool_from_db_bool_array_string(parameter, 6);
            }
        }

        protected override void Get_settings_program_schedule_inactive_hours_1_from(DataRow row)
        {
            // The two inactive-hour windows are shown as HH:mm only, without the date, each from
            // its own from and to column.
            History_parameter.Settings_program_schedule_inactive_hours_1_from = Get_time_from_datetime(row["Program Inactive Hours 1 From"], @"HH:mm");
        }

        protected override void Get_settings_program_schedule_inactive_hours_1_to(DataRow row)
        {
            History_parameter.Settings_program_schedule_inactive_hours_1_to = Get_time_from_datetime(row["Program Inactive Hours 1 To"], @"HH:mm");
        }

        protected override void Get_settings_program_schedule_inactive_hours_2_from(DataRow row)
        {
            History_parameter.Settings_program_schedule_inactive_hours_2_from = Get_time_from_datetime(row["Program Inactive Hours 2 From"], @"HH:mm");
        }

        protected override void Get_settings_program_schedule_inactive_hours_2_to(DataRow row)
        {
            History_parameter.Settings_program_schedule_inactive_hours_2_to = Get_time_from_datetime(row["Program Inactive Hours 2 To"], @"HH:mm");
        }
    }
}
