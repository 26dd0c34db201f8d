// Stand-in for CleverScan (CleverScan.exe, the manhole scanner program, not in the sources). VX starts it from
// <program root>/CleverScan with "--scanningmode --host=<host> --port=<VX's MQ port>" (113 CleverScanRunnerService).
// It asks VX for the project on the request port (port + 1), listens to VX's "Cleverscan" messages on the publisher
// port and answers as VX's start waits for them: OPENED, then INITIALIZED on INIT, PROTOCOL_SELECTED on
// SELECT_PROTOCOL, CLOSED on CLOSE, and then ends. Every message received is written to CleverScan.log beside it.
// It scans nothing.
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.NetMQ;

namespace CleverScan
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string host = Argument(args, "--host=") ?? "localhost";
            int port = int.Parse(Argument(args, "--port="));
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CleverScan.log");
            File.WriteAllText(log, string.Join(" ", args) + Environment.NewLine);
            var messages = new NetMQMessageFactory();
            var sockets = new NetMQSocketFactory();
            using (ISubscriberSocket subscriber = sockets.CreateSubscriberSocket())
            using (IDealerSocket request = sockets.CreateDealerSocket())
            {
                subscriber.Connect($"tcp://{host}:{port}");
                request.Connect($"tcp://{host}:{port + 1}");
                request.TrySendMultipartMessage(messages.CreateStructuredMessage(Guid.Empty.ToString(), "projectid"));
                if (!request.TryReceiveMultipartMessage(TimeSpan.FromSeconds(30), out IMultipartMessage answer))
                    return;
                string project = messages.SplitPath(answer.Frames[0].ToString())[0];
                subscriber.Subscribe(messages.CreatePath(project, "Cleverscan"));
                Send(request, messages, project, "OPENED");
                DateTime end = DateTime.Now.AddMinutes(10);
                while (DateTime.Now < end)
                {
                    if (!subscriber.TryReceiveMultipartMessage(TimeSpan.FromSeconds(1), out IMultipartMessage message) || message.Frames.Count < 2)
                        continue;
                    string payload = message.Frames[1].ToString();
                    File.AppendAllText(log, payload + Environment.NewLine);
                    string type = payload.TrimStart().StartsWith("{") ? Field(payload, "type") : payload.Split(';')[0];
                    if (type == "INIT")
                        Send(request, messages, project, "INITIALIZED");
                    else if (type == "SELECT_PROTOCOL")
                        Send(request, messages, project, "PROTOCOL_SELECTED;" + payload.Split(';')[1]);
                    else if (type == "CLOSE")
                    {
                        Send(request, messages, project, payload.StartsWith("{") ? "{\"type\": \"CLOSED\", \"payload\": {}, \"context\": null}" : "CLOSED");
                        return;
                    }
                }
            }
        }

        private static void Send(IDealerSocket request, IMessageFactory messages, string project, string payload)
        {
            request.TrySendMultipartMessage(messages.CreateStructuredMessage(project, "Cleverscan", null, payload));
        }

        private static string Argument(string[] args, string name)
        {
            return args.FirstOrDefault(a => a.StartsWith(name))?.Substring(name.Length);
        }

        private static string Field(string json, string name)
        {
            int at = json.IndexOf("\"" + name + "\"", StringComparison.Ordinal);
            return at < 0 ? null : json.Substring(at).Split('"')[3];
        }
    }
}
