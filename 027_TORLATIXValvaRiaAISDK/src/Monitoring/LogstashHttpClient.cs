/*
 * Posts monitoring messages as JSON over HTTPS to one fixed URI, presenting a client certificate
 * built from the bytes it is given. The server's certificate is accepted only when validation
 * reports no policy errors. Errors while building the client reach the caller. PostLog reports its
 * outcome only as true or false.
 */
using TORLATIX.ValvaRia.AI.SDK.Monitoring.Messages;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.AI.SDK.Monitoring
{
    public class LogstashHttpClient
    {
        private readonly HttpClient _client;
        private Uri _uri;

        public LogstashHttpClient(byte[] certBytes, string url)
        {
            // A malformed URL or unreadable certificate bytes throws from the constructor, and no
            // client is created.
            try
            {
                _uri = new Uri(url);
                var certificate = new X509Certificate2(certBytes);
                var handler = new WebRequestHandler();
                handler.ClientCertificates.Add(certificate);
                // Any policy error, such as a name mismatch or an untrusted chain, rejects the
                // connection.
                handler.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
                _client = new HttpClient(handler);
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns true only for a success status code; a rejected request and any exception, such
        /// as a network failure, both give false, so a caller cannot tell them apart.
        /// </summary>
        public async Task<bool> PostLog(LogstashLogMessage message)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
                var response = await _client.PostAsync(_uri, content);
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Releases the HttpClient; PostLog must not be called after this.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
