/*
 * Holds one robot's history view: its serial number, the operation records read for it, and the
 * lookup tables that give those records meaning. The lookup tables are stop reasons,
 * departure-disable reasons, near-wire-end reasons and zone areas. Each lookup method clears its
 * collection, runs one query through Manager.Database_api and converts each row's columns through
 * Manager.Get_object_value. A query that yields no table leaves the collection empty. Subclasses
 * implement Get_robot_operations and one protected hook per record field, each writing into
 * History_parameter. They use the static helpers at the end to turn raw columns into text, times
 * and flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Server.Data_History
{
    /// <summary>
    /// Reads the stored operation records of one robot and the reason and zone tables used to show them.
    /// A subclass per robot type maps each record onto a HistoryPatametersType.
    /// </summary>
    public abstract class DataHistoryAPI
    {
        #region Fields

        public string Robot_serial_number;
        /// <summary>
        /// Neither the constructor nor any method in this class assigns it, so it keeps the enum's
        /// default value until something else sets it.
        /// </summary>
        public GlobalVariables.RobotType Robot_type;
        /// <summary>
        /// The table the operation records are read from, [CATALOG].[dbo].[Table].
        /// </summary>
        public string Operation_data_final_table_name;
        /// <summary>
        /// Set when the last Get_robot_operations found at least one record.
        /// </summary>
        public bool Robot_data_exist;
        /// <summary>
        /// Set when the operation query could not run.
        /// </summary>
        public bool Timeout_expired;
        /// <summary>
        /// The list Get_robot_operations fills and returns.
        /// </summary>
        public List<HistoryPatametersType> History_parameters;
        /// <summary>
        /// The record being built; the Get_ methods write into it.
        /// </summary>
        public HistoryPatametersType History_parameter;
        /// <summary>
        /// Holds the rows of every robot type, since its query has no WHERE clause; each entry
        /// keeps its own Robot_type.
        /// </summary>
        public List<GlobalVariables.RobotStopReasonsType> Stop_reasons;
        public List<GlobalVariables.HistoryDataDepartureDisableReasonsType> Departure_disable_reasons;
        /// <summary>
        /// Like Stop_reasons, this list is not filtered by robot type; each entry carries the type
        /// read from its row.
        /// </summary>
        public List<GlobalVariables.HistoryDataNearWireEndReasonsType> Near_wire_end_reasons;
        /// <summary>
        /// The area of each zone of this robot.
        /// </summary>
        public Dictionary<GlobalVariables.Zones, double> Zones_area;

        /// <summary>
        /// How Get_parameter_value formats a value.
        /// </summary>
        protected enum Parameter_data_type_index { Parameter_single, Parameter_decimal_two_digits, Parameter_decimal_one_digits }

        #endregion

        /// <summary>
        /// Creates every collection up front so the Get_ methods can Clear and Add without null
        /// checks. Operation_data_final_table_name stays null, and Robot_data_exist and
        /// Timeout_expired stay false.
        /// </summary>
        public DataHistoryAPI(string robot_serial_number)
        {
            Robot_serial_number = robot_serial_number;
            History_parameters = new List<HistoryPatametersType>();
            History_parameter = new HistoryPatametersType();
            Stop_reasons = new List<GlobalVariables.RobotStopReasonsType>();
            Departure_disable_reasons = new List<GlobalVariables.HistoryDataDepartureDisableReasonsType>();
            Near_wire_end_reasons = new List<GlobalVariables.HistoryDataNearWireEndReasonsType>();
            Zones_area = new Dictionary<GlobalVariables.Zones, double>();
        }

        #region Reason and zone tables

        /// <summary>
        /// Fills Stop_reasons from [Stop Reasons]; it stays empty when the query can't run.
        /// </summary>
        public void Get_stop_reasons()
        {
            // Clearing first makes a repeat call replace the list instead of appending a second
            // copy. A failed query then leaves it empty rather than holding earlier rows.
            Stop_reasons.Clear();
            // The column names must match the table's headers exactly, because DataRow's string
            // indexer throws ArgumentException for a column that isn't there. Robot Type is cast
            // straight from int to RobotType, with no check that the number is a defined member.
            For_each_row(Manager.Database_api.Send_query("SELECT * FROM [SW_DATA_GENERAL].[dbo].[Stop Reasons]", 30), row => Stop_reasons.Add(new GlobalVariables.RobotStopReasonsType
            {
                Robot_type = (GlobalVariables.RobotType)Value<int>(row["Robot Type"]),
                Stop_reason_id = Value<int>(row["Stop Reason Id"]),
                User_message = Value<string>(row["User Message"]),
                Stop_reason_descripition = Value<string>(row["Stop Reason Description"])
            }));
        }

        /// <summary>
        /// Fills Departure_disable_reasons from [Departure Disable Reasons]; it stays empty when the query can't run.
        /// </summary>
        public void Get_departure_disable_reasons()
        {
            // Same clear-then-fill order as Get_stop_reasons. This table has no robot-type column,
            // so each entry holds only an id and a description.
            Departure_disable_reasons.Clear();
            For_each_row(Manager.Database_api.Send_query("SELECT * FROM [SW_DATA_GENERAL].[dbo].[Departure Disable Reasons]", 30), row => Departure_disable_reasons.Add(new GlobalVariables.HistoryDataDepartureDisableReasonsType
            {
                Disable_reason_id = Value<int>(row["Disable Reason Id"]),
                Disable_reason_description = Value<string>(row["Disable Reason Description"])
            }));
        }

        /// <summary>
        /// Fills Near_wire_end_reasons from [Near Wire End Reasons]; it stays empty when the query can't run.
        /// </summary>
        public void Get_near_wire_end_reasons()
        {
            // Cleared first, like the other lookup lists, so a repeat call starts from an empty
            // list.
            Near_wire_end_reasons.Clear();
            For_each_row(Manager.Database_api.Send_query("SELECT * FROM [SW_DATA_GENERAL].[dbo].[Near Wire End Reasons]", 30), row => Near_wire_end_reasons.Add(new GlobalVariables.HistoryDataNearWireEndReasonsType
            {
                Robot_type = (GlobalVariables.RobotType)Value<int>(row["Robot Type"]),
                Description_binary = Value<string>(row["Description Binary"]),
                Description = Value<string>(row["Description"])
            }));
        }

        /// <summary>
        /// Fills Zones_area with this robot's rows of [Zones Area]; it stays empty when the query can't run.
        /// </summary>
        public void Get_zones_area()
        {
            // Cleared first so zones missing from the new result don't survive from an earlier
            // call.
            Zones_area.Clear();
            // The indexer assignment means two rows with the same Zone Id keep only the later
            // Area, without the duplicate-key exception Add would throw.
            For_each_row(Manager.Database_api.Send_query("SELECT * FROM [SW_DATA_GENERAL].[dbo].[Zones Area] WHERE [Robot Serial Number] = @p0", 30, Robot_serial_number),
                row => Zones_area[(GlobalVariables.Zones)Value<int>(row["Zone Id"])] = Value<double>(row["Area"]));
        }

        /// <summary>
        /// A null table is skipped. A query that yields none therefore leaves the caller's
        /// collection as it was just cleared.
        /// </summary>
        private static void For_each_row(DataTable table, Action<DataRow> read)
        {
            if (table != null)
                foreach (DataRow row in table.Rows)
                    read(row);
        }

        /// <summary>
        /// Starts from default(T) and lets Manager.Get_object_value write into it by reference.
        /// Whatever that call leaves unwritten comes back as default(T), such as 0 for int or null
        /// for string.
        /// </summary>
        private static T Value<T>(object value)
        {
            T field = default(T);
            Manager.Get_object_value(ref field, value);
            return field;
        }

        #endregion

        #region Operation records

        /// <summary>
        /// Reads this robot's operation records into History_parameters and returns it.
        /// </summary>
        public abstract List<HistoryPatametersType> Get_robot_operations();

        // One mapping step per record field; each writes into History_parameter.
        protected abstract void Get_sort_id(DataRow row);
        protected abstract void Get_operation_mode_id(DataRow row);
        protected abstract void Get_continue_stage(DataRow row);
        protected abstract void Get_operation_stop_reason_id(DataRow row);
        protected abstract void Get_charge_time_sort_id(DataRow row);
        protected abstract void Get_operation_start_from_base(DataRow row);
        protected abstract void Get_operation_start_automatic(DataRow row);
        protected abstract void Get_base_depart_disable_short_reason(DataRow row);
        protected abstract void Get_edge_mow_time(DataRow row);
        protected abstract void Get_mowing_duration_without_conditions(DataRow row);
        protected abstract void Get_average_operation_current(DataRow row);
        protected abstract void Get_mow_stop_time(DataRow row);
        protected abstract void Get_searching_base_laps(DataRow row);
        protected abstract void Get_robot_serial(DataRow row);
        protected abstract void Get_robot_model(DataRow row);
        protected abstract void Get_robot_time(DataRow row);
        protected abstract void Get_robot_total_work_time(DataRow row);
        protected abstract void Get_software_version(DataRow row);
        protected abstract void Get_last_software_update(DataRow row);
        protected abstract void Get_email_source(DataRow row);
        protected abstract void Get_operation_id(DataRow row);
        protected abstract void Get_charging_duration(DataRow row);
        protected abstract void Get_charging_current(DataRow row);
        protected abstract void Get_active_zone(DataRow row);
        protected abstract void Get_operation_date(DataRow row);
        protected abstract void Get_operation_start_time(DataRow row);
        protected abstract void Get_mowing_duration(DataRow row);
        protected abstract void Get_go_to_base_reason(DataRow row);
        protected abstract void Get_go_to_base_start_time(DataRow row);
        protected abstract void Get_go_to_base_duration(DataRow row);
        protected abstract void Get_stop_cause(DataRow row);
        protected abstract void Get_alert_icon(DataRow row);
        protected abstract void Get_alert_id(DataRow row);
        /// <summary>
        /// Charge stage 1 has five hooks: start time, capacity start, average current, minimum cell
        /// voltage and duration. Stages 2 and 3 have three each, without the current and voltage.
        /// </summary>
        protected abstract void Get_charge_stage1_start_time(DataRow row);
        protected abstract void Get_charge_stage1_capacity_start(DataRow row);
        protected abstract void Get_charge_stage1_avg_current(DataRow row);
        protected abstract void Get_charge_stage1_min_cell_volltage(DataRow row);
        protected abstract void Get_charge_stage1_duration(DataRow row);
        protected abstract void Get_charge_stage2_start_time(DataRow row);
        protected abstract void Get_charge_stage2_capacity_start(DataRow row);
        protected abstract void Get_charge_stage2_duration(DataRow row);
        protected abstract void Get_charge_stage3_start_time(DataRow row);
        protected abstract void Get_charge_stage3_capacity_start(DataRow row);
        protected abstract void Get_charge_stage3_duration(DataRow row);
        protected abstract void Get_charge_summery_duration(DataRow row);
        protected abstract void Get_charge_summery_capacity(DataRow row);
        protected abstract void Get_charge_power_supply_voltage(DataRow row);
        protected abstract void Get_charge_ready_for_operation(DataRow row);
        /// <summary>
        /// The eight cell hooks repeat for three moments: operation start, going to base and
        /// operation stop. A subclass therefore supplies 24 cell readings per record.
        /// </summary>
        protected abstract void Get_battery_cells_operation_start_cell1(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell2(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell3(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell4(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell5(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell6(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell7(DataRow row);
        protected abstract void Get_battery_cells_operation_start_cell8(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell1(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell2(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell3(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell4(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell5(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell6(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell7(DataRow row);
        protected abstract void Get_battery_cells_go_to_base_cell8(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell1(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell2(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell3(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell4(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell5(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell6(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell7(DataRow row);
        protected abstract void Get_battery_cells_operation_stop_cell8(DataRow row);
        protected abstract void Get_charging_operation_battery_voltage_start(DataRow row);
        protected abstract void Get_charging_operation_battery_capacity_start(DataRow row);
        protected abstract void Get_charging_operation_battery_capacity_end(DataRow row);
        protected abstract void Get_charging_operation_battery_cycle_number(DataRow row);
        protected abstract void Get_operation_timeline_ready(DataRow row);
        protected abstract void Get_operation_timeline_no_depart_reason(DataRow row);
        protected abstract void Get_operation_timeline_start_time(DataRow row);
        protected abstract void Get_operation_timeline_active_zone(DataRow row);
        protected abstract void Get_operation_timeline_edge_mowing_duration(DataRow row);
        protected abstract void Get_operation_timeline_go_to_sub_zone_duration(DataRow row);
        protected abstract void Get_operation_timeline_mowing_start_time(DataRow row);
        protected abstract void Get_operation_timeline_mowing_duration(DataRow row);
        protected abstract void Get_operation_timeline_mowing_end_reason(DataRow row);
        protected abstract void Get_operation_timeline_serching_base_start_time(DataRow row);
        protected abstract void Get_operation_timeline_near_wire_following_distance(DataRow row);
        protected abstract void Get_operation_timeline_searching_base_duration(DataRow row);
        protected abstract void Get_operation_timeline_searching_base_duration_to_wire(DataRow row);
        protected abstract void Get_operation_timeline_searching_base_duration_on_wire(DataRow row);
        protected abstract void Get_operation_timeline_near_wire_following_end_reason(DataRow row);
        protected abstract void Get_operation_timeline_stop_time(DataRow row);
        protected abstract void Get_operation_timeline_operation_duration(DataRow row);
        protected abstract void Get_wire_following_edge_distance(DataRow row);
        protected abstract void Get_wire_following_on_wire_edge_distance(DataRow row);
        protected abstract void Get_wire_following_edge_quarters(DataRow row);
        protected abstract void Get_wire_following_total_time(DataRow row);
        protected abstract void Get_wire_following_end_reason(DataRow row);
        protected abstract void Get_stop_information_stop_time(DataRow row);
        protected abstract void Get_stop_information_stop_reason(DataRow row);
        protected abstract void Get_stop_information_timing(DataRow row);
        protected abstract void Get_stop_information_temporary_stop_reason(DataRow row);
        protected abstract void Get_stop_information_temporary_stop_duration(DataRow row);
        protected abstract void Get_system_view_mowing_turbo_mode_enable(DataRow row);
        /// <summary>
        /// Mowing over-current and mowing over-heat each have left, right and total hooks. Drive
        /// over-current also has all three, while drive over-heat has a single hook.
        /// </summary>
        protected abstract void Get_system_view_mowing_over_current_event_left(DataRow row);
        protected abstract void Get_system_view_mowing_over_current_event_right(DataRow row);
        protected abstract void Get_system_view_mowing_over_current_event_total(DataRow row);
        protected abstract void Get_system_view_mowing_over_heat_event_left(DataRow row);
        protected abstract void Get_system_view_mowing_over_heat_event_right(DataRow row);
        protected abstract void Get_system_view_mowing_over_heat_event_total(DataRow row);
        protected abstract void Get_system_view_mowing_mow_current_left(DataRow row);
        protected abstract void Get_system_view_mowing_mow_current_right(DataRow row);
        protected abstract void Get_system_view_mowing_mowing_speed_left(DataRow row);
        protected abstract void Get_system_view_mowing_mowing_speed_right(DataRow row);
        protected abstract void Get_system_view_mowing_speed_settings_eco(DataRow row);
        protected abstract void Get_system_view_mowing_speed_settings_normal(DataRow row);
        protected abstract void Get_system_view_drive_over_current_event_left(DataRow row);
        protected abstract void Get_system_view_drive_over_current_event_right(DataRow row);
        protected abstract void Get_system_view_drive_over_current_event_total(DataRow row);
        protected abstract void Get_system_view_drive_over_heat_event(DataRow row);
        protected abstract void Get_system_view_drive_current_left(DataRow row);
        protected abstract void Get_system_view_drive_current_right(DataRow row);
        protected abstract void Get_system_view_wire_avg_reading_in_left(DataRow row);
        protected abstract void Get_system_view_wire_avg_reading_in_right(DataRow row);
        protected abstract void Get_system_view_wire_avg_reading_out_left(DataRow row);
        protected abstract void Get_system_view_wire_avg_reading_out_right(DataRow row);
        protected abstract void Get_system_view_wire_no_wire_signal_event(DataRow row);
        protected abstract void Get_system_view_rain_sensor_departure_disables(DataRow row);
        protected abstract void Get_system_view_rain_sensor_stopped_mowing(DataRow row);
        protected abstract void Get_system_view_rain_sensor_operation_ended(DataRow row);
        protected abstract void Get_system_view_front_wheel_drop_off_avg_reading(DataRow row);
        protected abstract void Get_system_view_front_wheel_drop_off_event_count(DataRow row);
        protected abstract void Get_system_view_front_wheel_slippage_event_count(DataRow row);
        protected abstract void Get_system_view_bumper_front_event_count(DataRow row);
        protected abstract void Get_system_view_bumper_avg_reading_left(DataRow row);
        protected abstract void Get_system_view_bumper_avg_reading_right(DataRow row);
        protected abstract void Get_system_view_temperature_charging(DataRow row);
        protected abstract void Get_system_view_temperature_battery(DataRow row);
        protected abstract void Get_system_view_temperature_mowing_left(DataRow row);
        protected abstract void Get_system_view_temperature_mowing_right(DataRow row);
        protected abstract void Get_system_view_roboconnect_sim_card_id(DataRow row);
        protected abstract void Get_system_view_roboconnect_gsm_rssi_level(DataRow row);
        protected abstract void Get_system_view_tilt_avg_angle_vertical(DataRow row);
        protected abstract void Get_system_view_tilt_avg_angle_horizontal(DataRow row);
        protected abstract void Get_system_view_tilt_abs_angle_vertical(DataRow row);
        protected abstract void Get_system_view_tilt_abs_angle_horizontal(DataRow row);
        /// <summary>
        /// Zone settings use the suffixes main, sub1 to sub4, a and b. Enable, area, the three
        /// mowing-hours groups and max distance have all seven. Base station, edge, mowing
        /// frequency and near-wire follow have only main, a and b; distance has only sub1 to sub4,
        /// and islands only main.
        /// </summary>
        protected abstract void Get_settings_zones_enable_main(DataRow row);
        protected abstract void Get_settings_zones_enable_sub1(DataRow row);
        protected abstract void Get_settings_zones_enable_sub2(DataRow row);
        protected abstract void Get_settings_zones_enable_sub3(DataRow row);
        protected abstract void Get_settings_zones_enable_sub4(DataRow row);
        protected abstract void Get_settings_zones_enable_a(DataRow row);
        protected abstract void Get_settings_zones_enable_b(DataRow row);
        protected abstract void Get_settings_zones_area_main(DataRow row);
        protected abstract void Get_settings_zones_area_sub1(DataRow row);
        protected abstract void Get_settings_zones_area_sub2(DataRow row);
        protected abstract void Get_settings_zones_area_sub3(DataRow row);
        protected abstract void Get_settings_zones_area_sub4(DataRow row);
        protected abstract void Get_settings_zones_area_a(DataRow row);
        protected abstract void Get_settings_zones_area_b(DataRow row);
        protected abstract void Get_settings_zones_base_station_enable_main(DataRow row);
        protected abstract void Get_settings_zones_base_station_enable_a(DataRow row);
        protected abstract void Get_settings_zones_base_station_enable_b(DataRow row);
        protected abstract void Get_settings_zones_edge_enable_main(DataRow row);
        protected abstract void Get_settings_zones_edge_enable_a(DataRow row);
        protected abstract void Get_settings_zones_edge_enable_b(DataRow row);
        protected abstract void Get_settings_zones_distance_sub1(DataRow row);
        protected abstract void Get_settings_zones_distance_sub2(DataRow row);
        protected abstract void Get_settings_zones_distance_sub3(DataRow row);
        protected abstract void Get_settings_zones_distance_sub4(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_main(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_sub1(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_sub2(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_sub3(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_sub4(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_a(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_b(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_main(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_sub1(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_sub2(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_sub3(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_sub4(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_a(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_required_b(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_main(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_sub1(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_sub2(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_sub3(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_sub4(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_a(DataRow row);
        protected abstract void Get_settings_zones_mowing_hours_actual_b(DataRow row);
        protected abstract void Get_settings_zones_mowing_freq_main(DataRow row);
        protected abstract void Get_settings_zones_mowing_freq_a(DataRow row);
        protected abstract void Get_settings_zones_mowing_freq_b(DataRow row);
        protected abstract void Get_settings_zones_islands_main(DataRow row);
        protected abstract void Get_settings_zones_near_wire_follow_main(DataRow row);
        protected abstract void Get_settings_zones_near_wire_follow_a(DataRow row);
        protected abstract void Get_settings_zones_near_wire_follow_b(DataRow row);
        protected abstract void Get_settings_zones_max_distance_main(DataRow row);
        protected abstract void Get_settings_zones_max_distance_sub1(DataRow row);
        protected abstract void Get_settings_zones_max_distance_sub2(DataRow row);
        protected abstract void Get_settings_zones_max_distance_sub3(DataRow row);
        protected abstract void Get_settings_zones_max_distance_sub4(DataRow row);
        protected abstract void Get_settings_zones_max_distance_a(DataRow row);
        protected abstract void Get_settings_zones_max_distance_b(DataRow row);
        protected abstract void Get_settings_schedule(DataRow row);
        protected abstract void Get_settings_child_lock_enable(DataRow row);
        protected abstract void Get_settings_anti_theft_enable(DataRow row);
        protected abstract void Get_settings_pin_code(DataRow row);
        protected abstract void Get_settings_rain_sensor_enable(DataRow row);
        protected abstract void Get_settings_sensitivity(DataRow row);
        protected abstract void Get_settings_turbo_mow_enable(DataRow row);
        protected abstract void Get_settings_eco_mode_enable(DataRow row);
        protected abstract void Get_settings_smart_mow_enable(DataRow row);
        protected abstract void Get_settings_roboHome_enable(DataRow row);
        protected abstract void Get_settings_signal_type(DataRow row);
        /// <summary>
        /// Seven day hooks, one per weekday suffix, come before two inactive-hour windows, each
        /// split into from and to.
        /// </summary>
        protected abstract void Get_settings_program_schedule_inactive_day_mon(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_day_tue(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_day_wen(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_day_thu(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_day_fri(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_day_sat(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_day_san(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_hours_1_from(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_hours_1_to(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_hours_2_from(DataRow row);
        protected abstract void Get_settings_program_schedule_inactive_hours_2_to(DataRow row);

        #endregion

        #region Formatting helpers

        /// <summary>
        /// A column value as text, formatted by data_type (a Parameter_data_type_index); empty for null.
        /// </summary>
        protected static string Get_parameter_value(object value, int data_type)
        {
            // Null and DBNull both give an empty string before any conversion can throw.
            if (value == null || value == DBNull.Value)
                return string.Empty;
            // data_type is an int cast to the enum. 0 (Parameter_single) and any number outside 0
            // to 2 fall to the default branch.
            switch ((Parameter_data_type_index)data_type)
            {
                case Parameter_data_type_index.Parameter_decimal_two_digits:
                    return Convert.ToDouble(value).ToString("0.00", CultureInfo.InvariantCulture);
                case Parameter_data_type_index.Parameter_decimal_one_digits:
                    return Convert.ToDouble(value).ToString("0.0", CultureInfo.InvariantCulture);
                default:
                    // The value's own ToString, unformatted, e.g. a bool column gives "True".
                    return value.ToString();
            }
        }

        /// <summary>
        /// A date-time column formatted with format; empty for null.
        /// </summary>
        protected static string Get_time_from_datetime(object value, string format)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            // Convert.ToDateTime takes a DateTime column as it is. For example, 14:05:30 with
            // "HH:mm" gives "14:05", and the invariant culture makes month and day names English
            // whatever the machine's culture.
            return Convert.ToDateTime(value).ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A count of minutes shown as a time of day from DateTime.MinValue, e.g. 605 with "HH:mm" gives "10:05".
        /// Empty for null or a negative count.
        /// </summary>
        protected static string Get_time_from_minutes_interval(object value, string format)
        {
            // A factor of 1 because the value already counts minutes.
            return Format_interval(value, 1, format);
        }

        /// <summary>
        /// A number of hours, possibly fractional, shown as a time of day, e.g. 1.5 with "HH:mm" gives "01:30".
        /// Empty for null or a negative value.
        /// </summary>
        protected static string Get_time_from_hour_interval(object value, string format)
        {
            // A factor of 60 turns hours into minutes, e.g. 1.5 into 90.
            return Format_interval(value, 60, format);
        }

        /// <summary>
        /// Measuring from DateTime.MinValue turns a duration into a time of day, so a day or more
        /// wraps under an hour format. For example, 1500 minutes with "HH:mm" gives "01:00".
        /// </summary>
        private static string Format_interval(object value, double minutes_per_unit, string format)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            double minutes = Convert.ToDouble(value) * minutes_per_unit;
            // Negatives are turned away first, because subtracting from DateTime.MinValue would go
            // below the earliest DateTime and throw ArgumentOutOfRangeException.
            return minutes < 0 ? string.Empty : DateTime.MinValue.AddMinutes(minutes).ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when character index of a string of '0'/'1' characters (first character = 0) is '1'.
        /// </summary>
        protected static bool Get_bool_from_db_string(string value, int index)
        {
            // The checks run in order (null, index inside the string, then the character), so an
            // out-of-range index gives false instead of throwing. For example, "0110" gives true
            // for indexes 1 and 2, and false for 0, 3 and 4.
            return value != null && index >= 0 && index < value.Length && value[index] == '1';
        }

        /// <summary>
        /// True when item index of a comma separated list ("1,0,..." or "True,False,...") is set.
        /// A value without commas is read as a string of '0'/'1' characters.
        /// </summary>
        protected static bool Get_bool_from_db_bool_array_string(string value, int index)
        {
            // Without a comma the value is read as a flag string, e.g. "101" with index 2 gives
            // true.
            if (value == null || !value.Contains(','))
                return Get_bool_from_db_string(value, index);
            // Split keeps empty items, so "1,,1" has three items, and index 1 is empty and reads
            // false.
            string[] items = value.Split(',');
            // An out-of-range index gives false, as on the flag-string path.
            if (index < 0 || index >= items.Length)
                return false;
            // Trim lets " 1" and "True " count. Anything other than 1 or true in any case, such as
            // "yes" or "0", is false.
            string item = items[index].Trim();
            return item == "1" || item.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A number of hours as "HH:mm", e.g. 2.25 gives "02:15"; hours above 24 are not wrapped.
        /// </summary>
        protected static string Interval_decimal_to_time_format(decimal hours)
        {
            // The absolute value is rounded to whole minutes and the sign is put back afterwards,
            // so -1.5 gives "-01:30". Math.Round on a decimal rounds halves to even: 0.025 h is
            // 1.5 min and gives "00:02", while 0.075 h is 4.5 min and gives "00:04". The
            // decimal-to-int cast throws OverflowException once the minutes pass int.MaxValue.
            int minutes = (int)Math.Round(Math.Abs(hours) * 60);
            // The hours part is minutes / 60 with no modulo, so 30.5 gives "30:30". "00" pads to
            // two digits but lets larger counts grow, e.g. 125 hours gives "125:00".
            return (hours < 0 ? "-" : "") + (minutes / 60).ToString("00") + ":" + (minutes % 60).ToString("00");
        }

        /// <summary>
        /// The path of the image for id, "Images/{type}/{id}.png".
        /// </summary>
        protected static string Get_image(GlobalVariables.ImageType type, int id)
        {
            // The enum part is the member name from ToString, and the path is relative with '/'
            // separators, e.g. id 5 ends in "/5.png".
            return "Images/" + type + "/" + id + ".png";
        }

        #endregion
    }
}
