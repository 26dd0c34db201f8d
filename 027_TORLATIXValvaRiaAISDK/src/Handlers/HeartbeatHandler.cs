/*
 * Runs a background loop that sends an AliveCommand through the sender about once a second. While
 * the context is active, the loop also checks how old the last received heartbeat is. Start must
 * run before Stop, because Stop cancels and waits on the task that Start created.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.AI.SDK.Commands;
using TORLATIX.ValvaRia.AI.SDK.Context;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ZeroMQ;

namespace TORLATIX.ValvaRia.AI.SDK.Handlers
{
    public class HeartbeatHandler
    {
        private Task _task;
        private CancellationTokenSource _cancelSource;
        private MQSenderHandler _sender;
        private AIContext _context;

        public HeartbeatHandler(MQSenderHandler sender, AIContext context)
        {
            _sender = sender;
            _context = context;
        }

        public void Start()
        {
            _cancelSource = new CancellationTokenSource();
            _task = Task.Factory.StartNew(this.Run, _cancelSource.Token);
        }

        public void Stop()
        {
            _cancelSource.Cancel();
            _task.Wait();
        }

        private void Run()
        {
            while (!_cancelSource.IsCancellationRequested)
            {
                _sender.SendCommand(new AliveCommand());

                if (_context.IsActive)
                {
                    CheckIfAlive();
                }

                Thread.Sleep(1000);
            }
        }

        private void CheckIfAlive()
        {
            if (_context.HasValidHearbeat())
            {
                // When a valid heartbeat is more than 30 seconds old, a stopped event is
                // published, and this repeats on every pass of the loop until a newer heartbeat
                // arrives.
                if ((DateTime.Now - _context.LastReceivedHeartbeat).TotalSeconds > 30)
                {
                    _context.Events.PublishStopped();
                }
            }
        }

    }
}
