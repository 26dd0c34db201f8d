/*
 * Shows an options dialog for a data exchange wizard, with an Import tab and an Export tab of
 * check boxes plus photo and video directory fields. Check box states start from the shared
 * ExchangeUiSettings instance, and every check box handler writes its value back there and saves
 * at once. The constructor builds the controls, returns early inside the designer, loads the
 * settings, sets translated captions and selects the tab for the requested action. The photo and
 * video paths and the connector Z flag are copied into the ConfigInfo passed in, both when a
 * folder is picked and again when the form closes. Changes to validation or media renaming raise
 * RefreshEvent so the owner can react.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    public partial class WizardSettings : TORLATIX.Core.UI.WizardSettings
    {
        /// <summary>
        /// Signature of RefreshEvent; this class always passes itself as sender and null as
        /// arguments.
        /// </summary>
        public delegate void EventDelegate(object o, object args);

        /// <summary>
        /// Raised through OnValidationEvent after the validation or media renaming box changes, and
        /// also while LoadSettings sets those boxes, when no owner may have subscribed yet.
        /// </summary>
        public event EventDelegate RefreshEvent;

        /// <summary>
        /// Captions are looked up by CLASS_NAME and key, and the English text is the fallback. As
        /// field initializers they are ready before the constructor body sets Text.
        /// </summary>
        private readonly string m_validationText = Translation.Txt(CLASS_NAME, "ValidateChkbox", "Validate the import data aginst a schema");
        private readonly string m_frmOptionTitle = Translation.Txt(CLASS_NAME, "frmOptionTitle", "Options");
        private readonly string m_tabImportTxt = Translation.Txt(CLASS_NAME, "tabOptImport", "Import");
        private readonly string m_tabExportTxt = Translation.Txt(CLASS_NAME, "tabOptExport", "Export");
        private readonly string m_grbValidationTxt = Translation.Txt(CLASS_NAME, "grbOptImpValidation", "Validation");
        private readonly string m_grbMediaFiles = Translation.Txt(CLASS_NAME, "grbOptImpMediaFiles", "Media Files");

        private readonly string m_lblPhotoDirectoryPath = Translation.Txt(CLASS_NAME, "grbOptImpPhotoDir", "Optional photo directory path");
        private readonly string m_lblVideoDirectoryPath = Translation.Txt(CLASS_NAME, "grbOptImpVideoDir", "Optional video directory path");

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.WizardSettings";

        private bool m_isDisposed;
        private System.Windows.Forms.TabPage m_tabImport;
        private System.Windows.Forms.GroupBox grbValidation;
        private System.Windows.Forms.CheckBox m_chbValidat;
        private System.Windows.Forms.GroupBox grbMediaFiles;
        private System.Windows.Forms.Button btnChooseMediaPath;
        private System.Windows.Forms.TextBox txtMediaPath;
        private readonly ConfigInfo m_configInfo;
        private readonly FileName m_fileName;
        private Label lblVideoPath;
        private Label lblPhotoPath;
        private Button btnChooseVideoPath;
        private System.Windows.Forms.TextBox txtVideoPath;
        private System.Windows.Forms.TabPage m_tabExport;
        private System.Windows.Forms.FlowLayoutPanel exportSettingsPanel;
        private System.Windows.Forms.CheckBox chbMediaRenaming;
        private System.Windows.Forms.CheckBox m_chbImportInspections;
        private System.Windows.Forms.CheckBox chbExportCombinedInspections;
        private System.Windows.Forms.CheckBox m_chbImportScoring;
        private System.Windows.Forms.CheckBox checkExportWithoutRating;
        private System.Windows.Forms.CheckBox cbxValidateProjectBeforeExport;
        private System.Windows.Forms.CheckBox checkSplitCombinedInspections;
        private System.Windows.Forms.CheckBox checkMiraculixInvertNodesIfAgainstFlow;
        private System.Windows.Forms.CheckBox cbxExportPdfFiles;

        private ProgramConfig m_configuration;
        private CheckBox calculateConnectorZ;
        private System.Windows.Forms.CheckBox interlistJoinSections;


        /// <summary>
        /// The order matters: InitializeComponent must run before LoadSettings because it creates
        /// the controls and wires the CheckedChanged handlers that LoadSettings then triggers.
        /// </summary>
        public WizardSettings(ConfigInfo configInfo, FileName fileName, string action)
        {
            // SystemDatabase starts out null; this class only stores it and never reads it.
            SystemDatabase = null;

            m_configInfo = configInfo;
            m_fileName = fileName;
            Text = m_frmOptionTitle;

            InitializeComponent();

            // The designer builds the form only to show it, so it must not reach the singleton
            // settings, the license or the file name.
            if (DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                //IDE is trying to read our Winform so don't do any more here.
                return;
            }

            //Vorladen
            LoadSettings();

            //Beschriftungen anpassen:
            m_tabImport.Text = m_tabImportTxt;
            grbValidation.Text = m_grbValidationTxt;
            m_chbValidat.Text = m_validationText;
            m_chbImportInspections.Text = Translation.Txt(CLASS_NAME, "m_chbImportInspections", "Import Inspections");
            calculateConnectorZ.Text = Translation.Txt(CLASS_NAME, "calculateConnectorZ", "Calculate Connector Node Z value");
            interlistJoinSections.Text = Translation.Txt(CLASS_NAME, "interlistJoinSections", "Interlis import: Join section parts together");
            m_chbImportScoring.Text = Translation.Txt(CLASS_NAME, "m_chbImportScoring", "Autoscoring after import");
            cbxExportPdfFiles.Text = Translation.Txt(CLASS_NAME, "cbxExportPdfFiles", "Export with PDF files");
            cbxValidateProjectBeforeExport.Text = Translation.Txt(CLASS_NAME, "cbxValidateProjectBeforeExport", "Validate project before export");
            checkMiraculixInvertNodesIfAgainstFlow.Text = Translation.Txt(CLASS_NAME, "checkMiraculixInvertNodesIfAgainstFlow", "Miraculix import: invert <PCDStartNode> and <PCDEndNode> if inspection against the flow.");

            grbMediaFiles.Text = m_grbMediaFiles;
            lblPhotoPath.Text = m_lblPhotoDirectoryPath;
            lblVideoPath.Text = m_lblVideoDirectoryPath;
            chbMediaRenaming.Text = Translation.Txt(CLASS_NAME, "chbExecuteMediaRenaming", "Execute media renaming");
            btnChooseMediaPath.Text = Translation.Txt(CLASS_NAME, "Button_ChooseMediaPath", "Photo path");
            btnChooseVideoPath.Text = Translation.Txt(CLASS_NAME, "Button_ChooseVideoPath", "Video Path");
            chbExportCombinedInspections.Text = Translation.Txt(CLASS_NAME, "chbExportCombinedInspections", "Export combined Inspections");
            checkExportWithoutRating.Text = Translation.Txt(CLASS_NAME, "checkExportWithoutRating", "Export without rating");
            checkSplitCombinedInspections.Text = Translation.Txt(CLASS_NAME, "checkSplitCombinedInspections", "Split combined inspections");

            // The path boxes are filled from ConfigInfo only when an import file list exists;
            // otherwise they start empty, and WizardSettings_FormClosed then writes that empty
            // text back into ConfigInfo.
            if (m_fileName.OriginalImportFileList != null)
            {
                txtMediaPath.Text = m_configInfo.OptionalPhotoPath;
                txtVideoPath.Text = m_configInfo.OptionalVideoPath;
            }

            // The comparison is exact and case-sensitive; any other action, such as "import",
            // leaves the tab control on its default page.
            if (action == "Import")
            {
                settingsTab.SelectTab(0); //Import
            }
            else if (action == "Export")
            {
                settingsTab.SelectTab(1); //Export
            }
        }
        /// <summary>
        /// A single shared settings object; every handler below changes and saves this same
        /// instance.
        /// </summary>
        private readonly ExchangeUiSettings _uiConfig = ExchangeUiSettings.Instance;

        /// <summary>
        /// Assigning Checked raises CheckedChanged only when the value differs from the current
        /// one, which starts as false. So loading a true value runs that box's handler, which saves
        /// the same value again.
        /// </summary>
        private void LoadSettings()
        {
            m_chbValidat.Checked = _uiConfig.Validation;
            chbMediaRenaming.Checked = _uiConfig.ExecuteMediaRenaming;
            m_chbImportInspections.Checked = _uiConfig.ImportInspections;
            // Copies the connector Z setting straight into ConfigInfo, so the import sees it even
            // if the dialog closes without any change.
            m_configInfo.CalculateImportConnectorZ = _uiConfig.CalculateImportConnectorNodeZ;

            // only for a certain license
            m_chbImportScoring.Checked = _uiConfig.ScoringAfterImport;
            // The autoscoring box is loaded in every case but shown only when the current license
            // key mode is Option.
            m_chbImportScoring.Visible = ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == TORLATIX.Net.Enums.LicMode.Option;

            chbExportCombinedInspections.Checked = !_uiConfig.IgnoreCombinedInspections;
            checkSplitCombinedInspections.Checked = _uiConfig.SplitCombinedInspections;
            calculateConnectorZ.Checked = _uiConfig.CalculateImportConnectorNodeZ;
            interlistJoinSections.Checked = _uiConfig.InterlisJoinSections;
            checkExportWithoutRating.Checked = _uiConfig.ExportWithoutRating;
            // only for certain schemas
            checkExportWithoutRating.Visible = m_fileName.SchemaType.ContainsCaseLess("601") ||
                                               m_fileName.SchemaType.ContainsCaseLess("196") ||
                                               m_fileName.SchemaType.ContainsCaseLess("IsyBau");
            // Unlike the tests around it, this Contains is case-sensitive and needs the whole
            // string "PACP / LACP / MACP 7.0".
            cbxValidateProjectBeforeExport.Visible = m_fileName.SchemaType.Contains("PACP / LACP / MACP 7.0");
            cbxValidateProjectBeforeExport.Checked = _uiConfig.ValidateProjectBeforeExport;
            cbxExportPdfFiles.Visible = m_fileName.SchemaType.ContainsCaseLess("IsyBau");
            cbxExportPdfFiles.Checked = _uiConfig.ExportPdfFiles;
            // Options that are not supported for the INTERLIS 2.0 format
            if (m_fileName.SchemaType.Contains("PACP") || m_fileName.NewSchemaType.ContainsCaseLess("INTERLIS"))
            {
                chbExportCombinedInspections.Visible = false;
            }

            // Setting the combined box to true above has already enabled the split box through its
            // handler. When it stays false, no event fires, so the split box is disabled here and
            // keeps its loaded check state.
            if (!chbExportCombinedInspections.Checked)
            {
                checkSplitCombinedInspections.Enabled = false;
            }
            checkMiraculixInvertNodesIfAgainstFlow.Checked = _uiConfig.MiraculixImportInvertPCDStartEndWhenFlowAgainst;
        }

        /// <summary>
        /// The closed argument is ignored; RefreshEvent is raised only when a handler is attached.
        /// </summary>
        public void OnValidationEvent(int closed)
        {
            RefreshEvent?.Invoke(this, null);
        }

        /// <summary>
        /// Both branches store the box's state and save; the owner is notified afterwards so it
        /// reads the saved value.
        /// </summary>
        public void m_chbValidat_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chbValidat.Checked)
            {
                _uiConfig.Validation = true;
                _uiConfig.Save();
            }
            else
            {
                _uiConfig.Validation = false;
                _uiConfig.Save();
            }

            OnValidationEvent(1);
        }

        private void m_chbImportInspections_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.ImportInspections = m_chbImportInspections.Checked;
            _uiConfig.Save();
        }

        private void CalculateConnectorZ_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.CalculateImportConnectorNodeZ = calculateConnectorZ.Checked;
            _uiConfig.Save();
        }

        private void InterlistJoinSections_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.InterlisJoinSections = interlistJoinSections.Checked;
            _uiConfig.Save();
        }

        /// <summary>
        /// A path typed by hand reaches ConfigInfo only here. The box text replaces the stored path
        /// whenever the two differ, and the connector Z flag is copied every time.
        /// </summary>
        private void WizardSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (txtMediaPath.Text != m_configInfo.OptionalPhotoPath)
            {
                m_configInfo.OptionalPhotoPath = txtMediaPath.Text;
            }

            if (txtVideoPath.Text != m_configInfo.OptionalVideoPath)
            {
                m_configInfo.OptionalVideoPath = txtVideoPath.Text;
            }

            m_configInfo.CalculateImportConnectorZ = calculateConnectorZ.Checked;
        }

        private void cmbDbTypeSys_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbDbTypeProject_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #region Image buttons
        /// <summary>
        /// A cancelled dialog returns an empty string, so the box and ConfigInfo keep their values;
        /// a picked folder reaches ConfigInfo at once, before the form closes.
        /// </summary>
        private void btnChooseMediaPath_Click(object sender, EventArgs e)
        {
            var path = GetDirectory();
            if (!string.IsNullOrEmpty(path))
            {
                txtMediaPath.Text = path;
                m_configInfo.OptionalPhotoPath = txtMediaPath.Text;
            }
        }

        private void btnChooseVideoPath_Click(object sender, EventArgs e)
        {
            // The folder dialog opens at the photo path, not the video path.
            var path = GetDirectory();
            if (!string.IsNullOrEmpty(path))
            {
                txtVideoPath.Text = path;
                m_configInfo.OptionalVideoPath = txtVideoPath.Text;
            }
        }

        /// <summary>
        /// Returns the chosen folder, or an empty string on cancel. The dialog starts at the photo
        /// text box's folder when that box is not empty, and the using block disposes it even if
        /// ShowDialog throws.
        /// </summary>
        private string GetDirectory()
        {
            var path = string.Empty;
            using (FolderBrowserDialog fol = new FolderBrowserDialog())
            {
                if (!string.IsNullOrEmpty(txtMediaPath.Text))
                {
                    fol.SelectedPath = txtMediaPath.Text;
                }
                fol.Description = Translation.Txt(CLASS_NAME, "frmOptImpChooseFolder", "Choose folder path");
                if (fol.ShowDialog(this) == DialogResult.OK)
                {
                    path = fol.SelectedPath;
                }
            }
            return path;
        }
        #endregion

        public ProgramConfig Configuration
        {
            get => m_configuration;
            set => m_configuration = value;
        }

        public SystemDatabase SystemDatabase { get; set; }

        /// <summary>
        /// Saves, then raises RefreshEvent like the validation box.
        /// </summary>
        private void chbMediaRenaming_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.ExecuteMediaRenaming = chbMediaRenaming.Checked;
            _uiConfig.Save();
            OnValidationEvent(1);
        }

        private void cbxExportPdfFiles_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.ExportPdfFiles = cbxExportPdfFiles.Checked;
            _uiConfig.Save();
        }

        /// <summary>
        /// The box shows the opposite of the stored flag: checked means export combined
        /// inspections, so IgnoreCombinedInspections is set to false. Unchecking it clears the
        /// split box, whose own handler then saves SplitCombinedInspections as false before this
        /// handler saves.
        /// </summary>
        private void chbIgnoreCombinedInspections_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.IgnoreCombinedInspections = !chbExportCombinedInspections.Checked;
            if (chbExportCombinedInspections.Checked)
            {
                checkSplitCombinedInspections.Enabled = true;
            }
            else
            {
                checkSplitCombinedInspections.Checked = false;
                checkSplitCombinedInspections.Enabled = false;
            }

            _uiConfig.Save();
        }

        private void checkMiraculixInvertNodesIfAgainstFlow_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.MiraculixImportInvertPCDStartEndWhenFlowAgainst = checkMiraculixInvertNodesIfAgainstFlow.Checked;
            _uiConfig.Save();
        }

        private void m_chbImportScoring_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.ScoringAfterImport = m_chbImportScoring.Checked;
            _uiConfig.Save();
        }

        private void checkExportWithoutRating_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.ExportWithoutRating = checkExportWithoutRating.Checked;
            _uiConfig.Save();
        }

        private void cbxValidateProjectBeforeExport_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.ValidateProjectBeforeExport = cbxValidateProjectBeforeExport.Checked;
            _uiConfig.Save();
        }

        private void checkSplitCombinedInspections_CheckedChanged(object sender, EventArgs e)
        {
            _uiConfig.SplitCombinedInspections = checkSplitCombinedInspections.Checked;
            _uiConfig.Save();
        }

        #region Dispose

        /// <summary>
        /// m_isDisposed makes a second call return at once, so handlers are detached and
        /// base.Dispose runs only on the first call. Managed cleanup runs only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                m_chbImportScoring.CheckedChanged -= m_chbImportScoring_CheckedChanged;
                m_chbImportScoring.CheckedChanged -= m_chbImportScoring_CheckedChanged;
                m_chbImportInspections.CheckedChanged -= m_chbImportInspections_CheckedChanged;
                btnChooseVideoPath.Click -= btnChooseVideoPath_Click;
                btnChooseMediaPath.Click -= btnChooseMediaPath_Click;
                m_chbValidat.CheckedChanged -= m_chbValidat_CheckedChanged;

                checkExportWithoutRating.CheckedChanged -= checkExportWithoutRating_CheckedChanged;
                chbExportCombinedInspections.CheckedChanged -= chbIgnoreCombinedInspections_CheckedChanged;
                chbMediaRenaming.CheckedChanged -= chbMediaRenaming_CheckedChanged;
                cbxValidateProjectBeforeExport.CheckedChanged -= cbxValidateProjectBeforeExport_CheckedChanged;
                checkSplitCombinedInspections.CheckedChanged -= checkSplitCombinedInspections_CheckedChanged;
                FormClosed -= WizardSettings_FormClosed;
                calculateConnectorZ.CheckedChanged -= CalculateConnectorZ_CheckedChanged;
                interlistJoinSections.CheckedChanged -= InterlistJoinSections_CheckedChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. settingsTab, btnOK and btnCancel come from the base class. The export
        /// check boxes sit in a top-down FlowLayoutPanel, so their (8, 0) locations are ignored and
        /// boxes hidden by LoadSettings leave no gap. m_chbValidat gets no designer text, so its
        /// caption comes only from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardSettings));
            this.m_tabImport = new System.Windows.Forms.TabPage();
            this.m_chbImportScoring = new System.Windows.Forms.CheckBox();
            this.checkMiraculixInvertNodesIfAgainstFlow = new System.Windows.Forms.CheckBox();
            this.m_chbImportInspections = new System.Windows.Forms.CheckBox();
            this.grbMediaFiles = new System.Windows.Forms.GroupBox();
            this.lblVideoPath = new System.Windows.Forms.Label();
            this.lblPhotoPath = new System.Windows.Forms.Label();
            this.btnChooseVideoPath = new System.Windows.Forms.Button();
            this.txtVideoPath = new System.Windows.Forms.TextBox();
            this.btnChooseMediaPath = new System.Windows.Forms.Button();
            this.txtMediaPath = new System.Windows.Forms.TextBox();
            this.grbValidation = new System.Windows.Forms.GroupBox();
            this.m_chbValidat = new System.Windows.Forms.CheckBox();
            this.m_tabExport = new System.Windows.Forms.TabPage();
            this.exportSettingsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.checkSplitCombinedInspections = new System.Windows.Forms.CheckBox();
            this.cbxValidateProjectBeforeExport = new System.Windows.Forms.CheckBox();
            this.checkExportWithoutRating = new System.Windows.Forms.CheckBox();
            this.chbExportCombinedInspections = new System.Windows.Forms.CheckBox();
            this.chbMediaRenaming = new System.Windows.Forms.CheckBox();
            this.cbxExportPdfFiles = new System.Windows.Forms.CheckBox();
            this.calculateConnectorZ = new System.Windows.Forms.CheckBox();
            this.interlistJoinSections = new System.Windows.Forms.CheckBox();
            this.settingsTab.SuspendLayout();
            this.m_tabImport.SuspendLayout();
            this.grbMediaFiles.SuspendLayout();
            this.grbValidation.SuspendLayout();
            this.m_tabExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsTab
            // 
            this.settingsTab.Controls.Add(this.m_tabImport);
            this.settingsTab.Controls.Add(this.m_tabExport);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::TORLATIX.Core.UI.Properties.Resources.general_ok_32x32;
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::TORLATIX.Core.UI.Properties.Resources.ButtonIcons_32x32_Cancel;
            // 
            // m_tabImport
            // 
            this.m_tabImport.Controls.Add(this.m_chbImportScoring);
            this.m_tabImport.Controls.Add(this.checkMiraculixInvertNodesIfAgainstFlow);
            this.m_tabImport.Controls.Add(this.m_chbImportInspections);
            this.m_tabImport.Controls.Add(this.grbMediaFiles);
            this.m_tabImport.Controls.Add(this.grbValidation);
            this.m_tabImport.Controls.Add(this.calculateConnectorZ);
            this.m_tabImport.Controls.Add(this.interlistJoinSections);
            this.m_tabImport.Location = new System.Drawing.Point(4, 25);
            this.m_tabImport.Name = "m_tabImport";
            this.m_tabImport.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabImport.Size = new System.Drawing.Size(976, 571);
            this.m_tabImport.TabIndex = 0;
            this.m_tabImport.Text = "Import";
            this.m_tabImport.UseVisualStyleBackColor = true;
            // 
            // m_chbImportScoring
            // 
            this.m_chbImportScoring.AutoSize = true;
            this.m_chbImportScoring.Location = new System.Drawing.Point(14, 303);
            this.m_chbImportScoring.Name = "m_chbImportScoring";
            this.m_chbImportScoring.Size = new System.Drawing.Size(137, 17);
            this.m_chbImportScoring.TabIndex = 6;
            this.m_chbImportScoring.Text = "Autoscoring after import";
            this.m_chbImportScoring.UseVisualStyleBackColor = true;
            this.m_chbImportScoring.CheckedChanged += new System.EventHandler(this.m_chbImportScoring_CheckedChanged);
            // 
            // checkMiraculixInvertNodesIfAgainstFlow
            // 
            this.checkMiraculixInvertNodesIfAgainstFlow.AutoSize = true;
            this.checkMiraculixInvertNodesIfAgainstFlow.Location = new System.Drawing.Point(14, 280);
            this.checkMiraculixInvertNodesIfAgainstFlow.Name = "checkMiraculixInvertNodesIfAgainstFlow";
            this.checkMiraculixInvertNodesIfAgainstFlow.Size = new System.Drawing.Size(457, 17);
            this.checkMiraculixInvertNodesIfAgainstFlow.TabIndex = 5;
            this.checkMiraculixInvertNodesIfAgainstFlow.Text = "Miraculix import: invert <PCDStartNode> and <PCDEndNode> if inspection against the" +
                " flow.";
            this.checkMiraculixInvertNodesIfAgainstFlow.UseVisualStyleBackColor = true;
            this.checkMiraculixInvertNodesIfAgainstFlow.CheckedChanged += new System.EventHandler(this.checkMiraculixInvertNodesIfAgainstFlow_CheckedChanged);
            // 
            // m_chbImportInspections
            // 
            this.m_chbImportInspections.AutoSize = true;
            this.m_chbImportInspections.Location = new System.Drawing.Point(14, 257);
            this.m_chbImportInspections.Name = "m_chbImportInspections";
            this.m_chbImportInspections.Size = new System.Drawing.Size(112, 17);
            this.m_chbImportInspections.TabIndex = 4;
            this.m_chbImportInspections.Text = "Import Inspections";
            this.m_chbImportInspections.UseVisualStyleBackColor = true;
            this.m_chbImportInspections.CheckedChanged += new System.EventHandler(this.m_chbImportInspections_CheckedChanged);
            // 
            // grbMediaFiles
            // 
            this.grbMediaFiles.Controls.Add(this.lblVideoPath);
            this.grbMediaFiles.Controls.Add(this.lblPhotoPath);
            this.grbMediaFiles.Controls.Add(this.btnChooseVideoPath);
            this.grbMediaFiles.Controls.Add(this.txtVideoPath);
            this.grbMediaFiles.Controls.Add(this.btnChooseMediaPath);
            this.grbMediaFiles.Controls.Add(this.txtMediaPath);
            this.grbMediaFiles.Location = new System.Drawing.Point(9, 113);
            this.grbMediaFiles.Name = "grbMediaFiles";
            this.grbMediaFiles.Size = new System.Drawing.Size(959, 138);
            this.grbMediaFiles.TabIndex = 3;
            this.grbMediaFiles.TabStop = false;
            this.grbMediaFiles.Text = "Media File";
            // 
            // lblVideoPath
            // 
            this.lblVideoPath.AutoSize = true;
            this.lblVideoPath.Location = new System.Drawing.Point(6, 68);
            this.lblVideoPath.Name = "lblVideoPath";
            this.lblVideoPath.Size = new System.Drawing.Size(101, 13);
            this.lblVideoPath.TabIndex = 5;
            this.lblVideoPath.Text = "Video directory path";
            // 
            // lblPhotoPath
            // 
            this.lblPhotoPath.AutoSize = true;
            this.lblPhotoPath.Location = new System.Drawing.Point(6, 25);
            this.lblPhotoPath.Name = "lblPhotoPath";
            this.lblPhotoPath.Size = new System.Drawing.Size(102, 13);
            this.lblPhotoPath.TabIndex = 4;
            this.lblPhotoPath.Text = "Photo directory path";
            // 
            // btnChooseVideoPath
            // 
            this.btnChooseVideoPath.Location = new System.Drawing.Point(878, 85);
            this.btnChooseVideoPath.Name = "btnChooseVideoPath";
            this.btnChooseVideoPath.Size = new System.Drawing.Size(75, 23);
            this.btnChooseVideoPath.TabIndex = 3;
            this.btnChooseVideoPath.Text = "Video Path";
            this.btnChooseVideoPath.UseVisualStyleBackColor = true;
            this.btnChooseVideoPath.Click += new System.EventHandler(this.btnChooseVideoPath_Click);
            // 
            // txtVideoPath
            // 
            this.txtVideoPath.Location = new System.Drawing.Point(6, 85);
            this.txtVideoPath.Name = "txtVideoPath";
            this.txtVideoPath.Size = new System.Drawing.Size(866, 20);
            this.txtVideoPath.TabIndex = 2;
            // 
            // btnChooseMediaPath
            // 
            this.btnChooseMediaPath.Location = new System.Drawing.Point(878, 42);
            this.btnChooseMediaPath.Name = "btnChooseMediaPath";
            this.btnChooseMediaPath.Size = new System.Drawing.Size(75, 23);
            this.btnChooseMediaPath.TabIndex = 1;
            this.btnChooseMediaPath.Text = "Photo path";
            this.btnChooseMediaPath.UseVisualStyleBackColor = true;
            this.btnChooseMediaPath.Click += new System.EventHandler(this.btnChooseMediaPath_Click);
            // 
            // txtMediaPath
            // 
            this.txtMediaPath.Location = new System.Drawing.Point(6, 42);
            this.txtMediaPath.Name = "txtMediaPath";
            this.txtMediaPath.Size = new System.Drawing.Size(866, 20);
            this.txtMediaPath.TabIndex = 0;
            // 
            // grbValidation
            // 
            this.grbValidation.Controls.Add(this.m_chbValidat);
            this.grbValidation.Location = new System.Drawing.Point(8, 6);
            this.grbValidation.Name = "grbValidation";
            this.grbValidation.Size = new System.Drawing.Size(960, 100);
            this.grbValidation.TabIndex = 2;
            this.grbValidation.TabStop = false;
            this.grbValidation.Text = "Validation";
            // 
            // m_chbValidat
            // 
            this.m_chbValidat.AutoSize = true;
            this.m_chbValidat.Location = new System.Drawing.Point(6, 19);
            this.m_chbValidat.Name = "m_chbValidat";
            this.m_chbValidat.Size = new System.Drawing.Size(15, 14);
            this.m_chbValidat.TabIndex = 0;
            this.m_chbValidat.UseVisualStyleBackColor = true;
            this.m_chbValidat.CheckedChanged += new System.EventHandler(this.m_chbValidat_CheckedChanged);
            // 
            // m_tabExport
            // 
            this.exportSettingsPanel.Controls.Add(this.chbMediaRenaming);
            this.exportSettingsPanel.Controls.Add(this.chbExportCombinedInspections);
            this.exportSettingsPanel.Controls.Add(this.checkSplitCombinedInspections);
            this.exportSettingsPanel.Controls.Add(this.checkExportWithoutRating);
            this.exportSettingsPanel.Controls.Add(this.cbxValidateProjectBeforeExport);
            this.exportSettingsPanel.Controls.Add(this.cbxExportPdfFiles);

            this.exportSettingsPanel.FlowDirection = FlowDirection.TopDown;
            this.exportSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.exportSettingsPanel.Name = "m_tabExport";
            this.exportSettingsPanel.Size = new System.Drawing.Size(976, 571);

            this.m_tabExport.Controls.Add(this.exportSettingsPanel);
            this.m_tabExport.Location = new System.Drawing.Point(4, 25);
            this.m_tabExport.Name = "m_tabExport";
            this.m_tabExport.Size = new System.Drawing.Size(976, 571);
            this.m_tabExport.TabIndex = 1;
            this.m_tabExport.Text = "Export";
            this.m_tabExport.UseVisualStyleBackColor = true;
            // 
            // checkSplitCombinedInspections
            // 
            this.checkSplitCombinedInspections.AutoSize = true;
            this.checkSplitCombinedInspections.Location = new System.Drawing.Point(8, 0);
            this.checkSplitCombinedInspections.Name = "checkSplitCombinedInspections";
            this.checkSplitCombinedInspections.Size = new System.Drawing.Size(151, 17);
            this.checkSplitCombinedInspections.TabIndex = 5;
            this.checkSplitCombinedInspections.Text = "Split combined inspections";
            this.checkSplitCombinedInspections.UseVisualStyleBackColor = true;
            this.checkSplitCombinedInspections.CheckedChanged += new System.EventHandler(this.checkSplitCombinedInspections_CheckedChanged);
            // 
            // cbxValidateProjectBeforeExport
            // 
            this.cbxValidateProjectBeforeExport.AutoSize = true;
            this.cbxValidateProjectBeforeExport.Location = new System.Drawing.Point(8, 0);
            this.cbxValidateProjectBeforeExport.Name = "cbxValidateProjectBeforeExport";
            this.cbxValidateProjectBeforeExport.Size = new System.Drawing.Size(164, 17);
            this.cbxValidateProjectBeforeExport.TabIndex = 4;
            this.cbxValidateProjectBeforeExport.Text = "Validate project before export";
            this.cbxValidateProjectBeforeExport.UseVisualStyleBackColor = true;
            this.cbxValidateProjectBeforeExport.CheckedChanged += new System.EventHandler(this.cbxValidateProjectBeforeExport_CheckedChanged);
            // 
            // checkExportWithoutRating
            // 
            this.checkExportWithoutRating.AutoSize = true;
            this.checkExportWithoutRating.Location = new System.Drawing.Point(8, 0);
            this.checkExportWithoutRating.Name = "checkExportWithoutRating";
            this.checkExportWithoutRating.Size = new System.Drawing.Size(122, 17);
            this.checkExportWithoutRating.TabIndex = 3;
            this.checkExportWithoutRating.Text = "Export without rating";
            this.checkExportWithoutRating.UseVisualStyleBackColor = true;
            this.checkExportWithoutRating.CheckedChanged += new System.EventHandler(this.checkExportWithoutRating_CheckedChanged);
            // 
            // chbExportCombinedInspections
            // 
            this.chbExportCombinedInspections.Location = new System.Drawing.Point(8, 0);
            this.chbExportCombinedInspections.Name = "chbExportCombinedInspections";
            this.chbExportCombinedInspections.Size = new System.Drawing.Size(189, 17);
            this.chbExportCombinedInspections.TabIndex = 2;
            this.chbExportCombinedInspections.Text = "Export combined Inspections";
            this.chbExportCombinedInspections.UseVisualStyleBackColor = true;
            this.chbExportCombinedInspections.CheckedChanged += new System.EventHandler(this.chbIgnoreCombinedInspections_CheckedChanged);
            // 
            // chbMediaRenaming
            // 
            this.chbMediaRenaming.AutoSize = true;
            this.chbMediaRenaming.Location = new System.Drawing.Point(8, 0);
            this.chbMediaRenaming.Name = "chbMediaRenaming";
            this.chbMediaRenaming.Size = new System.Drawing.Size(123, 17);
            this.chbMediaRenaming.TabIndex = 1;
            this.chbMediaRenaming.Text = "Use Media renaming";
            this.chbMediaRenaming.UseVisualStyleBackColor = true;
            this.chbMediaRenaming.CheckedChanged += new System.EventHandler(this.chbMediaRenaming_CheckedChanged);
            // 
            // cbxExportPdfFiles
            // 
            this.cbxExportPdfFiles.AutoSize = true;
            this.cbxExportPdfFiles.Location = new System.Drawing.Point(8, 0);
            this.cbxExportPdfFiles.Name = "chbMediaRenaming";
            this.cbxExportPdfFiles.Size = new System.Drawing.Size(123, 17);
            this.cbxExportPdfFiles.TabIndex = 6;
            this.cbxExportPdfFiles.Text = "Use Media renaming";
            this.cbxExportPdfFiles.UseVisualStyleBackColor = true;
            this.cbxExportPdfFiles.CheckedChanged += new System.EventHandler(this.cbxExportPdfFiles_CheckedChanged);
            // 
            // calculateConnectorZ
            // 
            this.calculateConnectorZ.AutoSize = true;
            this.calculateConnectorZ.Location = new System.Drawing.Point(14, 326);
            this.calculateConnectorZ.Name = "calculateConnectorZ";
            this.calculateConnectorZ.Size = new System.Drawing.Size(112, 17);
            this.calculateConnectorZ.TabIndex = 4;
            this.calculateConnectorZ.Text = "Calculate Connector Node Z value";
            this.calculateConnectorZ.UseVisualStyleBackColor = true;
            this.calculateConnectorZ.CheckedChanged += new System.EventHandler(this.CalculateConnectorZ_CheckedChanged);
            // 
            // interlistJoinSections
            // 
            this.interlistJoinSections.AutoSize = true;
            this.interlistJoinSections.Location = new System.Drawing.Point(14, 356);
            this.interlistJoinSections.Name = "interlistJoinSections";
            this.interlistJoinSections.Size = new System.Drawing.Size(112, 17);
            this.interlistJoinSections.TabIndex = 4;
            this.interlistJoinSections.Text = "Interlis import: Join section parts together";
            this.interlistJoinSections.UseVisualStyleBackColor = true;
            this.interlistJoinSections.CheckedChanged += new System.EventHandler(this.InterlistJoinSections_CheckedChanged);
            // 
            // WizardSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "WizardSettings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardSettings_FormClosed);
            this.settingsTab.ResumeLayout(false);
            this.m_tabImport.ResumeLayout(false);
            this.m_tabImport.PerformLayout();
            this.grbMediaFiles.ResumeLayout(false);
            this.grbMediaFiles.PerformLayout();
            this.grbValidation.ResumeLayout(false);
            this.grbValidation.PerformLayout();
            this.m_tabExport.ResumeLayout(false);
            this.m_tabExport.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
