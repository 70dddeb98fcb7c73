/*
 * Drives fingerprint enrolment through telbenor.EnrollviaUSB against two simulated Telbenor
 * readers on the loopback address. One reader acts as enroller and the other as the entry or exit
 * reader. xUnit builds a new instance per test, so each test starts both readers in the
 * constructor and stops them in Dispose. SlotsOf then logs in to a reader directly to see what
 * enrolment stored.
 */
using System;
using System.Collections.Generic;
using BriveLio.Utils;
using Telbenor.Base;
using Xunit;

namespace BriveLio.Tests
{
    public class TelbenorTests : IDisposable
    {
        private readonly TelbenorReader.Reader m_enroller = new TelbenorReader.Reader(0, 1111, 1);
        private readonly TelbenorReader.Reader m_entry = new TelbenorReader.Reader(0, 2222, 2);

        public TelbenorTests()
        {
            m_enroller.Start();
            m_entry.Start();
        }

        public void Dispose()
        {
            m_enroller.Stop();
            m_entry.Stop();
        }

        /// <summary>
        /// The password and machine id must match the simulated reader for login to succeed; the
        /// refusal test passes a wrong password on purpose.
        /// </summary>
        private static tblReaders Row(string name, TelbenorReader.Reader reader, int password, int machineId)
        {
            // The address carries spaces, as an nchar column would.
            return new tblReaders { name = name, IPAddress = "127.0.0.1   ", Port = reader.Port, Password = password, MachineID = machineId };
        }

        /// <summary>
        /// Logs in and lists the slots holding readerUserId. If any exist, it reads the template of
        /// the first so callers can compare readers.
        /// </summary>
        private static UInt16[] SlotsOf(TelbenorReader.Reader reader, uint password, UInt16 machineId, uint readerUserId, out byte[] template)
        {
            DeviceConnection conn = new DeviceConnection();
            Assert.True(conn.TcpConnect("127.0.0.1", reader.Port, password, machineId));
            Commands cmd = new Commands(8000, 0, conn);
            UInt16[] slots;
            Assert.Equal(0, cmd.EnumCheckID(readerUserId, out slots));
            template = null;
            if (slots.Length > 0)
            {
                Assert.Equal(0, cmd.TemplateIndexRead(slots[0]));
                template = cmd.gFpTemplate;
            }
            conn.Close();
            return slots;
        }

        [Fact]
        public void Enrolment_StoresTemplateOnEnrollerAndEntryReader()
        {
            tblReaders enroller = Row("Desk", m_enroller, 1111, 1);
            enroller.IsEnroller = true;
            tblReaders entry = Row("Gate in", m_entry, 2222, 2);
            entry.IsEntry = true;

            telbenor fp = new telbenor();
            List<telbenor.StatusType> seen = new List<telbenor.StatusType>();
            fp.Status += (ty, e) => seen.Add(ty);
            fp.EnrollviaUSB(42, new List<tblReaders> { enroller, entry });

            // The id stored on the readers is the TelbenorUserID setting plus the enrolment code,
            // 42 here.
            uint readerUserId = (uint)(Properties.Settings.Default.TelbenorUserID + 42);
            byte[] onEnroller, onEntry;
            Assert.Single(SlotsOf(m_enroller, 1111, 1, readerUserId, out onEnroller));
            Assert.Single(SlotsOf(m_entry, 2222, 2, readerUserId, out onEntry));
            // Exactly one slot per reader and equal templates show that the same captured template
            // reached both readers.
            Assert.Equal(onEnroller, onEntry);

            // The status events must arrive in exactly this order: three Start and RemoveFinger
            // pairs, then a single Done.
            Assert.Equal(new[]
            {
                telbenor.StatusType.Start, telbenor.StatusType.RemoveFinger,
                telbenor.StatusType.Start, telbenor.StatusType.RemoveFinger,
                telbenor.StatusType.Start, telbenor.StatusType.RemoveFinger,
                telbenor.StatusType.Done
            }, seen.ToArray());
        }

        [Fact]
        public void Enrolment_ThrowsNamingTheReaderThatRefusesIt()
        {
            tblReaders enroller = Row("Desk", m_enroller, 1111, 1);
            enroller.IsEnroller = true;
            // This row points at the running entry reader but with password 9999 instead of 2222.
            // Its login fails, and enrolment throws an ApplicationException naming the reader and
            // the enrolment code.
            tblReaders exit = Row("Gate out", m_entry, 9999, 2);
            exit.IsExit = true;

            ApplicationException ex = Assert.Throws<ApplicationException>(() => new telbenor().EnrollviaUSB(7, new List<tblReaders> { enroller, exit }));
            Assert.Contains("Gate out", ex.Message);
            Assert.Contains("code 7", ex.Message);
        }
    }
}
