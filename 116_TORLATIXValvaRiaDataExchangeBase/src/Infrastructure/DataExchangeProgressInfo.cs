/*
 * Tracks progress of a run. StepsCount holds the estimated total. Increment advances CurrentStep,
 * replaces the status text and raises ProgressUpdated with this object.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeProgressInfo
    {
        public int StepsCount { get; set; }

        public int CurrentStep { get; private set; }

        public string CurrentStatusText { get; private set; }

        /// <summary>
        /// With a step of 1 and a null text, as a handler with no status gives, the displayed text
        /// becomes null.
        /// </summary>
        public void Increment(int byValue, string statusText = "")
        {
            CurrentStep += byValue;
            CurrentStatusText = statusText;
            OnProgressUpdated();
        }

        public event Action<DataExchangeProgressInfo> ProgressUpdated;

        protected virtual void OnProgressUpdated()
        {
            ProgressUpdated?.Invoke(this);
        }
    }
}
