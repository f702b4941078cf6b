using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Server;
using Server.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Server.Tests
{
    /// <summary>
    /// Collects what Manager publishes while a test runs, and builds the tables the tests feed in.
    /// </summary>
    public abstract class ManagerTestBase : IDisposable
    {
        protected readonly List<ManagerEvent> Published = new List<ManagerEvent>();

        protected ManagerTestBase()
        {
            Manager.Event_published += On_published;
        }

        private void On_published(ManagerEvent manager_event)
        {
            lock (Published)
                Published.Add(manager_event);
        }

        protected T Last_published<T>() where T : ManagerEvent
        {
            lock (Published)
                return Published.OfType<T>().LastOrDefault();
        }

        public void Dispose()
        {
            Manager.Event_published -= On_published;
        }

        /// <summary>
        /// A table with the given (name, type) columns and rows.
        /// </summary>
        protected static DataTable Make_table((string name, Type type)[] columns, params object[][] rows)
        {
            DataTable data_table = new DataTable();
            foreach ((string name, Type type) in columns)
                data_table.Columns.Add(name, type);
            foreach (object[] row in rows)
                data_table.Rows.Add(row.Select(value => value ?? DBNull.Value).ToArray());
            return data_table;
        }

        /// <summary>
        /// A device packet: start, length with checksum, address, command, sequence, the data, checksum.
        /// </summary>
        protected static byte[] Make_packet(byte command, byte[] data)
        {
            List<byte> packet = new List<byte> { 0xAA, (byte)(data.Length + 7), 0, command, 0, 0 };
            packet.AddRange(data);
            packet.Add((byte)packet.Sum(b => b));
            return packet.ToArray();
        }

        protected static byte[] Words(params int[] words)
        {
            return words.SelectMany(word => new[] { (byte)(word >> 8), (byte)word }).ToArray();
        }
    }
}
