/*
 * Talks to a device through a native communication library over UDP. It opens and closes the link,
 * sends numbered commands with optional bulk data blocks, and moves position tables, templates and
 * grayscale images between static buffers and the device. Every OemCmd* wrapper goes through
 * sb_comm_session, which sends the command, polls for a result, then either receives or sends one
 * data block, and stores the outcome in gLastError. The sb_api_* methods add file dialogs, files
 * and Bitmaps on top, and they read and fill the same static buffers, so each transfer overwrites
 * what the previous one left. The expected order is: set the connection fields, call
 * sb_api_connect, issue commands, then call sb_api_disconnect. Helpers format MAC addresses and
 * convert day and second counts that start at year 0, with every fourth year a leap year.
 */
namespace BriveLio.Utils
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;

    public partial class COMM
    {
        /// <summary>
        /// Passed to SetMachineIDX by sb_comm_open before the UDP link starts. Set it, along with
        /// m_dwIP, m_nPort and m_dwPwd, before connecting.
        /// </summary>
        public static uint m_nMachineID;
        public static uint m_dwIP;
        /// <summary>
        /// Text form of the address. In this class it appears only in the retry log of
        /// sb_api_connect; the link itself uses m_dwIP.
        /// </summary>
        public static string m_strIP;
        public static ushort m_nPort;
        public static string m_strMsg;
        /// <summary>
        /// Result of the most recent OemCmd* session. It is a negative code on failure, otherwise
        /// whatever sb_comm_session returned (the out parameter or a positive result code).
        /// </summary>
        public static int gLastError;
        public static Bitmap m_Bitmap;
        public static uint m_dwPwd;
        public static int m_nEnrollCount;
        public static int m_nPosition;
        /// <summary>
        /// Buffers sized in the static constructor. The command wrappers pin them with fixed and
        /// hand their addresses to the native library, while the sb_api_* methods read and fill
        /// them.
        /// </summary>
        public static FP_ENUMERATE[] gFpEnumerate;
        public static byte[] gFpTemplate;
        public static byte[] gFpDB;
        public static byte[] gImgRaw;
        public static byte[] gImg256;
        /// <summary>
        /// Month lengths for a non-leap year, January first. February's extra day is added wherever
        /// the year is divisible by 4.
        /// </summary>
        private static int[] rtcDaysPerMonth;

        /// <summary>
        /// Every entry point below is loaded from plugin/SBPCCOMM.DLL by that relative path. The
        /// callers here treat a return of 1 as success and anything else as failure.
        /// </summary>
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="GetLastErrorX")]
        public static extern ulong GetLastErrorX();
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="StartComPollingX")]
        public static extern bool StartComPollingX(int nComNumber, int nComBaudRate);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="StartComX")]
        public static extern bool StartComX(int nComNumber, int nComBaudRate);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="StartUdpX")]
        public static extern bool StartUdpX(uint dwIpAddr, ushort wPort, uint dwPassword);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="SetMachineIDX")]
        public static extern void SetMachineIDX(uint dwMachineID);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="SendCommandX")]
        public static extern int SendCommandX(uint wCmd, uint wInParam, uint dwTransSize);
        /// <summary>
        /// Fills the device's short result code and its out parameter. sb_comm_session calls it in
        /// a loop until it returns 1.
        /// </summary>
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="RecExeResultX")]
        public static extern unsafe int RecExeResultX(short* pwResult, uint* pdwOutParam);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="SendDataPollingX")]
        public static extern unsafe int SendDataPollingX(char* pData, ulong dwSize);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="RecDataPollingX")]
        public static extern unsafe int RecDataPollingX(char* pData, ulong dwSize);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="SendDataX")]
        public static extern unsafe int SendDataX(char* pData, uint dwSize);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="RecDataX")]
        public static extern unsafe int RecDataX(char* pData, ulong dwSize);
        /// <summary>
        /// The Big variants carry the larger blocks: the whole position table, templates and
        /// images. The plain variants carry single 8-byte table entries.
        /// </summary>
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="SendBigDataX")]
        public static extern unsafe int SendBigDataX(char* pData, ulong dwSize);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="RecBigDataX")]
        public static extern unsafe int RecBigDataX(char* pData, uint dwSize);
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="ComWakeUpX")]
        public static extern void ComWakeUpX();
        [DllImport("plugin/SBPCCOMM.DLL", EntryPoint="EndX")]
        public static extern void EndX();

        /// <summary>
        /// Splits the value into four bytes, most significant first, so 0x01020304 gives {1, 2, 3,
        /// 4}.
        /// </summary>
        public static byte[] ConvertUint2ByteArray(uint dwValue)
        {
            byte[] buffer1 = new byte[] { (byte) ((dwValue >> 0x18) & 0xff), (byte) ((dwValue >> 0x10) & 0xff), (byte) ((dwValue >> 8) & 0xff), (byte) (dwValue & 0xff) };
            return buffer1;
        }

        /// <summary>
        /// Inverse of ConvertUint2ByteArray: AddrBytes[0] is the most significant byte, so {1, 2,
        /// 3, 4} gives 0x01020304. An array shorter than four bytes throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static uint ConvertByteArray2Uint(byte[] AddrBytes)
        {
            uint num1 = (((Convert.ToUInt32(AddrBytes[0]) << 0x18) | (Convert.ToUInt32(AddrBytes[1]) << 0x10)) | ((uint) (Convert.ToUInt32(AddrBytes[2]) << 8))) | Convert.ToUInt32(AddrBytes[3]);
            return num1;
        }

        /// <summary>
        /// Runs one command exchange and returns a single int. It gives -101 if the command or
        /// outgoing data can't be sent, and -102 if a result or incoming data doesn't arrive.
        /// Otherwise it returns the device's result code when that is negative or positive, or the
        /// out parameter when the code is 0. Only one data block moves: when OutSize is nonzero,
        /// InSize and InBuffer are ignored.
        /// </summary>
        public static unsafe int sb_comm_session(bool bBigData, ushort wCmd, ushort wParam, uint dwParam, uint InSize, byte* InBuffer, uint* OutParam, uint OutSize, byte* OutBuffer, uint dwTimeout)
        {
            short num;
            uint num2;
            int num3 = 0;
            // dwParam, not InSize, goes into the command's third argument. The wrappers pass their
            // argument both as wParam and as dwParam, or 0 for both.
            int num4 = SendCommandX(wCmd, wParam, dwParam);
            if (num4 != 1)
            {
                return -101;
            }
            // Environment.TickCount is in milliseconds. Subtracting two readings stays correct
            // across its wraparound.
            int tickCount = Environment.TickCount;
            while (true)
            {
                num4 = RecExeResultX(&num, &num2);
                if (num4 == 1)
                {
                    break;
                }
                // With dwTimeout 0, a single failed poll gives -102. Otherwise polling lasts until
                // twice dwTimeout milliseconds have passed, so the 15000 used by the capture and
                // finger-check commands allows about 30 seconds.
                if ((dwTimeout == 0) || ((Environment.TickCount - tickCount) >= (dwTimeout * 2)))
                {
                    return -102;
                }
            }
            // OutParam is written before the result code is checked, so callers can read it after
            // a failure too.
            if (OutParam != null)
            {
                OutParam[0] = num2;
            }
            // A negative device result ends the session before any data block moves.
            num3 = num;
            if (num3 < 0)
            {
                return num3;
            }
            // When output is expected, a receive happens and no send. If OutBuffer is null while
            // OutSize is nonzero, nothing is read and the result code stands.
            if (OutSize > 0)
            {
                if (OutBuffer != null)
                {
                    if (bBigData)
                    {
                        num3 = (RecBigDataX((char*) OutBuffer, OutSize) != 1) ? -102 : num3;
                    }
                    else
                    {
                        num3 = (RecDataX((char*) OutBuffer, OutSize) != 1) ? -102 : num3;
                    }
                }
            }
            else if ((InSize != 0) && (InBuffer != null))
            {
                if (bBigData)
                {
                    num3 = (SendBigDataX((char*) InBuffer, InSize) != 1) ? -101 : num3;
                }
                else
                {
                    num3 = (SendDataX((char*) InBuffer, InSize) != 1) ? -101 : num3;
                }
                // After a successful send, num3 still holds the first result code, which is 0 or
                // positive here. A positive code is returned at once without reading a second
                // result.
                if (num3 != 0)
                {
                    return num3;
                }
                // The device answers the data block with a second result. It is read with one poll
                // rather than the timed loop, and it replaces the first result code and out
                // parameter.
                num4 = RecExeResultX(&num, &num2);
                if (num4 != 1)
                {
                    return -102;
                }
                if (OutParam != null)
                {
                    OutParam[0] = num2;
                }
                num3 = num;
                if (num3 < 0)
                {
                    return num3;
                }
            }
            // A zero result code means success, and the out parameter becomes the return value;
            // sb_api_enroll_count reads its count this way. Convert.ToInt32 throws
            // OverflowException if the out parameter exceeds int.MaxValue.
            if (num3 == 0)
            {
                num3 = Convert.ToInt32(num2);
            }
            return num3;
        }

        /// <summary>
        /// Opens the UDP link from the static settings, passing the machine ID first and then the
        /// address, port and password. Returns false if StartUdpX fails.
        /// </summary>
        public static bool sb_comm_open()
        {
            SetMachineIDX(m_nMachineID);
            if (!StartUdpX(m_dwIP, m_nPort, m_dwPwd))
            {
                return false;
            }
            return true;
        }

        public static void sb_comm_close()
        {
            EndX();
        }

        /// <summary>
        /// Maps the link result to 0 or -100; sb_api_connect logs this code.
        /// </summary>
        public static int OemCommOpen()
        {
            int num1 = -100;
            if (sb_comm_open())
            {
                num1 = 0;
            }
            return num1;
        }

        public static void OemCommClose()
        {
            sb_comm_close();
        }

        /// <summary>
        /// sb_api_connect reports a connection only when this command session returns 0.
        /// </summary>
        public static unsafe int OemCmdOpen()
        {
            gLastError = sb_comm_session(false, 0x1001, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        /// <summary>
        /// The result of the close command is discarded, and 0 is returned in every case.
        /// </summary>
        public static unsafe int OemCmdClose()
        {
            sb_comm_session(false, 0x1002, 0, 0, 0, null, null, 0, null, 0);
            return 0;
        }

        /// <summary>
        /// Receives the whole position table in one big-data transfer. That is 64000 bytes, 8000
        /// entries of the 8 bytes used per entry by OemCmdEnumerateR and OemCmdEnumerateW. The
        /// fixed statement pins the array so the native side can write into it.
        /// </summary>
        public static unsafe int OemCmdEnumerate()
        {
            uint num1 = 0xfa00;
            fixed (FP_ENUMERATE* enumeratePtr1 = gFpEnumerate)
            {
                byte* buffer1 = (byte*) enumeratePtr1;
                gLastError = sb_comm_session(true, 0x1003, 0, 0, 0, null, null, num1, buffer1, 0);
            }
            return gLastError;
        }

        /// <summary>
        /// Reads one 8-byte entry into gFpEnumerate[nPos]. The pointer is moved by nPos entries
        /// with no bounds check, so nPos has to stay below 8000.
        /// </summary>
        public static unsafe int OemCmdEnumerateR(ushort nPos)
        {
            uint num1 = 8;
            fixed (FP_ENUMERATE* enumeratePtr1 = gFpEnumerate)
            {
                byte* buffer1 = (byte*) (enumeratePtr1 + nPos);
                gLastError = sb_comm_session(false, 0x1004, (ushort) nPos, (uint) nPos, 0, null, null, num1, buffer1, 0);
            }
            return gLastError;
        }

        /// <summary>
        /// Sends gFpEnumerate[nPos] to the device as one 8-byte block. sb_api_enum_w fills the
        /// entry before calling this.
        /// </summary>
        public static unsafe int OemCmdEnumerateW(ushort nPos)
        {
            uint num1 = 8;
            fixed (FP_ENUMERATE* enumeratePtr1 = gFpEnumerate)
            {
                byte* buffer1 = (byte*) (enumeratePtr1 + nPos);
                gLastError = sb_comm_session(false, 0x1005, (ushort) nPos, (uint) nPos, num1, buffer1, null, 0, null, 0);
            }
            return gLastError;
        }

        public static unsafe int OemCmdTrigger()
        {
            gLastError = sb_comm_session(false, 0x1024, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdHeaterCtrl(bool bTurnOn)
        {
            // true becomes 1 and false becomes 0 in both command parameters.
            ushort num1 = Convert.ToUInt16(bTurnOn);
            uint num2 = Convert.ToUInt32(bTurnOn);
            gLastError = sb_comm_session(false, 0x1021, num1, num2, 0, null, null, 0, null, 0);
            return gLastError;
        }

        /// <summary>
        /// pdwLastSpoof is preset to -1. It is replaced by the out parameter only when the command
        /// is sent, a result arrives on the first poll, and the result code is 0. It calls the
        /// library directly, so there is a single poll and gLastError is left alone.
        /// </summary>
        public static unsafe bool OemCmdLastSpoof(int* pdwLastSpoof)
        {
            pdwLastSpoof[0] = -1;
            short num1 = 0;
            uint num2 = 0;
            if (!((SendCommandX(0x1025, 0, 0) != 1) || ((RecExeResultX(&num1, &num2) != 1) || (num1 != 0))))
            {
                pdwLastSpoof[0] = (int) num2;
                return false;
            }
            return false;
        }

        /// <summary>
        /// dwTimeout is sent to the device as a parameter, while the local wait is fixed at 15000,
        /// about 30 seconds of polling. Convert.ToUInt16 throws OverflowException for values
        /// outside 0..65535.
        /// </summary>
        public static unsafe int OemCmdCaptureImg2(int dwTimeout)
        {
            gLastError = sb_comm_session(false, 0x1006, Convert.ToUInt16(dwTimeout), Convert.ToUInt32(dwTimeout), 0, null, null, 0, null, 0x3a98);
            return gLastError;
        }

        /// <summary>
        /// With a nonzero timeout, the capture is repeated 50 ms apart while the device answers -2.
        /// Any other answer is returned, and -3 is returned once more than dwTimeout milliseconds
        /// have passed. For dwTimeout 200, the first call sends 200 and later calls send 0 until
        /// over 200 ms have elapsed.
        /// </summary>
        public static int OemCmdCaptureImg(int dwTimeout)
        {
            if (dwTimeout == 0)
            {
                return OemCmdCaptureImg2(0);
            }
            int tickCount = Environment.TickCount;
            bool flag1 = true;
            while (true)
            {
                int num1 = OemCmdCaptureImg2(flag1 ? dwTimeout : 0);
                flag1 = false;
                if (num1 != -2)
                {
                    return num1;
                }
                if ((Environment.TickCount - tickCount) > dwTimeout)
                {
                    return -3;
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// nPercent is sent unchanged in both parameters, with the same 15000 local wait as the
        /// capture command.
        /// </summary>
        public static unsafe int OemCmdIsFinger(int nPercent)
        {
            gLastError = sb_comm_session(false, 0x1007, Convert.ToUInt16(nPercent), Convert.ToUInt32(nPercent), 0, null, null, 0, null, 0x3a98);
            return gLastError;
        }

        /// <summary>
        /// Receives 191,488 bytes into gImgRaw: 352 × 544 pixels of one byte each.
        /// </summary>
        public static unsafe int OemCmdImageRawGet()
        {
            fixed (byte* buffer1 = gImgRaw)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x1008, 0, 0, 0, null, null, 0x2ec00, buffer2, 0);
            }
            return gLastError;
        }

        /// <summary>
        /// Receives 65,536 bytes, a 256 × 256 image, into gImg256. OemCmdImage256Put sends the same
        /// buffer the other way.
        /// </summary>
        public static unsafe int OemCmdImage256Get()
        {
            fixed (byte* buffer1 = gImg256)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x1009, 0, 0, 0, null, null, 0x10000, buffer2, 0);
            }
            return gLastError;
        }

        public static unsafe int OemCmdImage256Put()
        {
            fixed (byte* buffer1 = gImg256)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x100a, 0, 0, 0x10000, buffer2, null, 0, null, 0);
            }
            return gLastError;
        }

        /// <summary>
        /// Sends the 1404-byte gFpTemplate with nPos as its parameter. Identify, verify and index
        /// write send the same buffer, while OemCmdTemplateIndexRead receives into it.
        /// </summary>
        public static unsafe int OemCmdTemplateEnroll(int nPos)
        {
            fixed (byte* buffer1 = gFpTemplate)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x100b, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0x57c, buffer2, null, 0, null, 0);
            }
            return gLastError;
        }

        public static unsafe int OemCmdTemplateIdentify()
        {
            fixed (byte* buffer1 = gFpTemplate)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x100c, 0, 0, 0x57c, buffer2, null, 0, null, 0);
            }
            return gLastError;
        }

        public static unsafe int OemCmdTemplateVerify(int nPos)
        {
            fixed (byte* buffer1 = gFpTemplate)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x100d, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0x57c, buffer2, null, 0, null, 0);
            }
            return gLastError;
        }

        /// <summary>
        /// Overwrites gFpTemplate with the 1404 bytes the device returns for nPos.
        /// </summary>
        public static unsafe int OemCmdTemplateIndexRead(int nPos)
        {
            fixed (byte* buffer1 = gFpTemplate)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x100e, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0, null, null, 0x57c, buffer2, 0);
            }
            return gLastError;
        }

        public static unsafe int OemCmdTemplateIndexWrite(int nPos)
        {
            fixed (byte* buffer1 = gFpTemplate)
            {
                byte* buffer2 = buffer1;
                gLastError = sb_comm_session(true, 0x100f, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0x57c, buffer2, null, 0, null, 0);
            }
            return gLastError;
        }

        /// <summary>
        /// The delete, enrollment and matching commands carry only parameters. Any number they
        /// return comes from the out parameter through sb_comm_session.
        /// </summary>
        public static unsafe int OemCmdDelete(int nPos)
        {
            gLastError = sb_comm_session(false, 0x1010, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdDeleteAll()
        {
            gLastError = sb_comm_session(false, 0x1011, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdEnrollStart(int nPos)
        {
            gLastError = sb_comm_session(false, 0x1012, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdEnrollNth(int nNth)
        {
            gLastError = sb_comm_session(false, 0x1013, Convert.ToUInt16(nNth), Convert.ToUInt32(nNth), 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdEnrollEnd()
        {
            gLastError = sb_comm_session(false, 0x1014, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdImage256Identify()
        {
            gLastError = sb_comm_session(false, 0x1015, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdImage256Verify(int nPos)
        {
            gLastError = sb_comm_session(false, 0x1016, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdEnumEnrollCount()
        {
            gLastError = sb_comm_session(false, 0x1017, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdEnumSearchPos()
        {
            gLastError = sb_comm_session(false, 0x1018, 0, 0, 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdEnumCheckPos(int nPos)
        {
            gLastError = sb_comm_session(false, 0x1019, Convert.ToUInt16(nPos), Convert.ToUInt32(nPos), 0, null, null, 0, null, 0);
            return gLastError;
        }

        /// <summary>
        /// pdwId is preset to 1 and replaced by the out parameter only on a zero result code from a
        /// single poll; only then is true returned. sb_api_enum_w reports this value as a free ID.
        /// </summary>
        public static unsafe bool OemCmdEnumSearchID(uint* pdwId)
        {
            pdwId[0] = 1;
            short num1 = 0;
            uint num2 = 0;
            if (!((SendCommandX(0x101a, 0, 0) != 1) || ((RecExeResultX(&num1, &num2) != 1) || (num1 != 0))))
            {
                pdwId[0] = num2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// nInterval fills the upper 16 bits and nCount the lower 16, so nInterval 100 and nCount 3
        /// give 0x00640003. nCount must stay within 0..0xFFFF and nInterval below 0x8000. Otherwise
        /// the fields overlap, or the sum turns negative and Convert.ToUInt32 throws.
        /// </summary>
        public static unsafe int OemCmdLedOut(int nType, int nCount, int nInterval)
        {
            gLastError = sb_comm_session(false, 0x1022, Convert.ToUInt16(nType), Convert.ToUInt32(((nInterval << 0x10) | nCount)), 0, null, null, 0, null, 0);
            return gLastError;
        }

        public static unsafe int OemCmdBeepOut(int nType)
        {
            gLastError = sb_comm_session(false, 0x1023, Convert.ToUInt16(nType), Convert.ToUInt32(nType), 0, null, null, 0, null, 0);
            return gLastError;
        }

        /// <summary>
        /// Uses 50 attempts.
        /// </summary>
        public static bool sb_api_connect()
        {
            return sb_api_connect(50);
        }

        /// <summary>
        /// Each attempt opens the link, then the command session; if the session fails, the link is
        /// closed before the next try. Every failed attempt is logged with the failing step and
        /// both codes, and num2 keeps its previous value, or -99, when the link fails. Returns
        /// false after retryCount failures, and at once if retryCount is 0 or less.
        /// </summary>
        public static bool sb_api_connect(int retryCount)
        {
            int num1 = -99;
            int num2 = -99;
            string text1 = null;
            for (int num3 = 0; num3 < retryCount; num3++)
            {
                text1 = "OemCommOpen";
                num1 = OemCommOpen();
                if (num1 == 0)
                {
                    text1 = "OemCmdOpen";
                    num2 = OemCmdOpen();
                    if (num2 == 0)
                    {
                        return true;
                    }
                    OemCommClose();
                }
                MiscFunctions.UpdateLogFile(string.Concat(new object[] { "Function:", text1, " i = ", num3, " reader ", m_strIP, " sb_api_connect: commopen = ", num1, " cmdOpen = ", num2 }));
            }
            return false;
        }

        /// <summary>
        /// Closes the command session before the link, the reverse of sb_api_connect.
        /// </summary>
        public static void sb_api_disconnect()
        {
            OemCmdClose();
            OemCommClose();
        }

        /// <summary>
        /// nType picks the extension, default name and filter: 0 for template, 1 for database, 2
        /// for image. bOpenSave true shows an open dialog and false a save dialog. Returns "" on
        /// cancel, and any nType outside 0..2 throws IndexOutOfRangeException.
        /// </summary>
        public static string sb_api_file_name_get(int nType, bool bOpenSave)
        {
            string[] textArray1 = new string[] { "dat", "db", "bmp" };
            string[] textArray2 = new string[] { "0000.dat", "8000db.db", "image.bmp" };
            string[] textArray3 = new string[] { "iEUK100 Template Files (*.dat)|*.dat|All Files (*.*)|*.*||", "iEUK100 Database Files (*.db)|*.db|All Files (*.*)|*.*||", "iEUK100 Image Files (*.bmp)|*.bmp|All Files (*.*)|*.*||" };
            if (!bOpenSave)
            {
                Microsoft.Win32.SaveFileDialog dialog1 = new Microsoft.Win32.SaveFileDialog();
                dialog1.DefaultExt = textArray1[nType];
                dialog1.FileName = textArray2[nType];
                dialog1.Filter = textArray3[nType];
                if (dialog1.ShowDialog().Value)
                {
                    return dialog1.FileName;
                }
            }
            else
            {
                Microsoft.Win32.OpenFileDialog dialog2 = new Microsoft.Win32.OpenFileDialog();
                dialog2.DefaultExt = textArray1[nType];
                dialog2.FileName = textArray2[nType];
                dialog2.Filter = textArray3[nType];
                if (dialog2.ShowDialog().Value)
                {
                    return dialog2.FileName;
                }
            }
            return "";
        }

        /// <summary>
        /// Loads a chosen file into gFpTemplate, accepting only a length of exactly 1404 bytes.
        /// Returns false if the dialog is cancelled.
        /// </summary>
        public static bool sb_api_fp_template_read()
        {
            string text1 = sb_api_file_name_get(0, true);
            if (!(text1 == ""))
            {
                FileStream stream1 = null;
                using (stream1 = File.OpenRead(text1))
                {
                    if (stream1.Length != 0x57c)
                    {
                        // A file of the wrong size is reported and nothing is loaded.
                        new SoldarixException("Invalid template file!", false);
                        return false;
                    }
                    stream1.Read(gFpTemplate, 0, 0x57c);
                    stream1.Close();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// OpenWrite keeps an existing file's length, so SetLength trims any bytes left after the
        /// 1404 written when a longer file is overwritten.
        /// </summary>
        public static bool sb_api_fp_template_write()
        {
            string text1 = sb_api_file_name_get(0, false);
            if (!(text1 == ""))
            {
                FileStream stream1 = null;
                using (stream1 = File.OpenWrite(text1))
                {
                    stream1.Write(gFpTemplate, 0, 0x57c);
                    stream1.SetLength(0x57cL);
                    stream1.Close();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Valid positions are 0..7999. Position 0 prompts for a database file and caches all
        /// 11,232,000 bytes (8000 × 1404) in gFpDB. Every call then copies slot nPos into
        /// gFpTemplate, so reading from 0 upward loads the file once. Slot 2, for example, starts
        /// at byte 2808.
        /// </summary>
        public static bool sb_api_fp_db_read(int nPos)
        {
            if ((nPos >= 0) && (nPos < 0x1f40))
            {
                if (nPos == 0)
                {
                    string text1 = sb_api_file_name_get(1, true);
                    if (text1 == "")
                    {
                        return false;
                    }
                    FileStream stream1 = null;
                    using (stream1 = File.OpenRead(text1))
                    {
                        if (stream1.Length != 0xab6300L)
                        {
                            new SoldarixException("Invalid database file!", false);
                            return false;
                        }
                        stream1.Read(gFpDB, 0, 0xab6300);
                        stream1.Close();
                    }
                }
                Buffer.BlockCopy(gFpDB, 0x57c * nPos, gFpTemplate, 0, 0x57c);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror of sb_api_fp_db_read: each call stores gFpTemplate into slot nPos of gFpDB. Only
        /// the last slot, 7999, prompts for a file and writes the whole buffer, and SetLength trims
        /// a longer existing file.
        /// </summary>
        public static bool sb_api_fp_db_write(int nPos)
        {
            if ((nPos < 0) || (nPos >= 0x1f40))
            {
                return false;
            }
            Buffer.BlockCopy(gFpTemplate, 0, gFpDB, 0x57c * nPos, 0x57c);
            if (nPos == 0x1f3f)
            {
                string text1 = sb_api_file_name_get(1, false);
                if (text1 == "")
                {
                    return false;
                }
                FileStream stream1 = null;
                using (stream1 = File.OpenWrite(text1))
                {
                    stream1.Write(gFpDB, 0, 0xab6300);
                    stream1.SetLength(0xab6300L);
                    stream1.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// The image is fetched before the save dialog, so the transfer happens even if the user
        /// cancels. bmp must be exactly 352 wide and 544 tall. Pixel (x, y) comes from gImgRaw[y *
        /// 352 + x] and is drawn as gray, with equal red, green and blue.
        /// </summary>
        public static bool sb_api_imageraw_get(Bitmap bmp)
        {
            if (OemCmdImageRawGet() != 0)
            {
                return false;
            }
            string text1 = sb_api_file_name_get(2, false);
            if (text1 == "")
            {
                return false;
            }
            if ((bmp.Width != 0x160) || (bmp.Height != 0x220))
            {
                return false;
            }
            for (int num1 = 0; num1 < 0x220; num1++)
            {
                for (int num2 = 0; num2 < 0x160; num2++)
                {
                    int num3 = Convert.ToInt32(gImgRaw[(num1 * 0x160) + num2]);
                    bmp.SetPixel(num2, num1, System.Drawing.Color.FromArgb(num3, num3, num3));
                }
            }
            bmp.Save(text1, ImageFormat.Bmp);
            return true;
        }

        /// <summary>
        /// Fills bmp as sb_api_image256_get_for_draw does, then saves it to a fixed path without
        /// asking.
        /// </summary>
        public static bool sb_api_image256_get(Bitmap bmp)
        {
            if (OemCmdImage256Get() != 0)
            {
                return false;
            }
            string text1 = @"c:\telbenor\1234.bmp";
            if ((bmp.Width != 0x100) || (bmp.Height != 0x100))
            {
                return false;
            }
            for (int num1 = 0; num1 < 0x100; num1++)
            {
                for (int num2 = 0; num2 < 0x100; num2++)
                {
                    int num3 = Convert.ToInt32(gImg256[(num1 * 0x100) + num2]);
                    bmp.SetPixel(num2, num1, System.Drawing.Color.FromArgb(num3, num3, num3));
                }
            }
            bmp.Save(text1);
            return true;
        }

        /// <summary>
        /// Fills gImg256 from a chosen 256 × 256 file or from pBuf and copies the pixels into bmp.
        /// It then uploads them with OemCmdImage256Put and returns true only if that yields 0.
        /// </summary>
        public static unsafe bool sb_api_image256_put(Bitmap bmp, bool bFromFile, byte* pBuf)
        {
            if (bFromFile)
            {
                string text1 = sb_api_file_name_get(2, true);
                if (text1 == "")
                {
                    return false;
                }
                Bitmap bitmap1 = new Bitmap(text1);
                if ((bitmap1.Width != 0x100) || (bitmap1.Height != 0x100))
                {
                    // An image of any other size is reported and nothing is uploaded.
                    new SoldarixException("It is'nt 256x256 image file!", false);
                    bitmap1.Dispose();
                    return false;
                }
                for (int num1 = 0; num1 < 0x100; num1++)
                {
                    for (int num2 = 0; num2 < 0x100; num2++)
                    {
                        // Only the red channel becomes the stored gray value, so the green and
                        // blue of a color image are dropped.
                        System.Drawing.Color color1 = bitmap1.GetPixel(num2, num1);
                        byte num4 = Convert.ToByte(color1.R);
                        gImg256[(num1 * 0x100) + num2] = num4;
                        bmp.SetPixel(num2, num1, color1);
                    }
                }
                bitmap1.Dispose();
            }
            else
            {
                // pBuf must point to at least 65,536 bytes, read row by row. bmp must be at least
                // 256 × 256, or SetPixel throws.
                if (((IntPtr) pBuf) == IntPtr.Zero)
                {
                    return false;
                }
                Bitmap bitmap2 = new Bitmap(0x100, 0x100);
                for (int num5 = 0; num5 < 0x100; num5++)
                {
                    for (int num6 = 0; num6 < 0x100; num6++)
                    {
                        int num3 = Convert.ToInt32(pBuf[0]);
                        pBuf++;
                        gImg256[(num5 * 0x100) + num6] = (byte)num3;
                        System.Drawing.Color color2 = System.Drawing.Color.FromArgb(num3, num3, num3);
                        bitmap2.SetPixel(num6, num5, color2);
                        bmp.SetPixel(num6, num5, color2);
                    }
                }
                bitmap2.Dispose();
            }
            if (OemCmdImage256Put() != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same fetch and row layout as the raw image, at 256 × 256: pixel (x, y) is gImg256[y *
        /// 256 + x]. Nothing is saved.
        /// </summary>
        public static bool sb_api_image256_get_for_draw(Bitmap bmp)
        {
            if (OemCmdImage256Get() != 0)
            {
                return false;
            }
            if ((bmp.Width != 0x100) || (bmp.Height != 0x100))
            {
                return false;
            }
            for (int num1 = 0; num1 < 0x100; num1++)
            {
                for (int num2 = 0; num2 < 0x100; num2++)
                {
                    byte num3 = gImg256[(num1 * 0x100) + num2];
                    int num4 = Convert.ToInt32(num3);
                    bmp.SetPixel(num2, num1, System.Drawing.Color.FromArgb(num4, num4, num4));
                }
            }
            return true;
        }

        /// <summary>
        /// The count is the out parameter of the enroll-count command. An error code is replaced by
        /// 0 and reported as false.
        /// </summary>
        public static unsafe bool sb_api_enroll_count(int* pnCount)
        {
            pnCount[0] = OemCmdEnumEnrollCount();
            if (pnCount[0] < 0)
            {
                pnCount[0] = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A negative code, or 8000 (one past the last slot), is reported as false with the
        /// position set to 7999.
        /// </summary>
        public static unsafe bool sb_api_search_finger(int* pnPosition)
        {
            pnPosition[0] = OemCmdEnumSearchPos();
            if ((pnPosition[0] < 0) || (pnPosition[0] == 0x1f40))
            {
                pnPosition[0] = 0x1f3f;
                return false;
            }
            return true;
        }

        /// <summary>
        /// An error while reading the count is treated as an empty database.
        /// </summary>
        public static bool sb_api_check_db_empty()
        {
            int num1 = OemCmdEnumEnrollCount();
            if (num1 < 0)
            {
                return true;
            }
            return (num1 == 0);
        }

        /// <summary>
        /// True only when OemCmdEnumCheckPos returns 0; every error code counts as not empty.
        /// </summary>
        public static bool sb_api_check_pos_empty(int nPos)
        {
            if (OemCmdEnumCheckPos(nPos) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the ID check fails, when the ID is taken (num4 nonzero), or when the
        /// write fails. Otherwise gFpEnumerate[nPos] is filled with user_id, Valid 1, Manager 0,
        /// FingerNum 1 and Reserved 0, and sent to the device.
        /// </summary>
        public static unsafe bool sb_api_enum_w(int nPos, int user_id)
        {
            int num4;
            if (!OemCmdEnumCheckID((uint) user_id, &num4))
            {
                return false;
            }
            if (num4 != 0)
            {
                uint num1;
                if (!OemCmdEnumSearchID(&num1))
                {
                    return false;
                }
                // A taken ID is reported with the free ID the device offers, and nothing is
                // written.
                new SoldarixException("ID " + user_id + " already taken, ID " + num1 + " is free", false);
                return false;
            }
            // The local entry is changed before the send, so it keeps these values even if
            // OemCmdEnumerateW fails.
            gFpEnumerate[nPos].ID = user_id;
            gFpEnumerate[nPos].Valid = 1;
            gFpEnumerate[nPos].Manager = 0;
            gFpEnumerate[nPos].FingerNum = Convert.ToByte((int) 1);
            gFpEnumerate[nPos].Reserved = 0;
            if (OemCmdEnumerateW(Convert.ToUInt16(nPos)) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Formats the first six bytes as uppercase hex pairs joined by dashes: {0x00, 0x1A, 0x2B,
        /// 0x3C, 0x4D, 0x5E} gives "00-1A-2B-3C-4D-5E".
        /// </summary>
        public static string MacAddr2Str(byte[] byMacAddr)
        {
            string text1 = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", byMacAddr[0], byMacAddr[1], byMacAddr[2], byMacAddr[3], byMacAddr[4], byMacAddr[5]);
            return text1;
        }

        public static bool IsXDigit(char c)
        {
            if (((c < '0') || (c > '9')) && (((c < 'a') || (c > 'f')) && ((c < 'A') || (c > 'F'))))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any non-hex character gives 0. MacAddrFromStr validates every digit before converting.
        /// </summary>
        private static byte ConvertAscToHex(char c)
        {
            if ((c >= '0') && (c <= '9'))
            {
                return (byte) (Convert.ToByte(c) - Convert.ToByte((char) '0'));
            }
            if ((c >= 'a') && (c <= 'f'))
            {
                return (byte) ((Convert.ToByte(c) - Convert.ToByte((char) 'a')) + 10);
            }
            if ((c >= 'A') && (c <= 'F'))
            {
                return (byte) ((Convert.ToByte(c) - Convert.ToByte((char) 'A')) + 10);
            }
            return 0;
        }

        /// <summary>
        /// Expects exactly 17 characters in the form XX-XX-XX-XX-XX-XX, with hex digits in either
        /// case. byMacAddr needs six bytes and is left untouched when validation fails.
        /// </summary>
        public static bool MacAddrFromStr(string szMacAddr, byte[] byMacAddr)
        {
            int num1;
            string text1 = szMacAddr;
            if (text1.Length != 0x11)
            {
                return false;
            }
            // The added dash gives the last pair a separator at index 17, so it passes the same
            // check as the others.
            text1 = text1 + "-";
            char[] chArray1 = text1.ToCharArray();
            for (num1 = 0; num1 < 6; num1++)
            {
                if (!(IsXDigit(chArray1[num1 * 3]) && IsXDigit(chArray1[(num1 * 3) + 1])))
                {
                    return false;
                }
                if (chArray1[(num1 * 3) + 2] != '-')
                {
                    return false;
                }
            }
            num1 = 0;
            while (num1 < 6)
            {
                byte num2 = ConvertAscToHex(chArray1[num1 * 3]);
                byte num3 = ConvertAscToHex(chArray1[(num1 * 3) + 1]);
                // High digit times 16 plus low digit, so "0A" gives 0 * 16 + 10 = 10.
                byMacAddr[num1] = (byte) ((num2 * 0x10) + num3);
                num1++;
            }
            return true;
        }

        /// <summary>
        /// Counts days from year 0, with January 1 of year 0 as day 1; every year divisible by 4,
        /// year 0 included, is a leap year. ((nYear - 1) / 4) + 1 counts the leap years 0, 4, …
        /// below nYear. Year 24, March 1 gives 8760 + 6 + 59 + 1 (leap day already passed) + 1 =
        /// 8827.
        /// </summary>
        public static int RtcYMD2Days(int nYear, int nMonth, int nDay)
        {
            int num3;
            int num1 = 0;
            if (nYear > 0)
            {
                num1 = (nYear * 0x16d) + (((nYear - 1) / 4) + 1);
            }
            for (num3 = 1; num3 < nMonth; num3++)
            {
                num1 += rtcDaysPerMonth[num3 - 1];
            }
            if (((nYear % 4) == 0) && (nMonth > 2))
            {
                num1++;
            }
            return (num1 + nDay);
        }

        /// <summary>
        /// Inverse of RtcYMD2Days: strips whole years, then whole months, leaving the 1-based day.
        /// 367 gives year 1, month 1, day 1 after the 366 days of year 0. An nDays of 0 or less
        /// leaves year 0, month 1 and day nDays.
        /// </summary>
        public static unsafe void RtcDays2YMD(int nDays, int* pnYear, int* pnMonth, int* pnDay)
        {
            int num1;
            pnYear[0] = 0;
            pnMonth[0] = 1;
            while (true)
            {
                num1 = 0x16d;
                if ((pnYear[0] % 4) == 0)
                {
                    num1++;
                }
                if (nDays <= num1)
                {
                    break;
                }
                nDays -= num1;
                pnYear[0]++;
            }
            while (true)
            {
                num1 = rtcDaysPerMonth[pnMonth[0] - 1];
                if ((pnMonth[0] == 2) && ((pnYear[0] % 4) == 0))
                {
                    num1++;
                }
                if (nDays <= num1)
                {
                    break;
                }
                nDays -= num1;
                pnMonth[0]++;
            }
            pnDay[0] = nDays;
        }

        /// <summary>
        /// dwSeconds counts from the start of day 1. For 90061, the remainder 3661 gives 01:01:01,
        /// and 90061 / 3600 / 24 + 1 = 2 gives year 0, January 2.
        /// </summary>
        public static unsafe void RtcSeconds2YMDHMS(uint dwSeconds, int* pnYear, int* pnMonth, int* pnDay, int* pnHour, int* pnMinute, int* pnSecond)
        {
            uint num1 = dwSeconds % 0x15180;
            pnHour[0] = (int) (num1 / 0xe10);
            num1 %= 0xe10;
            pnMinute[0] = (int) (num1 / 60);
            pnSecond[0] = (int) (num1 % 60);
            RtcDays2YMD(Convert.ToInt32((uint) ((dwSeconds / 0xe10) / 0x18)) + 1, pnYear, pnMonth, pnDay);
        }

        /// <summary>
        /// Gives a value from 1 to 7: day number 1 gives 7 and day 2 gives 1.
        /// </summary>
        public static int RtcGetWeekDay(int nYear, int nMonth, int nDay)
        {
            return (((RtcYMD2Days(nYear, nMonth, nDay) + 5) % 7) + 1);
        }

        /// <summary>
        /// nMonth must be 1..12, otherwise the table lookup throws.
        /// </summary>
        public static int RtcGetDaysForMonth(int nYear, int nMonth)
        {
            int num1 = rtcDaysPerMonth[nMonth - 1];
            if ((nMonth == 2) && ((nYear % 4) == 0))
            {
                num1++;
            }
            return num1;
        }

        /// <summary>
        /// Reverses RtcSeconds2YMDHMS for the local clock: (day number - 1) × 86400 plus the time
        /// of day. Only the last two digits of the year are kept, so the count restarts each
        /// century. The largest value, at the end of year 99, is about 3.16 billion and fits in a
        /// uint.
        /// </summary>
        public static uint RtcGetSecondsForWindows()
        {
            DateTime time1 = DateTime.Now;
            int num1 = time1.Year % 100;
            int num2 = time1.Month;
            int num3 = time1.Day;
            int num4 = time1.Hour;
            int num5 = time1.Minute;
            int num6 = time1.Second;
            uint num7 = (uint) ((RtcYMD2Days(num1, num2, num3) - 1) * 0x18 * 0xe10);
            num7 += (uint) (num4 * 0xe10);
            num7 += (uint) (num5 * 60);
            return (num7 + ((uint) num6));
        }


        /// <summary>
        /// Allocates each buffer at its transfer size: 8000 table entries, a 1404-byte template, an
        /// 11,232,000-byte database, 191,488 bytes for the 352 × 544 image and 65,536 bytes for the
        /// 256 × 256 image.
        /// </summary>
        static COMM()
        {
            m_dwPwd = 0;
            m_nEnrollCount = 0;
            m_nPosition = 0;
            gFpEnumerate = new FP_ENUMERATE[0x1f40];
            gFpTemplate = new byte[0x57c];
            gFpDB = new byte[0xab6300];
            gImgRaw = new byte[0x2ec00];
            gImg256 = new byte[0x10000];
            rtcDaysPerMonth = new int[] { 0x1f, 0x1c, 0x1f, 30, 0x1f, 30, 0x1f, 0x1f, 30, 0x1f, 30, 0x1f };
        }
    }
}
