/*
 * Shows progress and error notifications in a status bar, using one panel for text and one for a
 * progress bar. The constructor subscribes to the static ProgressNotification events and makes the
 * instance Main. Each handler re-posts itself to the UI thread captured at construction. It then
 * logs a timestamped entry, sets the label text and starts a fading background on the label (amber
 * for progress, red for exceptions). It also updates the bar's range and value; an End flag resets
 * the bar 500 ms later. A one-second reset timer, started after each notification, clears the
 * label colours. A click on the text panel shows the logged entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using System.Drawing;
using TORLATIX.ValvaRia.Database;
using TORLATIX.App.ValvaRia.VX.Helpers;

namespace TORLATIX.App.ValvaRia.VX
{
    public class ProgressNotificationReceiver
    {
	    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ProgressNotificationReceiver";
		private Form m_Form;
		private UltraStatusPanel _labelControl;
		private UltraStatusPanel _progressControl;
		/// <summary>
		/// Set by Initialize, so it points to the most recently constructed receiver.
		/// </summary>
		public static ProgressNotificationReceiver Main { get; set; }
		private System.Windows.Forms.Timer m_TimerEndProgress;
		private System.Windows.Forms.Timer m_TimerAnimation1;
		/// <summary>
		/// Milliseconds between animation steps.
		/// </summary>
		private const int m_TimerAnimation1Interval = 30;
		private Color m_Animation1ColorFrom;
		private Color m_Animation1ColorFrom2;
		private Color m_Animation1ColorTo;
		/// <summary>
		/// Fade progress: 0 at the start colour, about 1 at the target colour.
		/// </summary>
		private float m_Animation1Percent;
		private System.Windows.Forms.Timer m_TimerResetAnimation;
		/// <summary>
		/// Entries such as "14:05:09: Saving"; a click on the label panel shows them.
		/// </summary>
		private List<string> m_Notifications = new List<string>();
		private Color m_OriginalTextColor;
		private ToolTip m_ProgressBarToolTip;
		// The main window's thread, where the receiver is made, and its message loop: notifications raised on another
		// thread (before the window has a handle, InvokeRequired is false there too) are handled on it.
		private readonly System.Threading.Thread m_UiThread = System.Threading.Thread.CurrentThread;
		/// <summary>
		/// Captured together with m_UiThread; Post queues a handler call onto this context without
		/// making the raising thread wait.
		/// </summary>
		private readonly System.Threading.SynchronizationContext m_UiContext = System.Threading.SynchronizationContext.Current;

		public ProgressNotificationReceiver(Form form, UltraStatusPanel labelControl, UltraStatusPanel progressControl)
		{
			_progressControl = progressControl;
			_labelControl = labelControl;
			Initialize();
		}

		/// <summary>
		/// Its started reset timer ticks about a second after construction and clears any label
		/// colours.
		/// </summary>
		private void Initialize()
		{
			Main = this;

			m_TimerResetAnimation = new System.Windows.Forms.Timer();
			m_TimerResetAnimation.Interval = 1000;
			m_TimerResetAnimation.Tick += TimerResetAnimation_Tick;
			m_TimerResetAnimation.Start();

			ProgressNotification.NewProgressEvent += ProgressNotification_NewProgressEvent;
			ProgressNotification.NewExceptionEvent += ProgressNotification_NewExceptionEvent;
			ProgressNotification.NewFatalExceptionEvent += ProgressNotification_NewFatalExceptionEvent;

			_labelControl.UltraStatusBar.PanelClick += UltraStatusBar_PanelClick;
		}

		/// <summary>
		/// One-shot behaviour: the timer stops itself, so each Start yields a single
		/// ResetAnimation.
		/// </summary>
		private void TimerResetAnimation_Tick(object sender, EventArgs e)
		{
			m_TimerResetAnimation.Stop();
			ResetAnimation();
		}
		/// <summary>
		/// Only clicks on the label panel, matched by Key, open the list; clicks on the progress
		/// panel are ignored.
		/// </summary>
		private void UltraStatusBar_PanelClick(object sender, PanelClickEventArgs e)
		{
			if (e.Panel.Key.Equals(_labelControl.Key))
			{
				Super.ShowNotificationList(m_Notifications);
			}
		}

		/// <summary>
		/// Stops and disposes any running fade and sets the label's colours back to Color.Empty,
		/// but only while the label is visible. Both StartAnimation methods call this first, so the
		/// field holds at most one animation timer at a time.
		/// </summary>
		public void ResetAnimation()
		{
			if (m_TimerAnimation1 != null)
			{
				m_TimerAnimation1.Stop();
				m_TimerAnimation1.Enabled = false;
				m_TimerAnimation1.Dispose();
				m_TimerAnimation1 = null;
			}

			if (_labelControl != null && _labelControl.Visible)
			{
				try
				{
					_labelControl.Appearance.BackColor = Color.Empty;
					_labelControl.Appearance.BackColor2 = Color.Empty;
					_labelControl.Appearance.ForeColor = Color.Empty;
				}
				catch { }
			}
		}

		private void ProgressNotification_NewProgressEvent(ProgressNotificationInfo e)
		{
			// Off the UI thread, the same call is posted with the same argument and this call
			// returns; the posted call then passes this check.
			if (System.Threading.Thread.CurrentThread != m_UiThread) { m_UiContext.Post(_ => ProgressNotification_NewProgressEvent(e), null); return; }
			try
			{
				ResetAnimation();
				// An empty translated text logs nothing, leaves the label alone and starts no
				// fade. The bar below is still updated.
				if (e.TextTranslated != "")
				{
					m_Notifications.Add($"{DateTime.Now.ToString("HH:mm:ss")}: {e.TextTranslated}");
				}

				if (_labelControl != null && e.TextTranslated != "")
				{
					_labelControl.UltraStatusBar.BeginInvokeIfRequired(() =>
					{
						_labelControl.Text = e.TextTranslated;
						if (!_labelControl.Visible)
							_labelControl.Visible = true;
					});
					StartAnimation1();
				}

				// Values below 0 or above Max skip the bar completely. For example, Value 12 with
				// Max 10 leaves the bar unchanged.
				if (_progressControl != null && e.Value >= 0 && e.Value <= e.Max)
				{
					if (e.Start)
						_progressControl.Visible = true;
					if (_progressControl.ProgressBarInfo.Minimum != (int)e.Min)
						_progressControl.ProgressBarInfo.Minimum = (int)e.Min;
					if (_progressControl.ProgressBarInfo.Maximum != (int)e.Max)
						_progressControl.ProgressBarInfo.Maximum = (int)e.Max;

					// The tooltip is created on first need and reused until TimerEndProgress_Tick
					// disposes it.
					if (e.TextCoded != "" && _progressControl.UIElement != null)
					{
						if (m_ProgressBarToolTip == null) m_ProgressBarToolTip = new ToolTip();
						m_ProgressBarToolTip.SetToolTip(_progressControl.UIElement.Control, e.TextTranslated);
					}

					_progressControl.ProgressBarInfo.Value = (int)e.Value;
					if (!_progressControl.Visible)
						_progressControl.Visible = true;

					if (e.End)
					{
						// If a previous end timer is still pending, it is stopped and disposed
						// before being replaced.
						if (m_TimerEndProgress != null)
						{
							m_TimerEndProgress.Stop();
							m_TimerEndProgress.Dispose();
						}
						// Each End gets a fresh 500 ms timer, so the bar returns to its minimum
						// 500 ms after the last End.
						m_TimerEndProgress = new System.Windows.Forms.Timer();
						m_TimerEndProgress.Interval = 500;
						m_TimerEndProgress.Tick += TimerEndProgress_Tick;
						m_TimerEndProgress.Start();
					}
				}

				// If the reset timer is still running from an earlier notification, Start leaves
				// its schedule as it is. Otherwise ResetAnimation runs about a second from now,
				// even if the fade has not finished.
				m_TimerResetAnimation.Start();
			}
			catch { }
		}

		/// <summary>
		/// Works like the exception handler below but shows no dialog. It always logs an entry and
		/// starts the red fade, even for empty text.
		/// </summary>
		private void ProgressNotification_NewFatalExceptionEvent(ProgressNotificationInfo e)
		{
			if (System.Threading.Thread.CurrentThread != m_UiThread) { m_UiContext.Post(_ => ProgressNotification_NewFatalExceptionEvent(e), null); return; }
			ResetAnimation();

			m_Notifications.Add($"{DateTime.Now.ToString("HH:mm:ss")}: {e.TextTranslated}");

			if (_labelControl != null)
			{
				_labelControl.UltraStatusBar.BeginInvokeIfRequired(() =>
				{
					_labelControl.Text = e.TextTranslated;
					if (!_labelControl.Visible)
						_labelControl.Visible = true;
				});
				StartAnimationException();
			}

			if (_progressControl != null && e.Value >= 0 && e.Value <= e.Max)
			{
				if (e.Start)
					_progressControl.Visible = true;
				if (_progressControl.ProgressBarInfo.Minimum != (int)e.Min)
					_progressControl.ProgressBarInfo.Minimum = (int)e.Min;
				if (_progressControl.ProgressBarInfo.Maximum != (int)e.Max)
					_progressControl.ProgressBarInfo.Maximum = (int)e.Max;
				_progressControl.ProgressBarInfo.Value = (int)e.Value;
				if (!_progressControl.Visible)
					_progressControl.Visible = true;
				if (e.End)
				{
					if (m_TimerEndProgress != null)
					{
						m_TimerEndProgress.Stop();
						m_TimerEndProgress.Dispose();
					}
					m_TimerEndProgress = new System.Windows.Forms.Timer();
					m_TimerEndProgress.Interval = 500;
					m_TimerEndProgress.Tick += TimerEndProgress_Tick;
					m_TimerEndProgress.Start();
				}
			}

			m_TimerResetAnimation.Start();
		}

		/// <summary>
		/// Like the fatal handler, but a non-blank TextDialog is also shown in a message box, from
		/// inside the UI callback, after the label is set.
		/// </summary>
		private void ProgressNotification_NewExceptionEvent(ProgressNotificationInfo e)
		{
			if (System.Threading.Thread.CurrentThread != m_UiThread) { m_UiContext.Post(_ => ProgressNotification_NewExceptionEvent(e), null); return; }
			ResetAnimation();

			m_Notifications.Add($"{DateTime.Now.ToString("HH:mm:ss")}: {e.TextTranslated}");

			if (_labelControl != null)
			{
				_labelControl.UltraStatusBar.BeginInvokeIfRequired(() =>
				{
					_labelControl.Text = e.TextTranslated;
					if (!_labelControl.Visible)
						_labelControl.Visible = true;
					if (!string.IsNullOrWhiteSpace(e.TextDialog))
					{
						VXMessageBox.Show(e.TextDialog);
					}
				});
				StartAnimationException();
			}

			if (_progressControl != null && e.Value >= 0 && e.Value <= e.Max)
			{
				if (e.Start)
					_progressControl.Visible = true;
				if (_progressControl.ProgressBarInfo.Minimum != (int)e.Min)
					_progressControl.ProgressBarInfo.Minimum = (int)e.Min;
				if (_progressControl.ProgressBarInfo.Maximum != (int)e.Max)
					_progressControl.ProgressBarInfo.Maximum = (int)e.Max;
				_progressControl.ProgressBarInfo.Value = (int)e.Value;
				if (!_progressControl.Visible)
					_progressControl.Visible = true;
				if (e.End)
				{
					if (m_TimerEndProgress != null)
					{
						m_TimerEndProgress.Stop();
						m_TimerEndProgress.Dispose();
					}
					m_TimerEndProgress = new System.Windows.Forms.Timer();
					m_TimerEndProgress.Interval = 500;
					m_TimerEndProgress.Tick += TimerEndProgress_Tick;
					m_TimerEndProgress.Start();
				}
			}

			m_TimerResetAnimation.Start();
		}

		/// <summary>
		/// Disposes the end timer and the tooltip, then moves the bar back to its Minimum. The bar
		/// stays visible.
		/// </summary>
		private void TimerEndProgress_Tick(object sender, EventArgs e)
		{
			if (m_TimerEndProgress != null)
			{
				m_TimerEndProgress.Stop();
				m_TimerEndProgress.Enabled = false;
				m_TimerEndProgress.Dispose();
				m_TimerEndProgress = null;
			}

			if (_progressControl != null)
			{
				if (m_ProgressBarToolTip != null)
				{
					m_ProgressBarToolTip.RemoveAll();
					m_ProgressBarToolTip.Dispose();
					m_ProgressBarToolTip = null;
				}

				_progressControl.ProgressBarInfo.Value = _progressControl.ProgressBarInfo.Minimum;
				_progressControl.UltraStatusBar.Refresh();
			}
		}

		/// <summary>
		/// Red fade with white label text. The current fore colour is stored before it is
		/// overwritten.
		/// </summary>
		private void StartAnimationException()
		{
			ResetAnimation();

			if (_labelControl != null)
			{
				m_OriginalTextColor = _labelControl.Appearance.ForeColor;
				_labelControl.Appearance.ForeColor = Color.White;
			}

			m_Animation1Percent = 0;

			// Both gradient ends fade toward the same grey. From and From2 are two close shades
			// that give BackColor and BackColor2.
			m_Animation1ColorTo = Color.FromArgb(204, 204, 204);
			m_Animation1ColorFrom = Color.FromArgb(255, 20, 10);
			m_Animation1ColorFrom2 = Color.FromArgb(254, 15, 5);

			// The handler is attached while the timer is disabled; enabling it last makes the
			// first step come one 30 ms interval later.
			m_TimerAnimation1 = new System.Windows.Forms.Timer();
			m_TimerAnimation1.Interval = m_TimerAnimation1Interval;
			m_TimerAnimation1.Enabled = false;
			m_TimerAnimation1.Tick += TimerAnimation1_Tick;
			m_TimerAnimation1.Enabled = true;
		}
		/// <summary>
		/// Amber fade for ordinary progress. Unlike the exception fade, it keeps the label's text
		/// colour.
		/// </summary>
		private void StartAnimation1()
		{
			ResetAnimation();

			if (_labelControl != null)
				m_OriginalTextColor = _labelControl.Appearance.ForeColor;

			m_Animation1Percent = 0;

			m_Animation1ColorTo = Color.FromArgb(204, 204, 204);
			m_Animation1ColorFrom = Color.FromArgb(255, 202, 140);
			m_Animation1ColorFrom2 = Color.FromArgb(254, 175, 67);

			m_TimerAnimation1 = new System.Windows.Forms.Timer();
			m_TimerAnimation1.Interval = m_TimerAnimation1Interval;
			m_TimerAnimation1.Enabled = false;
			m_TimerAnimation1.Tick += TimerAnimation1_Tick;
			m_TimerAnimation1.Enabled = true;
		}

		private void TimerAnimation1_Tick(object sender, EventArgs e)
		{
			_labelControl.UltraStatusBar.BeginInvokeIfRequired(() =>
			{
				DoAnimation();
			});
		}
		/// <summary>
		/// Moves both background colours one step from their start shade toward grey. The step is
		/// start − (int)((start − target) × percent). It stops at percent 1 by clearing the colours
		/// and disposing the timer.
		/// </summary>
		private void DoAnimation()
		{
			if (_labelControl != null)
			{
				try
				{
					// 20 steps of 0.02 reach 0.4, then about 12 steps of 0.05 reach 1, so the fade
					// takes about 32 ticks, roughly a second at 30 ms.
					if (m_Animation1Percent >= 0.4)
						m_Animation1Percent += 0.05f;
					else
						m_Animation1Percent += 0.02f;

					int diffR = m_Animation1ColorFrom.R - m_Animation1ColorTo.R;
					int diffG = m_Animation1ColorFrom.G - m_Animation1ColorTo.G;
					int diffB = m_Animation1ColorFrom.B - m_Animation1ColorTo.B;

					// Amber example at percent 0.5: R 255 − (int)(51 × 0.5) = 230; G 202 −
					// (int)(−2 × 0.5) = 203; B 140 − (int)(−64 × 0.5) = 172.
					diffR = m_Animation1ColorFrom.R - (int)(diffR * m_Animation1Percent);
					diffG = m_Animation1ColorFrom.G - (int)(diffG * m_Animation1Percent);
					diffB = m_Animation1ColorFrom.B - (int)(diffB * m_Animation1Percent);

					// Clamping keeps each channel within 0–255, which Color.FromArgb requires;
					// otherwise it throws.
					if (diffR < 0)
						diffR = 0;
					if (diffR > 255)
						diffR = 255;

					if (diffG < 0)
						diffG = 0;
					if (diffG > 255)
						diffG = 255;

					if (diffB < 0)
						diffB = 0;
					if (diffB > 255)
						diffB = 255;

					_labelControl.Appearance.BackColor = Color.FromArgb(diffR, diffG, diffB);

					diffR = m_Animation1ColorFrom2.R - m_Animation1ColorTo.R;
					diffG = m_Animation1ColorFrom2.G - m_Animation1ColorTo.G;
					diffB = m_Animation1ColorFrom2.B - m_Animation1ColorTo.B;

					diffR = m_Animation1ColorFrom2.R - (int)(diffR * m_Animation1Percent);
					diffG = m_Animation1ColorFrom2.G - (int)(diffG * m_Animation1Percent);
					diffB = m_Animation1ColorFrom2.B - (int)(diffB * m_Animation1Percent);

					if (diffR < 0)
						diffR = 0;
					if (diffR > 255)
						diffR = 255;

					if (diffG < 0)
						diffG = 0;
					if (diffG > 255)
						diffG = 255;

					if (diffB < 0)
						diffB = 0;
					if (diffB > 255)
						diffB = 255;

					_labelControl.Appearance.BackColor2 = Color.FromArgb(diffR, diffG, diffB);

					_labelControl.UltraStatusBar.Refresh();

					// Float steps may pass 1 slightly; the end test uses >= so the fade still
					// stops.
					if (m_Animation1Percent >= 1)
					{
						_labelControl.Appearance.BackColor = Color.Empty;
						_labelControl.Appearance.BackColor2 = Color.Empty;
						_labelControl.Appearance.ForeColor = Color.Empty;

						if (m_TimerAnimation1 != null)
						{
							_labelControl.UltraStatusBar.Refresh();
							m_TimerAnimation1.Stop();
							m_TimerAnimation1.Enabled = false;
							m_TimerAnimation1.Dispose();
							m_TimerAnimation1 = null;
						}
					}
				}
				catch { }
			}
		}
	}
}
