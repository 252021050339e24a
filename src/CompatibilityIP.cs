/*
 * Chooses the host string and socket address family used to reach a server. GetIpType starts from
 * IPv4 with the given host, asks GetIPv6 for a "host&&type" string, and switches to IPv6 with the
 * returned host only when the part after "&&" is "ipv6". The managed GetIPv6 always tags the input
 * host as "ipv4", so as written GetIpType returns the input host with InterNetwork.
 */
using UnityEngine;
using System.Net.Sockets;
using System;
using System.Text.RegularExpressions;

public class CompatibilityIP
{

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern string getIPv6(string host,string port);

    /// <summary>
    /// Returns the host with "&amp;&amp;ipv4" appended; no lookup is done here.
    /// </summary>
    static string GetIPv6(string host,string port)
    {
        return host+"&&ipv4";
    }

    /// <summary>
    /// 鉴别IP地址类型
    /// </summary>
    /// <param name="serverIp"></param>
    /// <param name="serverPort"></param>
    /// <param name="newServerIp"></param>
    /// <param name="newServerAddressFamily"></param>
    public static void GetIpType(string serverIp, string serverPort, out string newServerIp, out System.Net.Sockets.AddressFamily newServerAddressFamily)
    {
        // 默认使用 IPv4
        newServerAddressFamily = System.Net.Sockets.AddressFamily.InterNetwork;
        newServerIp = serverIp;

        // Any exception is only logged, and the outputs keep the IPv4 defaults set above.
        try
        {
            string newStrIp = GetIPv6(serverIp, serverPort);
            if (!string.IsNullOrEmpty(newStrIp))
            {
                // Splitting "h&&ipv6" gives ["h", "ipv6"]: the first part becomes the new host and
                // the second picks the family. A string without "&&" gives one part and is
                // ignored.
                string[] tmpStr = Regex.Split(newStrIp, "&&");
                if (tmpStr.Length >= 2)
                {
                    string newIpStackType = tmpStr[1];
                    if (newIpStackType == "ipv6")
                    {
                        newServerIp = tmpStr[0];
                        // 使用 IPv6
                        newServerAddressFamily = System.Net.Sockets.AddressFamily.InterNetworkV6;
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }
}
