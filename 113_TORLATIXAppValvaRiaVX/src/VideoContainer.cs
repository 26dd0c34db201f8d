/*
 * Holds the event handlers and setup code for a video area that switches between live video,
 * playback and photo browsing modes. Trackbar handlers drive the player's position and speed, and
 * keyboard shortcuts are routed to the shared main container's recording and playback actions. A
 * message handler reacts to application-wide notifications: it closes and later reopens live video
 * around idle periods, starts and stops the distance timer with recording, and resets or advances
 * the photo list. Setup builds the live-video command panel and sets icons and licence-dependent
 * button states. Several handlers share the current container mode and the _player and _recorder
 * instances.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Interop;
using TORLATIX.App.ValvaRia.VX.Framework.MessageBroker;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.App.ValvaRia.VX.Utils;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Unfolding.Simulation;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using ValvaRia.SharedResources;
using static TORLATIX.App.ValvaRia.VX.VideoContainer;
using static System.Windows.Forms.DataFormats;
using UltraButton = Infragistics.Win.Misc.UltraButton;
using UISettings = TORLATIX.ValvaRia.UISettings;

namespace TORLATIX.App.ValvaRia.VX;

public partial class VideoContainer : UserControl
{
    /// <summary>
    ///     max./min. toggeln
    /// </summary>
    private void MaximizeMinimizeClick(object sender, EventArgs e)
    {
        // Records whether this click had to float a docked pane, so that restoring the window can
        // dock it again.
        var hadToFloat = false;
        if (ParentForm is not Infragistics.Win.UltraWinDock.FloatingWindowContainer)
        {
            // When the control is still docked, it is first floated, because only a floating
            // container window can be maximized here. If no dockable pane is found, the rest of
            // the method does nothing.
            var pane = GetDockableWindow(this.Parent);
            if (pane != null)
            {
                pane.Pane.Float();
                hadToFloat = true;
            }
        }

        // ParentForm is read again because floating the pane above can change it to the floating
        // container.
        if (ParentForm is Infragistics.Win.UltraWinDock.FloatingWindowContainer)
        {
            // The panel button's icon and caption are swapped on each toggle, so they always offer
            // the opposite of the current state.
            var item = videoCommandPanel[MaximizeMinimize];
            if (ParentForm.WindowState == FormWindowState.Maximized)
            {
                ParentForm.WindowState = FormWindowState.Normal;

                item.Image = Resources.ButtonIcon16x16("VideoWindowMaximize");
                item.Text = Translation.Tip(CLASS_NAME, "cmdSwitchMaximize", "Switch to maximize");
                // The tag is set only when maximizing had to float a docked pane. Such a window is
                // docked again when it is restored, while a window that was already floating stays
                // floating.
                if (Convert.ToString(ParentForm.Tag) == "FLOATED:TRUE")
                {
                    ParentForm.Tag = null;
                    ((Infragistics.Win.UltraWinDock.FloatingWindowContainer)ParentForm).DockAreaPane.ToggleDockState();
                }
            }
            else
            {
                if (hadToFloat)
                {
                    // Marks the floating window so the next restore knows to toggle it back into
                    // its dock.
                    ParentForm.Tag = "FLOATED:TRUE";
                }
                // For one specific configured live video device, the non-public MaximizedBounds is
                // set through reflection to the primary screen's working area before maximizing.
                if (UISettings.Current.LiveVideo_UseDevice == "Ibak SoftControl")
                {
                    // BUGFIX: The MaximizedBounds were set only once on the first form load in Form1 (POPOVERDRAGON-402), so the IBAK messages were too small. So we reset this here on maximize
                    ParentForm.GetType().GetProperty("MaximizedBounds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ParentForm, Screen.PrimaryScreen.WorkingArea);
                }
                ParentForm.WindowState = FormWindowState.Maximized;

                item.Image = Resources.ButtonIcon16x16("VideoWindowNormal");
                item.Text = Translation.Tip(CLASS_NAME, "cmdSwitchMaximize_Normal", "Switch to normal");
            }
        }
    }

    private async void trackBarPlaybackCurrentPosition_MouseUp(object sender, MouseEventArgs e)
    {
        // Clearing the flag ends drag mode, which other code can check to tell a user drag from a
        // programmatic move.
        trackBarPlaybackCurrentPositionMouseDownPressed = false;

        // Playback resumes in the direction saved on MouseDown. A player that was paused or
        // stopped before the drag stays as it is.
        if (_videoStateBeforeDrag == VideoState.Playing)
        {
            _player.Play();
        }

        if (_videoStateBeforeDrag == VideoState.PlayingBackwards)
        {
            _player.PlayReverse();
        }
    }

    private void trackBarPlaybackCurrentPosition_MouseDown(object sender, MouseEventArgs e)
    {
        // Saves the player state before pausing, so that MouseUp can restore forward or reverse
        // playback after the seek.
        trackBarPlaybackCurrentPositionMouseDownPressed = true;
        _videoStateBeforeDrag = _player.State;
        if (_player.IsPlaying)

        {
            _player.Pause();
        }
    }

    private void trackBarPlaybackCurrentPosition_ValueChanged(object sender, EventArgs e)
    {
        // The trackbar value is in seconds. For example, 75 is shown as "00:01:15" in the constant
        // "c" format.
        double position = trackBarPlaybackCurrentPosition.Value;
        // Moving the slider away from zero while the player is stopped puts it into paused state,
        // and the new position is then applied to it.
        if (position > 0 && _player.State == VideoState.Stopped)
        {
            _player.Pause();
        }

        lblPlaybackTimeCurrent.Text = TimeSpan.FromSeconds(position).ToString("c");

        // Keeps a running external viewer in step with the playback position.
        if (Sonar.IsViewerRunning)
        {
            Sonar.SetViewerPositionTime(position);
        }

        // In PassiveDontUpdatePlayer mode the slider can be moved without seeking the player, and
        // only the label and viewer follow.
        if (_updatePlayerPlaybackPositionMode != UpdatePlayerPlaybackPositionMode.PassiveDontUpdatePlayer)
        {
            _player.SetVideoPosition(TimeSpan.FromSeconds(trackBarPlaybackCurrentPosition.Value));
        }
    }



    private void trackBarPlaybackSpeed_ValueChanged(object sender, EventArgs e)
    {
        // Values of 1 and above become integer rates. Values below 1 give 1 + value/30, so 0 gives
        // 1.0, -15 gives 0.5 and -30 gives 0.
        var speed = trackBarPlaybackSpeed.Value < 1 ? 1 - -trackBarPlaybackSpeed.Value / (double)30 : trackBarPlaybackSpeed.Value;
        _player.SetPlaybackRate(speed);

        var tooltip = m_ToolTip.GetUltraToolTip(trackBarPlaybackSpeed);
        if (tooltip != null)
        {
            // A value of 0 plays at rate 1, so the tip shows "1x". Negative values are shown as
            // their raw number, for example "-15x".
            int val = (trackBarPlaybackSpeed.Value == 0 ? 1 : trackBarPlaybackSpeed.Value);
            tooltip.ToolTipText = trackbarPlaybackSpeedTip + val.ToString() + "x";
        }
    }

    /// <summary>
    /// Closes the photo editors' toolbars. A method of its own: the photo editor is a WPF host, and a runtime
    /// without WPF (Mono) cannot compile the message handler that names its type.
    /// </summary>
    private void CloseToolbars()
    {
        // Only direct child controls are searched, so photo editor hosts nested inside other
        // panels are not reached.
        foreach (var el in Controls.OfType<PhotoAssistentElementHost>())
        {
            el.CloseToolbar();
        }
    }

    private void Messaging_NewMessage(object sender, Messages message, params object[] args)
    {
        switch (message)
        {
            case Messages.APP_BECAME_IDLE:
                // Live video is closed only if it was showing when the app went idle. The flag
                // remembers this so that APP_STILL_IDLE reopens it.
                if (_currentMode == ContainerMode.LiveVideo)
                {
                    m_appIdleLiveVideo = true;
                    CloseLiveVideoClick();
                }
                break;
            // This reopens live video only after an idle close done by the branch above. The flag
            // is cleared first, so the reopen happens once.
            case Messages.APP_STILL_IDLE:
                if (m_appIdleLiveVideo)
                {
                    m_appIdleLiveVideo = false;
                    ShowLiveVideo();
                }
                break;
            case Messages.STOP_RECORDING_OK:
            case Messages.STOP_RECORDING_FAIL:
                // The distance timer keeps running while any recording line is paused. It stops
                // only when no line is paused.
                if (!VideoRecording.HasAnyLinePaused())
                {
                    StopDistanceCounterTimer();
                }
                break;
            case Messages.START_RECORDING_OK:
                StartDistanceCounterTimer();
                break;
            case Messages.BUSINESSOBJECT_NEW:
                // New business objects are ignored while live video is closed for idleness.
                if (m_appIdleLiveVideo)
                {
                    break;
                }

                HandleBusinessObjectNew(args.FirstOrDefault(), sender);
                break;

            case Messages.BUSINESSOBJECT_SELECTED:
                // Selections matter only in playback and photo modes. Live video and other modes
                // keep their content.
                if (_currentMode != ContainerMode.PlaybackVideo && _currentMode != ContainerMode.FotoBrowse && _currentMode != ContainerMode.SingleFoto)
                {
                    break; 
                }

                Type selectionType = null;
                // The sender passes either the selected object or null, and with null the selected
                // type comes in args[1].
                if (args[0] != null)
                {
                    selectionType = args[0].GetType();
                }
                else
                {
                    selectionType = (Type)args[1];
                }

                // Selecting a section, node or one of their inspections clears the shown media.
                if (selectionType == typeof(SECTION) || selectionType == typeof(SECINSP) || selectionType == typeof(NODE) || selectionType == typeof(NODINSP))
                {
                    Reset();
                }
                break;

            //Remove photo from browse
            case Messages.PHOTO_OBSERVATION_DELETE_SUCCESS:
                // The deleted photo is taken out of the list only in single-photo mode and only
                // when the message carries the deleted record.
                if (CurrentMode != ContainerMode.SingleFoto || args == null || args.Length == 0)
                {
                    return;
                }

                var deletedMediaId = Guid.Empty;
                if (args[0] is SECOBSMM sewerProfilPhoto)
                {
                    deletedMediaId = sewerProfilPhoto.OMM_PK;
                }
                else if (args[0] is NODOBSMM manholeObjektPhoto)
                {
                    deletedMediaId = manholeObjektPhoto.OMM_PK;
                }

                // The deleted record is matched to the browse list by its media key. If no entry
                // matches, nothing changes.
                var idx = m_PhotoList.FindIndex(x => x.MediaId == deletedMediaId);
                if (idx < 0)
                {
                    return;
                }

                //Remove deleted from list
                m_PhotoList.RemoveAt(idx);

                //Update curent index
                if (m_PhotoListCurrentIndex >= idx)
                {
                    // Keeps the current index on the same photo or moves it one back. With list
                    // [A,B,C] and C current (2), deleting B (1) gives index 1, still C. Deleting C
                    // (2) gives index 1 and shows B. Deleting A (0) while it is current gives -1,
                    // and the view is reset.
                    m_PhotoListCurrentIndex--;
                }
                if (m_PhotoListCurrentIndex > -1)
                {
                    //Show next in list
                    var nextPhotoPath = m_PhotoList[m_PhotoListCurrentIndex].PhotoPath;
                    PlayPhotofile(nextPhotoPath);
                }
                else
                {
                    Reset();
                }
                break;

            //Dialog to set arrow was closed
            case Messages.PHOTO_OBSERVATION_SET_ARROW_CHANGED:
                // Closing the arrow dialog also closes any open photo editor toolbars.
                CloseToolbars();
                break;

            case Messages.DIALOG_CLOSED_SUCCESS:
                // Only dialogs opened with the stop-on-close request stop the video. The flag is
                // cleared first, so one close triggers one Stop.
                if (!m_stopVideoOnObservationDialogClose)
                {
                    break;
                }

                m_stopVideoOnObservationDialogClose = false;
                //Stop video after a delay, to give dialog time to fully close
                Task.Delay(1000).ContinueWith(_ => Stop(), TaskScheduler.FromCurrentSynchronizationContext());

                break;

            // Ending an inspection schedules the video stop through the timeout helper instead of
            // stopping at once.
            case Messages.INSPECTION_STOP:
                StopVideoOnBusinessObjectAfterTimeout();
                break;
        }
    }

    private void VideoContainer_KeyDown(object sender, KeyEventArgs e)
    {
        // Shortcuts are skipped when UISettings says so. The event is then left unhandled for
        // other controls.
        if (UISettings.SkipShortcut())
        {
            return;
        }

        // Maps the pressed key through the user's configurable keyboard mapping, so the cases
        // below match actions and not fixed keys.
        var key = UISettings.Current.CheckKeyboardEntryMapping(e);
        switch (key)
        {
            // Each handled action marks the key event as handled, so the key is not processed
            // again elsewhere.
            case UISettings.RegisteredKeyActions.LiveVideo_Recording_Start:
                {
                    Record();
                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;

            case UISettings.RegisteredKeyActions.LiveVideo_Recording_Pause:
                {
                    Pause(true);
                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;

            case UISettings.RegisteredKeyActions.LiveVideo_Recording_Stop:
                {
                    Stop();
                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;

            case UISettings.RegisteredKeyActions.LiveVideo_Recording_Photo:
                {
                    PhotoFromLiveVideo(false);
                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;

            case UISettings.RegisteredKeyActions.LiveVideo_Playback_Pause:
                {
                    // If Pause and Play share the same key, the key toggles playback of the main
                    // container, not of this instance.
                    if (UISettings.Current.CompareKeyActions(UISettings.RegisteredKeyActions.LiveVideo_Playback_Pause,
                            UISettings.RegisteredKeyActions.LiveVideo_Playback_Play))
                    {
                        //z.B. bei Leertaste wird ggf toggle als Funktion gewünscht
                        Super.MainVideoContainer.TogglePlaying();
                    }
                    else
                    {
                        Super.MainVideoContainer.Pause();
                    }

                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;

            case UISettings.RegisteredKeyActions.LiveVideo_Playback_Play:
                {
                    // Same check as for Pause: a shared key toggles playback, and a separate Play
                    // key always plays.
                    if (UISettings.Current.CompareKeyActions(UISettings.RegisteredKeyActions.LiveVideo_Playback_Pause,
                            UISettings.RegisteredKeyActions.LiveVideo_Playback_Play))
                    {
                        //z.B. bei Leertaste wird ggf toggle als Funktion gewünscht
                        Super.MainVideoContainer.TogglePlaying();
                    }
                    else
                    {
                        Super.MainVideoContainer.Play();
                    }

                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;

            // Fast forward, fast rewind and step back are passed to the UserCounter helper with
            // the action that was pressed.
            case UISettings.RegisteredKeyActions.LiveVideo_Playback_FastForward:
            case UISettings.RegisteredKeyActions.LiveVideo_Playback_FastRewind:
            case UISettings.RegisteredKeyActions.LiveVideo_Playback_StepBack:
                {
                    TORLATIX.App.ValvaRia.VX.Helpers.UserCounter.OnShortCutPressed(key);
                    UISettings.SetKeyEventAsHandled(e, true);
                }
                break;
        }
    }

    private void VideoContainer_Resize(object sender, EventArgs e)
    {
        // Repositions the splitter whenever the container size changes.
        MoveSpitter();
    }

    private void picVideoPlayback_MouseDown(object sender, MouseEventArgs e)
    {
        // A right click with both Ctrl and Shift held opens the player's properties. Other clicks
        // are ignored.
        if (e.Button == MouseButtons.Right)
        {
            //VLC Debugmodus mit Tastenkombination aktivieren
            if ((ModifierKeys & (Keys.Shift | Keys.Control)) == (Keys.Shift | Keys.Control))
            {
                _player?.ShowProperties();
            }
        }
    }

    /// <summary>
    /// A paused player does not redraw frames itself, so its video size is refreshed on paint after
    /// a resize when the player reports that it needs this.
    /// </summary>
    private void picVideoPlayback_Paint(object sender, PaintEventArgs e)
    {
        //Update video size after resize
        if (_currentMode == ContainerMode.PlaybackVideo && _player != null && !_player.IsPlaying && _player.PauseNeedsUpdateVideoSize)
        {
            _player.UpdateVideoSizeToControlSize();
        }
    }

    /// <summary>
    /// Only the active mode's video surface is resized. In photo and other modes the panel has no
    /// recorder or player to update.
    /// </summary>
    private void panelContainerObject_Resize(object sender, EventArgs e)
    {
        if (_currentMode.Equals(ContainerMode.LiveVideo))
        {
            _recorder?.UpdateVideoSizeToControlSize();
        }
        else if (_currentMode.Equals(ContainerMode.PlaybackVideo))
        {
            _player?.UpdateVideoSizeToControlSize();
        }
    }

    private void InitializeControls()
    {
        var recordingWithoutDialog =
            TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_DontAskToStartRecordingOnInspectionStart");

        cmdNoneStartLiveVideo.Appearance.Image = Resources.MultimediaIcon16x16("Play");
        cmdNonePA.Appearance.Image = Resources.MultimediaIcon16x16("PhotoAssistant");
        cmdNoneNextPhoto.Appearance.Image = Resources.MultimediaIcon16x16("PlaybackFWD");
        cmdNonePrevPhoto.Appearance.Image = Resources.MultimediaIcon16x16("PlaybackREV");
        cmdNoneRotateLeftPhoto.Appearance.Image = Resources.MultimediaIcon16x16("Rotate");
        // The live-video command panel is built before the playback and photo buttons, and its
        // items are added in display order.
        InitializeVideoCommandPanel();


        cmdPlaybackClose.Appearance.Image = Resources.StatusIcon16x16("Error");
        cmdPlaybackPlayReverse.Appearance.Image = Resources.MultimediaIcon16x16("PlaybackREV");
        cmdPlaybackStop.Appearance.Image = Resources.MultimediaIcon16x16("Stop");
        cmdPlaybackPhoto.Appearance.Image = Resources.MultimediaIcon16x16("Camera");

        checkEnableSynchronization.Image = Resources.MultimediaIcon16x16("SynchronizeRed");
        // Synchronization of video with observations starts from the saved configuration and
        // defaults to off.
        checkEnableSynchronization.Checked = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("VideoObservationsSynchronization", false);

        cmdPlaybackAnalyzeFrame.Appearance.Image = Resources.MultimediaIcon16x16("AI_Analyse_Frame");
        cmdSwitchPlayerType.Appearance.Image = Resources.MultimediaIcon16x16("Clip");

        // Starts on the "NONE" tab until a video, live feed or photo is loaded.
        tabFunctionsMain.SelectedTab = tabFunctionsMain.Tabs["NONE"];
        panelBlink.BackColor = BackColor;

        #region VX-kompatibel

        // Some functions are removed as long they don't work proper
        if (TORLATIX.Net.Net.VXKeyMode != LicMode.Full)
        {
            // Without a full licence, live video cannot be started, and the photo, analysis,
            // drawing, printing and rotation buttons are disabled.
            cmdNoneStartLiveVideo.Visible = false;

            cmdNonePA.Enabled = false;
            cmdPlaybackPhoto.Enabled = false;
            cmdPlaybackAnalyzeFrame.Enabled = false;
            cmdPictureDrawing.Enabled = false;
            cmdPrintPicture.Enabled = false;
            cmdNoneRotateLeftPhoto.Enabled = false;
        }
        #endregion

        //Hidden by default
        cmdPlaybackAnalyzeFrame.Visible = false;
    }

    private void InitializeVideoCommandPanel()
    {
        // All panel buttons share a 24 by 24 size, and AcceptFocus = false keeps keyboard focus
        // (and shortcuts) on the container.
        var buttonSize = new Size(24, 24);

        videoCommandPanel.Add(
            new ActionItem(CloseLiveVideo, Translation.Tip(CLASS_NAME, "cmdLiveVideoClose", "Close video"), true, true, Resources.StatusIcon16x16("deactivate-live-video"), CloseLiveVideoClick) 
            { Options = new ItemOptions() { Size = buttonSize, AcceptFocus = false } });

        // The 10-pixel left margins split the panel into groups: close, recording controls, photo
        // tools, status indicator and color correction.
        videoCommandPanel.Add(
            new ActionItem(RecordLiveVideo, Translation.Tip(CLASS_NAME, "cmdLiveVideoRecord", "Start recording"), true, true, Resources.MultimediaIcon16x16("Record"), RecordLiveVideoClick) 
            { Options = new ItemOptions() { Margin = new Padding(10, 0, 0, 0), Size = buttonSize, AcceptFocus = false } });
        videoCommandPanel.Add(
            new ActionItem(PauseLiveVideo, Translation.Tip(CLASS_NAME, "cmdLiveVideoPause", "Pause"), true, true, Resources.MultimediaIcon16x16("Pause"), PauseLiveVideoClick) 
            { Options = new ItemOptions() { Size = buttonSize, AcceptFocus = false } });
        videoCommandPanel.Add(
            new ActionItem(StopLiveVideo, Translation.Tip(CLASS_NAME, "cmdLiveVideoStop", "Stop recording"), true, true, Resources.MultimediaIcon16x16("Stop"), StopLiveVideoClick) 
            { Options = new ItemOptions() { Size = buttonSize, AcceptFocus = false } });

        videoCommandPanel.Add(
            new ActionItem(TakeVideoPhoto, Translation.Tip(CLASS_NAME, "cmdLiveVideoPhoto", "Get photo from video"), true, true, Resources.MultimediaIcon16x16("Camera"), TakeVideoPhotoClick) 
            { Options = new ItemOptions() { Margin = new Padding(10, 0, 0, 0), Size = buttonSize, AcceptFocus = false } });
        videoCommandPanel.Add(
        new ActionItem(OpenPhotoAssistant, Translation.Tip(CLASS_NAME, "cmdLiveVideoPA", "Open Photo Assistant"), true, true, Resources.MultimediaIcon16x16("PhotoAssistant"), OpenPhotoAssistantClick) 
            { Options = new ItemOptions() {Size = buttonSize, AcceptFocus = false } });
        videoCommandPanel.Add(
            new ActionItem(OpenDrawingTool, Translation.Tip(CLASS_NAME, "cmdLivePictureDrawing", "Open drawing tool"), true, true, Properties.Resources.icon_switch_to_edit_mode, OpenDrawingToolClick) 
            { Options = new ItemOptions() {Size = buttonSize, AcceptFocus = false } });
        
        // This item has no image and shows a "+" text instead.
        videoCommandPanel.Add(
            new ActionItem(SetArrow, Translation.Tip(CLASS_NAME, "cmdLiveVideoSetArrow", "Set arrow"), true, true, null, SetArrowClick) 
            { Options = new ItemOptions() {ButtonText = "+", Size = buttonSize, AcceptFocus = false } });
        // The recording status item has no click handler. It only shows an icon and starts with
        // the no-recording image.
        videoCommandPanel.Add(new ActionItem(RecordingStatus, "", true, true, Resources.MultimediaIcon24x24("NoRecording"), true) 
            { Options = new ItemOptions() { Margin = new Padding(10, 0, 0, 0), Size = buttonSize } });

        videoCommandPanel.Add(
            new ActionItem(ColorCorrection, Translation.Tip(CLASS_NAME, "cmdLiveVideoColorCorrection", "Open color correction tool"), true, true, Resources.MultimediaIcon16x16("ColorAdjust"), ColorCorrectionClick) 
            { Options = new ItemOptions() { Margin = new Padding(10, 0, 0, 0), Size = buttonSize, AcceptFocus = false } });

        // The panel calls a parameterless action, so the click handler is given null sender and
        // args, which it does not use.
        videoCommandPanel.Add(new ActionItem(MaximizeMinimize, Translation.Tip(CLASS_NAME, "cmdSwitchMaximize", "Switch to maximize"), true, true, Resources.ButtonIcon16x16("VideoWindowMaximize"), () => MaximizeMinimizeClick(null, null)) 
            { Options = new ItemOptions() { Align = Alignment.Right, Size = buttonSize, AcceptFocus = false } });

        // The two right-aligned items, maximize and fullscreen, sit at the panel's right edge
        // after the left-aligned groups.
        videoCommandPanel.Add(new ActionItem(FullScreenRecording, Translation.Tip(CLASSNAME_VideoRecordingFullscreenHandler, "cmdSwitchFullscreenRecording", "Switch to fullscreen mode"), false, true, Resources.ButtonIcon16x16("VideoFullscreen"), FullScreenRecordingClick) 
            { Options = new ItemOptions() { Align = Alignment.Right, Size = buttonSize, AcceptFocus = false } });
    }

    private void ChangePlayPauseButtonState()
    {
        if (_player != null)
        {
            // Stopped or paused shows Play. Playing shows Pause. Any other state leaves the button
            // as it was.
            if (_player.State is VideoState.Stopped or VideoState.Paused)
            {
                cmdPlaybackPlayPause.Appearance.Image = Resources.MultimediaIcon16x16("PlaybackFWD");
                SetToolTip(cmdPlaybackPlayPause, Translation.Tip(CLASS_NAME, "cmdPlaybackPlay", "Play"));
            }
            else if (_player.IsPlaying)
            {
                cmdPlaybackPlayPause.Appearance.Image = Resources.MultimediaIcon16x16("Pause");
                SetToolTip(cmdPlaybackPlayPause, Translation.Tip(CLASS_NAME, "cmdPlaybackPause", "Pause"));
            }
        }
    }
}
