/*
 * Reports the machine's host name, its local IPv4 and IPv6 addresses from DNS, and its public IPv4
 * and IPv6 addresses as seen by an external echo service.
 */
using System.Net;
using System.Net.Sockets;

namespace QUASATEC.Core.Utilities;

#nullable disable
public sealed class NetHelper
{
    public static string GetComputerName { get =>  Dns.GetHostName();}

    public static async Task<string> GetPublicIpV4()
    {
        using var client = new HttpClient();
        // Needs network access to the service; a failed request throws HttpRequestException to the
        // caller.
        var response =  await client.GetStringAsync("https://ipv4.icanhazip.com/");
        // The service ends its reply with a line break, and that break is removed here.
        return response.TrimEnd('\n', '\r');
    }
    
    public static async Task<string> GetPublicIpV6()
    {
        using var client = new HttpClient();
        var response = await client.GetStringAsync("https://ipv6.icanhazip.com/");
        return response.TrimEnd('\n', '\r');
    }
    
    /// <summary>
    /// Runs a new DNS lookup of the host's own name on every read, filtered to IPv4 addresses.
    /// </summary>
    public static string[] GetLocalIpAddressesV4 => Dns.GetHostEntry(GetComputerName)
        .AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork)
        .Select(x => x.ToString())
        .ToArray();
    
    public static string[] GetLocalIpAddressesV6 => Dns.GetHostEntry(GetComputerName)
        .AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetworkV6)
        .Select(x => x.ToString())
        .ToArray();
}
