/*
 * Manages the form's dock panes, applies layout profiles and templates to its grids, routes
 * selection requests to section, node or job position views, sends on-screen display (OSD) text
 * and forwards calls to the documents panel. The DockManager setter must run first, because
 * SetProfile returns at once while no dock manager is assigned. DockManagerDockControl and
 * SetDockWindowTitle record each control's tab host and title. SetProfile replays those records
 * after the profile layout is applied. SelectObject dispatches on the object's runtime type name.
 * RefreshWithUpdatedFilter refreshes the current page, then either restores or resets the model
 * ids, or refreshes the pipe view and reselects the section.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Database.Filter.VxFilterProvider;
using TORLATIX.MiraRio;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.PIPEGRAPH;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using GuidNull = System.Nullable<System.Guid>;

namespace TORLATIX.App.ValvaRia.VX
{
	public abstract partial class FormBase : Form, IFormBase
	{
		private static readonly string m_textNoActiveConfig = TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.FormBase", "OSDGetDBData_NoActiveConfig", "No OSD overlay configuration is active or the one defined is not available");

		/// <summary>
		/// Static caches keyed by FontTopic, so every FormBase instance shares the same font
		/// objects.
		/// </summary>
		private static Dictionary<FontTopic, Font> m_Fonts = new Dictionary<FontTopic, Font>();
		protected static Dictionary<FontTopic, Infragistics.Win.FontData> m_InfragisticsFonts = new Dictionary<FontTopic, FontData>();

		/// <summary>
		/// Static, so one list is shared by every derived form.
		/// </summary>
		public static List<FormBase> All = new List<FormBase>();

		public static bool LiveVideoAutostartProceeded = false;

		/// <summary>
		/// Process-wide cache of parameter ranges. The constructor is private, so new instances
		/// come only from GetOrCreate, and each key maps to one instance.
		/// </summary>
		private class OpCodeParamRange
		{
			/// <summary>
			/// Looks the key up in the cache and creates and stores a range only on a miss. The
			/// first parameter stored under a key wins. For example, a second Param with the same
			/// six field values returns the range that holds the first Param object.
			/// </summary>
			public static OpCodeParamRange GetOrCreate(TORLATIX.ValvaRia.Standards.Param param)
			{
				OpCodeParamRange range = null;
				// The cache key joins the parameter fields with a separator. Parameters with
				// equal field values share one cached range for the whole process.
				string key = string.Format("{0}\u001F{1}\u001F{2}\u001F{3}\u001F{4}\u001F{5}", param.Column_ID, param.Placeholder, param.RangeFrom, param.RangeTo, param.Steps, param.Caption);
				// Inside this nested class, All refers to its own static dictionary, which hides
				// FormBase.All.
				if (All.ContainsKey(key))
				{
					range = All[key];
				}
				else
				{
					range = new OpCodeParamRange(param);
					All.Add(key, range);
				}

				return range;
			}

			private OpCodeParamRange(TORLATIX.ValvaRia.Standards.Param param)
			{
				// Uses the same format as GetOrCreate, so Key equals the dictionary key as long as
				// the parameter fields are unchanged.
				Key = string.Format("{0}\u001F{1}\u001F{2}\u001F{3}\u001F{4}\u001F{5}", param.Column_ID, param.Placeholder, param.RangeFrom, param.RangeTo, param.Steps, param.Caption);
				TheParam = param;
			}

			public string Key { get; set; }
			public TORLATIX.ValvaRia.Standards.Param TheParam { get; set; }
			public static Dictionary<string, OpCodeParamRange> All = new Dictionary<string, OpCodeParamRange>();
		}

		/// <summary>
		/// Each assignment runs InitializeDockManager, which styles the manager and subscribes its
		/// pane events. Until a manager is assigned, the getter returns null and SetProfile does
		/// nothing.
		/// </summary>
		public UltraDockManager DockManager
		{
			set //MUST be sent from frmMain, because this hjas the master DockManager
			{
				m_DockManager = value;
				InitializeDockManager();
			}
			get { return m_DockManager; }
		}

		/// <summary>
		/// Sets the docking and drag visuals and the default pane caption and body appearance. It
		/// then hooks the two handlers that govern the "FOTOVIDEO" pane.
		/// </summary>
		private void InitializeDockManager()
		{
			m_DockManager.WindowStyle = WindowStyle.VisualStudio2008;
			m_DockManager.LayoutStyle = DockAreaLayoutStyle.FillContainer;
			m_DockManager.DragWindowStyle = DragWindowStyle.LayeredWindowWithIndicators;
			m_DockManager.DragIndicatorStyle = DragIndicatorStyle.VisualStudio2010;
			using (AppearanceBase ab = m_DockManager.DefaultPaneSettings.ActiveCaptionAppearance)
			{
				ab.BackColor = Color.FromName("LightSteelBlue");
				ab.BackColor2 = Color.FromKnownColor(KnownColor.Control);
			}
			using (AppearanceBase ab = m_DockManager.DefaultPaneSettings.Appearance)
			{
				ab.BackColor = Color.FromKnownColor(KnownColor.Control);
				ab.BackColor2 = Color.FromKnownColor(KnownColor.Control);
				ab.ForeColor = Color.FromArgb(64, 64, 64);
				ab.ForeColorDisabled = ab.ForeColor;
				ab.ForeColor = Color.Black;
				// Applies to every pane that uses the default pane settings.
				ab.FontData.SizeInPoints = 10;
			}
			m_DockManager.PaneDeactivate += new ControlPaneEventHandler(m_DockManager_PaneDeactivate);
			m_DockManager.BeforePaneButtonClick += m_DockManager_BeforePaneButtonClick;
		}

		/// <summary>
		/// Acts only when the "FOTOVIDEO" pane is deactivated while it is hidden. In live mode the
		/// recorder is disposed; otherwise playback is stopped. Both paths then reset the
		/// container. Deactivating a visible pane leaves the video running.
		/// </summary>
		private void m_DockManager_PaneDeactivate(object sender, ControlPaneEventArgs e)
		{
			if (!e.Pane.IsVisible && e.Pane.Key == "FOTOVIDEO")
			{
                if(Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo)
                {
                    Super.MainVideoContainer.DisposeRecorder();
                }
                else
                {
                    Super.MainVideoContainer.Stop();
                }
				Super.MainVideoContainer.Reset();
			}
		}

        /// <summary>
        /// Finds the pane by key and shows it only when it is hidden.
        /// </summary>
        public void EnsureVideoContainerShown()
        {
            var pane = DockManager.ControlPanes["FOTOVIDEO"];
            if (!pane.IsVisible)
            {
                pane.Show();
            }
        }

        /// <summary>
        /// Cancels the Close button on the "FOTOVIDEO" pane only in live mode while
        /// CurrentRecordedVideo is non-empty. Every other pane and button click goes through.
        /// </summary>
        void m_DockManager_BeforePaneButtonClick(object sender, CancelablePaneButtonEventArgs args)
        {
            if (args.Pane.Key == "FOTOVIDEO" && args.Button == PaneButton.Close)
            {
                if (Super.HasActiveVideoContainer && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo)
                {
                    args.Cancel = !string.IsNullOrEmpty(Super.MainVideoContainer.CurrentRecordedVideo);                    
                }
            }
        }

	    /// <summary>
	    /// Stores a title only the first time a control is seen, so later titles reach the pane but
	    /// are not stored. For example, after calls with "A" and then "B" the pane shows "B", and
	    /// after SetProfile it shows "A" again. A control without a pane only gets its title
	    /// stored.
	    /// </summary>
	    public void SetDockWindowTitle(Control control, string title)
		{
		    if (!m_dockWindowTitles.ContainsKey(control))
		    {
		        m_dockWindowTitles.Add(control, title);
		    }

		    foreach (DockableControlPane cp in m_DockManager.ControlPanes)
		    {
                if (cp.Control.Equals(control))
                {
                    // This is an exact type comparison, so subclasses of PanelForValidation keep
                    // the empty title.
                    if (control.GetType() == typeof(PanelForValidation) && title == string.Empty)
                    {
                        title = lngValidationWindowTitle;
                    }
                    cp.Text = title;
                    return;
                }
		    }
		}

        /// <summary>
        /// Closes or reopens the control's pane. If the control has no pane, nothing happens.
        /// </summary>
        public void SetDockWindowVisibility(Control control, bool isVisible)
        {
            foreach (DockableControlPane cp in m_DockManager.ControlPanes)
            {
                if (cp.Control.Equals(control))
                {
                    cp.Closed = !isVisible;
                    return;
                }
            }
        }

        /// <summary>
        /// Applies the profile held in Super.CurrentProfile.
        /// </summary>
        public void SetProfile()
		{
			SetProfile(Super.CurrentProfile);
		}

		//this must be called for all grids that are used in individual forms. Called at the beginning and within SetProfile
		public virtual void ApplySettingsToGrids(Type type = null)
		{
            List<UltraGrid> listGrids = new List<UltraGrid>();
            List<UltraGrid> editGrids = new List<UltraGrid>();
            foreach (GridContainer gc in m_GridContainers.Values)
            {
                //We now apply tag settings even if DisplayLayout is null for use in profile settings menu
                ((Control) gc.GridList).Tag = gc.Name;
                ((Control) gc.GridEdit).Tag = gc.Name;
                // A grid without a DisplayLayout keeps its tag but is left out of the layout
                // application.
                if (gc.GridList.DisplayLayout != null)
                {
                    listGrids.Add(gc.GridList);
                }
                if (gc.GridEdit.DisplayLayout != null)
                {
                    editGrids.Add(gc.GridEdit);
                }
            }

			LayoutProfile.ApplyLayoutToGrids(this, listGrids, editGrids, CurrentTemplate.Id());
		}
        
		/// <summary>
		/// Holds LayoutInProgress on the model while the profile is applied. In order, it applies
		/// form settings, then grid settings, then re-docks the recorded controls and reapplies the
		/// recorded titles. It then closes the GEOOBJ grid pane and decides the work order pane
		/// visibility.
		/// </summary>
		public virtual void SetProfile(string name)
		{
			// Returns before LayoutInProgress is set, so the model flag stays untouched when there
			// is no dock manager.
			if(DockManager == null) return;
			
			if (Model != null)
			{
				Model.LayoutInProgress = true;
			}

			LayoutProfile.ApplySettingsToForm(this, DockManager);
			ApplySettingsToGrids();

			// Each entry maps a control to its tab host and its hidden flag. A host that has no
			// pane after the profile load is docked at the bottom and floated.
			// DockManagerDockControl then adds the control as a tab beside it.
			foreach (var item in m_DockControls)
			{
				var pane = DockManager.PaneFromControl(item.Value.Key);
				if (pane == null)
				{
					//This Control does not have a pane, it is probably new! We do NOT have add controls to the list, because newly created ones are always new ones? Let us see!
					DockManager.DockControls(new Control[] { item.Value.Key }, DockedLocation.DockedBottom, ChildPaneStyle.TabGroup).Float();
				}
                //init layout again after possible add element
                DockManagerDockControl(item.Key, item.Value.Key, item.Value.Value);
			}

		    // Puts the stored titles back on the panes after the profile layout has been applied.
		    foreach(KeyValuePair<Control, string> item in m_dockWindowTitles)
		    {
		        SetDockWindowTitle(item.Key, item.Value);
		    }

		    GridContainer secobsGrid;
			// When the form has a GEOOBJ grid, its pane is closed and the grid hidden on every
			// profile load.
			if (m_GridContainers.TryGetValue(typeof(GEOOBJ), out secobsGrid))
			{
				m_DockManager.PaneFromControl(secobsGrid).Close();
				secobsGrid.Visible = false;
			}

			// Keeps a pane whose control name contains "WORKORDER" (in any case) open only if the
			// main form's current-job work order is enabled and the profile left the pane visible.
			// Otherwise the pane is closed. The pipe network shows its general section only when
			// no work order pane stays visible.
			var workOrderIsCurrentJob = Super.TheMainForm.WorkOrderCurrentJob.Enabled;
			bool workOrderContainerIsVisible = false;
			foreach (var control in m_DockControls.Keys)
			{
				if (control.Name.ToUpperInvariant().Contains("WORKORDER")) //WORKORDERS
				{
					var pane = m_DockManager.PaneFromControl(control);
					if (pane != null)
					{
						if (workOrderIsCurrentJob && pane.IsVisible)
						{
							pane.Show();
							workOrderContainerIsVisible = true;
						}
						else
						{
							pane.Close();
						}
					}
				}
			}
            if (m_visualPipeNetwork != null)
			    m_visualPipeNetwork.ShowSectionGeneral(!workOrderContainerIsVisible);

			if (Model != null)
			{
				Model.LayoutInProgress = false;
			}
		}


		/// <summary>
		/// Records the control with its host and hidden flag the first time only; later calls do
		/// not change the record. If the control has no pane yet and the host has one, a new pane
		/// is created, registered with the manager and added to the host's group. If the host has
		/// no pane, nothing is docked, but the record stays, so SetProfile tries again.
		/// </summary>
		public void DockManagerDockControl(Control ctrl, Control asTabInCtrl, bool addHidden = false)
		{
			bool bAdd = true;
			if (!m_DockControls.ContainsKey(ctrl))
			{
				m_DockControls.Add(ctrl, new KeyValuePair<Control, bool>(asTabInCtrl, addHidden));
			}
				
			
			foreach (DockableControlPane cp in m_DockManager.ControlPanes)
			{
				if (cp.Control.Equals(ctrl))
				{
					bAdd = false;
					break;
				}
			}
			if (bAdd)
			{
				foreach (DockableControlPane controlPane in m_DockManager.ControlPanes)
				{
					if (controlPane.Control.Equals(asTabInCtrl))
					{
						DockableControlPane DockablePane1 = new DockableControlPane(ctrl);
						m_DockManager.ControlPanes.Add(DockablePane1);

						((DockableGroupPane)controlPane.DockAreaPane).Panes.Add(DockablePane1);
						// A visible addition turns the host's group into tabs. A hidden addition
						// leaves the group style as it was.
						if (!addHidden) ((DockableGroupPane)controlPane.DockAreaPane).ChildPaneStyle = ChildPaneStyle.TabGroup;

						if (addHidden)
						{
							//ctrl.Hide does not work, as parent (which is control dock) would then always get shown with all possible controls in tabs
							DockablePane1.Close();
						}

						break;
					}
				}
			}
		}


		/// <summary>
		/// The project is used by SelectObject for lookups by key and by CurrentMainObjectJobPosIds
		/// for its query. The subfolder name goes into the OSD project bar text.
		/// </summary>
		public void SetWCProject(WCProject wcProject, string subFolderNameForPictureAndVideo)
		{
			m_WCProject = wcProject;
			m_SubFolderNameForPictureAndVideo = subFolderNameForPictureAndVideo;
		}

		// CAUTION! templating should not be done on OLC content list > make sure template deals correctly with ChangeTemplate on the OLC list kept in memory and with updateing titles of the various contents
		// possibly nodes should be templated by nodobs, but is not a main content anyway
        public void ReApplyTemplate()
        {
            this.Enabled = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            foreach (KeyValuePair<Type, GridContainer> item in m_GridContainers)
            {
                item.Value.ChangeTemplate(CurrentTemplate, true);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            this.Enabled = true;
        }

		/// <summary>
		/// Selects the given section object (section, inspection or observation).
		/// </summary>
		/// <param name="obj">The object to select.</param>
		/// <param name="grid">The grid.</param>
		/// <param name="waitForActivation">Whether to wait for activation.</param>
		private bool SelectObject_SectionPart(EntityObject obj, GridContainer grid = null, bool waitForActivation = false)
		{
			bool IsSetCurrent = false;
			var objType = obj.GetType();

			if (objType.Equals(typeof (SECOBSMM)))
			{
				obj = ((SECOBSMM)obj).SECOBS;
				objType = typeof (SECOBS);
			}
			if (objType.Equals(typeof (SECTION))) //called by observations if jumping back from ControlView()
			{
				var section = (SECTION)obj;
				TrySelectSection(section);
				return IsSetCurrent;
			}
			if (objType.Equals(typeof (SECINSP)))
			{
				var sectionInspection = (SECINSP)obj;
				TrySelectSection(sectionInspection.SECTION,inspId:sectionInspection.INS_PK);
				return IsSetCurrent;
			}
			if (objType.Equals(typeof (SECOBS)))
			{
				var observation = (SECOBS)obj;
				TrySelectSection(observation.SECINSP.SECTION,inspId:observation.OBS_Inspection_FK,obsId:observation.OBS_PK);
				return IsSetCurrent;
			}

			return IsSetCurrent;
		}
		/// <summary>
		/// Unwraps NODOBSMM to its NODOBS. NODE, NODINSP and NODOBS go to TrySelectNode. NODPART
		/// and NODENTRY set their key directly on the current project's NodeModel. Returns true for
		/// these five types and false for any other type.
		/// </summary>
		private bool SelectObject_NodePart(EntityObject obj, GridContainer grid = null, bool waitForActivation = false)
		{
			bool IsSetCurrent = false;
			var objType = obj.GetType();

			NODOBSMM observationMM = obj as NODOBSMM;
            if (observationMM != null)
			{
				obj = observationMM.NODOBS;
				objType = typeof(NODOBS);
			}

            // NODE, NODPART and NODENTRY are matched with "is", so subclasses also match. NODINSP
            // and NODOBS need the exact type.
            if (obj is NODE) // called by observations if jumping back from ControlView()
			{
				var node = (NODE)obj;
				TrySelectNode(node);
				IsSetCurrent = true;
			}
			else if (obj is NODPART)
			{
				((ProjectModel) TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).NodeModel.NodePartId = (obj as NODPART).NOP_PK;
				IsSetCurrent = true;
			}
			else if (obj is NODENTRY)
			{
				((ProjectModel) TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).NodeModel.NodeEntryId = (obj as NODENTRY).NOE_PK;
				IsSetCurrent = true;
			}
			else if (objType.Equals(typeof (NODINSP)))
			{
				var nodeInspection = (NODINSP)obj;
				TrySelectNode(nodeInspection.NODE,inspId:nodeInspection.INS_PK);
				IsSetCurrent = true;
			}
			else if (objType.Equals(typeof (NODOBS)))
			{
				var observation = (NODOBS)obj;
				TrySelectNode(observation.NODINSP.NODE,inspId:observation.OBS_Inspection_FK,obsId:observation.OBS_PK);
				IsSetCurrent = true;
			}

			return IsSetCurrent;
		}


		/// <summary>
		/// Acts only when Model implements ISectionObjectModel. A null inspection or observation id
		/// leaves the model's previous value in place.
		/// </summary>
		public void SetCurrentObjects(Guid mainObjectId, GuidNull inspectionId, GuidNull observationId)
		{
            var sectionObjectModel = Model as ISectionObjectModel;
            if (sectionObjectModel != null)
            {
                sectionObjectModel.SectionId = mainObjectId;
                if (inspectionId != null)
                {
                    sectionObjectModel.InspectionId = inspectionId.Value;
                }
                if (observationId != null)
                {
                    // A non-null observation id needs the model to implement
                    // IObservationObjectModel too; otherwise this cast throws
                    // InvalidCastException.
                    IObservationObjectModel observationObjectModel = (IObservationObjectModel)sectionObjectModel;
                    observationObjectModel.ObservationId = observationId ?? Guid.Empty;
                }
            }
		}

		//Selects a database record (with gompensating pagings if required, but only filting etc when not already there)
		public bool SelectObject(object obj, IGridContainer gridContainer = null, bool waitForActivation = false)
		{
			bool IsSetCurrent = false;
            if (obj == null)
            {
                return IsSetCurrent;
            }
			GridContainer grid = gridContainer as GridContainer;
			var _type = obj.GetType();
			if (_type.Equals(typeof(Guid)) || _type.Equals(typeof(GuidNull)))
			{
				if (grid != null)
				{
                    grid.SetCurrentRecord((Guid)obj);
					IsSetCurrent = true;
				}
				else
				{
					// With no grid, the found entity goes through SelectObject again with no
					// container, so it is routed by its own type.
					var item = m_WCProject.FindObjectByPk((Guid)obj);
					if (item != null)
						IsSetCurrent = SelectObject(item);
				}
			}
			else if (_type.Name.StartsWith("SEC") || _type.Name.StartsWith("Sec"))
			{
				IsSetCurrent = SelectObject_SectionPart((EntityObject)obj, grid, waitForActivation);
			}
			else if (_type.Name.StartsWith("NOD") || _type.Name.StartsWith("Node"))
			{
				IsSetCurrent = SelectObject_NodePart((EntityObject)obj, grid, waitForActivation);
			}

			else if (_type.Name.StartsWith("JOBPOS"))
			{
				// JOBPOSMM is unwrapped to its JOBPOS. Any other "JOBPOS…" type that is not a
				// JOBPOS becomes null and is skipped.
				JOBPOS jobpos = _type == typeof (JOBPOSMM) ? ((JOBPOSMM)obj).JOBPOS : obj as JOBPOS;
				if (jobpos != null)
				{
					// The out argument replaces any container passed in, so job positions are
					// always selected in this form's own JOBPOS grid.
					if (m_GridContainers.TryGetValue(typeof(JOBPOS),out grid))
					{
                        grid.SetCurrentRecord(jobpos.POS_PK);
						IsSetCurrent = true;
					}
				}
			}

			// For any non-null object, the form is activated even when nothing was selected.
			if (Super.TheMainForm.ActiveMdiChild != this)
			{
				Super.TheMainForm.OpenOrActivateMdiChild(this);
			}

			return IsSetCurrent;
		}




		/// <summary>
		/// Uses ToString() of the form as the exception source. The inner exception is attached
		/// only when one is given, and the text parameters and severity are set afterwards.
		/// </summary>
		private TORLATIX.Core.TORLATIXGeneralException GenerateError(string logFunctionName, string exceptionFunctionName, int number, string text,int severity, Exception Inner, params object[] TextParams)
		{
            string source = ToString();
            TORLATIX.Core.TORLATIXGeneralException e;
			if (Inner == null)
				e = TORLATIX.Core.ExceptionHandling.CreateException(source, exceptionFunctionName, number, text);
			else
                e = TORLATIX.Core.ExceptionHandling.CreateException(source, exceptionFunctionName, number, text, Inner);

			e.TextParams = TextParams;
			e.Severity = severity;

			return e;
		}
		/// <summary>
		/// Creates errors with number -1 and severity 0.
		/// </summary>
		protected TORLATIX.Core.TORLATIXGeneralException GenerateError(string exceptionFunctionName, string text, Exception Inner, params object[] TextParams)
		{
			int severity = 0;
			//Was 1, Warning, but Reports HAVE to do somthing with each error, and we just do not have enough error trapping etc, so it is perfectly OK if a report is done as it is! 
			//The report exception is then a Warning, since the report may then not be 100%, but all fields are done
            return GenerateError("GenerateError",exceptionFunctionName, -1, text, severity, Inner, TextParams);
		}

		/// <summary>
		/// Returns without output if there is no OSD panel, no COMM server on it, or no user
		/// database. Otherwise it builds the project bar text from the overlay settings, the
		/// current main object and inspection, and the optional material, shape and dimension
		/// overrides. It draws that text in the ProjectBar mask at position 0,0.
		/// </summary>
		public void UpdateProjectBarOsd(string secMaterialChange = null, string secShapeChange = null, string secDimChange = null)
		{
			if (Super.CurrentOSDPanel == null || Super.CurrentOSDPanel.COMMServer == null || TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase == null)
			{
				return;
			}
            var builder = new OsdTextBuilder(CurrentOsdOverlaySettingFile);
			var text = builder.GetProjectBarText(m_SubFolderNameForPictureAndVideo, CurrentMainObject, CurrentInspection, secMaterialChange, secShapeChange, secDimChange);
			Super.CurrentOSDPanel.COMMServer.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.isDrawText_VX, (int)ValvaRiaCOMM.MaskTypes.ProjectBar, 0, 0, text);
		}


		/// <summary>
		/// Sends the observation mask text through Super.ValvaRiaCOMM. Any exception is logged
		/// under ProjectView and not rethrown, so an OSD failure does not interrupt the caller.
		/// </summary>
		protected void UpdateObservationOsd()
		{
			try
			{
				var osd = Super.ValvaRiaCOMM; 
                if (osd == null) return;
                //OSD and no vcr -> software OSD selected and VCR not yet adjusted 
                if (osd.vcr != null && osd.vcr.DeviceName == "----" && Super.OSDInUseIsSoftwareOSD()) return; 
                
                string textOsd = OSD_GetDBData(ValvaRiaCOMM.MaskTypes.Observation);
                osd.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.isDrawText_VX, (int)ValvaRiaCOMM.MaskTypes.Observation, 0, 0, textOsd);
			}
			catch (Exception ex)
			{
				Logger.Get<FormBase>(VXComponent.ProjectView).Exception(ex);
			}
		}

		/// <summary>
		/// Returns the ids of every object listed in the container's list grid.
		/// </summary>
		public IEnumerable<Guid> GetObjectIds(GridContainer gridContainer)
		{
			return gridContainer.AllListObjectIds();
		}

        public PanelForDocuments PanelForDocuments { get; set; }
        /// <summary>
        /// Does nothing when no documents panel is set.
        /// </summary>
        public void SetJobDocuemntsTitle(string title)
        {
            if (PanelForDocuments != null)
            {
                PanelForDocuments.SetJobPanelTitle(title);
            }
        }
        /// <summary>
        /// Unlike the other document methods, this one needs PanelForDocuments to be set; with null
        /// it throws NullReferenceException.
        /// </summary>
        public void AddJobDocument(Guid jobId, string file, string type)
        {
            this.PanelForDocuments.AddJobDocument(jobId,file,type);
        }
        protected void LoadDocumentsForJob(Guid jobId)
        {
            if (PanelForDocuments != null)
            {
                PanelForDocuments.UpdateJob(jobId);
            }
        }

        /// <summary>
        /// Base defaults for forms without a filter or multi-selection; derived forms override
        /// them.
        /// </summary>
        public virtual bool IsMainGridFiltered()
        {
            return false;
        }
        public virtual bool IsMultiSelectActive()
        {
            return false;
        }
        /// <summary>
        /// The base returns null. The HashSet constructor in CurrentMainObjectJobPosIds throws
        /// ArgumentNullException on null, so its fallback path needs an override that returns a
        /// sequence.
        /// </summary>
        public virtual IEnumerable<Guid> CurrentMainObjectIds()
        {
            return null;
        }

        /// <summary>
        /// Takes job position ids from the active filter query when the filter touches JOBPOS.
        /// Otherwise it matches non-deleted positions to the current main object ids. For example,
        /// with main ids {A} and rows (A,p1), (B,p2), (A,p3), it yields p1 and p3. An object with
        /// several positions gives several ids.
        /// </summary>
        public IEnumerable<Guid> CurrentMainObjectJobPosIds()
        {
            // VxFilter query version
            if (VxFilter.IsFilterActive)
            {
                // When the active filter tab has a condition on JOBPOS or the WP_Key column, the
                // ids come from the filter query on JOBPOS (its work process key conditions
                // included, as the work item grouping queries them).
                if (VxFilter.ActiveTabQuery.Conditions.Any(t => t.TableName == "JOBPOS" || t.Column == "WP_Key"))
                {
                    return VxFilter.PrepareQuery<JOBPOS>("JOBPOS", VxFilter.ActiveTabQuery).ExecuteKeyQuery();
                }
            }

            // 3.2.0.60 requires POS_Object_REF not to be null (at least for section model)
            var objIds = new HashSet<Guid>(CurrentMainObjectIds());

            // Only the object reference and position key are selected, and rows without an object
            // reference are dropped in the query itself.
            var qry = from t in m_WCProject.UserDatabase.Entity.JOBPOS
                      where
                          t.POS_Deleted == null && t.POS_Object_REF != null
                      select new
                                 {
                                     OBJ_PK = (Guid) t.POS_Object_REF,
                                     POS_PK = t.POS_PK
                                 };

            // ToArray loads the rows into memory, so the HashSet lookup runs client side and not
            // in the database query.
            return from t in qry.ToArray()
                   where objIds.Contains(t.OBJ_PK)
                   select t.POS_PK;
        }

        internal void AddObservation()
        {
            observationsControl.NewObservation();
        }

        internal void DeleteObservation(Guid obsId)
        {
            observationsControl.DeleteObservations(new List<Guid> { obsId });
        }

        /// <summary>
        /// Captures the section, inspection and observation ids and the lateral flag before the
        /// page refresh. The continuation runs on the UI synchronization context. A false result
        /// either restores or resets the ids and then reselects the section row. A true result
        /// refreshes the pipe view on the returned page and reselects the section.
        /// </summary>
        internal void RefreshWithUpdatedFilter(SectionModel Model, SectionsControl sectionsControl, VisualPipe visualPipeNetwork, PanelForDocuments panelForDocuments, bool validateChangedObject)
        {
            Guid currentSectionId = Model.SectionId;
            bool isLateral = Model.IsLateral;
            Guid currentSecinspId = Model.InspectionId;
            Guid currentSecobsId = Model.ObservationId;

            // The page number is assigned when the call returns and is read later by the
            // continuation's ForceRefresh call.
            Model.RefreshPageWithCurrentSection(sectionsControl.MultiSelectionGridCache, out int pageNumber).ContinueWith(_ =>
                {
                    if (!_.Result)
                    {
                        if (currentSectionId != Model.SectionId)
                        {
                            // For a lateral, the captured section, inspection and observation are
                            // restored. Otherwise the new section is kept and its inspection and
                            // observation are cleared.
                            if (isLateral)
                            {
                                Model.SectionId = currentSectionId;
                                Model.InspectionId = currentSecinspId;
                                Model.ObservationId = currentSecobsId;
                            }
                            else
                            {
                                Model.SectionId = Model.SectionId;
                                Model.InspectionId = Guid.Empty;
                                Model.ObservationId = Guid.Empty;
                            }
                            // value has been changed by filter update
                            // we have assign inspection to new section which and move to it
                            sectionsControl.TrySelectRowWithId(Model.SectionId);
                        }
                        else
                        {
                            // With the section unchanged, only an inspection change triggers the
                            // restore-or-clear step and the row reselection.
                            if (currentSecinspId != Model.InspectionId)
                            {         
                                if (isLateral)
                                {
                                    Model.InspectionId = currentSecinspId;
                                    Model.ObservationId = currentSecobsId;
                                }
                                else
                                {
                                    Model.InspectionId = Guid.Empty;
                                    Model.ObservationId = Guid.Empty;
                                }
                                sectionsControl.TrySelectRowWithId(Model.SectionId);
                            }
                        }
                        return;
                    }
                    visualPipeNetwork.ForceRefresh(Model.SectionId, () =>
                    {
                        panelForDocuments.InitJobs(Model.SectionId);
                        // FirstOrDefault gives null for an unknown section id. SelectObject(null)
                        // then returns false without activating the form.
                        EntityObject sectionObject = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.SECTION.FirstOrDefault(s => s.OBJ_PK == Model.SectionId));

                        var panelRight = this.CurrentValidationPanel;

                        //give a chance for other events that also afffect SelectObject 
                        Task.Factory.StartNew(() => this.Invoke(new Action(() => this.SelectObject(sectionObject, null, false))));

                        // An open validation panel validates again, so the changed object's results show.
                        if (validateChangedObject && panelRight != null && panelRight.Created)
                            panelRight.RunValidation(true);

                    }, () =>
                    {
                        sectionsControl.TrySelectRowWithId(Model.SectionId);
                    }, false, pageNumber); //selectRowAfterwards=false, so we can change the inspection if currently not any is selected
                }, TaskScheduler.FromCurrentSynchronizationContext()); //This is needed, as during inport photos, we it the db from photo data, and we then get a legal error for transactions with async querys on the same context (u)
		}

		/// <summary>
		/// True only when the current license reports the 3D measurement module as Valid.
		/// </summary>
		protected bool Is3DMeasurementLicenseValid
		{
			get { return TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.Measurement3D).Value == Net.Enums.LicResult.Valid; }
		}
	}
}
