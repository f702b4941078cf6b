// Stand-in for the ERP server, which cannot run here: answers robot record queries
// (GET ...?serial=X) with `Key=Value` lines read from a records file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    /// <summary>
    /// Local HTTP server answering robot record queries from a records file
    /// (a `[SERIAL]` line followed by that record's `Key=Value` lines; `#` lines are comments).
    /// </summary>
    public class ErpStandIn
    {
        /// <summary>Status line answered for a serial that has no record.</summary>
        public const string Unknown_status = "Status=404";

        private readonly int Port;
        private readonly string Records_path;
        private readonly Dictionary<string, List<string>> Records = new Dictionary<string, List<string>>();
        private HttpListener Listener;

        /// <summary>Creates the stand-in for a port and a records file.</summary>
        public ErpStandIn(int port, string records_path)
        {
            Port = port;
            Records_path = records_path;
        }

        /// <summary>URL to put into the Priority_address setting.</summary>
        public string Address => $"http://127.0.0.1:{Port}/robots";

        /// <summary>Reads the records file and starts listening.</summary>
        public void Start()
        {
            Records.Clear();
            List<string> record = null;
            foreach (string raw_line in File.ReadAllLines(Records_path))
            {
                string line = raw_line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                    Records[line.Substring(1, line.Length - 2)] = record = new List<string>();
                else if (record != null)
                    record.Add(line);
            }

            Listener = new HttpListener();
            Listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            Listener.Start();
            Task.Run(Serve_loop);
        }

        /// <summary>Stops listening.</summary>
        public void Stop()
        {
            Listener?.Close();
            Listener = null;
        }

        private async Task Serve_loop()
        {
            HttpListener listener = Listener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                string serial = context.Request.QueryString["serial"];
                List<string> lines;
                if (serial == null || !Records.TryGetValue(serial, out lines))
                    lines = new List<string> { Unknown_status, "ErrorMsg=No Data Found" };
                byte[] body = Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n");
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception) { context.Response.Abort(); }
        }
    }
}
