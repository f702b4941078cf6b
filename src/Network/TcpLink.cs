using System;
using System.Net.Sockets;

namespace Server.Network
{
    /// <summary>
    /// One request and one reply frame over a fresh TCP connection.
    /// </summary>
    public class TcpLink
    {
        /// <summary>Device host name or address.</summary>
        public string Host { get; set; }

        /// <summary>Device TCP port.</summary>
        public int Port { get; set; }

        /// <summary>
        /// Connects, writes the packet and reads one frame (2 bytes, then the rest up to the length in byte 1).
        /// Returns null when the device is unreachable, too slow or closes early.
        /// </summary>
        public byte[] Send_and_receive(byte[] packet, int timeout_ms)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (!client.ConnectAsync(Host, Port).Wait(timeout_ms))
                        return null;
                    client.SendTimeout = timeout_ms;
                    client.ReceiveTimeout = timeout_ms;
                    NetworkStream stream = client.GetStream();
                    stream.Write(packet, 0, packet.Length);

                    byte[] head = new byte[2];
                    stream.ReadExactly(head, 0, 2);
                    byte[] frame = new byte[head[1]];
                    Array.Copy(head, frame, 2);
                    stream.ReadExactly(frame, 2, frame.Length - 2);
                    return frame;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
