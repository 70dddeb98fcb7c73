/*
 * Checks the Util conversions for MAC and IP addresses, the reader clock's day counting, and
 * fixed-size byte buffers holding strings.
 */
using Telbenor.Base;
using Xunit;

namespace TelbenorBase.Tests
{
    public class UtilTests
    {
        [Fact]
        public void MacAddress_RoundTrips_AndRefusesMalformed()
        {
            // Hex digits parse in either case and print in upper case. Only dash separators and
            // hex digits are accepted; anything else gives null.
            byte[] mac = Util.MacAddrFromStr("0a-1B-2c-3D-4e-FF");
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0x2C, 0x3D, 0x4E, 0xFF }, mac);
            Assert.Equal("0A-1B-2C-3D-4E-FF", Util.MacAddr2Str(mac));
            Assert.Null(Util.MacAddrFromStr("0A:1B:2C:3D:4E:FF"));
            Assert.Null(Util.MacAddrFromStr("0G-1B-2C-3D-4E-FF"));
        }

        [Fact]
        public void IpAddress_RoundTrips_AndBadAddressIsAllOnes()
        {
            // The first octet lands in the top byte, and text that is not an address yields
            // 0xFFFFFFFF.
            Assert.Equal(0xC0A80A05u, Util.IpAddrFromStr("192.168.10.5"));
            Assert.Equal("192.168.10.5", Util.IpAddr2Str(0xC0A80A05u));
            Assert.Equal(0xFFFFFFFFu, Util.IpAddrFromStr("not.an.ip"));
        }

        [Fact]
        public void Rtc_DaysCountFromYearZero()
        {
            Assert.Equal(367, Util.RtcYMD2Days(1, 1, 1));
            int y, m, d;
            Util.RtcDays2YMD(Util.RtcYMD2Days(24, 3, 1), out y, out m, out d);
            Assert.Equal(new[] { 24, 3, 1 }, new[] { y, m, d });
            Assert.Equal(29, Util.RtcGetDaysForMonth(24, 2));
        }

        [Fact]
        public void Strings_StopAtZeroAndTruncate()
        {
            byte[] buffer = new byte[4];
            Util.StringToByteArray("ABCDEF", buffer);
            Assert.Equal("ABCD", Util.StringFromByteArray(buffer));
            // Reading stops at a zero byte, so this shorter write must leave a zero after "AB".
            // Otherwise the "CD" left over from the first write would show.
            Util.StringToByteArray("AB", buffer);
            Assert.Equal("AB", Util.StringFromByteArray(buffer));
        }
    }
}
