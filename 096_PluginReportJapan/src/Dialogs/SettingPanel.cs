/*
 * Edits the report settings kept in one file: the check list shown in the grid and the flag for
 * showing a dialog after a section is saved. The constructor reads them through SettingService
 * into the grid and checkbox. Editing a cell or toggling the checkbox turns Save on. Save builds
 * new settings from the grid rows and checkbox, writes them through the same service, and turns
 * Save off.
 */
using TORLATIX.Core;
using PluginReportJapan.Models;
using PluginReportJapan.Services;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PluginReportJapan.Dialogs
{
    internal partial class SettingPanel : UserControl
    {
        private const string CLASS_NAME = "PluginReportJapan.Dialogs.SettingPanel";
        private readonly SettingService m_settingService;

        public SettingPanel(string settingFile)
        {
            InitializeComponent();
            m_settingService = new SettingService(settingFile);

            var settings = m_settingService.GetSettings();
            ugCheckList.DataSource = settings.CheckList.Items;
            btnSave.Enabled = false;
            cbShowDialogWhenSaveSection.Checked = settings.ShowDialogAfterSavingSection;

            InitializeTranslation();
        }

        private void InitializeTranslation()
        {
            cbShowDialogWhenSaveSection.Text = Translation.Txt(CLASS_NAME, "cbShowDialogWhenSaveSection", "Show dialog with the comments and check list after saving section");
            ugCheckList.Text = Translation.Txt(CLASS_NAME, "ugCheckList", "Check list");
            btnSave.Text = Translation.Txt(CLASS_NAME, "btnSave", "Save");
        }

        private void ugCheckList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The last column grows to fill the rest of the grid width.
            e.Layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Takes the text of each row's first cell in row order; the query runs only when
            // ToList is called on the next line.
            var chekItems = ugCheckList.Rows.Select(x => x.Cells[0].Text);
            var settings = new ReportJapanSettings { CheckList = new CheckListModel { Items = chekItems.ToList() }, ShowDialogAfterSavingSection = cbShowDialogWhenSaveSection.Checked };
            m_settingService.SaveSettings(settings);
            // Stays off until the next cell edit or checkbox change.
            btnSave.Enabled = false;
        }

        private void ugCheckList_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            EnableSaveButton();
        }

        private void cbShowDialogWhenSaveSection_CheckedChanged(object sender, EventArgs e)
        {
            EnableSaveButton();
        }

        /// <summary>
        /// Shared by both change handlers.
        /// </summary>
        private void EnableSaveButton()
        {
            btnSave.Enabled = true;
        }
    }
}
