/*
 * Starts an external merger executable and receives its messages over a NetMQ router socket bound
 * on localhost. The first Initalize runs one merge synchronously: it binds a random port, passes
 * the port and the merge options as arguments, and reads frames until five seconds pass with no
 * message. It sends faults and warnings to the log and everything else to the status callback,
 * then waits for the process to exit. The second Initalize returns at once: a thread-pool loop
 * reads frames for a port and hands them to the handler registered for that port in the shared
 * dictionary. The lock and the dictionary tie the two sides together, and the dictionary entry is
 * removed when the process exits or the loop is cancelled.
 */
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using NetMQ;
using NetMQ.Sockets;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    public static class ExternalApplicationProxy
    {
        /// <summary>
        /// Guards the threads dictionary; the registering call, the background loop and message
        /// dispatch all take it before touching an entry.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Keyed by the port that was actually bound; each entry holds the loop's cancellation
        /// source, the started process and the message handler.
        /// </summary>
        private static Dictionary<int, (CancellationTokenSource, Process, ExternalApplictaionMessageEventHandler)> threads = new Dictionary<int, (CancellationTokenSource, Process, ExternalApplictaionMessageEventHandler)>();

        public static string Initalize(ImportMergerParameters input, Action<string, string> messageLog)
        {
            string lastMessage = string.Empty;
            int port = -1;
            // Port -1 makes GetServerAtPort bind a random port and write the chosen number back
            // through the ref.
            var server = GetServerAtPort(ref port);
            Process process = new Process();
            var builder = new ValvaRiaMergerCommandStringBuilder();

            builder.Add("--target", input.TargetPath);
            builder.Add("--source", input.SourcePath);
            builder.Add("--gui", false);
            if (port != -1)
            {
                builder.Add("--mqport", port);
                builder.Add("--useaddonlymergingforjobs", true);
                builder.Add("--usedifferentialmerging", false);
                builder.Add("--useaddonlymerging", true);
            }

            process.StartInfo = new ProcessStartInfo(input.ExternalAppPath, builder.ToString())
            {
                UseShellExecute = false,
            };
            process.Start();

            RoutingKey key = default;
            // Reading stops at the first five-second gap without a routing key; after that the
            // process is only awaited, and no further frames are read.
            while (server.TryReceiveRoutingKey(TimeSpan.FromSeconds(5), ref key))
            {
                var frame = server.ReceiveFrameString();
                // The length check sends a bare "MERGER_FAULTED;" with no text to the final
                // branch, which passes the raw frame to StatusCallback.
                if (frame.StartsWith("MERGER_FAULTED;") && frame.Length > "MERGER_FAULTED;".Length)
                {
                    messageLog?.Invoke("ERROR", frame.Substring("MERGER_FAULTED;".Length));
                    // The full frame, prefix included, is kept; a later warning replaces an
                    // earlier fault as the returned message.
                    lastMessage = frame;
                }
                else if (frame.StartsWith("MERGER_WARNING;") && frame.Length > "MERGER_WARNING;".Length)
                {
                    messageLog?.Invoke("WARNINGS", frame.Substring("MERGER_WARNING;".Length));
                    lastMessage = frame;
                }
                else if (frame.StartsWith("MERGER_FINISHED;"))
                {
                    input.StatusCallback(1, "Merging is done, merger is now closing");
                }
                else
                {
                    input.StatusCallback(1, frame);
                }
            }

            // The socket is released before waiting, so the merger can no longer deliver frames
            // while it shuts down.
            server.Dispose();
            process.WaitForExit();

            return lastMessage;
        }

        /// <summary>
        /// The port passed in is only a starting point; GetServerAtPort may move to a higher port,
        /// and the bound value becomes the dictionary key and the --mqport argument.
        /// </summary>
        public static void Initalize(string externalAssemblyPath, int port, ExternalApplictaionMessageEventHandler messageHandler)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            lock (lockObject)
            {
                var server = GetServerAtPort(ref port);
                // The token travels as the work item's state object, boxed, and the pattern match
                // below unboxes it.
                ThreadPool.QueueUserWorkItem(async cancellationToken =>
                {
                    RoutingKey key = default;
                    if (cancellationToken is CancellationToken token)
                    {
                        using (server)
                        {
                            int loopCount = 1;
                            while (!token.IsCancellationRequested)
                            {
                                try
                                {
                                    // Every tenth pass checks whether the process has exited; an
                                    // idle pass lasts about one second, so exit is noticed within
                                    // roughly ten idle seconds.
                                    if (loopCount % 10 == 0)
                                    {
                                        lock (lockObject)
                                        {
                                            // Dispatch on this loop waits for lockObject, which
                                            // Initalize holds until the entry is added, so
                                            // normally the entry exists here; ContainsKey covers
                                            // the case where process start failed and no entry was
                                            // added.
                                            if (threads.ContainsKey(port) && threads[port].Item2.HasExited)
                                            {
                                                threads.Remove(port);
                                                return;
                                            }
                                        }
                                    }

                                    while (server.TryReceiveRoutingKey(TimeSpan.FromSeconds(1), ref key))
                                    {
                                        var frame = server.ReceiveFrameString();
                                        InternalProxy_ClientMessage(frame, port);
                                    }

                                    loopCount++;
                                }
                                catch
                                {
                                    // Any exception, including a missing entry in
                                    // InternalProxy_ClientMessage, pauses the loop for a second
                                    // and then retries.
                                    Thread.Sleep(1000);
                                }
                            }
                            // Reached after cancellation; the entry is removed, and the socket is
                            // disposed by the enclosing using.
                            lock (lockObject)
                            {
                                if (threads.ContainsKey(port))
                                {
                                    threads.Remove(port);
                                    return;
                                }
                            }
                        }
                    }
                }, cancellationTokenSource.Token);

                Process process = null;
                try
                {
                    process = Process.Start(new ProcessStartInfo(externalAssemblyPath, $"--mqport {port}"));
                }
                catch
                {
                    // Cancelling stops the already queued loop, which then disposes the socket;
                    // the start failure is rethrown to the caller.
                    cancellationTokenSource.Cancel();
                    throw;
                }
                // The indexer overwrites any earlier entry for the same port.
                threads[port] = (cancellationTokenSource, process, messageHandler);
            }
        }

        /// <summary>
        /// With a fixed port, binds that port or moves to the next one on each failure, for example
        /// 5555 busy gives 5556, and reuses the same socket until a bind succeeds; with -1, binds a
        /// random port.
        /// </summary>
        private static RouterSocket GetServerAtPort(ref int port)
        {
            var server = new RouterSocket(null);
            bool portFound = false;
            while (!portFound)
            {
                try
                {
                    if (port != -1)
                    {
                        server.Bind($"tcp://localhost:{port}");
                    }
                    else
                    {
                        port = server.BindRandomPort("tcp://localhost");
                    }
                    portFound = true;
                }
                catch (Exception ex)
                {
                    port += 1;    
                } 
            }

            return server;
        }

        /// <summary>
        /// The handler runs while lockObject is held and receives the cancellation source, so it
        /// can stop its own loop.
        /// </summary>
        private static void InternalProxy_ClientMessage(string message, int port)
        {
            lock (lockObject)
            {
                if (threads[port].Item3 is ExternalApplictaionMessageEventHandler handler)
                {
                    handler(message, threads[port].Item1);
                }
            }
        }
    }
}
