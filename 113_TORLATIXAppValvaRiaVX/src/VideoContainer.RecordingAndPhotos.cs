/*
 * Drives the video container's live video, recording, playback and photo capture. `_currentMode`
 * decides which source is used: `_recorder` in LiveVideo, `_player` in PlaybackVideo, or a stored
 * photo list in SingleFoto. `ShowLiveVideo` creates and starts the recorder and switches to
 * LiveVideo. `Record` then builds a file name from the current observation or work order position
 * and starts recording, resuming a paused line where there is one. The photo methods grab a frame
 * from the recorder, the player or a supplied image, stamp a date taken on it and attach it
 * through the active MDI form.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.Helpers.VisualHelpers;
using TORLATIX.Core.NameSpaceDefinitions;
using TORLATIX.Core.NamespaceDefinitions;
using TORLATIX.Core.UI.CommandPanel;
using TORLATIX.Core.UI.ExtendedControls;
using TORLATIX.Core.UI.ExtendedStrip;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.SizingControl;
using TORLATIX.Core.UX;
using TORLATIX.DigiTorch.SDK;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.Multimedia.Filters.Video_Renderer;
using TORLATIX.VisionProc;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.API.SDK.Models;
using TORLATIX.ValvaRia.Configuration.UISettings;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Helpers;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.MiraRio;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using ValvaRia.SharedResources;
using VX.Domain.Services;
using enmGrabberStates = global::ValvaRia.VideoInterfaces.enmGrabberStates;

namespace TORLATIX.App.ValvaRia.VX
{
  /// <summary>
  /// The video container.
  /// </summary>
  public partial class VideoContainer : UserControl
  {
    /// <summary>
    /// Recorder state changed
    /// </summary>
    /// <param name="recorderState">State of the recorder.</param>
    private void RecorderStateChanged(object sender, VX.UI.VideoRecording.Recorder.VideoRecorderState recorderState)
    {
      // A new state provider is built on every change and maps the recorder state to the buttons
      // that may be used. The record button also needs `m_VideoRecordingDisabled` to be false.
      var provider = new UI.VideoRecording.RecordingControlsStateProvider();
      var enabledControls = provider.GetEnabledControls(recorderState);

      videoCommandPanel[RecordLiveVideo].Enabled = enabledControls.IsControlEnabled(VX.UI.VideoRecording.RecordingControlType.Record)
                                                        && !this.m_VideoRecordingDisabled;
      videoCommandPanel[PauseLiveVideo].Enabled = enabledControls.IsControlEnabled(VX.UI.VideoRecording.RecordingControlType.Pause);
      videoCommandPanel[StopLiveVideo].Enabled = enabledControls.IsControlEnabled(VX.UI.VideoRecording.RecordingControlType.Stop);
      // Close is blocked only while recording, so a paused or idle recorder can still be closed.
      videoCommandPanel[CloseLiveVideo].Enabled = !(recorderState == VX.UI.VideoRecording.Recorder.VideoRecorderState.Recording);
      if (recorderState == VX.UI.VideoRecording.Recorder.VideoRecorderState.Paused)
      {
        // It is strictly forbidden to enable this button if there are multi recordings,
        // because it should be possible to pause at any time while recording.
        if (VideoRecording.HasMultiLineRecording())
          videoCommandPanel[StopLiveVideo].Enabled = false;
      }

      // This runs on every state change, before the status icon is swapped.
      this.UpdateTimeAndSize();

      // Recording shows the animated icon and Paused the paused icon. Every other state falls back
      // to the no-recording icon.
      switch (recorderState)
      {
        case VX.UI.VideoRecording.Recorder.VideoRecorderState.Recording:
          videoCommandPanel[RecordingStatus].Image = Resources.MultimediaIcon24x24("RecordingAnimation");
          break;
        case VX.UI.VideoRecording.Recorder.VideoRecorderState.Paused:
          videoCommandPanel[RecordingStatus].Image = Resources.MultimediaIcon24x24("RecordingPaused");
          break;
        default:
          videoCommandPanel[RecordingStatus].Image = Resources.MultimediaIcon24x24("NoRecording");
          break;
      }
    }

    /// <summary>
    /// Resumes the existing recording and broadcasts `RecordResumed` with an empty argument array.
    /// `Record` calls this both for a paused recording line and for a paused video with no resume
    /// line.
    /// </summary>
    public void ResumeRecord()
    {
      _recorder.ResumeRecording();
      Messaging.SpreadMessage(this, Messages.RecordResumed, new object[] { });
    }

    public void TogglePlaying()
    {
      _player?.TogglePlaying();
    }

    /// <summary>
    /// With no recorder the state is reported as idle, so callers never reach `_recorder.VCR`.
    /// </summary>
    public enmGrabberStates GetVCRState()
    {
      if (_recorder == null)
      {
        return enmGrabberStates.VCR_Channel_Idle;
      }

      return _recorder.VCR.State;
    }

    /// <summary>
    /// These playback wrappers do nothing while no player exists.
    /// </summary>
    private void StopPlayback()
    {
      _player?.Stop();
    }

    private void PausePlayback()
    {
      _player?.Pause();
    }

    private void PlayReverse()
    {
      _player?.PlayReverse();
    }

    /// <summary>
    /// Every photo button is hidden and the photo picture box is shown first. Each mode below then
    /// shows only what it needs, so no button stays visible from the previous mode.
    /// </summary>
    private void UpdateMode()
    {
      cmdNonePA.Visible = false;
      cmdPictureDrawing.Visible = false;
      cmdPrintPicture.Visible = false;
      cmdNonePrevPhoto.Visible = false;
      cmdNoneNextPhoto.Visible = false;
      cmdNoneRotateLeftPhoto.Visible = false;

      picPhotoVideo.Visible = true;
      picVideoPlayback.Visible = false;
      switch (this._currentMode)
      {
        case ContainerMode.None:
          this.tabFunctionsMain.SelectedTab = this.tabFunctionsMain.Tabs["NONE"];
          // The None tab enables starting live video only under the base key mode. It also closes
          // the jog shuttle and shows the initial image.
          if (Net.Net.VXKeyMode == LicMode.VX_Base_Key)
          {
            cmdNoneStartLiveVideo.Enabled = true;
          }

          JogShuttleClose();
          SwitchImage(picPhotoVideo, m_InitImage);
          break;
        // Playback is the only mode that swaps in the playback picture box in place of the photo
        // box.
        case ContainerMode.PlaybackVideo:
          this.tabFunctionsMain.SelectedTab = this.tabFunctionsMain.Tabs["PLAYBACKVIDEO"];
          picPhotoVideo.Visible = false;
          picVideoPlayback.Visible = true;
          break;
        case ContainerMode.LiveVideo:
          this.tabFunctionsMain.SelectedTab = this.tabFunctionsMain.Tabs["LIVEVIDEO"];
          break;
        // Previous and next photo buttons show in every SingleFoto case, while the editing,
        // printing and rotate buttons need the base key mode.
        case ContainerMode.SingleFoto:
          if (Net.Net.VXKeyMode == LicMode.VX_Base_Key)
          {
            cmdNonePA.Visible = true;
            cmdPictureDrawing.Visible = true;
            cmdPrintPicture.Visible = true;
            cmdNoneRotateLeftPhoto.Visible = true;
          }
          cmdNonePrevPhoto.Visible = true;
          cmdNoneNextPhoto.Visible = true;
          break;

        case ContainerMode.EditPhoto:
          break;
      }
      // The photo assistant buttons follow the image editor license module in every mode, after
      // the mode-specific settings above.
      var isImageEditorAvailable = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.VXImageEditor).Value == LicResult.OK;
        cmdNonePA.Enabled = videoCommandPanel[OpenPhotoAssistant].Enabled = isImageEditorAvailable;

      this.Refresh();
    }

    /// <summary>
    /// Returns true only when playback is refused because live video is active or the control is
    /// hidden, after posting a progress message. On every other path, including a refused execution
    /// request or a failed load, `error` stays false.
    /// </summary>
    public bool PlayVideofile(string videoFile, EntityObject entityObject)
    {
      var error = false;
      if (_currentMode == ContainerMode.LiveVideo)
      {
        ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "PlayVideofile_LiveVideoActive", "Live video is active. Can not playback video '{0}'", videoFile));
        return true;
      }

      if (!Visible)
      {
        ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "PlayVideofile_LiveVideoNoVisible", "Live video is not visible. Can not playback video '{0}'", videoFile));
        return true;
      }

      // Playback starts only if the messaging layer grants the PlaybackVideo execution topic.
      if (Messaging.RequestExecution(this, ExecutionTopic.PlaybackVideo))
      {
        if (LoadVideofile(videoFile, entityObject))
        {
          Play();
          // After starting, the player seeks to the observation's time counter when the entity is
          // a section or node observation. Other entity types play without seeking.
          var obsToTravel = entityObject as SECOBS;
          if (obsToTravel != null)
            this.SetPlaybackTimePosition(obsToTravel.OBS_TimeCtr, false);
          var nodeObsToTravel = entityObject as NODOBS;
          if (nodeObsToTravel != null)
            this.SetPlaybackTimePosition(nodeObsToTravel.OBS_TimeCtr, false);
        }
      }

      return error;
    }

    /// <summary>
    /// Refuses with true, just as `PlayVideofile` does, while live video is active or the control
    /// is hidden. Otherwise it returns what `LoadPhotofile` reports.
    /// </summary>
    public bool PlayPhotofile(string photoFile, List<VX.UI.ProjectView.ViewModel.VideoContainerPhotoViewModel> photoList = null)
    {
      if (_currentMode == ContainerMode.LiveVideo)
      {
        ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "PlayPhotofile_LiveVideoActive", "Live video is active. Can not show photo '{0}'", photoFile));
        return true;
      }

      if (!Visible)
      {
        ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "PlayPhotofile_LiveVideoNoVisible", "Live video is not visible. Can not show photo '{0}'", photoFile));
        return true;
      }

      // A null list keeps the previously stored `m_PhotoList`, so previous/next navigation
      // continues inside the earlier list.
      if (photoList != null)
      {
        m_PhotoList = photoList;
      }

      cmdNonePrevPhoto.Enabled = false;
      cmdNoneNextPhoto.Enabled = false;
      if (m_PhotoList != null)
      {
        // Finds the photo by exact path comparison. If it is not found the index stays -1, which
        // leaves both navigation buttons disabled. For a list of three: index 0 enables only Next,
        // index 1 enables both, and index 2 enables only Previous.
        m_PhotoListCurrentIndex = -1;
        for (int i = 0; i < m_PhotoList.Count; i++)
        {
          if (m_PhotoList[i].PhotoPath == photoFile)
          {
            m_PhotoListCurrentIndex = i;
            break;
          }
        }
        if (m_PhotoListCurrentIndex > 0)
        {
          cmdNonePrevPhoto.Enabled = true;
        }

        if (m_PhotoListCurrentIndex >= 0 && m_PhotoListCurrentIndex < m_PhotoList.Count - 1)
        {
          cmdNoneNextPhoto.Enabled = true;
        }
      }

      var error = LoadPhotofile(photoFile);

      // The parent observation is selected only when the photo was found in the list, so
      // `SetPhotoCurrentObject` always gets a valid index.
      if (m_PhotoList != null && m_PhotoListCurrentIndex >= 0)
      {
        SetPhotoCurrentObject();
      }

      return error;
    }

    /// <summary>
    /// Sets the observation id on the section, lateral or node model according to the photo's
    /// parent type. Any other parent type changes nothing.
    /// </summary>
    private void SetPhotoCurrentObject()
    {
      var vm = m_PhotoList[m_PhotoListCurrentIndex];

      switch (vm.ParentType)
      {
        case "SEC":
          ProjectModel.SectionModel.ObservationId = vm.ParentId;
          break;

        case "LAT":
          ProjectModel.LateralModel.ObservationId = vm.ParentId;
          break;

        case "NOD":
          ProjectModel.NodeModel.ObservationId = vm.ParentId;
          break;
      }
    }

    /// <summary>
    /// Adds the time span to `DateTime.MinValue` so it can be formatted as a clock. For example,
    /// 75.5 seconds gives "00:01:15.50". Because HH is hour of day, 24 hours or more wrap around to
    /// 00. Other modes, or live mode without a recorder, give an empty string.
    /// </summary>
    public string GetCurrentTimeCounter()
    {
      var currentTimeCounter = "";
      if (this._currentMode.Equals(ContainerMode.LiveVideo))
      {
        if (_recorder != null)
        {
          currentTimeCounter = DateTime.MinValue.Add(_recorder.RecordingTime).ToString("HH:mm:ss.ff");
        }
      }
      else if (this._currentMode.Equals(ContainerMode.PlaybackVideo))
      {
        var time = this._player.MediaPosition;
        currentTimeCounter = DateTime.MinValue.Add(time).ToString("HH:mm:ss.ff");
      }
      return currentTimeCounter;
    }

    /// <summary>
    /// Returns 0 outside playback or without index data. Otherwise the player position in seconds
    /// is narrowed to float and mapped to a distance by the current playback index data.
    /// </summary>
    public double GetCurrentClipDistance()
    {
      if(CurrentMode != ContainerMode.PlaybackVideo || m_CurrentPlaybackIndexData == null)
        return 0;

        return m_CurrentPlaybackIndexData.VideoTimeToDistance((float) _player.MediaPosition.TotalSeconds);
    }

    /// <summary>
    /// Saves the device name to the UI settings before disposing, so that setting holds the device
    /// of the recorder last disposed.
    /// </summary>
    public void DisposeRecorder()
    {
      var recorder = _recorder;
      if (recorder == null)
      {
        return;
      }

      UISettings.Current.LiveVideo_UseDevice = recorder.DeviceName;

      // The field is cleared before `Dispose`, so members that test `_recorder` for null treat the
      // recorder as gone while it is being torn down.
      _recorder = null;

      recorder.Dispose();
      SwitchImage(picPhotoVideo, null);
    }

    public void ShowLiveVideo()
    {
      // Does nothing when live video is already shown or when the license key mode is not the base
      // key.
      if (_currentMode == ContainerMode.LiveVideo)
      {
        return;
      }

      if (Net.Net.VXKeyMode != LicMode.VX_Base_Key)
      {
        return;
      }

      // The control stays disabled while the device starts. Every path below enables it again
      // and resets the cursor.
      Enabled = false;
      Cursor.Current = Cursors.WaitCursor;

      // A recorder is created only when none exists. If initialization fails, the cursor and
      // enabled state are restored before returning.
      if (_recorder == null && !InitializeLiveVideo())
      {
        Cursor.Current = Cursors.Default;
        Enabled = true;
        return;
      }

      InitializeAudioMeter();

      
       // Update the size of the video area, considering letterbox (to maintain aspect ratio) if needed
       _recorder.UpdateVideoSizeToControlSize();

      // If the device fails to start, only a progress message is posted. `_currentMode` stays as
      // it was, so callers such as `Record` can detect the failure by checking the mode.
      var recordingResult = this._recorder.StartDevice();

      if (!recordingResult.IsSuccess)
      {
        ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "ShowLiveVideo_ErrStartDevice", "Starting live video on device '{0}' failed (return code {1})", _recorder.DeviceName, recordingResult.ErrorType));
      }
      else
      {
        _currentMode = ContainerMode.LiveVideo;

        // The photo assistant stays disabled in live mode until `Record` starts a recording and
        // enables it again.
        this.videoCommandPanel[OpenPhotoAssistant].Enabled = false;

        photoControl1.Visible = false;

        SwitchImage(picPhotoVideo, null);

        // ValvaRiaCOMM is started with the recorder's VCR before the picture box is given the
        // referring objects, so Super.ValvaRiaCOMM is set when it is read below.
        Super.StartValvaRiaCOMM(_recorder.VCR, false);

        // `UpdateMode` runs after `_currentMode` is set to LiveVideo, so it selects the LIVEVIDEO
        // tab.
        UpdateMode();

        // Register all know referring objects with the picture box control
        // to allow drawing connected observation points and lines onto the picture
        this.picPhotoVideo.SetReferingObjects(Super.ValvaRiaCOMM, this._recorder.VCR);

        FormBase.ActiveForm?.UpdateProjectBarOsd();

        // The event handler and the measurement module are attached only when the COMM object
        // actually exists after startup.
        if (Super.ValvaRiaCOMM != null)
        {
          Super.ValvaRiaCOMM.SomethingHappened += this.ValvaRiaCOMM_SomethingHappened;

          SpecialModules.miveZaMeasurement.Start(Super.ValvaRiaCOMM);
        }
      }

      Cursor.Current = Cursors.Default;
      Enabled = true;
    }

    /// <summary>
    /// Buttons change at once only in live mode. The flag is also read by `RecorderStateChanged`,
    /// so later state changes keep the record button off.
    /// </summary>
    public void DisableVideoRecording()
    {
      if (this._currentMode == ContainerMode.LiveVideo)
      {
        this.videoCommandPanel[OpenPhotoAssistant].Enabled = false;
        this.videoCommandPanel[RecordLiveVideo].Enabled = false;
      }
      this.m_VideoRecordingDisabled = true;
    }

    /// <summary>
    /// Clears the flag so later recorder state changes may enable the record button again. In live
    /// mode the two buttons are re-enabled right away.
    /// </summary>
    public void EnableVideoRecording()
    {
      if (this._currentMode == ContainerMode.LiveVideo)
      {
        this.videoCommandPanel[OpenPhotoAssistant].Enabled = true;
        this.videoCommandPanel[RecordLiveVideo].Enabled = true;
      }

      this.m_VideoRecordingDisabled = false;
    }

    public Bitmap TakePicture()
    {
      return null;
    }

    /// <summary>
    /// The frame source follows the current mode: the player in playback, the recorder in live
    /// video, and null in any other mode.
    /// </summary>
    public Bitmap GetFrame()
    {
      if (this._currentMode.Equals(ContainerMode.PlaybackVideo))
      {
        return this._player.GetFrame();
      }

      if (this._currentMode.Equals(ContainerMode.LiveVideo))
      {
        return this._recorder.GetFrame();
      }
      return null;
    }
    // For AI report generation, to show the recording time (or the video time from the video start) 
    public VideoFrame GetLiveFrameAndRecordtime()
    {
        // Both methods return an empty result when no recorder exists.
        if (_recorder != null && _recorder.IsRecording && this._currentMode.Equals(ContainerMode.LiveVideo))
            return new VideoFrame { Frame = this._recorder.GetFrame(), Time = this._recorder.RecordingTime };

        // Also null when a recorder exists but is not recording, or when the container is not in
        // live mode.
        return null;
    }

    public TimeSpan GetRecordingTime()
    {
      if (_recorder != null && _recorder.IsRecording && this._currentMode.Equals(ContainerMode.LiveVideo))
        return _recorder.RecordingTime; 
      
      // A zero span covers every case where live recording is not running.
      return new TimeSpan(0);
    }

    /// <summary>
    /// Joins the base name from `PopulatePictureFileNameInfo` with a local timestamp in
    /// milliseconds (_yyyyMMdd_HHmmss_fff), with no extension. The folder is the project's misc
    /// document path for work order positions and the photo root otherwise.
    /// </summary>
    public string GetNewObservationPhotoFilename()
    {
      var filepath = PopulatePictureFileNameInfo();
      string folderPath = IsJobPos ? WCProject.CurrentProject.Directory.MiscDocuPath : PhotoRootFolder;
      return Path.Combine(folderPath, filepath + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
    }

    public string TakePhotoFromLiveVideo(string photoFilenameWithoutExtension = null)
    {
      var filepath = photoFilenameWithoutExtension ?? this.GetNewObservationPhotoFilename();

      // The grab overlay flag is switched on just for the grab and back off afterwards. Both calls
      // are skipped when no COMM instance exists.
      Super.ValvaRiaCOMMInstance?.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.SetGrabOverlayActive, 1, 1, 0, null);

      // The extension and picture type come from `PopulatePictureFileInfo`. `GrabPicture` takes
      // the path by ref, so the returned path is whatever the recorder finally wrote.
      filepath += PopulatePictureFileInfo(out var picType);

      var recorderResult = this._recorder.GrabPicture(ref filepath, picType, 75);

      Super.ValvaRiaCOMMInstance?.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.SetGrabOverlayActive, 1, 0, 0, null);

      // On failure an empty string is returned, which `PhotoFromLiveVideo` treats as "no photo".
      if (!recorderResult.IsSuccess)
      {
        filepath = "";
        ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "PhotoFromLiveVideo_ErrGrab", "Taking photo from live video failed (return code {0})", recorderResult.ErrorType));
      }
      return filepath;
    }

    public string TakePhotoFromVideoPlayer(string photoFilenameWithoutExtension = null)
    {
      var fileName = photoFilenameWithoutExtension ?? this.GetNewObservationPhotoFilename();
      // Appends the configured photo extension, then adds ".jpg" if the name has no dot or the
      // text after the last dot is longer than three characters. For example, ".jpeg" gives
      // "name.jpeg.jpg", while ".png" is kept as is.
      fileName += this.m_RecordFilePhotoExtension;

      if (fileName.IndexOf(".") < 0 || fileName.Substring(fileName.LastIndexOf(".") + 1).Length > 3)
        fileName += ".jpg";


      // Both a false result from the player and an exception produce an empty file name, so
      // callers only have to check for empty.
      try
      {
        if (!this._player.GrabPicture(fileName))
        {
          ProgressNotification.ProgressSimple(this, 1,
            Translation.Msg(CLASS_NAME, "PhotoFromPlaybackVideo_ErrGrab", "Taking photo from video playback failed"));
          fileName = string.Empty;

        }
      }
      catch (Exception ex)
      {
        fileName = string.Empty;
        ProgressNotification.ProgressException(this, new TORLATIXGeneralException(Translation.Msg(CLASS_NAME, "PhotoFromPlaybackVideo_ErrGrab", "Taking photo from video playback failed"), ex));
      }

      return fileName;
    }

    public string PhotoFromLiveVideo(bool suppressMessagingAndEventRaise = false, Image photo = null)
    {
      // Old inspections cannot be modified, so the user is told and an empty path is returned
      // without touching the control state.
      if (WCProject.CurrentProject.IsActiveInspectionOld())
      {
        WCProject.CurrentProject.ShowCannotModifyMessage();
        return "";
      }

      this.Enabled = false;
      
      string filePath = null;
      // The source is chosen in priority order: a supplied image first (saved with a .bmp
      // extension), then live video, then playback. In any other mode `filePath` stays null.
      if (photo != null)
      {
        filePath = this.GetNewObservationPhotoFilename() + ".bmp";
        photo.Save(filePath);
      }
      else if (this._currentMode.Equals(ContainerMode.LiveVideo))
      {
        filePath = this.TakePhotoFromLiveVideo();
      }
      else if (this._currentMode.Equals(ContainerMode.PlaybackVideo))
      {
        filePath = this.TakePhotoFromVideoPlayer();
      }

      if (!string.IsNullOrEmpty(filePath))
      {
        // Outside playback the date taken is the current time. In playback it is the video's
        // creation time plus the current player position.
        var creationTime = this.GetPlaybackVideoMediaCreationDate();
        ImageExifDataHelper.SaveDateTaken(filePath, creationTime);
        // With suppression, the photo is saved and dated but not previewed, broadcast or attached.
        if (!suppressMessagingAndEventRaise)
        {
          filePath = this.ApplyNewPhotoToObservation(filePath);
        }
      }
      
      this.Enabled = true;
      
      return filePath;
    }

    /// <summary>
    /// Uses the file's last write time, or the current time if the file is missing.
    /// </summary>
    private DateTime GetMediaCreationDate(string filePath)
    {
      //return default time if file doesn't exists
      if (File.Exists(filePath))
        return new FileInfo(filePath).LastWriteTime;
      else
        return DateTime.Now;
    }

    /// <summary>
    /// Resolves the video start time in order: the database value from `GetCurrentVideo`, then the
    /// file's last write time, then now. It then adds the player position, so a start of 10:00:00
    /// at position 00:02:30 gives 10:02:30.
    /// </summary>
    private DateTime GetPlaybackVideoMediaCreationDate()
    {
      if (!this._currentMode.Equals(ContainerMode.PlaybackVideo))
        return DateTime.Now;

      DateTime? currentPlaybackVideoCreationTime = null;
      var fileName = Path.GetFileName(this.m_CurrentPlaybackVideofile);
      //Get creation time from media file
      WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
      {
        // The database lookup runs only when the playback file has a name.
        if (!string.IsNullOrEmpty(fileName))
          currentPlaybackVideoCreationTime = this.GetCurrentVideo(dbContext);
      });

      //Return file creation time if no creation time is stored in database
      if (!currentPlaybackVideoCreationTime.HasValue && File.Exists(this.m_CurrentPlaybackVideofile))
        currentPlaybackVideoCreationTime = new FileInfo(this.m_CurrentPlaybackVideofile).LastWriteTime;

      //Current playback time is current creation time + media position
      var currentTime = currentPlaybackVideoCreationTime ?? DateTime.Now;
      var mediaPosition = this._player.MediaPosition;
      currentTime = currentTime.Add(mediaPosition);
      return currentTime;
    }

    /// <summary>
    /// Applies new recorded (as photo) or snapshot/screenshot (from the last received VCR image) as photo for an observation (after confirmation by the user if failure messages are to be created)
    /// </summary>
    /// <param name="filePath">observation photo to be stored as an attachment</param>
    /// <returns>filePath of the observation photo just stored as an attachment</returns>
    private string ApplyNewPhotoToObservation(string filePath)
    {
      // Defaults to OK, so without the preview dialog the photo is always accepted.
      var result = DialogResult.OK;

      //Open picture preview dialog 
      var dialogResult = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_OpenPicturePreviewDialog", false);
      if (dialogResult)
      {
        using (var preview = new UI.PicturePreview(filePath))
          result = preview.ShowDialog(this);
      }

      if (result == DialogResult.OK)
      {
        // The message goes out before the database insert. `filePath` is then replaced by the path
        // returned from the active form, and becomes null when no section, LS or node form is
        // active.
        Messaging.SpreadMessage(this, Messages.VCRPhotoTaken, new object[] { filePath });
        WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
        {
          filePath = this.GetActiveForm()?.AddObservationPhotoFromLiveVideo(filePath, dbContext);
        });
      }
      else if (File.Exists(filePath))
      {
        File.Delete(filePath);
      }

      return filePath;
    }

    /// <summary>
    /// Reset to false at the start of each `Record` and set to true when a work order position is
    /// the current object. It chooses the folder in `Record` and in
    /// `GetNewObservationPhotoFilename`.
    /// </summary>
    public bool IsJobPos { private set; get; }

    /// <summary>
    /// Maps the video flag to a media type by its upper-case suffix. For example, "V_OBS_Clip2"
    /// gives "CL2" and "V_OBS_Clip3" gives "CL3". Null, empty or any other flag gives "CLI".
    /// </summary>
    private string GetRecordMediaType(string videoFlag)
    {
      if (videoFlag == null)
        return "CLI";

      videoFlag = videoFlag.ToUpper();
      if (videoFlag.EndsWith("_CLIP2"))
        return "CL2";
      if (videoFlag.EndsWith("_CLIP3"))
        return "CL3";
      return "CLI";
    }
    #region Record Video

    /// <summary>
    /// Checks the active MDI child against section, LS and node forms in that order. Any other form
    /// gives null.
    /// </summary>
    private EntityObject GetCurrentMainObject()
    {
      var sectionForm = Super.TheMainForm.ActiveMdiChild as SectionForm;
      if (sectionForm != null)
      {
        return sectionForm.Model.CurrentSection;
      }

      var lsForm = Super.TheMainForm.ActiveMdiChild as LSForm;
      if (lsForm != null)
      {
        return lsForm.Model.CurrentSection;
      }

      var nodeForm = Super.TheMainForm.ActiveMdiChild as NodeForm;
      if (nodeForm != null)
      {
        return nodeForm.Model.CurrentNode;
      }

      return null;
    }

    /// <summary>
    /// A work order position is returned only when the active form's work order positions panel has
    /// focus. Otherwise null is returned, and `Record` falls back to the current observation.
    /// </summary>
    private JOBPOS GetCurrentJOBPOSIfWorkorderIsActive()
    {
      var sectionForm = Super.TheMainForm.ActiveMdiChild as SectionForm;
      if (sectionForm != null)
      {
        if (!sectionForm.IsWorkOrderPositionsPanelFocused())
          return null;
        return WCProject.CurrentProject.GetCurrentObject<JOBPOS>();
      }

      var lsForm = Super.TheMainForm.ActiveMdiChild as LSForm;
      if (lsForm != null)
      {
        if (!lsForm.IsWorkOrderPositionsPanelFocused())
          return null;
        return WCProject.CurrentProject.GetCurrentObject<JOBPOS>(true);
      }

      var nodeForm = Super.TheMainForm.ActiveMdiChild as NodeForm;
      if (nodeForm != null)
      {
        if (!nodeForm.IsWorkOrderPositionsPanelFocused())
          return null;
        return WCProject.CurrentProject.GetCurrentObject<JOBPOS>(false);
      }

      return null;
    }
    /// <summary>
    /// This method is automatically called when ValvaRia OBS video was selected
    /// </summary>
    /// <param name="fileNameWithoutExtension"></param>
    public bool Record(string fileNameWithoutExtension = "", string videoFlag = "", bool startTimerOnSuccess = false)
    {
      // Recording into an old inspection is refused after telling the user.
      if (WCProject.CurrentProject.IsActiveInspectionOld())
      {
        WCProject.CurrentProject.ShowCannotModifyMessage();
        return false;
      }

      // A second start while already recording is ignored and reported as false.
      if (_recorder?.State == VX.UI.VideoRecording.Recorder.VideoRecorderState.Recording)
      {
         return false;
      }

      // If a recording line is waiting and its grabber channel is paused, that line's file is
      // reused and resumed. This returns true without any of the checks below.
      var resumeVideoLine = VideoRecording.ProceedStartRecording();
      if (resumeVideoLine != null)
      {
        var state = VideoRecording.GetRecordingLineState(resumeVideoLine.LineNumber);
        if (state.HasFlag(enmGrabberStates.Grabber_Channel_Paused))
        {
          m_RecordFile = resumeVideoLine.VideoFileName;
          m_RecordFileNameOnly = Path.GetFileNameWithoutExtension(m_RecordFile);

          // Start recording in existing file and set marker for the next recording line start time
          ResumeRecord();
          return true;
        }
      }

      // Live video is started on demand. If it still is not active afterwards (device failure or
      // license mode), recording is abandoned.
      if (_currentMode != ContainerMode.LiveVideo)
      {
        ShowLiveVideo();
        if (_currentMode != ContainerMode.LiveVideo)
        {
          return false;
        }
      }
      // A paused video with no waiting line is resumed, but false is returned because no new
      // recording was started.
      if (this.IsVideoPaused && resumeVideoLine == null)
      {
        this.ResumeRecord();
        return false;
      }

      //Check Shutdown guard
      if (!Messaging.RequestExecution(this, ExecutionTopic.VideoRecording))
      {
        return false;
      }

      // Recording needs the base key license mode.
      if (Net.Net.VXKeyMode != LicMode.VX_Base_Key)
      {
        return false;
      }

      Enabled = false;
      Cursor.Current = Cursors.WaitCursor;

      var secTypeCaption = false;
      var obsExists = false;
      // Set record info for the current observation
      EntityObject currentOBS = null;
      // An empty flag means the default observation clip attachment.
      var attachmentType = string.IsNullOrWhiteSpace(videoFlag) ? "V_OBS_Clip" : videoFlag;

      this.IsJobPos = false;
      // Get Observation
      if (fileNameWithoutExtension == "")
      {
        var currentMainObject = this.GetCurrentMainObject();
        if (currentMainObject != null)
        {
          // A focused work order position takes precedence. Only the default clip flag is switched
          // to the position clip flag, so an explicit flag is kept.
          currentOBS = GetCurrentJOBPOSIfWorkorderIsActive();
          if (currentOBS != null)
          {
            if (attachmentType == "V_OBS_Clip")
              attachmentType = "V_POS_Clip";
            IsJobPos = true;
          }
          else
          {

            // Otherwise the observation comes from the active form's model, which is cast to
            // `IObservationObjectModel`.
            currentOBS = (FormBase.ActiveForm.Model as IObservationObjectModel).CurrentObservation;
          }
          obsExists = true;
        }

        PopulatePictureFileNameInfo();
        if (!obsExists)
        {
          Cursor.Current = Cursors.Default;
          Enabled = true;
          return false;
        }

        // A GUID is always appended, with no separator. An empty base name first becomes "_",
        // giving "_<guid>".
        if (m_RecordFileNameOnly == string.Empty)
          m_RecordFileNameOnly += "_";

        m_RecordFileNameOnly += Guid.NewGuid().ToString();

        // A true value in the observation's attachment flag means a video is already attached,
        // which triggers the overwrite prompt below.
        if (currentOBS != null && currentOBS.GetValue(attachmentType) != null)
        {
          if ((bool)currentOBS.GetValue(attachmentType) == true)
          {
            secTypeCaption = true;
          }
        }


      }
      else
      {
        m_RecordFileNameOnly = fileNameWithoutExtension;
      }

      // Work order positions are never prompted about overwriting.
      if (secTypeCaption && !IsJobPos)
      {
        if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Record_OverwriteExisting", "There's already a video attached to this observation. Do you want to overwrite it?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
        {
          Cursor.Current = Cursors.Default;
          Enabled = true;
          return false;
        }
      }

      var folderPath =IsJobPos? WCProject.CurrentProject.Directory.MiscDocuPath : VideoRootFolder;
      // The extension comes from the recorder, and the folder follows `IsJobPos` just as it does
      // for photos.
      this.m_RecordFile = Path.Combine(folderPath, m_RecordFileNameOnly + _recorder.RecordingFileExtension);
      _recorder.EnableVideoIndexFile = true;
      // Update file name of recording to current file name when a new video should be started
      if (resumeVideoLine != null)
      {
        // The waiting line is given the new file name before recording starts, so it refers to the
        // file about to be written.
        resumeVideoLine.VideoFileName = this.m_RecordFile;
      }

      // `StartRecording` takes the path by ref, so `m_RecordFile` holds the name actually used.
      var recordingResult = _recorder.StartRecording(ref m_RecordFile);
      if (!recordingResult.IsSuccess)
      {
        m_RecordFile = string.Empty;
        // The panel turns red only while the failure message is posted, then goes back to the
        // control's back color.
        splitMain.Panel2.BackColor = Color.Red;
        ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "Record_ErrStartRecord", "Start recording from live video on device '{0}' failed (return code {1})", _recorder.DeviceName, recordingResult.ErrorType));
        splitMain.Panel2.BackColor = BackColor;
        Enabled = true;
        return false;
      }

      PopulatePictureFileInfo(out _);

      // Photo taking and the photo assistant become available once recording has started.
      videoCommandPanel[TakeVideoPhoto].Enabled = true;
      videoCommandPanel[OpenPhotoAssistant].Enabled = true;
      Messaging.SpreadMessage(this, Messages.RecordStarted, new object[] { m_RecordFile });

      Cursor.Current = Cursors.Default;
      Enabled = true;

      // The dynamic insertion runs after the method has returned true and the control has been
      // re-enabled.
      if (startTimerOnSuccess)
        RaiseDelayedStartRecordEvent(videoFlag);

      return true;
    }

    /// <summary>
    /// Creates a delayed dynamic insertion of the video icon on the active observation/work order. Doesn't apply if a VCRDialog is active.
    /// </summary>
    /// <param name="videoFlag">"V_OBS_CLip", "V_OBS_CLip2", "V_OBS_CLip3" -> only for ValvaRia native DVR supporting multiple video sources </param>
    private async void RaiseDelayedStartRecordEvent(string videoFlag)
    {
      //Check user permissions
      if (!TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(TORLATIX.ValvaRia.Business.Permissions.PermissionType.DynamicInsert))
        return;

      if (this.ObsVideoDialogActive)
        return;

      // Waits 300 ms. `ConfigureAwait(true)` resumes on the captured context, so the active form
      // is read back on the UI thread.
      await Task.Delay(300).ConfigureAwait(true);
      var mediaType = this.GetRecordMediaType(videoFlag);
      //Start recording
      this.GetActiveForm()?.StartVideoRecording( mediaType );
    }

    /// <summary>
    /// Uses the same lookup order as `GetCurrentMainObject`: section, LS, then node form. Any other
    /// active child gives null.
    /// </summary>
    private FormBase GetActiveForm()
    {
      var sectionForm = Super.TheMainForm.ActiveMdiChild as SectionForm;
      if (sectionForm != null)
      {
        return sectionForm;
      }

      var lsForm = Super.TheMainForm.ActiveMdiChild as LSForm;
      if (lsForm != null)
      {
        return lsForm;
      }

      var nodeForm = Super.TheMainForm.ActiveMdiChild as NodeForm;
      if (nodeForm != null)
      {
        return nodeForm;
      }

      return null;
    }

  #endregion
  }
  }
