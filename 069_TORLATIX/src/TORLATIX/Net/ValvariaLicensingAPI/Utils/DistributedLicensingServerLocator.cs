/*
 * Finds the address of a licensing server in up to three stages, and the first stage to return a
 * non-null value wins. The first stage asks the configured licensing URL over HTTP for an address.
 * It then tries that address with the local server port and then the network port, and keeps a
 * candidate only if it answers a liveness GET. The other two stages open a TCP listener on a local
 * port and send a UDP packet describing that listener to a list of nearby addresses on both server
 * ports. They then wait up to five seconds for a TCP reply. The only shared data are the static
 * port constants; no mutable state is shared between calls.
 */
using App.Resources;
using TORLATIX.Net.Licensing.Utils;
using LicenseClient;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static System.Net.Mime.MediaTypeNames;

namespace TORLATIX.Net.ValvariaLicensingAPI.Utils
{
    public class DistributedLicensingServerLocator
    {
        /// <summary>
        /// Server ports 8090 and 8098 are always tried in that order, for HTTP probing and for UDP
        /// sends. The listener uses 8092 unless a TCP listener already holds it, and then falls
        /// back to 8099.
        /// </summary>
        private static readonly int LicensingServerPortLocal = 8090;
        private static readonly int LicensingServerPortNetwork = 8098;
        private static readonly int MulticastPortLocalIpV4 = 8092;
        private static readonly int MulticastPortNetworkIpV4 = 8099;

        /// <summary>
        /// Any exception thrown by the stages, including cancellation of ct, is logged here and
        /// turned into null.
        /// </summary>
        public static async Task<string> SearchAsync(CancellationToken ct)
        {
            try
            {
                var address = await ResolveServerUrlAsync(ct);

                if (address != null)
                    return address;

                // Second stage: the packet is ASCII text formatted from the listener's own address
                // and port, and the reply bytes are decoded as ASCII.
                address = await WaitMulticastResultAsync(
                    (ipAddress, port) => Encoding.ASCII.GetBytes(string.Format(StringTable.LookupString780(), ipAddress, port)),
                    Encoding.ASCII.GetString,
                    ct);

                if (address != null)
                    return address;

                // Third stage: the packet is the listener address's raw bytes (4 for IPv4, 16 for
                // IPv6). The reply is read as an IP address and formatted with port 8090. A reply
                // whose length is not 4 or 16 makes IPAddress throw, and that exception lands in
                // the catch below.
                return await WaitMulticastResultAsync(
                    (ipAddress, port) => ipAddress.GetAddressBytes(),
                    bytes => RemoveEndpoints(new IPAddress(bytes), LicensingServerPortLocal),
                    ct);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorWithException(StringTable.LookupString785(), ex, null);
            }

            return null;
        }

        /// <summary>
        /// Blocking twin of ResolveServerUrlAsync, except that the configured host is used as is,
        /// without ResolveHostUrl. An unparsable configured URL throws in new Uri and is logged,
        /// and the method returns null.
        /// </summary>
        public static string GetAddressFromLicensingServer()
        {
            try
            {
                // прямой коннект к этому адресу
                string easyUri = WebIntegrationConfigProvider.GetConfig(null).LicensingServerUrl ?? Net.LICENSING_SERVER_DEFAULT_URL;
                var restClient = new RestClient() { Timeout = 5000, BaseUrl = new Uri(easyUri) };

                var response = RequestGet(restClient, StringTable.GetString10());

                // The response body is used as address text and tried on the local port first,
                // then on the network port. Each candidate must both parse as an absolute URI and
                // pass the liveness check.
                if (response != null && response.IsSuccessful && !string.IsNullOrEmpty(response.Content))
                {
                    string remoteAddress = response.Content;

                    if (Uri.TryCreate(RemoveEndpoints(remoteAddress, LicensingServerPortLocal), UriKind.Absolute, out var resolvedLocalUri) && CheckServerIsAlive(resolvedLocalUri))
                        return resolvedLocalUri.AbsolutePath;

                    if (Uri.TryCreate(RemoveEndpoints(remoteAddress, LicensingServerPortNetwork), UriKind.Absolute, out var resolvedUri) && CheckServerIsAlive(resolvedUri))
                        return resolvedUri.AbsolutePath;
                }

                return null;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorWithException(StringTable.GetString11(), ex, null);
            }

            return null;
        }

        /// <summary>
        /// The server counts as alive when the GET on the fixed status resource succeeds within the
        /// 5000 ms client timeout; the body is ignored.
        /// </summary>
        public static async Task<bool> CheckServerIsAliveAsync(Uri uri, CancellationToken ct)
        {
            var restClient = new RestClient() { Timeout = 5000, BaseUrl = uri };

            var response = await RequestGetAsync(restClient, StringTable.GetString15(), ct);

            return response != null && response.IsSuccessful;
        }

        private static async Task<string> ResolveServerUrlAsync(CancellationToken ct)
        {
            // прямой коннект к этому адресу
            string easyUri = WebIntegrationConfigProvider.GetConfig(null).LicensingServerUrl ?? Net.LICENSING_SERVER_DEFAULT_URL;

            // If the host can't be resolved, the original URL is kept, so the client below is
            // still built.
            easyUri = ResolveHostUrl(easyUri);

            var restClient = new RestClient() { Timeout = 5000, BaseUrl = new Uri(easyUri) };

            var response = await RequestGetAsync(restClient, StringTable.GetString10(), ct);

            if (response != null && response.IsSuccessful && !string.IsNullOrEmpty(response.Content))
            {
                string remoteAddress = response.Content;

                if (Uri.TryCreate(RemoveEndpoints(remoteAddress, LicensingServerPortLocal), UriKind.Absolute, out var resolvedLocalUri)
                    && await CheckServerIsAliveAsync(resolvedLocalUri, ct))
                    return resolvedLocalUri.AbsolutePath;

                if (Uri.TryCreate(RemoveEndpoints(remoteAddress, LicensingServerPortNetwork), UriKind.Absolute, out var resolvedUri)
                    && await CheckServerIsAliveAsync(resolvedUri, ct))
                    return resolvedUri.AbsolutePath;
            }

            return null;
        }

        private static string ResolveHostUrl(string url)
        {
            // Returns the resolved URL only when the input parses as absolute and resolution
            // succeeds. Otherwise it logs and returns the input unchanged.
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && ApiClient.TryResolveHost(uri, out string resolvedUrl))
                return resolvedUrl;

            LogHelper.Error(StringTable.GetString12() + url + StringTable.GetString13(), null);

            return url;
        }

        public static bool ResolveAddressByIcmp(Uri address, out Uri resolvedAddress)
        {
            // Succeeds only if resolution succeeds and its result parses as an absolute URI. On
            // failure the out value is null.
            if (ApiClient.TryResolveHost(address, out string hostname) && Uri.TryCreate(hostname, UriKind.Absolute, out var resolvedHostname))
            {
                resolvedAddress = resolvedHostname;

                return true;
            }

            LogHelper.Error(string.Format(StringTable.GetString14(), address), null);

            resolvedAddress = null;

            return false;
        }

        private static async Task<string> WaitMulticastResultAsync(
             Func<IPAddress, int, byte[]> packageFunc,
             Func<byte[], string> asciiString,
             CancellationToken ct)
        {
            try
            {
                var address = LocalAddressResolver.GetLocalIPAddress();

                // This private source lets the method stop the listener after its own timeout,
                // while the caller's ct, linked in, can also cancel everything.
                var cts = new CancellationTokenSource();

                var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, ct);

                var listenerPort = IsPortInUse(address, MulticastPortLocalIpV4) ? MulticastPortNetworkIpV4 : MulticastPortLocalIpV4;

                // The listener task is launched before any packet goes out, so a fast reply has
                // somewhere to land.
                var listenerTask = Task.Run(() => ListenMulticastAsync(address, listenerPort, linkedCts.Token), linkedCts.Token);

                var package = packageFunc(address, listenerPort);

                // Each send walks the whole address list. Because the sends are awaited in turn,
                // the five-second wait starts only after both ports have been covered.
                await Task.Run(() => SendPackageAsync(package, LicensingServerPortLocal, linkedCts.Token), linkedCts.Token);
                await Task.Run(() => SendPackageAsync(package, LicensingServerPortNetwork, linkedCts.Token), linkedCts.Token);

                // Task.Delay does not observe ct. If nothing connects within 5 s, cancelling cts
                // stops the listener, which then yields null, so the method returns null.
                var multicastRequestTask = await Task.WhenAny(listenerTask, 
                    Task.Delay(TimeSpan.FromSeconds(5)));

                cts.Cancel();

                // Result is read only when the task has already completed, so it never blocks. A
                // failed listener returns null rather than faulting.
                return listenerTask.IsCompleted && listenerTask.Result != null ? asciiString(listenerTask.Result) : null;
            }
            catch (SocketException ex)
            {
                LogHelper.ErrorWithException(StringTable.LookupString784(), ex, null);
            }

            return null;
        }

        /// <summary>
        /// Accepts a single connection and returns at most 64 bytes from it, or null on
        /// cancellation or error.
        /// </summary>
        private static async Task<byte[]> ListenMulticastAsync(IPAddress address, int port, CancellationToken ct)
        {
            try
            {
                TcpListener listener = new TcpListener(address, port);

                listener.Start();

                // Cancellation stops the listener and ends a pending accept with an exception. An
                // ObjectDisposedException is swallowed silently, other exceptions are logged, and
                // either way the result is null.
                ct.Register(listener.Stop);

                using (var client = await listener.AcceptTcpClientAsync())
                {
                    var stream = client.GetStream();

                    byte[] buffer = new byte[64];

                    int dataLen = 0;

                    while (true)
                    {
                        // Each read fills the unused tail of the buffer. The loop ends once no
                        // further data is waiting or all 64 bytes are used. Example: a 20-byte
                        // reply arriving in one segment gives dataLen 20, DataAvailable is false,
                        // and 20 bytes are returned.
                        dataLen += await stream.ReadAsync(buffer, dataLen, buffer.Length - dataLen);

                        if (!stream.DataAvailable || dataLen >= buffer.Length)
                            break;
                    }

                    return buffer.Take(dataLen).ToArray();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                LogHelper.ErrorWithException(StringTable.LookupString783(), ex, null);
            }

            return null;
        }

        /// <summary>
        /// Cancellation is checked only between addresses, and each address gets a fresh UdpClient
        /// that is disposed right after its send.
        /// </summary>
        private static async Task SendPackageAsync(byte[] package, int port, CancellationToken ct)
        {
            foreach (var address in GetKnownLocalAddresses()
                .Select(IPAddress.Parse))
            {
                if (ct.IsCancellationRequested)
                    return;

                using (var udp = new UdpClient())
                {
                    udp.ExclusiveAddressUse = false;

                    // Address reuse lets these short-lived sockets bind even while other sockets
                    // are bound on the machine.
                    udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                    await udp.SendAsync(package, package.Length, new IPEndPoint(address, port));
                }
            }
        }

        private static bool CheckServerIsAlive(Uri uri)
        {
            var restClient = new RestClient() { Timeout = 5000, BaseUrl = uri };

            var response = RequestGet(restClient, StringTable.GetString15());

            return response != null && response.IsSuccessful;
        }

        /// <summary>
        /// Only exceptions raised while starting the request are caught here. Failures inside the
        /// returned task show up when the caller awaits it.
        /// </summary>
        private static Task<IRestResponse> RequestGetAsync(RestClient restClient, string resource, CancellationToken ct)
        {
            try
            {
                return restClient.ExecuteGetAsync(new RestRequest(resource), ct);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorWithException(StringTable.GetString16(), ex, null);

                return null;
            }
        }

        private static IRestResponse RequestGet(RestClient restClient, string resource)
        {
            try
            {
                return restClient.Get(new RestRequest(resource));
            }
            catch (Exception ex)
            {
                LogHelper.ErrorWithException(StringTable.GetString16(), ex, null);

                return null;
            }
        }

        /// <summary>
        /// Both overloads only format the address and port through the same table format string;
        /// nothing is validated.
        /// </summary>
        private static string RemoveEndpoints(IPAddress address, int orderPort)
        {
            return string.Format(StringTable.GetString17(), address, orderPort);
        }

        private static string RemoveEndpoints(string sourceUrl, int orderPort)
        {
            return string.Format(StringTable.GetString17(), sourceUrl, orderPort);
        }

        private static bool IsPortInUse(IPAddress address, int port)
        {
            // Checks active TCP listeners for the port on the given address or on the IPv4 or IPv6
            // wildcard address.
            var activeUdpListeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();

            return activeUdpListeners.Any(p =>
                    p.Address.Equals(address) && p.Port == port ||
                    p.Address.Equals(IPAddress.Any) && p.Port == port ||
                    p.Address.Equals(IPAddress.IPv6Any) && p.Port == port);
        }

        /// <summary>
        /// Yields loopback first, then candidates chosen by the private range of this machine's own
        /// address.
        /// </summary>
        private static IEnumerable<string> GetKnownLocalAddresses()
        {
            // Местный адрес
            yield return IPAddress.Loopback.ToString();

            var masterAddress = LocalAddressResolver.GetLocalIPAddress();
            var masterAddressBytes = masterAddress.GetAddressBytes();

            if (masterAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                // Сеть 192.168.*.*
                if (masterAddressBytes[0] == 192 && masterAddressBytes[1] == 168)
                {
                    for (int i = 0; i < 255; i++)
                    {
                        yield return string.Format(StringTable.LookupString781(), masterAddressBytes[2], i);
                    }

                    yield break;
                }

                // Сеть 172.16.*.* - 172.31.*.*
                if (masterAddressBytes[0] == 172 && (masterAddressBytes[1] >= 16 && masterAddressBytes[1] <= 31))
                {
                    for (int j = 0; j <= 255; j++)
                    {
                        for (int i = 0; i <= 255; i++)
                        {
                            if (j == 255 && i == 255)
                                continue;

                            yield return string.Format(StringTable.LookupString782(), masterAddressBytes[1], j, i);
                        }
                    }

                    yield break;
                }
            }

            // Reached only for addresses outside those two ranges, including IPv6. The list is
            // then just loopback plus the machine's own address.
            yield return masterAddress.ToString();
        }
    }
}
