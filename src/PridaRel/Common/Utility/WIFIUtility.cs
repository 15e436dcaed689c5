/*
 * Reads Wi-Fi information through the NativeWifi wrapper around the Windows WLAN API. One method
 * gives the profile name and access-point MAC of the current connection. The other lists every
 * visible access point as a (BSSID, SSID) pair. MAC addresses are turned into uppercase hex
 * without separators and SSIDs are decoded as ASCII.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PridaRel.Common.Utility
{
    public class WIFIUtility
    {
        /// <summary>
        /// Returns true only when an access-point MAC was found; any exception leaves both outputs
        /// empty and returns false. Only the first interface whose state reads connected is
        /// examined.
        /// </summary>
        public static bool TryGetConnectedWifi(out string ssid_WIFIName, out string bssid_WIFIMAC)
        {
            ssid_WIFIName = string.Empty;
            bssid_WIFIMAC = string.Empty;

            try
            {
                NativeWifi.WlanClient client = new NativeWifi.WlanClient();
                foreach (NativeWifi.WlanClient.WlanInterface wlanIface in client.Interfaces)
                {
                    if (wlanIface.InterfaceState == NativeWifi.Wlan.WlanInterfaceState.Connected
                        && wlanIface.CurrentConnection.isState == NativeWifi.Wlan.WlanInterfaceState.Connected)
                    {
                        var wifis = wlanIface.GetAvailableNetworkList(0);
                        foreach (var wifi in wifis)
                        {
                            // The flags must equal exactly Connected|HasProfile; an entry with any
                            // further flag set fails this comparison.
                            if (wifi.profileName == wlanIface.CurrentConnection.profileName
                                && wifi.flags == (NativeWifi.Wlan.WlanAvailableNetworkFlags.Connected | NativeWifi.Wlan.WlanAvailableNetworkFlags.HasProfile))
                            {
                                // The name returned is the profile name, not the raw SSID bytes.
                                ssid_WIFIName = wlanIface.CurrentConnection.profileName;//获取当前连接的wi-fi名称          
                                bssid_WIFIMAC = ApMac(wlanIface.CurrentConnection.wlanAssociationAttributes.dot11Bssid);//获取当前连接的wi-fi热点的MAC地址          
                                break;
                            }
                        }
                        // Stops after the first connected interface, whether or not a matching
                        // network was found.
                        break;
                    }
                }                   
            }
            catch
            {
            }

            return !string.IsNullOrEmpty(bssid_WIFIMAC);
        }

        /// <summary>
        /// Unlike TryGetConnectedWifi, exceptions are not caught here. There is one entry per
        /// access point, so a network served by several access points appears several times.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetWIFIList()
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            NativeWifi.WlanClient client = new NativeWifi.WlanClient();
            foreach (NativeWifi.WlanClient.WlanInterface wlanIface in client.Interfaces)
            {
                NativeWifi.Wlan.WlanBssEntry[] wlanBssEntries = wlanIface.GetNetworkBssList();
                foreach (NativeWifi.Wlan.WlanBssEntry item in wlanBssEntries)
                {
                    string ssid = SsidToString(item.dot11Ssid);
                    string bssid = ApMac(item.dot11Bssid);
                    result.Add(new KeyValuePair<string, string>(bssid, ssid));
                }
            }

            return result;
        }

        /// <summary>        
        /// 将这个特殊构造转换为字符串，由于这里是按照ASCII转换的，所以如果name是中文则会出现乱码的情况        
        /// </summary>        
        private static string SsidToString(NativeWifi.Wlan.Dot11Ssid ssid)
        {
            // SSIDLength limits decoding to the used part of the SSID buffer.
            return System.Text.Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }

        /// <summary>        
        /// 将接入点的mac地址byte数组转换为string类型        
        /// </summary>        
        private static string ApMac(byte[] macAddr)
        {
            string result = "";
            for (int i = 0; i < macAddr.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so bytes 0x0A, 0x1B give "0A1B" and
                // a 6-byte address gives 12 characters.
                result += macAddr[i].ToString("x2").PadLeft(2, '0').ToUpper();
            }
            return result;
        }
    }
}
