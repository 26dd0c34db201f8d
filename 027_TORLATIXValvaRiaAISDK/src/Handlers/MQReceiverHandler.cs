/*
 * Receives messages on a CURVE-secured ZeroMQ PULL socket bound to the context's pull port. A
 * background task passes each message's string to the IncomingMessageProcessor. Start binds the
 * socket before launching the polling loop. Stop cancels the loop, waits for it and only then
 * closes the socket, so the socket is not closed while the loop can still read from it.
 */
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.Processors;
using ZeroMQ;
using static TORLATIX.ValvaRia.AI.SDK.Models.Log;

namespace TORLATIX.ValvaRia.AI.SDK.Handlers
{
    public class MQReceiverHandler
    {
        private readonly IncomingMessageProcessor _incomingMessageProcessor;
        private ZSocket _pullQueue;
        private readonly ZContext _mqContext;
        private Task _task;
        private CancellationTokenSource _cancelSource;
        private AIContext _context;
        private Authentication _authenticator;
        /// <summary>
        /// Reads the cancellation source, so it throws if Start has never been called.
        /// </summary>
        public bool IsRunning { get { return !_cancelSource.IsCancellationRequested; } }

        private void CreateQueue()
        {
            _pullQueue = new ZSocket(_mqContext, ZSocketType.PULL);

            _pullQueue.CurveServerKey = _authenticator.ServerPublicKey;
            _pullQueue.CurveSecretKey = _authenticator.PrivateKey;
            _pullQueue.CurvePublicKey = _authenticator.PublicKey;

            ZError error;
            // Binds on all interfaces; on failure the error is logged, the socket is closed and
            // the exception leaves Start before any task is started.
            _pullQueue.Bind(string.Format("tcp://*:{0}", _context.PullPort), out error);
            if (error != null)
            {
                _context.CreateLog(LogType.INFO, "Receiver", string.Format("[{0}] {1}, {2}", error.Number, error.Name, error.Text));
                _pullQueue.Close();
                throw new System.InvalidOperationException(error.Text);
            }
        }

        public MQReceiverHandler(AIConnector connector, Authentication authenticator)
        {
            _incomingMessageProcessor = new IncomingMessageProcessor(connector);
            _mqContext = new ZContext();
            _context = connector.Context;
            _authenticator = authenticator;
        }

        public void Start()
        {
            CreateQueue();
            _cancelSource = new CancellationTokenSource();
            _task = Task.Factory.StartNew(this.Run, _cancelSource.Token);
        }

        public void Stop()
        {
            _cancelSource.Cancel();
            _task.Wait();
            _pullQueue.Close();
        }

        private void Run()
        {
            while (IsRunning)
            {
                ZFrame msg;
                ZError error;
                // The receive does not block: msg is null when nothing is waiting, and the 1 ms
                // sleep below keeps the loop from spinning at full speed.
                msg = _pullQueue.ReceiveFrame(ZSocketFlags.DontWait, out error);


                try
                {
                    if (msg != null)
                    {
                        _incomingMessageProcessor.Processs(msg.ReadString());
                    }

                }
                finally
                {
                    // The frame is disposed even if processing throws; such an exception still
                    // propagates and ends the loop task.
                    if (msg != null)
                    {
                        msg.Dispose();
                    }
                }

                Thread.Sleep(1);
            }
        }
    }
}
