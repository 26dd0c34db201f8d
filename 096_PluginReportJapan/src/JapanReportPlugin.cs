/*
 * Handles the host's plug-in events. After a section is saved, it may show the section comment and
 * check-list dialog. Before laterals are saved, it shows the lateral dialog. After laterals are
 * saved, it passes the configured check-list items to the host model, and before the settings
 * control loads, it supplies the settings panel. Settings are read again from Settings.xml in the
 * model's config folder on every call. The two dialogs appear only for the "JSWA" template. Each
 * dialog edits its model in place, and the model is written back only when the dialog returns OK.
 */
using PluginReportJapan.Dialogs;
using PluginReportJapan.Models;
using PluginReportJapan.Services;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;

namespace PluginReportJapan
{
    public class JapanReportPlugin : BasePlugin
    {
        private const string NAME = "ReportJapan";
        private const string TITLE = "ReportJapanTITLE";
        private const string SETTING_FILE = "Settings.xml";

        private ReportJapanService m_reportJapanService;

        public override string Name => NAME;

        public override string Title => TITLE;

        public override string GetStringSetting(string settingName) => null;

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            // These are the only four execution types the plug-in acts on.
            return (pluginType == PluginExecutionType.RunAfterSectionDataSaved ||
                    pluginType == PluginExecutionType.RunBeforeLateralsDataSaved ||
                    pluginType == PluginExecutionType.RunAfterLateralsDataSaved ||
                    pluginType == PluginExecutionType.RunBeforeSettingControlLoaded);
        }

        public override void Run(PluginContext context)
        {
            // Any other execution type returns here, before the switch is reached.
            if (!ShouldRun(context.CurrentExecutionType)) { return; }

            switch (context.CurrentExecutionType)
            {
                case PluginExecutionType.RunAfterSectionDataSaved:
                    RunSavingSection(context);
                    break;
                case PluginExecutionType.RunBeforeLateralsDataSaved:
                    RunSavingLateralFromSecObs(context);
                    break;
                case PluginExecutionType.RunAfterLateralsDataSaved:
                    SetFieldsToCheck(context);
                    break;
                case PluginExecutionType.RunBeforeSettingControlLoaded:
                    SetSettingPanel(context);
                    break;
                case PluginExecutionType.RunAfterSectionDataSavedOnDisk:
                case PluginExecutionType.RunBeforeImageSavedOnDisk:
                    break;
            }
        }




        #region private Methods

        private void SetSettingPanel(PluginContext context)
        {
            // Returns silently when the current model is missing or is not a settings model.
            if (!(context.GetCurrentExecutionModel<PluginModelSetting>() is PluginModelSetting model)) { return; }

            model.SettingPanel = new Dialogs.SettingPanel(System.IO.Path.Combine(model.ConfigFolder, SETTING_FILE)); ;
        }

        private void SetFieldsToCheck(PluginContext context)
        {
            if (!(context.GetCurrentExecutionModel<PluginModelJapanReport>() is PluginModelJapanReport model)) { return; }
            // Reading the settings throws if the file is missing or is not valid XML for
            // ReportJapanSettings, and the exception is not caught here.
            var settingService = new SettingService(System.IO.Path.Combine(model.ConfigFolder, SETTING_FILE));
            var japanReportSettings = settingService.GetSettings();
            model.FieldsToCheck = japanReportSettings.CheckList.Items;
        }

        private void RunSavingLateralFromSecObs(PluginContext context)
        {
            if (!(context.GetCurrentExecutionModel<PluginModelSaveProjectData>() is PluginModelSaveProjectData model))
            { return; }
            if (!IsModelPresentAndWithTheCorrectTemplate(model))
            { return; }


            // A new service is built for each run, and it replaces the one stored in the field.
            m_reportJapanService = new ReportJapanService(model.CurrentUserDatabase, model.SystemDatabase);
            LateralJapanModel lateralJapanModel = m_reportJapanService.GetLateralJapanModel(model.CurrentSectionId);
            var materials = m_reportJapanService.GetMaterials(model.CurrentTemplateId);

            // On Cancel, the edits made to lateralJapanModel are simply discarded.
            using (var f = new LateralJapanDialog(lateralJapanModel, materials))
            {
                var result = f.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    m_reportJapanService.SaveLateralJapanModel(model.CurrentSectionId, lateralJapanModel);
                }
            }
        }

        private void RunSavingSection(PluginContext context)
        {
            if (!(context.GetCurrentExecutionModel<PluginModelSaveProjectData>() is PluginModelSaveProjectData model))
            { return; }
            if (!IsModelPresentAndWithTheCorrectTemplate(model))
            { return; }

            var settingService = new SettingService(System.IO.Path.Combine(model.ConfigFolder, SETTING_FILE));
            var japanReportSettings = settingService.GetSettings();
            // When the flag is off, no dialog is shown and the database is not touched.
            if (!japanReportSettings.ShowDialogAfterSavingSection) 
            { return; }

            m_reportJapanService = new ReportJapanService(model.CurrentUserDatabase, model.SystemDatabase);
            SectionJapanModel sectionJapanModel = m_reportJapanService.GetSectionJapanModel(model.CurrentSectionId);

            // The order of the check-list items fixes which character of CheckedFields belongs to
            // each item.
            using (var f = new SectionJapanDialog(sectionJapanModel, japanReportSettings.CheckList.Items))
            {
                var result = f.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    m_reportJapanService.SaveSectionJapanModel(model.CurrentSectionId, sectionJapanModel);
                }
            }

        }

        private static bool IsModelPresentAndWithTheCorrectTemplate(PluginModelSaveProjectData model)
        {
            // A null model fails the type check, and the template key must equal "JSWA" exactly,
            // case included.
            if (!(model is PluginModelSaveProjectData) || model.CurrentTemplateKey != "JSWA")
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
