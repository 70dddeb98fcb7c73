using System;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    /// <summary>
    /// Packet layouts of the reader protocol. Every packet starts with a 2-byte header that names
    /// its kind, then the 16-bit device id, then its body, and ends with a 16-bit sum of all the
    /// bytes before it. Numbers are little-endian. A packet whose header, device id or sum does
    /// not match is refused.
    /// </summary>
    public class Protocol
    {
        public const UInt16 CMD_HEADER = 0xAA55;
        public const UInt16 ACK_HEADER = 0xAA5A;
        public const UInt16 RESULT_HEADER = 0xA55A;
        public const UInt16 DATA_HEADER = 0x5AA5;

        /// <summary>
        /// One user slot; laid out as BriveLio.Utils.FP_ENUMERATE, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FP_ENUMERATE
        {
            public Int32 ID;			// User ID(PIN) - For 1:1 Auth Mode
            public byte Valid;			// 1:Valid, 0:Invalid
            public byte Manager;		// 3:Admin,	2:Enroll,	1:Verify
            public byte FingerNum;	// 0-9			// User's finger index - For 1:1 Auth Mode
            public byte Reserved;		// Reserved Field
        }

        /// <summary>
        /// Command packet, 14 bytes: header, device id, command, short parameter, long parameter, sum.
        /// </summary>
        public class CMDPKT
        {
            public UInt16 DeviceID;
            public UInt16 Command;
            public UInt16 ShortParam;
            public UInt32 LongParam;

            public CMDPKT()
            {
            }

            public CMDPKT(UInt16 deviceID, UInt16 cmd, UInt16 shortParam, UInt32 longParam)
            {
                DeviceID = deviceID;
                Command = cmd;
                ShortParam = shortParam;
                LongParam = longParam;
            }

            public byte[] Serialize()
            {
                byte[] body = new byte[8];
                Put16(body, 0, Command);
                Put16(body, 2, ShortParam);
                Put32(body, 4, LongParam);
                return Wrap(CMD_HEADER, DeviceID, body);
            }

            public bool Deserialize(byte[] raw, UInt16 deviceID)
            {
                byte[] body = Unwrap(CMD_HEADER, raw, deviceID);
                if (body == null || body.Length != 8) return false;
                DeviceID = deviceID;
                Command = Get16(body, 0);
                ShortParam = Get16(body, 2);
                LongParam = Get32(body, 4);
                return true;
            }
        }

        /// <summary>
        /// Acknowledge packet, 8 bytes: header, device id, acknowledge (1 accepted, 2 busy), sum.
        /// </summary>
        public class ACKPKT
        {
            public UInt16 Acknowledge;

            public byte[] Serialize(UInt16 deviceID)
            {
                byte[] body = new byte[2];
                Put16(body, 0, Acknowledge);
                return Wrap(ACK_HEADER, deviceID, body);
            }

            public bool Deserialize(byte[] raw, UInt16 deviceID)
            {
                byte[] body = Unwrap(ACK_HEADER, raw, deviceID);
                if (body == null || body.Length != 2) return false;
                Acknowledge = Get16(body, 0);
                return true;
            }
        }

        /// <summary>
        /// Result packet, 14 bytes: header, device id, short result, 2 reserved bytes, long result, sum.
        /// </summary>
        public class RESULTPKT
        {
            public UInt16 ShortResult;
            public UInt32 LongResult;

            public byte[] Serialize(UInt16 deviceID)
            {
                byte[] body = new byte[8];
                Put16(body, 0, ShortResult);
                Put32(body, 4, LongResult);
                return Wrap(RESULT_HEADER, deviceID, body);
            }

            public bool Deserialize(byte[] raw, UInt16 deviceID)
            {
                byte[] body = Unwrap(RESULT_HEADER, raw, deviceID);
                if (body == null || body.Length != 8) return false;
                ShortResult = Get16(body, 0);
                LongResult = Get32(body, 4);
                return true;
            }
        }

        /// <summary>
        /// Frames one data block: header, device id, the data, sum (data.Length + 6 bytes).
        /// </summary>
        public static byte[] WrapSmallData(byte[] data, UInt16 deviceID)
        {
            return Wrap(DATA_HEADER, deviceID, data);
        }

        public static byte[] UnwrapSmallData(byte[] raw, UInt16 deviceID)
        {
            byte[] data = Unwrap(DATA_HEADER, raw, deviceID);
            if (data == null)
                throw new System.Exception("Bad data frame!");
            return data;
        }

        private static byte[] Wrap(UInt16 header, UInt16 deviceID, byte[] body)
        {
            byte[] raw = new byte[body.Length + 6];
            Put16(raw, 0, header);
            Put16(raw, 2, deviceID);
            Array.Copy(body, 0, raw, 4, body.Length);
            Put16(raw, raw.Length - 2, Sum(raw, raw.Length - 2));
            return raw;
        }

        /// <summary>
        /// Gives the body of a packet of the given kind for this device, or null.
        /// </summary>
        private static byte[] Unwrap(UInt16 header, byte[] raw, UInt16 deviceID)
        {
            if (raw == null || raw.Length < 6 ||
                Get16(raw, 0) != header ||
                Get16(raw, 2) != deviceID ||
                Get16(raw, raw.Length - 2) != Sum(raw, raw.Length - 2))
            {
                return null;
            }
            byte[] body = new byte[raw.Length - 6];
            Array.Copy(raw, 4, body, 0, body.Length);
            return body;
        }

        private static UInt16 Sum(byte[] raw, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += raw[i];
            return (UInt16)sum;
        }

        private static void Put16(byte[] raw, int pos, UInt16 value)
        {
            raw[pos] = (byte)value;
            raw[pos + 1] = (byte)(value >> 8);
        }

        private static void Put32(byte[] raw, int pos, UInt32 value)
        {
            Put16(raw, pos, (UInt16)value);
            Put16(raw, pos + 2, (UInt16)(value >> 16));
        }

        private static UInt16 Get16(byte[] raw, int pos)
        {
            return (UInt16)(raw[pos] | (raw[pos + 1] << 8));
        }

        private static UInt32 Get32(byte[] raw, int pos)
        {
            return Get16(raw, pos) | ((UInt32)Get16(raw, pos + 2) << 16);
        }
    }
}
