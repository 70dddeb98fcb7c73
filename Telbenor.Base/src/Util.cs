/*
 * Helpers for MAC and IPv4 address text, zero-terminated single-byte strings, and a calendar
 * counted in days and seconds. The RTC methods count from day 1, which is January 1 of year 0, and
 * treat each year divisible by 4 as a leap year. RtcGetSecondsForWindows turns the local clock
 * into the seconds count that Commands.DeviceTimeSet sends, and RtcSeconds2YMDHMS splits such a
 * count back into date and time through RtcDays2YMD.
 */
using System;

namespace Telbenor.Base
{
    public static class Util
    {
        /// <summary>
        /// Accepts only uppercase hex digits, so MacAddrFromStr uppercases its input first.
        /// </summary>
        internal static bool isxdigit(char c)
        {
            return ('0' <= c && c <= '9') || ('A' <= c && c <= 'F');
        }
        /// <summary>
        /// Assumes a valid uppercase digit; 'B' gives 11.
        /// </summary>
        internal static int xdigit2i(char c)
        {
            if ('0' <= c && c <= '9') return c - '0';
            else return c - 'A' + 0x0A;
        }

        /// <summary>
        /// Formats the first six bytes as two uppercase hex digits each, joined by hyphens; an
        /// array with fewer than six bytes throws.
        /// </summary>
        public static string MacAddr2Str(byte[] byMacAddr)
        {
            return String.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                byMacAddr[0], byMacAddr[1], byMacAddr[2],
                byMacAddr[3], byMacAddr[4], byMacAddr[5]);
        }

        /// <summary>
        /// Needs exactly 17 characters. A trailing hyphen is appended so that each of the six
        /// groups can be checked as digit, digit, hyphen at offset i*3; any other layout returns
        /// null.
        /// </summary>
        public static byte[] MacAddrFromStr(string szMacAddr)
        {
            if (szMacAddr.Length != 17) return null;

            string str = szMacAddr+"-";
            str = str.ToUpper();
            int i;
            for (i = 0; i < 6; i++)
            {
                if (!isxdigit(str[i * 3 + 0]) ||
                    !isxdigit(str[i * 3 + 1]) ||
                    str[i * 3 + 2] != '-')
                {
                    return null;
                }
            }

            byte[] ret = new byte[6];
            for (i = 0; i < 6; i++)
            {
                ret[i] = (byte)(xdigit2i(str[i * 3 + 0]) * 16 +
                                xdigit2i(str[i * 3 + 1]));
            }
            return ret;
        }

        /// <summary>
        /// Prints the highest byte first, the order that IpAddrFromStr produces.
        /// </summary>
        public static string IpAddr2Str(UInt32 ip)
        {
            return String.Format("{0}.{1}.{2}.{3}",
                (ip >> 24) & 0xFF, (ip >> 16) & 0xFF,
                (ip >> 8) & 0xFF, ip & 0xFF);
        }

        /// <summary>
        /// inet_addr gives network byte order, and the shifts reverse the four bytes so that, on a
        /// little-endian host, the first octet ends up in the top byte as IpAddr2Str expects.
        /// </summary>
        public static UInt32 IpAddrFromStr(string ip)
        {
            UInt32 dwIP = PInvoke.inet_addr(ip);
            return ((dwIP >> 24) & 0xFF) +
                (((dwIP >> 16) & 0xFF) << 8) +
                (((dwIP >> 8) & 0xFF) << 16) +
                ((dwIP & 0xFF) << 24);
        }

        /// <summary>
        /// Stops at the first zero byte and turns each byte into the char with the same code.
        /// </summary>
        public static string StringFromByteArray(byte[] data)
        {
            string str = "";
            foreach( byte b in data )
            {
                if (b == 0) break;
                str = str + (char)b;
            }
            return str;
        }
        /// <summary>
        /// Zeroes data first and then stores the low byte of each char; longer text is cut at
        /// data.Length and shorter text leaves zero padding.
        /// </summary>
        public static void StringToByteArray(string s, byte[] data)
        {
            Array.Clear(data, 0, data.Length);

            int i = 0;
            foreach( char c in s )
            {
                data[i++] = (byte)c;
                if (i == data.Length) return;
            }
        }

        #region RTC
        /// <summary>
        /// February has 28 days here, and the leap day is added separately wherever year % 4 == 0.
        /// </summary>
        static int[] rtcDaysPerMonth = { 31,28,31,30,31,30,31,31,30,31,30,31 };

        /// <summary>
        /// Counts 365 days per whole year plus one leap day per earlier year divisible by 4, then
        /// adds the whole months and the day. For year 1, March 1: 365 + 0 + 1 gives 366, the
        /// months add 31 + 28, and the day adds 1, for 426.
        /// </summary>
        public static int RtcYMD2Days(int nYear, int nMonth, int nDay)
        {
            int d = 0;
            if (nYear > 0)
                d = nYear * 365 + (nYear - 1) / 4 + 1;
            for( int i = 1; i < nMonth; i++ )
                d += rtcDaysPerMonth[i-1];
            if( nYear % 4 == 0 )
            {
                if( nMonth > 2)
                    d++;
            }
            d += nDay;
            return d;
        }

        /// <summary>
        /// Inverse of RtcYMD2Days for day numbers from 1: whole years are subtracted, then whole
        /// months, leaving a 1-based day. For 426: year 0 takes 366, leaving 60 in year 1; January
        /// takes 31 and February 28, leaving day 1 of month 3.
        /// </summary>
        public static void RtcDays2YMD(int nDays, out int nYear, out int nMonth, out int nDay)
        {
            nYear = 0;
            nMonth = 1;
            while( true )
            {
                int inc = 365;
                if (nYear % 4 == 0) inc++;
                if (nDays <= inc) break;
                nDays -= inc;
                nYear++;
            }
            while (true)
            {
                int inc = rtcDaysPerMonth[nMonth - 1];
                if (nMonth == 2 && nYear % 4 == 0) inc++;
                if (nDays <= inc) break;
                nDays -= inc;
                nMonth++;
            }
            nDay = nDays;
        }

        /// <summary>
        /// The remainder within a day gives the clock time, and the whole days plus 1 give the day
        /// number. For 90061 seconds, 3661 remain, which is 01:01:01, and day 2 is January 2 of
        /// year 0.
        /// </summary>
        public static void RtcSeconds2YMDHMS(UInt32 dwSeconds, out int nYear, out int nMonth, out int nDay,
            out int nHour, out int nMinute, out int nSecond)
        {
            int m = (int)(dwSeconds % 86400);
            nHour = m / 3600;
            m %= 3600;
            nMinute = m / 60;
            nSecond = m % 60;

            RtcDays2YMD((int)(dwSeconds / 3600 / 24) + 1, out nYear, out nMonth, out nDay);
        }

        /// <summary>
        /// Shifts the day count by 5 and maps it into the range 1 to 7; day 1 gives 7.
        /// </summary>
        public static int RtcGetWeekDay(int nYear, int nMonth, int nDay)
        {
            return (RtcYMD2Days(nYear, nMonth, nDay) + 5) % 7 + 1;
        }

        public static int RtcGetDaysForMonth(int nYear, int nMonth)
        {
            int d = rtcDaysPerMonth[nMonth-1];
            if( nMonth == 2 && nYear % 4 == 0)
                d++;
            return d;
        }

        /// <summary>
        /// Takes the local year modulo 100 and subtracts 1 from the day number, so January 1 of
        /// year 0 starts at second 0, matching what RtcSeconds2YMDHMS reads back.
        /// </summary>
        public static UInt32 RtcGetSecondsForWindows()
        {
            DateTime dtNow = DateTime.Now;

            int nYear = dtNow.Year % 100;
            int nMonth = dtNow.Month;
            int nDay = dtNow.Day;
            int nHour = dtNow.Hour;
            int nMinute = dtNow.Minute;	
            int nSecond = dtNow.Second;	

            int dwTimeStand = (RtcYMD2Days( nYear, nMonth, nDay ) - 1) * 24 * 3600;
            dwTimeStand += (nHour * 3600);
            dwTimeStand += (nMinute * 60);
            dwTimeStand += nSecond;
            return (UInt32)dwTimeStand;
        }
        #endregion
    }
}
