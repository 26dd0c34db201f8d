/*
 * An abstract Windows Forms base for the application's project windows. Each instance registers
 * itself in the static All collection. It subscribes to its own form events, to Messaging and to
 * the ObservationWindowService singleton, and Dispose undoes those subscriptions and releases its
 * panels. Key presses are checked against UISettings and become video, photo or observation
 * actions, or are forwarded as macro messages. One set of fonts is built in static caches for all
 * forms. Many members are virtual defaults that subclasses override, and the static helpers act on
 * whichever form is stored in ActiveForm.
 */
extern alias MiraRio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro;
using TORLATIX.App.ValvaRia.VX.LOGIC.Measurements;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.Picking;
using TORLATIX.App.ValvaRia.VX.LOGIC.Picking.Filtering;
using TORLATIX.App.ValvaRia.VX.PIPEGRAPH;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Highlight;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ObjectsGrid;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Video;
using TORLATIX.Core;
using TORLATIX.Core.Data.Interfaces;
using TORLATIX.Core.Helpers;
using VisibleRowKeys = TORLATIX.App.ValvaRia.VX.LOGIC.VisibleRowKeys;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core_VX;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.SDK.GIS.Control;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.MiraRio.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

namespace TORLATIX.App.ValvaRia.VX
{
	[TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<FormBase, System.Windows.Forms.Form>))]
	public abstract partial class FormBase : System.Windows.Forms.Form, TORLATIX.ValvaRia.IFormBase
	{
		/// <summary>
		/// Used as the translation scope for the Txt lookup in the constructor.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FormBase";

        private TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<FormBase>(VXComponent.FormBase);

		private System.Collections.Generic.Dictionary<Control, string> m_dockWindowTitles = new System.Collections.Generic.Dictionary<Control, string>();

		private System.Collections.Generic.Dictionary<Control, FontTopic>
			m_FontTopicAssignedControls;

		private Measurement _inclinationMeasurement;
		private Measurement _temperatureMeasurement;

		/// <summary>
		/// Optional: RefreshVisualPipe and Dispose skip it while it is null.
		/// </summary>
		protected VisualPipe m_visualPipeNetwork;
		/// <summary>
		/// GetChildObservationControlSelectedIds reads this directly, so it must be set before that
		/// call. IsObservationsControlsMultiselectChecked answers false while it is null.
		/// </summary>
		protected ObservationsControl observationsControl;

		/// <summary>
		/// These three flags are read, together with IsVideoRecordingStarted, by EnableUiElements
		/// and DisableUiElements.
		/// </summary>
		public bool m_Is3D_MeasurementStarted;
		public bool m_IsInclinationMeasuringStarted;
		public bool m_IsTemperatureMeasuringStarted;

        private string m_SubFolderNameForPictureAndVideo = "";
		/// <summary>
		/// Dispose unhooks its PaneDeactivate and BeforePaneButtonClick handlers, then disposes it
		/// and sets it to null.
		/// </summary>
		Infragistics.Win.UltraWinDock.UltraDockManager m_DockManager = null;	//do not remove. form have some variable it is necessary to rename and remove.
			
		private Dictionary<Control,KeyValuePair<Control,bool>> m_DockControls = new Dictionary<Control,KeyValuePair<Control,bool>>();
		private Panel m_PhotoVideoPanel = null;
		public Panel measurement3DPanel = null;
	
		private Panel m_OSDContainer = null; 

	    /// <summary>
	    /// Reads the shared main video container, so it reports a recording no matter which form
	    /// started it.
	    /// </summary>
	    public bool IsVideoRecordingStarted => Super.MainVideoContainer.IsVideoRecording; 

		public static event EventHandler<Guid> SectionSelected;
		
		private WCProject m_WCProject;
		private Dictionary<Type, GridContainer> m_GridContainers; 
		private WCTemplate m_CurrentTemplate = null;
	    private CatalogHelper m_CurrentCatalog;
		public Form InstancingForm = null;		//anybody who wants to know the active (child) form
		private ctlOSDPanel m_OSDPanel = null;
		private string lngValidationWindowTitle = "";

	    private EntityObject m_VideoRecordingObservation;

	    private PanelForValidation m_PanelForValidation;
		private PanelForWorkOrderPlanning m_PanelForWorkOrderPlanning;
		private PanelForWorkOrderPositions m_PanelForWorkOrderPositions;
		protected bool _isDisposed;

		/// <summary>
		/// Hides Form.ActiveForm with a static FormBase slot. Dispose clears it when it points at
		/// the disposed form, and the static helpers below act on it.
		/// </summary>
		public static new FormBase ActiveForm
		{
			get;
			set;
		}

		protected bool IsLateralForOSD //SUC-005
		{
			get;
			set;
		}

		/// <summary>
		/// Only SetModel assigns this, so the BaseObjectChanged subscription always follows the
		/// current model.
		/// </summary>
		internal IBaseObjectModel Model { get; private set; }

		public CustomGrouping CustomGroupBy { get; set; }

		public virtual bool HasCustomGroupingDefined { get; }

		/// <summary>
		/// Detaches from the old model before replacing it, so the old one no longer calls
		/// OnBaseObjectChanged. Passing null leaves no handler attached. Any other object must
		/// implement IBaseObjectModel, or the cast throws InvalidCastException.
		/// </summary>
		protected void SetModel(object newModel)
		{
			DetachModelEventHandlers();
			Model = (IBaseObjectModel) newModel;
			AttachModelEventHandlers();
		}

		private void AttachModelEventHandlers()
		{
			if (Model == null)
				return;

			Model.BaseObjectChanged += OnBaseObjectChanged;
		}

		private void DetachModelEventHandlers()
		{
			if (Model == null)
				return;
			Model.BaseObjectChanged -= OnBaseObjectChanged;
		}
		

		/// <summary>
		/// When DesignMode is true it returns before any registration or subscription. A null
		/// wcProject leaves m_WCProject unset.
		/// </summary>
		public FormBase(WCProject wcProject = null)
		{
			if (DesignMode)
				return;

            if (wcProject != null)
            {
                m_WCProject = wcProject;
            }

			VisibleChanged += FormBase_VisibleChanged;

			m_FontTopicAssignedControls = new Dictionary<Control, FontTopic>();

			m_GridContainers = new Dictionary<Type, GridContainer>();

			// SetFonts returns early if m_Fonts already holds entries. Clearing both caches first
			// makes every new form rebuild the shared fonts from the current Super.Fontname and
			// Super.Fontsize.
			m_Fonts.Clear();
			m_InfragisticsFonts.Clear();
			SetFonts();

			// Dispose removes the form from All again.
			All.Add(this);

			Load += FormBase_Load;
			Activated += FormBase_Activated;
			Deactivate += FormBase_Deactivate;
			KeyDown += FormBase_KeyDown;
			TextChanged += FormBase_TextChanged;
			lngValidationWindowTitle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExecuteValidation_PanelText", "Validation result");

		    // These static and singleton events keep a reference to this form until Dispose
		    // removes the handlers.
		    Messaging.NewMessage += Messaging_NewMessage;
			ObservationWindowService.Instance.ObservationWindowOpening += OnObservationWindowOpening;
			ObservationWindowService.Instance.ObservationWindowClosed += OnObservationWindowClosed;
			ObservationWindowService.Instance.ObservationCreated += OnObservationCreated;
			ObservationWindowService.Instance.ObservationEdited += ObservationEdited;
		}

		public virtual void SubscribeMainGridPrepared(EventHandler handler)
		{
		}

		public virtual void UnsubscribeMainGridPrepared(EventHandler handler)
		{
		}

		public virtual void OnRehabChanged(Guid mainObjectId)
        {
        }

		/// <summary>
		/// The default only clears the project bar OSD by passing nulls.
		/// </summary>
		public virtual void CloseEdit()
		{
			UpdateProjectBarOsd(null, null, null);
		}

		public virtual void CreateNew()
		{
		}

		public virtual void Edit(Guid id)
		{
		}

		public virtual void ToggleSimpleGrouping(bool enable)
		{
		}

		public virtual bool IsSimpleGroupingEnabled()
		{
			return false;
		}

		public virtual void ToggleCustomGrouping(bool enabled)
		{
		}

		public virtual bool IsCustomGroupingEnabled()
		{
			return false;
		}

		public virtual void ResetControl()
		{
		}

		public virtual IEnumerable<GridColumnInfo> GetEditColumns()
		{
			return new List<GridColumnInfo>();
		}

		public IEnumerable<Guid> GetChildObservationControlSelectedIds()
		{
			// Select is deferred, so the ids are produced when the caller enumerates the result.
			return observationsControl.Grid.GetMultipleSelected<ObservationRowModel>().Select(rowModel => rowModel.Id);
		}
		
		/// <summary>
		/// The _isDisposed guard makes later calls no-ops, so the teardown and base.Dispose run
		/// only once. Managed cleanup runs only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_isDisposed)
				return;
			_isDisposed = true;

			if (disposing)
			{
				if (All.Contains(this))
					All.Remove(this);

				// Clearing the static slot keeps RefreshDataGridsOnCurrentForm and
				// ChangeDockStateVideoPanelOnCurrentForm from reaching a disposed form.
				if (ActiveForm == this)
					ActiveForm = null;

				VisibleChanged -= FormBase_VisibleChanged;


			    Messaging.NewMessage -= Messaging_NewMessage;
				Load -= FormBase_Load;
				Activated -= FormBase_Activated;
				Deactivate -= FormBase_Deactivate;
				KeyDown -= FormBase_KeyDown;
				TextChanged -= FormBase_TextChanged;

			    DetachModelEventHandlers();
			    Model = null;

				if (m_PanelForValidation != null)
				{
					m_PanelForValidation.JumpToMainObject -= m_PanelForValidation_JumpToMainObject;
					m_PanelForValidation.Dispose();
				}
				if (m_PanelForWorkOrderPositions != null)
					m_PanelForWorkOrderPositions.Dispose();
				if (m_PanelForWorkOrderPlanning != null)
					m_PanelForWorkOrderPlanning.Dispose();
				if (m_visualPipeNetwork != null)
					m_visualPipeNetwork.Dispose();

				if (m_PhotoVideoPanel != null)
				{
					m_PhotoVideoPanel.ControlAdded -= PhotoVideoPanel_ControlAdded;
					m_PhotoVideoPanel.Dispose();
				}

				if (m_DockManager != null)
				{
					m_DockManager.PaneDeactivate -= m_DockManager_PaneDeactivate;
					m_DockManager.BeforePaneButtonClick -= m_DockManager_BeforePaneButtonClick;
					m_DockManager.Dispose();
					m_DockManager = null;
				}

				if (m_OSDPanel != null)
				{
					m_OSDPanel.GetDBData -= OSD_GetDBData;
					m_OSDPanel.GetDBData -= OSD_GetDBData;
					m_OSDPanel.PanelCallsApp -= OSD_PanelCallsApp;
					m_OSDPanel.PanelRequestsAppData -= OSD_PanelRequestsAppData;

					m_OSDPanel.Dispose();
					// If this panel is also the shared Super.CurrentOSDPanel, the shared slot is
					// set to null so other code stops using it.
					if (Super.CurrentOSDPanel == m_OSDPanel)
					{
						Super.CurrentOSDPanel.Dispose();
						Super.CurrentOSDPanel = null;
					}
				}

				m_WCProject = null;
				m_PanelForWorkOrderPositions = null;
				m_PanelForWorkOrderPlanning = null;

				ObservationWindowService.Instance.ObservationWindowOpening -= OnObservationWindowOpening;
				ObservationWindowService.Instance.ObservationWindowClosed -= OnObservationWindowClosed;
				ObservationWindowService.Instance.ObservationCreated -= OnObservationCreated;
				ObservationWindowService.Instance.ObservationEdited -= ObservationEdited;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Guid.Empty means no main object is selected, which disables video recording. Any other
		/// id enables it.
		/// </summary>
		private void OnBaseObjectChanged(object sender,Guid mainObjectId)
		{
			if (mainObjectId == Guid.Empty)
			{
				Super.MainVideoContainer.DisableVideoRecording();
				return;
			}

			Super.MainVideoContainer.EnableVideoRecording();
		}

		/// <summary>
		/// Runs when the form is shown. The form is set to Normal and then to Maximized unless both
		/// Top and Left are negative. For example, Top = -10 and Left = 20 still passes the check,
		/// while Top = -8 and Left = -8 skips it.
		/// </summary>
		private void FormBase_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				if (this.Top >= 0 || this.Left >= 0)
				{
					WindowState = FormWindowState.Normal;
					WindowState = FormWindowState.Maximized;
				}
			}
		}

		private void FormBase_TextChanged(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// The steps run in order: UISettings.SkipShortcut may suppress all shortcuts, and anything
		/// other than LicMode.Full stops here. The relay shortcut is handled before
		/// HandleRelayShortcut gets a chance to consume the key, and only then are the mapped
		/// actions dispatched.
		/// </summary>
		private void FormBase_KeyDown(object sender, KeyEventArgs e)
		{
			if (UISettings.SkipShortcut())
				return;

			if (TORLATIX.Net.Net.VXKeyMode != LicMode.Full)
				return;

			var keyAction = UISettings.Current.CheckKeyboardEntryMapping(e);
			if (keyAction == UISettings.RegisteredKeyActions.RelayShortcut)
			{
				ValvaRiaCOMMShortcutRelay.RelayShortcut();
				UISettings.SetKeyEventAsHandled(e, true);
				return;
			}

			if (ValvaRiaCOMMShortcutRelay.HandleRelayShortcut(e))
				return;

			switch (keyAction)
			{
				case UISettings.RegisteredKeyActions.RecordVideo:
					// Recording starts only if Messaging.RequestExecution grants VideoRecording
					// for InstancingForm. The key is marked handled either way, and Focus returns
					// keyboard focus to the form.
					if (Messaging.RequestExecution(InstancingForm, ExecutionTopic.VideoRecording))
						Super.MainVideoContainer.Record(GetNewVideoFilename(), "", true);
					UISettings.SetKeyEventAsHandled(e, true);
					Focus();
					return;
				case UISettings.RegisteredKeyActions.PauseVideo:
					Super.MainVideoContainer.Pause(false);
					UISettings.SetKeyEventAsHandled(e, true);
					Focus();
					return;
				case UISettings.RegisteredKeyActions.StopVideo:
					Super.MainVideoContainer.Stop();
					UISettings.SetKeyEventAsHandled(e, true);
					Focus();
					return;
				case UISettings.RegisteredKeyActions.TakePhoto:
					Super.MainVideoContainer.PhotoFromLiveVideo(false, null);
					UISettings.SetKeyEventAsHandled(e, true);
					Focus();
					return;
				// The observation keys are not marked handled here, and no focus change is made.
				case UISettings.RegisteredKeyActions.AddObservation:
					AddObservation();
					return;
				case UISettings.RegisteredKeyActions.EditObservation:
					EditObservation();
					return;
				case UISettings.RegisteredKeyActions.PausePlayback:
					// When CompareKeyActions reports that PausePlayback and PlayVideo match, the
					// key toggles between playing and paused. Otherwise it only pauses.
					if (UISettings.Current.CompareKeyActions(UISettings.RegisteredKeyActions.PausePlayback, UISettings.RegisteredKeyActions.PlayVideo))
						Super.MainVideoContainer.TogglePlaying();
					else
						Super.MainVideoContainer.Pause(false);
					UISettings.SetKeyEventAsHandled(e, true);
					return;
				case UISettings.RegisteredKeyActions.PlayVideo:
					if (UISettings.Current.CompareKeyActions(UISettings.RegisteredKeyActions.PausePlayback, UISettings.RegisteredKeyActions.PlayVideo))
						Super.MainVideoContainer.TogglePlaying();
					else
						Super.MainVideoContainer.Play();
					UISettings.SetKeyEventAsHandled(e, true);
					return;
				default:
					// Up, Down, Page Up (Prior), Page Down (Next) and Tab never reach the macro
					// engine. Any other unmapped key is sent as an ExecuteMacro message, with
					// Shortcut as its origin and the key event attached.
					if (!e.KeyCode.In(new[] { Keys.Up, Keys.Down, Keys.Prior, Keys.Next, Keys.Tab }))
						Messaging.SpreadMessage(this, Messages.ExecuteMacro, new object[] { MacroConst.ExecuteMacroFrom.Shortcut, e });
					return;
			}
		}

		protected virtual void EditObservation()
		{
		}

		/// <summary>
		/// Builds the static font caches that all forms share. It tries Regular, then Bold, then
		/// Italic, and the first style for which all five fonts can be created wins. If every style
		/// fails, Super.Fontname is changed globally to "MS Sans Serif" and the styles are tried
		/// again. If that also fails, both caches stay empty.
		/// </summary>
		private static void SetFonts()
		{
			if (m_Fonts.Count > 0)
				return;

			var fontStyles = new List<FontStyle>();
			fontStyles.Add(FontStyle.Regular);
			fontStyles.Add(FontStyle.Bold);
			fontStyles.Add(FontStyle.Italic);

			if (SetFonts_TryCreate(fontStyles))
				return;

			Super.Fontname = "MS Sans Serif";
			SetFonts_TryCreate(fontStyles);
		}

		private static bool SetFonts_TryCreate(List<FontStyle> fontStyles)
		{
			foreach (var style in fontStyles)
			{
				if (SetFonts_TryCreate_Style(style))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Both caches are cleared first and again on any exception, so a failure never leaves a
		/// partial set. With Fontsize 8, Title gets 10 pt and the other four topics get 8 pt. Each
		/// Font is mirrored into an Infragistics FontData under the same topic, with its flags
		/// converted by BoolToInfragistics.
		/// </summary>
		private static bool SetFonts_TryCreate_Style(FontStyle style)
		{
			m_Fonts.Clear();
			m_InfragisticsFonts.Clear();
			try
			{
				m_Fonts.Add(FontTopic.Input, new Font(Super.Fontname, Super.Fontsize, style));
				m_Fonts.Add(FontTopic.Label, new Font(Super.Fontname, Super.Fontsize, style));
				m_Fonts.Add(FontTopic.Title, new Font(Super.Fontname, Super.Fontsize + 2f, style));
				m_Fonts.Add(FontTopic.GridList, new Font(Super.Fontname, Super.Fontsize, style));
				m_Fonts.Add(FontTopic.GridEdit, new Font(Super.Fontname, Super.Fontsize, style));

				foreach (var font in m_Fonts)
				{
					var fontData = new FontData();
					fontData.Name = font.Value.Name;
					fontData.SizeInPoints = font.Value.SizeInPoints;
					fontData.Bold = Super.BoolToInfragistics(font.Value.Bold);
					fontData.Italic = Super.BoolToInfragistics(font.Value.Italic);
					fontData.Underline = Super.BoolToInfragistics(font.Value.Underline);
					fontData.Strikeout = Super.BoolToInfragistics(font.Value.Strikeout);
					m_InfragisticsFonts.Add(font.Key, fontData);
				}
			}
			catch (Exception)
			{
				m_Fonts.Clear();
				m_InfragisticsFonts.Clear();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Does nothing when no FormBase is stored in ActiveForm.
		/// </summary>
		public static void RefreshDataGridsOnCurrentForm()
		{
			if (ActiveForm != null)
				ActiveForm.RefreshDataGrids();
		}

		public virtual void RefreshObjectsGrid()
		{
		}

		public void RefreshVisualPipe()
		{
			if (m_visualPipeNetwork == null)
				return;

			m_visualPipeNetwork.RefreshPipeGraph();
		}

		public virtual VisibleRowKeys GetVisibleRowKeys(bool getPks = false)
		{
			return new VisibleRowKeys();
		}

		/// <summary>The selected main object with its newest inspection (the target of a data transfer); windows without one answer null.</summary>
		internal virtual Models.TransferModel GetSelectedObject() => null;

		/// <summary>The main object before the selected one with its newest inspection (the source of a data transfer).</summary>
		internal virtual Models.TransferModel GetPreviousObject() => null;

		/// <summary>
		/// The default answers null, like the two members above it.
		/// </summary>
		internal virtual Models.TransferModel GetSelectedObjectFromGrid(Func<object, object> inspection, int selectedShiftIndex = 0) => null;

		/// <summary>Shows the main object of that key (windows with a main object list override it).</summary>
		protected virtual void ShowMainObject(Guid? guid) { }

        public virtual void DisableSorting()
        {

        }

		/// <summary>
		/// Acts only when the panel should be visible and the active form's photo/video panel has a
		/// parent in a dock pane. The "#TOGGLED#" tag marks a pane this method moved out of its
		/// docked state. The next call toggles it back and clears the tag. A docked pane without
		/// the tag is tagged and toggled, and an untagged floating pane is only shown.
		/// </summary>
		public static void ChangeDockStateVideoPanelOnCurrentForm(bool isPhotoVideoPanelVisible)
		{
			if (!isPhotoVideoPanelVisible || ActiveForm == null || ActiveForm.PhotoVideoPanel == null || ActiveForm.PhotoVideoPanel.Parent == null)
				return;

			DockableControlPane pane = ActiveForm.DockManager.PaneFromControl(ActiveForm.PhotoVideoPanel.Parent);
			if (pane == null)
				return;

			if (Convert.ToString(pane.Tag) == "#TOGGLED#")
			{
				pane.Tag = null;
				pane.ToggleDockState();
			}
			else if (pane.DockedState != DockedState.Floating)
			{
				pane.Tag = "#TOGGLED#";
				pane.ToggleDockState();
			}
			else
			{
				pane.Show();
			}

			// If a recorded video is being played back, it is paused and the container repainted
			// after the pane moves.
			if (Super.HasActiveVideoContainer && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo)
			{
				Super.MainVideoContainer.Pause(false);
				Super.MainVideoContainer.Refresh();
			}
		}

		internal ObjectQuery<TEF> CreateEFQuery<TEF>(ObjectContext ctx, string @where, object[] whereParam, string orderBy, string @alias = "it") where TEF : EntityObject
		{
			string query = string.Format("SELECT VALUE {1} FROM {0} AS {1}", typeof(TEF).Name, @alias);
			if (!string.IsNullOrEmpty(@where))
				query = query + " WHERE " + @where;
			if (!string.IsNullOrEmpty(orderBy))
				query = query + " ORDER BY " + orderBy;

			ObjectQuery<TEF> result = ctx.CreateQuery<TEF>(query);
			// Setting Name to the alias lets later query builder calls refer to the same alias.
			result.Name = @alias;

			if (whereParam != null && whereParam.Length != 0)
			{
				for (int i = 0; i < whereParam.Length; i++)
					result.Parameters.Add(new ObjectParameter(string.Format("p{0}", i), whereParam[i]));
			}
			return result;
		}

		/// <summary>
		/// Returns false without changing anything while a recording or any of the three
		/// measurements is running. Otherwise it enables the main form functions and returns true.
		/// </summary>
		public virtual bool EnableUiElements()
		{
			if (IsVideoRecordingStarted         ||
				m_IsInclinationMeasuringStarted ||
				m_IsTemperatureMeasuringStarted ||
				m_Is3D_MeasurementStarted)
				return false;

			Super.TheMainForm.EnableFunctions(true);
			return true;
		}

		/// <summary>
		/// Returns false only when the recording and all three measurements are running at once. In
		/// every other case it disables the main form functions and returns true.
		/// </summary>
		public virtual bool DisableUiElements()
		{
			if (IsVideoRecordingStarted &&
				m_IsInclinationMeasuringStarted &&
				m_IsTemperatureMeasuringStarted &&
				m_Is3D_MeasurementStarted)
				return false;

			Super.TheMainForm.DisableFunctions();
			return true;
		}

        /// <summary>
        /// Throws unless a subclass overrides it, so only forms that have a main object grid may
        /// read it.
        /// </summary>
        public virtual GridContainer Grid_MainObject
        {
            get
            {
                throw new NotImplementedException();
            }
        }

		protected virtual GridContainer Grid_Observations
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public virtual EntityObject CurrentMainObject
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

		public bool HasGroupActive
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The default getter answers null, and the setter throws unless it is overridden.
		/// </summary>
		public virtual IObjectInspection CurrentInspection
		{
			get
			{
				return null;
			}
            set
            {
                throw new NotImplementedException();
            }
		}

        public virtual EntityObject CurrentObservation
        {
            get
            {
                return null;
            }
        }

        public Dictionary<Type, GridContainer> GridContainers
		{
			get
			{
				return m_GridContainers;
			}
		}

        /// <summary>
        /// A non-null template pushes its unit into the OSD distance unit. Setting null leaves the
        /// unit as it was.
        /// </summary>
        public WCTemplate CurrentTemplate
        {
            get
            {
                return m_CurrentTemplate;
            }
            set
            {
                m_CurrentTemplate = value;
                if (m_CurrentTemplate != null)
                {
                    Super.SetOSDDistanceUnit(m_CurrentTemplate.Unit());
                }
            }
        }

		/// <summary>
		/// Resolved on first read and then cached. The current inspection's catalog reference is
		/// used if one is set. Otherwise the project default is chosen by form kind: NodeForm gets
		/// the node catalog, LSForm the lateral catalog, and any other form the section catalog. If
		/// the result is null, or the setter stores null, the next read resolves again.
		/// </summary>
		public CatalogHelper CurrentCatalog
		{
			get
			{
				if (m_CurrentCatalog == null)
				{
					var currentInspection = CurrentInspection;
					if (currentInspection?.INS_Catalog_REF != null)
						SetCurrentCatalog(currentInspection.INS_Catalog_REF.Value);
					else
					{
						if (this is NodeForm)
							m_CurrentCatalog = WCProject.CurrentProject.DefaultCatalogNode;
						else if (this is LSForm)
							m_CurrentCatalog = WCProject.CurrentProject.DefaultCatalogLateral;
						else
							m_CurrentCatalog = WCProject.CurrentProject.DefaultCatalogSection;
					}
				}

				return m_CurrentCatalog;
			}
			set
			{
				m_CurrentCatalog = value;
			}
		}

        /// <summary>
        /// A null key leaves the cached catalog unchanged.
        /// </summary>
        private void SetCurrentCatalog(Guid? catalogPk)
        {
            if (!catalogPk.HasValue) return;
            m_CurrentCatalog = CatalogHelper.GetCatalogHelper(catalogPk.Value);
        }

		

		/// <summary>
		/// Answers null when no active OSD overlay config is set. Otherwise it reuses the file
		/// cached in SettingsDialog if its ConfigFileName equals the setting. If not, it loads a
		/// new file from the setting's full path and caches that.
		/// </summary>
		public SimpleXmlConfig CurrentOsdOverlaySettingFile
		{
			get
			{
				if (string.IsNullOrEmpty(UISettings.Current.OSDOverlaySettings_ActiveConfig))
					return null;

				if (SettingsDialog.CurrentOSDOverlaySettingFile == null || SettingsDialog.CurrentOSDOverlaySettingFile.ConfigFileName != UISettings.Current.OSDOverlaySettings_ActiveConfig)
					SettingsDialog.CurrentOSDOverlaySettingFile = new SimpleXmlConfig(new System.IO.FileInfo(UISettings.Current.OSDOverlaySettings_ActiveConfig).FullName);

				return SettingsDialog.CurrentOSDOverlaySettingFile;
			}
		}

		public bool IsObservationsControlsMultiselectChecked
		{
			get { return observationsControl?.IsMultiselectChecked ?? false; }
		}
	}
}
