/*
 * Handles the main form's ribbon toolbar events and the actions they start. A tool click closes
 * running video playback when needed, awaits ExecuteTool and then refreshes the GUI. Combo changes
 * for font, font size and layout profile update Super and LayoutProfile.Current, and
 * m_LayoutProfileChange keeps a profile switch from writing its own font values back into the
 * profile. The file also holds the grouping toggles for the active data view, pipe snapping on a
 * background task behind a modal progress box, clearing of coordinates, and settings backup create
 * and restore through BackupSettingsService. Custom and simple grouping are kept mutually
 * exclusive on the active form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Speech.Synthesis;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;
using TORLATIX.Core.UI.Dialogs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Progress;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.QuickFilter;
using TORLATIX.ValvaRia.DataExchange.Exchange;
using TORLATIX.ValvaRia.DataExchange.Exchange.DMS;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Reporting.UI.Renderheight;
using TORLATIX.ValvaRia.SDK.GIS.Profile;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Unfolding.Core.Common;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.VX.Render;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using RestSharp;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.ValvaRia.VX.Interfaces;
using TORLATIX.App.ValvaRia.VX.LOGIC.ZipHelpers;
using System.Timers;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS;
using TORLATIX.ValvaRia.DataExchange.Definitions;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.Definitions;
using TORLATIX.ValvaRia.DataExchange.Actions.ImportExportActions;
using TORLATIX.ValvaRia.DataExchange.Exchange.IO;
using TORLATIX.ValvaRia.DataExchange.Exchange.IO.ValvaRia;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.DataProviders;
using TORLATIX.ValvaRia.Business.Common;
using TORLATIX.ValvaRia.Business.Misc;
using TORLATIX.ValvaRia.VX.Messaging;
using TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ExportHandlers;
using TORLATIX.ValvaRia.VX.Pdf;
using TORLATIX.ValvaRia.VX.LOGIC.IndependentReporting;
using TORLATIX.ValvaRia.UI.LineicALG;
using System.Net.NetworkInformation;
using System.Security.Policy;
using TORLATIX.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.UI.ToolTipDialogs;
using TORLATIX.ValvaRia.Business.SystemSettings;
using Infragistics.Win.Layout;
using TORLATIX.ValvaRia.VX.Models;
using TORLATIX.ValvaRia.VX.Interfaces.QuickFilter;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Refreshed active form grouping toolbar
        /// </summary>
        /// <param name="toggleGrouping">value that indicates if toggling grouping is wanted</param>
        private void UpdateGroupingOptions(bool toggleGrouping = true)
        {
             // Both grouping buttons copy their Checked state from the active form only when
             // toggleGrouping is true. With false, only the enabled state of the custom grouping
             // form tool is synced, and FormBase.ActiveForm is not read at all.
             StateButtonTool simpleGroupingTool = (StateButtonTool)tlbrManager.Tools["DATAVIEWS_SIMPLEGROUPING"];
            if (toggleGrouping)
            {
                simpleGroupingTool.Checked = FormBase.ActiveForm.IsSimpleGroupingEnabled();
            }

            StateButtonTool customGroupingTool = (StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"];
            if (toggleGrouping)
            {
                customGroupingTool.Checked = FormBase.ActiveForm.IsCustomGroupingEnabled();
            }

            // The custom grouping form tool follows the enabled state of the custom grouping tool
            tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPINGFORM"].SharedProps.Enabled = customGroupingTool.SharedProps.Enabled;
        }

        /// <summary>
        /// Open selected project from the project list
        /// </summary>
        private void TlbrProjectGroupsOnItemClick(object sender, ItemEventArgs e)
        {
            LoadingBoxGateway.Show(this);
            // If the item key is not a GUID, TryParse leaves projectId as Guid.Empty, and the open
            // still runs with the item's tag string.
            Guid.TryParse(e.Item.Key.ToString(), out Guid projectId);
            RunFunction_OpenProject(e.Item.Tag.ToString(), projectId);
            LoadingBoxGateway.Close();
        }

        private void tlbrManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // Keys not listed here are ignored.
            switch (e.Tool.Key)
            {
                case "SETTINGS_FONT":
                    {
                        var settingstool = (ComboBoxTool)e.Tool;
                        Super.Fontname = settingstool.Value.ToString();
                        // While a profile switch pushes the profile's font into the combos, the
                        // flag is set. If that raises this handler, only Super.Fontname changes,
                        // and the single ChangeFont at the end of the profile case applies it.
                        if (!m_LayoutProfileChange)
                        {
                            Super.ChangeFont();

                            LayoutProfile.Current.Fontname = Super.Fontname;
                        }
                        break;
                    }

                case "SETTINGS_FONTSIZE":
                    {
                        var settingstool = (ComboBoxTool)e.Tool;
                        // float.Parse uses the current culture, and a value it cannot read throws.
                        Super.Fontsize = float.Parse(settingstool.Value.ToString());
                        if (!m_LayoutProfileChange)
                        {
                            Super.ChangeFont();

                            LayoutProfile.Current.Fontsize = Super.Fontsize;
                        }

                        break;
                    }

                case "WINDOWS_DOCK_USEPROFILE":
                    {
                        var settingstool = (ComboBoxTool)e.Tool;
                        // When the profile really changes and a WorkOrdersForm is the active MDI
                        // child, RunFunction_SectionEditor runs before the new profile is stored.
                        if (Super.CurrentProfile != (string)settingstool.Value)
                        {
                            if (ActiveMdiChild != null && ActiveMdiChild is WorkOrdersForm)
                            {
                                RunFunction_SectionEditor();
                            }
                        }

                        // The profile is stored even when it is unchanged, so the font values
                        // below are always reloaded from LayoutProfile.Current.
                        Super.CurrentProfile = (string)settingstool.Value;

                        // Save and delete stay enabled only while LayoutProfile.Current is not
                        // locked.
                        tlbrManager.Tools["WINDOWS_DOCK_SAVE"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;
                        tlbrManager.Tools["WINDOWS_DOCK_DELETEPROFILE"].SharedProps.Enabled = !LayoutProfile.Current.IsLocked;

                        m_LayoutProfileChange = true;

                        tlbrManager.Tools["SETTINGS_FONT"].SafeCast<ComboBoxTool>().Value = LayoutProfile.Current.Fontname;
                        // The size combo gets a rounded integer, so a profile size of 10.5 shows
                        // as 10, because Convert.ToInt32 rounds halves to even. The exact float
                        // remains in the profile.
                        tlbrManager.Tools["SETTINGS_FONTSIZE"].SafeCast<ComboBoxTool>().Value = Convert.ToInt32(LayoutProfile.Current.Fontsize);

                        m_LayoutProfileChange = false;

                        // A single font refresh after both combos are set, instead of one for each
                        // change while the flag was on.
                        Super.ChangeFont();
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets the main video container only when one is active and in playback mode. The
        /// clicked tool must also be either a plugin tool (key containing "_PLUGIN_", any case) or
        /// part of a ribbon group on the TOOLS tab; any other tool leaves playback running.
        /// </summary>
        private void CloseVideoPlaybackIfRequired(ToolBase tool)
        {
            if (!Super.HasActiveVideoContainer)
            {
                return;
            }

            if (Super.MainVideoContainer.CurrentMode != VideoContainer.ContainerMode.PlaybackVideo)
            {
                return;
            }

            if (tool.Key.ToUpperInvariant().Contains("_PLUGIN_"))
            {
                Super.MainVideoContainer.Reset();
                return;
            }

            // Get top tool in tree structure
            ToolBase topTool = tool;

            // Climbs the Owner chain until a tool sits directly in a ribbon group. If an owner is
            // not a ToolBase, topTool becomes null, which means the tool is not inside a ribbon
            // group.
            while (topTool != null)
            {
                if (topTool.OwnerIsRibbonGroup)
                {
                    break;
                }

                topTool = topTool.Owner as ToolBase;
            }

            if (topTool == null)
            {
                return;
            }

            // Ribbon group is not placed on a tab
            if (topTool.OwningRibbonGroup.Tab == null)
            {
                return;
            }

            // Only tools of the TOOLS tab close the playback
            if (topTool.OwningRibbonGroup.Tab.Key.ToUpperInvariant().Equals("TOOLS"))
            {
                Super.MainVideoContainer.Reset();
            }
        }

        /// <summary>
        /// Toolbar tool clicked
        /// </summary>
        private async void tlbrManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Playback is closed before the tool runs, so the tool starts without an active
            // playback. The GUI refresh waits until the awaited tool work has finished.
            CloseVideoPlaybackIfRequired(e.Tool);
            await ExecuteTool(e.Tool);
            UpdateGUI();
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled, so callers must handle
        /// null. The dialog starts in DataRoot with "Inclination.xlsx" as the suggested name.
        /// </summary>
        private string GetInclinationExportFilePath()
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "SaveFileDialogInclinationExport", "Choose excel file destination path");
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.Filter = "Excel file|*.xlsx";
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.InitialDirectory = TORLATIXCommon.Application.Environment.DataRoot;
                saveFileDialog.FileName = "Inclination.xlsx";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }
            }

            return null;
        }

        private void OpenUsersDialog()
        {
            // Only user level 9 may open user management. Every other level gets a fixed,
            // untranslated message.
            if (TORLATIXCommon.Application.CurrentUser.UserLevel == 9)
            {
                using (var formUsers = new TORLATIX.ValvaRia.UI.UserManager(Text))
                {
                    formUsers.ShowDialog();
                }
            }
            else
            {
                VXMessageBox.Show("Approved only for admins!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private static void OpenAboutDialog()
        {
            using (var aboutBox = new DIALOGS.AboutBoxDialog())
            {
                aboutBox.ShowDialog();
            }
        }

        private void OpenMainSettingsDialog()
        {
            // The settings dialog is created once and reused on later openings, so its state
            // carries over between them.
            if (m_settingsDialog == null)
            {
                m_settingsDialog = new SettingsDialog
                {
                    ShowInTaskbar = true
                };
            }

            if (m_settingsDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only OK broadcasts ReLoadRequired. The two steps below run after every close,
                // including cancel.
                Core.Messaging.SpreadMessage(null, Core.Messages.ReLoadRequired);
            }

            CheckSelectedPatternAndHideAutoLaterals();

            if (m_settingsDialog.UpdateActiveFormVisualPipe)
            {
                UpdateActiveFormVisualPipe();
            }
        }

        private void ExportRehabCatalogToCsv()
        {
            RehabCatalogProvider catalogProvider = new RehabCatalogProvider(TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectPath);

            // The catalog is looked up for the job variant held in the current work order job's
            // Tag.
            JOBVAR currentVariant = (JOBVAR)Super.TheMainForm.WorkOrderCurrentJob.Tag;

            RehabCatalogHeader selectedCatalog = catalogProvider.GetCatalogForVariant(currentVariant);

            if (selectedCatalog == null)
            {
                VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RehabCsvExportNoCatalog", "Rehab catalog not selected, select catalog in Work Order panel."),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            RehabCatalogCsvExport export = new RehabCatalogCsvExport();

            // The CSV goes to the project's Misc\Docu folder, with no path prompt.
            string fileLocation = Path.Combine(TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectPath, "Misc\\Docu");

            export.Export(selectedCatalog, fileLocation);
        }

        private void tlbrManager_BeforeShortcut(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {
            var shortcut = e.Tool.SharedProps.Shortcut;

            // Cancel is set before anything else, so the toolbar manager's own shortcut handling
            // is always suppressed. The key reaches the relay only when RelayShortcuts is on.
            e.Cancel = true;

            // The tool's Shortcut value is cast directly to Keys so that it can be passed on as a
            // key event.
            var keyEventArgs = new KeyEventArgs((Keys)shortcut);

            if (ValvaRiaCOMMShortcutRelay.RelayShortcuts)
            {
                if (ValvaRiaCOMMShortcutRelay.HandleRelayShortcut(keyEventArgs))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void SaveConfiguration()
        {
            // Save only in full operational mode
            if (!Core.Core.Application.ReadOnlyMode)
            {
                // In read-only mode the configuration is never written.
                TORLATIXCommon.Application.Configuration.Save();
            }
        }

        private void SnapPipesToNodes()
        {
            // Show some progress 
            var sectionIds = new List<Guid>();
            var progressBox = new frmProgressBox
            {
                Owner = this,
                ShowTime = false,
                ShowCancelButton = true,
                ShowInTaskbar = true,
                Width = 500,
                Height = 300,
                MaximizeBox = false,
                Message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "ProgressBoxMessage", "Snapping pipes to manholes."),
                Caption = TORLATIXCommon.Application.Name,
                Progesss = 0,
                StartPosition = FormStartPosition.CenterParent
            };
            var cancelTokenSource = new CancellationTokenSource();
            var cancelToken = cancelTokenSource.Token;
            // Cancel closes the box straight away, which also ends the modal wait below; the
            // snapping stops before its next part of changed shapes is written.
            progressBox.CancelEvent += (sender) =>
            {
                cancelTokenSource.Cancel();
                progressBox.Close();
            };

            // Function handling percentage updates on progressbox's percentage
            var progress = new Progress<int>((percent) =>
            {
                progressBox.Progesss = percent;
            });

            // Snapping runs inside ExecuteAction on the user database, off the UI thread, so the
            // modal progress box stays responsive.
            Task.Run(() =>
            {
                TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(userDatabase =>
                {
                    SnapSectionsToNodesHandler.SnapSectionsToNodes(userDatabase, cancelToken);
                });
            }).ContinueWith(ancestor =>
            {
                progressBox.Close();
                if (ancestor.IsFaulted)
                {
                    // Only the innermost exception message is shown to the user.
                    VXMessageBox.Show(ancestor.Exception.GetBaseException().Message, TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
            // ShowDialog blocks until the box is closed, either by the continuation or by the
            // cancel handler. Only after that are the box and the token source disposed.
            progressBox.ShowDialog();
            progressBox.Dispose();
            cancelTokenSource.Dispose();
        }

        private void ApplyCustomGrouping()
        {
            StateButtonTool state = (StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"];

            if (state.Checked)
            {
                // Checking the button without defined grouping fields shows a hint and unchecks
                // the button again, and custom grouping stays off.
                if (FormBase.ActiveForm.CustomGroupBy == null || !FormBase.ActiveForm.HasCustomGroupingDefined)
                {
                    VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "CustomGroupByNotDefined", "Please define grouping fields first."),
                        TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // grouping wasn't really applied
                    state.InitializeChecked(false);

                    return;
                }

                // For this form it is either default or custom grouping, not both
                FormBase.ActiveForm.ToggleSimpleGrouping(false);
                ((StateButtonTool)tlbrManager.Tools["DATAVIEWS_SIMPLEGROUPING"]).InitializeChecked(false);
            }

            // Toggle custom grouping
            FormBase.ActiveForm.ToggleCustomGrouping(state.Checked);
        }

        /// <summary>
        /// Opens form that allows specifying custom grouping
        /// </summary>
        private void OpenCustomGroupingForm()
        {
            // The grouping form offers fields for the active form's base object type.
            var customGroupingForm = new CustomGroupingForm(FormBase.ActiveForm.Model.BaseObjectType);
            if (customGroupingForm.ShowDialog() == DialogResult.OK)
            {
                // The new grouping is stored on the form even when custom grouping is not active
                // yet.
                FormBase.ActiveForm.CustomGroupBy = customGroupingForm.Grouping;

                // Apply custom grouping now, only when it already has been checked...
                var state = (StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"];
                if (state.Checked)
                {
                    FormBase.ActiveForm.ToggleCustomGrouping(true);
                }
                else
                {
                    // Toggle -> ApplyCustomGrouping then check the button
                    state.Checked = true;
                }
            }

            customGroupingForm.Dispose();
        }

        /// <summary>
        /// Toggle custom grouping mode on or off (off will only be applied if custom grouping was on)
        /// </summary>
        private void EnableCustomGrouping()
        {
            // A checked button reapplies the current grouping. An unchecked one is checked, which
            // activates it according to the comment in OpenCustomGroupingForm.
            StateButtonTool state = (StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"];

            if (state.Checked)
            {
                ApplyCustomGrouping();
            }
            else
            {
                state.Checked = true;
            }
        }

        /// <summary>
        /// Delete selected project
        /// </summary>
        private void DeleteProjectFromWCSYS(PROJDIR project)
        {
            // The project record is cast into the system database. Delete and commit run only when
            // the result is valid, and an invalid record is silently skipped.
            ProjectDir wcProject = TORLATIXCommon.Application.Environment.SystemDatabase.Cast(project);
            if (BaseObjects.IsValid(wcProject))
            {
                TORLATIXCommon.Application.Environment.SystemDatabase.Delete(wcProject);
                TORLATIXCommon.Application.Environment.SystemDatabase.Commit(true);
            }
        }

        /// <summary>
        /// Open project after import
        /// </summary>
        private void OpenImportedProject(bool merge, Guid mergedProjectGuid)
        {
            if (!merge)
            {
                // Without a merge, the first project of the active list is opened. An empty list
                // passes the default key value.
                var projectId = GetActiveProjectsList().Select(p => p.PDIR_PK).FirstOrDefault();
                ValvaRia_OpenProject(projectId, false, null);
            }
            else
            {
                // If there is no current project, the null-conditional gives null, the comparison
                // is false, and the merge target is opened instead of refreshed.
                if (mergedProjectGuid == TORLATIX.ValvaRia.WCProject.CurrentProject?.ThisProject.PRJ_PK)
                {
                    RunFunction_ProjectRefresh();
                }
                else
                {
                    // Handle merge target
                    if (mergedProjectGuid != Guid.Empty)
                    {
                        ValvaRia_OpenProject(mergedProjectGuid, false, null);
                    }
                }
            }
        }

        /// <summary>
        /// Handle clearing of target coordinate
        /// </summary>
        private void HandleClearCoordinate(ClearCoordinateType coordinateType)
        {
            // The confirmation text speaks of all coordinates for every coordinateType.
            string title = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "HandleClearAllCoordinate_Title", "Clear all coordinates");
            string message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "HandleClearAllCoordinate_Message", "This operation cannot be reverted. Do you really want to proceed");

            var result = VXMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            // Clearing runs only after an explicit Yes. Afterwards the project is refreshed and MQ
            // reinitialization is requested for the current project key.
            ClearCoordinateService.Create(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase).Execute(coordinateType);

            title = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "HandleClearCoordinateDone_Title", "Done");
            message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "HandleClearCoordinateDone_Message", "Coordinates have been erased");
            VXMessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            RunFunction_ProjectRefresh();
            MQHandler.GetInstance().ReinitializeRequired(TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject.PRJ_PK.ToString());
        }

        #region Materials

        private void RunFunction_WorkOrderUpdateToCatalog()
        {
            // Does nothing without an active form that has a work order positions panel.
            if (FormBase.ActiveForm == null || FormBase.ActiveForm.CurrentWorkOrderPositionsPanel == null)
            {
                return;
            }

            // Overwriting prices needs a Yes, because all positions are changed at once.
            if (VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_WorkOrderUpdateToCatalog", "Are you sure you want to update all work order position prices to catalog prices?"), "ValvaRia VX", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.UpdateJobPositionsToCatalog();
        }

        private void RunFunction_WorkOrderRehabPlanningDone()
        {
            if (FormBase.ActiveForm == null || FormBase.ActiveForm.CurrentWorkOrderPositionsPanel == null)
            {
                return;
            }

            // Unlike the catalog update, this step asks for no confirmation.
            FormBase.ActiveForm.CurrentWorkOrderPositionsPanel.SetRehabPlanningDone();
        }

        #endregion

        #region Backup restore

        private void HandleBackupRestore()
        {
            string backupDirectory = GetBackupDirectory();

            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "OpenFileDialogBackupRestore", "Choose backup file to restore your settings");
                openFileDialog.CheckPathExists = true;
                openFileDialog.Filter = "VX backup file|*.vxbac";
                openFileDialog.DefaultExt = "vxbac";
                openFileDialog.InitialDirectory = backupDirectory;
                // The newest .vxbac in the backup folder is preselected by file name only. It
                // stays null when the folder has none.
                openFileDialog.FileName = GetLatestBackupFile(backupDirectory);

                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                HandleBackupRestore(openFileDialog.FileName);
            }
        }

        private void HandleBackupRestore(string filePath)
        {
            var backupSettingsService = new BackupSettingsService(TORLATIXCommon.Application.Environment.DataRoot, filePath);

            // A successful result only registers the restore request; the settings take effect
            // after a restart, as the message tells the user. A false result shows nothing.
            var backupRestored = backupSettingsService.CreateRestoreBackupRequest();

            if (backupRestored)
            {
                VXMessageBox.Show(this, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "BackupIsRestoredText",
                    "Settings will be updated right after VX restart. Please restart VX to complete restore stettings"),
                    Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "BackupIsRestoredCaption", "Done"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void HandleBackupCreating()
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "SaveFileDialogBackupCreate", "Choose backup file destination path");
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.Filter = "VX backup file|*.vxbac";
                saveFileDialog.DefaultExt = "vxbac";
                // The default name ends in the day's date, so two backups made on the same day
                // suggest the same file name.
                saveFileDialog.InitialDirectory = GetBackupDirectory();
                saveFileDialog.FileName = GetBackupDefaultFileName();

                if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                if (HandleBackupCreating(saveFileDialog.FileName))
                {
                    VXMessageBox.Show(this, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CreateBackupIsCreatedText", "Backup file has been created."),
                     Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CreateBackupIsCreatedCaption", "Done"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    VXMessageBox.Show(this, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CreateBackupIsNotCreatedText", "Unable to create backup. Please check your access right to selected path"),
                       Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CreateBackupIsNotCreatedCaption", "Fail"),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private bool HandleBackupCreating(string filePath)
        {
            var backupService = new BackupSettingsService(TORLATIXCommon.Application.Environment.DataRoot, filePath);

            // The backup is written from DataRoot together with the system database.
            return backupService.CreateBackup(TORLATIXCommon.Application.Environment.SystemDatabase);
        }

        private string GetLatestBackupFile(string path)
        {
            string lastFile = null;
            if (!string.IsNullOrEmpty(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                // Picks the backup with the newest LastWriteTime. An empty or null path returns
                // null without touching the file system.
                FileInfo lastCreated = dir.GetFiles("*.vxbac").OrderByDescending(file => file.LastWriteTime).FirstOrDefault();
                if (lastCreated != null)
                {
                    lastFile = lastCreated.Name;
                }
            }

            return lastFile;
        }

        private string GetBackupDirectory()
        {
            // Falls back to DataRoot when AutoBackupPath does not exist.
            string directory = TORLATIXCommon.Application.Environment.AutoBackupPath;
            if (Directory.Exists(directory))
            {
                return directory;
            }

            return TORLATIXCommon.Application.Environment.DataRoot;
        }

        private string GetBackupDefaultFileName()
        {
            // Machine name, user name and date as day, month and four-digit year without
            // separators, joined by hyphens.
            return $"{System.Environment.MachineName}-{System.Environment.UserName}-{DateTime.Now:ddMMyyyy}.vxbac";
        }

        #endregion

        private void ShowInspectedOnly(bool inspectedOnly)
        {
            ComboBoxTool quickFilterCombo = (ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER"];
            var quickFilterApply = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
            if (inspectedOnly)
            {
                // Each of the SECTION, LATERAL and MANHOLE tabs gets its own no-observations
                // filter. Other tabs, or no active tab, leave the combo unchanged.
                switch (tabDocument.ActiveTab?.Key)
                {
                    case "SECTION":
                        quickFilterCombo.Value = "Ignore sections with no observations";
                        break;
                    case "LATERAL":
                        quickFilterCombo.Value = "Ignore laterals with no observations";
                        break;
                    case "MANHOLE":
                        quickFilterCombo.Value = "Ignore nodes with no observations and parts";
                        break;
                }
            }
            // The apply button always follows inspectedOnly. With false, the filter text is left
            // as it is, and only the apply state turns off.
            ChangeFilterButtonState(quickFilterApply, inspectedOnly);
        }
    }
}
