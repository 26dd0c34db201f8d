/*
 * Polls an ILiveRecorder on a background task and forwards each frame that is non-null and valid
 * to the connector for processing, sleeping 1 ms between polls. Start must run before Stop, which
 * cancels the loop and waits for it to finish.
 */
using TORLATIX.ValvaRia.AI.SDK.Interfaces;
using TORLATIX.ValvaRia.AI.SDK.Models;
using System.Threading;
using System.Threading.Tasks;
using static TORLATIX.ValvaRia.AI.SDK.Models.Log;

namespace TORLATIX.ValvaRia.AI.SDK.Live
{
    public class LiveDetector
    {
        private AIConnector _connector;
        private CancellationTokenSource _cancelSource;
        private Task _liveDetectorTask;
        private ILiveRecorder _liveRecorder;

        public LiveDetector(AIConnector con, ILiveRecorder liveRecorder)
        {
            _connector = con;
            _liveRecorder = liveRecorder;
        }

        public void Start()
        {
            _cancelSource = new CancellationTokenSource();
            _liveDetectorTask = Task.Factory.StartNew(this.Run, _cancelSource.Token);
        }

        public void Stop()
        {
            _cancelSource.Cancel();
            _liveDetectorTask.Wait();
        }

        private void Run()
        {
            // A null recorder is logged as NOT OK, but the loop still runs and idles until it is
            // cancelled.
            _connector.Context.CreateLog(LogType.INFO, "LiveRecorder", "starting " + ((_liveRecorder != null) ? "[OK]" : "[NOT OK]"));
            while (!_cancelSource.IsCancellationRequested)
            {
                if (_liveRecorder != null)
                {
                    var frame = _liveRecorder.GetRecordFrame();
                    if (frame != null && frame.IsValid)
                    {
                       _connector.ProcessFrame(frame);
                    }
                }

                Thread.Sleep(1);
            }
        }
    }
}
