/*
 * Gives the user interface one place to start bulk media renaming, a simulation run or the
 * settings dialog, to build PDF names from the active report preset, and to control one shared
 * live renaming service. The live service sits in a static field, so every facade instance shares
 * it: Start creates it once from the configured selected pattern, and Stop unsubscribes it and
 * forgets it. Each instance loads the renaming configuration once at construction and keeps using
 * that copy for presets and the bulk renaming pattern.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.MediaRenaming;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using System;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup.UI;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
    /// <summary>
    /// This is the one entry point to the renaming operation.
    /// In user interface we need to use only this class.
    /// </summary>
    public class MediaRenamingFacade
    {
        #region PRIVATE FIELDS
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.ProjectMediaFilesRenaming";

        /// <summary>
        /// Shared across instances; while it is null no live renaming runs and UpdatePattern does
        /// nothing.
        /// </summary>
        private static LiveRenamingService _liveService;
        private RenamingPatternViewModel _config;
        private Pattern _renamingPattern;
        private ILogger _logger;
        private RenamingWorkflowsHandler _renamingHandler;
        #endregion PRIVATE FIELDS

        #region PUBLIC STATIC METHODS

        public static LiveRenamingService StartLiveRenamingService()
        {

            if (_liveService == null)
            {
                // Repeated starts return the same instance, so the selected pattern is read only
                // the first time; later pattern changes go through UpdatePattern.
                _liveService = new LiveRenamingService(RenamingConfig.CreatePatternsViewModel().SelectedPattern);
            }
            return _liveService;
        }
        public static void StopLiveRenamingService()
        {
            _liveService?.Stop();
            _liveService = null;
        }

        public static void UpdatePattern(Pattern pattern)
        {
            _liveService?.ChangePattern(pattern);
        }
        #endregion PUBLIC STATIC METHODS

        #region CONSTRUCTOR
        public MediaRenamingFacade()
        {
            _config = RenamingConfig.CreatePatternsViewModel();
            _renamingPattern = _config.SelectedPattern;
            _logger = Logger.Get<MediaRenamingFacade>(VXComponent.ValvaRiaGUI);

        }
        #endregion CONSTRUCTOR

        #region PRIVATE PROPERTIES

        /// <summary>
        /// Built on first use from the active report preset and cached, so later reads return the
        /// cached handler even if another preset becomes active. Returns null and caches nothing
        /// when no preset is active.
        /// </summary>
        private RenamingWorkflowsHandler renamingHandler
        {
            get
            {
                if (_renamingHandler is object) return _renamingHandler;

                var activeReportPreset = _config?.ReportPresets?.Find(p => p.IsActive);
                if (activeReportPreset != null)
                {
                    var renameHandler = new RenamingWorkflowsHandler(activeReportPreset.ToRenamingPattern(), _logger);

                    return _renamingHandler = renameHandler;
                }
                else
                {
                    return null;
                }
            }
            set => _renamingHandler = value;
        }
        #endregion PRIVATE PROPERTIES

        #region PUBLIC METHODS

        /// <summary>
        /// Returns null when no report preset is active; checking the preset first keeps
        /// renamingHandler from being used while it would be null.
        /// </summary>
        public string GetNameForPDF(object entity, WCUSEREntities dbContext, WCMETAEntities metaDbContext)
        {
            var activeReportPreset = _config?.ReportPresets?.Find(p => p.IsActive);

            if (activeReportPreset != null)
            {
                return renamingHandler.GetNameForPDF(entity, dbContext, metaDbContext);

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Example: with forAsset true, a preset with section and node PDF patterns but no lateral
        /// inspection pattern is valid; with forAsset false the section, lateral and node
        /// inspection PDF patterns must all be set.
        /// </summary>
        public bool IsReportPresetValid(bool forAsset)
        {
            if (_config.ReportPresets.Count == 0) return false;

            var activePreset = _config.ReportPresets.Find(p => p.IsActive);
            if (activePreset == null) return false;

            if (forAsset)
            {
                return !string.IsNullOrEmpty(activePreset.SectionPDFPattern?.Pattern) && !string.IsNullOrEmpty(activePreset.NodePDFPattern?.Pattern);
            }


            return (!string.IsNullOrEmpty(activePreset.SectionInspPDFPattern?.Pattern) && !string.IsNullOrEmpty(activePreset.LateralInspPDFPattern?.Pattern) && !string.IsNullOrEmpty(activePreset.NodeInspPDFPattern?.Pattern));
        }

        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// Uses a fresh handler with the selected pattern on each run. After the run, Section,
        /// Lateral and Node broadcast their matching media-replaced message; Project broadcasts
        /// none.
        /// </summary>
        private async Task StartRenaming(RenamingAction actionType)
        {
            if (WCProject.CurrentProject == null)
            {
                MessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "PopupMenuTool_NoPojectMessage", "Please open project first"));
                return;
            }

            var renamingHandler = new RenamingWorkflowsHandler(_renamingPattern, _logger);
            await renamingHandler.RunAsync(actionType);

            switch (actionType)
            {
                case RenamingAction.Section:
                    TORLATIX.Core.Messaging.SpreadMessage(null, Messages.SectionMediaReplaced);
                    break;
                case RenamingAction.Lateral:
                    TORLATIX.Core.Messaging.SpreadMessage(null, Messages.LateralMediaReplaced);
                    break;
                case RenamingAction.Node:
                    TORLATIX.Core.Messaging.SpreadMessage(null, Messages.NodeMediaReplaced);
                    break;
            }
        }

        /// <summary>
        /// Declared async void, so HandleActionAsync cannot await it and returns while the
        /// simulation may still be running. Only this handler is built with the third argument
        /// true.
        /// </summary>
        private async void RunSimulation()
        {
            var renamingHandler = new RenamingWorkflowsHandler(_renamingPattern, _logger, true);

            await renamingHandler.RunAsync(RenamingAction.Simulation);
        }

        private void OpenSettingsDialog()
        {

            var mediaRenamingSettingsDialog = new MediaRenamingSettingsDialog();
            // Shown non-modally, so the call returns while the dialog stays open.
            mediaRenamingSettingsDialog.Show();
        }


        /// <summary>
        /// Section, Lateral, Node and Project are awaited until renaming finishes; RenamingAction
        /// values not listed here do nothing.
        /// </summary>
        public async Task HandleActionAsync(RenamingAction action)
        {
            switch (action)
            {
                case RenamingAction.Section:
                case RenamingAction.Lateral:
                case RenamingAction.Node:
                case RenamingAction.Project:
                    await StartRenaming(action);
                    break;
                case RenamingAction.Simulation:
                    RunSimulation();
                    break;
                case RenamingAction.Settings:
                    OpenSettingsDialog();
                    break;
            }
        }
        #endregion PRIVATE METHODS
    }
}
