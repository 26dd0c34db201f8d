/*
 * Handles the main form's scan and playback-navigation events: starting and stopping a scan,
 * running the external Spirallo process through its wrapper, and moving the video position inside
 * the chosen start/end window. The handlers share form state: m_loaded, the bounds m_timeStartSec
 * and m_timeEndSec, the last read position m_videoPos, the scroll bar scrVideo and the timer
 * tmrVideo. A scan click checks load state, license and directories, may await RunSpirallo (which
 * fills m_crossSections), then runs the scan method for the laser type. The navigation handlers
 * seek the player, read the position back, and call OnTmrVideo_Tick to resync the scroll bar and
 * image.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Messages;
using TORLATIX.LaserScan.App.dialogs;
using TORLATIX.LaserScan.App.Exceptions;
using TORLATIX.LaserScan.App.License;
using TORLATIX.LaserScan.App.utils;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.Multimedia;
using Emgu.CV;
using ValvaRia.Spirallo;
namespace TORLATIX.LaserScan.App;
public partial class frmMain : Form
{
	/// <summary>
	/// The button label is the toggle state: with "Start Scan" a scan runs, and any other label
	/// skips straight to the reset block at the end. Unless an early return is hit, playback is
	/// then stopped, rewound to the start time and the scroll bar zeroed.
	/// </summary>
	private async void OnBtnScan_Click(object sender, EventArgs e)
	{
		// The later checks overwrite text, so a player or stream problem replaces the
		// scan-not-loaded message. If IsLoaded is false but none of the three specific checks
		// matches, no message is shown.
		if (!m_loaded || !VideoPlayerWrapper.IsLoaded())
		{
			string text = null;
			if (!m_loaded)
			{
				text = Translation.Msg(CLASS_NAME, "OnBtnScan_Click_ScanNotLoaded", "The scan is not properly loaded.");
			}
			// A null Instance and a null VideoPlayer both end up here.
			if (VideoPlayerWrapper.Instance?.VideoPlayer == null)
			{
				text = Translation.Msg(CLASS_NAME, "OnBtnScan_Click_VideoPlayerNotLoaded", "The video player is not loaded.");
			}
			else if (!VideoPlayerWrapper.Instance.VideoPlayerIsStreamLoaded())
			{
				text = Translation.Msg(CLASS_NAME, "OnBtnScan_Click_VideoStreamNotLoaded", "The video file stream is not loaded.");
			}
			if (text != null)
			{
				ShowMessageBoxError(text, this);
			}
		}
		else if (ScanExIsRunning())
		{
			ShowMessageBox(this, strCannotDelete.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		else
		{
			// Spirallo mode skips this general license check; it has its own license check further
			// down.
			if (!ValvaRiaLicenseProvider.Instance.IsLicenseOk() && !LaserType.Instance.IsSpirallo())
			{
				ShowMessageBox(this, strValvaRiaStarted.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Any open 3D window is closed and released before a new scan.
			if (form3D != null)
			{
				form3D.Close();
				form3D = null;
			}
			// Only ring, multi and Spirallo scans need the ScanExplorer directories;
			// parallel-laser scans skip this step.
			if ((LaserType.Instance.IsRingLaser() || LaserType.Instance.IsMultiLaser() || LaserType.Instance.IsSpirallo()) && !PrepareScanDirectories())
			{
				ShowMessageBoxError(Translation.Msg(CLASS_NAME, "OnBtnScan_Click_CannotPrepareScanExDirectories", "Could not prepare ScanExplorer directories."), this);
				return;
			}
			Console.WriteLine("btnScan_Click:4");
			if (btnScan.Text == "Start Scan")
			{
				if (LaserType.Instance.IsSpirallo())
				{
					if (!SpiralloApiWrapper.SpiralloAvailable)
					{
						ShowMessageBoxError(Translation.Msg(CLASS_NAME, "OnBtnScan_Click_SpiralloMissing", "Missing Spirallo library"), this);
						return;
					}
					if (!ValvaRiaLicenseProvider.Instance.HasSpiralloLicense())
					{
						ShowMessageBoxError(Translation.Msg(CLASS_NAME, "OnBtnScan_Click_MissingSpiralloLicense", "No Spirallo license found"), this);
						return;
					}
					// The window must be longer than 0.1 s; for example, start 10.0 and end 10.05
					// is rejected.
					if (m_timeEndSec <= m_timeStartSec + 0.1)
					{
						ShowMessageBoxError(Translation.Msg(CLASS_NAME, "OnBtnScan_Click_TimeBoundsNotSet", "Start and end time not set"), this);
						return;
					}
					await RunSpirallo();
					// RunSpirallo has already shown an error when no cross sections were loaded,
					// so this returns quietly and the form state stays as it was.
					if (!(m_crossSections?.Any() ?? false))
					{
						return;
					}
				}
				// Pausing and disabling the timer stop tick updates to the scroll bar and image
				// while the scan works.
				VideoPlayerWrapper.Instance.VideoPlayerPause();
				tmrVideo.Enabled = false;
				btnScan.Text = "Stop Scan";
				m_isScanning = true;
				SetControls();
				Console.WriteLine("btnScan_Click:5, before scan");
				// This stays null for a laser type matched by neither branch, and then no finish
				// entry is logged.
				bool? scanResult = null;
				if (LaserType.Instance.IsParallelLaser())
				{
					_logger.Info($"{LaserType.Instance.Get()} scan started");
					scanResult = ScanParallelLaser();
				}
				else if (LaserType.Instance.IsRingLaser() || LaserType.Instance.IsMultiLaser() || LaserType.Instance.IsSpirallo())
				{
					_logger.Info($"{LaserType.Instance.Get()} scan started");
					scanResult = ScanLaser();
				}
				if (scanResult.HasValue)
				{
					_logger.Info($"{LaserType.Instance.Get()} scan finished (result: {scanResult.Value})");
				}
			}
			m_isScanning = false;
			SetControls();
			VideoPlayerWrapper.Instance.VideoPlayerStop();
			VideoPlayerWrapper.Instance.VideoPlayerSetPosition(m_timeStartSec);
			btnScan.Text = "Start Scan";
			scrVideo.Value = 0;
		}
	}

	/// <summary>
	/// The returned wrapper has three handlers attached. Error lines are logged as errors and
	/// output lines as info, and output is also scanned for progress. The progress update is posted
	/// to the dialog's thread with BeginInvoke because process output events are raised off the UI
	/// thread.
	/// </summary>
	private static SpiralloApiWrapper CreateSpiralloWrapper(dlgProgressBar progressBox)
	{
		SpiralloApiWrapper spiralloApiWrapper = new SpiralloApiWrapper();
		spiralloApiWrapper.ErrorReceived += delegate(object s, DataReceivedEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Data))
			{
				_logger.Error("Spirallo: " + e.Data);
			}
		};
		spiralloApiWrapper.OutputDataReceived += delegate(object s, DataReceivedEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Data))
			{
				_logger.Info("Spirallo: " + e.Data);
			}
			if (e.Data != null)
			{
				// The line is lowercased so "Progress: 42%" and "PROGRESS: 42%" both match. For
				// that line the title becomes "Spirallo: 42%" and the bar is set to 42.
				Match match = Regex.Match(e.Data?.ToLower(), ".*progress:\\s*(?<Progress>\\d+)%.*");
				if (match != null && match.Success)
				{
					progressBox.BeginInvoke(delegate
					{
						progressBox.Text = "Spirallo: " + match.Groups["Progress"].Value + "%";
						// TryParse rejects digit strings too long for int. Values above 100 still
						// change the title but leave the bar unchanged.
						if (int.TryParse(match.Groups["Progress"].Value, out var result) && result >= 0 && result <= 100)
						{
							progressBox.SetProgress(result);
						}
					});
				}
			}
		};
		spiralloApiWrapper.ProcessInfo += delegate(SpiralloApiWrapper sender, string executableFullPath, string arguments, int exitCode)
		{
			_logger.Debug($"Spirallo executed with exit code {exitCode}. ExeFile: {executableFullPath}, Arguments: {arguments}");
		};
		return spiralloApiWrapper;
	}

	/// <summary>
	/// Writes output into a "Spirallo" folder next to the video file. The main form is disabled
	/// while the process runs and re-enabled after it exits. Cross sections are then loaded into
	/// m_crossSections, and a null or empty result counts as failure.
	/// </summary>
	private async Task RunSpirallo()
	{
		dlgProgressBar progressBox = new dlgProgressBar();
		try
		{
			progressBox.Text = Translation.Txt(CLASS_NAME, "LaserScanLoadingVideoProgressbarText", "Executing Spirallo");
			SpiralloApiWrapper spiralloApiWrapper = CreateSpiralloWrapper(progressBox);
			string outputPath = Path.Combine(Directory.GetParent(m_videoFileInfo.FullName).FullName, "Spirallo");
			Directory.CreateDirectory(outputPath);
			// The default camera name is stored back into the field, so later runs reuse it.
			if (string.IsNullOrEmpty(m_selectedCameraName))
			{
				m_selectedCameraName = SpiralloApiWrapper.DefaultCameraName;
			}
			// Times are formatted with the invariant culture, so the decimal separator is a dot
			// whatever the user's locale is.
			SpiralloApiParameters parameters = new SpiralloApiParameters
			{
				VideoPath = m_videoFileInfo.FullName,
				VideoIndexFilePath = m_configVideo.DocumentFullName,
				OutputPath = outputPath,
				CameraName = m_selectedCameraName,
				StartTime = m_timeStartSec.ToString(CultureInfo.InvariantCulture),
				EndTime = m_timeEndSec.ToString(CultureInfo.InvariantCulture)
			};
			// Calibration values default to NaN, which marks a missing or unreadable setting.
			// Messages for both fields are gathered. On any error, calibration is switched off for
			// this run, the message is shown, and Spirallo still runs without it.
			bool useCalibration = m_configVideo.GetBool(Application_SECTION, UseCameraCalibration_SETTING, defaultBool: false);
			if (useCalibration)
			{
				string text = string.Empty;
				double slope = m_configVideo.GetDouble(Application_SECTION, CalibrationSlope_SETTING, double.NaN);
				if (double.IsNaN(slope))
				{
					text = Translation.Msg(CLASS_NAME, "SpiralloIncorrectCalibrationValue", "Incorrect value in the '{0}' field", CalibrationSlope_SETTING);
					_logger.Error("CalibrationSlope value is invalid");
				}
				double intercept = m_configVideo.GetDouble(Application_SECTION, CalibrationIntercept_SETTING, double.NaN);
				if (double.IsNaN(intercept))
				{
					text = ((!string.IsNullOrEmpty(text)) ? (text + Environment.NewLine + Translation.Msg(CLASS_NAME, "SpiralloIncorrectCalibrationValue", "Incorrect value in the '{0}' field", CalibrationIntercept_SETTING)) : Translation.Msg(CLASS_NAME, "SpiralloIncorrectCalibrationValue", "Incorrect value in the '{0}' field", CalibrationIntercept_SETTING));
					_logger.Error("CalibrationIntercept value is invalid");
				}
				if (!string.IsNullOrEmpty(text))
				{
					text = text + Environment.NewLine + Translation.Msg(CLASS_NAME, "SpiralloIncorrectCalibrationSettings", "The calibration settings will not be sent to spirallo");
					useCalibration = false;
					ShowMessageBoxError(text, this);
				}
				else
				{
					parameters.CalibrationIntercept = intercept.ToString(CultureInfo.InvariantCulture);
					parameters.CalibrationSlope = slope.ToString(CultureInfo.InvariantCulture);
				}
			}
			string loggerData = parameters.GetLoggerData();
			_logger.Info(loggerData);
			// The process is started before the progress dialog is shown modelessly. Disabling the
			// main form then blocks input to it until WaitForExit completes.
			spiralloApiWrapper.RunSpirallo(parameters, useCalibration);
			progressBox.Show(this);
			Enabled = false;
			await spiralloApiWrapper.WaitForExit();
			Enabled = true;
			LoadSpiralloCrossSections();
			Dictionary<double, SpiralloCrossSection> crossSections = m_crossSections;
			if (!(crossSections?.Any() ?? false))
			{
				_logger.Info("Spirallo missing cross section information");
				ShowMessageBoxError(Translation.Msg(CLASS_NAME, "LoadVideo_SpiralloMissingCrossSectionInformation", "Spirallo failed. Open logs for more information"), this);
				SetControls();
			}
		}
		finally
		{
			// The finally block disposes the dialog whether the run succeeds or throws.
			progressBox?.Dispose();
		}
	}

	/// <summary>
	/// Maps the player position into the scroll range. For example, with start 10 s, end 30 s,
	/// position 15 s and Maximum 1000, the value is 5/20*1000 = 250. A zero duration or zero
	/// Maximum leaves the value at 0.
	/// </summary>
	private void OnTmrVideo_Tick(object sender, EventArgs e)
	{
		if (!m_loaded || !VideoPlayerWrapper.IsLoaded())
		{
			return;
		}
		float duration = (float)(m_timeEndSec - m_timeStartSec);
		m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
		double scrollValue = 0.0;
		if (duration != 0f && scrVideo.Maximum != 0)
		{
			scrollValue = (m_videoPos - m_timeStartSec) / (double)duration * (double)scrVideo.Maximum;
		}
		if (scrollValue < 0.0)
		{
			scrollValue = 0.0;
		}
		// Reaching 99.9% of Maximum counts as the end of the window. Playback stops, rewinds to
		// the start time, and the play button image goes back to index 0.
		if (scrollValue >= scrVideo.Maximum * 0.999)
		{
			tmrVideo.Enabled = false;
			VideoPlayerWrapper.Instance.VideoPlayerStop();
			VideoPlayerWrapper.Instance.VideoPlayerSetPosition(m_timeStartSec);
			m_videoPos = m_timeStartSec;
			btnPlay.ImageIndex = 0;
			scrollValue = 0.0;
			scrVideo.Value = (int)scrollValue;
		}
		else
		{
			scrVideo.Value = (int)scrollValue;
			UpdateImage();
		}
	}

	/// <summary>
	/// Inverts the tick mapping. NewValue 250 of Maximum 1000 with a 20 s window starting at 10 s
	/// seeks to 15 s. The position read back after the short sleeps, not the requested one, becomes
	/// m_videoPos.
	/// </summary>
	private void OnScrVideo_Scroll(object sender, ScrollEventArgs e)
	{
		if (m_loaded && VideoPlayerWrapper.IsLoaded())
		{
			VideoPlayerWrapper.Instance.VideoPlayerPause();
			double duration = m_timeEndSec - m_timeStartSec;
			double position = (double)e.NewValue / (double)scrVideo.Maximum * duration + m_timeStartSec;
			VideoPlayerWrapper.Instance.VideoPlayerSetPosition(position);
			Thread.Sleep(20);
			m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
			Thread.Sleep(20);
			UpdateImage();
			tmrVideo.Enabled = false;
			SetControls();
			btnPlay.ImageIndex = 0;
		}
	}

	/// <summary>
	/// The current player position becomes the new start and the end is kept. Both are cast to
	/// float before SetStartAndEndTimes.
	/// </summary>
	private void OnBtnTimeStart_Click(object sender, EventArgs e)
	{
		SetStartAndEndTimes((float)VideoPlayerWrapper.Instance.VideoPlayerGetPosition(), (float)m_timeEndSec);
	}

	private void OnBtnTimeEnd_Click(object sender, EventArgs e)
	{
		SetStartAndEndTimes((float)m_timeStartSec, (float)VideoPlayerWrapper.Instance.VideoPlayerGetPosition());
	}

	private void OnBtnTimeReset_Click(object sender, EventArgs e)
	{
		// Restores the full video length as the window.
		SetStartAndEndTimes(0.0, (float)m_videoDurationSec);
	}

	/// <summary>
	/// Steps forward by m_deltaSEC, clamped to the end time. If it is clamped to the end, the
	/// scroll value reaches Maximum, so the tick call takes its end branch and rewinds to the start
	/// time.
	/// </summary>
	private void OnBtnPlusSEC_Click(object sender, EventArgs e)
	{
		if (m_loaded && VideoPlayerWrapper.IsLoaded())
		{
			VideoPlayerWrapper.Instance.VideoPlayerPause();
			float position = (float)VideoPlayerWrapper.Instance.VideoPlayerGetPosition() + m_deltaSEC;
			if (position > m_timeEndSec)
			{
				position = (float)m_timeEndSec;
			}
			VideoPlayerWrapper.Instance.VideoPlayerSetPosition(position);
			Thread.Sleep(20);
			m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
			Thread.Sleep(20);
			OnTmrVideo_Tick(null, null);
		}
	}

	/// <summary>
	/// Steps back by m_deltaSEC, clamped so it never goes before the start time.
	/// </summary>
	private void OnBtnMinusSEC_Click(object sender, EventArgs e)
	{
		if (m_loaded && VideoPlayerWrapper.IsLoaded())
		{
			float position = (float)VideoPlayerWrapper.Instance.VideoPlayerGetPosition() - m_deltaSEC;
			if (position < m_timeStartSec)
			{
				position = (float)m_timeStartSec;
			}
			VideoPlayerWrapper.Instance.VideoPlayerSetPosition(position);
			Thread.Sleep(20);
			m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
			Thread.Sleep(20);
			OnTmrVideo_Tick(null, null);
		}
	}

	/// <summary>
	/// Steps back by distance rather than time. The step is numScanStep/100 from the ring-laser
	/// preferences in ring mode and from the multi-laser preferences otherwise; a value of 5 gives
	/// 0.05. goBack is true when distance grows from the start to the end time and is passed to
	/// VideoDistanceToTime. The resulting time is clamped to the window.
	/// </summary>
	private void OnBtnMinusCM_Click(object sender, EventArgs e)
	{
		float startDistance = m_videoIndexReader.VideoTimeToDistance((float)m_timeStartSec);
		float endDistance = m_videoIndexReader.VideoTimeToDistance((float)m_timeEndSec);
		bool goBack = startDistance < endDistance;
		float step = (LaserType.Instance.IsRingLaser() ? ((float)prefsRL.numScanStep.Value / 100f) : ((float)prefsML.numScanStep.Value / 100f));
		m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
		float distance = m_videoIndexReader.VideoTimeToDistance((float)m_videoPos) - step;
		float time = m_videoIndexReader.VideoDistanceToTime(distance, goBack);
		if (time > m_timeEndSec)
		{
			time = (float)m_timeEndSec;
		}
		if (time < m_timeStartSec)
		{
			time = (float)m_timeStartSec;
		}
		VideoPlayerWrapper.Instance.VideoPlayerSetPosition(time);
		Thread.Sleep(20);
		m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
		Thread.Sleep(20);
		OnTmrVideo_Tick(null, null);
	}

	/// <summary>
	/// Same as the minus handler, but the step is added to the current distance.
	/// </summary>
	private void OnBtnPlusCM_Click(object sender, EventArgs e)
	{
		float startDistance = m_videoIndexReader.VideoTimeToDistance((float)m_timeStartSec);
		float endDistance = m_videoIndexReader.VideoTimeToDistance((float)m_timeEndSec);
		bool goBack = startDistance < endDistance;
		float step = (LaserType.Instance.IsRingLaser() ? ((float)prefsRL.numScanStep.Value / 100f) : ((float)prefsML.numScanStep.Value / 100f));
		m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
		float distance = m_videoIndexReader.VideoTimeToDistance((float)m_videoPos);
		distance += step;
		float time = m_videoIndexReader.VideoDistanceToTime(distance, goBack);
		if (time > m_timeEndSec)
		{
			time = (float)m_timeEndSec;
		}
		if (time < m_timeStartSec)
		{
			time = (float)m_timeStartSec;
		}
		VideoPlayerWrapper.Instance.VideoPlayerSetPosition(time);
		Thread.Sleep(20);
		m_videoPos = VideoPlayerWrapper.Instance.VideoPlayerGetPosition();
		Thread.Sleep(20);
		OnTmrVideo_Tick(null, null);
	}

	/// <summary>
	/// In parallel-laser mode an accepted FOV dialog updates the field-of-view values and redraws.
	/// In ring and Spirallo modes the calibration preferences open modelessly, disabled in viewer
	/// mode.
	/// </summary>
	private void OnBtnCalibration_Click(object sender, EventArgs e)
	{
		if (LaserType.Instance.IsParallelLaser())
		{
			using dlgFOV fovDialog = new dlgFOV(m_fovYDistMM, m_fovYHeightMM);
			if (fovDialog.ShowDialog(this) == DialogResult.OK)
			{
				m_fovYDEG = fovDialog.m_FovYDEG;
				m_fovYDistMM = clsNum.ToInt(fovDialog.txtDist.Text);
				m_fovYHeightMM = clsNum.ToInt(fovDialog.txtHeight.Text);
				UpdateImage();
			}
		}
		else if (LaserType.Instance.IsSpirallo() || LaserType.Instance.IsRingLaser())
		{
			prefsCalib.Enabled = !ValvaRiaLicenseProvider.Instance.IsViewerMode();
			prefsCalib.Show();
		}
	}

	/// <summary>
	/// Spirallo settings open as a modal dialog that the using statement disposes, and only when
	/// the library is available. The other laser types show their own preference forms modelessly,
	/// disabled in viewer mode.
	/// </summary>
	private void OnBtnScanSettings_Click(object sender, EventArgs e)
	{
		if (LaserType.Instance.IsSpirallo())
		{
			using dlgPrefsSpirallo spiralloPrefs = new dlgPrefsSpirallo(this);
			if (!SpiralloApiWrapper.SpiralloAvailable)
			{
				ShowMessageBoxError(Translation.Msg(CLASS_NAME, "SpiralloNotAvailable", "Spirallo is not available"), this);
				_logger.Error("Spirallo is not available.");
			}
			else
			{
				spiralloPrefs.Enabled = !ValvaRiaLicenseProvider.Instance.IsViewerMode();
				spiralloPrefs.ShowInTaskbar = true;
				spiralloPrefs.ShowDialog(this);
			}
		}
		else if (LaserType.Instance.IsRingLaser())
		{
			prefsRL.Enabled = !ValvaRiaLicenseProvider.Instance.IsViewerMode();
			prefsRL.Show();
		}
		else if (LaserType.Instance.IsParallelLaser())
		{
			prefsPL.Enabled = !ValvaRiaLicenseProvider.Instance.IsViewerMode();
			prefsPL.Show();
		}
		else if (LaserType.Instance.IsMultiLaser())
		{
			prefsML.Enabled = !ValvaRiaLicenseProvider.Instance.IsViewerMode();
			prefsML.Show();
		}
	}

	private void OnChkExpert_CheckedChanged(object sender, EventArgs e)
	{
		SetControls();
	}

	private void OnChkShowProcImg_CheckedChanged(object sender, EventArgs e)
	{
		UpdateImage();
	}

	private void OnBtnPrint_Click(object sender, EventArgs e)
	{
		ActionPrint();
	}

	private void OnBtnScanEx_Click(object sender, EventArgs e)
	{
		ActionScanExplorer();
	}

	private void OnBtn3D_Click(object sender, EventArgs e)
	{
		Create3DWindow();
	}

	private void OnBtnXLS_Click(object sender, EventArgs e)
	{
		ActionXLS();
	}

	/// <summary>
	/// While calibration clicks are active, a left click maps control coordinates to image pixels
	/// and adds a point, and a right click removes the last point. The math assumes the image is
	/// scaled uniformly and centered. For example, with an 800x400 box and a 1600x1200 image, scale
	/// is 1/3 and offsetX is 133.3, so a click at (400,200) maps to (800,600).
	/// </summary>
	private void OnImgBox2_MouseClick(object sender, MouseEventArgs e)
	{
		if (m_calibClicksAreGoingOn)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Returns early on a zero image size, which would otherwise divide by zero in the
				// scale factors.
				if (m_videoImageW == 0 || m_videoImageH == 0)
				{
					return;
				}
				float scaleX = (float)imgBox2.Width / (float)m_videoImageW;
				float scaleY = (float)imgBox2.Height / (float)m_videoImageH;
				float scale = ((scaleX < scaleY) ? scaleX : scaleY);
				float offsetX = ((scaleX < scaleY) ? 0f : ((float)imgBox2.Width - (float)m_videoImageW * scale) * 0.5f);
				float offsetY = ((scaleX < scaleY) ? ((float)imgBox2.Height - (float)m_videoImageH * scale) * 0.5f : 0f);
				PointF item = new PointF(((float)e.X - offsetX) / scale, ((float)e.Y - offsetY) / scale);
				m_calibPoints.Add(item);
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (m_calibPoints.Count > 0)
				{
					m_calibPoints.RemoveAt(m_calibPoints.Count - 1);
				}
			}
			UpdateImage();
		}
	}

	/// <summary>
	/// Logs the new value with optional context and then stores it. Unlike SetStartAndEndTimes, it
	/// does no other work.
	/// </summary>
	private void SetTimeStart(double seconds, string logInfo = null)
	{
		_logger.Debug($"Set start time to {seconds}. Info: {logInfo}");
		m_timeStartSec = seconds;
	}

	private void SetTimeEnd(double seconds, string logInfo = null)
	{
		_logger.Debug($"Set end time to {seconds}. Info: {logInfo}");
		m_timeEndSec = seconds;
	}
}
