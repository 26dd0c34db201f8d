/*
 * Holds state for a pending request: remaining wait time in milliseconds, a timeout action, a
 * result-received check and a delete mark.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    public class MQRequestCallback
    {
        public int RemainingWaitTime;
        public Action onTimeOut;
        public Func<bool> IsResultReceived;
        public bool markDelete = false;

        public void TimeOutValue(int milliseconds)
        {
            RemainingWaitTime = milliseconds;
        }
    }
}
