using System;
using System.Collections.Generic;
using System.Linq;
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
                return body.Split('\n').Select(line => line.TrimEnd('\r')).Where(line => line.Length > 0).ToList();
            }
            catch (Exception e)
            {
                return new List<string> { e.Message };
            }
        }
    }
}
