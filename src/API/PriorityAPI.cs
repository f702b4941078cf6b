using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Server.API
{
    /// <summary>
    /// Reads robot records from the ERP server (Priority_address setting) over HTTP.
    /// </summary>
    public static class PriorityAPI
    {
        private static readonly HttpClient Http_client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        /// <summary>
        /// Gets the ERP record of a robot as its `Key=Value` lines (0 = status, 1 = model, 19 = platform);
        /// on failure a list holding only the error message.
        /// </summary>
        public static List<string> Get_all_robot_data_from_priority(string robot_serial_number)
        {
            try
            {
                string url = Server.Properties.Settings.Default.Priority_address + "?serial=" + Uri.EscapeDataString(robot_serial_number ?? "");
                string body = Http_client.GetStringAsync(url).GetAwaiter().GetResult();
                List<string> lines = new List<string>();
                foreach (string line in body.Split('\n'))
                    lines.Add(line.TrimEnd('\r'));
                while (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
                    lines.RemoveAt(lines.Count - 1);
                return lines;
            }
            catch (Exception e)
            {
                return new List<string> { e.Message };
            }
        }
    }
}
