using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.config;
using static TORLATIX.Core.Translation;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// The wizard's step set-up its other parts call: what each step panel shows for an import and an
    /// export. Step levels (AddPanel): 1 every workflow's steps, 2 the export type, 6 the export's
    /// target file; 3 (work orders) and 4 (sections) are the CityWorks workflows' steps.
    /// </summary>
    public partial class Wizard
    {
        /// <summary>Windows' longest path; a longer export file name cannot be written.</summary>
        private const int MAX_PATH = 260;

        /// <summary>Steps of SetFinalTarget: the import's target database (panTarget).</summary>
        private enum WizardStep
        {
            SelectImportFile,
            AddDataImportLoacation
        }

        /// <summary>The steps every workflow goes through (the CityWorks workflows add or keep levels 3 and 4).</summary>
        private void ShowDefaultPanels()
        {
            ShowPanelsWithLevel(new List<int> { 1, 2, 6 });
        }

        private void LoadTransformationPanelOrder()
        {
            int index = 0;
            AddPanel(index, 1, Txt(CLASS_NAME, "panFileTransformation", "Source"), "panFile", true);
            AddPanel(++index, 1, Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary");
        }

        /// <summary>
        /// Export: the first step, the project to export and the standard to write (only the licensed
        /// ones, NetChecker). Import: the target, the name of the new project or the project to import into.
        /// </summary>
        private void SetPanDatabaseProperties()
        {
            if (m_action.Equals(EXPORT))
            {
                lblDatabaseDescription.Text = Txt(CLASS_NAME, "lblExportDatabaseDes", "Step 1: Choose the project and the standard to export to.");
                lblFormatType.Text = Txt(CLASS_NAME, "lblFormatType", "Standard");
                txtDbName.Visible = panelImportToExistingProject.Visible = checkConvertToFeet.Visible = cbxCreateMultipleInspections.Visible = false;

                if (cmbProjectDatabase.DataSource == null)
                {
                    new CreateDatabase().ReadAllProjectDatabase(m_configInfo, m_fileName, m_errorLogger);
                    var current = WCProject.CurrentProject?.ThisProject.PRJ_PK.ToString();
                    var currentRow = m_fileName.ExistingDatabases?.Rows.Cast<DataRow>().FirstOrDefault(r => r["PDIR_PK"].ToString().EqualsCaseLess(current));
                    cmbProjectDatabase.DisplayMember = cmbProjectDatabase.ValueMember = "PDIR_Key";
                    cmbProjectDatabase.DataSource = m_fileName.ExistingDatabases;
                    if (currentRow != null)
                        cmbProjectDatabase.SelectedValue = currentRow["PDIR_Key"];
                }

                if (cmbFormatType.DataSource == null)
                {
                    m_fileName.ValidLicenses = new NetChecker().CheckExportLicence(m_configInfo.Templates, LicenseCheckRequired);
                    cmbFormatType.DisplayMember = cmbFormatType.ValueMember = "NameType";
                    cmbFormatType.DataSource = m_fileName.ValidLicenses;
                    if (m_fileName.ValidLicenses.Select("NameType = '" + _uiConfig.StandardExport?.Replace("'", "''") + "'").Any())
                        cmbFormatType.SelectedValue = _uiConfig.StandardExport;
                }

                // Another standard may be chosen after a CityWorks one, so the steps start from the default set.
                ShowDefaultPanels();
                SetPropertiesBtnNext(true, cmbFormatType.SelectedValue != null && cmbProjectDatabase.SelectedValue != null);
                return;
            }

            lblDatabaseDescription.Text = Txt(CLASS_NAME, "lblImportDatabaseDes", "Step 2: Enter the name of the new project, or choose the project to import into.");
            lblFormatType.Visible = cmbFormatType.Visible = cmbProjectDatabase.Visible = panExportTypeSettings.Visible = false;
            checkConvertToFeet.Visible = IsMiraculixImport();
            if (string.IsNullOrEmpty(txtDbName.Text))
                txtDbName.Text = string.IsNullOrEmpty(m_fileName.DatabaseName) ? Path.GetFileNameWithoutExtension(m_fileName.DataFilename ?? string.Empty) : m_fileName.DatabaseName;
            ChangeImportMergeChecks();
        }

        /// <summary>The types of the chosen standard's files (filled with the standard, FillStandardTypeDictionary).</summary>
        private void SetPanExportProperties()
        {
            lblExportTypelist.Text = m_exportTypelistText;
            lblExportTypelist.Visible = clbType.Visible = clbType.Items.Count > 0;
            GetAllSelectedFileType();
            SetPropertiesBtnNext(true, true);
        }

        /// <summary>The import's file step: the export's own choices are hidden; the database import has its tab.</summary>
        private void SetDbImportProperties()
        {
            groupBoxVideoMediaOptions.Visible = groupExportOptions.Visible = groupBoxFileExtension.Visible = false;
            groupBoxDanDasFilePaths.Visible = groupExportOptionsDwa.Visible = false;
            chooseBefdssExportFileType.Visible = cbxExportOnlyInspectedSecAndLat.Visible = false;
            lbDatabaseLabel.Text = Txt(CLASS_NAME, "lbDatabaseLabel", "Select import source");
        }

        /// <summary>An export file name longer than Windows' path limit cannot be written: Next stays off.</summary>
        private bool ValidateExportPathLength(bool showMessage)
        {
            if (!m_action.Equals(EXPORT) || txtFileImp.Text.Length < MAX_PATH)
                return true;

            if (showMessage)
            {
                pictureMessage.Visible = true;
                lblFileMessage.Text = Txt(CLASS_NAME, "lblExportPathTooLong", "The export path is too long ({0} characters, at most {1}).", txtFileImp.Text.Length, MAX_PATH - 1);
            }
            SetPropertiesBtnNext(true, false);
            return false;
        }

        /// <summary>The import's target database: the step may be left once the login names a server or path.</summary>
        private void SetFinalTarget(int step)
        {
            if (step != (int)WizardStep.AddDataImportLoacation)
                return;

            m_targetConnOk = !string.IsNullOrWhiteSpace(loginProperties.textServerOrPathName.Text);
            SetPropertiesBtnNext(true, m_targetConnOk);
        }

        /// <summary>The shape exports (GIS, DDMS) are set up on the Mappings tab; the other exports have none.</summary>
        private void HandleShapeExportFileType()
        {
            var standard = Convert.ToString(cmbFormatType.SelectedValue);
            var isShapeExport = standard.StartsWith("GIS Export") || standard.StartsWith("DDMS", StringComparison.InvariantCultureIgnoreCase);
            if (isShapeExport && !tabControl.TabPages.Contains(tabExportShape))
                tabControl.TabPages.Add(tabExportShape);
            else if (!isShapeExport)
                tabControl.TabPages.Remove(tabExportShape);
        }

        /// <summary>The BEFDSS exports let the user choose the file type to write.</summary>
        private void HandleBefdssExportFileType(string exportDir)
        {
            chooseBefdssExportFileType.Visible = Convert.ToString(cmbFormatType.SelectedValue).ToUpperInvariant().StartsWith("BEFDSS");
        }
    }
}
