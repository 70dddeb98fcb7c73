/*
 * Tests DeviceConnection and Commands against one simulated reader with password 4321 and machine
 * id 7. The reader is started per test and closed with the connection in Dispose. Commands sends
 * its requests over the shared m_conn, so Connect must run first in any test that issues commands.
 * Results come back as return codes, where zero means success, and as LastShortResult and
 * LastLongResult on the connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Telbenor.Base;
using Xunit;

namespace TelbenorBase.Tests
{
    public class DeviceTests : IDisposable
    {
        private readonly TelbenorReader.Reader m_reader;
        private readonly DeviceConnection m_conn = new DeviceConnection();
        private readonly Commands m_commands;

        public DeviceTests()
        {
            m_reader = new TelbenorReader.Reader(0, 4321, 7);
            m_reader.Start();
            m_commands = new Commands(8000, 1000, m_conn);
        }

        public void Dispose()
        {
            m_conn.Close();
            m_reader.Stop();
        }

        private void Connect()
        {
            Assert.True(m_conn.TcpConnect("127.0.0.1", m_reader.Port, 4321, 7));
        }

        [Fact]
        public void Login_AcceptsItsPasswordAndRefusesOthers()
        {
            Connect();
            // After a good login LastShortResult is 0, and Version holds the reader's firmware
            // version, which counts as revision 4.
            Assert.Equal(0, m_conn.LastShortResult);
            Assert.Equal(TelbenorReader.Reader.FIRMWARE_VERSION, m_conn.Version);
            Assert.True(m_conn.IsRevision4());
            Assert.True(m_commands.CheckLive());

            DeviceConnection wrong = new DeviceConnection();
            // A wrong password fails with the reader's invalid-password code, while a wrong
            // machine id only yields some negative code.
            Assert.False(wrong.TcpConnect("127.0.0.1", m_reader.Port, 1111, 7));
            Assert.Equal(TelbenorReader.Reader.ERR_INVALID_PASSWORD, wrong.LastShortResult);
            wrong.Close();

            // A reader answers only packets for its own machine id.
            DeviceConnection other = new DeviceConnection();
            Assert.False(other.TcpConnect("127.0.0.1", m_reader.Port, 4321, 8));
            Assert.True(other.LastShortResult < 0);
            other.Close();
        }

        [Fact]
        public void Connect_WithNothingListening_GivesBusyCode()
        {
            // Binding port 0 lets the OS pick a free port. Stopping the listener at once leaves
            // nothing listening there, so the connect attempt must return -103.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            DeviceConnection conn = new DeviceConnection();
            Assert.False(conn.TcpConnect("127.0.0.1", port, 4321, 7));
            Assert.Equal(-103, conn.LastShortResult);
        }

        [Fact]
        public void Template_WrittenInTwoFrames_ReadsBack()
        {
            Connect();
            // Fills all 1404 template bytes with i*7 truncated to a byte. For example, byte 1403
            // holds 9821 mod 256 = 93 and byte 1020 holds 7140 mod 256 = 228.
            for (int i = 0; i < 1404; i++)
                m_commands.gFpTemplate[i] = (byte)(i * 7);
            Assert.Equal(0, m_commands.TemplateEnroll(12));

            // A fresh array makes sure the values checked next came from the reader and not from
            // the buffer just written.
            m_commands.gFpTemplate = new byte[1404];
            Assert.Equal(0, m_commands.TemplateIndexRead(12));
            Assert.Equal(unchecked((byte)(1403 * 7)), m_commands.gFpTemplate[1403]);
            Assert.Equal(unchecked((byte)(1020 * 7)), m_commands.gFpTemplate[1020]);

            // Slot 13 was never written, and reading it is expected to return -12.
            Assert.Equal(-12, m_commands.TemplateIndexRead(13));
        }

        [Fact]
        public void EnumerateEntry_ReadsBack_AndIsFoundById()
        {
            Connect();
            // On an empty reader LastLongResult is 0; after slots 0 and 3 are written it becomes
            // 1, as the last check shows.
            Assert.Equal(0, m_commands.EnumSearchPos());
            Assert.Equal(0u, m_conn.LastLongResult);

            m_commands.gFpEnumerate[0].ID = 90001;
            m_commands.gFpEnumerate[0].Valid = 1;
            m_commands.gFpEnumerate[0].FingerNum = 6;
            Assert.Equal(0, m_commands.EnumerateOneWrite(0));
            // Writing the same entry to slot 3 means EnumCheckID must report both slots holding id
            // 90001, in the order 0 then 3.
            m_commands.gFpEnumerate[3] = m_commands.gFpEnumerate[0];
            Assert.Equal(0, m_commands.EnumerateOneWrite(3));

            // Resetting entry 0 ensures the ID and FingerNum checked below come from the read.
            m_commands.gFpEnumerate[0] = new Protocol.FP_ENUMERATE();
            Assert.Equal(0, m_commands.EnumerateOneRead(0));
            Assert.Equal(90001, m_commands.gFpEnumerate[0].ID);
            Assert.Equal(6, m_commands.gFpEnumerate[0].FingerNum);

            UInt16[] slots;
            Assert.Equal(0, m_commands.EnumCheckID(90001, out slots));
            Assert.Equal(new UInt16[] { 0, 3 }, slots);
            Assert.Equal(0, m_commands.EnumCheckID(5, out slots));
            Assert.Empty(slots);

            Assert.Equal(0, m_commands.EnumSearchPos());
            Assert.Equal(1u, m_conn.LastLongResult);
        }

        [Fact]
        public void LogGetCount_ReadsBothCounts()
        {
            Connect();
            int total, fresh;
            // A freshly started reader reports zero for both the total and the second log count.
            Assert.Equal(0, m_commands.LogGetCount(out total, out fresh));
            Assert.Equal(0, total);
            Assert.Equal(0, fresh);
        }
    }
}
