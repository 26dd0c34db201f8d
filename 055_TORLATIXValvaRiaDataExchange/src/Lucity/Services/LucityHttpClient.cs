using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Services
{
    /// <summary>HTTP client with automatic redirects disabled to prevent token and payload disclosure.</summary>
    public class LucityHttpClient : HttpClient
    {
        /// <summary>Creates a client using a redirect-disabled handler with the default .NET transport.</summary>
        public LucityHttpClient() : this(LucityApiService.CreateHttpClientHandler())
        {
        }
        /// <summary>
        /// Creates a client around a caller-supplied handler. The handler's AllowAutoRedirect must be false;
        /// otherwise an ArgumentException is thrown.
        /// </summary>
        public LucityHttpClient(HttpClientHandler handler) : this(handler, true)
        {
        }
        /// <summary>
        /// disposeHandler false leaves a caller-supplied handler alive after this client is
        /// disposed.
        /// </summary>
        internal LucityHttpClient(HttpClientHandler handler, bool disposeHandler)
            : base(new RedirectGuard(handler, disposeHandler))
        {
        }

        /// <summary>
        /// Wraps the transport so every send checks again that automatic redirects are still off.
        /// </summary>
        private sealed class RedirectGuard : HttpMessageHandler
        {
            private readonly HttpClientHandler _transport;
            private readonly HttpMessageInvoker _invoker;
            public RedirectGuard(HttpClientHandler transport, bool disposeHandler)
            {
                if (transport == null) throw new ArgumentNullException(nameof(transport));
                EnsureRedirectsDisabled(transport);
                _transport = transport;
                // The invoker owns the transport only when disposeHandler is true.
                _invoker = new HttpMessageInvoker(transport, disposeHandler);
            }
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Defensive re-check in case the wrapped handler was changed after construction.
                EnsureRedirectsDisabled(_transport);
                // An enabled AllowAutoRedirect throws ArgumentException on each send, not only at
                // construction.
                return _invoker.SendAsync(request, cancellationToken);
            }
            protected override void Dispose(bool disposing)
            {
                // Disposing the invoker disposes the transport only if it was created to own it.
                if (disposing) _invoker.Dispose();
                base.Dispose(disposing);
            }

            private static void EnsureRedirectsDisabled(HttpClientHandler transport)
            {
                if (transport.AllowAutoRedirect) throw new ArgumentException("Lucity API handlers must have AllowAutoRedirect disabled before use.", nameof(transport));
            }
        }
    }
}
