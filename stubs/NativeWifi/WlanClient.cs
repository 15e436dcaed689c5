// Stands for WlanClient of the Managed Wifi API (NativeWifi, over the Windows WLAN API): the
// wireless adapters of this machine. A plain stand-in: it finds no wireless adapter.
namespace NativeWifi
{
    public class WlanClient
    {
        /// <summary>
        /// 无线网卡
        /// </summary>
        public class WlanInterface
        {
            public Wlan.WlanInterfaceState InterfaceState;
            public Wlan.WlanConnectionAttributes CurrentConnection;

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                return new Wlan.WlanAvailableNetwork[0];
            }

            public Wlan.WlanBssEntry[] GetNetworkBssList()
            {
                return new Wlan.WlanBssEntry[0];
            }
        }

        public WlanInterface[] Interfaces
        {
            get { return new WlanInterface[0]; }
        }
    }
}
