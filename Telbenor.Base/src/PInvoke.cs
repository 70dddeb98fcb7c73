using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    /// <summary>
    /// Managed forms of the two native calls the library was written against, so it runs on Mono
    /// as well as on Windows.
    /// </summary>
    public static class PInvoke
    {
        /// <summary>
        /// Copies count bytes from src to dest.
        /// </summary>
        public static void CopyMemory(IntPtr dest, IntPtr src, uint count)
        {
            byte[] buffer = new byte[count];
            Marshal.Copy(src, buffer, 0, (int)count);
            Marshal.Copy(buffer, 0, dest, (int)count);
        }

        /// <summary>
        /// The dotted IPv4 address in network byte order, or 0xFFFFFFFF (INADDR_NONE) for a bad one.
        /// </summary>
        public static uint inet_addr(string cp)
        {
            IPAddress address;
            if (cp == null || !IPAddress.TryParse(cp, out address) ||
                address.AddressFamily != AddressFamily.InterNetwork)
            {
                return 0xFFFFFFFF;
            }
            byte[] b = address.GetAddressBytes();
            return (uint)(b[0] | (b[1] << 8) | (b[2] << 16) | (b[3] << 24));
        }
    }
}
