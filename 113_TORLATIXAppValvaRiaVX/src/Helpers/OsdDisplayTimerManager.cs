/*
 * Re-issues the owner's on-screen text on a Windows Forms timer and clears the board's user OSD
 * layer when stopped. Start records a start time and ticks at least every 50 ms. Each tick
 * compares the elapsed time with the display time less a refresh margin; once that is reached it
 * calls the owner's DisplayOSDInfo(true) and restarts the count. Dispose tears the timer down and
 * clears the layer only if such a re-display happened.
 */
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.Core.Logs;
using System;
using System.Windows.Forms;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
	/// <summary>
	/// This class handles timer functioants for the purposes of deciding when to hide osd text on the board.
	/// </summary>
	/// <seealso cref="System.IDisposable" />
	public class OsdDisplayTimerManager : IDisposable
	{
		public EventHandler<bool> OSDTextVisibilityChanged;
		private readonly ILogger _logger = Logger.Get<OsdDisplayTimerManager>(VXComponent.FastAPIManager);
		private readonly Obs1 _owner;
		private System.Windows.Forms.Timer _timer;
		private DateTime? _startTime;
		private int? _displayTimeSeconds;
		private bool _textDisplayedTooLong;
		private int _displayRefreshThresholdMs;

		public OsdDisplayTimerManager(Obs1 owner)
		{
			_owner = owner;
		}

		public void Start(int intervalInMs, int? displayTimeSeconds, int displayRefreshThresholdMs)
		{
			_displayTimeSeconds = displayTimeSeconds;
			_displayRefreshThresholdMs = displayRefreshThresholdMs;
			_timer = new System.Windows.Forms.Timer();
			_textDisplayedTooLong = false;
			// Intervals below 50 ms are raised to 50, so a 10 ms request ticks every 50 ms.
			_timer.Interval = Math.Max(intervalInMs, 50);
			_timer.Tick += Timer_Tick;
			_startTime = DateTime.Now;
			_timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			if (_startTime.HasValue && _timer != null)
			{
				TimeSpan elapsedTime = DateTime.Now - _startTime.Value;
				if (!_displayTimeSeconds.HasValue)
				{
					_logger.Error("Cannot get display time for observation text from ValvaRiaCOMM common settings during Timer_Tick");
					Dispose();
					return;
				}
				// The value is in milliseconds: 5 seconds with a 500 ms threshold gives 5000 - 500
				// = 4500 ms, so the owner is called 500 ms before the full display time.
				double totalDelayedSeconds = _displayTimeSeconds.GetValueOrDefault() * 1000 - _displayRefreshThresholdMs;

				if (elapsedTime.TotalMilliseconds >= totalDelayedSeconds)
				{
					_textDisplayedTooLong = true;
					_timer.Stop();
					_owner.DisplayOSDInfo(true);
					// Resetting the start time makes the next call come one full period later
					// instead of on every following tick.
					_startTime = DateTime.Now;
					_timer.Start();
				}
			}
		}

		public void Dispose()
		{
			if (_timer != null)
			{
				_timer.Tick -= Timer_Tick;
				_timer.Stop();
				_timer.Dispose();
				_timer = null;
				if (_textDisplayedTooLong)
				{
					ClearOSDInfo();
				}
			}
		}

		/// <summary>
		/// Clear board osd layer
		/// </summary>
		public void ClearOSDInfo()
		{
			if (Super.ValvaRiaCOMM != null && _owner.IsTextDisplayedToOSD)
			{
				Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ShowOSDInfo, (int)OSDInfoLayer.User, 0, 0, string.Empty);
				SetIsTextDisplayedToOSD(false);
			}
		}

		public virtual void SetIsTextDisplayedToOSD(bool isDisplayed)
		{
			OSDTextVisibilityChanged.Invoke(this, isDisplayed);
		}
	}
}
