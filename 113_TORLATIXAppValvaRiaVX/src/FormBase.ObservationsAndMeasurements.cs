/*
 * Handles the observation and measurement side of a project form: reacting to observation-window
 * events, keeping the on-screen display (OSD) panel's callbacks attached to one form at a time,
 * following a video distance to the nearest observation and work-order position, and starting or
 * stopping inclination and temperature measurements. Panel requests come in through
 * OSD_PanelCallsApp and OSD_PanelRequestsAppData, which ActivateOSDPanel subscribes after
 * DeactivateOSDPanel has detached the other project forms. Most handlers act only while this form
 * is the active one. Running measurements are held in the _inclinationMeasurement and
 * _temperatureMeasurement fields, with matching started flags.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Monitoring.DewesoftData;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.MiraRio;
using TORLATIX.MiraRio.UI;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using TallaDorMainForm = TORLATIX.ValvaRia.TallaDor.UI.MainForm;
namespace TORLATIX.App.ValvaRia.VX
{
    public abstract partial class FormBase : Form, IFormBase
    {
        /// <summary>
        /// True when the section's type and the model's lateral flag disagree. For example,
        /// OBJ_Type "LAT" with IsLateral false gives true, and any other type with IsLateral true
        /// also gives true.
        /// </summary>
        private static bool SectionLateralTabSwitchRequired(SECTION section, ISectionObjectModel sectionModel)
            => (section.OBJ_Type == "LAT" && !sectionModel.IsLateral)
                || (section.OBJ_Type != "LAT" && sectionModel.IsLateral);
        /// <summary>
        /// Strips disallowed filename characters from the sewer object's key, then appends a space
        /// and a new GUID, so repeated recordings of one object get distinct names. Without a sewer
        /// main object the name is just the GUID.
        /// </summary>
        private string GetNewVideoFilename()
        {
            var mainSewerObject = this.CurrentMainObject as IMainSewerObject;
            if (mainSewerObject != null)
                return $"{Super.StripUnallowedFilenameChars(mainSewerObject.OBJ_Key)} {Guid.NewGuid()}";
            else
                return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Compares this form with ActiveForm by reference, so handlers shared by several open
        /// forms act only in the active one.
        /// </summary>
        private bool IsActive()
            => ActiveForm == this;

        /// <summary>
        /// The project bar OSD is updated before the refresh, and only for observations that pass
        /// DoUpdateProjectBarOnNewObservation. When the ObsSaveOSDFirst setting is on, the refresh
        /// skips its own OSD update.
        /// </summary>
        private void OnObservationCreated(object sender, IObservation observation)
        {
            if (!this.IsActive())
                return;

            if (DoUpdateProjectBarOnNewObservation(observation))
            {
                UpdateProjectBarOsd(observation.OBS_MaterialChange, observation.OBS_ShapeChange, observation.OBS_DimChange);
            }
            this.RefreshObservation(observation, !UISettings.Current.GeneralSettings_ObsSaveOSDFirst);
        }

        /// <summary>
        /// Only successful edits trigger a refresh. The OSD update follows the same ObsSaveOSDFirst
        /// rule as for new observations.
        /// </summary>
        private void ObservationEdited(object sender, ObservationEditedArgs args)
        {
            if (args.EditResult.Type == ObservationResultType.Success)
                this.RefreshObservation(args.Observation, !UISettings.Current.GeneralSettings_ObsSaveOSDFirst);
        }

        /// <summary>
        /// While the observation window is open, the panel's GetDBData callback is detached from
        /// this form. OnObservationWindowClosed reattaches it.
        /// </summary>
        private void OnObservationWindowOpening(object sender, EventArgs e)
        {
            if (!this.IsActive())
                return;

            EnsureOsdGetDbDataIsUnregistered();
        }

        private void OnObservationWindowClosed(object sender, EventArgs e)
        {
            if (!this.IsActive())
                return;

            if (this.m_OSDPanel == null)
                return;

            // Removing before adding keeps a handler that is still attached from being registered
            // a second time. Removing a delegate that is not subscribed does nothing in C#.
            this.m_OSDPanel.GetDBData -= new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData);
            this.m_OSDPanel.GetDBData += new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData);
        }

        private void EnsureOsdGetDbDataIsUnregistered()
        {
            if (this.m_OSDPanel == null)
                return;

            this.m_OSDPanel.GetDBData -= new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData);
            this.m_OSDPanel.GetDBData -= new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData); //just to be save
        }

        /// <summary>
        /// Both conditions must hold: the project country is "DK", and at least one of the
        /// material, shape or dimension change fields is non-empty.
        /// </summary>
        private bool DoUpdateProjectBarOnNewObservation(IObservation observation)
        {

            if (WCProject.CurrentProject.ThisProject.PRJ_Country != "DK")
                return false;

            if (string.IsNullOrEmpty(observation.OBS_MaterialChange) &&
                string.IsNullOrEmpty(observation.OBS_ShapeChange) &&
                string.IsNullOrEmpty(observation.OBS_DimChange))
                return false;

            return true;
        }

        /// <summary>
        /// Auto-scoring runs on the parent inspection every time. The OSD is updated only for sewer
        /// main objects, with the COMM layer present and extraTest true.
        /// </summary>
        public void RefreshObservation(IObservation theObservation, bool extraTest = true)
        {
            DoAutoScoring(theObservation.ParentInspection);
            if (this.CurrentMainObject is IMainSewerObject && Super.ValvaRiaCOMM != null && extraTest)
                UpdateObservationOsd();
        }

        /// <summary>
        /// A null catalog gives false. Checking ContainsKey before indexing avoids a
        /// KeyNotFoundException for flags the catalog has no entry for. At least one op code under
        /// either the inspection-end or the abandoned flag gives true.
        /// </summary>
        protected bool CatalogHasInspectionEndCodeFlags()
        {
            return this.CurrentCatalog != null &&
                ((CurrentCatalog.OpCodesPerCodeTypeFlag.ContainsKey(CodeTypeFlag.InspectionEndType) &&
                    CurrentCatalog.OpCodesPerCodeTypeFlag[CodeTypeFlag.InspectionEndType].Count > 0) ||
                (CurrentCatalog.OpCodesPerCodeTypeFlag.ContainsKey(CodeTypeFlag.AbandonedType) &&
                    CurrentCatalog.OpCodesPerCodeTypeFlag[CodeTypeFlag.AbandonedType].Count > 0));
        }

        /// <summary>
        /// This runs in the database. It matches deleted-free lateral observations (intruding pipe
        /// or connection codes) that no lateral is assigned to yet.
        /// </summary>
        public bool InspectionHasMissingLaterals(SECINSP insp) => WCProject.CurrentProject.UserDatabase.ExecuteFunc<bool>(context => context.SECOBS.Any(o =>
                            o.OBS_Deleted == null
                            && o.OBS_Inspection_FK == insp.INS_PK
                            && o.OBS_LateralSection_REF == null
                            && (o.OBS_CodeTypeFlags & (long)(CodeTypeFlag.IntrudingPipeType | CodeTypeFlag.ConnectionType)) != 0));

        /// <summary>
        /// Deleted observations are skipped. Any remaining observation whose flags include the
        /// inspection-start bit gives true.
        /// </summary>
        public bool InspectionHasStartCodeTypeFlag(IEnumerable<IObservation> observations)
            => observations.Any(obs => obs.OBS_Deleted == null && CoreLib.BitMaskTest(obs.OBS_CodeTypeFlags, (long)CodeTypeFlag.InspectionStartType));

        /// <summary>
        /// Works like the start-code check, but either the inspection-end bit or the abandoned bit
        /// is enough.
        /// </summary>
        public bool InspectionHasTerminationCodeTypeFlag(IEnumerable<IObservation> observations)
            => observations.Any(item => item.OBS_Deleted == null && (CoreLib.BitMaskTest(item.OBS_CodeTypeFlags, (long)CodeTypeFlag.InspectionEndType) ||
                    CoreLib.BitMaskTest(item.OBS_CodeTypeFlags, (long)CodeTypeFlag.AbandonedType)));

        /// <summary>
        /// Chooses SECOBS or NODOBS by the inspection's runtime type, and ToList loads the rows
        /// inside ExecuteFunc before they are returned. Any other inspection type yields an empty
        /// collection and no query.
        /// </summary>
        private IEnumerable<IObservation> GetInspectionObservations(IObjectInspection insp)
        {
            if (insp is SECINSP)
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECOBS
                    .Where(x => x.OBS_Deleted == null && x.OBS_Inspection_FK == insp.INS_PK)
                    .ToList());
            else if (insp is NODINSP)
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODOBS
                    .Where(x => x.OBS_Deleted == null && x.OBS_Inspection_FK == insp.INS_PK)
                    .ToList());
            else
                return [];
        }

        /// <summary>
        /// Returns early when another MDI child is active or the model is not a pipe. A null model
        /// counts as not a pipe through the ?? false.
        /// </summary>
        protected void DistanceChanged(double distance)
        {
            var objectModel = (IObservationObjectModel)Model;
            if (DifferentFormActive() || !(objectModel?.IsPipe ?? false))
                return;

            // TallaDor is told the distance even when no observation is selected.
            TallaDorMainForm.DistanceChanged(objectModel!.BaseObjectId, (float)distance);

            // With no observation selected, only TallaDor hears about the distance; the job
            // position and observation selection stay as they are.
            if (objectModel.ObservationId == Guid.Empty)
                return;

            this.SelectNearestJobpos((decimal)distance);

            // A linear scan keeps the observation closest to the distance, and on ties the earlier
            // one wins. Example: observations at 2.0 and 5.5 with distance 4.0 give differences
            // 2.0 and 1.5, so the one at 5.5 is chosen.
            SECOBS? nearestObs = null;
            double nearestDiff = double.MaxValue;
            var aux = objectModel.Observations
                .Select<ObservationRowModel, SECOBS?>(rowModel => rowModel.DataObject as SECOBS);
            foreach (var obs in aux)
            {
                double dist, diff;
                // Observations without a recorded distance take no part in the search.
                if (obs!.OBS_Distance == null)
                    continue;
                dist = (float)obs.OBS_Distance!;
                diff = Math.Abs(dist - distance);
                if (diff < nearestDiff)
                {
                    nearestDiff = diff;
                    nearestObs = obs;
                }
            }

            // If no observation has a distance, the selection and video position are left
            // unchanged.
            if (nearestObs == null)
                return;

            // The search above used the raw value. Clamping here only affects the distance sent in
            // the MQ message, so a distance of -0.3 is sent as 0.
            if (distance < 0)
                distance = 0;

            // Nothing happens when the nearest observation is already selected. Otherwise the
            // video seeks to the observation's time counter, the model selection changes, and the
            // change is published for the project.
            if (objectModel.ObservationId != nearestObs.OBS_PK)
            {
                ProgressNotificationReceiver.Main.ResetAnimation();
                Super.MainVideoContainer.SetPlaybackTimePosition(nearestObs.OBS_TimeCtr, true);
                objectModel.ObservationId = nearestObs.OBS_PK;
                MQHandler.GetInstance().ObservationChanged(m_WCProject!.ThisProject.PRJ_PK.ToString(), nearestObs.OBS_PK, (float)distance);
            }
        }

        private bool DifferentFormActive() => Super.TheMainForm.ActiveMdiChild != this;

        /// <summary>
        /// Does nothing unless the work-order positions panel exists, is visible and has at least
        /// one position.
        /// </summary>
        private void SelectNearestJobpos(decimal distance)
        {
            if (m_PanelForWorkOrderPositions is null
                || m_PanelForWorkOrderPositions.Visible is false
                || m_PanelForWorkOrderPositions.CurrentObjectPositions is null
                || m_PanelForWorkOrderPositions.CurrentObjectPositions.Length == 0)
                return;

            // Positions without a distance are ignored. OrderBy is stable, so on equal absolute
            // differences the first listed position is chosen.
            var nearestJobpos = m_PanelForWorkOrderPositions.CurrentObjectPositions
                    .Where(t => t.POS_Distance.HasValue)
                    .OrderBy(t => Math.Abs(t.POS_Distance!.Value - distance)).FirstOrDefault();

            if (nearestJobpos is null)
                return;

            // The grid is only moved when its current record is not a JOBPOS or is a different
            // one, which avoids reselecting the same row.
            if (m_PanelForWorkOrderPositions.GridContainer.CurrentObject is not JOBPOS currentJobpos
                || currentJobpos.POS_PK != nearestJobpos.POS_PK)
            {
                m_PanelForWorkOrderPositions.GridContainer.SetCurrentRecord(nearestJobpos.POS_PK, false);
            }
        }

        /// <summary>
        /// Acts only while this form is active and has a model.
        /// </summary>
        private void OpenWorkOrderMethodSelectionDialog(SECOBS? selectedObs)
        {
            if (this.Model == null || ActiveForm != this)
                return;

            var objectModel = (IObservationObjectModel)this.Model;
            SECOBS? foundObs = null;

            // When the passed observation is not the one currently selected, the entity is taken
            // from the model's matching row instead.
            if (selectedObs!.OBS_PK != objectModel.ObservationId)
            {
                foundObs = (SECOBS?)objectModel.Observations.FirstOrDefault(rowModel => rowModel.Id == selectedObs.OBS_PK)!.DataObject;
            }
            else
            {
                foundObs = selectedObs;
            }

            // The dialog is shown only when the method-selection setting is on and a planning
            // panel exists. Cancelling it creates nothing.
            if (UISettings.Current.GeneralSettings_ObsEnableWOMMethodSelection && m_PanelForWorkOrderPlanning != null)
            {
                var dlg = new WorkOrderMethodTreeSelectionDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities context) =>
                    {
                        // A detached entity is attached to this context so that it is tracked in
                        // the same unit of work as the new method.
                        if (foundObs.EntityState == EntityState.Detached)
                            context.Attach(foundObs);

                        // The new section-position method is linked back to the observation
                        // through its key and op code before the changes are saved.
                        var newMethod = m_PanelForWorkOrderPlanning.New(dlg.SelectedPk, -1, -1, WOMMethods.WOMMethodType.SectionPosition, false, WOMMethods.ToJobPosObservationData(foundObs));
                        newMethod.POS_Defect_REF = foundObs.OBS_PK;
                        newMethod.POS_DefectCode = foundObs.OBS_OpCode;
                        context.SaveChanges(false);

                    });
                }
            }
        }

        /// <summary>
        /// Returns the first container, in the enumeration order of m_GridContainers, whose key
        /// type equals any of the given types. Returns null when none matches.
        /// </summary>
        private GridContainer? GetGridContainerOfType(params Type[] types)
        {
            foreach (var gridContainer in this.m_GridContainers!)
            {
                foreach (var type in types)
                {
                    if (gridContainer.Key.Equals(type))
                        return gridContainer.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Section forms and node forms register their main grid under SECTION or NODE, so one
        /// lookup serves both.
        /// </summary>
        public GridContainer? GetMainObjectGridContainer() => GetGridContainerOfType(typeof(SECTION), typeof(NODE));
        private GridContainer? GetInspectionGridContainer() => GetGridContainerOfType(typeof(SECINSP), typeof(NODINSP));

        public string? CurrentTemplateName => CurrentTemplate?.Name;

        /// <summary>
        /// Hides the control panel of the active form and shows the photo/video player.
        /// </summary>
        public void ActivatePhotoVideoPanel()
        {
            if (m_PhotoVideoPanel == null)
                return;

            // Always Reset the video control so playback/recording
            // can be resumed where it was left off.
            if (Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.PlaybackVideo
                || Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.FotoBrowse
                || Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.SingleFoto)
            {
                Super.MainVideoContainer.Reset();
            }

            // Moves the shared main video container into this form's photo/video panel.
            Super.ChangeMainVideoContainerLocation(m_PhotoVideoPanel, false);

            //autostart live video
            if (UISettings.Current.LiveVideo_Autostart && !LiveVideoAutostartProceeded)
            {
                Super.MainVideoContainer.ShowLiveVideo();
                // The flag keeps autostart from running again on later activations while it stays
                // set.
                LiveVideoAutostartProceeded = true;
            }

            // Recording is only enabled when a base object is selected, that is, when its id is
            // not Guid.Empty.
            if (this.Model.BaseObjectId == Guid.Empty)
                Super.MainVideoContainer.DisableVideoRecording();
            else
                Super.MainVideoContainer.EnableVideoRecording();
        }

        /// <summary>
        /// A no-op in the base class that derived forms can override.
        /// </summary>
        protected virtual void Activate3DMeasurementPanel()
        {
            // default behaviour
        }

        /// <summary>
        /// Removing a handler that is not attached is a no-op, so this can be called repeatedly and
        /// on forms whose panel was never wired.
        /// </summary>
        public void DeactivateOSDPanel()
        {
            if (this.m_OSDPanel != null)
            {
                this.m_OSDPanel.GetDBData -= new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData);
                this.m_OSDPanel.GetDBData -= new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData);
                this.m_OSDPanel.PanelCallsApp -= new ctlOSDPanel.PanelCallsAppEvent(this.OSD_PanelCallsApp);
                this.m_OSDPanel.PanelRequestsAppData -= new ctlOSDPanel.PanelRequestsAppDataEvent(this.OSD_PanelRequestsAppData);
            }
        }

        /// <summary>
        /// Detaches the panel callbacks of every project form that exists, so panel requests reach
        /// only the form that activates last.
        /// </summary>
        public void ActivateOSDPanel()
        {
            if (this.m_WCProject!.SectionForm != null)
                ((FormBase)m_WCProject!.SectionForm).DeactivateOSDPanel();
            if (this.m_WCProject!.LSForm != null)
                ((FormBase)m_WCProject!.LSForm).DeactivateOSDPanel();
            if (this.m_WCProject!.NodeForm != null)
                ((FormBase)m_WCProject!.NodeForm).DeactivateOSDPanel();
            if (this.m_WCProject!.MetaForm != null)
                ((FormBase)m_WCProject!.MetaForm).DeactivateOSDPanel();
            if (this.m_WCProject!.ProjectForm != null)
                ((FormBase)m_WCProject!.ProjectForm).DeactivateOSDPanel();
            if (this.m_OSDContainer != null && Super.ValvaRiaCOMM != null)
            {
                // The container keeps only this panel. An existing panel instance is reused rather
                // than recreated, unless it runs on a device layer since replaced.
                this.m_OSDContainer.Controls.Clear();
                if (this.m_OSDPanel == null || this.m_OSDPanel.COMMServer != Super.ValvaRiaCOMM)
                    this.m_OSDPanel = new ctlOSDPanel(Super.ValvaRiaCOMM);
                this.m_OSDContainer.Controls.Add((Control)this.m_OSDPanel);
                this.m_OSDPanel.Dock = DockStyle.Fill;
                this.m_OSDPanel.Visible = true;
                this.m_OSDContainer.Refresh();
                // Publishing the panel here is what lets OSD_EnterFocus recognise it as the
                // current one.
                Super.CurrentOSDPanel = this.m_OSDPanel;
            }
            // Handlers are attached whenever a panel exists, even when the container or COMM was
            // missing above.
            if (this.m_OSDPanel != null)
            {
                this.m_OSDPanel.GetDBData += new ctlOSDPanel.GetDBDataEvent(this.OSD_GetDBData);
                this.m_OSDPanel.PanelCallsApp += new ctlOSDPanel.PanelCallsAppEvent(this.OSD_PanelCallsApp);
                this.m_OSDPanel.PanelRequestsAppData += new ctlOSDPanel.PanelRequestsAppDataEvent(this.OSD_PanelRequestsAppData);
            }
        }

        /// <summary>
        /// Only the object-diameter request is answered; every other request type returns null.
        /// </summary>
        private object OSD_PanelRequestsAppData(
            ValvaRiaCOMM.PanelDataRequests type)
        {
            if (type != ValvaRiaCOMM.PanelDataRequests.GetObjectDiameter)
                return (object)null;
            // The diameter comes from ActiveForm's main object, not necessarily this form's. It is
            // taken from OBJ_Size1 of a SECTION or NODE.
            EntityObject currentMainObject = ActiveForm!.CurrentMainObject;
            object obj = (object)null;
            if (currentMainObject is SECTION section)
                obj = (object)section.OBJ_Size1;
            if (currentMainObject is NODE node)
                obj = (object)node.OBJ_Size1;
            if (obj != null)
            {
                double asDiameter = Convert.ToDouble(obj);
                // In "ft" projects the size is multiplied by 25.4, so a size of 12 is returned as
                // 304.8.
                if (WCProject.CurrentProject.ProjectUnit() == "ft")
                    asDiameter *= 25.4;
                return (object)asDiameter;
            }
            // A missing size or an unsupported main object shows a warning and returns null to the
            // panel.
            int num = (int)VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OSD_PanelRequestsAppData_DiameterInvalid", "The diameter of the inspected object is inavlid"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return (object)null;
        }

        /// <summary>
        /// Two-point laser calls are handed to TwoPointLaser. Everything else goes through the
        /// switch, and unlisted types return RC_ok unchanged.
        /// </summary>
        private global::ValvaRia.VideoInterfaces.ReturnCodes OSD_PanelCallsApp(ValvaRiaCOMM.PanelFunctions type, object? o1, object? o2)
        {
            if (type == ValvaRiaCOMM.PanelFunctions.TwoPointLaser_PointA || type == ValvaRiaCOMM.PanelFunctions.TwoPointLaser_PointB)
                return TwoPointLaser.OnOSDPanelCallsApp(type, o1, o2);

            global::ValvaRia.VideoInterfaces.ReturnCodes returnCode = global::ValvaRia.VideoInterfaces.ReturnCodes.RC_ok;
            switch (type)
            {
                case ValvaRiaCOMM.PanelFunctions.InclinationFWD:
                case ValvaRiaCOMM.PanelFunctions.InclinationREV:
                    returnCode = this.StartInclinationMeasurement(type);
                    // UI elements are disabled only when the measurement actually started, and
                    // EnableUiElements restores them on stop or interruption.
                    if (returnCode == global::ValvaRia.VideoInterfaces.ReturnCodes.RC_ok)
                        this.DisableUiElements();
                    break;
                case ValvaRiaCOMM.PanelFunctions.InclinationStop:
                    // Declining the stop prompt returns RC_notValidInCurrentState, so the panel
                    // learns the measurement is still running.
                    if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OSD_StopCurrentInclinationMeasurement", "Would you like to stop the inclination measurement?"), "ValvaRia VX", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.StopCurrentInclinationMeasurement();
                        this.EnableUiElements();
                    }
                    else
                        returnCode = global::ValvaRia.VideoInterfaces.ReturnCodes.RC_notValidInCurrentState;
                    break;
                case ValvaRiaCOMM.PanelFunctions.TemperatureFWD:
                    returnCode = this.StartTemperatureMeasurement(type);
                    if (returnCode == global::ValvaRia.VideoInterfaces.ReturnCodes.RC_ok)
                        this.DisableUiElements();
                    break;
                case ValvaRiaCOMM.PanelFunctions.TemperatureStop:
                    // Unlike inclination, temperature stops without a confirmation prompt.
                    this.StopCurrentTemperatureMeasurement();
                    this.EnableUiElements();
                    break;
                case ValvaRiaCOMM.PanelFunctions.ObsAutoDistance:
                    Super.OSDAutoDistance = (bool)o1!;
                    break;
                case ValvaRiaCOMM.PanelFunctions.OSD_EnterFocus:
                    // Focus is accepted only when the sender is the panel published in
                    // Super.CurrentOSDPanel.
                    if (o1 == Super.CurrentOSDPanel)
                        return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_ok;
                    else
                        return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_notHandled;
                case ValvaRiaCOMM.PanelFunctions.ReAttainZero:
                    // Without a current project this reports a general error. Without a section
                    // inspection it does nothing and returns RC_ok.
                    if (WCProject.CurrentProject == null)
                        return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_generalError;
                    var inspection = WCProject.CurrentProject.ProjectModel.GetSectionInspection();
                    if (inspection != null)
                    {
                        var inspId = inspection.INS_PK;
                        WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities context) =>
                        {
                            using var form = new MainFormTemperature(inspId, context);
                            form.ShowDialog();
                        });
                    }
                    break;
                case ValvaRiaCOMM.PanelFunctions.InclinationTemperatureLaserStatus:
                    Messaging.SpreadMessage(this, Messages.INCL_LASER_STATUS, (double)o1!, this.Model?.CurrentInspection?.INS_PK);
                    break;
            }

            return returnCode;
        }

        #region OSD Inclination Measurement

        /// <summary>
        /// Does nothing when the inclination module is unlicensed. Otherwise the Interrupted
        /// handler is detached, the measurement stopped, disposed and cleared, and the panel told
        /// to stop.
        /// </summary>
        public void StopCurrentInclinationMeasurement()
        {
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Inclination).Value != LicResult.Licensed)
                return;

            this._inclinationMeasurement!.Interrupted -= this.InclinationMeasurementInterrupted;
            this._inclinationMeasurement.StopAndDispose();
            this._inclinationMeasurement = null;
            m_OSDPanel!.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.InclinationStop, null, null);
            this.m_IsInclinationMeasuringStarted = false;
        }

        /// <summary>
        /// The checks run in order: COMM present, current inspection is a section inspection,
        /// module licensed. Each failure returns its own code, and the direction is forward for
        /// InclinationFWD.
        /// </summary>
        public global::ValvaRia.VideoInterfaces.ReturnCodes StartInclinationMeasurement(ValvaRiaCOMM.PanelFunctions type)
        {
            if (Super.ValvaRiaCOMM == null)
                return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_COMMNotAvailable;
            if (!(this.CurrentInspection is SECINSP))
                return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_MissingDataDescription;
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Inclination).Value == LicResult.Licensed)
            {
                _inclinationMeasurement = new LOGIC.Measurements.Measurement((SECINSP)this.CurrentInspection, "INC", type == ValvaRiaCOMM.PanelFunctions.InclinationFWD);
                _inclinationMeasurement.Interrupted += this.InclinationMeasurementInterrupted;
                // A failed start disposes the measurement and tells the panel to stop. The started
                // flag stays unset.
                if (!_inclinationMeasurement.Start())
                {
                    _inclinationMeasurement.Dispose();
                    m_OSDPanel!.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.InclinationStop, null, null);
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_notValidInCurrentState;
                }
            }
            else
            {
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "InclinationMeasurement_NotLicensed", "The inclination measurement is not licensed"));
                return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_generalError;
            }
            this.m_IsInclinationMeasuringStarted = true;
            return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_ok;
        }

        /// <summary>
        /// An interruption is handled like a confirmed stop, and the UI is re-enabled.
        /// </summary>
        private void InclinationMeasurementInterrupted(object? sender, EventArgs e)
        {
            this.StopCurrentInclinationMeasurement();
            this.EnableUiElements();
        }

        #endregion //OSD Inclination Measurement

        #region OSD Temperature Measurement

        /// <summary>
        /// Mirrors StartInclinationMeasurement, with the "TEM" measurement type, the temperature
        /// license and TemperatureFWD as the forward direction.
        /// </summary>
        public global::ValvaRia.VideoInterfaces.ReturnCodes StartTemperatureMeasurement(ValvaRiaCOMM.PanelFunctions type)
        {
            if (Super.ValvaRiaCOMM == null)
                return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_COMMNotAvailable;
            if (!(this.CurrentInspection is SECINSP))
                return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_MissingDataDescription;
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Temperature).Value == LicResult.Licensed)
            {
                _temperatureMeasurement = new LOGIC.Measurements.Measurement((SECINSP)this.CurrentInspection, "TEM", type == ValvaRiaCOMM.PanelFunctions.TemperatureFWD);
                _temperatureMeasurement.Interrupted += this.TemperatureMeasurementInterrupted;
                if (!_temperatureMeasurement.Start())
                {
                    _temperatureMeasurement.Dispose();
                    m_OSDPanel!.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.TemperatureStop, null, null);
                    return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_notValidInCurrentState;
                }
            }
            else
            {
                ProgressNotification.ProgressSimple(this, 0, Translation.Msg(CLASS_NAME, "TemperatureMeasurement_NotLicensed", "The temperature measurement is not licensed"));
                return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_generalError;
            }
            this.m_IsTemperatureMeasuringStarted = true;
            return global::ValvaRia.VideoInterfaces.ReturnCodes.RC_ok;
        }

        /// <summary>
        /// An interruption stops the temperature measurement and re-enables the UI, as a panel stop
        /// request does.
        /// </summary>
        private void TemperatureMeasurementInterrupted(object? sender, EventArgs e)
        {
            this.StopCurrentTemperatureMeasurement();
            this.EnableUiElements();
        }

        #endregion //OSD Temperature Measurement
    }
}
