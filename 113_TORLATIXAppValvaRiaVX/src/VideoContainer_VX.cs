/*
 * A partial WinForms control that hosts live video, recording, playback and photo viewing, and
 * this part holds its shared state, setup and teardown. The constructor runs Initialize, which
 * builds the designer controls and then, outside design mode only, translates labels, builds the
 * OSD context menu, wires events and creates the two fullscreen handlers. It then binds the
 * current project model. The recorder, the player and the container mode are shared by the status
 * properties and the fullscreen handlers. Dispose undoes the wiring in roughly the reverse order
 * and is guarded so that only its first call does any work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;


using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinToolTip;

using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base;

using TORLATIX.MiraRio;
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class VideoContainer : UserControl
    {
        /// <summary>
        /// CLASS_NAME is the fully qualified scope passed to Core.Translation for every label,
        /// tooltip and menu text in this part.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.VideoContainer";
        private const string CLASSNAME_LOG = "VX.VideoContainer";

        /// <summary>
        /// These string keys select buttons in videoCommandPanel. SetArrow and FullScreenRecording
        /// are looked up through its indexer below, to enable a button or change its text.
        /// </summary>
        private const string CloseLiveVideo = "LVID_CLOSE";
        private const string RecordLiveVideo = "LVID_RECORD";
        private const string PauseLiveVideo = "LVID_PAUSE";
        private const string StopLiveVideo = "LVID_STOP";
        private const string TakeVideoPhoto = "TAKE_PHOTO";
        private const string AnalyzeVideoPhoto = "ANALYZE_PHOTO";
        private const string OpenPhotoAssistant = "PHOTO_ASSISTANT";
        private const string OpenDrawingTool = "DRAWING_TOOL";
        private const string SetArrow = "SET_ARROW";
        private const string RecordingStatus = "REC_ON_IMAGE";
        private const string ColorCorrection = "COLOR_CORRECTION";
        private const string FullScreenRecording = "FULLSCREEN";
        private const string MaximizeMinimize = "MAXIMIZE";

        /// <summary>
        /// Gets a value indicating whether synchronization with observation is enabled.
        /// </summary>
        public bool IsSynchronizationEnabled => checkEnableSynchronization.Checked;

        public event EventHandler<VideoPositionChangedEventArgs> VideoPositionChanged;

        /// <summary>
        /// This is true only when the "don't ask" setting is off and
        /// m_SuspendResumeVideoRecordingQuestion is false. Because that field starts as true, this
        /// stays false until something clears it.
        /// </summary>
        public bool CanResumeVideoOnDistanceChange => !TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_DontAskToRestorePausedRecordingOnCameraMove", false)
                                                   && !m_SuspendResumeVideoRecordingQuestion;

        /// <summary>
        /// The configuration is read on every access, so a change to the setting takes effect
        /// without recreating the control. A missing setting counts as false.
        /// </summary>
        public bool SkipMessageStopVideoAtEndOfInspection => TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_DontAskToEndRecordingOnInspectionEnd", false);

        public bool SkipMessageStartVideoAtBeginOfInspection => TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_DontAskToStartRecordingOnInspectionStart", false);

        /// <summary>
        /// A missing setting yields 0.
        /// </summary>
        public int VideoFollowTime => TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_VideoFollowTime", 0);

        /// <summary>
        /// This is copied once from UISettings when the control is built. Later changes to the
        /// setting do not reach it unless the property is assigned.
        /// </summary>
        public bool IsVideoPromptEnabled { get; set; } = UISettings.Current.LiveVideo_ShowVideoPrompts;


        /// <summary>
        /// Indicates if a video is currently being recorded.
        /// </summary>
        public bool IsVideoRecording => _recorder != null && _recorder.IsRecording;

        /// <summary>
        /// Indicates if a video is being recorded and the current line is paused.
        /// </summary>
        public bool IsVideoPaused
        {
            get
            {
                // An existing recorder takes precedence. While one is present, the player's state
                // is ignored, even if the player is paused.
                if (_recorder != null)
                    return _recorder.State == VideoRecorderState.Paused;
                return _player != null && _player.State == VideoState.Paused;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current video line is paused.
        /// </summary>
        public bool IsCurrentMultilineVideoPaused
        {
            get
            {
                // With no multi-line recording this returns false without asking about the current
                // line.
                if (!VideoRecording.HasMultiLineRecording())
                    return false;

                return VideoRecording.HasCurrentLinePaused();
            }
        }

        /// <summary>
        /// Gets the active <see cref="TORLATIX.Tech.Multimedia.clsVCR"/> instance.
        /// </summary>
        /// <returns> The active <see cref="TORLATIX.Tech.Multimedia.clsVCR"/> instance; If no <see cref="VideoRecorder"/> is active (i.e. no video is being recorded), <b>null</b> is returned.</returns>
        public TORLATIX.Tech.Multimedia.clsVCR GetActiveVCRInstance()
            => _recorder?.VCR;

        private bool m_JogShuttleActivate = true;
        /// <summary>
        /// The offsets come in mirrored pairs: down and up are +30 and -30, right and left are +10
        /// and -10.
        /// </summary>
        private int m_StickDownOfs = 30, m_StickUpOfs = -30, m_StickRightOfs = 10, m_StickLeftOfs = -10;

        /// <summary>
        /// Initialize replaces this value outside design mode, so the "_DEV" default survives only
        /// in the designer.
        /// </summary>
        private string _pictureSuffix = "_DEV";
        private List<VideoContainerPhotoViewModel> m_PhotoList = new List<VideoContainerPhotoViewModel>();
        /// <summary>
        /// This starts at -1, which is not a valid index into the empty m_PhotoList.
        /// </summary>
        private int m_PhotoListCurrentIndex = -1;
        private string m_RecordFile = "";
        private string m_RecordFileNameOnly = "";
        private string m_RecordFilePhotoExtension = "";
        private string m_LastRecordedFile = "";
        private string m_CurrentPlaybackVideofile = "";

        private UltraToolTipManager m_ToolTip = new UltraToolTipManager();
        /// <summary>
        /// This starts as true, which keeps CanResumeVideoOnDistanceChange false until it is
        /// cleared.
        /// </summary>
        private bool m_SuspendResumeVideoRecordingQuestion = true;

        private VideoControlStateProvider _videoControlsStateProvider = new VideoControlStateProvider();

        /// <summary>
        /// Initialize runs first so the controls exist before the project model is attached. When
        /// there is no current project, ProjectModel becomes null. A project model of any other
        /// type would make the cast throw.
        /// </summary>
        public VideoContainer()
        {
            Initialize();
            ProjectModel = (ProjectModel)WCProject.CurrentProject?.ProjectModel;
        }

        /// <summary>
        /// The IsDisposed_VideoContainer guard turns every repeat call into a no-op, including the
        /// call to base.Dispose. Managed cleanup happens only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_VideoContainer)
                return;
            IsDisposed_VideoContainer = true;

            if (disposing)
            {
                //unsubscribe events
                this.cmdPlaybackPlayReverse.Click -= new System.EventHandler(this.cmdPlaybackPlayReverse_Click);
                // Each handler is removed through a new delegate instance. This works because
                // delegates compare equal when their target and method match.
                this.cmdPlaybackClose.Click -= new System.EventHandler(this.cmdPlaybackClose_Click);
                this.cmdPlaybackPhoto.Click -= new System.EventHandler(this.cmdPlaybackPhoto_Click);
                this.cmdPlaybackStop.Click -= new System.EventHandler(this.cmdPlaybackStop_Click);
                this.cmdPlaybackPlayPause.Click -= new System.EventHandler(this.cmdPlaybackPlayPause_Click);

                checkEnableSynchronization.CheckedChanged -= new EventHandler(checkEnableSynchronization_Changed);
                flowLayoutCmdPanel.VisibleChanged -= new EventHandler(FlowLayoutCmdPanel_VisibleChanged);

                cmdPrintPicture.Click -= new EventHandler(cmdPrintPicture_Click);
                cmdPictureDrawing.Click -= new EventHandler(cmdPictureDrawing_Click);
                cmdNoneNextPhoto.Click -= new EventHandler(cmdNoneNextPhoto_Click);
                cmdNonePrevPhoto.Click -= new EventHandler(cmdNonePrevPhoto_Click);
                cmdNonePA.Click -= new EventHandler(cmdNonePA_Click);
                this.cmdNoneStartLiveVideo.Click -= new System.EventHandler(this.cmdNoneStartLiveVideo_Click);
                cmdNoneRotateLeftPhoto.Click -= new EventHandler(cmdNoneRotateLeftPhoto_Click);
                this.picVideoPlayback.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.picVideoPlayback_MouseDown);

                this.Resize -= new System.EventHandler(this.VideoContainer_Resize);
                
                cmdPlayerType.SelectedIndexChanged -= new EventHandler(cmdPlayerType_SelectedIndexChanged);

                //Close Video
                CloseLiveVideoClick();

                //dispose ressource
                picPhotoVideo.Dispose();
                // Stop runs after the live video has been closed and picPhotoVideo has been
                // disposed.
                Stop();

                // Unsubscribe all events
                EventHandlersSubscription(false);

                if (m_ContextMenuOSDMouseObjects != null)
                    m_ContextMenuOSDMouseObjects.Dispose();
                foreach (var item in m_ContextMenuOSDMouseObjects.MenuItems)
                    (item as MenuItem).Click -= new EventHandler(MenuItemOSDMouseObjects_Click);

                // COMM cleanup is skipped when no ValvaRiaCOMM instance exists. Otherwise the
                // event is detached before miveZaMeasurement.Stop is called on the same instance.
                if(Super.ValvaRiaCOMM != null)
                {
                    Super.ValvaRiaCOMM.SomethingHappened -= ValvaRiaCOMM_SomethingHappened;
                    App.ValvaRia.VX.SpecialModules.miveZaMeasurement.Stop(Super.ValvaRiaCOMM);
                }

                // The null-conditional calls cover design mode, where Initialize never creates
                // these handlers.
                _fullscreenHandler?.Dispose();
                _videoRecordingFullscreenHandler?.Dispose();

                // The model's event holds a reference to this control. Detaching here stops a
                // longer-lived model from keeping the disposed control reachable and from calling
                // into it.
                if (_projectModel != null)
                {
                    _projectModel.InspectionChanged -= OnInspectionChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent must come first, because every later step touches designer controls.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // This takes the first AssemblyReleaseVersionType attribute on the executing
                // assembly. It yields an empty string when the attribute is absent or its Value is
                // null.
                string releaseVersionAssemblyInfo = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(SHARED.AssemblyReleaseVersionType), false)
                                                            .Cast<SHARED.AssemblyReleaseVersionType>()
                                                            .FirstOrDefault()?.Value ?? string.Empty;

                // For example, "STAGE" gives "_STAGE" and "DEV" gives "_DEV". Any other value,
                // including an empty one, gives an empty suffix.
                _pictureSuffix = releaseVersionAssemblyInfo == "STAGE" || releaseVersionAssemblyInfo == "DEV" 
                                    ? "_" + releaseVersionAssemblyInfo 
                                    : string.Empty;

                SetBackgroundPicture();

                lblMicLevelText.Text = Core.Translation.Tip(CLASS_NAME, "lblMicLevelText", "mic volume:");
                InitializeContextMenuOSDMouseObjects();

                EventHandlersSubscription(true);
                InitializeControls();
                InitializeToolTips();
                // The play/pause button state is set before the mode is set to None and UpdateMode
                // runs.
                ChangePlayPauseButtonState();

                //Default values
                _currentMode = ContainerMode.None;

                UpdateMode();

                // The mode is passed as a lambda, so the handler always reads the current
                // _currentMode. _player, by contrast, is passed as whatever reference the field
                // holds at this moment.
                _fullscreenHandler = new VideoFullscreenHandler(cmdSwitchFullscreen, () => _currentMode, _player, panelContainerObject, picVideoPlayback, m_ToolTip);

                // Unlike the playback handler, this one receives null where the other receives
                // cmdSwitchFullscreen, and it works on picPhotoVideo rather than picVideoPlayback.
                _videoRecordingFullscreenHandler = new TORLATIX.App.ValvaRia.VX.UI.VideoRecording.VideoRecordingFullscreenHandler(null, () => _currentMode, panelContainerObject, picPhotoVideo, m_ToolTip);
            }

            // This sits outside the DesignMode branch, so the transparent background also applies
            // in the designer.
            picPhotoVideo.BackColor = Color.Transparent;
        }

        private void InitializeToolTips()
        {
            // Create tooltips
            string toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdNonePrevPhoto", "Previous photo");
            // Each text is looked up under CLASS_NAME, using the control's name as the key and the
            // English text as the fallback.
            SetToolTip(cmdNonePrevPhoto, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdNoneNextPhoto", "Next photo");
            SetToolTip(cmdNoneNextPhoto, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdNonePA", "Open Photo Assistant");
            SetToolTip(cmdNonePA, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPictureDrawing", "Open drawing tool");
            SetToolTip(cmdPictureDrawing, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPrintPicture", "Print picture");
            SetToolTip(cmdPrintPicture, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdNoneStartLiveVideo", "Start video");
            SetToolTip(cmdNoneStartLiveVideo, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdNoneRotateLeftPhoto", "Rotate left");
            SetToolTip(cmdNoneRotateLeftPhoto, toolTipText);

            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPlaybackClose", "Close");
            SetToolTip(cmdPlaybackClose, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPlaybackStop", "Stop");
            SetToolTip(cmdPlaybackStop, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPlaybackPlayReverse", "Play reverse");
            SetToolTip(cmdPlaybackPlayReverse, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPlaybackPhoto", "Get photo from video");
            SetToolTip(cmdPlaybackPhoto, toolTipText);

            toolTipText = Core.Translation.Tip(CLASS_NAME, "checkEnableSynchronization", "turn on/off synchronization with observations");
            SetToolTip(checkEnableSynchronization, toolTipText);

            toolTipText = Core.Translation.Tip(CLASS_NAME, "cmdPlaybackAnalyzeFrame", "Analyze video frame");
            SetToolTip(cmdPlaybackAnalyzeFrame, toolTipText);
            // The prefix is kept in a field rather than a local. The tooltip is that prefix plus
            // the current value and "x", so a value of 2 gives "Current playback speed: 2x".
            trackbarPlaybackSpeedTip = Core.Translation.Tip(CLASS_NAME, "trackbarPlaybackSpeed", "Current playback speed: ");
            toolTipText = trackbarPlaybackSpeedTip + trackBarPlaybackSpeed.Value + "x";
            SetToolTip(trackBarPlaybackSpeed, toolTipText);
            toolTipText = Core.Translation.Tip(CLASS_NAME, "trackbarPlaybackCurrentPosition", "Current playback position");
            SetToolTip(trackBarPlaybackCurrentPosition, toolTipText);
        }


        private ProjectModel _projectModel;

        /// <summary>
        /// Passing the same reference returns early, so the handler is never subscribed twice. The
        /// old model is detached before the swap, and null is accepted to detach entirely.
        /// </summary>
        private void SetProjectModel(ProjectModel newModel)
        {
            if (_projectModel == newModel)
                return;

            if (_projectModel != null)
            {
                _projectModel.InspectionChanged -= OnInspectionChanged;
            }

            _projectModel = newModel;

            if (_projectModel != null)
            {
                _projectModel.InspectionChanged += OnInspectionChanged;
            }
        }

        /// <summary>
        /// The setter goes through SetProjectModel, so every assignment keeps the InspectionChanged
        /// subscription in step with the current model.
        /// </summary>
        internal ProjectModel ProjectModel
        {
            get => _projectModel;
            set => SetProjectModel(value);
        }

        private void SetToolTip(Control control, string toolTipText)
        {
            // Each call builds a new UltraToolTipInfo with an empty title and replaces any tooltip
            // that m_ToolTip already holds for the control.
            UltraToolTipInfo toolTipInfo = new UltraToolTipInfo(toolTipText, Infragistics.Win.ToolTipImage.Default, string.Empty, Infragistics.Win.DefaultableBoolean.True);
            m_ToolTip.SetUltraToolTip(control, toolTipInfo);
        }


        private void InitializeContextMenuOSDMouseObjects()
        {
            // This builds five items: Arrow, ViewDirection, Crosshair, Logo and None. Each item
            // carries its OSDObjects value in Tag, and all share one click handler, which reads
            // that Tag.
            m_ContextMenuOSDMouseObjects = new ContextMenu();
            MenuItem item = m_ContextMenuOSDMouseObjects.MenuItems.Add(Core.Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_Arrow", "Arrow"));
            item.Click += new EventHandler(MenuItemOSDMouseObjects_Click);
            item.Visible = true;
            item.Tag = global::ValvaRia.VideoInterfaces.OSDObjects.Arrow;

            item = m_ContextMenuOSDMouseObjects.MenuItems.Add(Core.Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_ViewDirection", "View direction"));
            item.Click += new EventHandler(MenuItemOSDMouseObjects_Click);
            item.Visible = true;
            item.Tag = global::ValvaRia.VideoInterfaces.OSDObjects.ViewDirection;

            item = m_ContextMenuOSDMouseObjects.MenuItems.Add(Core.Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_Crosshair", "Crosshair"));
            item.Click += new EventHandler(MenuItemOSDMouseObjects_Click);
            item.Visible = true;
            item.Tag = global::ValvaRia.VideoInterfaces.OSDObjects.Crosshair;

            item = m_ContextMenuOSDMouseObjects.MenuItems.Add(Core.Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_Logo", "Logo"));
            item.Click += new EventHandler(MenuItemOSDMouseObjects_Click);
            item.Visible = true;
            item.Tag = global::ValvaRia.VideoInterfaces.OSDObjects.Logo;

            item = m_ContextMenuOSDMouseObjects.MenuItems.Add(Core.Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_None", "None"));
            item.Click += new EventHandler(MenuItemOSDMouseObjects_Click);
            item.Visible = true;
            item.Tag = global::ValvaRia.VideoInterfaces.OSDObjects.None;
        }


        /// <summary>
        /// Clicking toggles the clicked item only. Both branches send CHANGE_OSD_MOUSE_OBJECT with
        /// the item's own mode. Only the local state differs: unchecking sets picPhotoVideo to
        /// None, while checking sets it to the item's mode. Other items keep their checked state.
        /// </summary>
        private void MenuItemOSDMouseObjects_Click(object sender, EventArgs e)
        {
            var objSender = (MenuItem)sender;
            global::ValvaRia.VideoInterfaces.OSDObjects mode;

            if (objSender.Checked)
            {
                mode = (global::ValvaRia.VideoInterfaces.OSDObjects)objSender.Tag;
                Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.CHANGE_OSD_MOUSE_OBJECT, (int)mode, 0, 0);
                picPhotoVideo.OSDMouseObject = global::ValvaRia.VideoInterfaces.OSDObjects.None;
                objSender.Checked = false;
            }
            else
            {
                mode = (global::ValvaRia.VideoInterfaces.OSDObjects)objSender.Tag;
                Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.CHANGE_OSD_MOUSE_OBJECT, (int)mode, 0, 0);
                picPhotoVideo.OSDMouseObject = mode;
                objSender.Checked = true;
            }
        }

        private void ValvaRiaCOMM_SomethingHappened(ValvaRiaCOMM.EventTypes evt, int value)
        {
            switch (evt)
            {
                case ValvaRiaCOMM.EventTypes.LIVE_STARTED:
                    // A nonzero feature answer enables the SetArrow button and zero disables it.
                    // The button is re-evaluated each time live video starts.
                    int enable = Super.ValvaRiaCOMM.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.SUPPORT_HOR_LINE_MOUSE_EVENTS, 0);
                    videoCommandPanel[SetArrow].Enabled = (enable != 0);                      // Change button state
                    break;
                case ValvaRiaCOMM.EventTypes.OSD_MOUSE_OBJECT_SELECTED:
                    // The integer event value is cast directly to OSDObjects and mirrored into the
                    // picture box, so the display follows a selection made on the COMM side.
                    global::ValvaRia.VideoInterfaces.OSDObjects mode = (global::ValvaRia.VideoInterfaces.OSDObjects)value;
                    picPhotoVideo.OSDMouseObject = mode;
                    break;
                // LIVE_CLOSED and RECORD_STARTED are listed explicitly but deliberately do nothing
                // here.
                case ValvaRiaCOMM.EventTypes.LIVE_CLOSED:
                case ValvaRiaCOMM.EventTypes.RECORD_STARTED:
                    break;
                case ValvaRiaCOMM.EventTypes.RECORD_PAUSED:
                case ValvaRiaCOMM.EventTypes.RECORD_RESUMED:
                // Pausing, resuming and a distance change all lead to the same distance-counter
                // refresh, which acts only when the value has changed.
                case ValvaRiaCOMM.EventTypes.DISTANCE_CHANGED:
                    UpdateDistanceCounterIfChanged();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The true branch and the false branch touch the same events with the same handlers.
        /// Initialize calls this with true and Dispose calls it with false, so each subscription is
        /// removed once.
        /// </summary>
        private void EventHandlersSubscription(bool subscribe = true)
        {
            if (subscribe)
            {
                panelContainerObject.Resize += new EventHandler(panelContainerObject_Resize);

                this.KeyDown += new System.Windows.Forms.KeyEventHandler(VideoContainer_KeyDown);

                Messaging.NewMessage += new Messaging.NewMessageHandler(Messaging_NewMessage);

                picPhotoVideo.MouseDoubleClick += MaximizeMinimizeClick;
                photoControl1.MouseDoubleClick += MaximizeMinimizeClick;

                picVideoPlayback.MouseDoubleClick += MaximizeMinimizeClick;

                trackBarPlaybackSpeed.ValueChanged += new EventHandler(trackBarPlaybackSpeed_ValueChanged);
                trackBarPlaybackCurrentPosition.ValueChanged += new EventHandler(trackBarPlaybackCurrentPosition_ValueChanged);
                trackBarPlaybackCurrentPosition.MouseDown += new MouseEventHandler(this.trackBarPlaybackCurrentPosition_MouseDown);
                trackBarPlaybackCurrentPosition.MouseUp += new MouseEventHandler(this.trackBarPlaybackCurrentPosition_MouseUp);
                trackBarPlaybackCurrentPosition.LostFocus += new EventHandler(TrackBarPlaybackCurrentPosition_LostFocus);
            }
            else
            {
                panelContainerObject.Resize -= new EventHandler(panelContainerObject_Resize);

                this.KeyDown -= new KeyEventHandler(VideoContainer_KeyDown);

                Messaging.NewMessage -= new Messaging.NewMessageHandler(Messaging_NewMessage);

                picPhotoVideo.MouseDoubleClick -= MaximizeMinimizeClick;
                photoControl1.MouseDoubleClick -= MaximizeMinimizeClick;

                picVideoPlayback.MouseDoubleClick -= MaximizeMinimizeClick;

                trackBarPlaybackSpeed.ValueChanged -= new EventHandler(trackBarPlaybackSpeed_ValueChanged);
                trackBarPlaybackCurrentPosition.ValueChanged -= new EventHandler(trackBarPlaybackCurrentPosition_ValueChanged);
                trackBarPlaybackCurrentPosition.MouseDown -= new MouseEventHandler(this.trackBarPlaybackCurrentPosition_MouseDown);
                trackBarPlaybackCurrentPosition.MouseUp -= new MouseEventHandler(this.trackBarPlaybackCurrentPosition_MouseUp);
                trackBarPlaybackCurrentPosition.LostFocus -= new EventHandler(TrackBarPlaybackCurrentPosition_LostFocus);
            }
        }

        /// <summary>
        /// This clears the pressed flag that the track bar's mouse handlers track, so the flag does
        /// not stay true after the track bar loses focus.
        /// </summary>
        private void TrackBarPlaybackCurrentPosition_LostFocus(object sender, EventArgs e)
        {
            trackBarPlaybackCurrentPositionMouseDownPressed = false;
        }

        /// <summary>
        /// The walk starts with the control itself and climbs through its parents until it reaches
        /// a DockableWindow or the top of the tree. It returns null when no ancestor is a
        /// DockableWindow. The argument must not be null.
        /// </summary>
        private Infragistics.Win.UltraWinDock.DockableWindow GetDockableWindow(Control control)
        {
            Control ctrl = control;
            while (!(ctrl is Infragistics.Win.UltraWinDock.DockableWindow) && (ctrl.Parent != null))
            {
                ctrl = ctrl.Parent;
            }
            return ctrl as Infragistics.Win.UltraWinDock.DockableWindow;
        }

        /// <summary>
        /// Switches the recording view to or from fullscreen mode.
        /// </summary>
        private void FullScreenRecordingClick()
        {
            // The handler is null when Initialize ran in design mode, and then the click does
            // nothing.
            if (_videoRecordingFullscreenHandler == null)
                return;

            _videoRecordingFullscreenHandler.FullscreenButtonClick();

            // The text is chosen after the toggle, so it offers the opposite action. While in
            // fullscreen the button reads "Close fullscreen mode", otherwise it reads "Switch to
            // fullscreen mode".
            videoCommandPanel[FullScreenRecording].Text = _videoRecordingFullscreenHandler.IsFullScreen ? Core.Translation.Tip(CLASSNAME_VideoRecordingFullscreenHandler, "cmdCloseFullscreenRecording", "Close fullscreen mode") :
                                                                                                          Core.Translation.Tip(CLASSNAME_VideoRecordingFullscreenHandler, "cmdSwitchFullscreenRecording", "Switch to fullscreen mode");
        }

        #region Variables
        /// <summary>
        /// This is set on the first Dispose call, which makes later calls return immediately.
        /// </summary>
        private bool IsDisposed_VideoContainer;

        private bool m_VideoRecordingDisabled;

        private bool m_appIdleLiveVideo;
        private IVideoPlayer _player;
        private IVideoRecorder _recorder;

        private bool m_ChangingPlayerType;
        private bool _stopVideoAfterTimeout;
       
        private double m_DistanceCounter;
        /// <summary>
        /// Both timers start as null. Code that uses them must check for null or create them first.
        /// </summary>
        private System.Timers.Timer m_DistanceCounterTimer = null;
        private System.Timers.Timer m_AudioMEterTimer = null;
        private bool m_stopVideoOnObservationDialogClose = false;          // Stop playback on observation dialog closes
        private bool m_JogShuttleInitialised = false;

        /// <summary>
        /// Initialize sets this to ContainerMode.None. Both fullscreen handlers read it through
        /// their lambdas, so it must reflect the visible mode.
        /// </summary>
        ContainerMode _currentMode;
        Image m_InitImage;
        VideoState _videoStateBeforeDrag;

        UpdatePlayerPlaybackPositionMode _updatePlayerPlaybackPositionMode = UpdatePlayerPlaybackPositionMode.UpdateFromFirstMessage;

        private PictureType m_RecordFilePictureType;
        #endregion

        #region Mouse clicked events

        clsClipIndexData m_CurrentPlaybackIndexData = null;
        EntityObject m_CurrentEntityObject = null;


        private VideoFullscreenHandler _fullscreenHandler;
        private VideoRecordingFullscreenHandler _videoRecordingFullscreenHandler;
        /// <summary>
        /// nameof yields the bare type name without a namespace, unlike the fully qualified
        /// CLASS_NAME. That bare name is the translation scope for the fullscreen button texts.
        /// </summary>
        private const string CLASSNAME_VideoRecordingFullscreenHandler = nameof(VideoRecordingFullscreenHandler);

        /// <summary>
        /// The LostFocus handler resets this to false.
        /// </summary>
        private bool trackBarPlaybackCurrentPositionMouseDownPressed;
        #endregion

        #region OSD Mouse
        /// <summary>
        /// This is created by InitializeContextMenuOSDMouseObjects and disposed in Dispose.
        /// </summary>
        private ContextMenu m_ContextMenuOSDMouseObjects;

        /// <summary>
        /// This is filled in InitializeToolTips and holds the translated speed prefix without a
        /// value.
        /// </summary>
        private string trackbarPlaybackSpeedTip;
        #endregion

        #region Controls
        /// <summary>
        /// The designer's InitializeComponent creates these fields, so none of them can be used
        /// before Initialize has run.
        /// </summary>
        private System.Windows.Forms.CheckBox checkEnableSynchronization;
        private System.Windows.Forms.SplitContainer splitMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabFunctionsMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.TableLayoutPanel progressBarTablePanel;
        private System.Windows.Forms.TableLayoutPanel playbackTablePanel;
        private System.Windows.Forms.TableLayoutPanel videoControlTablePanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutCmdPanel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraButton cmdNoneStartLiveVideo;
        private System.Windows.Forms.Panel panelBlink;
        private System.Windows.Forms.Panel panelContainerObject;
        private LiveVideoPictureBox picPhotoVideo;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackStop;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPlayPause;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPhoto;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackClose;
        private System.Windows.Forms.Label lblPlaybackTimeTotal;
        private System.Windows.Forms.Label lblPlaybackTimeCurrent;
        private System.Windows.Forms.Label lblLiveVideoTimeCurrent;
        private System.Windows.Forms.Label lblMicLevelText;
        private Infragistics.Win.Misc.UltraButton cmdNonePA;
        private TORLATIX.App.ValvaRia.VX.UI.PictureBoxWithDoubleClick picVideoPlayback;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackPlayReverse;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarPlaybackSpeed;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarPlaybackCurrentPosition;
        private Infragistics.Win.Misc.UltraButton cmdNoneNextPhoto;
        private Infragistics.Win.Misc.UltraButton cmdNonePrevPhoto;
        private Infragistics.Win.Misc.UltraButton cmdNoneRotateLeftPhoto;
        private System.Windows.Forms.Label lblLiveVideoSizeCurrent;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBarAudioMeter;
        private Infragistics.Win.Misc.UltraButton cmdPictureDrawing;
        private Infragistics.Win.Misc.UltraButton cmdPrintPicture;
        private TORLATIX.Core.UI.PhotoControl photoControl1;
        private Infragistics.Win.Misc.UltraButton cmdSwitchFullscreen;
        /// <summary>
        /// Buttons in this panel are addressed by the string keys declared at the top of the class.
        /// </summary>
        private TORLATIX.Core.UI.ActionButtonsControl videoCommandPanel;
        /// <summary>
        /// Its SelectedIndexChanged handler is removed in Dispose.
        /// </summary>
        private System.Windows.Forms.ComboBox cmdPlayerType;
        private Infragistics.Win.Misc.UltraButton cmdSwitchPlayerType;
        private Infragistics.Win.Misc.UltraButton cmdPlaybackAnalyzeFrame;
        #endregion
    }
}
