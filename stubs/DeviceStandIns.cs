// Stand-in for the robot, the docking station and the test bench (ATE), which cannot be had here: small TCP
// servers that speak the device framing and answer only from the state that commands or tests set.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RobotoolsAPI;
using Server;
using static GlobalVariables;

namespace Stubs
{
    /// <summary>
    /// A device listening on 127.0.0.1: reads frames, answers each through Answer, echoing command and sequence.
    /// </summary>
    public abstract class DeviceStandIn
    {
        private readonly int Requested_port;
        private TcpListener Listener;

        /// <summary>The bound port (valid after Start).</summary>
        public int Port { get; private set; }

        /// <summary>port 0 = any free port.</summary>
        protected DeviceStandIn(int port)
        {
            Requested_port = port;
        }

        /// <summary>Starts listening and answering in the background.</summary>
        public void Start()
        {
            Listener = new TcpListener(IPAddress.Loopback, Requested_port);
            Listener.Start();
            Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            new Thread(Accept_loop) { IsBackground = true }.Start(Listener);
        }

        /// <summary>Stops listening.</summary>
        public void Stop()
        {
            Listener?.Stop();
            Listener = null;
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on now.</summary>
        public static int Free_port()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The reply data for command with the request data, or null to close the connection without answering.
        /// </summary>
        protected abstract byte[] Answer(byte command, byte[] data);

        /// <summary>The data read as big-endian words.</summary>
        protected static ushort[] Words(byte[] data)
        {
            ushort[] words = new ushort[data.Length / 2];
            for (int index = 0; index < words.Length; ++index)
                words[index] = GlobalFunctions.Convert_byte_array_to_ushort_value(data, index * 2);
            return words;
        }

        private void Accept_loop(object listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = ((TcpListener)listener).AcceptTcpClient();
                    new Thread(Serve) { IsBackground = true }.Start(client);
                }
            }
            catch (Exception)
            {
                // Stop() closed the listener (a SocketException or, between accepts, an InvalidOperationException).
            }
        }

        private void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    client.ReceiveTimeout = 5000;
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte[] packet = new byte[2];
                        stream.ReadExactly(packet, 0, 2);
                        Array.Resize(ref packet, Math.Max((int)packet[1], 2));
                        stream.ReadExactly(packet, 2, packet.Length - 2);
                        if (!ProtoAPI.Check_packet(packet))
                            return;
                        byte[] data = packet[6..^1];
                        byte[] answer;
                        lock (this)
                            answer = Answer(packet[3], data);
                        if (answer == null)
                            return;
                        ushort sequence = GlobalFunctions.Convert_byte_array_to_ushort_value(packet, 4);
                        byte[] reply = ProtoAPI.Make_packet(packet[3], sequence, answer);
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (Exception)
                {
                    // The client closed, timed out or sent something unanswerable: drop the connection.
                }
            }
        }
    }

    /// <summary>
    /// Robot: answers the EEPROM request (configuration word, then the three strings separated by 0 bytes) and
    /// BIT requests (test id word) from Bit_answers.
    /// </summary>
    public class RobotStandIn : DeviceStandIn
    {
        /// <summary>What the robot answers for one BIT test.</summary>
        public class BitAnswerType
        {
            public ushort Result;
            public uint Errors;
            public uint Warnings;
            public List<short> Input_values = new List<short>();
            public List<short> Output_values = new List<short>();
        }

        /// <summary>Mainboard version name, robot serial number, mainboard serial number.</summary>
        public string[] Eeprom_strings = { "", "", "" };
        public ushort Robot_configuration;
        /// <summary>BIT answers by test id; a test id not in the table gets no answer.</summary>
        public Dictionary<int, BitAnswerType> Bit_answers = new Dictionary<int, BitAnswerType>();

        public RobotStandIn(int port = 0) : base(port)
        {
        }

        protected override byte[] Answer(byte command, byte[] data)
        {
            if (command == (byte)RobotAPI.RobotCommandType.Eeprom_strings_get)
            {
                List<byte> reply = new List<byte>(ProtoAPI.Convert_words_to_bytes(Robot_configuration));
                reply.AddRange(Encoding.ASCII.GetBytes(string.Join("\0", Eeprom_strings)));
                return reply.ToArray();
            }
            ushort[] words = Words(data);
            if (command != (byte)RobotAPI.RobotCommandType.Bit_test || words.Length != 1 || !Bit_answers.TryGetValue(words[0], out BitAnswerType bit))
                return null;
            List<ushort> values = new List<ushort>
            {
                bit.Result, (ushort)(5 + bit.Input_values.Count + bit.Output_values.Count), (ushort)bit.Input_values.Count,
                (ushort)(bit.Errors >> 16), (ushort)bit.Errors, (ushort)(bit.Warnings >> 16), (ushort)bit.Warnings
            };
            foreach (short value in bit.Input_values)
                values.Add((ushort)value);
            foreach (short value in bit.Output_values)
                values.Add((ushort)value);
            return ProtoAPI.Convert_words_to_bytes(values.ToArray());
        }
    }

    /// <summary>
    /// Docking station: Set_signal_type keeps a signal type 1-4 and answers with the kept one; Get_parameters
    /// answers signal type, wire connected (0/1).
    /// </summary>
    public class DockingStationStandIn : DeviceStandIn
    {
        public ushort Signal_type;
        public bool Wire_connected = true;

        public DockingStationStandIn(int port = 0) : base(port)
        {
        }

        protected override byte[] Answer(byte command, byte[] data)
        {
            ushort[] words = Words(data);
            switch ((DockingStationCommandType)command)
            {
                case DockingStationCommandType.Get_parameters:
                    return ProtoAPI.Convert_words_to_bytes(Signal_type, (ushort)(Wire_connected ? 1 : 0));
                case DockingStationCommandType.Set_signal_type when words.Length == 1:
                    if (words[0] >= 1 && words[0] <= 4)
                        Signal_type = words[0];
                    return ProtoAPI.Convert_words_to_bytes(Signal_type);
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Test bench: keeps garden, motors, LEDs and garden direction as set; each set answers with the kept values,
    /// Get (5) answers all ten words in AteAPI's Response_info order.
    /// </summary>
    public class AteStandIn : DeviceStandIn
    {
        public AteAPI.GardenType Garden_type;
        public AteAPI.GardenLength Garden_length;
        public AteAPI.WireThickness Wire_thickness = AteAPI.WireThickness.One_ohm;
        public bool Garden_open;
        public AteAPI.MotorDirection Left_direction, Right_direction;
        public byte Left_pwm, Right_pwm;
        public ushort Led_bitmap;
        public bool Garden_direction;

        public AteStandIn(int port = 0) : base(port)
        {
        }

        protected override byte[] Answer(byte command, byte[] data)
        {
            ushort[] words = Words(data);
            switch ((AteAPI.AteCommandType)command)
            {
                case AteAPI.AteCommandType.Config_garden when words.Length == 4:
                    Garden_type = (AteAPI.GardenType)words[0];
                    Garden_length = (AteAPI.GardenLength)words[1];
                    Wire_thickness = (AteAPI.WireThickness)words[2];
                    Garden_open = words[3] != 0;
                    return ProtoAPI.Convert_words_to_bytes(words);
                case AteAPI.AteCommandType.Drive_motors when words.Length == 4:
                    Left_direction = (AteAPI.MotorDirection)words[0];
                    Right_direction = (AteAPI.MotorDirection)words[1];
                    Left_pwm = (byte)words[2];
                    Right_pwm = (byte)words[3];
                    return ProtoAPI.Convert_words_to_bytes(words);
                case AteAPI.AteCommandType.Leds when words.Length == 2:
                    Led_bitmap = (ushort)(words[1] != 0 ? Led_bitmap | words[0] : Led_bitmap & ~words[0]);
                    return ProtoAPI.Convert_words_to_bytes(Led_bitmap);
                case AteAPI.AteCommandType.Garden_direction when words.Length == 1:
                    Garden_direction = words[0] != 0;
                    return ProtoAPI.Convert_words_to_bytes(words);
                case AteAPI.AteCommandType.Get_parameters:
                    return ProtoAPI.Convert_words_to_bytes((ushort)Garden_type, (ushort)Garden_length,
                        (ushort)Wire_thickness, (ushort)(Garden_open ? 1 : 0), (ushort)Left_direction,
                        (ushort)Right_direction, Left_pwm, Right_pwm, Led_bitmap, (ushort)(Garden_direction ? 1 : 0));
                default:
                    return null;
            }
        }
    }
}
