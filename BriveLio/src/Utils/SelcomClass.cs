/*
 * Holds the numeric codes and sizes for a fingerprint device's communication layer as constants,
 * together with FP_ENUMERATE, a fixed-size record for one enumerated user entry. The groups stand
 * apart: session, FP_ and SBPCERR_ result codes, image and template sizes, capture timeouts, LED
 * and beep selectors, flash sizes, and 16-bit command identifiers.
 */
using System;


namespace BriveLio.Utils
{
    internal static class Constants
    {
        /// <summary>
        /// Session codes use 0 for success and negative values for send and receive failures.
        /// </summary>
        public const int SB_COMM_SESSION_OK = 0;
        public const int SB_COMM_SESSION_SEND_ERROR = -101;
        public const int SB_COMM_SESSION_RECV_ERROR = -102;

        /// <summary>
        /// FP_ codes are 0 on success and negative on failure, counting down from -1 to -13, then
        /// -20, plus -100 and -103 for opening communication.
        /// </summary>
        public const int FP_ERR_CANT_OPEN_COMM = (-100);
        public const int FP_ERR_CANT_OPEN_COMM_BUSY = (-103);
        public const int FP_ERR_SUCCESS = 0;
        public const int FP_ERR_FAIL = (-1);
        public const int FP_ERR_NOT_PRESSED = (-2);
        public const int FP_ERR_CAP_TIMEOUT = (-3);
        public const int FP_ERR_IDENTIFY = (-4);
        public const int FP_ERR_VERIFY = (-5);
        public const int FP_ERR_INDEX = (-6);
        public const int FP_ERR_NTH_ERR = (-7);
        public const int FP_ERR_BAD_FINGER = (-8);
        public const int FP_ERR_MERGE = (-9);
        public const int FP_ERR_DOUBLED = (-10);
        public const int FP_ERR_ENROLLED_POS = (-11);
        public const int FP_ERR_NOT_ENROLLED_POS = (-12);
        public const int FP_DEV_ERR = (-13);
        public const int FP_ERR_SPOOF = (-20);

        /// <summary>
        /// FP_INVALID has the value 0, the same as FP_ERR_SUCCESS and SB_COMM_SESSION_OK, so which
        /// meaning applies depends on where the value came from.
        /// </summary>
        public const int FP_INVALID = 0;
        public const int FP_MAX_USERS = 8000;

        public const int FP_TEMPLATE_SIZE = 1404;
        /// <summary>
        /// Equals the byte size of FP_ENUMERATE: 4 for the Int32 plus 1 for each of its four byte
        /// fields.
        /// </summary>
        public const int FP_ENUMERATE_SIZE = 8;

        public const int VENUS_IMG_CX = 352;
        public const int VENUS_IMG_CY = 544;
        /// <summary>
        /// Computed from the dimensions: 352 × 544 = 191,488, halved to 95,744.
        /// </summary>
        public const int VENUS_OEM_IMAGERAW_SIZE = (VENUS_IMG_CX * VENUS_IMG_CY / 2);
        /// <summary>
        /// A 256 by 256 image, which is 65,536.
        /// </summary>
        public const int VENUS_OEM_IMAGE256_SIZE = (256 * 256);

        public const int SB_API_FILE_NAME_GET_TEMPLATE = 0;
        public const int SB_API_FILE_NAME_GET_FPDB = 1;
        public const int SB_API_FILE_NAME_GET_BMP = 2;

        /// <summary>
        /// Unlike the FP_ codes, SBPCERR_ failures are positive, numbered 1 to 8, with 0 for
        /// success.
        /// </summary>
        public const int SBPCERR_SUCCESS = 0;
        public const int SBPCERR_COM_CREATE = 1;
        public const int SBPCERR_COM_SETINFO = 2;
        public const int SBPCERR_SOCK_CREATE = 3;
        public const int SBPCERR_SOCK_SETOPTION = 4;
        public const int SBPCERR_SOCK_CONNECT = 5;
        public const int SBPCERR_SOCK_RECONNECT = 6;
        public const int SBPCERR_SOCK_INVALID_PASS = 7;
        public const int SBPCERR_SOCK_CONNECT_BUSY = 8;

        public const int CAP_TIMEOUT_ING = 0;
        public const int CAP_TIMEOUT_ONCE = 7000;

        /// <summary>
        /// The LED and beep selectors are small indexes starting at 0.
        /// </summary>
        public const int LED_GREEN = 0;
        public const int LED_RED = 1;

        public const int BEEP_ALARM = 0;
        public const int BEEP_OK = 1;
        public const int BEEP_ERROR = 2;

        /// <summary>
        /// Computed at compile time as uint: 16 × 1024 = 16,384 per sector.
        /// </summary>
        public const uint FLASH_SECTOR_SIZE = (16 * 1024);
        /// <summary>
        /// Eighty sectors: 16,384 × 80 = 1,310,720.
        /// </summary>
        public const uint ROM_IMAGE_SIZE = (FLASH_SECTOR_SIZE * 80);

        #region CMD SET
        /// <summary>
        /// Command identifiers fall into three ranges by high byte: 0x00 for the two internal
        /// checks, 0x10 for the consecutive commands 0x1001 to 0x1025, and 0x20 for 0x2001 to
        /// 0x200B.
        /// </summary>
        public const ushort CMD_INTERNAL_CHECK_LIVE = 0x0051;
        public const ushort CMD_INTERNAL_CHECK_PWD = 0x0052;

        public const ushort OEM_CMD_OPEN = 0x1001;
        public const ushort OEM_CMD_CLOSE = 0x1002;
        public const ushort OEM_CMD_ENUMERATE = 0x1003;
        public const ushort OEM_CMD_ENUMERATE_READ_USERINFO = 0x1004;
        public const ushort OEM_CMD_ENUMERATE_WRITE_USERINFO = 0x1005;
        public const ushort OEM_CMD_CAPTUREIMG = 0x1006;
        public const ushort OEM_CMD_ISFINGER = 0x1007;
        public const ushort OEM_CMD_IMAGERAW_GET = 0x1008;
        public const ushort OEM_CMD_IMAGE256_GET = 0x1009;
        public const ushort OEM_CMD_IMAGE256_PUT = 0x100A;
        public const ushort OEM_CMD_TEMPLATE_ENROLL = 0x100B;
        public const ushort OEM_CMD_TEMPLATE_IDENTIFY = 0x100C;
        public const ushort OEM_CMD_TEMPLATE_VERIFY = 0x100D;
        public const ushort OEM_CMD_TEMPLATE_INDEX_READ = 0x100E;
        public const ushort OEM_CMD_TEMPLATE_INDEX_WRITE = 0x100F;
        public const ushort OEM_CMD_DELETE = 0x1010;
        public const ushort OEM_CMD_DELETEALL = 0x1011;
        public const ushort OEM_CMD_ENROLL_START = 0x1012;
        public const ushort OEM_CMD_ENROLL_NTH = 0x1013;
        public const ushort OEM_CMD_ENROLL_END = 0x1014;
        public const ushort OEM_CMD_IMAGE256_IDENTIFY = 0x1015;
        public const ushort OEM_CMD_IMAGE256_VERIFY = 0x1016;
        public const ushort OEM_CMD_ENUM_ENROLL_COUNT = 0x1017;
        public const ushort OEM_CMD_ENUM_SEARCH_POS = 0x1018;
        public const ushort OEM_CMD_ENUM_CHECK_POS = 0x1019;
        public const ushort OEM_CMD_ENUM_SEARCH_ID = 0x101A;
        public const ushort OEM_CMD_ENUM_CHECK_ID = 0x101B;
        public const ushort OEM_CMD_LOG_GET_COUNT = 0x101C;
        public const ushort OEM_CMD_LOG_GET = 0x101D;
        public const ushort OEM_CMD_LOG_GET_ALL = 0x101E;
        public const ushort OEM_CMD_LOG_DELETE_ALL = 0x101F;
        public const ushort OEM_CMD_POLLING_MODE = 0x1020;
        public const ushort OEM_CMD_HEATER_SET = 0x1021;
        public const ushort OEM_CMD_LED_OUT = 0x1022;
        public const ushort OEM_CMD_BEEP_OUT = 0x1023;
        public const ushort OEM_CMD_TRIGGER = 0x1024;
        public const ushort OEM_CMD_LAST_SPOOF = 0x1025;

        /// <summary>
        /// The 0x20 range covers restart, firmware upgrade, settings, MAC and device time, followed
        /// by the all-load and all-save commands from 0x2008.
        /// </summary>
        public const ushort OEM_CMD_RESTART = 0x2001;
        public const ushort OEM_CMD_FW_UPGRADE = 0x2002;
        public const ushort OEM_CMD_SETTINGS_GET = 0x2003;
        public const ushort OEM_CMD_SETTINGS_SET = 0x2004;
        public const ushort OEM_CMD_MAC_SET = 0x2005;
        public const ushort OEM_CMD_DEVICE_TIME_GET = 0x2006;
        public const ushort OEM_CMD_DEVICE_TIME_SET = 0x2007;

        public const ushort OEM_CMD_ALL_LOAD_ENROLL = 0x2008;
        public const ushort OEM_CMD_ALL_SAVE_ENROLL = 0x2009;
        public const ushort OEM_CMD_ALL_LOAD_LOG = 0x200A;
        public const ushort OEM_CMD_ALL_SAVE_LOG = 0x200B;
        #endregion
    }

    /// <summary>
    /// Sequential layout is the default for C# structs, so the fields stay in declaration order;
    /// with the Int32 first, the four bytes follow it with no padding.
    /// </summary>
    public struct FP_ENUMERATE
    {
        public Int32 ID;			// User ID(PIN) - For 1:1 Auth Mode
        public byte Valid;			// 1:Valid, 0:Invalid
        public byte Manager;		// 3:Admin,	2:Enroll,	1:Verify
        public byte FingerNum;	// 0-9			// User's finger index - For 1:1 Auth Mode
        public byte Reserved;		// Reserved Field
    }
}
