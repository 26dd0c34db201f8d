/*
 * These MainForm handlers serve menu functions: rating and deleting statistics, a work-order
 * query, 3D view, photo resizing, unfolding of observations, and opening checks for SQLCE and
 * SQLite project databases. Licensed features follow the same sequence: the key mode must be
 * valid, the module must check valid, LoginModule must return a positive handle, the work runs,
 * and LogoutSession releases that handle. The two database checks relocate or convert the files,
 * update the user and meta schemas, correct the stored project path and register both databases in
 * the system database. Only after all of that do they pass the project key to the caller's
 * callback.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Data.SQLITE;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APIIntegration;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Unfolding;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, TORLATIX.ValvaRia.IMainForm
    {
        #region Scoring

        /// <summary>
        /// Each failed licensing step returns silently with no message. The dialog gets filter sets
        /// only for filters that are active, so rating is limited to the objects the project
        /// currently shows.
        /// </summary>
        public void RunFunction_Scoring()
        {
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Valid)
            {
                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.RatingGrading).Value == LicResult.Valid)
                {
                    int moduleHandle = ValvaRiaCommon.Application.Environment.CurrentLicense.LoginModule(Modules.RatingGrading);
                    if (moduleHandle > 0)
                    {
                        using (RatingDialog dlg = new RatingDialog())
                        {
                            var filter = (LOGIC.Filter.VxFilter)TORLATIX.ValvaRia.Database.Filter.VxFilterProvider.VxFilter;
                            // A set is filled when its own filter or any connected filter is
                            // active. GetSectionIds(false) feeds SectionFilter and
                            // GetSectionIds(true) feeds LateralFilter. Any set not assigned keeps
                            // the dialog's own default.
                            if (filter.IsSectionFilterActive || filter.IsAnyConnectedFilterActive())
                                dlg.SectionFilter = new HashSet<Guid>(WCProject.CurrentProject.ProjectModel.GetSectionIds(false));
                            if (filter.IsLateralFilterActive || filter.IsAnyConnectedFilterActive())
                                dlg.LateralFilter = new HashSet<Guid> (WCProject.CurrentProject.ProjectModel.GetSectionIds(true));
                            if (filter.IsNodeFilterActive || filter.IsAnyConnectedFilterActive())
                                dlg.NodeFilter = new HashSet<Guid>(WCProject.CurrentProject.ProjectModel.GetNodeIds());

                            dlg.ShowDialog();

                            // The module session is released as soon as the modal dialog returns,
                            // before the project is refreshed.
                            ValvaRiaCommon.Application.Environment.CurrentLicense.LogoutSession(moduleHandle);

                            // The project is refreshed only when the dialog reports that the
                            // rating finished, so a cancelled dialog leaves the views as they are.
                            if (dlg.IsFinished)
                            {
                                RunFunction_ProjectRefresh();
                            }
                        }
                    }
                }
            }
        }

        public void RunFunction_RemoveScoring()
        {
            // DeleteStatistics returns a bool that picks the message icon and text. The refresh
            // afterwards runs on both outcomes.
            if (WCProject.CurrentProject.UserDatabase.DeleteStatistics())
            {
                // Inform user that statistics were deleted
                VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MsgStatDeleteSuccess", "Statistics values sucessfully deleted."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Informe user that deletation failed
                VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MsgStatDeleteFailed", "Statistics values deletation failed."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            RunFunction_ProjectRefresh();
        }

        #endregion

        #region Work Order

        /// <summary>
        /// The current job comes from the Tag of WorkOrderCurrentJob; if that is not a JOBVAR, the
        /// method returns before preparing any query. Only the name "GAEBSTATUS" runs a query,
        /// compared case-insensitively through ToUpperInvariant. Any other name leaves dataSet null
        /// and reaches the no-result notice.
        /// </summary>
        public void RunFunction_ExecuteWorkOrderQuery(string queryName)
        {
            DataSet dataSet = null;
            Guid workOrderJobVarPk = Guid.Empty;

            if (Super.TheMainForm.WorkOrderCurrentJob.Tag is JOBVAR job)
                workOrderJobVarPk = job.JV_PK;
            else
                return;
            var query = Query.PrepareQuery(WCProject.CurrentProject, Query.Predefined.InUse, true);
            if (queryName.ToUpperInvariant() == "GAEBSTATUS")
            {
                dataSet = query.Execute_WorkOrderRehabilitated(workOrderJobVarPk);
            }
            if (dataSet == null)
            {
                // queryName fills the {0} placeholder of the translated no-result text.
                ProgressNotification.ProgressSimple(this, -1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_ExecuteQuery_NoResult", "The query ({0}) did not return any result", queryName));
                return;
            }
        }

        #endregion

        #region 3D View

        public void RunFunction_WC3D()
        {
            // Without an open project the 3D interface is not started.
            if (WCProject.CurrentProject == null)
                return;

            AlnoLorInteraction.StartInterface();
        }

        #endregion

        #region Resize photo

        public void RunFunction_PhotoResize()
        {
            using (PhotoResizeHandler dialog = new PhotoResizeHandler())
            {
                // The dialog is shown only when Prepare returns true.
                if (dialog.Prepare())
                {
                    dialog.Show();
                }
            }
        }

        #endregion

        #region ValvaRia Unfolding

        private void RunFunction_Unfolding()
        {
            if (WCProject.CurrentProject == null)
                return;

            // The active form's model is cast to IObservationObjectModel. At least one observation
            // must exist before any licensing or video handling happens.
            if (((IObservationObjectModel)FormBase.ActiveForm.Model).Observations.Count == 0)
            {
                VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRiaUnfolding_NoObservation", "No observation present."), "ValvaRia VX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Licensed types are appended in the fixed order DigiSewer, Panoramo, RPP, and unfType
            // is overwritten each time. It therefore ends as the last licensed type. Example: with
            // DigiSewer and RPP licensed, the list has two entries and unfType is RPP until the
            // user picks. With exactly one licensed type, that type is used and no dialog appears.
            ValvaRiaUnfolding.enmUnfolding unfType = ValvaRiaUnfolding.enmUnfolding.DigiSewer;
            bool sendStopCommand;
            bool liveVideoNecessary;
            var unfoldingTypeList = new List<KeyValuePair<string, int>>();
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.DigiSewer).Value == LicResult.Valid)
            {
                unfoldingTypeList.Add(new KeyValuePair<string, int>("DigiSewer", (int)(ValvaRiaUnfolding.enmUnfolding.DigiSewer)));
                unfType = ValvaRiaUnfolding.enmUnfolding.DigiSewer;
            }
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.IBAKPanoramo).Value == LicResult.Valid)
            {
                unfoldingTypeList.Add(new KeyValuePair<string, int>("Panoramo", (int)(ValvaRiaUnfolding.enmUnfolding.Panoramo)));
                unfType = ValvaRiaUnfolding.enmUnfolding.Panoramo;
            }
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.RPP).Value == LicResult.Valid)
            {
                unfoldingTypeList.Add(new KeyValuePair<string, int>("RPP", (int)(ValvaRiaUnfolding.enmUnfolding.RPP)));
                unfType = ValvaRiaUnfolding.enmUnfolding.RPP;
            }

            if (unfoldingTypeList.Count == 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Application, "TORLATIX.App.ValvaRia.VX.MainForm", "ExecUnfolding", "No unfolding type is licensed");

                ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRiaUnfolding_NoUnfoldingLicensed", "No unfolding type is licensed."));
                return;
            }

            if (unfoldingTypeList.Count > 1)
            {
                // The preselection is read from the [Setting] UnfoldingType key with a default of
                // 1. The first element of the returned object array is cast to int.
                int unfoldingTypeSelection = (int)((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).Get("[Setting]", "UnfoldingType", 1))[0];

                using (dlgListSelection dlg = new dlgListSelection("ValvaRia VX",
                        Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRiaUnfolding_SelectUnflodingType", "Select the unfolding type"),
                        unfoldingTypeList,
                        unfoldingTypeSelection))
                {
                    dlg.imgOK = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");
                    dlg.imgCancel = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
                    // Cancelling the selection ends the method before any video or license change.
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;

                    var selectedItem = dlg.SelectedItem;
                    unfType = (ValvaRiaUnfolding.enmUnfolding)selectedItem.Value;

                    ((BaseConfig)TORLATIXCommon.Application.Configuration).Set("[Setting]", "UnfoldingType", ConfigControl.Value, (int)unfType);
                    SaveConfiguration();
                }
            }

            // The grabber state is captured before anything is stopped. The Grab_Live bit tested
            // near the end therefore reflects the state from before unfolding.
            var grabberState = Super.MainVideoContainer.GetVCRState();

            // Grab_Processing is tested as a bit flag. If the user does not answer Yes, unfolding
            // is abandoned and recording keeps running.
            if ((grabberState & global::ValvaRia.VideoInterfaces.enmGrabberStates.Grab_Processing) == global::ValvaRia.VideoInterfaces.enmGrabberStates.Grab_Processing)
            {
                if (VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRiaUnfolding_AskStopRecording", "Video recording is running. Do you want to stop it?"), "ValvaRia VX", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                Super.MainVideoContainer.Stop();
            }

            // This maps the chosen type to the module whose license is logged in and to two flags.
            // DigiSewer also requires the section form to be the active MDI child. RPP neither
            // shuts down the communication channel nor the live video. Any other value returns
            // without action.
            Modules unfMod = Modules.Unfolding;
            switch (unfType)
            {
                case ValvaRiaUnfolding.enmUnfolding.DigiSewer:
                    if (Super.TheMainForm.ActiveMdiChild != WCProject.CurrentProject.SectionForm)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Application, "TORLATIX.App.ValvaRia.VX.MainForm", "ExecUnfolding", "DigiSewer can be used in sections only");

                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRiaUnfolding_OnlyForSections", "DigiSewer can be used in sections only."));
                        return;
                    }
                    unfMod = Modules.DigiSewer;
                    sendStopCommand = true;
                    liveVideoNecessary = true;
                    break;
                case ValvaRiaUnfolding.enmUnfolding.Panoramo:
                    unfMod = Modules.IBAKPanoramo;
                    sendStopCommand = true;
                    liveVideoNecessary = true;
                    break;
                case ValvaRiaUnfolding.enmUnfolding.RPP:
                    unfMod = Modules.RPP;
                    sendStopCommand = false;
                    liveVideoNecessary = false;
                    break;
                default:
                    return;
            }

            // The license is checked again, now for the specific module mapped above rather than
            // for the module list used to build the choices.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Valid)
            {
                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(unfMod).Value == LicResult.Valid)
                {
                    int moduleHandle = ValvaRiaCommon.Application.Environment.CurrentLicense.LoginModule(unfMod);
                    if (moduleHandle <= 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.Application, "TORLATIX.App.ValvaRia.VX.MainForm", "ExecUnfolding", "Can't get requested license: " + unfMod.ToString());

                        ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ValvaRiaUnfolding_NoLicense", "Can't get requested unfolding license"));
                        return;
                    }

                    if (sendStopCommand)
                    {
                        // The shutdown function is sent, then a 200 ms pause follows before the
                        // channel is closed. The matching Init at the end reopens the channel only
                        // under the same flag.
                        Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ValvaRiaShutdown, 1, 0, 0);
                        System.Threading.Thread.Sleep(200);
                        Super.ValvaRiaCOMM.Shutdown();
                    }

                    if (liveVideoNecessary)
                    {
                        Super.MainVideoContainer.ShutDownFromExtern();
                    }

                    // This is evaluated after ShutDownFromExtern, so it reflects the container
                    // mode at the moment unfolding starts.
                    bool liveVideoMode = Super.HasActiveVideoContainer && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo;
                    // Unfolding runs inside the user database's ExecuteAction and receives its
                    // WCUSEREntities context and the communication object.
                    WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities context) =>
                    {
                        ValvaRiaUnfolding unfolding = new ValvaRiaUnfolding(context);
                        unfolding.Start(unfType, Super.ValvaRiaCOMM, liveVideoMode);
                    });

                    // The license is released first. Then the grids are refreshed and the
                    // observations reloaded, so results written by the unfolding become visible.
                    ValvaRiaCommon.Application.Environment.CurrentLicense.LogoutSession(moduleHandle);
                    FormBase.RefreshDataGridsOnCurrentForm();
                    ((IObservationObjectModel)FormBase.ActiveForm?.Model).GetObservations();

                    // Live video is restored only for types that shut it down and only if the
                    // grabber had been live before.
                    if (liveVideoNecessary && ((grabberState & global::ValvaRia.VideoInterfaces.enmGrabberStates.Grab_Live) == global::ValvaRia.VideoInterfaces.enmGrabberStates.Grab_Live))
                    {
                        Super.MainVideoContainer.ShowLiveVideo();
                    }

                    if (sendStopCommand)
                    {
                        Super.ValvaRiaCOMM.Init();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The SQLCE database is moved into a "DB" subfolder when needed, and viewer projects are
        /// rejected. For databases holding a USRVER table, the user and meta schemas are updated,
        /// PRJ_Path is corrected, and both databases are registered. actionAfterCheck runs only
        /// when a project key is known, either passed in or read from the database.
        /// </summary>
        private void RunFunction_CheckAndUpdateAndRegisterProjectSQLCEVX(string ceFileName, Action<Guid> actionAfterCheck, bool registerGlobalVisibility = true, Guid? projectPk = null)
        {
            if (!CheckFileNameAndProject(ceFileName, projectPk))
                return;

            ConnectionInfo miInfoMeta = null;
            UserDatabase userDbConverted = null;
            MetaDatabase metaDbConverted = null;

            FileInfo fiFileName = new FileInfo(ceFileName);

            ConnectionInfo ciInfo = new ConnectionInfo(DatabaseType.SQLCE);
            ciInfo.ServerOrPath = fiFileName.Directory.FullName;
            ciInfo.DatabaseName = fiFileName.Name;

            // The folder name is compared case-insensitively with "DB". Example: C:\Proj\x.sdf
            // gives C:\Proj\DB, every top-level *.sdf is moved there, and the path becomes
            // C:\Proj\DB\x.sdf. If a "DB" subfolder already exists beside the file, the method
            // reports an error and stops instead of moving files into it.
            if (!fiFileName.Directory.Name.ToUpperInvariant().Equals("DB"))
            {
                if (Directory.Exists(Path.Combine(fiFileName.Directory.FullName, "DB")))
                {
                    ProgressNotification.ProgressException(this,
                        ExceptionHandling.CreateException(this.ToString(), "RunFunction_OpenProjectSQLCEVX_DBFolder", 0,
                        "Can't open the database as there is already a subfolder called 'DB'"));
                    return;
                }

                fiFileName.Directory.CreateSubdirectory("DB");
                foreach (var fiSDF in fiFileName.Directory.GetFiles("*.sdf", SearchOption.TopDirectoryOnly))
                {
                    fiSDF.MoveTo(Path.Combine(fiFileName.Directory.FullName, "DB", fiSDF.Name));
                }
                fiFileName = new FileInfo(Path.Combine(fiFileName.Directory.FullName, "DB", fiFileName.Name));

                // The connection info is rebuilt because the file now lives in the new subfolder.
                ciInfo = new ConnectionInfo(DatabaseType.SQLCE);
                ciInfo.ServerOrPath = fiFileName.Directory.FullName;
                ciInfo.DatabaseName = fiFileName.Name;
            }

            using (DataConnector dcTest = new DataConnector(ciInfo))
            {
                // Only the FileExists state proceeds; every other connection state is reported as
                // an access error.
                if (dcTest.TryConnect() == CheckStateType.FileExists)
                {
                    var dbActualProjectDir = (string)dcTest.ExecuteScalar("SELECT \"PROJECT\".\"PRJ_Path\" FROM PROJECT", out Exception exSql);
                    // A stored PRJ_Path beginning with "..\" marks the file as a viewer project.
                    // The return happens inside the using block, so actionAfterCheck is not
                    // invoked.
                    if (!string.IsNullOrEmpty(dbActualProjectDir) && dbActualProjectDir.StartsWith("..\\"))
                    {
                        LoadingBoxGateway.Close(false);
                        VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_OpenProjectSQLCEVX_ViewerDb", "This is a viewer project file.\n\rPlease open it with the ValvaRia VX Viewer only"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else if (dcTest.BrowseTables().Contains("USRVER"))
                    {
                        _ = (string)dcTest.ExecuteScalar("SELECT \"VER_Version\" FROM USRVER", out Exception e2);

                        //show old style projects from the ValvaRiaVX 5.0
                        TORLATIX.ValvaRia.DatabaseUpdater.CheckForUpdate.CheckForUpdateWCUSER(dcTest, this, out _);
                        dcTest.Open();
                        // The user database wraps a new WCUSER connector built on the already
                        // opened test connection.
                        userDbConverted = new UserDatabase(new DataConnector(dcTest, "WCUSER", true));

                        bool metaExists = true;
                        var projectOld = userDbConverted.FirstProject();
                        // The meta connection comes from the first project's stored info, with its
                        // folder redirected to the database folder. If that file is missing,
                        // "<name>_Meta.sdf" is tried next, then the first "*_Meta.sdf" in the
                        // folder. Example: x.sdf looks for x_Meta.sdf.
                        miInfoMeta = projectOld.GetMetaConnection();
                        miInfoMeta.ServerOrPath = fiFileName.Directory.FullName;
                        if (!File.Exists(miInfoMeta.FullName))
                        {
                            //the metaDb is now in the same directory as the userDb
                            //--> search for it accordingly
                            metaExists = false;
                            // Replace is case-sensitive, so a name ending in ".SDF" stays
                            // unchanged and only the folder search can find the meta file.
                            var fileNameMeta = ciInfo.DatabaseName.Replace(".sdf", "_Meta.sdf");
                            if (!File.Exists(Path.Combine(fiFileName.Directory.FullName, fileNameMeta)))
                                fileNameMeta = fiFileName.Directory.GetFiles("*_Meta.sdf").FirstOrDefault()?.Name ?? fileNameMeta;
                            if (File.Exists(Path.Combine(fiFileName.Directory.FullName, fileNameMeta)))
                            {
                                miInfoMeta.DatabaseName = fileNameMeta;
                                metaExists = true;
                            }
                        }
                        if (metaExists)
                        {
                            using (var dcMetaCheck = new DataConnector(miInfoMeta))
                                CheckForUpdate.CheckForUpdateWCMETA(dcMetaCheck, this);
                            // The meta schema is updated through a short-lived connector before
                            // being opened as WCMETA. If that connection does not reach
                            // FileExists, it is disposed and the user database's own MetaDatabase
                            // is used. In that case its connection info is what gets registered.
                            var tmpMeta = new DataConnector(new DataConnector(miInfoMeta), "WCMETA", true);
                            if (tmpMeta.TryConnect() == CheckStateType.FileExists)
                            {
                                metaDbConverted = new MetaDatabase(tmpMeta);
                                userDbConverted.SetMetaDbInfo(tmpMeta);
                            }
                            else
                            {
                                tmpMeta.Connector.Dispose();
                                metaDbConverted = userDbConverted.MetaDatabase;
                                miInfoMeta = metaDbConverted.Connector.InformationEx;
                            }
                        }

                        // The caller's projectPk is replaced by the first project's key. PRJ_Path
                        // becomes the parent of the DB folder, for example C:\Proj, and is
                        // committed before the database is disposed.
                        projectPk = projectOld.Data.PRJ_PK;
                        projectOld.Data.PRJ_Path = fiFileName.Directory.Parent.FullName;
                        userDbConverted.Commit();
                        userDbConverted.Dispose(); userDbConverted = null;
                        if (metaDbConverted != null && metaExists)
                        {
                            metaDbConverted.Dispose(); metaDbConverted = null;
                        }

                        // IgnoreDatabaseError stays true only while the user and meta databases
                        // are registered.
                        Super.IgnoreDatabaseError = true;
                        TORLATIXCommon.Application.Environment.SystemDatabase.RegisterUserDb(ciInfo, "ValvaRia VX open project wizard", globalVisible: registerGlobalVisibility);
                        TORLATIXCommon.Application.Environment.SystemDatabase.RegisterMetaDb(miInfoMeta, "ValvaRia VX open project wizard", globalVisible: registerGlobalVisibility);
                        Super.IgnoreDatabaseError = false;
                    }
                }
                else
                {
                    ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(this.ToString(), "RunFunction_OpenProjectSQLCEVX", 0, "Error accessing the database file"));
                }
            }

            // If the file had no USRVER table, projectPk is still the value passed in, and the
            // callback runs with it when it is not null.
            if (projectPk != null)
            {
                actionAfterCheck?.Invoke(projectPk.Value);
            }
        }

        /// <summary>
        /// The SQLite database goes through a fixed chain: file check, extension renaming,
        /// connection lookup, optional conversion, trigger check, schema updates, foreign-key
        /// repair, registration and path correction. Only after all of that does actionAfterCheck
        /// receive the key of the first non-deleted project.
        /// </summary>
        private void RunFunction_CheckAndUpdateAndRegisterProjectSQLITE(string ceFileName,
            Action<Guid> actionAfterCheck, bool registerGlobalVisibility = true, Guid? projectPk = null)
        {
            if (!CheckFileNameAndProject(ceFileName, projectPk))
                return;

            RenameProjectDBsToLowerExtension(new DirectoryInfo(Path.GetDirectoryName(ceFileName)));

            ConnectionInfo ciInfo = null;
            ConnectionInfo ciInfoMeta = null;
            // Without both user and meta connection infos, an access error is reported and nothing
            // is converted or registered.
            if (!APIDatabaseConnectivity.TryGetValidDatabaseConnectionInfos(ceFileName, out ciInfo, out ciInfoMeta))
            {
                ProgressNotification.ProgressException(this, ExceptionHandling.CreateException(this.ToString(),
                    "RunFunction_OpenProjectSQLITE", 0, "Error accessing the database file"));
                return;
            }
            // Conversion runs on the user database, then on the meta database only if its data
            // source file exists. Both report progress to the same splash screen, which is closed
            // afterwards.
            if (ConnectionProvider.IsConvertVC500DbRequired(ceFileName))
            {
                SplashScreenGateway.Show(this, 115);
                SplashScreenGateway.SetInfo(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "OpenSQLiteProject_Convert_WCUser", "Open SQLite project"));
                ConnectionProvider.ConvertVC500Db(ceFileName, (t) => SplashScreenGateway.UpdateProgress(t));
                var metaDataSource = ciInfoMeta.DataSource;
                if (File.Exists(metaDataSource))
                {
                    ConnectionProvider.ConvertVC500Db(metaDataSource, (t) => SplashScreenGateway.UpdateProgress(t));
                }
                SplashScreenGateway.Close();
            }

            var dcUser = new DataConnector(ciInfo);
            var dcMeta = new DataConnector(ciInfoMeta);

            // A failure while checking or dropping triggers is only logged; the update still runs.
            var exTrigger = CheckForUpdate.CheckAndDropTriggersIfNecessary(dcUser);
            if (exTrigger != null)
                _logger.Exception(exTrigger, "");

            CheckForUpdate.CheckForUpdateWCUSER(dcUser, this, out _);
            CheckForUpdate.CheckForUpdateWCMETA(dcMeta, this);
            // The meta connector is disposed right after its update. The user connector stays open
            // for the foreign-key repair and the project lookup.
            dcMeta.Dispose();

            FixDatabaseForeignKeysErrorsRecursively(dcUser.Connection);

            // After a full successful database check register the sqlite databases in the environment table.
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterUserDb(ciInfo, TORLATIXCommon.Application.Title + " open project wizard", globalVisible: registerGlobalVisibility);
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterMetaDb(ciInfoMeta, TORLATIXCommon.Application.Title + " open project wizard", globalVisible: registerGlobalVisibility);
            using (UserDatabase WCUSER = new UserDatabase(new DataConnector(dcUser, "WCUSER", true)))
            {
                // The project folder is the parent of the database folder; for example,
                // D:\Proj\DB\x.db3 gives D:\Proj.
                string parentOfProjDb = new FileInfo(dcUser.InformationEx.FullName).Directory.Parent.FullName;
                var project = WCUSER.Entity.PROJECT.FirstOrDefault(t => t.PRJ_Deleted == null);
                // Save the "last project's pk uuid" 
                projectPk = project?.PRJ_PK;
                // Save actual project path if it's different from stored project path.
                // Assumption: Caution, actual project path can be wrong after e.g. moving project directory on other drive
                if (project != null && !project.PRJ_Path.EqualsCaseLess(parentOfProjDb))
                {
                    project.PRJ_Path = parentOfProjDb;
                    WCUSER.Entity.SaveChanges(false);
                }
            }
            dcUser.Dispose();

            if (projectPk != null)
            {
                // IgnoreDatabaseError is cleared before the callback runs.
                Super.IgnoreDatabaseError = false;
                actionAfterCheck?.Invoke(projectPk.Value);
            }
        }

        /// <summary>
        /// In the actual ValvaRiaVX we have no liable constraint which can blocks us from opening a project with corrupted data.
        /// But since, the FK constraint parents with linked childs was allowed, as a consequence there could exist broken data right now.
        /// </summary>
        private void FixDatabaseForeignKeysErrorsRecursively(DbConnection connection)
        {
            // The user is asked once. Answering No leaves the broken rows in place and opening
            // continues.
            var brokenKeys = TORLATIX.ValvaRia.Database.Database.GetBrokenForeignKeys(connection);
            if (brokenKeys.Any())
            {
                var info = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ProjectContainsBrokenData", "The project contains broken data.");
                var question = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "DoYouWantToFixIt", "Do you want to fix it? (Data with broken keys will be permanently deleted.)");
                var dialogResult = VXMessageBox.Show($"{info} {question}", info, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    FixDatabaseForeignKeysErrors(connection, brokenKeys);
                }
            }
        }

        /// <summary>
        /// Delete data with broken foreign keys. Do it recursively until project is clean.
        /// </summary>
        private void FixDatabaseForeignKeysErrors(DbConnection connection, List<(string table, int foreignKeyId)> brokenForeignKeys)
        {
            if (brokenForeignKeys.Any())
            {
                // Each pass deletes the reported rows, then queries again, because removing rows
                // can leave other rows pointing at them. The recursion ends when the query returns
                // an empty list.
                TORLATIX.ValvaRia.Database.Database.DeleteBrokenForeignKeys(brokenForeignKeys, connection);
                brokenForeignKeys = TORLATIX.ValvaRia.Database.Database.GetBrokenForeignKeys(connection);
                FixDatabaseForeignKeysErrors(connection, brokenForeignKeys);
            }
        }

        /// <summary>
        /// Check if the given ceFileName and the database projectPk (the project). Check also
        /// if both/one are corrupted. If necessary delete the corruted project in WCSYSTEM.PROJDIR.
        /// Cancel the "next action", like opening the project, if the selected project is not available/valid.
        /// </summary>
        private bool CheckFileNameAndProject(string ceFileName, Guid? projectPk)
        {
            // false is returned only when three conditions hold: the file is null or missing, a
            // PROJDIR row matches projectPk with type SQLITE or SQLCE, and IsProjectAvailable is
            // false. That row is removed first. A missing file without such a row still returns
            // true.
            if (ceFileName == null || !File.Exists(ceFileName))
            {
                var projDir = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
                    .FirstOrDefault(t => t.PDIR_PK == projectPk);

                if (projDir?.PDIR_DatabaseType == "SQLITE" ||
                    projDir?.PDIR_DatabaseType == "SQLCE")
                {
                    if (!IsProjectAvailable(projDir))
                    {
                        ValvaRia_RemoveNonExistingProject(projDir);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Some builds may write files with ".DB3" extension.
        /// By default .net tries to load the first file with lowercase extension which can exist in the dir.
        /// Therefore we rename it into ".db3".
        /// We have another subtile issue: ".db3".ToLowerInvariant() == ".DB3".ToLowerInvariant() 
        /// This the reason why we compare the filename explicitly.
        /// </summary>
        private void RenameProjectDBsToLowerExtension(DirectoryInfo dbDirectory)
        {
            string backupFile = null; // backup is lazy and performed once
            // On Windows, the "*.db3" pattern matches case-insensitively. EndsWith with ".DB3" is
            // case-sensitive, so only uppercase extensions are selected.
            foreach (var file in dbDirectory.GetFiles("*.db3", SearchOption.TopDirectoryOnly)
                     .Where(f => f.FullName.EndsWith(".db3".ToUpperInvariant())))
            {
                if (string.IsNullOrEmpty(backupFile))
                {
                    // A single backup is made before the first rename. When the folder name ends
                    // with "DB", the backup targets its parent folder; otherwise it targets the
                    // folder itself.
                    backupFile = global::ValvaRia.Backup.BackupDatabase.MakeBackup(dbDirectory.FullName.EndsWith("DB") ?
                        Path.GetDirectoryName(dbDirectory.FullName) : dbDirectory.FullName, out _);
                }
                try
                {
                    // A failed rename is logged and the loop continues with the next file.
                    File.Move(file.FullName, Path.ChangeExtension(file.FullName, ".db3"));
                }
                catch (Exception e)
                {
                    _logger.Exception(e, "Failed to rename project database");
                }
            }
        }

        private void RunFunction_BackupProjectNow()
        {
            if (WCProject.CurrentProject == null)
                return;

            // The backup covers the current project's PRJ_Path with "Manual" as the last argument.
            // The confirmation message is shown whatever the backup call returns.
            global::ValvaRia.Backup.BackupDatabase.MakeBackup(TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject.PRJ_Path, out _, null, "Manual");
            VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_BackupProjectNow", "Backup finished"), "ValvaRia VX");
        }
    }
}
