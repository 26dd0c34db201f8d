/*
 * Part of the main form that runs live-video tasks: stopping a temperature measurement, keeping
 * grid containers keyed by data type, building on-screen-display text, and wiring the photo/video
 * panel. It also starts and stops recordings, files live-video photos and applies font topics to
 * controls. StartVideoRecording either attaches the clip to the current work-order position or
 * calls StartOfInspectionForRecording, which makes a placeholder observation when none is current.
 * It then keeps the current observation in m_VideoRecordingObservation, which StopVideoRecording
 * reads to clear its dummy flag before nulling it. Controls passed to AssignControlToFontTopic are
 * remembered so that ChangeFont can rebuild both font caches and reapply them.
 */
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using ValvaRia.Core.Models.Conditions;
using ValvaRia.Core.Models.Database.Interfaces;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.TallaDor;
using TORLATIX.App.ValvaRia.VX.LOGIC.GPS;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.OSD;
using TORLATIX.App.ValvaRia.VX.LOGIC.Rehab;
using TORLATIX.App.ValvaRia.VX.LOGIC.Video;
using TORLATIX.App.ValvaRia.VX.LOGIC.Video.Services;
using TORLATIX.App.ValvaRia.VX.LOGIC.Video.Templates;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.Rehab;
using TORLATIX.Core;
using TORLATIX.Core.DataBase.Interfaces;
using TORLATIX.Core.IO;
using TORLATIX.Core.Specialized.Measuring;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Helpers;
using TORLATIX.Core.UI.Helpers.StopWatch;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Calculation;
using TORLATIX.ValvaRia.CustomStackControl.Video;
using TORLATIX.ValvaRia.CustomStackControl.Video.Overlay;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Base;
using TORLATIX.ValvaRia.Data.ConfigForSpecialMasks;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Enums;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.TallaDor;
using TORLATIX.ValvaRia.GPSLocation;
using TORLATIX.ValvaRia.Localization;
using TORLATIX.ValvaRia.Reporting.DataSource.Administration;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.UI.Forms;
using TORLATIX.ValvaRia.Calculation.UI.Resource;
using TORLATIX.ValvaRia.DataExchange.Base.UI;
using TORLATIX.ValvaRia.TallaDor.UI.Resource;
using TORLATIX.ValvaRia.Reporting.Base.UI;
using TORLATIX.ValvaRia.Reporting.UI.Resource;
using TORLATIX.ValvaRia.Resource;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.Forms.PopUp;
using TORLATIX.ValvaRia.UI.Forms.Project;
using TORLATIX.MiraRio;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using WCCOM = TORLATIX.MiraRio.ValvaRiaCOMM;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using Enumerable = System.Linq.Enumerable;


namespace TORLATIX.App.ValvaRia.VX
{
    public abstract partial class FormBase : Form, IFormBase
    {
        #region TEMPERATURE
        /// <summary>
        /// Stops the currently running temperature measurement
        /// </summary>
        public void StopCurrentTemperatureMeasurement()
        {
            // The measurement is only torn down when the live video interface module is licensed;
            // otherwise the method does nothing and m_IsTemperatureMeasuringStarted keeps its
            // value.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.LIVEVIDEOINTERFACE).Value == Net.Enums.LicResult.Ok)
            {
                // Detaches the interrupt handler before disposing, so the disposed measurement can
                // no longer call back into this form.
                _temperatureMeasurement.Interrupted -= TemperatureMeasurementInterrupted;
                _temperatureMeasurement.StopAndDispose();
                _temperatureMeasurement = null;
                // After the local object is released, the OSD panel is told through its panel
                // function to stop its own temperature display.
                m_OSDPanel.ExecutePanelFunction(WCCOM.PanelFunctions.TemperatureStop);
                m_IsTemperatureMeasuringStarted = false;
            }
        }
        #endregion TEMPERATURE

        /// <summary>
        /// Gets the GridContainer of exact type. If not existing, it returns null
        /// </summary>
        public IGridContainer GetGridContainerOfType(Type dataType)
        {
            // The lookup is by exact Type key, so a container registered for a base type is not
            // returned for a derived type, nor the reverse.
            if (m_GridContainers.TryGetValue(dataType, out GridContainer grid))
                return grid;
            else
                return null;
        }

        public GridContainer GetGridContainer(Type dataType)
        {
            // Values are stored as GridContainer, so the cast only passes the result through; an
            // unregistered type gives null.
            return (GridContainer)GetGridContainerOfType(dataType);
        }

        public List<GridContainer> GetGridContainer()
        {
            // Returns a new list built from the current values, so registering a container later
            // does not change a list already returned.
            return m_GridContainers.Values.ToList();
        }

        public void RegisterGridContainer(Type type, GridContainer grid)
        {
            // Each data type maps to one container, which GetGridContainerOfType later finds by
            // that type.
            m_GridContainers.Add(type, grid);
        }

        #region OSD
        /// <summary>
        /// Returns the overlay text for one mask type, or an empty string when there is no current
        /// main object or inspection.
        /// </summary>
        private string OSD_GetDBData(WCCOM.MaskTypes type)
        {
            if (CurrentMainObject == null || CurrentInspection == null) return String.Empty;

            // The builder is created from the current overlay settings file on every call, so
            // changed settings take effect on the next request.
            var textBuilder = new OsdTextBuilder(CurrentOsdOverlaySettingFile);
            switch (type)
            {
                case WCCOM.MaskTypes.ProjectBar:
                    // Project bar and section masks need an active OSD configuration file; when it
                    // is missing, the user is told through the progress notification and no text
                    // is shown.
                    if (!OsdActiveConfigExists()) { ProgressNotification.ProgressSimple(this, 0, m_textNoActiveConfig); return ""; }
                    return textBuilder.GetProjectBarText(m_SubFolderNameForPictureAndVideo, CurrentMainObject, CurrentInspection);
                case WCCOM.MaskTypes.SectionData:
                    if (!OsdActiveConfigExists()) { ProgressNotification.ProgressSimple(this, 0, m_textNoActiveConfig); return ""; }
                    return textBuilder.GetSectionText(m_SubFolderNameForPictureAndVideo, CurrentMainObject, CurrentInspection);
                case WCCOM.MaskTypes.Observation:
                    // Observation text needs no active configuration and depends on whether the
                    // OSD is in lateral mode.
                    return textBuilder.GetObservationText(CurrentObservation, IsLateralForOSD);
                case WCCOM.MaskTypes.Client:
                    // The participant masks differ only in the code passed: "CLI" for client,
                    // "CON" for contractor and "MAN" for project manager.
                    return OsdTextBuilder.GetParticipantText(CurrentInspection, "CLI");
                case WCCOM.MaskTypes.Contractor:
                    return OsdTextBuilder.GetParticipantText(CurrentInspection, "CON");
                case WCCOM.MaskTypes.ProjectManager:
                    return OsdTextBuilder.GetParticipantText(CurrentInspection, "MAN");
                default:
                    // Any other mask type yields an empty string.
                    return "";
            }
        }

        private static bool OsdActiveConfigExists()
        {
            // Both the setting must be non-empty and the file must exist on disk; a null setting
            // passes the first test but fails File.Exists.
            return (UISettings.Current.OSDOverlaySettings_ActiveConfig != String.Empty && File.Exists(UISettings.Current.OSDOverlaySettings_ActiveConfig));
        }
        #endregion OSD

        #region STACKVIDEO
        /// <summary>
        /// Gets or sets the photo and video panel.
        /// </summary>
        /// <value>The photo video panel.</value>
        public Panel PhotoVideoPanel
        {
            get
            {
                return m_PhotoVideoPanel;
            }
            set
            {
                // Unhooks the old panel before swapping, so a replaced panel no longer sets
                // folders; assigning the same panel again leaves one subscription.
                if (m_PhotoVideoPanel != null)
                {
                    m_PhotoVideoPanel.ControlAdded -= PhotoVideoPanel_ControlAdded;
                }
                m_PhotoVideoPanel = value;
                if (m_PhotoVideoPanel != null)
                {
                    m_PhotoVideoPanel.ControlAdded += PhotoVideoPanel_ControlAdded;
                }
            }
        }

        /// <summary>
        /// Gets or sets the online OSD panel.
        /// </summary>
        /// <value>The online OSD panel.</value>
        public Panel OSDPanel
        {
            get
            {
                // This property is backed by m_OSDContainer, not by m_OSDPanel, which receives the
                // panel functions.
                return m_OSDContainer;
            }
            set
            {
                m_OSDContainer = value;
            }
        }

        /// <summary>
        /// Runs each time a control is added to the photo/video panel. For example, with subfolder
        /// "lat" and project path P, the roots become P\Picture\Sec and P\Video\Sec, because "LAT"
        /// in any case maps to "Sec". The OSD panel is activated afterwards.
        /// </summary>
        private void PhotoVideoPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            string folder = m_SubFolderNameForPictureAndVideo;
            if (string.Equals(folder, "LAT", StringComparison.InvariantCultureIgnoreCase))
            {
                folder = "Sec";
            }
            Super.MainVideoContainer.PhotoRootFolder = Path.Combine(m_WCProject.ProjectPath, "Picture", folder);
            Super.MainVideoContainer.VideoRootFolder = Path.Combine(m_WCProject.ProjectPath, "Video", folder);
            ActivateOSDPanel();
        }

        public void StartVideoRecording(string recordMediaType)
        {
            // Logged before branching, with the file name the container is currently recording to.
            ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME,
                "MainVideoContainer_StartRecord",
                "Started live video recording to file {0}", Super.MainVideoContainer.CurrentRecordedVideo));

            // In work-order mode the recording is attached to the rehab model's current job
            // position. AddMediaToJobPos treats the media type "CLI" as a clip and any other value
            // as picture 1.
            if (Super.MainVideoContainer.IsJobPos)
            {
                IRehabObjectModel workOrderPositionModel = ((IRehabProvider)Model).Rehab;
                var pos = (JOBPOS)workOrderPositionModel.CurrentJobPos;

                AddMediaToJobPos(pos, Super.MainVideoContainer.CurrentRecordedVideo, recordMediaType);
                // The positions grid caches values, so it is reset to show the new media flag.
                ResetJobPositions();
            }
            else
            {
                // The observation is read after StartOfInspectionForRecording, so
                // StopVideoRecording later clears the dummy flag of whichever observation is
                // current at that point.
                StartOfInspectionForRecording();

                m_VideoRecordingObservation = ((IObservationObjectModel)Model).CurrentObservation;
            }
        }

        private void CreateDummyObservation()
        {
            var obsModel = (IObservationObjectModel)Model;
            var inspection = obsModel.CurrentInspection;
            // Without a current inspection no placeholder is made.
            if (inspection == null)
                return;

            // The recording's placeholder is an observation of the current inspection flagged as
            // dummy (V_IsDummyObservation, as the scan attachment makes one); the observation
            // window finds it by that flag and the recording stop resets it.
            EntityObject obs = inspection is NODINSP
                ? WCProject.CurrentProject.ObjectCreator.New<NODOBS>()
                : WCProject.CurrentProject.ObjectCreator.New<SECOBS>();
            // The shared IObservation interface lets one block fill in both observation kinds: the
            // link to the inspection's key, an empty operation code and the dummy flag.
            var observation = (IObservation)obs;
            observation.OBS_Inspection_FK = inspection.INS_PK;
            observation.OBS_OpCode = "";
            observation.V_IsDummyObservation = true;

            // The entity is added to its own table and saved in a separate context before the
            // model receives it.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                if (obs is NODOBS nodObs)
                    context.NODOBS.AddObject(nodObs);
                else
                    context.SECOBS.AddObject((SECOBS)obs);
                context.SaveChanges();
            });
            obsModel.InsertObservation(obs);
        }

        public void StartOfInspectionForRecording()
        {
            var obsModel = (IObservationObjectModel)Model;
            // When nothing is selected, only the placeholder is created and the method returns;
            // the inspection is not restarted and no video is saved in this call.
            if (obsModel.CurrentObservation == null)
            {
                CreateDummyObservation();
                return;
            }

            SectionModel secModel = Model as SectionModel;
            if (secModel != null)
            {
                // Section case: the current section inspection is started anew and the recording
                // is saved as "CLI" media of the current observation.
                secModel.CurrentSecInsp.StartNew();
                m_WCProject.SaveNewVideo(obsModel.CurrentObservation, Super.MainVideoContainer.CurrentRecordedVideo, "CLI");
            }
            else
            {
                NodeModel nodeModel = Model as NodeModel;
                if (nodeModel != null)
                {
                    // Node case: the observation is reloaded by ObservationId in a fresh context,
                    // then given the video and its clip flag, and that reloaded entity replaces
                    // the one in the model's list.
                    nodeModel.CurrentNodInsp.StartNew();
                    NODOBS obs = null;
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                    {
                        obs = context.NODOBS.FirstOrDefault(x => x.OBS_PK == obsModel.ObservationId);
                        m_WCProject.SaveNewVideo(obs, Super.MainVideoContainer.CurrentRecordedVideo, "CLI");
                        obs.V_OBS_Clip = true;
                        context.SaveChanges(false);
                    });
                    nodeModel.Observations.Update(obs);
                }
            }
        }

        /// <summary>
        /// resetting the dummy flag of an observation object under certain circumstances
        /// </summary>
        private void ResetObservationDummyFlag()
        {
            // Only acts while the recorded observation is still flagged as dummy. A detached
            // entity is reloaded by key and saved in a new context; an attached one is changed in
            // place and saved through the shared context. If the reload finds no row, nothing
            // changes.
            if (m_VideoRecordingObservation is SECOBS secObs && secObs.V_IsDummyObservation)
            {
                if (secObs.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    m_WCProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
                    {
                        var secObsAttached = context.SECOBS.FirstOrDefault(t => t.OBS_PK == secObs.OBS_PK);
                        if (secObsAttached != null)
                        {
                            secObsAttached.V_IsDummyObservation = false;
                            context.SaveChanges(true);
                        }
                    });
                }
                else
                {
                    secObs.V_IsDummyObservation = false;
                    m_WCProject.UserDatabase.Entity.SaveChanges(true);
                }
            }
            else if (m_VideoRecordingObservation is NODOBS nodObs && nodObs.V_IsDummyObservation)
            {
                if (nodObs.EntityState == System.Data.Entity.EntityState.Detached)
                {
                    m_WCProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
                    {
                        var obsAttached = context.NODOBS.FirstOrDefault(t => t.OBS_PK == nodObs.OBS_PK);
                        if (obsAttached != null)
                        {
                            obsAttached.V_IsDummyObservation = false;
                            context.SaveChanges(true);
                        }
                    });
                }
                else
                {
                    nodObs.V_IsDummyObservation = false;
                    m_WCProject.UserDatabase.Entity.SaveChanges(true);
                }
            }
        }

        public void StopVideoRecording()
        {
            // LastRecordedVideo is used here, as the container has finished the file by now.
            ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME,
                "MainVideoContainer_StopRecord",
                "Stopped live video recording to file {0}", Super.MainVideoContainer.LastRecordedVideo));

            // The flag is cleared before the field is nulled, because ResetObservationDummyFlag
            // reads that field.
            ResetObservationDummyFlag();
            m_VideoRecordingObservation = null;

            if (Super.MainVideoContainer.IsJobPos)
            {
                ResetJobPositions();

                // Besides the grid reset, a message tells other views to refresh the work-order
                // documents.
                Messaging.SpreadMessage(this, Messages.UpdateWorkOrderDoc);

            }
            else
            {
                IObjectInspection currInspection = CurrentInspection;
                if (currInspection == null) return;

                var currObservations = GetInspectionObservations(currInspection);
                // Taken together, the inspection is finished unless its observations carry both a
                // start code flag and a termination code flag. With a start but no termination it
                // is finished; with both it is left open.
                if (!InspectionHasStartCodeTypeFlag(currObservations))
                {
                    currInspection.FinishNew();
                }
                else if (InspectionHasStartCodeTypeFlag(currObservations) && !InspectionHasTerminationCodeTypeFlag(currObservations))
                {
                    currInspection.FinishNew();
                }
            }
        }

        private void ResetJobPositions()
        {
            CurrentWorkOrderPositionsPanel.GridContainer.ResetCachedValues();
        }

        public string AddObservationPhotoFromLiveVideo(string photoFile, WCUSEREntities userDbContext, IObservation observation = null)
        {

            // Without the add-data permission the user is notified and null is returned, so
            // nothing is stored.
            if (!TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.CanAddData))
            {
                return null; //user does not have required permission -> the action will not execute
            }

            // While the observation window is adding or editing, the photo goes to that window and
            // the path comes back unchanged.
            if (ObservationWindowService.Instance.IsAddingOrEditingObservation)
            {
                ObservationWindowService.Instance.AddObservationPhoto(photoFile);
                return photoFile;
            }


            bool photoTaken = false;

            var noMoreSpace = Translation.Txt(CLASS_NAME, "MainVideoContainer_New2Photo", "Do you want to overwrite existing photo number 1?");

            // A work-order position takes the photo into picture 1 or picture 2 when either is
            // free. Otherwise, after a Yes, the current non-deleted "PI1" media record is marked
            // deleted first. The path is returned whether or not a photo was stored.
            if (IsWorkOrderPositionsPanelFocused())
            {
                JOBPOS pos = WCProject.CurrentProject.GetCurrentObject<JOBPOS>();
                if (!pos.V_POS_Picture1)
                {
                    photoTaken = true;
                }
                else if (!pos.V_POS_Picture2)
                {
                    photoTaken = true;
                }
                else if (VXMessageBox.Show(noMoreSpace, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    JOBPOSMM posMm = pos.JOBPOSMM.Where(t => t.OMM_Type == "PI1" && !t.OMM_Deleted.HasValue).FirstOrDefault();
                    if (posMm != null)
                    {
                        m_WCProject.SafeMarkDeleted(posMm);
                    }
                    photoTaken = true;
                }

                if (photoTaken)
                {
                    ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME,
                        "MainVideoContainer_NewPhoto",
                        "New photo has been taken and stored in file {0}", photoFile));
                    m_WCProject.SaveNewPhoto(pos, photoFile, "");
                    ResetJobPositions();
                }
                return photoFile;
            }

            // An observation passed in takes precedence over the model's current observation; when
            // there is none, or it is deleted, the photo becomes an asset document instead.
            EntityObject targetObservation = (EntityObject)observation ?? ((IObservationObjectModel)Model).CurrentObservation;

            if (targetObservation == null || targetObservation.IsDeleted())
            {
                return AddPhotoToAsset(photoFile);
            }

            // The two arrays are parallel: index i pairs media type PI(i+1) with its flag column.
            // The defaults of PI1 and Picture1 are what an overwrite uses.
            string[] obsOmmTypes = { "PI1", "PI2", "PI3", "PI4", "PI5", "PI6" };

            string[] obsColumns = { "V_OBS_Picture1", "V_OBS_Picture2", "V_OBS_Picture3", "V_OBS_Picture4", "V_OBS_Picture5", "V_OBS_Picture6" };

            string mmType = "PI1", mmColumn = obsColumns[0];

            if (targetObservation is SECOBS)
            {
                SECOBS secObs = (SECOBS)targetObservation;
                // The slot limit is the number of columns in the "grid_so" view bound to a
                // V_OBS_Picture property ending in a digit 1 to 6. For example, with three such
                // columns and picture 1 already set, slot 2 (PI2) is chosen; pictures 4 to 6 are
                // never used even if free.
                var maxPhotosAllowed = CurrentTemplate.Views.FirstOrDefault(view => view.Name == "grid_so").Columns
                    .Where(f => ((BoundProperty)f.BoundProperty).PropertyName.StartsWith("V_OBS_Picture") && Regex.Match(((BoundProperty)f.BoundProperty).PropertyName, @"[1-6]{1}$").Success).Count();

                bool[] photos = { secObs.V_OBS_Picture1, secObs.V_OBS_Picture2, secObs.V_OBS_Picture3, secObs.V_OBS_Picture4, secObs.V_OBS_Picture5, secObs.V_OBS_Picture6 };

                for (int i = 0; i < obsOmmTypes.Length; i++)
                {
                    if (!photos[i] && maxPhotosAllowed > i)
                    {
                        mmType = obsOmmTypes[i];
                        mmColumn = obsColumns[i];
                        photoTaken = true;
                        break;
                    }
                }

                if (!photoTaken)
                {
                    // On Yes, the existing PI1 file is deleted from disk and its record marked
                    // deleted, and the new photo reuses the default PI1 slot; on No, nothing is
                    // stored.
                    if (VXMessageBox.Show(noMoreSpace, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Guid obsId = targetObservation.GetId();
                        var item = userDbContext.SECOBSMM.Where(t => t.OMM_Observation_FK == obsId).FirstOrDefault(t => t.OMM_Type == "PI1" && t.OMM_Deleted == null);
                        if (item != null)
                        {
                            var path = item.GetFilePath(WCProject.CurrentProject.ProjectPath);
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }

                            m_WCProject.SafeMarkDeleted(item);
                        }
                        photoTaken = true;
                    }
                }

            }
            else if (targetObservation is NODOBS)
            {
                NODOBS nodObs = (NODOBS)targetObservation;
                // Same slot search as for sections, but counted from the node view "grid_no" and
                // its node media table.
                var maxPhotosAllowed = CurrentTemplate.Views.FirstOrDefault(view => view.Name == "grid_no").Columns
                    .Where(f => ((BoundProperty)f.BoundProperty).PropertyName.StartsWith("V_OBS_Picture") && Regex.Match(((BoundProperty)f.BoundProperty).PropertyName, @"[1-6]{1}$").Success).Count();

                bool[] photos = { nodObs.V_OBS_Picture1, nodObs.V_OBS_Picture2, nodObs.V_OBS_Picture3, nodObs.V_OBS_Picture4, nodObs.V_OBS_Picture5, nodObs.V_OBS_Picture6 };

                for (int i = 0; i < obsOmmTypes.Length; i++)
                {
                    if (!photos[i] && maxPhotosAllowed > i)
                    {
                        mmType = obsOmmTypes[i];
                        mmColumn = obsColumns[i];
                        photoTaken = true;
                        break;
                    }
                }

                if (!photoTaken)
                {
                    if (VXMessageBox.Show(noMoreSpace, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Guid obsId = targetObservation.GetId();
                        var item = userDbContext.NODOBSMM.Where(t => t.OMM_Observation_FK == obsId).FirstOrDefault(t => t.OMM_Type == "PI1" && t.OMM_Deleted == null);
                        if (item != null)
                        {
                            var path = item.GetFilePath(WCProject.CurrentProject.ProjectPath);
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }
                            m_WCProject.SafeMarkDeleted(item);
                        }
                        photoTaken = true;
                    }
                }
            }

            if (photoTaken)
            {
                //ojbect can be attached to context being processed on in main thread
                if (userDbContext != null)
                {
                    // The photo's record is saved with the context handed over: the observation is attached to it, as
                    // below, where it is not attached yet (the window's current observation).
                    if (targetObservation.EntityState == System.Data.Entity.EntityState.Detached)
                        userDbContext.Attach(targetObservation);
                    // SaveNewPhoto's return value replaces photoFile, so the caller gets the
                    // stored file's path; the flag column of the chosen slot is set before saving.
                    photoFile = m_WCProject.SaveNewPhoto(targetObservation, photoFile, mmType);
                    targetObservation.SetValue(mmColumn, true);
                    userDbContext.SaveChanges();
                }
                else
                {
                    // Without a context from the caller, the observation is attached to a new
                    // context and saved there.
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
                    {
                        context.Attach(targetObservation);
                        photoFile = m_WCProject.SaveNewPhoto(targetObservation, photoFile, mmType);
                        targetObservation.SetValue(mmColumn, true);
                        context.SaveChanges();
                    });
                }

                ((IObservationObjectModel)Model).Observations.Update(targetObservation);
                // The model's list is updated with the changed observation before the user is told
                // where the file went.
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg(CLASS_NAME, "MainVideoContainer_NewPhoto",
                    "New photo has been taken and stored in file {0}", photoFile));
            }
            // If no slot was chosen and the overwrite was declined, the original path comes back
            // but nothing was stored.
            return photoFile;
        }

        private string AddPhotoToAsset(string photoFile)
        {
            // A missing file returns null and creates no document.
            if (!File.Exists(photoFile)) return null;

            // The documents pane is shown and activated when hidden, so the new document is
            // visible.
            if (!PanelForDocuments.Visible)
            {
                DockableControlPane pane = DockManager.PaneFromControl(PanelForDocuments);
                pane.Show();
                pane.Activate();
            }

            var docu = UI.Documents.DocumentHelper.CreateAssetDocu(photoFile, CurrentInspection);
            PanelForDocuments.AddAssetDocument(docu);
            // The returned path is built from the project's misc document folder and the
            // document's file name, not from the original photo path.
            return Path.Combine(TORLATIX.ValvaRia.WCProject.CurrentProject.Directory.MiscDocuPath, docu.DOC_FileName);
        }
        internal void AddMediaToJobPos(JOBPOS jobPos, string mediaPath, string mediaType)
        {
            // A missing media file ends the method silently: no flag, no status change and no
            // document.
            if (!System.IO.File.Exists(mediaPath))
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                JOBPOS jobPosNew = context.JOBPOS.FirstOrDefault(jp => jp.POS_PK == jobPos.POS_PK);
                if (mediaType == "CLI")
                {
                    // The flag is set both on the caller's instance, which the UI holds, and on
                    // the copy reloaded in this context, which is the one saved.
                    jobPos.V_POS_Clip = true;
                    jobPosNew.V_POS_Clip = true;
                }
                else
                {
                    jobPos.V_POS_Picture1 = true;
                    jobPosNew.V_POS_Picture1 = true;
                }

                context.SaveAndSendMessages();
            });

            if (!PanelForDocuments.Visible)
            {
                DockableControlPane pane = DockManager.PaneFromControl(PanelForDocuments);
                pane.Show();
                pane.Activate();
            }
            // set GAEB status 'in progress' if view is visible and user has permission to execute GAEB action
            if ((m_PanelForWorkOrderPositions?.Visible ?? false) && TORLATIXCommon.Application.CurrentUser.UserLevel == 4)
            {
                // Only an unset status or "0" is moved to "1"; any other status stays.
                if (jobPos.POS_GAEBStatus == null || jobPos.POS_GAEBStatus == "0")
                {
                    m_PanelForWorkOrderPositions.OnGAEBStatusChangeSelectRehabGroup(jobPos.POS_GAEBStatus, "1", jobPos, refresh: true);
                }
            }
            // The document entry is created after the flags are saved, with the same media type
            // that chose clip or picture.
            var docu = UI.Documents.DocumentHelper.CreateJobPosDocu(mediaPath, jobPos, mediaType);
            PanelForDocuments.AddJobPosDocument(docu);
        }
        #endregion STACKVIDEO

        #region FONTS
        public void AssignControlToFontTopic(Control ctrl, FontTopic font)
        {
            // Fonts are applied at once, and the control is recorded so ChangeFont can reapply
            // them later.
            SetControlFonts(ctrl, font);
            m_FontTopicAssignedControls.Add(ctrl, font);
        }

        private void SetControlFonts(Control ctrl, FontTopic font)
        {
            // Grids do not take this Font; they receive the Infragistics font data, copied field
            // by field into their layout appearance.
            Font controlFont = m_Fonts[font];
            if (ctrl is UltraGrid grid)
            {
                FontData fontData = m_InfragisticsFonts[font];
                grid.DisplayLayout.Appearance.FontData.Name = fontData.Name;
                grid.DisplayLayout.Appearance.FontData.SizeInPoints = fontData.SizeInPoints;
                grid.DisplayLayout.Appearance.FontData.Bold = fontData.Bold;
                grid.DisplayLayout.Appearance.FontData.Italic = fontData.Italic;
                grid.DisplayLayout.Appearance.FontData.Strikeout = fontData.Strikeout;
                grid.DisplayLayout.Appearance.FontData.Underline = fontData.Underline;
                return;
            }
            ctrl.Font = controlFont;
        }

        public void ChangeFont()
        {
            // Both caches are emptied before SetFonts rebuilds them; SetControlFonts reads from
            // these caches, so reapplying has to come after the rebuild.
            m_Fonts.Clear();
            m_InfragisticsFonts.Clear();
            SetFonts();
            foreach (KeyValuePair<Control, FontTopic> assigned in m_FontTopicAssignedControls)
            {
                SetControlFonts(assigned.Key, assigned.Value);
            }
            // Without a model only the controls are updated; otherwise the model's grid edit and
            // list fonts follow the GridEdit and GridList topics.
            if (Model != null)
            {
                Model.GridEditFont = m_Fonts[FontTopic.GridEdit].ToFontData();
                Model.GridListFont = m_Fonts[FontTopic.GridList].ToFontData();
            }
        }
        #endregion FONTS
    }
}
