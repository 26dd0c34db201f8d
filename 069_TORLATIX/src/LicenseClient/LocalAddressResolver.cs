/*
 * Picks one local IPv4 address. It first looks for an address on a network interface that is up,
 * is not loopback, and has a non-zero IPv4 gateway. If no interface qualifies, it falls back to
 * the addresses DNS reports for the host name. Candidates from either source are ordered with
 * IPAddressComparer, and the first one is taken. Loopback is returned when no network is available
 * or neither source yields an IPv4 address.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace LicenseClient
{
    internal static class LocalAddressResolver
    {
        public static IPAddress GetLocalIPAddress()
        {
            // With no network available, loopback is returned at once, without querying interfaces
            // or DNS.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return IPAddress.Loopback;
            }
            // Errors from the DNS lookup are not caught here, so they reach the caller.
            return GetGatewayInterfaceAddress() ?? Dns.GetHostEntry(Dns.GetHostName()).AddressList
                                             .OrderBy(ip => ip, new IPAddressComparer())
                                             .FirstOrDefault((ip) => ip.AddressFamily == AddressFamily.InterNetwork) ?? IPAddress.Loopback;
        }

        private static IPAddress GetGatewayInterfaceAddress()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up)
                .Where(networkInterface => networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(GetPrimaryAddress)
                .Where(address => address != null)
                .OrderBy(address => address, new IPAddressComparer())
                .FirstOrDefault();
        }

        private static IPAddress GetPrimaryAddress(NetworkInterface networkInterface)
        {
            IPInterfaceProperties properties = networkInterface.GetIPProperties();
            GatewayIPAddressInformation gateway = properties?.GatewayAddresses?.FirstOrDefault(HasNonZeroAddressBytes);
            if (gateway != null)
            {
                // This takes the first IPv4 unicast address on the interface, whatever its subnet,
                // or null if there is none; the caller filters out the nulls.
                return properties.UnicastAddresses?.FirstOrDefault(IsIPv4Unicast)?.Address;
            }
            return null;
        }

        private static bool HasNonZeroAddressBytes(GatewayIPAddressInformation gateway)
        {
            if (gateway != null && gateway.Address?.AddressFamily == AddressFamily.InterNetwork)
            {
                return Array.FindIndex(gateway.Address.GetAddressBytes(), value => value != 0) >= 0;
            }
            return false;
        }

        private static bool IsIPv4Unicast(UnicastIPAddressInformation address)
        {
            if (address == null)
            {
                return false;
            }
            return address.Address?.AddressFamily == AddressFamily.InterNetwork;
        }
    }
}
