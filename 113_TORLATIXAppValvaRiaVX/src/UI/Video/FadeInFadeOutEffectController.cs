/*
 * Shows and hides an element with two storyboards looked up from the element's resources, and
 * tracks whether it is shown in a flag. Each fade-in request restarts one shared dispatcher timer,
 * and that timer's tick starts the fade-out. Repeated requests therefore keep the element visible
 * longer. Dispose stops the timer and detaches its handler.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
	class FadeInFadeOutEffectController : IDisposable
	{
		private readonly FrameworkElement _element;
		private readonly Storyboard _fadeInStoryboard;
		private readonly Storyboard _fadeOutStoryboard;
		private DispatcherTimer? _timer;
		private bool _isVisible;
		private DateTime _creationTime;

		public FadeInFadeOutEffectController(FrameworkElement element, string fadeInStoryboardName, string fadeOutStoryboardName)
		{
			_element = element;

			_fadeInStoryboard  = FindStoryboard(fadeInStoryboardName);
			_fadeOutStoryboard = FindStoryboard(fadeOutStoryboardName);

			_creationTime = DateTime.Now;
		}

		public void StartFadeIn(TimeSpan timeToStayVisible)
		{
			// ignore fade-in requests that arrive shortly after creation
			if (DateTime.Now - _creationTime < TimeSpan.FromMilliseconds(400))
				return;

			// The timer restarts even when the element is already shown, so each request resets
			// the countdown and only the storyboard start is skipped.
			StopFadeOutTimer();
			SetFadeOutTimer(timeToStayVisible);

			if (_isVisible)
				return;

			_fadeInStoryboard.Begin();
			_isVisible = true;
		}

		private void StopFadeOutTimer()
		{
			_timer?.Stop();
		}

		private void SetFadeOutTimer(TimeSpan timespan)
		{
			var timer = _timer;
			if (timer == null)
			{
				// Created on first use and reused afterwards, so the Tick handler is attached only
				// once.
				timer = new DispatcherTimer();
				timer.Tick += FadeOutTimerTick;
			}
			timer.Interval = timespan;

			timer.Start();

			_timer = timer;
		}

		private void FadeOutTimerTick(object? sender, EventArgs e)
		{
			_timer?.Stop();
			StartFadeOut();
		}

		public void StartFadeOut()
		{
			// Hovering keeps the element shown. The tick has already stopped the timer, so the
			// element stays shown until the next fade-in request sets the timer again.
			if (_element.IsMouseOver)
				return;

			if (!_isVisible)
				return;

			_isVisible = false;
			_fadeOutStoryboard.Begin();
		}

		private Storyboard FindStoryboard(string storyboardName)
		{
			var storyboard = _element.FindResource(storyboardName) as Storyboard;

			if (storyboard == null)
				throw new Exception("Failed to find resource " + storyboardName);

			return storyboard;
		}

		public void Dispose()
		{
			var timer = _timer;
			if (timer != null)
			{
				timer.Stop();
				timer.Tick -= FadeOutTimerTick;
			}
		}
	}
}
