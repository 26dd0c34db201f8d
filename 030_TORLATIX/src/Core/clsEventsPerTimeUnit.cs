using System.Diagnostics;

namespace TORLATIX.Core
{
    /// <summary>
    /// Measures number of events per time unit.
    /// </summary>
    public class clsEventsPerTimeUnit
    {
        private const string CLASS_NAME = "EventsPerUnit";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.System;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warn;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;

        private Stopwatch m_sw;
        private int m_unit; // time unit in millisec
        private long m_events;
        private long m_eventsInUnit;
        private long m_eventsPerUnit;

        /// <summary>
        /// Creates a new object: One second is default unit in milli sec.
        /// </summary>
        public clsEventsPerTimeUnit()
        {
            m_unit = 1000;
            m_sw = new Stopwatch();
            m_sw.Start();
        }

        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="unit">Time unit in millisec (1 sec = 1000 millisec)</param>
        public clsEventsPerTimeUnit(int unit)
        {
            m_unit = unit;
            // Zero or a negative unit would make every call count as a full unit and divide by an
            // elapsed time of zero, so 1000 ms is used instead.
            if (m_unit <= 0)
            {
                m_unit = 1000;
            }
            m_sw = new Stopwatch();
            m_sw.Start();
        }

        /// <summary>
        /// Adds number of events to the counters.
        /// </summary>
        /// <param name="count">Number of events</param>
        public void AddEvents(long count)
        {
            m_events += count;
            // A negative count lowers both counters; nothing guards against that.
            m_eventsInUnit += count;
            Calculate();
        }

        /// <summary>
        /// Increment event counters by one.
        /// </summary>
        public void IncrementEvents()
        {
            m_events++;
            m_eventsInUnit++;
            Calculate();
        }

        /// <summary>
        /// Returns current number of events per time unit. 
        /// </summary>
        /// <returns></returns>
        public long GetEventsPerUnit()
        {
            // start calculation
            Calculate();

            return m_eventsPerUnit;
        }

        /// <summary>
        /// Number of events (starting at "zero" when built-in).
        /// </summary>
        /// <returns></returns>
        public long GetEvents()
        {
            // This is the total since construction; it is never reset by Calculate.
            return m_events;
        }

        private void Calculate()
        {
            // do calculation if necessary
            if (m_sw.ElapsedMilliseconds >= m_unit)
            {
                // get real time units according the the Stopwatch
                double realUnits = (double)m_sw.ElapsedMilliseconds / (double)m_unit;

                // calculates events per Unit
                m_eventsPerUnit = (int)(m_eventsInUnit / realUnits);

                // new time diff calculation
                m_sw.Reset();
                m_sw.Start();

                // reset events in unit
                m_eventsInUnit = 0;
            }
        }
    } // EventsPerUnit
}
