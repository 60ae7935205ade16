using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Utilz
{
    /// <summary>
    /// This machine's own IP address, read from its network interfaces.
    /// </summary>
    public static class MyIP
    {
        /// <summary>
        /// The first IPv4 address of an interface that is up (not loopback), the loopback address if there is none
        /// </summary>
        public static string IP()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                {
                    foreach (UnicastIPAddressInformation ua in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (ua.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ua.Address))
                            return ua.Address.ToString();
                    }
                }
            }
            catch (NetworkInformationException)
            {
                //No interface info
            }
            return IPAddress.Loopback.ToString();
        }
    }
}
