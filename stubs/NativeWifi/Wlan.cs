// Stands for the Wlan declarations of the Managed Wifi API (NativeWifi): the states, flags and
// records of the Windows WLAN API that WlanClient hands out.
namespace NativeWifi
{
    public static class Wlan
    {
        public enum WlanInterfaceState
        {
            NotReady = 0,
            Connected = 1,
            AdHocNetworkFormed = 2,
            Disconnecting = 3,
            Disconnected = 4,
            Associating = 5,
            Discovering = 6,
            Authenticating = 7
        }

        [System.Flags]
        public enum WlanAvailableNetworkFlags
        {
            Connected = 0x00000001,
            HasProfile = 0x00000002
        }

        [System.Flags]
        public enum WlanGetAvailableNetworkFlags
        {
            IncludeAllAdhocProfiles = 0x00000001,
            IncludeAllManualHiddenProfiles = 0x00000002
        }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAssociationAttributes
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
        }

        public struct WlanConnectionAttributes
        {
            public WlanInterfaceState isState;
            public string profileName;
            public WlanAssociationAttributes wlanAssociationAttributes;
        }

        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public WlanAvailableNetworkFlags flags;
        }

        public struct WlanBssEntry
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
        }
    }
}
