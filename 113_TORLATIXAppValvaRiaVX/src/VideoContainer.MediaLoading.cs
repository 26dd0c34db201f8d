/*
 * Loads recorded video clips and photos into the container's display surfaces, keeps the playback
 * buttons and position bar in step with the video player's events, turns jog shuttle input into
 * seeks and speed changes, and sets up the live-video recorder with its audio meter. LoadVideofile
 * creates the player once, hooks its state and position events, opens the clip, sizes the position
 * bar in whole seconds, switches to playback mode, reads the clip index data and starts the jog
 * shuttle. Player and jog shuttle callbacks can arrive off the UI thread, so they are posted to it
 * before any control is touched. State changes enable or disable buttons and broadcast a playback
 * message carrying the current clip path. InitializeLiveVideo creates one recorder, picks and
 * stores a device when none is configured, and fully releases the recorder again if its
 * initialization fails.
 */
using TORLATIX.App.ValvaRia.VX.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.Core;
using TORLATIX.Core.Images;
using TORLATIX.Core.Translations;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.Tech;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database.Aux;
using TORLATIX.ValvaRia.Database.UserSettings;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DbMgmnt;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Entity.Response;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Unfolding.Defects;
using TORLATIX.ValvaRia.Unfolding.Defects.Entities;
using static TORLATIX.ValvaRia.WCProject;
using TORLATIX.MiraRio;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Inclination.UI.GlobalOperations;
using TORLATIX.ValvaRia.Inclination.UI.ResultViews;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.TallaDor.UI.ResultViews;
using TORLATIX.ValvaRia.TallaDor.UI.GlobalOperations;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.Aux;
using ValvaRia.API.Shared;
using Application = System.Windows.Forms.Application;
using ControlEvents = Infragistics.Win.ControlEvents;
using Timer = System.Timers.Timer;
using Label = System.Windows.Forms.Label;
using ProgressBarStyle = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class VideoContainer : UserControl
	{
		/// <summary>
		/// Returns false when the file is missing, the player cannot be initialized, the license
		/// cannot be unlocked, or opening reports FileNotFound. Any other non-Ok open result shows
		/// the explanatory dialog and then carries on loading as if the file had opened.
		/// </summary>
		private bool LoadVideofile(string videoFile, EntityObject entityObject)
		{
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.EnterMethodMsg, clsCore.enmClassTypes.FormsAndControls, CLASSNAME_LOG, nameof(LoadVideofile), "");

			// The playback picture is cleared before any check, so even a failed load leaves no
			// stale frame behind.
			this.picVideoPlayback.Image = null;

			// init normal
			if (!System.IO.File.Exists(videoFile))
			{
				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "LoadVideo_MissingFile", "Can't show the video '{0}'. Either the project path isn't accessible or the video does not exists.", videoFile));
				return false;
			}
			// Reset and DisposeRecorder run only after the existence check, so a missing file
			// leaves the current mode untouched.
			Reset();
			DisposeRecorder();

			photoControl1.Visible = false;
			this.picPhotoVideo.Visible = false;
			this.picVideoPlayback.Visible = true;

			// The player is built only when none exists and is reused for later clips, so its
			// event handlers are attached exactly once.
			if (_player == null)
			{
				var path = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies\\Elecard");
				var player = new TorlatixVideoPlayer();
				_player = player;
				_player.VideoStateChanged += OnVideoStateChanged;
				_player.VideoPositionChanged += OnVideoPositionChanged;
				// On init failure the handlers are detached and _player is cleared before
				// disposal, so the next load tries a fresh creation.
				if (!player.Init(picVideoPlayback, default, path))
				{
					TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1, string.Format("I'm having troubles initializing the Elecard video player. Please check your installation", videoFile));
					_player.VideoStateChanged -= OnVideoStateChanged;
					_player.VideoPositionChanged -= OnVideoPositionChanged;
					_player = null;
					player.Dispose();
					return false;
				}

				// Speed bar values below 1 become fractional rates: -15 gives 1 - 15/30.0 = 0.5, 0
				// gives 1 and -30 gives 0. Values of 1 or more pass through unchanged as the rate.
				var value = trackBarPlaybackSpeed.Value < 1
					? 1 - (-1 * trackBarPlaybackSpeed.Value / 30.0)
					: trackBarPlaybackSpeed.Value;

				_player.SetPlaybackRate(value);
			}

			// The license unlock is checked on every load, including loads that reuse an existing
			// player.
			if (!_player.UnlockLicense())
			{
				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1,
					string.Format("I'm having troubles with the Elecard video player. Please check your installation",
						videoFile));
				return false;
			}

			var videoloadresult = _player.OpenFile(videoFile);
			if (videoloadresult != VideoLoadResultType.Ok)
			{
				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 1, string.Format("I'm having troubles playing back the video file \"{0}\". Please check your installation", videoFile));
				var strTitle = Translation.Msg(CLASS_NAME, "MsgVideoNotPlayable_Title", "Unable to play back video clip; this may be due to the following reasons:");
				VXMessageBox.Show(
					Translation.Msg(CLASS_NAME, "MsgVideoNotPlayable_Item1",
						" - The appropriate video player has not been set under Home>Settings>LiveVideo>Standard VideoPlayer")
					+ Translation.Msg(CLASS_NAME, "MsgVideoNotPlayable_Item2",
						"\n - The CODEC the clip has been recorded with has been installed BUT is not available on your computer")
					+ Translation.Msg(CLASS_NAME, "MsgVideoNotPlayable_Item3",
						"\n - The CODEC the clip has been recorded with has NOT been installed AND thus is unavailable on your computer")
					+ Translation.Msg(CLASS_NAME, "MsgVideoNotPlayable_Help1", "\n\nHELP:\n - Record the video clips directly within ValvaRiaVX to make sure they will be played back.")
					+ Translation.Msg(CLASS_NAME, "MsgVideoNotPlayable_Help2", "\n OR\n - Set the CODEC options to H264 (if available) before you start recording video clips with a pushing camera system."),
					strTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Of the failed open results, only FileNotFound stops the load.
				if (videoloadresult == VideoLoadResultType.FileNotFound) return false;
			}

			_fullscreenHandler.UpdatePlayer(_player);
			this.lblPlaybackTimeCurrent.Text = "--:--:--";
			TimeSpan length = _player.TotalLength;
			DateTime dtCurrent1 = DateTime.MinValue;
			// The length is added to DateTime.MinValue so it can be formatted as a time of day; a
			// clip of 24 hours or more wraps, e.g. 25 h shows 01:00:00.
			DateTime tPlaybackTimeTotal = dtCurrent1.Add(length);
			this.lblPlaybackTimeTotal.Text = tPlaybackTimeTotal.ToString("HH:mm:ss");
			this.trackBarPlaybackCurrentPosition.MinValue = 0;
			// The position bar counts whole seconds: a 95.7 s clip gives MaxValue 95 and
			// LargeChange 95/10 = 9, and any clip under 10 s gets a LargeChange of 0.
			this.trackBarPlaybackCurrentPosition.MaxValue = (int)length.TotalSeconds;
			this.trackBarPlaybackCurrentPosition.LargeChange = (int)length.TotalSeconds / 10;

			// The mode is set before UpdateMode, which lays out the controls for the current mode.
			_currentMode = ContainerMode.PlaybackVideo;
			this.SwitchImage(this.picPhotoVideo, null);

			UpdateMode();

			this.m_CurrentPlaybackVideofile = videoFile;
			this.m_CurrentPlaybackIndexData = new clsClipIndexData(videoFile);
			var unit = TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectUnit() == "ft" ? clsUC.enmMeasureUnit.Feet : clsUC.enmMeasureUnit.Meter;
			// Index data is read in feet only when the project unit is exactly "ft" and in meters
			// otherwise; if it cannot be read, the field is left null for later users.
			if (!this.m_CurrentPlaybackIndexData.ReadDataForVideoPlayer(unit))
			{
				this.m_CurrentPlaybackIndexData = null;
			}
			this.m_CurrentEntityObject = entityObject;

			PreparePlayerTypeComboBox();

			// An already running sonar viewer is told which clip to synchronise with.
			if (Sonar.IsViewerRunning) Sonar.SetSyncVideo(this.m_CurrentPlaybackVideofile);

			// JogShuttleInit guards itself with flags, so calling it on every load does not hook
			// the device twice.
			JogShuttleInit();

			return true;
		}

		/// <summary>
		/// m_ChangingPlayerType stays raised while the combo's data source and selection are
		/// replaced and is lowered afterwards, which marks these changes as made by code.
		/// </summary>
		private void PreparePlayerTypeComboBox()
		{
			if (_player == null) return;
			m_ChangingPlayerType = true;
			var playerTypeToCaption = new Dictionary<clsVideoPlayback.enmVPPlayerType, string>
			{
				{ clsVideoPlayback.enmVPPlayerType.Elecard, "Elecard" },
				{ clsVideoPlayback.enmVPPlayerType.DShow, "Direct Show" },
				{ clsVideoPlayback.enmVPPlayerType.GStreamer, "GStreamer" },
				{ clsVideoPlayback.enmVPPlayerType.VLC, "VLC" }
			};
			// Every type returned by GetAvailablePlayers needs a caption in the map above, because
			// the dictionary indexer is used to look it up.
			var typesSource = _player.GetAvailablePlayers().ToDictionary(pt => pt, pt => playerTypeToCaption[pt]);
			cmdPlayerType.DisplayMember = "Value";
			cmdPlayerType.ValueMember = "Key";
			// A BindingSource over a dictionary yields KeyValuePair items, which is why
			// DisplayMember is "Value" and ValueMember is "Key".
			cmdPlayerType.DataSource = new BindingSource(typesSource, null);
			cmdPlayerType.SelectedValue = _player.CurrentPlayerType;
			m_ChangingPlayerType = false;
		}

		private void OnInspectionChanged(object sender, Guid e)
		{
			// Only recorded video and photo modes are reset when the inspection changes; any other
			// mode, such as live video, is left alone.
			if (_currentMode == ContainerMode.PlaybackVideo
				|| _currentMode == ContainerMode.FotoBrowse
				|| _currentMode == ContainerMode.SingleFoto)
			{
				Reset();
			}
		}

		private void OnVideoStateChanged(object sender, VideoStateChangedEventArgs args)
		{
			// The player may raise this on another thread, so the handling is posted to the UI
			// thread without waiting for it.
			this.BeginInvokeIfRequired(() => OnVideoStateChangedInternal(args));
		}

		private void OnVideoStateChangedInternal(VideoStateChangedEventArgs args)
		{
			var newState = args.NewState;
			// The state provider decides which controls the new state allows; the reverse button
			// is then adjusted further by position.
			var videoControlStates = _videoControlsStateProvider.GetEnabledControls(newState);

			cmdPlaybackStop.Enabled = videoControlStates.IsControlEnabled(VideoControlType.Stop);
			cmdPlaybackPhoto.Enabled = videoControlStates.IsControlEnabled(VideoControlType.TakePicture);

			EnableDisablePlaybackPlayReverse(videoControlStates, newState);
			ChangePlayPauseButtonState();
			SpreadVideoPlaybackMessage(args.PreviousState, args.NewState);
		}

		private void SpreadVideoPlaybackMessage(VideoState? previousState, VideoState newState)
		{
			var messageToSpread = GetVideoPlaybackMessageToSpread(previousState, newState);
			if (messageToSpread.HasValue)
			{
				Messaging.SpreadMessage(this, messageToSpread.Value, this.m_CurrentPlaybackVideofile);
			}
		}

		private Messages? GetVideoPlaybackMessageToSpread(VideoState? previousVideoState, VideoState newVideoState)
		{
			// Playing or PlayingBackwards reached from Paused counts as a resume, while from any
			// other state, including no previous state, it counts as a start. States not listed
			// here give null, so no message is sent.
			switch (newVideoState)
			{
				case VideoState.Playing:
				case VideoState.PlayingBackwards:
					return previousVideoState == VideoState.Paused ? Messages.clsCore_VideoPlaybackResumed : Messages.clsCore_VideoPlaybackStarted;

				case VideoState.Stopped:
					return Messages.clsCore_VideoPlaybackStopped;

				case VideoState.Paused:
					return Messages.clsCore_VideoPlaybackPaused;

				default:
					return null;
			}
		}

		/// <summary>
		/// When playing reverse, the button should not be enabled when the start is reached. Additionally,
		/// when video is paused and the position is set to the start, the playback reverse button is disabled.
		/// </summary>
		private void EnableDisablePlaybackPlayReverse(VideoControlStates videoControlStates, VideoState currentVideoState)
		{
			// The first branch wins: at the end of the position bar, and not already reversing,
			// reverse is turned on even if the provider would turn it off. A bar whose MaxValue is
			// 0 also meets this branch whenever the player is not reversing.
			if (currentVideoState != VideoState.PlayingBackwards
			    && this.trackBarPlaybackCurrentPosition.Value == this.trackBarPlaybackCurrentPosition.MaxValue)
			{
				cmdPlaybackPlayReverse.Enabled = true;
			}
			else if (currentVideoState == VideoState.Paused
			         && this.trackBarPlaybackCurrentPosition.Value == this.trackBarPlaybackCurrentPosition.MinValue)
			{
				cmdPlaybackPlayReverse.Enabled = false;
			}
			else
			{
				cmdPlaybackPlayReverse.Enabled = videoControlStates.IsControlEnabled(VideoControlType.PlayReverse);
			}
		}

		private void BeginInvoke(Action action)
		{
			// The cast to MethodInvoker makes this call Control.BeginInvoke(Delegate) rather than
			// this Action overload, so it does not call itself again.
			BeginInvoke((MethodInvoker)(action.Invoke));
		}

		private void clsJogShuttle_evWheel(int relValue, int direction)
		{
			if (InvokeRequired)
			{
				BeginInvoke(() => clsJogShuttle_evWheel(relValue, direction));
				return;
			}

			var state = _player.State;
			// A wheel turn while the player is playing in either direction only pauses it and
			// ignores that step. Only a paused player is moved.
			if (state == VideoState.Playing || state == VideoState.PlayingBackwards)
			{
				PausePlayback();
				return;
			}
			else if (state != VideoState.Paused)
			{
				return;
			}

			// do not allow going under zero
			// do not allow moving to the end or after
			var maxLength = _player.TotalLength;
			var currentPosition = _player.MediaPosition;
			// Each wheel unit moves 0.05 s, so relValue 10 moves 0.5 s. A backward move needs a
			// position above zero, and a forward move needs a position more than 0.5 s before the
			// end. Direction values other than -1 and 1 are ignored.
			switch (direction)
			{
				case -1:
					if (currentPosition > TimeSpan.Zero)
					{
						_player.SetVideoPosition(currentPosition - TimeSpan.FromSeconds(relValue * 0.05));
					}
					break;

				case 1:
					if (currentPosition < maxLength - TimeSpan.FromSeconds(0.5))
					{
						_player.SetVideoPosition(currentPosition + TimeSpan.FromSeconds(relValue * 0.05));
					}
					break;
			}
		}

		private void clsJogShuttle_evVideoButton(clsJogShuttle.VideoButtons button)
		{
			if (InvokeRequired)
			{
				BeginInvoke(() => clsJogShuttle_evVideoButton(button));
				return;
			}
			var state = _player.State;
			double max = _player.TotalLength.TotalSeconds;
			double current = _player.MediaPosition.TotalSeconds;
			// -1 marks "no seek"; only cases that set a position of 0 or more end in
			// SetVideoPosition.
			var newPosition = -1.0;
			switch (button)
			{
				case clsJogShuttle.VideoButtons.GotoStart:
					newPosition = 0;
					break;

				case clsJogShuttle.VideoButtons.GotoA:
					// The Goto buttons jump to fixed fractions of the clip: for a 70 s clip, A is
					// 10 s, B 20 s, Center 35 s, C 50 s, D 60 s, and End is 69 s, one second
					// before the end.
					newPosition = max * (1.0 / 7.0);
					break;

				case clsJogShuttle.VideoButtons.GotoB:
					newPosition = max * (2.0 / 7.0);
					break;

				case clsJogShuttle.VideoButtons.GotoCenter:
					newPosition = max / 2.0;
					break;

				case clsJogShuttle.VideoButtons.GotoC:
					newPosition = max * (5.0 / 7.0);
					break;

				case clsJogShuttle.VideoButtons.GotoD:
					newPosition = max * (6.0 / 7.0);
					break;

				case clsJogShuttle.VideoButtons.GotoEnd:
					newPosition = max - 1.0;
					break;

				case clsJogShuttle.VideoButtons.Play_Reverse_SpeedUp:
					// From paused, or while the rate is exactly 1, this button starts reverse
					// play. At any other positive rate it moves the speed bar one step down, and
					// otherwise one step up, staying within the bar's limits.
					if (state == VideoState.Paused)
					{
						PlayReverse();
					}
					else if (_player.PlaybackRate == 1)
					{
						PlayReverse();
					}
					else if (_player.PlaybackRate > 0)
					{
						if (trackBarPlaybackSpeed.Value > trackBarPlaybackSpeed.MinValue) trackBarPlaybackSpeed.Value -= 1;
					}
					else if (trackBarPlaybackSpeed.Value < trackBarPlaybackSpeed.MaxValue)
					{
						trackBarPlaybackSpeed.Value += 1;
					}
					break;

				case clsJogShuttle.VideoButtons.Play_Forward_SpeedDown:
					// From paused or reverse play this button starts forward play. While playing
					// forward it moves the speed bar one step up, and in any other state one step
					// down, staying within the bar's limits.
					if (state == VideoState.Paused)
					{
						Play();
					}
					else if (_player.State == VideoState.PlayingBackwards)
					{
						Play();
					}
					else if (_player.State == VideoState.Playing)
					{
						if (trackBarPlaybackSpeed.Value < trackBarPlaybackSpeed.MaxValue) trackBarPlaybackSpeed.Value += 1;
					}
					else
					{
						if (trackBarPlaybackSpeed.Value > trackBarPlaybackSpeed.MinValue) trackBarPlaybackSpeed.Value -= 1;
					}
					break;

				case clsJogShuttle.VideoButtons.Pause:
					PausePlayback();
					break;

				case clsJogShuttle.VideoButtons.ReferencePlayback:
					// The speed bar is set to 1 before Play, so reference playback always starts
					// at the value that maps to rate 1.
					trackBarPlaybackSpeed.Value = 1;
					Play();
					break;

				case clsJogShuttle.VideoButtons.Snapshot:
					PhotoFromLiveVideo(false);
					break;

				case clsJogShuttle.VideoButtons.Stick_Up:
					// Each stick direction adds its configured offset in seconds to the current
					// position. A result below 0 or beyond the length is dropped by resetting it
					// to -1.
					newPosition = current + m_StickUpOfs;
					if (newPosition < 0 || newPosition > max) newPosition = -1;
					break;

				case clsJogShuttle.VideoButtons.Stick_Right:
					newPosition = current + m_StickRightOfs;
					if (newPosition < 0 || newPosition > max) newPosition = -1;
					break;

				case clsJogShuttle.VideoButtons.Stick_Down:
					newPosition = current + m_StickDownOfs;
					if (newPosition < 0 || newPosition > max) newPosition = -1;
					break;

				case clsJogShuttle.VideoButtons.Stick_Left:
					newPosition = current + m_StickLeftOfs;
					if (newPosition < 0 || newPosition > max) newPosition = -1;
					break;

				default:
					break;
			}

			if (newPosition >= 0)
			{
				// A stopped player is paused before the seek, so the new position is applied to a
				// paused player.
				if (state == VideoState.Stopped) PausePlayback();
				_player.SetVideoPosition(TimeSpan.FromSeconds(newPosition));
			}
		}

		private void JogShuttleInit()
		{
			// Nothing happens unless the shuttle is enabled and not yet initialised. The flag and
			// handlers are set only when Init returns Ok, so a failed init is tried again on the
			// next clip load.
			if (!m_JogShuttleActivate || m_JogShuttleInitialised) return;

			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.EnterMethodMsg, clsCore.enmClassTypes.Multimedia, CLASS_NAME, nameof(JogShuttleInit), "Initialising JogShuttle");
			if (clsJogShuttle.Init() == global::ValvaRia.VideoInterfaces.enmRetCodes.Ok)
			{
				m_JogShuttleInitialised = true;
				clsJogShuttle.evVideoButton += clsJogShuttle_evVideoButton;
				clsJogShuttle.evWheel += clsJogShuttle_evWheel;
			}
		}

		private void JogShuttleClose()
		{
			if (!m_JogShuttleInitialised)
			{
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.EnterMethodMsg, clsCore.enmClassTypes.Multimedia, CLASS_NAME, nameof(JogShuttleClose), "Unnecessary call");
				return;
			}
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.EnterMethodMsg, clsCore.enmClassTypes.Multimedia, CLASS_NAME, nameof(JogShuttleClose), "Closing JogShuttle");
			// The flag is cleared and the handlers detached before Close, so a later
			// JogShuttleInit starts from a clean state.
			m_JogShuttleInitialised = false;
			clsJogShuttle.evVideoButton -= clsJogShuttle_evVideoButton;
			clsJogShuttle.evWheel -= clsJogShuttle_evWheel;
			clsJogShuttle.Close();
		}

		private bool LoadPhotofile(string photoFile)
		{
			bool retVal = false;

			// init normal
			if (!System.IO.File.Exists(photoFile))
			{
				// A missing photo clears the photo picture box, reports the problem and returns
				// false without changing the mode.
				this.SwitchImage(this.picPhotoVideo, null);

				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "LoadPhoto_MissingFile", "Can't show the photo '{0}'. Either the project path isn't accessible or the photo does not exists.", photoFile));
			}
			else
			{
				// Reset runs only when coming from a non-photo mode, so moving between photos
				// keeps the existing photo state.
				if (_currentMode != ContainerMode.SingleFoto
					&& _currentMode != ContainerMode.FotoBrowse)
				{
					Reset();
				}

				// The path is kept in the Tag of both buttons, so their later actions know which
				// photo is shown.
				cmdNonePA.Tag = photoFile;
				cmdPictureDrawing.Tag = photoFile;

				_currentMode = ContainerMode.SingleFoto;

				photoControl1.Visible = true;
				this.picPhotoVideo.Visible = false;
				photoControl1.ShowPhoto(photoFile, true);
				UpdateMode();
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// The picturebox contains a copy of the image (not neccessarily the file from disk) so that the image can be replaced while the file itself isn't used by the control itself
		/// </summary>
		private void SwitchImage(PictureBox container, Image newImage)
		{
			Image copy = container.BackgroundImage as Image;
			container.BackgroundImage = newImage;

			// The outgoing image is disposed unless it is m_InitImage, which stays alive for
			// reuse; each dispose is followed by a forced garbage collection that also waits for
			// pending finalizers.
			if (copy != null && copy != m_InitImage)
			{
				copy.Dispose();
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// Creates an Image-Copy, so the file isn't blocked afterwards
		/// </summary>
		private Image GetCopyImage(string path)
		{
			// The Bitmap constructor copies the pixels, and the using block then disposes the
			// image loaded from disk, so the file is no longer held open once the copy is
			// returned.
			using (Image img = Image.FromFile(path))
			{
				return new Bitmap(img);
			}
		}
		private void OnVideoPositionChanged(object sender, TimeSpan videoPosition)
		{
			// Both the bar update and the public event run on the UI thread. The entity is passed
			// as IObservation and becomes null when it is not one.
			this.BeginInvokeIfRequired(() =>
			{
				HandlePlaybackVideoPositionChanged(videoPosition);
				VideoPositionChanged?.Invoke(this, new VideoPositionChangedEventArgs(videoPosition, this.m_CurrentEntityObject as IObservation));
			});
		}

		/// <summary>
		/// When the video player sends a VideoPositionChanged event, we need to update the track bar and the progress bar.
		/// However we must prevent doing this while the user is in the middle of pressing the mouse down on the track bar, otherwise
		/// will get a locking feeling.
		/// </summary>
		private void HandlePlaybackVideoPositionChanged(TimeSpan videoPosition) {
			// While the user holds the mouse on the position bar, player updates are skipped, so
			// the thumb does not jump under the pointer.
			if (this.trackBarPlaybackCurrentPositionMouseDownPressed) {
				return;
			}

			// The update mode is None only while the value is written, then set to DelayedUpdate
			// whatever it was before, which marks this write as coming from the player.
			_updatePlayerPlaybackPositionMode = UpdatePlayerPlaybackPositionMode.None;
			trackBarPlaybackCurrentPosition.Value = (int)videoPosition.TotalSeconds;
			_updatePlayerPlaybackPositionMode = UpdatePlayerPlaybackPositionMode.DelayedUpdate;
		}

	private void SubscribeToRecorderEvents(IVideoRecorder recorder)
	{
		// A null recorder is ignored. Subscribe and unsubscribe must stay paired, because both
		// attach or detach the same two handlers.
		if (recorder == null) return;

		recorder.StateChanged += RecorderStateChanged;
		recorder.ProgressChanged += RecorderProgressChanged;
	}

	private void UnsubscribeFromRecorderEvents(IVideoRecorder recorder)
	{
		if (recorder == null) return;

		recorder.StateChanged -= RecorderStateChanged;
		recorder.ProgressChanged -= RecorderProgressChanged;
	}

	public bool InitializeLiveVideo()
	{
		// An existing recorder counts as already initialized, and true is returned without any
		// further checks.
		if (_recorder != null) return true;

		_recorder = new TorlatixVideoRecorder(this.picPhotoVideo);
		SubscribeToRecorderEvents(_recorder);
		_videoRecordingFullscreenHandler.SetRecorder(_recorder);

		if (string.IsNullOrEmpty(TORLATIX.ValvaRia.UISettings.Current.LiveVideo_UseDevice))
		{
			// When no device is configured, the first one the recorder lists is taken and stored
			// in the user settings, so later calls reuse it.
			var videoDevice = _recorder.RecordingDevices.FirstOrDefault();
			if (videoDevice == null)
			{
				TORLATIX.Core.ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "InitializeLiveVideo_NoDevices", "No device found for live video. Please check devices"));
				return false;
			}

			TORLATIX.ValvaRia.UISettings.Current.LiveVideo_UseDevice = videoDevice;
		}

		var videoDeviceUsed = TORLATIX.ValvaRia.UISettings.Current.LiveVideo_UseDevice;
		var result = _recorder.Init(videoDeviceUsed);
		if (!result.IsSuccess)
		{
			TORLATIX.Core.ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "InitializeLiveVideo_InitFailed", "Initializing of live video using device '{0}' failed (return code {1})", videoDeviceUsed, result.ErrorType));
			// On init failure the handlers are detached, and the recorder is disposed and cleared,
			// so the next call builds a new one.
			UnsubscribeFromRecorderEvents(_recorder);
			_recorder.Dispose();
			_recorder = null;
			return false;
		}

		return true;
	}

	private void InitializeAudioMeter()
	{
		bool bShowAudioMeter = TORLATIX.ValvaRia.UISettings.Current.LiveVideo_LiveAudioMeter;

		var licenseResult = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.LiveVideoAudioProgressPanel);
		// Both the licensed module and the user setting are required; the non-short-circuit &
		// evaluates both sides.
		if ((licenseResult.Value == LicResult.LicensePresent) & bShowAudioMeter)
		{

			progressBarAudioMeter.Visible = true;
			lblMicLevelText.Visible = true;

			// Without a recorder or its VCR the meter controls are still shown, but no timer is
			// started.
			if (_recorder == null || _recorder.VCR == null) return;

			// The timer fires once per frame: a framerate of "25" gives 1000/25 = 40 ms, and an
			// empty framerate falls back to 250 ms.
			int intervalMilliSeconds = string.IsNullOrEmpty(_recorder.VCR.Framerate) ? 250 : (int)(1000 / double.Parse(_recorder.VCR.Framerate));
			_recorder.VCR.AudioSampleGrabberEnabled = true;

			// This is a System.Timers.Timer, so HandlerAudioEvent runs on a thread-pool thread and
			// not on the UI thread.
			m_AudioMEterTimer = new Timer();
			m_AudioMEterTimer.Interval = intervalMilliSeconds;
			m_AudioMEterTimer.AutoReset = true;
			m_AudioMEterTimer.Elapsed += HandlerAudioEvent;
			m_AudioMEterTimer.Start();
		}
	}

	/// <summary>
	/// Hides the meter, turns off audio sampling and releases the timer; each step checks for null
	/// first, so it also works when no meter was started.
	/// </summary>
	private void DisposeAudioMeter()
	{
		progressBarAudioMeter.Visible = false;
		lblMicLevelText.Visible = false;
		if (_recorder != null && _recorder.VCR != null)
		{
			_recorder.VCR.AudioSampleGrabberEnabled = false;
		}

		if (m_AudioMEterTimer != null)
		{
			m_AudioMEterTimer.Elapsed -= HandlerAudioEvent;
			m_AudioMEterTimer.Stop();
			m_AudioMEterTimer.Dispose();
			m_AudioMEterTimer = null;
		}
	}

	private void RecorderProgressChanged(object sender, RecordingProgressEventArgs e)
	{
		// Each progress report refreshes the labels and passes the recorded length on to the
		// on-screen display.
		UpdateTimeAndSize();

		SendRecordedVideoPositionToOsd(e.Length);
	}

	private void SendRecordedVideoPositionToOsd(TimeSpan recordedVideoPosition)
	{
		var valvaRiaComm = Super.ValvaRiaCOMM;

		// The property pattern passes only when the communication object exists and reports
		// IsInitialized true.
		if (valvaRiaComm is { IsInitialized: true })
		{
			valvaRiaComm.SetValue(global::ValvaRia.VideoInterfaces.Values.VideoDuration, recordedVideoPosition.TotalSeconds);
		}
	}

	private void UpdateTimeAndSize()
	{
		// The recorder is read once into a local, so the state check and the label updates use the
		// same instance.
		var recorder = _recorder;

		// Dashes are shown unless the recorder is recording or paused.
		if (recorder == null || (recorder.State != VideoRecorderState.Recording && recorder.State != VideoRecorderState.Paused))
		{
			lblLiveVideoSizeCurrent.Text = "------";
			lblLiveVideoTimeCurrent.Text = "--:--:--";
			return;
		}

		// The "####0.0" format keeps one decimal: 12.345 shows "12.3 MB" and 0.04 shows "0.0 MB".
		lblLiveVideoSizeCurrent.Text = recorder.IsRecordingFileSizeAvailable
			? _recorder.RecordingFileSize.ToString("####0.0") + " MB"
			: "------";
		// The colons are escaped because TimeSpan custom formats require it. Here hh covers only
		// 0–23, so whole days are not shown.
		lblLiveVideoTimeCurrent.Text = recorder.RecordingTime.ToString(@"hh\:mm\:ss");
	}
}
}
