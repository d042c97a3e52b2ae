/*
 * Returns the physical address of the fastest network interface as hex digits without separators,
 * or an empty string if none qualifies.
 */
using System.Net.NetworkInformation;

namespace Pridemex.NewFramework
{
    public static class NetworkHelper
    {
        /// <summary>
        /// 取得 Mac Address
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress()
        {
            string result = string.Empty;
            var networks = NetworkInterface.GetAllNetworkInterfaces();
            long speed = -1;
            foreach (var item in networks)
            {
                string mac = item.GetPhysicalAddress().ToString();
                // Needs at least 12 hex digits, six bytes; the strict comparison keeps the first
                // interface when speeds tie.
                if (item.Speed > speed && !string.IsNullOrEmpty(mac) && mac.Length >= 12)
                {
                    speed = item.Speed;
                    result = mac;
                }
            }
            return result;
        }
    }
}
