/*
 * Static helpers for a desktop app: an error log, string and name parsing, date formatting, an
 * internet check through wininet, file download and text-to-image rendering. The static
 * constructor reads the logging settings, expands the log folder path and creates the folder; if
 * that fails, logging is switched off. UpdateLogFile then relies on that shared state and writes
 * to one file per calendar week, switching files when the week number changes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows;
using System.Runtime.InteropServices;
using System.Net;
using System.Reflection;
using System.Text;
using System.Globalization;

namespace BriveLio.Utils
{
    internal static class MiscFunctions
    {
        /// <summary>
        /// Bit values for the flags that InternetGetConnectedState writes back;
        /// IsConnectedToInternet discards them.
        /// </summary>
        [Flags]
        private enum ConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        private static bool m_LogErr;
        private static string m_LogFilePath;
        private static string m_LogFileName;
        /// <summary>
        /// -1 never equals a result of GetWeekOfYear, so the first UpdateLogFile call always builds
        /// a file name.
        /// </summary>
        private static int m_WeekNumber;       

        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(ref ConnectionState lpdwFlags, int ReservedValue);

        /// <summary>
        /// Runs once before the first member is used. If the log folder cannot be created, m_LogErr
        /// becomes false and every later UpdateLogFile call does nothing.
        /// </summary>
        static MiscFunctions()
        {
            m_LogErr = Properties.Settings.Default.LogSyncErr;
            m_LogFilePath = ExpandPath(Properties.Settings.Default.LogFilePath);
            m_LogFileName = "";
            m_WeekNumber = -1;

            if(m_LogErr)
                m_LogErr = CreateFolder(m_LogFilePath);
        }

        /// <summary>
        /// Returns only the API's boolean result; the flags it fills in are ignored.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            ConnectionState flags = 0;
            return InternetGetConnectedState(ref flags, 0);
        }

        public static string FormatDateTime(DateTime? date)
        {
            if (date == null)
                return "";

            // "G" is the current culture's short date plus long time pattern.
            return date.Value.ToString("G");
        }

        /// <summary>
        /// Null or empty input gives "". For "abcdefg" with maxLen 5 the result is "abcde". A
        /// string already at maxLen comes back whole.
        /// </summary>
        public static string Truncate(this string value, int maxLen)
        {
            if (String.IsNullOrEmpty(value))
                return "";

            if (value.Length >= maxLen)
                return value.Substring(0, maxLen);

            return value;
        }

        /// <summary>
        /// Copies the text between matches and appends newValue in place of each match. Searching
        /// resumes after the replaced text, so matches never overlap. With oldValue "%x%", "A%X%B"
        /// gives "A" + newValue + "B" under an ignore-case comparison.
        /// </summary>
        public static string ReplaceString(string str, string oldValue, string newValue, StringComparison comparison)
        {
            StringBuilder sb = new StringBuilder();

            int previousIndex = 0;
            int index = str.IndexOf(oldValue, comparison);
            while (index != -1)
            {
                sb.Append(str.Substring(previousIndex, index - previousIndex));
                sb.Append(newValue);
                index += oldValue.Length;

                previousIndex = index;
                index = str.IndexOf(oldValue, index, comparison);
            }
            sb.Append(str.Substring(previousIndex));

            return sb.ToString();
        }

        public static string ToTitleCase(this string str)
        {
            // TextInfo.ToTitleCase leaves all-uppercase words unchanged, so the text is lowercased
            // first: "JOHN SMITH" becomes "John Smith".
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str.ToLower());
        }

        public static string FirstLetterToUpper(this string str)
        {
            if (str == null)
                return null;

            // Only the first character is raised; the rest is kept. A one-character string is
            // fully uppercased, and "" stays "".
            if (str.Length > 1)
                return char.ToUpper(str[0]) + str.Substring(1);

            return str.ToUpper();
        }

        public static int ExtractRightNum(string str, int start_pos)
        {
            string s = "";
            int i = start_pos;

            // Walks left from the character before start_pos, collecting digits until a non-digit
            // or the string start: "Room12" at 6 gives 12. With no digits, the empty string fails
            // to parse.
            while (i-- > 0)
            {
                if (!Char.IsNumber(str[i]))
                    break;

                s = str[i] + s;
            }

            return Convert.ToInt32(s);
        }

        /// <summary>
        /// Expands the special folder placeholders in the given path and returns the result.
        /// Placeholders are identified using the %Folder% notation.
        /// </summary>
        /// <param name="path">Path to be evaluated</param>
        /// <returns>Path with substituted placeholders</returns>
        public static string ExpandPath(string path)
        {
            string exp_path = "";

            // Each replacement works on the previous result, and placeholders match in any case:
            // "%appdata%\Logs" becomes the roaming application data folder followed by "\Logs".
            exp_path = ReplaceString(path, "%AppData%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringComparison.CurrentCultureIgnoreCase);
            exp_path = ReplaceString(exp_path, "%ProgramFiles%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), StringComparison.CurrentCultureIgnoreCase);
            exp_path = ReplaceString(exp_path, "%MyDocuments%", Environment.GetFolderPath(Environment.SpecialFolder.Personal), StringComparison.CurrentCultureIgnoreCase);

            return exp_path;
        }

        /// <summary>
        /// Returns true if the folder already exists or was created. Any exception is shown in a
        /// message box and gives false.
        /// </summary>
        public static bool CreateFolder(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }

            return true;
        }

        public static void UpdateLogFile(string Msg)
        {
            if (m_LogErr)
            {
                DateTime dt = DateTime.Now;
                int current_week = GetWeekNumber(dt);

                // The file name is rebuilt only when the week changes. In week 3 the name is
                // "Log_<year>-03.txt", with the week padded to two digits.
                if (current_week != m_WeekNumber)
                {
                    m_LogFileName = Path.Combine(m_LogFilePath, String.Concat("Log_", dt.Year, "-", current_week.ToString("00"), ".txt"));
                    m_WeekNumber = current_week;
                }

                // The quoted colons are written as literal ':' rather than the culture's time
                // separator. The file is created on the first append if it is missing.
                File.AppendAllText(m_LogFileName, dt.ToString("yyyy-MM-dd HH':'mm':'ss") + " - " + Msg + Environment.NewLine);
            }
        }

        public static int GetWeekNumber(DateTime dt)
        {
            // Week 1 is the first Monday-started week with at least four days in the year, so
            // results run from 1 to 53.
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dt, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }


        internal static DateTime GetExpiryEOM(DateTime dt)
        {
            // Goes to the first of the month, adds one month and steps back one day, which gives
            // the last day of dt's month: any day in a leap-year February gives the 29th. The time
            // of day is dropped.
            return new DateTime(dt.Year, dt.Month, 1).AddMonths(1).AddDays(-1);
        }

        public static string GetFirstname(string name)
        {
            string firstname = null;
            // A null name throws inside the try; the message box is shown and null is returned.
            try
            {
                string[] splitName = name.Split(' ');
                // With three parts the second part is returned. With four or more, the parts
                // between the first and the last are joined, each with a leading space: "A B C D"
                // gives " B C". With one or two, the first part is returned.
                if (splitName.Length == 3)
                {
                    firstname = splitName[1];
                }
                else if (splitName.Length > 3)
                {
                    for (int i = 1; i < splitName.Length - 1; i++)
                    {
                        firstname += " " + splitName[i];
                    }
                }
                else
                {
                    firstname = splitName[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Name format is not correct. Error: {0}", ex.Message));
            }
            return firstname;
        }

        public static string GetLastname(string name)
        {
            // Returns the text after the last space: "A B C" gives "C", and a trailing space gives
            // "".
            string lastname = null;
            try
            {
                string[] splitName = name.Split(' ');
                lastname = splitName[splitName.Length - 1];
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Name format is not correct. Error: {0}", ex.Message));
            }
            return lastname;
        }

        public static string AssemblyVersion()
        {
            // Reads AssemblyFileVersionAttribute from this assembly; without that attribute the
            // cast yields null and reading Version throws.
            Assembly assembly = Assembly.GetExecutingAssembly();
            Attribute attribute = Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            return (attribute as AssemblyFileVersionAttribute).Version;
        }

        public static void DownloadFileFromHttp(String hreflink)
        {
            String saveFileName;

            // Saves under a relative name, so the file lands in the current working directory.
            // File URIs keep their own file name, others get a fixed name. DownloadFile blocks
            // until the transfer ends.
            using (WebClient webclient = new WebClient())
            {
                Uri href = new Uri(hreflink);
                if (href.IsFile)
                {
                    saveFileName = Path.GetFileName(href.LocalPath);
                }
                else
                {
                    saveFileName = "SoldarixDownload.zip";
                }
                webclient.DownloadFile(hreflink, saveFileName);
            }
        }

        /// <summary>
        /// A Graphics object needs an image, so a 1x1 bitmap is used only to measure the text. The
        /// final bitmap's size is the measured size truncated to whole pixels. The caller owns the
        /// returned image and must dispose it.
        /// </summary>
        private static System.Drawing.Image DrawText(string text, System.Drawing.Font font, System.Drawing.Color textColor, System.Drawing.Color backColor)
        {
            //first, create a dummy bitmap just to get a graphics object
            System.Drawing.Image img = new Bitmap(1, 1);
            System.Drawing.Graphics drawing = System.Drawing.Graphics.FromImage(img);

            //measure the string to see how big the image needs to be
            SizeF textSize = drawing.MeasureString(text, font);

            //free up the dummy image and old graphics object
            img.Dispose();
            drawing.Dispose();

            //create a new image of the right size
            img = new Bitmap((int)textSize.Width, (int)textSize.Height);
            drawing = System.Drawing.Graphics.FromImage(img);

            //paint the background
            drawing.Clear(backColor);

            //create a brush for the text
            Brush textBrush = new SolidBrush(textColor);

            drawing.DrawString(text, font, textBrush, 0, 0);

            drawing.Save();

            textBrush.Dispose();
            drawing.Dispose();

            return img;
        }
    }
}
