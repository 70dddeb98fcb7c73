using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telbenor.Base;

namespace BriveLio.Utils
{
    /// <summary>
    /// Fingerprint enrolment on the location's readers through Telbenor.Base. The finger is
    /// enrolled on the enroller reader, and its template is then copied to every entry and exit
    /// reader of the location under the same reader user id.
    /// </summary>
    public class telbenor
    {
        public enum StatusType
        {
            Start,
            RemoveFinger,
            Done
        }

        public delegate void StatusHandler(StatusType ty, EventArgs e);

        public event StatusHandler Status;

        /// <summary>
        /// Captures taken for one enrolment, each followed by EnrollNth.
        /// </summary>
        private const int ENROLL_STEPS = 3;

        /// <summary>
        /// The last 256x256 image read from the enroller.
        /// </summary>
        private byte[] m_image;

        /// <summary>
        /// True when the location has an enroller and it answers.
        /// </summary>
        public static bool USBDeviceExist()
        {
            try
            {
                tblReaders enroller = FindReaders().FirstOrDefault(r => r.IsEnroller);
                if (enroller == null)
                    return false;
                Commands cmd = Open(enroller);
                bool alive = cmd.CheckLive();
                cmd.Conn.Close();
                return alive;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The readers at the location of the first device's first PC, found as the Readers window
        /// finds them.
        /// </summary>
        internal static List<tblReaders> FindReaders()
        {
            using (SoldarixClientDBEntities se = new SoldarixClientDBEntities())
            {
                int location_id = se.tblDevices.First().tblPC.First().location_id;
                return se.tblReader.Where(d => d.location_id == location_id).ToList();
            }
        }

        public void EnrollviaUSB(int userId)
        {
            EnrollviaUSB(userId, FindReaders());
        }

        /// <summary>
        /// The reader user id is TelbenorUserID + userId, the number Net2.AddCard gives the card.
        /// A negative result or a refused connection throws an ApplicationException naming the
        /// reader and the code.
        /// </summary>
        internal void EnrollviaUSB(int userId, IList<tblReaders> readers)
        {
            tblReaders enroller = readers.First(r => r.IsEnroller);
            Protocol.FP_ENUMERATE entry = new Protocol.FP_ENUMERATE();
            entry.ID = Properties.Settings.Default.TelbenorUserID + userId;
            entry.Valid = 1;
            byte[] template;

            Commands cmd = Open(enroller);
            try
            {
                int pos = FreePosition(enroller, cmd);
                Check(enroller, cmd.EnrollStart(pos));
                for (int nth = 1; nth <= ENROLL_STEPS; nth++)
                {
                    OnStatus(StatusType.Start);
                    int ret;
                    do
                    {
                        ret = cmd.CaptureImg(0, Constants.CAP_TIMEOUT_ONCE);
                    } while (ret == Constants.FP_ERR_NOT_PRESSED || ret == Constants.FP_ERR_CAP_TIMEOUT);
                    Check(enroller, ret);
                    Check(enroller, cmd.EnrollNth(nth));
                    Check(enroller, cmd.Image256Get());
                    m_image = cmd.gImg256;
                    OnStatus(StatusType.RemoveFinger);
                }
                Check(enroller, cmd.EnrollEnd());
                cmd.gFpEnumerate[pos] = entry;
                Check(enroller, cmd.EnumerateOneWrite(pos));
                Check(enroller, cmd.TemplateIndexRead(pos));
                template = cmd.gFpTemplate;
            }
            finally
            {
                cmd.Conn.Close();
            }

            foreach (tblReaders reader in readers.Where(r => r != enroller && (r.IsEntry || r.IsExit)))
            {
                cmd = Open(reader);
                try
                {
                    int pos = FreePosition(reader, cmd);
                    cmd.gFpTemplate = template;
                    Check(reader, cmd.TemplateEnroll(pos));
                    cmd.gFpEnumerate[pos] = entry;
                    Check(reader, cmd.EnumerateOneWrite(pos));
                }
                finally
                {
                    cmd.Conn.Close();
                }
            }
            OnStatus(StatusType.Done);
        }

        /// <summary>
        /// The last image as a greyscale picture.
        /// </summary>
        public ImageSource GetBitmap()
        {
            return BitmapSource.Create(256, 256, 96, 96, PixelFormats.Gray8, null, m_image, 256);
        }

        private void OnStatus(StatusType ty)
        {
            if (Status != null)
                Status(ty, EventArgs.Empty);
        }

        private static Commands Open(tblReaders reader)
        {
            DeviceConnection conn = new DeviceConnection();
            if (!conn.TcpConnect(reader.IPAddress.Trim(), reader.Port ?? 0, (uint)(reader.Password ?? 0), (UInt16)(reader.MachineID ?? 0)))
            {
                conn.Close();
                throw Failure(reader, conn.LastShortResult);
            }
            return new Commands(Constants.FP_MAX_USERS, 200000, conn);
        }

        private static int FreePosition(tblReaders reader, Commands cmd)
        {
            Check(reader, cmd.EnumSearchPos());
            return (int)cmd.Conn.LastLongResult;
        }

        private static void Check(tblReaders reader, int result)
        {
            if (result < 0)
                throw Failure(reader, result);
        }

        private static ApplicationException Failure(tblReaders reader, int result)
        {
            return new ApplicationException(string.Format("Fingerprint reader {0} ({1}) failed with code {2}.", reader.name, reader.IPAddress.Trim(), result));
        }
    }
}
