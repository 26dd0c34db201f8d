/*
 * Measures elapsed milliseconds with the system's high-resolution performance counter. StartTimer
 * records a start count, and InterimTime converts the counts since then into milliseconds and
 * keeps the latest value in TimeMS.
 */
using System;
using System.ComponentModel;

namespace TORLATIX.Core
{
	public class clsPrecisionTimer
	{
		// counter contains "ticks" of frequency
		/// <summary>
		/// Ticks of timer frequency
		/// </summary>
		private Int64 m_timerStart;
		private Int64 m_timerEnd;
		private Int64 m_timerFreq;

		private double m_timeMS;

		//=== Constructors ===

		#region Constructors

		public clsPrecisionTimer()
		{
			const string METHOD_NAME = "Constructor";
			
			m_timerStart = 0;
			m_timerEnd = 0;

			// Construction fails outright when no counter frequency can be obtained.
			if (!clsWinAPI.QueryPerformanceFrequency(out m_timerFreq))
				throw new Win32Exception(
					"clsPrecisionTimer, " + METHOD_NAME + ": high-resolution performance counter is not available on this system");
		}

		#endregion

		//=== Properties ===

		#region Properteis

		public double TimeMS
		{
			get { return m_timeMS; }
		}

		public long TimerFrequency
		{
			get { return m_timerFreq; }
		}

		#endregion

		//=== Methods ===

		public void StartTimer()
		{
			// Sleep(0) gives up the rest of the thread's time slice before the start count is
			// read.
			System.Threading.Thread.Sleep(0);
			clsWinAPI.QueryPerformanceCounter(out m_timerStart);
		}

		public double InterimTime()
		{
			clsWinAPI.QueryPerformanceCounter(out m_timerEnd);
			// The start count is not reset, so repeated calls all measure from the same start; for
			// example 25,000 ticks at 10,000,000 per second give 2.5 ms.
			m_timeMS = ((double)1000 * (m_timerEnd - m_timerStart)) / m_timerFreq;

			return m_timeMS;
		}
	}
}
