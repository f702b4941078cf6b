using System;
using Server.Network;

namespace RobotoolsAPI
{
    /// <summary>
    /// Base of the device APIs: builds and checks frames, sends them, and keeps the decoded answers.
    /// Frame: 0xAA, total length (with checksum), address 0, command, sequence word, data, checksum.
    /// </summary>
    public class ProtoAPI
    {
        /// <summary>One decoded value of an answer.</summary>
        public class ApiParameterType
        {
            public long parameter;
            public string parameter_string;
            public string name;
        }

        /// <summary>The decoded values of one kind of answer.</summary>
        public class ResponseInfoType
        {
            public ApiParameterType[] api_parameters;
        }

        protected const int Header_length = 6;
        private const int Timeout_ms = 2000;
        private ushort Sequence_number;

        /// <summary>Decoded answers, one entry per kind of answer.</summary>
        public ResponseInfoType[] Response_info;

        /// <summary>Device host name or address.</summary>
        public string Host { get; set; }

        /// <summary>Device TCP port.</summary>
        public int Port { get; set; }

        /// <summary>
        /// Creates entries entries of parameters parameters each, every parameter object created.
        /// </summary>
        protected static ResponseInfoType[] New_response_info(int entries, int parameters)
        {
            ResponseInfoType[] response_info = new ResponseInfoType[entries];
            for (int entry = 0; entry < entries; ++entry)
            {
                response_info[entry] = new ResponseInfoType { api_parameters = new ApiParameterType[parameters] };
                for (int index = 0; index < parameters; ++index)
                    response_info[entry].api_parameters[index] = new ApiParameterType();
            }
            return response_info;
        }

        /// <summary>
        /// Turns words into bytes, high byte first.
        /// </summary>
        public static byte[] Convert_words_to_bytes(params ushort[] words)
        {
            byte[] bytes = new byte[words.Length * 2];
            for (int index = 0; index < words.Length; ++index)
            {
                bytes[index * 2] = (byte)(words[index] >> 8);
                bytes[index * 2 + 1] = (byte)words[index];
            }
            return bytes;
        }

        /// <summary>
        /// Builds a whole frame for command, sequence and data (null = no data).
        /// </summary>
        public static byte[] Make_packet(byte command, ushort sequence, byte[] data)
        {
            data = data ?? new byte[0];
            byte[] packet = new byte[Header_length + data.Length + 1];
            packet[0] = 0xAA;
            packet[1] = (byte)packet.Length;
            packet[2] = 0;
            packet[3] = command;
            packet[4] = (byte)(sequence >> 8);
            packet[5] = (byte)sequence;
            Array.Copy(data, 0, packet, Header_length, data.Length);
            packet[packet.Length - 1] = Checksum(packet);
            return packet;
        }

        /// <summary>
        /// True when the packet starts with 0xAA, byte 1 is its length and the last byte is its checksum.
        /// </summary>
        public static bool Check_packet(byte[] packet)
        {
            return packet != null && packet.Length > Header_length && packet[0] == 0xAA &&
                   packet[1] == packet.Length && packet[packet.Length - 1] == Checksum(packet);
        }

        private static byte Checksum(byte[] packet)
        {
            int sum = 0;
            for (int index = 0; index < packet.Length - 1; ++index)
                sum += packet[index];
            return (byte)sum;
        }

        /// <summary>
        /// Builds a frame with the next sequence number.
        /// </summary>
        protected byte[] Build_packet(byte command, byte[] data)
        {
            return Make_packet(command, ++Sequence_number, data);
        }

        /// <summary>
        /// Sends the packet; returns the reply only when it is a valid frame echoing the command, else null.
        /// </summary>
        protected byte[] Send_and_receive(byte[] packet)
        {
            byte[] reply = new TcpLink { Host = Host, Port = Port }.Send_and_receive(packet, Timeout_ms);
            if (!Check_packet(reply) || reply[3] != packet[3])
                return null;
            return reply;
        }

        /// <summary>
        /// Sends command with the words as data; returns the valid reply or null.
        /// </summary>
        protected byte[] Send_words(byte command, params ushort[] words)
        {
            return Send_and_receive(Build_packet(command, Convert_words_to_bytes(words)));
        }

        /// <summary>
        /// Asks with command and no data, and reads one reply word per parameter.
        /// False when there is no valid reply or it is too short.
        /// </summary>
        protected bool Get_words(byte command, ApiParameterType[] parameters)
        {
            byte[] reply = Send_words(command);
            if (reply == null || reply.Length < Header_length + parameters.Length * 2 + 1)
                return false;
            for (int index = 0; index < parameters.Length; ++index)
                parameters[index].parameter =
                    GlobalFunctions.Convert_byte_array_to_ushort_value(reply, Header_length + index * 2);
            return true;
        }

        /// <summary>
        /// Gives the parameters of entry their names, in order.
        /// </summary>
        protected void Name_parameters(int entry, params string[] names)
        {
            for (int index = 0; index < names.Length; ++index)
                Response_info[entry].api_parameters[index].name = names[index];
        }
    }
}
