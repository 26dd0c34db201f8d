/*
 * Opens an HttpListener on a localhost port that starts successfully and serves it from a
 * background loop. BuildLocalhostHttpListener returns the BuildResult as soon as the port search
 * ends. On success, it keeps a fixed number of receives pending and passes each received context
 * to the caller's callback. The loop ends when the listener stops listening or the token is
 * cancelled.
 */
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.WebIntegration
{
    public static class HttpListenerHelper
    {
        private static readonly ILogger _logger = Logger.Get<WebConnector>(VXComponent.ValvaRiaServices);

        /// <summary>
        /// Outcome of the port search. On failure the listener is null and the port is 0.
        /// </summary>
        public class BuildResult
        {
            public bool IsSuccess { get; private set; }

            public HttpListener HttpListener { get; private set; }

            public int Port { get; private set; }

            public BuildResult(bool isSuccess, HttpListener httpListener, int port)
            {
                IsSuccess = isSuccess;
                HttpListener = httpListener;
                Port = port;
            }
        }

        public static async Task<BuildResult> BuildLocalhostHttpListener
            (Func<HttpListenerContext, Task> processReposneContext, int maxConcurrentRequests = 5, CancellationToken token = default(CancellationToken))
        {
            var result = await BindListenerOnFreePort(token).ConfigureAwait(false);
            if (result.IsSuccess)
            {
                // Not awaited, so the loop runs in the background and its errors are only logged.
                Task.Run(async () =>
                {
                    // The set holds both pending receives and handler tasks. Each finished receive
                    // is replaced by a new one, so outstanding receives stay at
                    // maxConcurrentRequests, while handler tasks are added on top and do not count
                    // against that number.
                    var requests = new HashSet<Task>(Enumerable.Repeat(0, maxConcurrentRequests)
                        .Select(_ => result.HttpListener.GetContextAsync()));

                    while (result.HttpListener.IsListening && !token.IsCancellationRequested)
                    {
                        try
                        {
                            // A cancellation here throws into the catch below, which logs it, and
                            // then the loop condition ends the loop.
                            token.ThrowIfCancellationRequested();
                            var completedRequest = await Task.WhenAny(requests).ConfigureAwait(false);
                            requests.Remove(completedRequest);
                            token.ThrowIfCancellationRequested();

                            // Only receives are Task<HttpListenerContext>, so a finished handler
                            // task fails this cast and is simply dropped from the set.
                            var contextTask = completedRequest as Task<HttpListenerContext>;
                            if (contextTask != null)
                            {
                                try
                                {
                                    requests.Add(result.HttpListener.GetContextAsync());
                                }
                                catch (Exception exc)
                                {
                                    _logger.Exception(exc, "");
                                }
                                // Result throws if the receive faulted, for example when the
                                // listener stopped. The outer catch logs it, and a new receive
                                // has already been started in its place.
                                var context = contextTask.Result;
                                // The handler's task joins the set so that WhenAny drains it when
                                // it completes.
                                requests.Add(processReposneContext(context));
                            }
                        }
                        catch (Exception exc)
                        {
                            _logger.Exception(exc, "Processing the response from Web failed");
                        }
                    }
                }, token).ConfigureAwait(false);
            }
            return result;
        }

        private static Task<BuildResult> BindListenerOnFreePort(CancellationToken token)
        {
            return Task.Factory.StartNew(() =>
            {
                HttpListener httpListener = null;

                int start = 49215;
                int end = 65535;

                // Ports are tried alternately from each end: 49215, 65535, 49216, 65534 and so on,
                // with each failure moving that end inward until start reaches end.
                for (int index = 0; start < end; index++)
                {
                    bool ascending = (index % 2 == 0);
                    int port = ascending ? start : end;

                    httpListener = new HttpListener();
                    httpListener.Prefixes.Add($"http://localhost:{port}/");
                    try
                    {
                        // Cancellation is checked both before and after Start. A listener started
                        // when cancellation arrives is closed here.
                        token.ThrowIfCancellationRequested();
                        httpListener.Start();
                        token.ThrowIfCancellationRequested();
                        return new BuildResult(true, httpListener, port);
                    }
                    catch (OperationCanceledException cancelledExc)
                    {
                        // The listener is closed and the exception rethrown. Because the exception
                        // carries the token given to StartNew, the returned task ends cancelled
                        // rather than faulted.
                        httpListener.Close();
                        throw cancelledExc;
                    }
                    catch (Exception)
                    {
                        //if failed try another port
                        httpListener.Close();
                    }

                    if (ascending)
                    {
                        start++;
                    }
                    else
                    {
                        end--;
                    }
                }

                // Reached only when no port in the searched range could be started.
                return new BuildResult(false, null, 0);
            }, token);
        }
    }
}
