// Stand-in of the NativeWifi managed Wi-Fi API (namespace NativeWifi; not the maker's code): this
// machine has no wireless interfaces, so WlanClient.Interfaces is an empty array and an
// interface's network list is empty.
using System;

namespace NativeWifi
{
    public static class Wlan
    {
        [Flags]
        public enum WlanGetAvailableNetworkFlags
        {
            IncludeAllAdhocProfiles = 1,
            IncludeAllManualHiddenProfiles = 2,
        }

        [Flags]
        public enum WlanAvailableNetworkFlags
        {
            Connected = 1,
            HasProfile = 2,
        }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public bool networkConnectable;
            public uint wlanSignalQuality;
            public WlanAvailableNetworkFlags flags;
        }
    }

    public class WlanClient
    {
        public class WlanInterface
        {
            internal WlanInterface() { }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                return new Wlan.WlanAvailableNetwork[0];
            }
        }

        public WlanInterface[] Interfaces { get { return new WlanInterface[0]; } }
    }
}
