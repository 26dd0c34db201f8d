using System;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.Core.Helpers
{
    public class AntiBlinkToggle
    {
        public AntiBlinkToggle(Action turnOnAction, Action turnOffAction, int delayInMilliseconds)
        {
            this.turnOnAction = turnOnAction;
            this.turnOffAction = turnOffAction;
            this.delay = delayInMilliseconds;
        }
        /// <summary>
        /// Requests to turn the toggle on
        /// </summary>
        public void SwitchOn()
        {
            lock(progressBarStatusChangeLockObject)
            {
                switch (toggleStatus)
                {
                    case ToggleStatus.ON:
                    case ToggleStatus.OFF_ChangeRequested:
                        return;
                    case ToggleStatus.OFF:
                        {
                            toggleStatus = ToggleStatus.OFF_ChangeRequested;
                            Task.Run(() =>
                            {
                                ApplyRequest(ToggleStatus.OFF_ChangeRequested, cancelProgressBarStatusChangeTokenSource.Token);
                            }, cancelProgressBarStatusChangeTokenSource.Token);
                        }
                        break;
                    case ToggleStatus.ON_ChangeRequested:
                        {
                            toggleStatus = ToggleStatus.ON;
                            cancelProgressBarStatusChangeTokenSource.Cancel();
                            cancelProgressBarStatusChangeTokenSource = new CancellationTokenSource();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Requests to turn the toggle off
        /// </summary>
        public void SwitchOff()
        {
            lock (progressBarStatusChangeLockObject)
            {
                switch (toggleStatus)
                {
                    case ToggleStatus.OFF:
                    case ToggleStatus.ON_ChangeRequested:
                        return;
                    case ToggleStatus.OFF_ChangeRequested:
                        {                           
                            // we were in the state when switch returns back to old state
                            // cancel currently running toggle on or off and make it off
                            toggleStatus = ToggleStatus.OFF;
                            cancelProgressBarStatusChangeTokenSource.Cancel();
                            cancelProgressBarStatusChangeTokenSource = new CancellationTokenSource();
                        }
                        break;
                    case ToggleStatus.ON:
                        {
                            toggleStatus = ToggleStatus.ON_ChangeRequested;                            
                            Task.Run(async () =>
                            {
                                ApplyRequest(ToggleStatus.ON_ChangeRequested, cancelProgressBarStatusChangeTokenSource.Token);
                            }, cancelProgressBarStatusChangeTokenSource.Token);
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Applies the requested action only if it is required
        /// </summary>
        /// <param name="toggleStatus">The action requested</param>
        /// <param name="cancellationToken">on cancellation delay is cancelled</param>
        private void ApplyRequest(ToggleStatus toggleStatus, CancellationToken cancellationToken)
        {
            Thread.Sleep(delay);
            if (cancellationToken.IsCancellationRequested) return;
            lock (progressBarStatusChangeLockObject)
            {
                // delay is cancelled in this place, but we are still doing our job, so we need to double-check this in the lock
                if (cancellationToken.IsCancellationRequested) return;

                // Check if the status was NOT changed to opposite while the request was "delayed"
                if (this.toggleStatus ==  toggleStatus)
                {
                    switch (toggleStatus)
                    {
                        case ToggleStatus.ON_ChangeRequested:
                            this.toggleStatus = ToggleStatus.OFF;
                            turnOffAction.Invoke();
                            break;
                        case ToggleStatus.OFF_ChangeRequested:
                            this.toggleStatus = ToggleStatus.ON;
                            turnOnAction.Invoke();
                            break;
                    }
                }       
            }
        }

        public bool IsTurnedOn()
        {
            lock (progressBarStatusChangeLockObject)
            {
                return toggleStatus == ToggleStatus.ON || toggleStatus == ToggleStatus.ON_ChangeRequested;
            }
        }

        private Action turnOnAction;
        private Action turnOffAction;
        /// <summary>
        /// This must be changed only in lock (progressBarStatusChangeLock)
        /// </summary>
        private ToggleStatus toggleStatus = ToggleStatus.OFF;
        private CancellationTokenSource cancelProgressBarStatusChangeTokenSource = new CancellationTokenSource();
        private object progressBarStatusChangeLockObject = new object();
        private int delay = 200;
        public enum ToggleStatus { ON, OFF, ON_ChangeRequested, OFF_ChangeRequested }
    }   
}
