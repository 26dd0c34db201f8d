using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.MiraRio;
using Infragistics.Win.Misc;
using Recorder = TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using enmGrabberStates = global::ValvaRia.VideoInterfaces.enmGrabberStates;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class VideoContainer : UserControl
	{
		#region "Properties"

		/// <summary>
		/// gets the current recorded video file (full path)
		/// </summary>
		public string LastRecordedVideo
		{
			get
			{
				return m_LastRecordedFile;
			}
		}

		/// <summary>
		/// gets the current recorded video file (full path)
		/// </summary>
		public string CurrentRecordedVideo
		{
			get
			{
				return m_RecordFile;
			}
		}

		/// <summary>
		/// is dialog containing video currently active
		/// </summary>
		public bool ObsVideoDialogActive { get; set; }

		/// <summary>
		/// gets or sets the directory used for video records
		/// </summary>
		public String VideoRootFolder { get; set; }

		/// <summary>
		/// gets or sets the directory used for photo 'records'
		/// </summary>
		public String PhotoRootFolder { get; set; }

		public bool CurrentMultiLineRecordPaused
		{
			get
			{
				var currentLineState = VideoRecording.GetRecordingLineState(VideoRecording.CurrentRecordingLine);
				return currentLineState.HasFlag(enmGrabberStates.Paused);
			}
		}

		public bool CurrentSingleLineRecordPaused
		{
			get
			{
				return _recorder?.State == Recorder.VideoRecorderState.Paused;
			}
		}

		public bool CurrentRecordPaused
		{
			get
			{
				if (VideoRecording.HasMultiLineRecording())
				{
					return CurrentMultiLineRecordPaused;
				}
				else
				{
					return CurrentSingleLineRecordPaused;
				}
			}
		}

		public bool CurrentMultiLineRecordStarted
		{
			get
			{
				var currentLineState = VideoRecording.GetRecordingLineState(VideoRecording.CurrentRecordingLine);
				return currentLineState.HasFlag(enmGrabberStates.Recording);
			}
		}

		public bool CurrentSingleLineRecordStarted
		{
			get
			{
				return _recorder?.State == Recorder.VideoRecorderState.Recording;
			}
		}

		public bool CurrentRecordStarted
		{
			get
			{
				if (VideoRecording.HasMultiLineRecording())
				{
					return CurrentMultiLineRecordStarted;
				}
				else
				{
					return CurrentSingleLineRecordStarted;
				}
			}
		}

		/// <summary>
		/// gets the mode of the videocontrol: None, LiveVideo, SingleFoto, PlaybackVideo
		/// </summary>
		public ContainerMode CurrentMode
		{
			get
			{
				return _currentMode;
			}
		}

		#endregion

		#region "Methodes"

		/// <summary>
		/// fills photoTypeVar with the currently used picture type and returns the according file extension
		/// </summary>
		/// <param name="pictureType"></param>
		/// <returns></returns>
		string PopulatePictureFileInfo(out Recorder.PictureType pictureType)
		{
			// JPEG is preferred; BMP is the fallback when the recorder cannot write JPEG.
			if (_recorder.IsPictureTypeSupported(Recorder.PictureType.Jpeg))
			{
				m_RecordFilePhotoExtension = ".jpg";
				m_RecordFilePictureType = Recorder.PictureType.Jpeg;
			}
			else
			{
				m_RecordFilePhotoExtension = ".bmp";
				m_RecordFilePictureType = Recorder.PictureType.Bmp;
			}
			pictureType = m_RecordFilePictureType;

			return m_RecordFilePhotoExtension;
		}

		/// <summary>
		/// fills the filename-fragment containing GUID and object-GUID prefix to ensure uniqueness
		/// </summary>
		/// <returns></returns>
		string PopulatePictureFileNameInfo()
		{
			// If no section or node is found, the existing value of m_RecordFileNameOnly is kept
			// and a new GUID is added to it.
			var obj = GetCurrentMainObject();
			if (obj != null)
			{
				SECTION section = obj as SECTION;
				if (section != null)
				{
					m_RecordFileNameOnly = Super.StripUnallowedFilenameChars(section.OBJ_Key);
				}
				else
				{
					NODE node = obj as NODE;
					if (node != null)
					{
						m_RecordFileNameOnly = Super.StripUnallowedFilenameChars(node.OBJ_Key);
					}
				}
			}
			// The key prefix is added only when one was found. The name is always a new GUID, with
			// "<key>_" in front when there is a key.
			if (!string.IsNullOrEmpty(m_RecordFileNameOnly))
			{
				m_RecordFileNameOnly = m_RecordFileNameOnly + "_";
			}
			m_RecordFileNameOnly = m_RecordFileNameOnly + Guid.NewGuid().ToString();

			return m_RecordFileNameOnly;

		}

		/// <summary>
		/// starts video playback in 'normal' mode
		/// </summary>
		public void Play()
		{
			if (_player == null)
			{
				return;
			}

			// The state is read before Play, because Play changes it. It decides between a
			// "resumed" message and a "started playing" message.
			bool wasPaused = _player.State == VideoState.Paused;

			SuspendShowingVideoResumeMessage();
			_player.Play();

			if (wasPaused)
			{
				Messaging.SpreadMessage(this, Messages.VC_SHOW_SUCCESSFUL_PLAY);
			}
			else
			{
				Messaging.SpreadMessage(this, Messages.VC_SHOW_PLAY, m_CurrentPlaybackVideofile);
			}
		}

		/// <summary>
		/// pauses video (live or playback)
		/// </summary>
		public void Pause(bool pausedByUser = false)
		{
			switch (_currentMode)
			{
				case ContainerMode.LiveVideo:
					// Pauses only an active single-line recording with a file. Otherwise live mode
					// does nothing here.
					if (CurrentRecordStarted && m_RecordFile != String.Empty && _recorder.IsRecording)
					{
						_recorder.PauseRecording();
						// Only a pause by the user allows the resume question again. A pause made
						// by the program leaves it as it is.
						if(pausedByUser)
						{
							ResumeShowingVideoReasumeMessage();
						}
						Messaging.SpreadMessage(this, Messages.VC_SHOW_SUCCESSFUL_PAUSE);
					}
					break;
				case ContainerMode.PlaybackVideo:
					PausePlayback();
					break;
			}
		}

		/// <summary>
		/// stops video (live or playback)
		/// </summary>
		public void Stop()
		{
			//disable control till video is stopped
			Enabled = false;

			Cursor.Current = Cursors.WaitCursor;
			switch (_currentMode)
			{
				case ContainerMode.LiveVideo:
					// An empty m_RecordFile means no recording is running, so there is nothing to
					// stop.
					if (_recorder != null && m_RecordFile != "")
					{
						_recorder.StopRecording();
						SendRecordedVideoPositionToOsd(TimeSpan.Zero);
						panelBlink.BackColor = this.BackColor;
						Messaging.SpreadMessage(this, Messages.VC_STOP_RECORD, m_RecordFile);
						// The path moves to LastRecordedVideo, and m_RecordFile is cleared so
						// CurrentRecordedVideo is empty afterwards.
						m_LastRecordedFile = m_RecordFile;
						m_RecordFile = "";

						GetActiveForm()?.StopVideoRecording();

						//to prevent multiple prompts
						IsVideoPromptEnabled = UISettings.Current.LiveVideo_ShowVideoPrompts;
					}
					break;
				case ContainerMode.PlaybackVideo:
					StopPlayback();
					break;
			}
			Cursor.Current = Cursors.Default;

			//reenable control again after video is stopped
			Enabled = true;
		}

		/// <summary>
		/// cared to because helper classes could play a video too - if they ever will have an influence on the UI-part of the video container
		/// see Play(), Pause(), Reset()
		/// </summary>
		/// <param name="videoFile"></param>
		public void ResetIfPlayingFile(string videoFile)
		{
			if (CurrentMode != ContainerMode.PlaybackVideo ||
				string.IsNullOrEmpty(m_CurrentPlaybackVideofile) || string.IsNullOrEmpty(videoFile))
			{
				return;
			}

			if (m_CurrentPlaybackVideofile.Equals(videoFile))
			{
				Reset();
			}
		}

		/// <summary>
		/// resets video to blue background
		/// before this method was usefull to get back to the state before a video ('videocontrol.PhotoAllowed') was used before we switched back to object-fotos
		/// nowadays a recording keeps running after a reset
		/// </summary>
		public void Reset()
		{
			if (_currentMode == ContainerMode.LiveVideo)
			{
				// A running or paused recording is never torn down here. Only the rendering target
				// is rebound, and the method returns early.
				if (IsAnyRecordingInProgress())
				{
					_recorder.SetRenderingControl(picPhotoVideo);
					_recorder.UpdateVideoSizeToControlSize();
					return;
				}
			}

			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.enContent, clsCore.enmClassTypes.enClass, CLASSNAME_LOG, "Reset");

			//disable control till video is stopped
			Enabled = false;

			Cursor.Current = Cursors.WaitCursor;

			_currentMode = ContainerMode.None;
			SwitchImage(picPhotoVideo, m_InitImage);

			photoControl1.Visible = false;
			picPhotoVideo.Visible = true;

			EnsurePlayerDisposed();

			picVideoPlayback.Visible = false;

			_currentMode = ContainerMode.None;
			UpdateMode();

			_videoRecordingFullscreenHandler.EnsureFullscreenClosed();

			// The recorder is disposed and set to null. Later recorder calls need a new one, and
			// callers using _recorder with ?. stay safe.
			_recorder?.Dispose();
			_recorder = null;

			Cursor.Current = Cursors.Default;

			//reenable control again after video is stopped
			Enabled = true;
		}

		/// <summary>
		/// sets the playback-video to a new position on the timeline
		/// </summary>
		/// <param name="timeString"></param>
		public void SetPlaybackTimePosition(String timeString, bool startInTask = false)
		{
			// parse it to a time
			DateTime d = DateTime.MinValue;
			// Only the hour, minute, second and millisecond are used; any date part of the string
			// is dropped. If the string does not parse, nothing happens.
			if (DateTime.TryParse(timeString, out d))
			{
				DateTime s = DateTime.MinValue;
				s = s.AddHours(d.Hour);
				s = s.AddMinutes(d.Minute);
				s = s.AddSeconds(d.Second);
				s = s.AddMilliseconds(d.Millisecond);

				SetPlaybackTimePosition(s, startInTask);
			}
		}

		/// <summary>
		/// sets the playback-video to a new position on the timeline
		/// </summary>
		/// <param name="time"></param>
		public void SetPlaybackTimePosition(DateTime time, bool startInTask = false)
		{
			// A TimeSpan tick is 100 ns, so 10,000,000 ticks make one second. Built from
			// DateTime.MinValue, Ticks is the time of day only. Example: 00:01:30.500 gives 90.5
			// seconds.
			double seconds = ((double)time.Ticks) / 10000000;
			SetPlaybackTimePosition(seconds, startInTask);
		}

		/// <summary>
		/// sets the playback-video to a new position on the timeline
		/// </summary>
		/// <param name="seconds"></param>
		public void SetPlaybackTimePosition(double seconds, bool startInTask = false)
		{
			if (_currentMode.Equals(ContainerMode.PlaybackVideo) && _player != null)
			{
				// A position beyond the video's length is ignored without any message.
				if (seconds > _player.TotalLength.TotalSeconds)
				{
					return;
				}

				if (startInTask)
				{
					// In task mode the seek runs off the UI thread, and the label and cursor are
					// not updated.
					new Task(() =>
					{
						_player.SetVideoPosition(TimeSpan.FromSeconds(seconds));

						if (Sonar.IsViewerRunning)
						{
							Sonar.SetViewerPositionTime(seconds);
						}
					}).Start();
				}
				else
				{
					// Disable control till video position is set
					Enabled = false;

					Cursor.Current = Cursors.WaitCursor;

					_player.SetVideoPosition(TimeSpan.FromSeconds(seconds));

					// The placeholder is overwritten straight away. The label shows the seek
					// target, not a position read back from the player.
					lblPlaybackTimeCurrent.Text = "--:--:--";
					DateTime s = DateTime.MinValue.AddSeconds(seconds);
					lblPlaybackTimeCurrent.Text = s.ToString("HH:mm:ss");
					lblPlaybackTimeCurrent.Refresh();

					if (Sonar.IsViewerRunning)
					{
						Sonar.SetViewerPositionTime(seconds);
					}

					Cursor.Current = Cursors.Default;

					// Re-enable control again after video position is set
					Enabled = true;
				}
			}
		}

		private void cmdNoneStartLiveVideo_Click(object sender, EventArgs e)
		{
			ShowLiveVideo();
		}

		private void cmdNonePA_Click(object sender, EventArgs e)
		{
			RunFunction_PhotoAssistant(Convert.ToString(cmdNonePA.Tag));
		}
		/// <summary>
		/// PHOTO-SLIDESHOW- Event Handler for previous photo
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdNonePrevPhoto_Click(object sender, EventArgs e)
		{
			// The index is not range-checked here, so the button must be disabled at the first
			// photo. The same applies to the last photo for the next button.
			m_PhotoListCurrentIndex--;
			String photoPath = m_PhotoList[m_PhotoListCurrentIndex].PhotoPath;
			PlayPhotofile(photoPath, null);
		}

		/// <summary>
		/// PHOTO-SLIDESHOW- Event Handler for next photo
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdNoneNextPhoto_Click(object sender, EventArgs e)
		{
			m_PhotoListCurrentIndex++;

			String photoPath = m_PhotoList[m_PhotoListCurrentIndex].PhotoPath;
			PlayPhotofile(photoPath, null);
		}

		private void CloseLiveVideoClick()
		{
			picPhotoVideo.Visible = false;
			tabFunctionsMain.Enabled = false;
			videoCommandPanel[CloseLiveVideo].Enabled = false;
			ShutDown();
			Reset();
			tabFunctionsMain.Enabled = true;
			picPhotoVideo.Visible = true;
			videoCommandPanel[CloseLiveVideo].Enabled = true;
		}

		private void RecordLiveVideoClick()
		{
			Record("", "", true);
		}

		private void PauseLiveVideoClick()
		{
			// A pause from inside the observation entry dialog does not count as a user pause.
			// This is judged only by the parent form's type name.
			bool pausedByUser = !this.ParentForm.ToString().Contains("ObservationEntryDialog");
			Pause(pausedByUser);
		}

		private void StopLiveVideoClick()
		{
			LiveVideoStop();
		}

		public void LiveVideoStop()
		{
			// Pauses first so nothing is recorded while the question is open. On No, recording is
			// resumed.
			Pause(false);

			if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "VideoContainer_StopRecording", "Would you like to stop video recording now ?"),
								  "ValvaRia VX", MessageBoxButtons.YesNo,
								  MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				Stop();
			}
			else
			{
				ResumeRecord();
			}
		}

		// @DocumentStart11
        
		/// <summary>
		/// GetObsCurrentDistanceCounter() is performance critical.
		/// Calling in on timer events, maintain/provide a separate timer event for the distance counter, which has 250ms interval time.
		/// </summary>
		private void StartDistanceCounterTimer()
		{
			// Runs only once: a second call while the timer exists would add a second Elapsed
			// handler. The first read seeds m_DistanceCounter, so the first tick reports no
			// change.
			if (m_DistanceCounterTimer != null) { return; }

			UpdateDistanceCounterIfChanged();

			m_DistanceCounterTimer = new System.Timers.Timer();
			m_DistanceCounterTimer.Interval = 250;
			m_DistanceCounterTimer.AutoReset = true;
			m_DistanceCounterTimer.Elapsed += this.HandlerDistanceCounterEvent;
			m_DistanceCounterTimer.Start();
		}

		private void StopDistanceCounterTimer()
		{
			if (m_DistanceCounterTimer == null) { return; }
			m_DistanceCounterTimer.Stop();
			m_DistanceCounterTimer.Dispose();
			m_DistanceCounterTimer = null;
		}
		// @DocumentEnd11


		/// <summary>
		/// Actualizes the progressbar that shows the audio-value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerAudioEvent(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (progressBarAudioMeter.Visible && lblMicLevelText.Visible)
			{
				if (_recorder != null && _recorder.VCR != null)
				{

					int left, right, avgLeft, avgRight;
					left = right = avgLeft = avgRight = 0;
					_recorder.VCR.GetAudioLevels(ref left, ref right, ref avgLeft, ref avgRight);

					// A zero level is raised to 1, because Log10(0) would be negative infinity and
					// cast to an undefined int. avgLeft is overwritten below, so only the guard on
					// left matters for the result.
					if (avgLeft == 0)
					{
						avgLeft = 1;
					}

					if (left == 0)
					{
						left = 1;
					}

					// Converts the peak to dBFS against 16-bit full scale, then shifts it by 100
					// so the bar reads 0..100 for -100..0 dB. Example: left = 3277 gives about -20
					// dB, so the bar shows 80. Because left was forced to at least 1, the log
					// stays finite: 1 gives about -90 dB, shown as 10.
					double dB = 20 * Math.Log10(((double)left / 32768));

					avgLeft = 100 + (int)dB;

					// Clamps to the bar's range, because setting Value outside Minimum..Maximum
					// throws.
					if (avgLeft < progressBarAudioMeter.Minimum)
					{
						avgLeft = progressBarAudioMeter.Minimum;
					}
					if (avgLeft > progressBarAudioMeter.Maximum)
					{
						avgLeft = progressBarAudioMeter.Maximum;
					}

					// The timer raises Elapsed on a thread-pool thread, so the bar is updated on
					// the UI thread.
					progressBarAudioMeter.BeginInvokeIfRequired(() =>
					{
						progressBarAudioMeter.Value = avgLeft;
					});
				}
			}
		}

		private void HandlerDistanceCounterEvent(object sender, System.Timers.ElapsedEventArgs e)
		{
			var distanceCounterIsChanged = UpdateDistanceCounterIfChanged();
			// Recording resumes only when the counter has really moved while the current line is
			// paused. This runs on the timer thread, so the prompt path marshals to the UI thread.
			if (distanceCounterIsChanged && VideoRecording.HasCurrentLinePaused())
			{
				ResumeVideoOnDistanceCounter();
			}
		}

		/// <summary>
		/// handler for VX message: start/stop video on start/end of observation
		/// </summary>
		/// <param name="bussinesObject"></param>
		/// <param name="sender"></param>
		private void HandleBusinessObjectNew(object bussinesObject, object sender)
		{
			if (sender is MultiCombineInspectionDialog)
			{
				return;
			}
			var observation = bussinesObject as IObservation;
			if (observation == null)
			{
				return;
			}

			//to prevent multiple prompts
			IsVideoPromptEnabled = UISettings.Current.LiveVideo_ShowVideoPrompts;
			CodeTypeFlag flags = observation.OBS_CodeTypeFlags.HasValue ? (CodeTypeFlag)observation.OBS_CodeTypeFlags.Value : CodeTypeFlag.Undefined;
			bool isBegin = flags.HasFlag(CodeTypeFlag.InspectionStartType);
			bool isEnd = flags.HasFlag(CodeTypeFlag.InspectionEndType);
			bool isFinished = flags.HasFlag(CodeTypeFlag.AbandonedType);
			//The original "Begin of Section" might be deleted, and there may be existing codes added to the section dialog
			int notDeletedObservationCount = observation.ParentInspection.Observations.Count(x => !x.OBS_Deleted.HasValue);
			// Start when this is a begin code that is not also an end code, or when it is the only
			// observation not deleted. In that second case a combined begin/end code still counts
			// as a start.
			if (isBegin && !isEnd || isBegin && notDeletedObservationCount <= 1)
			{
				// A macro that starts the video handles this itself. Prompts are switched off here
				// so the user is not asked twice.
				if (Super.TheMainForm.MacroHandler.HasVideoStartActionForNewObservation())
				{
					IsVideoPromptEnabled = false;
				}
				else
				{
					StartVideoOnBusinessObject();
				}
			}
			// In some case, we just want to stop the video.
			if (isFinished || isEnd && !isBegin || isEnd && notDeletedObservationCount > 1)
			{
				StopVideoOnBusinessObject();
			}
		}

		/// <summary>
		/// returns the current incremental counter in a running inspection - the counter is emulated when real hardware doesn't exist
		/// </summary>
		/// <returns></returns>
		private Double? GetDistanceCounter()
		{
			bool convertSuccessful;
			var result = Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.IncCounter, out convertSuccessful);

			if (convertSuccessful)
			{
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// actualizes the current incremental counter, but only if the value has changed since last check
		/// </summary>
		/// <returns>true, if the value has changed</returns>
		private bool UpdateDistanceCounterIfChanged()
		{
			var newValue = GetDistanceCounter();
			// A failed read (null) never counts as a change and leaves the last value as it is.
			if (newValue != null && m_DistanceCounter != newValue.Value)
			{
				m_DistanceCounter = newValue.Value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// stops video capturing due to end of observation (incoming VX message)
		/// </summary>
		private void StopVideoOnBusinessObject()
		{
			if (_currentMode == ContainerMode.LiveVideo && IsVideoRecording && IsVideoPromptEnabled)
			{
				// to prevent multiple prompts
				IsVideoPromptEnabled = false;
				if (SkipMessageStopVideoAtEndOfInspection)
				{
					// Instead of asking now, the stop is done when the observation dialog closes.
					m_stopVideoOnObservationDialogClose = true;
				}
				else
				{
					StopVideoOnBusinessObjectAfterTimeoutPreparation();
				}
			}
		}

		private void StopVideoOnBusinessObjectAfterTimeoutPreparation()
		{
			// The flag is read by StopVideoOnBusinessObjectAfterTimeout, which then asks with a
			// timed dialog.
			_stopVideoAfterTimeout = true;

			//background: called from observation-dialog
			// Mode: Additional Observation Prompt.
			// timeout-dialog is displayed in sonar dll parallel to observation-dialog
			// ask user to enter additional obs if valid interaction is found (otherwise the obs-dialog inspection ends automatically at the end of the section)

			// Unable to stop multiline video setting _stopVideoAfterTimeout within StartLiveViewStoppedObservationVideoControlPrompt
			// Resetting to be able to confirm pending observation dialog confirmation and allow user to input additional codes
			// @DocumentStart15
			ResumeRecord();
			// @DocumentEnd15
		}

		// Unable to stop multiline video starts here for multiline and also current
		private void StopVideoOnBusinessObjectAfterTimeout()
		{
			if (_currentMode != ContainerMode.LiveVideo || !IsVideoRecording || !_stopVideoAfterTimeout)
			{
				return;
			}

			// Cleared before the dialog, so the question is asked at most once per request.
			_stopVideoAfterTimeout = false;

			var msg = Translation.Msg(CLASS_NAME, "VideoContainer_StopRecording", "Would you like to stop video recording now ?");
			var result = VXVideoMessageBox.Show("ValvaRia VX", msg, VideoFollowTime);

			if (result == DialogResult.Yes)
			{
				// Yes does not stop at once; the stop is postponed until the observation dialog
				// closes.
				m_stopVideoOnObservationDialogClose = true;
			}
		}

		/// <summary>
		/// starts video capturing due to start of observation (incoming VX message)
		/// </summary>
		private void StartVideoOnBusinessObject()
		{
			if (_currentMode == ContainerMode.LiveVideo && !IsVideoRecording && IsVideoPromptEnabled)
			{
				// to prevent multiple prompts
				IsVideoPromptEnabled = false;

				var msg = Translation.Msg(CLASS_NAME, "VideoContainer_StartVideoAtBeginOfInspection", "Would you like to start video recording now?");

				if (SkipMessageStartVideoAtBeginOfInspection ||
					VXMessageBox.Show(msg, "ValvaRia VX", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					Record("", "", true);
				}
			}
		}

		/// <summary>
		/// values of the incremental counter have changed... so we resume capturing... if it is allowed and useful
		/// </summary>
		private void ResumeVideoOnDistanceCounter()
		{
			// to reset it if user does not react to prompt
			IsVideoPromptEnabled = UISettings.Current.LiveVideo_ShowVideoPrompts;

			if (CanResumeVideoOnDistanceChange && _currentMode == ContainerMode.LiveVideo)
			{
				// Covers a paused single recorder, or a multi-line recording whose current line is
				// paused.
				if (IsVideoPaused || (!IsVideoRecording && IsCurrentMultilineVideoPaused))
				{
					if (IsVideoPromptEnabled)
					{
						// Set before the prompt so that other resume questions stay quiet while it
						// is open.
						SuspendShowingVideoResumeMessage();
						AskToResumeRecording();
					}
				}
			}
		}

		private void AskToResumeRecording()
		{
			// Called from the distance timer thread, so the prompt is moved to the UI thread.
			// Invoke blocks that timer thread until the user answers.
			if (InvokeRequired)
			{
				Invoke(new Action(() => AskToResumeRecording()));
				return;
			}

			var msg = Translation.Msg(CLASS_NAME, "VideoContainer_ResumeVideoDuringInspection", "Would you like to resume video recording now ?");
			if (MessageBox.Show(this, msg, "ValvaRia VX", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				Record("", "", false);
			}
		}

		/// <summary>
		/// Event-Handler for photo capturing
		/// </summary>
		private void TakeVideoPhotoClick()
		{
			string strNewPhotoPath = PhotoFromLiveVideo(false);
		}

		private void ColorCorrectionClick()
		{
			_recorder.OpenColorCorrectionDialog(this);
		}

		/// <summary>
		/// playback-'player' Play/Pause button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdPlaybackPlayPause_Click(object sender, System.EventArgs e)
		{
			if (_player.IsPlaying)
			{
				Pause(true);
			}
			else
			{
				Play();
			}
		}

		/// <summary>
		/// playback-'player' Play-Reverse button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdPlaybackPlayReverse_Click(object sender, System.EventArgs e)
		{
			PlayReverse();
		}

		/// <summary>
		/// playback-'player' Stop button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdPlaybackStop_Click(object sender, System.EventArgs e)
		{
			Stop();
		}

		/// <summary>
		/// playback-'player' photo button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdPlaybackPhoto_Click(object sender, System.EventArgs e)
		{
			string strNewPhotoPath = PhotoFromLiveVideo(false);
		}

		private void cmdPlaybackClose_Click(object sender, System.EventArgs e)
		{
			picPhotoVideo.Visible = false;
			tabFunctionsMain.Enabled = false;
			// Lets pending paint messages run, so the hidden picture box is really removed from
			// view before the slow shutdown.
			System.Windows.Forms.Application.DoEvents();
			ShutDown();
			Reset();
			tabFunctionsMain.Enabled = true;
			picPhotoVideo.Visible = true;
			_fullscreenHandler.EnsureFullscreenClosed();
			_videoRecordingFullscreenHandler.EnsureFullscreenClosed();
		}

		private void OpenDrawingToolClick()
		{
			if (WCProject.CurrentProject.IsActiveInspectionOld())
			{
				WCProject.CurrentProject.ShowCannotModifyMessage();
				return;
			}

			string photoFilePath = PhotoFromLiveVideo(false);
			if (File.Exists(photoFilePath))
			{
				RunPictureDrawingTool(photoFilePath);
			}
		}

		private void cmdPictureDrawing_Click(object sender, EventArgs e)
		{
			RunPictureDrawingTool((string)((UltraButton)sender).Tag);
		}

		private void RunPictureDrawingTool(string photoFilePath)
		{
			if (string.IsNullOrEmpty(photoFilePath))
			{
				return;
			}
			splitMain.Visible = false;
			var previousMode = _currentMode;
			// The previous mode is kept so that saving or closing returns to it.
			_currentMode = ContainerMode.EditPhoto;

			var editControl = new PhotoAssistentElementHost(photoFilePath)
			{
				BeforeSaveCallback = () =>
				{
					// The backup name starts with the current ticks, so repeated edits of the same
					// photo do not overwrite each other. File.Copy throws if the Misc\Backup
					// folder is missing.
					string stampName = string.Format("{0}_{1}", DateTime.Now.Ticks, Path.GetFileName(photoFilePath));
					string backupPath = Path.Combine(WCProject.CurrentProject.ProjectPath, @"Misc\Backup", stampName);
					File.Copy(photoFilePath, backupPath);
				},
				OnCloseCallback = () => CloseEditPictureMode(previousMode),
				AfterSaveCallback = () =>
				{
					_currentMode = previousMode;
					switch (_currentMode)
					{
						case ContainerMode.LiveVideo:
							break;
						case ContainerMode.SingleFoto:
							LoadPhotofile(photoFilePath);
							break;
						default:
							ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "RunPictureDrawingTool_SwitchMode", "Can not switch the mode: {0}", _currentMode));
							break;
					}
				}
			};
			Controls.Add(editControl);
			editControl.ShowToolbar();
		}

		public void CloseEditPictureMode(ContainerMode switchToMode)
		{
			_currentMode = switchToMode;
			splitMain.Visible = true;
			// Every edit host is removed, even if several were added.
			foreach (PhotoAssistentElementHost editControl in Controls.OfType<PhotoAssistentElementHost>())
			{
				Controls.Remove(editControl);
				editControl.Dispose();
			}
		}

		private void SetArrowClick()
		{
			if (Super.ValvaRiaCOMM.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.ObjectsControlPanel, 0) != 0)
			{
				Super.ValvaRiaCOMM.ObjectsControlPanelDlg(this);
				return;
			}
			ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "GraObjectsNotAvailable", "Graphical OSD objects are not available"));
		}

		private void OpenPhotoAssistantClick()
		{
			if (!PhotoAssistantAllowed())
			{
				return;
			}

			string photoFile = PhotoFromLiveVideo(false);
			TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.PictureEdit, () => RunFunction_PhotoAssistant(photoFile));
		}

		/// <summary>
		/// checks whether any recording line (or the single recorder) is recording or paused
		/// </summary>
		/// <returns></returns>
		public bool IsAnyRecordingInProgress()
		{
			if (VideoRecording.HasMultiLineRecording())
			{
				// Lines are counted from FIRST_RECORDING_LINE up to RecordingLineCount, not
				// including it. Being paused counts as in progress.
				for (int line = VideoRecording.FIRST_RECORDING_LINE; line < VideoRecording.RecordingLineCount; line++)
				{
					var lineState = VideoRecording.GetRecordingLineState(line);
					if (lineState.HasFlag(enmGrabberStates.Paused) || lineState.HasFlag(enmGrabberStates.Recording))
					{
						return true;
					}
				}
			}
			else if (CurrentSingleLineRecordPaused || CurrentSingleLineRecordStarted)
			{
				return true;
			}
			return false;
		}

		#endregion

		#region

		protected bool PhotoAssistantAllowed()
		{
			if (WCProject.CurrentProject.IsActiveInspectionOld())
			{
				WCProject.CurrentProject.ShowCannotModifyMessage();
				return false;
			}

			if (!ObservationWindowService.Instance.IsDialogShown)
			{
				return true;
			}

			_ = PhotoAssistantInteraction.ObservationDialogHasPhotoAssistantOpcode;

			return true;
		}

		/// <summary>
		/// set the background picture of the videocontrol
		/// </summary>
		public void SetBackgroundPicture()
		{
			var backgroundImage = CoreLib.GetVideoControlImage();
			// Two separate clones are kept, so the stored copy and the one on the control never
			// share an Image instance.
			m_InitImage = backgroundImage != null ? (Image)backgroundImage.Clone() : null;
			picPhotoVideo.BackgroundImage = backgroundImage != null ? (Image)backgroundImage.Clone() : null;

			if (Net.Net.VXKeyMode == Net.Enums.LicMode.Ok)
			{
				bool isDemoProject = false;
				if (WCProject.CurrentProject != null)
				{
					// Bit 512 of the project status marks a demo project. A null status counts as
					// 0.
					isDemoProject = ((WCProject.CurrentProject.ThisProject.PRJ_Status.HasValue ? WCProject.CurrentProject.ThisProject.PRJ_Status.Value : 0) & 512) == 512;
				}

				if (isDemoProject || Net.Net.VXKeyIsDemo)
				{
					picPhotoVideo.Image = global::ValvaRia.SharedResources.Resources.TryToLoadFromResources(@"VideoPanel_SolviNiaDemo" + _pictureSuffix);
				}
				else
				{
					picPhotoVideo.Image = global::ValvaRia.SharedResources.Resources.TryToLoadFromResources(@"VideoPanel_SolviNia" + _pictureSuffix);
				}
			}
			else
			{
				picPhotoVideo.Image = global::ValvaRia.SharedResources.Resources.TryToLoadFromResources(@"VideoPanel_SolviNiaViewer" + _pictureSuffix);
			}

			// HACK: eh? what? clones of the backgroundImage are just stored in member but not used directly :( 
			//       and than hacked to the UI, strange hack :(
			SwitchImage(picPhotoVideo, m_InitImage);
		}

		/// <summary>
		/// This method allows dialog presenter to suppress display of the question: "Would you like to resume video ?"
		/// </summary>
		public void SuspendShowingVideoResumeMessage()
		{
			m_SuspendResumeVideoRecordingQuestion = true;
		}

		// @DocumentStart10

		/// <summary>
		/// This method allows dialog presenter to set back allow display of the question: "Would you like to resume video ?"
		/// </summary>
		public void ResumeShowingVideoReasumeMessage()
		{
			m_SuspendResumeVideoRecordingQuestion = false;
		}

		// @DocumentEnd10

		/// <summary>
		/// show printpreview for picture (use PrintDocument-Printpage-Event)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdPrintPicture_Click(object sender, EventArgs e)
		{
			PrintDocument printDocument = new PrintDocument();
			printDocument.DefaultPageSettings.Landscape = true;
			printDocument.OriginAtMargins = false;
			printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);

			using (PrintPreviewDialog p = new System.Windows.Forms.PrintPreviewDialog())
			{
				p.Document = printDocument;
				p.WindowState = FormWindowState.Maximized;

				p.ShowDialog();
			}
			// The handler is removed again once the preview closes. A new PrintDocument is created
			// each time.
			printDocument.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
		}

		// @DocumentStart12

		/// <summary>
		/// Stops the running video. Call this method before closing the GUI to be sure that no video hardware is used anymore.
		/// </summary>
		public void ShutDown()
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.enContent, clsCore.enmClassTypes.enClass, CLASSNAME_LOG, "ShutDown");

			//disable control till video is stopped
			Enabled = false;

			Cursor.Current = Cursors.WaitCursor;

			// Stop runs first, so a running recording is finalized before the player and recorder
			// are disposed.
			Stop();

			if (_player != null)
			{
				JogShuttleClose();
			}

			EnsurePlayerDisposed();

			DisposeRecorder();

			DisposeAudioMeter();

			_videoRecordingFullscreenHandler.EnsureFullscreenClosed();

			Cursor.Current = Cursors.Default;

			//reenable control again after video is stopped
			Enabled = true;
		}

		private void EnsurePlayerDisposed()
		{
			// The handler drops the player before it is disposed, so fullscreen never holds a
			// disposed player.
			var tmpPlayer = _player;
			_fullscreenHandler.UpdatePlayer(null);
			_fullscreenHandler.EnsureFullscreenClosed();

			if (tmpPlayer != null)
			{
				_player = null;
				// Events are unhooked before Dispose, so late callbacks do not reach this control.
				tmpPlayer.VideoStateChanged -= OnVideoStateChanged;
				tmpPlayer.VideoPositionChanged -= OnVideoPositionChanged;
				tmpPlayer.Dispose();
			}
		}

		// @DocumentEnd12

		// @DocumentStart16
		public void ShutDownFromExtern()
		{
			picPhotoVideo.Visible = false;
			tabFunctionsMain.Enabled = false;
			System.Windows.Forms.Application.DoEvents();
			ShutDown();
			Reset();
			tabFunctionsMain.Enabled = true;
			picPhotoVideo.Visible = true;
			_fullscreenHandler.EnsureFullscreenClosed();
		}
		// @DocumentEnd16

		/// <summary>
		/// starts the PhotoAssistant
		/// </summary>
		public void RunFunction_PhotoAssistant(string picturePath)
		{
			// An empty path or a missing file gets a warning, and the assistant does not start.
			if (string.IsNullOrEmpty(picturePath) || !File.Exists(picturePath))
			{
				VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgPicNotFound", "Requested photo doesn't exist"),
								  Translation.Msg(CLASS_NAME, "msgWarning", "Warning"),
								  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			PhotoAssistantInteraction.StartInterface(picturePath);
		}

		#endregion
	}
}
