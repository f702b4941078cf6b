using static GlobalVariables;

/// <summary>
/// Conversions shared by the whole server.
/// </summary>
public static class GlobalFunctions
{
    /// <summary>
    /// Reads the 16-bit word at index; the packet protocol sends the high byte first.
    /// </summary>
    public static ushort Convert_byte_array_to_ushort_value(byte[] packet, int index)
    {
        return (ushort)((packet[index] << 8) | packet[index + 1]);
    }

    public static short Convert_ushort_to_short(ushort value)
    {
        return unchecked((short)value);
    }

    /// <summary>
    /// Shows a version number kept as major * 100 + minor (for example 305) as "RS 3.05".
    /// </summary>
    public static string Convert_robot_software_version_to_string(int version, RobotType robot_type)
    {
        return robot_type.ToString().Split('_')[0] + " " + (version / 100) + "." + (version % 100).ToString("00");
    }
}
