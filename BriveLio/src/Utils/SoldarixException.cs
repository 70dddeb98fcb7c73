using System;
using System.Linq;
using System.Windows;

namespace BriveLio.Utils
{
    /// <summary>
    /// Reports an error as it is constructed: the error is stored as a tblDeviceErrors row, written
    /// to the log file, and shown to the user when show is true. Callers construct it as a
    /// statement and do not throw it.
    /// </summary>
    public class SoldarixException : Exception
    {
        public SoldarixException(string message, bool show)
            : this(message, null, show)
        {
        }

        public SoldarixException(Exception ex, bool show)
            : this(ex.Message, ex, show)
        {
        }

        public SoldarixException(string message, Exception ex, bool show)
            : base(message, ex)
        {
            Record(message, ex);
            MiscFunctions.UpdateLogFile(message);
            if (show)
                Show(message);
        }

        /// <summary>
        /// Uses a context of its own, so nothing pending in the caller's context is saved with it.
        /// A failure here is swallowed, since the error is being reported already.
        /// </summary>
        private static void Record(string message, Exception ex)
        {
            try
            {
                using (SoldarixClientDBEntities se = new SoldarixClientDBEntities())
                {
                    tblDeviceErrors err = new tblDeviceErrors();
                    err.error_guid = Guid.NewGuid();
                    // The first device's id, or 0 when there is none.
                    err.device_id = se.tblDevices.Select(d => d.device_id).FirstOrDefault();
                    err.error_message = message;
                    if (ex != null)
                    {
                        err.exception_type = ex.GetType().FullName;
                        err.exception_message = ex.Message;
                        err.exception_innerexception = ex.InnerException == null ? null : ex.InnerException.ToString();
                        err.exception_stacktrace = ex.StackTrace;
                    }
                    se.tblDeviceErrors.Add(err);
                    se.SaveChanges();
                }
            }
            catch (Exception)
            {
            }
        }

        private static void Show(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
