using System;
using System.Net.NetworkInformation;

namespace BriveLio.Utils
{
    public static class DeviceStatus
    {
        /// <summary>
        /// An ICMP ping of the trimmed address; false on any failure.
        /// </summary>
        public static bool Ping(string ip)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(ip.Trim()).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
