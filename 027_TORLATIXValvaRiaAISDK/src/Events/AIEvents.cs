/*
 * Queues SDK events from any thread and raises them from one long-running loop. Publish methods
 * log where needed and enqueue an EventContext. The loop dequeues one entry per pass, about every
 * millisecond. It raises frame-processed events directly on the loop's thread and posts every
 * other type as a task to the scheduler captured at construction, usually the UI thread. Events
 * can be published before Start; they wait in the queue. Entries still queued when Stop cancels
 * the loop are not raised.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Events
{
    using TORLATIX.ValvaRia.AI.SDK.Context;
    using TORLATIX.ValvaRia.AI.SDK.Models;
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;
    public class AIEvents
    {
        /// <summary>
        /// FromCurrentSynchronizationContext throws when the constructing thread has no
        /// synchronization context.
        /// </summary>
        private readonly TaskScheduler _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        private ConcurrentQueue<EventContext> _eventsQueue = new ConcurrentQueue<EventContext>();
        private AIContext _context;
        private Task _eventTask;
        private CancellationTokenSource _cancelSource;

        #region public events

        public event EventHandler<AIBrokerStartedEventArgs> AIBrokerStarted;
        public event EventHandler AIBrokerStopped;
        public event EventHandler<ErrorEventArgs> ProcessError;
        public event EventHandler<FrameProcessedEventArgs> FrameProcessed;
        public event EventHandler StartingUp;
        public event EventHandler ScanCanceled;
        public event EventHandler<WaterLevelEventArgs> WaterLevelUpdated;
        public event EventHandler<ContoursEventArgs> ContoursUpdated;
        #endregion
        /// <summary>
        /// Pairs an event type with the args that OnRaiseEvent casts to the matching EventArgs
        /// subclass.
        /// </summary>
        private class EventContext
        {
            public enum EventType
            {
                AIBROKERSTARTED,
                AIBROKERSTOPPED,
                PROCESSERROR,
                FRAMEPROCESSED,
                SCANPROCESSED,
                STARTINGUP,
                WATERLEVELUPDATED,
                CONTOURSUPDATED
            }

            public EventType Type { get; set; }
            public EventArgs Args { get; set; }
        }

        public AIEvents(AIContext context)
        {
            _context = context;
        }

        public void Start()
        {
            _cancelSource = new CancellationTokenSource();
            
            var t = Task.Factory.StartNew(ProcessEvent, _cancelSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            _eventTask = t.Unwrap();
        }

        public void Stop()
        {
            _cancelSource.Cancel();
            // Blocks until the loop has finished its current pass and exited.
            _eventTask.Wait();
        }

        private async Task ProcessEvent()
        {
            
            while (!_cancelSource.IsCancellationRequested)
            {
               
                if (!_eventsQueue.IsEmpty)
                {
                    EventContext ctx = null;
                    _eventsQueue.TryDequeue(out ctx);
                    if (ctx != null)
                    {
                        // Frame events run synchronously on the loop thread, so a slow
                        // FrameProcessed handler delays every queued event and does not run on the
                        // UI thread.
                        if (ctx.Type == EventContext.EventType.FRAMEPROCESSED)
                        {
                            OnRaiseEvent(ctx);
                        }
                        else
                        {
                            // The UI task is started without being awaited. A posted event can
                            // therefore finish after frame events that were queued later.
                            Task t = new Task(() =>
                            {
                                OnRaiseEvent(ctx);
                            });


                            t.Start(_uiScheduler);
                        }
                       
                    }
                }
            
                await Task.Delay(1);
            }
        }

        private void OnRaiseEvent(EventContext ctx)
        {
            // Each publisher sets Args to the type cast for its case, so a mismatched pair would
            // throw InvalidCastException here. Events with no subscribers are skipped by the
            // null-conditional invoke.
            switch (ctx.Type)
            {
                case EventContext.EventType.AIBROKERSTARTED:
                    this.AIBrokerStarted?.Invoke(this, (AIBrokerStartedEventArgs)ctx.Args);
                    break;
                case EventContext.EventType.AIBROKERSTOPPED:
                    this.AIBrokerStopped?.Invoke(this, ctx.Args);
                    break;
                case EventContext.EventType.FRAMEPROCESSED:
                    this.FrameProcessed?.Invoke(this, (FrameProcessedEventArgs)ctx.Args);
                    break;
                case EventContext.EventType.PROCESSERROR:
                    this.ProcessError?.Invoke(this, (ErrorEventArgs)ctx.Args);
                    break;
                case EventContext.EventType.STARTINGUP:
                    this.StartingUp?.Invoke(this, ctx.Args);
                    break;
                case EventContext.EventType.WATERLEVELUPDATED:
                    this.WaterLevelUpdated?.Invoke(this, (WaterLevelEventArgs)ctx.Args);
                    break;
                case EventContext.EventType.CONTOURSUPDATED:
                    this.ContoursUpdated?.Invoke(this, (ContoursEventArgs)ctx.Args);
                    break;
                default:
                    break;
            }
        }

        public void PublishError(TORLATIX.ValvaRia.AI.SDK.Models.Error error)
        {
            // A null description is logged as an empty string.
            _context.CreateLog(TORLATIX.ValvaRia.AI.SDK.Models.Log.LogType.ERROR, "Error: " + error.Code, error.Description ?? "");
            _eventsQueue.Enqueue(new EventContext
            {
                Type = EventContext.EventType.PROCESSERROR,
                Args = new ErrorEventArgs
                {
                    Error = error
                }
            });
        }

        public void PublishStopped()
        {
            // The context is reset before the event is queued, so AIBrokerStopped handlers see
            // IsActive false, Version "unknown" and no valid heartbeat.
            _context.Reset();
            _context.CreateLog(TORLATIX.ValvaRia.AI.SDK.Models.Log.LogType.INFO, "AI Broker has stopped", "");
            
            _eventsQueue.Enqueue(new EventContext
            {
                Type = EventContext.EventType.AIBROKERSTOPPED,
                Args = new EventArgs()
            });
        }

        public void PublishStartingUp()
        {
            _eventsQueue.Enqueue(new EventContext
            {
                Type = EventContext.EventType.STARTINGUP
                ,
                Args = new EventArgs()
            });
        }

        public void PublishStarted(string version = "")
        {
            // Only the first call while inactive logs and raises AIBrokerStarted. Later calls are
            // ignored until PublishStopped or Reset sets IsActive back to false.
            if (!_context.IsActive)
            {
                _context.IsActive = true;
                _context.Version = version;
                if (!string.IsNullOrEmpty(version))
                {
                    _context.CreateLog(TORLATIX.ValvaRia.AI.SDK.Models.Log.LogType.INFO, "AI Broker connected - " + version, "");
                }
                else
                {
                    _context.CreateLog(TORLATIX.ValvaRia.AI.SDK.Models.Log.LogType.INFO, "AI Broker connected", "");
                }

                _eventsQueue.Enqueue(new EventContext
                {
                    Type = EventContext.EventType.AIBROKERSTARTED,
                    Args = new AIBrokerStartedEventArgs
                    {
                        Version = version
                    }
                });
            }
        }

        public void PublishFrameProcessed(FrameContext frame)
        {
            // In debug mode every result is logged, so frame.Results must not be null here or the
            // foreach throws.
            if (this._context.CurrentConfig.DebugMode)
            {
                _context.CreateLog(Log.LogType.INFO, "Frame processed", frame.ToString() ?? "");
                foreach (var result in frame.Results)
                {

                    _context.CreateLog(Log.LogType.INFO, $"PARAM F={frame.Id}", result.ToString());
                }
            }

            _eventsQueue.Enqueue(new EventContext
            {
                Type = EventContext.EventType.FRAMEPROCESSED,
                Args = new FrameProcessedEventArgs
                {
                    Frame = frame
                }
            });
        }

        public void PublishWaterLevelUpdate(FrameResult waterLevel)
        {
            // The message text comes from FrameResult.ToString.
            _context.CreateLog(Log.LogType.INFO, $"Water level changed : {waterLevel}", "");
            _eventsQueue.Enqueue(new EventContext
            {
                Type = EventContext.EventType.WATERLEVELUPDATED,
                Args = new WaterLevelEventArgs
                {
                    Level = waterLevel
                }
            });
        }

        /// <summary>
        /// Queued without a log entry. The frame goes to ContoursUpdated handlers on the captured
        /// scheduler, not on the loop thread.
        /// </summary>
        public void PublishContours(FrameContext frame)
        {
            _eventsQueue.Enqueue(new EventContext
            {
                Type = EventContext.EventType.CONTOURSUPDATED
                ,
                Args = new ContoursEventArgs
                {
                    Frame = frame
                }
            });

        }
    }
}
