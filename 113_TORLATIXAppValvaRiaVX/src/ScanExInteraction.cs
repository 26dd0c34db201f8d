/*
 * Connects the host application to an external scan viewer process through a message queue, with
 * all state kept in static fields and one shared Graphic record. StartInterface or LoadScan picks
 * the record whose scan media should be shown, chooses between the scan viewer and the panorama
 * viewer, and starts the process when none runs. The process then answers OPENED, which triggers
 * INIT; INITIALIZED, which reloads the pending record; and LOADED, which marks the session ready.
 * Later replies arrive in MsgFromScanExplorer as semicolon-separated text and fill
 * m_currentGraphic, open edit windows or store pictures. Outgoing commands go through
 * SendToScanExplorer, and Lock/Unlock bracket every edit so that position and delete commands are
 * held back while an observation is open.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.Interactions;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Helpers;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.SplashScreen;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.WindowsManagement;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using static TORLATIX.Core.Translation;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Every member is static, so one process holds a single viewer session, and every caller
    /// shares m_currentGraphic and the flags below.
    /// </summary>
    public static class ScanExInteraction
    {
        #region Private members

        /// <summary>
        /// Used as the translation scope for every Txt and Msg lookup below; the third argument of
        /// those calls is the fallback text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ScanExInteraction";

        /// <summary>
        /// Executable file names are used only to build the start path, while the process names
        /// below are matched by substring against running processes.
        /// </summary>
        private const string SCANEX_NAME = @"TORLATIX.ScanExplorer.Standalone.exe";
        private const string SCANEX_PROCESS_NAME = @"TORLATIX.ScanExplorer";

        private const string PANOVIEWER_NAME = @"TORLATIX.PanoramoViewerApp.exe";
        private const string PANOVIEWER_PROCESS_NAME = @"TORLATIX.PanoramoViewerApp";

        /// <summary>
        /// Logging category and message type used by the forced log entries written in LoadScan.
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.ScanExInteraction;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;

        /// <summary>
        /// Created once and never reassigned; Load and Reset overwrite it in place each time the
        /// viewer reports a graphic.
        /// </summary>
        private static Graphic m_currentGraphic = new Graphic();
        /// <summary>
        /// Set in ProcessScan to the media file name and used by AddPicture as the prefix for newly
        /// named picture files.
        /// </summary>
        private static string m_currentMainObjectName = string.Empty;

        /// <summary>
        /// True from the LOADPROJECT request in LoadScan until LOADED, CLOSED or a missing file in
        /// ProcessScan clears it; while set, further scan loads are rejected.
        /// </summary>
        private static bool m_isLoading = false;
        /// <summary>
        /// Set once the message handler is subscribed; LoadScan refuses to work until it is true.
        /// </summary>
        private static bool m_isStarted = false;
        /// <summary>
        /// True between Process.Start and the OPENED reply, so loads requested while the process
        /// starts up are dropped.
        /// </summary>
        private static bool m_isScanExLoading = false;
        /// <summary>
        /// Marks that this class launched the running viewer; LoadScan warns instead of loading
        /// when a viewer runs without it, and CLOSED clears it.
        /// </summary>
        private static bool m_isOpenFromVX = false;
        /// <summary>
        /// Forces the panorama viewer in LoadScan; set by StartInterface and cleared by StopScanEx.
        /// </summary>
        private static bool m_startedFromAImodule = false;
        /// <summary>
        /// True only after LOADED; it gates every position, move, delete and change command sent to
        /// the viewer.
        /// </summary>
        private static bool m_isReady = false;
        /// <summary>
        /// Record whose scan was last requested; SetPosition and OpenEditObservation use its
        /// distance as the offset between absolute and scan-relative distances.
        /// </summary>
        private static EntityObject m_currentObject = null;
        /// <summary>
        /// Time of the last throttled position send in DistanceChanged.
        /// </summary>
        private static DateTime m_lastDistanceSend = DateTime.UtcNow;
        /// <summary>
        /// Cleared by GetPositionAsync and set by the DISTANCEM reply; WaitForPositionAsync polls
        /// it.
        /// </summary>
        private static bool m_isPositionInfoReceived = false;
        /// <summary>
        /// Chooses which executable StartScanEx launches; LoadScan recomputes it on every accepted
        /// load.
        /// </summary>
        private static bool m_UsePanoramoViewer = false;

        #endregion Private members

        #region Events

        public class ScanFinishEventArgs : EventArgs
        {
            public string ImageFolder { get; set; }
        }

        public class ScanErrorEventArgs : EventArgs
        {
            public string ErrorMsg { get; set; }
        }

        /// <summary>
        /// Raised from MsgFromScanExplorer on SCAN_FINISHED, SCAN_ERROR and LOADED, each with
        /// Form.ActiveForm as the sender.
        /// </summary>
        public static event EventHandler<ScanFinishEventArgs> ScanFinished;
        public static event EventHandler<ScanErrorEventArgs> ScanEndedWithError;
        public static event EventHandler ScanLoaded;

        #endregion Events

        #region Public functions

        /// <summary>
        /// Subscribes to host messages once, then loads the scan of the observation that matches
        /// the active section, lateral or node mode.
        /// </summary>
        public static void StartInterface(bool startedByAIModule = false)
        {
            m_startedFromAImodule = startedByAIModule;
            if (!m_isStarted)
            {
                m_isStarted = true;
                // Guarded by m_isStarted so repeated calls do not attach duplicate handlers;
                // StopInterface does not clear that flag, so the handler stays attached.
                Messaging.NewMessage += Messaging_NewMessage;
            }
            // The mode is upper-cased first, so "lat" and "LAT" both pick the lateral observation;
            // any other mode yields null.
            EntityObject record = WCProject.CurrentProject.ActiveSecLatNod.ToUpperInvariant() switch
            {
                "SEC" => WCProject.CurrentProject.ProjectModel.GetSectionObservation(),
                "LAT" => WCProject.CurrentProject.ProjectModel.GetLateralObservation(),
                "NOD" => WCProject.CurrentProject.ProjectModel.GetNodeObservation(),
                _ => null,
            };
            // No observation means nothing is loaded and no process is started, although the
            // subscription above has already happened.
            if (record == null) return;
            LoadScan(record);
        }
        #region Communication with VX

        /// <summary>
        /// Vx notifies from ScanExInteraction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        private static void Messaging_NewMessage(object sender,Core.Messages message, params object[] args)
        {
            // Only three kinds of host message matter here; all others fall through without
            // effect.
            switch (message)
            {
                // A pointed-to section only updates the stored distance and sends nothing to the
                // viewer.
                case Core.Messages.PointToSection:
                    if (args[0] != null && args[0] is IObservation observation)
                    {
                        // A null observation distance is stored as 0.
                        m_currentGraphic.Distance = observation.V_OBS_Distance ?? 0;
                    }
                    break;

                // Updates and refreshes push the distance with observationChanged true, which
                // bypasses the one-second throttle in DistanceChanged.
                case Core.Messages.SectionUpdated:
                case Core.Messages.SectionRefreshed:
                    if (args[0] != null && args[0] is IObservation lateralObservation)
                    {
                        DistanceChanged((float)(lateralObservation.V_OBS_Distance ?? 0), true);
                    }
                    break;

                case Core.Messages.ClockPositionChanged:
                    // The first argument is passed as a distance, so these messages go through the
                    // throttle and send a clock value of 0.
                    DistanceChanged(Convert.ToSingle(args[0]));
                    break;
            }
        }

        /// <summary>
        /// Launches the chosen viewer executable with the message-queue connection arguments,
        /// unless this class already started one that is still running.
        /// </summary>
        private static void StartScanEx()
        {
            if (m_isOpenFromVX && IsRunning())
            {
                return;
            }

            // The loading box stays open until the INITIALIZED reply closes it.
            LoadingBoxGateway.Show(Super.TheMainForm, Txt(CLASS_NAME, "StartInterface_ScanExLoadedMessage", "Scan data are loaded,\nplease be patient..."), 0);

            // In viewer licence mode the literal VIEWER is sent in place of the key id.
            string vxKey = Net.Net.VXKeyMode == LicMode.Viewer ? "VIEWER" : Net.Net.VXKeyId;

            // Start scanex.
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            // The executable is looked up under the program root's ScanExplorer folder, and
            // m_UsePanoramoViewer, set by LoadScan just before, picks which of the two files.
            processStartInfo.FileName = TORLATIXCommon.Application.Environment.ProgramRoot + @"\ScanExplorer\" +
            (m_UsePanoramoViewer ? PANOVIEWER_NAME : SCANEX_NAME);
            // The arguments become "activeMQ vxkey=<key> port=<MQPort>", telling the process which
            // queue port to connect back on.
            processStartInfo.Arguments = "activeMQ";
            processStartInfo.Arguments += " vxkey=" + vxKey;
            processStartInfo.Arguments += " port=" + MQHandler.MQPort;
            // When the file is missing, no flag is set, so m_isScanExLoading stays false and a
            // later LoadScan call will try to start it again.
            if (!File.Exists(processStartInfo.FileName))
            {
                ProgressNotification.ProgressSimple(null, 1, Msg(CLASS_NAME, "StartInterface_ScanExNotFound", "ScanEx is not installed"));
                return;
            }
            // Set before Process.Start so that loads requested while the process starts are
            // rejected until OPENED arrives.
            m_isScanExLoading = true;
            Process.Start(processStartInfo);
            ProgressNotification.ProgressSimple(null, 1, Msg(CLASS_NAME, "StartInterface_ScanExLoaded", "ScanEx is loading"));
            m_isOpenFromVX = true;
        }

        /// <summary>
        /// Any process whose name contains either process name counts, so it is a substring match,
        /// not an exact one.
        /// </summary>
        private static bool IsRunning() => Process.GetProcesses().Any(p => p.ProcessName.Contains(SCANEX_PROCESS_NAME)) || Process.GetProcesses().Any(p => p.ProcessName.Contains(PANOVIEWER_PROCESS_NAME));

        /// <summary>
        /// Checks only the scan viewer; LoadScan uses it to refuse the panorama viewer while the
        /// scan viewer is open.
        /// </summary>
        private static bool IsScanExRunning() => Process.GetProcesses().Any(p => p.ProcessName.Contains(SCANEX_PROCESS_NAME));

        /// <summary>
        /// Publishes one command to the viewer, keyed by the current project's primary key; with no
        /// project open the command is dropped silently.
        /// </summary>
        private static void SendToScanExplorer(string msg, params string[] parameters)
        {
            if (WCProject.CurrentProject == null)
            {
                return;
            }
            // The payload is the command followed by its parameters, all joined by semicolons:
            // SETPOSITION with "1.5", "0", "-1" becomes "SETPOSITION;1.5;0;-1", and a command with
            // no parameters such as SHOW becomes "SHOW;" with a trailing separator.
            MQHandler.GetInstance().Publish(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "ScanEx", null, string.Join(";", msg, string.Join(";", parameters)));
        }

        /// <summary>
        /// Save picture from PhotoBox to new observation.
        /// </summary>
        /// <returns>False if no picture was setted.</returns>
        private static bool SavePictures()
        {
            // Both photos are checked first so that one combined request is sent; the reply
            // arrives as PHOTO_1_2, PHOTO1 or PHOTO2, and those cases call RefreshObservation, so
            // true here means the refresh is deferred until the reply.
            if (m_currentGraphic.HasPhotos)
            {
                SendToScanExplorer("GET_PARAM", "PHOTO_1_2");
                return true;
            }
            if (m_currentGraphic.HasPhoto1)
            {
                SendToScanExplorer("GET_PARAM", "PHOTO1");
                return true;
            }
            if (m_currentGraphic.HasPhoto2)
            {
                SendToScanExplorer("GET_PARAM", "PHOTO2");
                return true;
            }
            return false;
        }

        public static bool IsReady() => m_isReady;

        #endregion Communication with VX

 		
		/// <summary>
		/// Each Current property returns -1 when there is no graphic, and Reset also stores -1, so
		/// -1 means no value has been reported.
		/// </summary>
		public static bool IsObservationSelected => m_currentGraphic != null && m_currentGraphic.IsSelected;

        public static decimal CurrentDistance => m_currentGraphic != null ? m_currentGraphic.Distance : -1;

        public static decimal CurrentClockPosition => m_currentGraphic != null ? m_currentGraphic.ClockPosition : -1;

        public static decimal CurrentMinClockPosition => m_currentGraphic != null ? m_currentGraphic.MinClockPosition : -1;

        public static decimal CurrentMaxClockPosition => m_currentGraphic != null ? m_currentGraphic.MaxClockPosition : -1;

        /// <summary>
        /// True only while OpenEditObservation runs for a CREATED reply.
        /// </summary>
        public static bool IsNewObservation { get; private set; }

        #region Communication with ScanExplorer

        /// <summary>
        /// Called after editing observation in ScanExplorer
        /// </summary>
        public static void FinalizeEditSectionObservation(TORLATIX.ValvaRia.Data.EF.SECOBS obs)
        {
            // Update selected graphic.
            m_currentGraphic.LinkedObject = obs;
            // The primary key is stored before ChangeObservation so that later Unlock and picture
            // handling refer to this observation; ChangeObservation sends nothing unless the
            // session is ready.
            m_currentGraphic.ValvaRiaID = obs.OBS_PK;
            ChangeObservation(m_currentGraphic.Id, obs.OBS_Observation, obs.OBS_OpCode);
            // When pictures were requested, the refresh and unlock happen once the photo reply
            // arrives; otherwise they happen here.
            if (SavePictures())
            {
                return;
            }
            RefreshObservation();
        }

        /// <summary>
        /// Called after new observation from ScanExplorer.
        /// </summary>
        public static void FinalizeNewSectionObservation(TORLATIX.ValvaRia.Data.EF.SECOBS obs)
        {
            m_currentGraphic.LinkedObject = obs;
            // Update selected graphic.
            m_currentGraphic.ValvaRiaID = obs.OBS_PK;
            // Both photo flags are forced on, so SavePictures always asks for PHOTO_1_2, and
            // RefreshObservation then runs from that reply.
            m_currentGraphic.HasPhoto1 = m_currentGraphic.HasPhoto2 = true;
            ChangeObservation(m_currentGraphic.Id, obs.OBS_Observation, obs.OBS_OpCode);
            SavePictures();
        }

        /// <summary>
        /// Called after new observation from ScanExplorer.
        /// </summary>
        public static void FinalizeNodeObservation(TORLATIX.ValvaRia.Data.EF.NODOBS obs)
        {
            m_currentGraphic.LinkedObject = obs;
            // Update selected graphic.
            m_currentGraphic.ValvaRiaID = obs.OBS_PK;
            ChangeObservation(m_currentGraphic.Id, obs.OBS_Observation, obs.OBS_OpCode);
            // As for section observations, both photo flags are forced on, so the refresh always
            // waits for the PHOTO_1_2 reply.
            m_currentGraphic.HasPhoto1 = m_currentGraphic.HasPhoto2 = true;
            SavePictures();
        }

        /// <summary>
        /// Reloads the active form's grids and observations, then releases the lock.
        /// </summary>
        private static void RefreshObservation()
        {
            // Refresh.
            FormBase.ActiveForm?.ResetCachedValuesDataGrids();
            FormBase.RefreshDataGridsOnCurrentForm();
            ((IObservationObjectModel)FormBase.ActiveForm?.Model)?.GetObservations();

            // Unlock must run before Reset, because it sends the current Id and ValvaRiaID in the
            // close message; after Reset it would send -1 and an empty Guid.
            Unlock();
            m_currentGraphic.Reset();
        }

        /// <summary>
        /// Move current opened observation.
        /// If observation is on another section, delete and create new one.
        /// </summary>
        public static void MoveObservation(Guid observationPK, decimal distance, EntityObject record)
        {
            // Ignored while no scan is loaded or another observation is open.
            if (!m_isReady || m_currentGraphic.IsLocked)
            {
                return;
            }

            // Lock tells the viewer that the observation is open and blocks other commands until
            // the Unlock at the end.
            Lock(observationPK);

            // Try to set linked object or section pk and lateral distance.
            if (record is TORLATIX.ValvaRia.Data.EF.SECOBS secobs)
            {
                m_currentGraphic.LinkedObject = secobs;
            }
            if (record is TORLATIX.ValvaRia.Data.EF.NODOBS nodobs)
            {
                m_currentGraphic.LinkedObject = nodobs;
            }

            // Set PK for ValvaRia observation.
            m_currentGraphic.ValvaRiaID = observationPK;
            // Id is set to -2 rather than the reset value -1, so the Unlock below passes its Id !=
            // -1 check and calls SetPosition with the graphic's stored distance and clock.
            m_currentGraphic.Id = -2;

            // The distance is sent as a rounded integer of thousandths: 12.3456 becomes 12346.
            SendToScanExplorer("MOVEOBSERVATION", observationPK.ToString(), Convert.ToInt32(distance * 1000).ToString());
            Unlock();
        }

        #endregion Communication with ScanExplorer

        #region ValvaRia observations

        /// <summary>
        /// Handle observation.
        /// </summary>
        private static void OpenEditObservation()
        {
            // Fix Distance from ValvaRia observation.
            if (m_currentObject is TORLATIX.ValvaRia.Data.EF.SECOBS previousObservation)
            {
                // Fix offset
                var fixDistance = previousObservation.OBS_Distance ?? decimal.MinusOne;

                // Do not recognize negative distance and correct cordinate from ValvaRia.
                if (fixDistance <= decimal.MinusOne)
                {
                    // A section observation without a usable distance cannot be mapped to the
                    // scan, so the graphic is deleted and no window opens.
                    DeleteObservation(m_currentGraphic.ValvaRiaID);
                    return;
                }
                // The viewer reports distances relative to the observation, and this adds the
                // offset back: an observation at 10.0 with a graphic at 2.5 gives 12.5, which is
                // the reverse of the subtraction in SetPosition.
                m_currentGraphic.Distance += fixDistance;
            }

            // Add observation.
            if (m_currentGraphic.IsEdit)
            {
                // Edit observation.
                Lock(m_currentGraphic.ValvaRiaID);
                // The observation is looked up again by primary key, and one that is not found
                // releases the lock at once.
                var observationToAdd = WCProject.CurrentProject.FindObjectByPk(m_currentGraphic.ValvaRiaID) as IObservation;
                // Detach runs only on an observation that was found; otherwise the lock is
                // released again.
                if (observationToAdd != null)
                {
                    // Detaching removes the entity from the shared context's change tracking
                    // before the edit window receives it.
                    WCProject.CurrentProject.UserDatabase.Entity.Detach(observationToAdd);
                    ObservationWindowService.Instance.EditObservation(observationToAdd);
                }
                else
                {
                    Unlock();
                }
            }
            else
            {
                // New obseravtion.
                Lock(Guid.Empty);
                // A new observation has no primary key yet, so the lock is announced with
                // Guid.Empty and the window gets the code reported by the viewer.
                ObservationWindowService.Instance.NewObservation(FormBase.ActiveForm.CurrentInspection, null, true, null, null, m_currentGraphic.ObsCode);
            }
        }

        /// <summary>
        /// Returns the first non-deleted "SCA" media row that has a file name, for a section or
        /// node observation flagged as scanned; any other record, or no matching row, yields null.
        /// </summary>
        private static TORLATIX.ValvaRia.LOGIC.ObservationMedia? FindAvailableMedia(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, EntityObject record)
        {
            if (record is TORLATIX.ValvaRia.Data.EF.SECOBS sectionObservation && sectionObservation.V_OBS_Scan)
            {
                var mm = context.SECOBSMM.Where(item => item.OMM_Observation_FK == sectionObservation.OBS_PK && item.OMM_Deleted == null && item.OMM_Type == "SCA").FirstOrDefault();
                if (mm is { OMM_FileName: not null })
                {
                    return new TORLATIX.ValvaRia.LOGIC.ObservationMedia(mm);
                }
            }
            if (record is TORLATIX.ValvaRia.Data.EF.NODOBS nodeObservation && nodeObservation.V_OBS_Scan)
            {
                var mm = context.NODOBSMM.Where(item => item.OMM_Observation_FK == nodeObservation.OBS_PK && item.OMM_Deleted == null && item.OMM_Type == "SCA").FirstOrDefault();
                if (mm is { OMM_FileName: not null })
                {
                    return new TORLATIX.ValvaRia.LOGIC.ObservationMedia(mm);
                }
            }
            return null;
        }

        /// <summary>
        /// Add the currently attached picture to the opening observation.
        /// </summary>
        private static void AddPicture(string pictureFileName, string picNum)
        {
            // Any failure is written to the console and swallowed, so the RefreshObservation call
            // that follows in the photo cases still runs.
            try
            {
                Super.MainVideoContainer.Reset();

                WCProject.CurrentProject.UserDatabase.ExecuteAction((TORLATIX.ValvaRia.Data.EF.WCUSEREntities context) =>
                {
                    EntityObject? observation = null;
                    var pictureSubdir = string.Empty;
                    var valvaRiaPictureFileName = string.Empty;

                    if (m_currentGraphic.LinkedObject is TORLATIX.ValvaRia.Data.EF.SECOBS sObs)
                    {
                        // The linked section entity is attached to this context so that its media
                        // rows and the save below go through it.
                        context.Attach(sObs);
                        pictureSubdir = "Sec";
                        // picNum is the media type ("PI1" or "PI2"), so an existing picture of
                        // that slot keeps its file name.
                        valvaRiaPictureFileName = sObs.SECOBSMM.Where(mm => mm.OMM_Type == picNum).Select(mm => mm.OMM_FileName).FirstOrDefault();
                        observation = sObs;
                    }

                    if (m_currentGraphic.LinkedObject is TORLATIX.ValvaRia.Data.EF.NODOBS nObs)
                    {
                        // Node observations are fetched again, excluding deleted rows, and
                        // refreshed with StoreWins so database values overwrite any cached ones.
                        var observation2 = WCProject.CurrentProject.UserDatabase.Entity.NODOBS.Where(o => o.OBS_PK == nObs.OBS_PK && o.OBS_Deleted == null).FirstOrDefault();
                        WCProject.CurrentProject.UserDatabase.Entity.Refresh(RefreshMode.StoreWins, observation2);
                        pictureSubdir = "Nod";
                        valvaRiaPictureFileName = observation2.NODOBSMM.Where(mm => mm.OMM_Type == picNum).Select(mm => mm.OMM_FileName).FirstOrDefault();
                        observation = observation2;
                    }

                    if (observation != null)
                    {
                        if (string.IsNullOrEmpty(valvaRiaPictureFileName))
                        {
                            // Without an existing name, a new one is built as "<scan file
                            // name>_<new Guid>.jpg".
                            valvaRiaPictureFileName = $"{m_currentMainObjectName}_{Guid.NewGuid()}.jpg";
                        }
                        // The file is placed under the project's Picture\Sec or Picture\Nod
                        // folder.
                        valvaRiaPictureFileName = $"{WCProject.CurrentProject.ProjectPath}\\Picture\\{pictureSubdir}\\{valvaRiaPictureFileName}";
                        // File.Delete does not throw for a missing file, and deleting first lets
                        // File.Copy, which does not overwrite, succeed when a file of that name
                        // exists.
                        File.Delete(valvaRiaPictureFileName);
                        File.Copy(pictureFileName, valvaRiaPictureFileName);
                        WCProject.CurrentProject.SaveNewPhoto(observation, valvaRiaPictureFileName, picNum);
                        context.SaveChanges();

                        // Other listeners are told that the observation changed, together with its
                        // runtime type.
                        Messaging.SpreadMessage(WCProject.CurrentProject, Core.Messages.SectionUpdated, observation, observation.GetType());
                    }
                });
            }
            catch (Exception e)
            {
                Console.WriteLine("AddPicture error: " + e.Message);
            }
        }

        /// <summary>
        /// Viewer mode applies unless the licence is in full mode and the scan module is enabled.
        /// </summary>
        private static bool scanExInViewerMode()
        {
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != LicMode.Full)
            {
                return true;
            }
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.WCScanExplorer).Value == LicResult.ModuleEnabled)
            {
                return false;
            }
            return true;
        }

        #endregion ValvaRia observations

        #region ValvaRiaObservation -> ScanExplorer communication

        /// <summary>
        /// When scan explorer sends some message.
        /// </summary>
        /// <param name="projectPK">Project key.</param>
        /// <param name="payload">Message type followed by its parameters.</param>
        public static void MsgFromScanExplorer(string projectPK, string payload)
        {
            // The payload is split on semicolons; the first item is the command and the rest are
            // positional parameters. An empty payload gives the command "" and matches no case.
            var parameters = payload.Split(';').ToList();
            string message = parameters[0];
            parameters.RemoveAt(0);
            switch (message)
            {
                case "OPENED":
                    // The process is up, so the start flag is cleared and INIT is sent with the
                    // licence-derived mode and the current language.
                    m_isScanExLoading = false;
                    Init(TORLATIXCommon.Application.Environment.ProgramRoot, scanExInViewerMode(), Translation.CurrentLanguage);
                    break;

                case "INITIALIZED":
                    ProgressNotification.ProgressSimple(null, 1, Msg(CLASS_NAME, "m_ScanExInterface_MsgFromScanExplorer_ScanExplorerInitialized", "ScanExplorer has been initialized"));
                    LoadingBoxGateway.Close(false);
                    // This is where a scan requested before the viewer started is finally loaded,
                    // because LoadScan returned right after StartScanEx.
                    if (m_currentObject != null)
                    {
                        LoadScan(m_currentObject);
                    }
                    break;

                case "DELETEOBSERVATION":
                    // Observation was deleted in ScanExplorer. Delete it in database.
                    try
                    {
                        Super.MainVideoContainer.Reset();
                        // Load takes the deleted graphic's fields, including its ValvaRiaID, from
                        // the parameters.
                        m_currentGraphic.Load(parameters);
                        Lock(m_currentGraphic.ValvaRiaID);
                        FormBase.ActiveForm.DeleteObservation(m_currentGraphic.ValvaRiaID);
                    }
                    catch (Exception e)
                    {
                        VXMessageBox.Show(Txt(CLASS_NAME, "DeleteObservation_Failed", "The observation could not be deleted") + ": " + e.Message, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Unlock runs whether or not deletion failed, so the viewer is always told the
                    // observation is closed.
                    Unlock();
                    break;

                case "CHANGED":
                    // Load with edit true makes OpenEditObservation edit the existing record
                    // instead of creating one.
                    m_currentGraphic.Load(parameters, true);
                    Lock(m_currentGraphic.ValvaRiaID);
                    try
                    {
                        OpenEditObservation();
                    }
                    catch
                    {
                        // Any exception from opening the window is swallowed and only releases the
                        // lock.
                        Unlock();
                    }
                    break;

                case "SELECTED":
                    // Get ValvaRia ID from payload and send notification form.
                    try
                    {
                        // "NOTHING" means the selection was cleared in the viewer; otherwise the
                        // selected graphic's primary key is pushed to the active form's model.
                        if (parameters[0].Equals("NOTHING"))
                        {
                            m_currentGraphic.Reset();
                        }
                        else
                        {
                            m_currentGraphic.Load(parameters);
                            ((IObservationObjectModel)FormBase.ActiveForm.Model).ObservationId = m_currentGraphic.ValvaRiaID;
                        }
                    }
                    catch (Exception)
                    {
                        // Ignored.
                    }
                    break;

                case "LOADED":
                    m_isLoading = false;
                    // The scan is usable from here on, so position and change commands start to go
                    // out.
                    m_isReady = true;

                    // Show ScanEx when visibility is false
                    SendToScanExplorer("SHOW");

                    if (m_currentObject is TORLATIX.ValvaRia.Data.EF.SECOBS obs)
                    {
                        // Null distance or clock values become 0; SetPosition then subtracts the
                        // record's V_OBS_Distance before sending.
                        float distance = 0;
                        float clockH = 0;
                        if (obs.OBS_Distance != null)
                        {
                            distance = (float)obs.OBS_Distance.Value;
                        }
                        if (obs.OBS_ClockPos1 != null)
                        {
                            clockH = obs.OBS_ClockPos1.Value;
                        }
                        SetPosition(distance, clockH, -1);
                    }

                    ScanLoaded?.Invoke(Form.ActiveForm, new EventArgs());
                    break;

                case "CREATED":
                    m_currentGraphic.Load(parameters);
                    try
                    {
                        // The flag is reset only when OpenEditObservation returns normally.
                        IsNewObservation = true;
                        OpenEditObservation();
                        IsNewObservation = false;
                    }
                    catch
                    {
                        Unlock();
                    }
                    break;

                case "CLOSED":
                    ProgressNotification.ProgressSimple(null, 1, Msg(CLASS_NAME, "StopInterface_InterfaceClosed", "ScanExplorer has been closed"));
                    // Clean up.
                    m_isReady = false;
                    m_isLoading = false;
                    m_isScanExLoading = false;
                    m_isOpenFromVX = false;
                    break;

                #region Video

                case "PHOTO_1_2":
                    // Empty string means user canceled opening.
                    if (!parameters[0].Equals("NOTHING"))
                    {
                        AddPicture(parameters[0], "PI1");
                    }
                    if (!parameters[1].Equals("NOTHING"))
                    {
                        AddPicture(parameters[1], "PI2");
                    }
                    RefreshObservation();
                    break;

                case "PHOTO1":
                    // Empty string means user canceled opening.
                    if (!parameters[0].Equals("NOTHING"))
                    {
                        AddPicture(parameters[0], "PI1");
                    }
                    RefreshObservation();
                    break;

                case "PHOTO2":
                    // Empty string means user canceled opening.
                    if (!parameters[0].Equals("NOTHING"))
                    {
                        AddPicture(parameters[0], "PI2");
                    }
                    RefreshObservation();
                    break;

                #endregion Video

                // Receive new position and store it until GetPositionAsync method finishes.
                case "DISTANCEM":
                    if (m_currentGraphic != null)
                    {
                        // The value arrives in metres; a project in feet divides by 0.3048, so
                        // 3.048 becomes 10.
                        decimal distance = Convert.ToDecimal(parameters[0]);

                        if (WCProject.CurrentProject.ProjectUnit() == "ft")
                        {
                            distance = distance / Convert.ToDecimal(0.3048);
                        }

                        m_currentGraphic.Distance = distance;
                    }
                    // The flag is set after the distance is stored, so WaitForPositionAsync reads
                    // the new value.
                    m_isPositionInfoReceived = true;
                    break;

                // Unlock to other lock operations.
                case "OBSERVATIONNOTFOUND":
                    // The viewer could not find the observation, so the lock taken for it is
                    // released.
                    Unlock();
                    break;

                // Scan finished
                case "SCAN_FINISHED":
                    // The first parameter is the folder holding the scan's images.
                    ScanFinished?.Invoke(Form.ActiveForm, new ScanFinishEventArgs()
                    {
                        ImageFolder = parameters[0]
                    });
                    break;

                // Other error during scanining
                case "SCAN_ERROR":
                    ScanEndedWithError?.Invoke(Form.ActiveForm, new ScanErrorEventArgs()
                    {
                        ErrorMsg = parameters[0]
                    });
                    break;
            }
        }

        #region Lock and register

        /// <summary>
        /// Lock and register click on ValvaRia observation.
        /// </summary>
        public static void Lock(Guid observationPK)
        {
            // Sends OBSERVATIONISOPEN and sets IsLocked, which holds back SetPosition,
            // MoveObservation, DeleteObservation and LoadScan until Unlock.
            SendToScanExplorer("OBSERVATIONISOPEN", observationPK.ToString());
            m_currentGraphic.IsLocked = true;
        }

        /// <summary>
        /// ValvaRia observation was closed, so unlock and send notification form.
        /// </summary>
        public static void Unlock()
        {
            // Send lock form with same ID.
            SendToScanExplorer("OBSERVATIONISCLOSED", m_currentGraphic.Id.ToString(), m_currentGraphic.ValvaRiaID.ToString());
            // The lock is cleared before SetPosition, which would otherwise return at once; a
            // graphic loaded from the viewer (Id not -1) is sent back to its stored distance and
            // clock.
            m_currentGraphic.IsLocked = false;
            if (m_currentGraphic != null && m_currentGraphic.Id != -1)
            {
                SetPosition((float)m_currentGraphic.Distance, (float)m_currentGraphic.ClockPosition, -1);
            }
        }
        #endregion

        public static void StopInterface()
        {
            StopScanEx();
        }

        #endregion ValvaRiaObservation -> ScanExplorer communication

        #region ScanExplorer
        private static void StopScanEx()
        {
            // Flags are cleared before Unlock, so its SetPosition finds the session not ready and
            // sends nothing; m_isOpenFromVX stays set until the CLOSED reply.
            m_isReady = false;
            m_isLoading = false;
            m_startedFromAImodule = false;
            Unlock();
            SendToScanExplorer("CLOSE");
        }

        /// <summary>
        /// Init ScanExplorer.
        /// </summary>
        /// <param name="applicationPath">Application path to files like ogg sounds.</param>
        /// <param name="viewer">Start ScanExplorer in viewer mode.</param>
        /// <param name="language">Language code.</param>
        public static void Init(string applicationPath, bool viewer = false, string language = "USA")
        {
            // Viewer mode selects the viewer product mode string; the mode and language are the
            // only INIT parameters.
            string prdMode = viewer ? "VALVARIA_VIEWER" : "VALVARIA_SCANEXPLORER";
            SendToScanExplorer("INIT", prdMode, language);
        }

        public static void StartScan(double deltaInM)
        {
            // The delta is formatted with two decimals in the invariant culture, so 0.5 is sent as
            // "0.50".
            SendToScanExplorer("RUN_SCAN", deltaInM.ToString("F2", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Delete graphic.
        /// </summary>
        /// <param name="observationPK">ValvaRia observation id.</param>
        public static void DeleteObservation(Guid observationPK)
        {
            // Ignored while no scan is loaded or an observation is open.
            if (!m_isReady || m_currentGraphic.IsLocked)
            {
                return;
            }
            SendToScanExplorer("DELETEGRAPHIC", observationPK.ToString());
        }

        /// <summary>
        /// Distance update.
        /// </summary>
        public static void DistanceChanged(float distance, bool observationChanged = false)
        {
            // Positions from the host are sent at most once a second unless observationChanged is
            // set: with a last send at time t, a call at t+0.4 s is dropped, not queued, and one
            // at t+1.2 s is sent.
            var timeDiff = DateTime.UtcNow - m_lastDistanceSend;
            if (observationChanged || timeDiff.TotalMilliseconds > 1000.0) // Instant update when observation was changed, otherwise in 1 second
            {
                SetPosition(distance, 0f, -1);
                m_lastDistanceSend = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Set position in ScanExplorer.
        /// </summary>
        /// <param name="distance"></param>
        /// <param name="clockH"></param>
        /// <param name="id">Explicit graphic ID.</param>
        public static void SetPosition(float distance, float clockH, int id)
        {
            // When the loaded record is an observation, the absolute distance is made relative to
            // it: an observation at 10 and a distance of 12.5 send 2.5.
            if (m_currentObject is IObservation obs)
            {
                float fixDistance = -1;

                if (obs.V_OBS_Distance != null)
                {
                    fixDistance = (float)obs.V_OBS_Distance.Value;
                }

                // A null record distance becomes -1 here and nothing is sent.
                if (fixDistance <= -1)
                {
                    // Do not recognize negative distance.
                    return;
                }

                float d = distance - fixDistance;
                // A position before the observation's start, such as 9 against 10, is not sent.
                if (d < 0)
                {
                    return;
                }

                distance = d;
            }

            // Checked after the conversion, so a not-ready or locked session drops the command as
            // well.
            if (!m_isReady || m_currentGraphic.IsLocked)
            {
                return;
            }

            SendToScanExplorer("SETPOSITION", distance.ToString(), clockH.ToString(), id.ToString());
        }

        public static async Task<decimal> GetPositionAsync()
        {
            // The flag is cleared before the request so that an earlier DISTANCEM reply does not
            // count as the answer.
            m_isPositionInfoReceived = false;
            // Send GetCurrentPosition message
            SendToScanExplorer("GET_PARAM", "DISTANCEM");

            // On timeout the result is 0; on success it is CurrentDistance, already converted to
            // feet for projects in feet.
            if (await WaitForPositionAsync())
            {
                return CurrentDistance;
            }
            return default;
        }

        /// <summary>
        /// Load scan for current inspection.
        /// </summary>
        public static void LoadScan(EntityObject record)
        {
            // Runs inside a database action so that media rows can be queried through its context.
            WCProject.CurrentProject.UserDatabase.ExecuteAction((TORLATIX.ValvaRia.Data.EF.WCUSEREntities context) =>
            {
                // The record is stored even when no media is found, so a later INITIALIZED reply
                // still reloads it.
                m_currentObject = record;

                if (FindAvailableMedia(context, record) is { } media)
                {
                    LoadScan(media);
                }
                else
                {
                    ProgressNotification.ProgressSimple(null, 1, Msg(CLASS_NAME, "LoadCurrentSection_ScanNotLoadable", "Scan could not be loaded"));
                }
            });
        }

        public static void HideScanEx() => SendToScanExplorer("HIDE");



        private static void LoadScan(TORLATIX.ValvaRia.LOGIC.ObservationMedia observationMedia)
        {
            // Rejects a load with no file name, before StartInterface has run, during a pending
            // scan load or while the process is starting.
            if (observationMedia.OMM_FileName == null || !m_isStarted || m_isLoading || m_isScanExLoading)
            {
                return;
            }

            // decide if we have to use ScanEx or PanoramoViewer
            m_UsePanoramoViewer = false;
            // The choice is made in order: the AI module always uses the panorama viewer, then
            // ".ipf" files (compared in lower case) follow the UsePanoramoViewerForIPF setting in
            // the "ScanEx" section, and otherwise the file is probed unless DisableIPFautodetect
            // is set.
            if (m_startedFromAImodule)
            {
                m_UsePanoramoViewer = true;
            }
            else if (Path.GetExtension(observationMedia.OMM_FileName).ToLower() == ".ipf")
            {
                var config = new clsConfiguration(clsCore.RunningAppName);

                bool isUsePanoramo = config.GetBool("ScanEx", "UsePanoramoViewerForIPF", false);
                if (isUsePanoramo == true)
                {
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, nameof(ScanExInteraction),
                        nameof(LoadScan), "Starting PanoramoViewer instead of ScanEx");
                    m_UsePanoramoViewer = true;
                }
                else
                {
                    bool disableIPFautodetect =
                        config.GetBool("ScanEx", "DisableIPFautodetect", false);
                    // autodetect 4k scan
                    if (disableIPFautodetect == false)
                    {
                        RP rp = new RP();
                        string file = Path.Combine(WCProject.CurrentProject.Directory.ModuleScanExPath, observationMedia.OMM_FilePath, observationMedia.OMM_FileName);
                        // When RP cannot open the file, the panorama viewer is chosen; CloseFile
                        // runs after the probe in both outcomes.
                        if (!rp.OpenFile(file, false))
                        {
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, nameof(ScanExInteraction),
                                nameof(LoadScan), "Starting PanoramoViewer instead of ScanEx (no RIFF format detected)");
                            m_UsePanoramoViewer = true;
                        }
                        rp.CloseFile();
                    }
                }
            }

            // The panorama viewer is refused while the scan viewer is open, and the user is told
            // to close it.
            if (m_UsePanoramoViewer && IsScanExRunning())
            {
                // ScanEx is running, ask user to close it
                VXMessageBox.Show(Txt(CLASS_NAME, "scanExCantShow4K",
                                  "ScanEx must be closed before 4k scans are loaded.\n4k scans must be loaded with TORLATIX Panoramo Viewer"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Start ScanEx if not started.
            if (!IsRunning())
            {
                StartScanEx();
                return; // Nothing more to do. Scan will open with InitState when ScanEx is started.
            }
            // A viewer is running that this class did not start, so the user is warned and nothing
            // is loaded.
            if (!m_isOpenFromVX)
            {
                VXMessageBox.Show(Txt(CLASS_NAME, "scanExAlreadyRunning", @"ScanEx already running, please stop this instance!"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (m_currentGraphic.IsLocked)
            {
                // Do nothing when uploaded observichin is open in ValvaRia.
                return;
            }

            // m_isLoading stays true until LOADED arrives.
            m_isLoading = true;
            ProcessScan(observationMedia);
        }
        /// <summary>
        /// Sends the scan file and working folders to the viewer, or stops the session when the
        /// file is missing.
        /// </summary>
        private static void ProcessScan(TORLATIX.ValvaRia.LOGIC.ObservationMedia observationMedia)
        {
            m_currentMainObjectName = observationMedia.OMM_FileName;

            string pictureDir = string.Empty;

            string videoDir = WCProject.CurrentProject.Directory.VideoPath;

            // Section and lateral modes share the section video folder, node mode uses the node
            // folder, and any other mode keeps the general video folder.
            switch (WCProject.CurrentProject.ActiveSecLatNod.ToUpperInvariant())
            {
                case "SEC":
                case "LAT":
                    videoDir = WCProject.CurrentProject.Directory.VideoSecPath;
                    break;

                case "NOD":
                    videoDir = WCProject.CurrentProject.Directory.VideoNodPath;
                    break;
            }

            string fileToOpen = Path.Combine(WCProject.CurrentProject.Directory.ModuleScanExPath, observationMedia.OMM_FilePath, observationMedia.OMM_FileName);
            if (File.Exists(fileToOpen))
            {
                ProgressNotification.ProgressSimple(null, 1, $"{Msg(CLASS_NAME, "LoadCurrentSection_SectionFile", "Loading scan in ScanExplorer")}: {fileToOpen}");
                // The session stays not ready until LOADED, so commands sent meanwhile are held
                // back.
                m_isReady = false;

                string combined = fileToOpen + ";" + videoDir + ";" + pictureDir + ";" + WCProject.CurrentProject.ProjectUnit() + ";" + WCProject.CurrentProject.ActiveSecLatNod.ToUpperInvariant();

                SendToScanExplorer("LOADPROJECT", combined);
                ProgressNotification.ProgressSimple(null, 1, Msg(CLASS_NAME, "LoadCurrentSection_ScanLoaded", "Scan succesfully loaded in ScanExplorer"));
            }
            else
            {
                // StopScanEx closes the viewer and clears the ready flag, and m_isLoading is then
                // cleared as well so a later load is not blocked; the message names the disk the
                // media is recorded on.
                StopScanEx();
                m_isLoading = false;
                ProgressNotification.ProgressSimple(null, 1, $"{Msg(CLASS_NAME, "LoadCurrentSection_HeaderFileNotFound", "No header file found for ScanExplorer")}, {fileToOpen}");
                MediaHelper.ShowWrongDiskMessage(observationMedia.OMM_TargetDisk);
                return;
            }
        }
        /// <summary>
        /// ScanExplorer will resend changed observation.
        /// </summary>
        public static void ChangeObservation(decimal graphicID, string observation, string opCode)
        {
            // Sends nothing until the scan is loaded; the viewer answers by sending the changed
            // observation back.
            if (!m_isReady)
            {
                return;
            }
            SendToScanExplorer("CHANGED", graphicID.ToString(), observation, opCode);
        }

        public static void CheckObservation(IObservation observation)
        {
            if (!m_isReady)
            {
                return;
            }
            // Only section observations are forwarded; all other observation types are ignored.
            switch (observation)
            {
                case TORLATIX.ValvaRia.Data.EF.SECOBS secObs:
                    SendToScanExplorer("CHECKOBSERVATION", secObs.OBS_PK.ToString());
                    break;
            }
        }
        #endregion ScanExplorer
        #endregion Interface Events

        #region Helper methods
        private static async Task<bool> WaitForPositionAsync()
        {
            var attempt = 0;
            // Polls every 200 ms for at most 10 rounds, so it gives up after about two seconds and
            // returns true as soon as DISTANCEM has arrived.
            while (!m_isPositionInfoReceived && attempt < 10)
            {
                await Task.Delay(200);
                attempt++;
            }
            return m_isPositionInfoReceived;
        }
        #endregion Helper methods

        #region Graphic class

        /// <summary>
        /// Holds the fields of the graphic the viewer last reported, together with the open and
        /// lock state used on the host side.
        /// </summary>
        private class Graphic
        {
            public int Id { get; set; }
            public bool IsEdit { get; set; }
            public bool IsLocked { get; set; }
            public bool HasPhoto1 { get; set; }
            public bool HasPhoto2 { get; set; }
            /// <summary>
            /// True only when both photo flags are set.
            /// </summary>
            public bool HasPhotos => HasPhoto1 && HasPhoto2;
            public string ObsCode { get; set; }
            public decimal Distance { get; set; }
            public decimal ClockPosition { get; set; }
            public decimal MinClockPosition { get; set; }
            public decimal MaxClockPosition { get; set; }
            public Guid ValvaRiaID { get; set; }
            public EntityObject LinkedObject { get; set; }
            /// <summary>
            /// A graphic counts as selected once it carries a non-empty ValvaRiaID.
            /// </summary>
            public bool IsSelected => ValvaRiaID != Guid.Empty;

            public Graphic()
            {
                // Starting from Reset makes every new instance begin with the -1 and empty values
                // that the Current properties and Unlock test against.
                Reset();
            }

            public void Load(List<string> parameters, bool edit = false)
            {
                // Resetting first means fields missing from a short parameter list keep their
                // unset values rather than data from the previous graphic.
                Reset();

                // The list will be empty if only Id was selected.
                IsEdit = edit;

                // Fields are read by position in the split payload: 0 Id, 2 ObsCode, 3 Distance, 4
                // clock, 5 min clock, 6 max clock, 7 photo 1, 8 photo 2, 12 ValvaRia PK. Other
                // positions are skipped, and a short list only fills the leading fields.
                for (var i = 0; i < parameters.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                            Id = Convert.ToInt32(parameters[0]);
                            break;
                        case 2:
                            ObsCode = parameters[2];
                            break;
                        case 3:
                            Distance = Convert.ToDecimal(parameters[3]);
                            break;
                        case 4:
                            ClockPosition = Convert.ToDecimal(parameters[4]);
                            break;
                        case 5:
                            MinClockPosition = Convert.ToDecimal(parameters[5]);
                            break;
                        case 6:
                            MaxClockPosition = Convert.ToDecimal(parameters[6]);
                            break;
                        case 7:
                            // Each photo flag is set only when its field matches the exact marker
                            // text.
                            HasPhoto1 = parameters[7].Equals("TakePic1");
                            break;
                        case 8:
                            HasPhoto2 = parameters[8].Equals("TakePic2");
                            break;
                        case 12:
                            // An unparsable key still gets a fresh Guid, so IsSelected becomes
                            // true and later commands carry a non-empty key.
                            if (Guid.TryParse(parameters[12], out var result))
                            {
                                ValvaRiaID = result;
                            }
                            else
                            {
                                ValvaRiaID = Guid.NewGuid();
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// Id -1 is the value Unlock checks to skip repositioning, and an empty ValvaRiaID
            /// makes IsSelected false.
            /// </summary>
            public void Reset()
            {
                Id = -1;
                ObsCode = null;
                Distance = -1;
                ClockPosition = -1;
                MinClockPosition = -1;
                MaxClockPosition = -1;
                IsEdit = false;
                IsLocked = false;
                HasPhoto1 = false;
                HasPhoto2 = false;
                ValvaRiaID = Guid.Empty;
                LinkedObject = null;
            }
        }
        #endregion Graphic
    }
}
