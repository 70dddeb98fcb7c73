// Stand-in for a network fingerprint reader (a device): a small TCP server on loopback that
// answers the commands of Telbenor.Base.Commands in the device's message order. It keeps its user
// table, templates and last 256x256 image in memory; it holds no sensor, so every capture reads
// a finger, and its images and templates are made from a counter.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Telbenor.Base;

namespace TelbenorReader
{
    public class Reader
    {
        public const int MAX_USERS = 8000;
        public const int TEMPLATE_SIZE = 1404;
        public const int IMAGE256_SIZE = 256 * 256;
        public const int IMAGERAW_SIZE = 108800;
        public const UInt32 FIRMWARE_VERSION = 0x00004005;

        public const short ERR_FAIL = -1;
        public const short ERR_INDEX = -6;
        public const short ERR_NTH = -7;
        public const short ERR_ENROLLED_POS = -11;
        public const short ERR_NOT_ENROLLED_POS = -12;
        public const short ERR_INVALID_PASSWORD = 7;

        private readonly TcpListener m_listener;
        private readonly uint m_password;
        private readonly UInt16 m_deviceID;
        private readonly object m_lock = new object();

        public Protocol.FP_ENUMERATE[] Users = new Protocol.FP_ENUMERATE[MAX_USERS];
        public byte[][] Templates = new byte[MAX_USERS][];
        public byte[] Image256 = new byte[IMAGE256_SIZE];

        private UInt32 m_deviceTime;
        private int m_captures;
        private int m_enrollPos = -1;
        private int m_enrollSteps;

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free port, which Port then gives.
        /// </summary>
        public Reader(int port, uint password, UInt16 deviceID)
        {
            m_password = password;
            m_deviceID = deviceID;
            m_listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            m_listener.Start();
            Thread t = new Thread(AcceptLoop);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>
        /// Answers commands until the host closes the connection, a packet is not for this device,
        /// or the login is refused.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.NoDelay = true;
                    NetworkStream stream = client.GetStream();
                    bool loggedIn = false;
                    while (true)
                    {
                        Protocol.CMDPKT cmd = new Protocol.CMDPKT();
                        if (!cmd.Deserialize(Read(stream, 14), m_deviceID))
                            return;
                        Write(stream, new Protocol.ACKPKT { Acknowledge = 1 }.Serialize(m_deviceID));
                        if (cmd.Command == 81)
                            continue;
                        if (cmd.Command == 82)
                        {
                            loggedIn = cmd.LongParam == m_password;
                            Result(stream, loggedIn ? (short)0 : ERR_INVALID_PASSWORD, FIRMWARE_VERSION);
                            if (!loggedIn) return;
                            continue;
                        }
                        if (!loggedIn)
                            return;
                        lock (m_lock)
                        {
                            Execute(stream, cmd.Command, cmd.ShortParam, cmd.LongParam);
                        }
                    }
                }
                catch (Exception)
                {
                    // The host closed the connection.
                }
            }
        }

        private void Execute(NetworkStream stream, UInt16 cmd, UInt16 shortParam, UInt32 longParam)
        {
            int pos = shortParam;
            bool inRange = pos < MAX_USERS;
            byte[] data;
            switch (cmd)
            {
                case 4100: // EnumerateOneRead
                    if (!Check(stream, inRange, ERR_INDEX)) return;
                    SendData(stream, RawSerializer<Protocol.FP_ENUMERATE>.RawSerialize(Users[pos]));
                    break;
                case 4101: // EnumerateOneWrite
                    if (!Check(stream, inRange, ERR_INDEX)) return;
                    data = RecvData(stream, 8);
                    Users[pos] = RawSerializer<Protocol.FP_ENUMERATE>.RawDeserialize(data);
                    Result(stream, 0, 0);
                    break;
                case 4102: // CaptureImg
                    m_captures++;
                    for (int i = 0; i < Image256.Length; i++)
                        Image256[i] = (byte)((i / 256 + i % 256) * m_captures);
                    Result(stream, 0, 0);
                    break;
                case 4104: // ImageRawGet
                    Result(stream, 0, 0);
                    // The raw image is always all zeros, since no sensor is read.
                    SendData(stream, new byte[IMAGERAW_SIZE]);
                    break;
                case 4105: // Image256Get
                    Result(stream, 0, 0);
                    SendData(stream, Image256);
                    break;
                case 4106: // Image256Put
                    Result(stream, 0, 0);
                    Image256 = RecvData(stream, IMAGE256_SIZE);
                    Result(stream, 0, 0);
                    break;
                case 4107: // TemplateEnroll
                    if (!Check(stream, inRange, ERR_INDEX)) return;
                    Templates[pos] = RecvData(stream, TEMPLATE_SIZE);
                    Result(stream, 0, 0);
                    break;
                case 4108: // TemplateIdentify
                    Result(stream, 0, 0);
                    int found = FindTemplate(RecvData(stream, TEMPLATE_SIZE));
                    Result(stream, found < 0 ? (short)-4 : (short)0, (UInt32)Math.Max(found, 0));
                    break;
                case 4109: // TemplateVerify
                    if (!Check(stream, inRange, ERR_INDEX)) return;
                    data = RecvData(stream, TEMPLATE_SIZE);
                    Result(stream, Templates[pos] != null && Same(Templates[pos], data) ? (short)0 : (short)-5, 0);
                    break;
                case 4110: // TemplateIndexRead
                    if (!Check(stream, inRange && Templates[pos] != null, inRange ? ERR_NOT_ENROLLED_POS : ERR_INDEX)) return;
                    SendData(stream, Templates[pos]);
                    break;
                case 4112: // Delete
                    if (!Check(stream, inRange, ERR_INDEX)) return;
                    Users[pos] = new Protocol.FP_ENUMERATE();
                    Templates[pos] = null;
                    break;
                case 4113: // DeleteAll
                    Users = new Protocol.FP_ENUMERATE[MAX_USERS];
                    Templates = new byte[MAX_USERS][];
                    Result(stream, 0, 0);
                    break;
                case 4114: // EnrollStart
                    if (!Check(stream, inRange && !Used(pos), inRange ? ERR_ENROLLED_POS : ERR_INDEX)) return;
                    m_enrollPos = pos;
                    m_enrollSteps = 0;
                    break;
                case 4115: // EnrollNth
                    if (!Check(stream, m_enrollPos >= 0 && m_captures > 0, ERR_NTH)) return;
                    m_enrollSteps++;
                    break;
                case 4116: // EnrollEnd: the template is made from the steps' last image
                    if (!Check(stream, m_enrollPos >= 0 && m_enrollSteps > 0, ERR_NTH)) return;
                    // The template is the first TEMPLATE_SIZE bytes of the current image with the
                    // capture count written over its first four bytes, so templates from different
                    // captures differ; a real reader builds the template from the finger's
                    // features instead.
                    data = new byte[TEMPLATE_SIZE];
                    Array.Copy(Image256, 0, data, 0, TEMPLATE_SIZE);
                    BitConverter.GetBytes(m_captures).CopyTo(data, 0);
                    Templates[m_enrollPos] = data;
                    m_enrollPos = -1;
                    break;
                case 4119: // EnumEnrollCount
                    int count = 0;
                    for (int i = 0; i < MAX_USERS; i++)
                        if (Users[i].Valid != 0) count++;
                    Result(stream, 0, (UInt32)count);
                    break;
                case 4120: // EnumSearchPos
                    int free = 0;
                    while (free < MAX_USERS && Used(free)) free++;
                    Check(stream, free < MAX_USERS, ERR_FAIL, (UInt32)free);
                    break;
                case 4121: // EnumCheckPos
                    Check(stream, inRange, ERR_INDEX, inRange && Used(pos) ? 1u : 0u);
                    break;
                case 4122: // EnumSearchID: the next unused id
                    int next = 1;
                    foreach (Protocol.FP_ENUMERATE u in Users)
                        if (u.Valid != 0 && u.ID >= next) next = u.ID + 1;
                    Result(stream, 0, (UInt32)next);
                    break;
                case 4123: // EnumCheckID
                    List<byte> slots = new List<byte>();
                    for (int i = 0; i < MAX_USERS; i++)
                    {
                        if (Users[i].Valid != 0 && (UInt32)Users[i].ID == longParam)
                            slots.AddRange(BitConverter.GetBytes((UInt16)i));
                    }
                    Result(stream, 0, (UInt32)(slots.Count / 2));
                    if (slots.Count > 0)
                        SendData(stream, slots.ToArray());
                    break;
                case 4124: // LogGetCount: no log is kept
                    Result(stream, 0, 0);
                    SendData(stream, BitConverter.GetBytes(0));
                    break;
                case 8198: // DeviceTimeGet
                    // The stored time does not advance between a set and a get, and reads 0 before
                    // any set, whereas a real reader's clock keeps running.
                    Result(stream, 0, m_deviceTime);
                    break;
                case 8199: // DeviceTimeSet
                    m_deviceTime = longParam;
                    Result(stream, 0, 0);
                    break;
                default:
                    Result(stream, 0, 0);
                    break;
            }
        }

        private bool Used(int pos)
        {
            return Users[pos].Valid != 0 || Templates[pos] != null;
        }

        private int FindTemplate(byte[] template)
        {
            for (int i = 0; i < MAX_USERS; i++)
                if (Templates[i] != null && Same(Templates[i], template)) return i;
            return -1;
        }

        /// <summary>
        /// Verify and identify accept only byte-for-byte equal templates, so only a template read
        /// back from this reader matches; a real reader compares fingerprints by similarity and
        /// accepts a fresh capture of the same finger.
        /// </summary>
        private static bool Same(byte[] a, byte[] b)
        {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        /// <summary>
        /// Sends result 0 (with the long result) when ok holds, else the error; gives ok.
        /// </summary>
        private bool Check(NetworkStream stream, bool ok, short error, UInt32 longResult = 0)
        {
            Result(stream, ok ? (short)0 : error, longResult);
            return ok;
        }

        private void Result(NetworkStream stream, short shortResult, UInt32 longResult)
        {
            Protocol.RESULTPKT rs = new Protocol.RESULTPKT();
            rs.ShortResult = (UInt16)shortResult;
            rs.LongResult = longResult;
            Write(stream, rs.Serialize(m_deviceID));
        }

        /// <summary>
        /// Sends the data in frames of 1020 bytes at most, as the host reads them.
        /// </summary>
        private void SendData(NetworkStream stream, byte[] data)
        {
            for (int pos = 0; pos < data.Length; pos += 1020)
            {
                byte[] part = new byte[Math.Min(1020, data.Length - pos)];
                Array.Copy(data, pos, part, 0, part.Length);
                Write(stream, Protocol.WrapSmallData(part, m_deviceID));
            }
        }

        private byte[] RecvData(NetworkStream stream, int len)
        {
            byte[] data = new byte[len];
            for (int pos = 0; pos < len; pos += 1020)
            {
                int part = Math.Min(1020, len - pos);
                Array.Copy(Protocol.UnwrapSmallData(Read(stream, part + 6), m_deviceID), 0, data, pos, part);
            }
            return data;
        }

        private static byte[] Read(NetworkStream stream, int len)
        {
            byte[] raw = new byte[len];
            int total = 0;
            while (total < len)
            {
                int cnt = stream.Read(raw, total, len - total);
                if (cnt == 0) throw new Exception("Closed");
                total += cnt;
            }
            return raw;
        }

        private static void Write(NetworkStream stream, byte[] raw)
        {
            stream.Write(raw, 0, raw.Length);
        }

        /// <summary>
        /// TelbenorReader.exe [port [password [machineID]]]: serves until Enter is pressed.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5001;
            uint password = args.Length > 1 ? uint.Parse(args[1]) : 0;
            UInt16 deviceID = args.Length > 2 ? UInt16.Parse(args[2]) : (UInt16)1;
            Reader reader = new Reader(port, password, deviceID);
            reader.Start();
            Console.WriteLine("Stand-in reader on 127.0.0.1:{0}, password {1}, machine id {2}. Press Enter to stop.", reader.Port, password, deviceID);
            Console.ReadLine();
            reader.Stop();
        }
    }
}
