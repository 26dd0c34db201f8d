using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    // Defined as a partial class to not interfere with the Visual Studio Designer
    /// <summary>
    /// Allows to set and edit a media renaming pattern on a GUI
    /// </summary>
    public partial class ReportRenamingSettings : UserControl
    {
        /// <summary>
        /// Property that allows to set and retrieve the model representing the currently loaded settings
        /// </summary>
        public TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup.ReportPresetModel CurrentModel
        {
            get
            {
                return _currentModel;
            }
            set
            {

                if (value != null)
                    _currentModel = value;

                // Set default model if the value is undefined
                else
                    _currentModel = new CommonBase.MediaRenamingSetup.ReportPresetModel()
                    {
                        SectionPDFPattern = new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                        LateralPDFPattern = new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                        NodePDFPattern = new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                        SectionInspPDFPattern = new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                        LateralInspPDFPattern = new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                        NodeInspPDFPattern = new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                    };

                this.txtPresetName.Text = _currentModel.Name ?? string.Empty;
                this.txtSectionPdfPattern.Text = _currentModel.SectionPDFPattern?.Pattern ?? string.Empty;
                this.txtLateralPdfPattern.Text = _currentModel.LateralPDFPattern?.Pattern ?? string.Empty;
                this.txtNodePdfPattern.Text = _currentModel.NodePDFPattern?.Pattern ?? string.Empty;
                this.txtSecInspPDFPattern.Text = _currentModel.SectionInspPDFPattern?.Pattern ?? string.Empty;
                this.txtLatInspPDFPattern.Text = _currentModel.LateralInspPDFPattern?.Pattern ?? string.Empty;
                this.txtNodeInspPDFPattern.Text = _currentModel.NodeInspPDFPattern?.Pattern ?? string.Empty;
            }
        }

        /// <summary>
        /// Checks that all fields have been filled out
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return 
                    !string.IsNullOrEmpty(this.txtPresetName.Text) &&
                    !string.IsNullOrEmpty(this.txtSectionPdfPattern.Text) &&
                    !string.IsNullOrEmpty(this.txtNodePdfPattern.Text) &&
                    !string.IsNullOrEmpty(this.txtSecInspPDFPattern.Text) &&
                    !string.IsNullOrEmpty(this.txtNodeInspPDFPattern.Text) &&
                    !string.IsNullOrEmpty(this.txtLateralPdfPattern.Text) &&
                    !string.IsNullOrEmpty(this.txtLatInspPDFPattern.Text);
            }
        }

        #region Fields

        /// <summary>
        /// The translation context key, required in some statements to utilize the translation tools
        /// </summary>
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.SettingsPanelControl.SettingsDialog";


        /// <summary>
        /// A stored color used in the coloring system for displaying issues
        /// </summary>
        private Color _originalColor;

        /// <summary>
        /// The model representing all the user's currently loaded renaming setting
        /// </summary>
        private TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup.ReportPresetModel _currentModel;

        private System.ComponentModel.IContainer components;

        private Button btnSecPdfWizard;

        private TextBox txtSectionPdfPattern;

        private Label lblSecPdfPattern;

        private Button btnLatPdfWizard;

        private TextBox txtLateralPdfPattern;

        private Label lblLatPdfPattern;

        private Button btnNodePdfWizard;

        private TextBox txtNodePdfPattern;

        private Label lblNodePdfPattern;

        private Button btnSecInspPdfWizard;

        private TextBox txtSecInspPDFPattern;

        private Label lblSecInspPdfPattern;

        private Button btnNodeInspPdfWizard;

        private TextBox txtNodeInspPDFPattern;

        private Label lblNodeInspPdfPattern;

        private Button btnLatInspPdfWizard;

        private TextBox txtLatInspPDFPattern;

        private Label lblLatInspPdfPattern;

        private Label lbPresetName;

        private TextBox txtPresetName;

        #endregion

        #region Constructor

        public ReportRenamingSettings()
        {
            InitializeComponent();
            this.CurrentModel = null;
            this.lblSecPdfPattern.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionPDFPatternLabel", "Section PDF");
            this.lblLatPdfPattern.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralPDFPatternLabel", "Lateral PDF");
            this.lblNodePdfPattern.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodePDFPatternLabel", "Node PDF");
            this.lblSecInspPdfPattern.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionPDFInspectionPatternLabel", "Section insp. PDF");
            this.lblLatInspPdfPattern.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralPDFInspectionPatternLabel", "Lateral insp. PDF");
            this.lblNodeInspPdfPattern.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodePDFINspectionPatternLabel", "Node insp. PDF");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates each of the settings panels, displaying a red color if the settings are invalid (Mostly for unset values)
        /// </summary>
        public void ValidatePattern()
        {
            if (string.IsNullOrEmpty(this.txtPresetName.Text))
                this.txtPresetName.BackColor = Color.Red;
            else this.txtPresetName.BackColor = this._originalColor;

            if (string.IsNullOrEmpty(this.txtSectionPdfPattern.Text))
                this.txtSectionPdfPattern.BackColor = Color.Red;
            else this.txtSectionPdfPattern.BackColor = this._originalColor;

            if (string.IsNullOrEmpty(this.txtLateralPdfPattern.Text))
                this.txtLateralPdfPattern.BackColor = Color.Red;
            else this.txtLateralPdfPattern.BackColor = this._originalColor;

            if (string.IsNullOrEmpty(this.txtNodePdfPattern.Text))
                this.txtNodePdfPattern.BackColor = Color.Red;
            else this.txtNodePdfPattern.BackColor = this._originalColor;

            if (string.IsNullOrEmpty(this.txtSecInspPDFPattern.Text))
                this.txtSecInspPDFPattern.BackColor = Color.Red;
            else this.txtSecInspPDFPattern.BackColor = this._originalColor;

            if (string.IsNullOrEmpty(this.txtLatInspPDFPattern.Text))
                this.txtLatInspPDFPattern.BackColor = Color.Red;
            else this.txtLatInspPDFPattern.BackColor = this._originalColor;

            if (string.IsNullOrEmpty(this.txtNodeInspPDFPattern.Text))
                this.txtNodeInspPDFPattern.BackColor = Color.Red;
            else this.txtNodeInspPDFPattern.BackColor = this._originalColor;
        }

        /// <summary>
        /// Helper method that summons a new CustomPatternEditor dialog and applies the currently selected pattern there (if existing)
        /// </summary>
        /// <param name="currentPattern">The currently selected pattern</param>
        /// <param name="type">The type of object the pattern should be used for, necessary due to usage of tokens</param>
        /// <returns>The updated pattern model object</returns>
        private TORLATIX.ValvaRia.MediaRenaming.PatternModel ShowCustomEditor(TORLATIX.ValvaRia.MediaRenaming.PatternModel currentPattern, CustomPatternEditor.ObjectType type)
        {
            using (CustomPatternEditor editor = new CustomPatternEditor(type))
            {
                editor.PatternModel = new TORLATIX.ValvaRia.MediaRenaming.PatternModel()
                {
                    Pattern = currentPattern?.Pattern ?? string.Empty,
                    PatternParameters = currentPattern?.PatternParameters?.ToArray()
                };
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    return editor.PatternModel;
                }
                else return currentPattern;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportRenamingSettings));
            this.btnSecPdfWizard = new System.Windows.Forms.Button();
            this.txtSectionPdfPattern = new System.Windows.Forms.TextBox();
            this.lblSecPdfPattern = new System.Windows.Forms.Label();
            this.btnLatPdfWizard = new System.Windows.Forms.Button();
            this.txtLateralPdfPattern = new System.Windows.Forms.TextBox();
            this.lblLatPdfPattern = new System.Windows.Forms.Label();
            this.btnNodePdfWizard = new System.Windows.Forms.Button();
            this.txtNodePdfPattern = new System.Windows.Forms.TextBox();
            this.lblNodePdfPattern = new System.Windows.Forms.Label();
            this.btnSecInspPdfWizard = new System.Windows.Forms.Button();
            this.txtSecInspPDFPattern = new System.Windows.Forms.TextBox();
            this.lblSecInspPdfPattern = new System.Windows.Forms.Label();
            this.btnNodeInspPdfWizard = new System.Windows.Forms.Button();
            this.txtNodeInspPDFPattern = new System.Windows.Forms.TextBox();
            this.lblNodeInspPdfPattern = new System.Windows.Forms.Label();
            this.btnLatInspPdfWizard = new System.Windows.Forms.Button();
            this.txtLatInspPDFPattern = new System.Windows.Forms.TextBox();
            this.lblLatInspPdfPattern = new System.Windows.Forms.Label();
            this.txtPresetName = new System.Windows.Forms.TextBox();
            this.lbPresetName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPresetName
            // 
            this.lbPresetName.Location = new System.Drawing.Point(2, 2);
            this.lbPresetName.Margin = new System.Windows.Forms.Padding(2);
            this.lbPresetName.Name = "lbPresetName";
            this.lbPresetName.Size = new System.Drawing.Size(120, 19);
            this.lbPresetName.TabIndex = 25;
            this.lbPresetName.Text = "Preset Name:";
            // 
            // txtPresetName
            // 
            this.txtPresetName.Location = new System.Drawing.Point(123, 2);
            this.txtPresetName.Margin = new System.Windows.Forms.Padding(2);
            this.txtPresetName.Name = "txtPresetName";
            this.txtPresetName.Size = new System.Drawing.Size(174, 19);
            this.txtPresetName.TabIndex = 25;
            this.txtPresetName.TextChanged += new System.EventHandler(this.TxtPresetName_TextChanged);
            // 
            // btnSecPdfWizard
            // 
            this.btnSecPdfWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnSecPdfWizard.Image")));
            this.btnSecPdfWizard.Location = new System.Drawing.Point(300, 34);
            this.btnSecPdfWizard.Margin = new System.Windows.Forms.Padding(2);
            this.btnSecPdfWizard.Name = "btnSecPdfWizard";
            this.btnSecPdfWizard.Size = new System.Drawing.Size(26, 19);
            this.btnSecPdfWizard.TabIndex = 25;
            this.btnSecPdfWizard.UseVisualStyleBackColor = true;
            this.btnSecPdfWizard.Click += new System.EventHandler(this.btnSecPdfWizard_Click);
            // 
            // txtSectionPdfPattern
            // 
            this.txtSectionPdfPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtSectionPdfPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSectionPdfPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtSectionPdfPattern.Location = new System.Drawing.Point(123, 34);
            this.txtSectionPdfPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtSectionPdfPattern.Name = "txtSectionPdfPattern";
            this.txtSectionPdfPattern.ReadOnly = true;
            this.txtSectionPdfPattern.Size = new System.Drawing.Size(174, 19);
            this.txtSectionPdfPattern.TabIndex = 24;
            // 
            // lblSecPdfPattern
            // 
            this.lblSecPdfPattern.AutoSize = true;
            this.lblSecPdfPattern.Location = new System.Drawing.Point(2, 34);
            this.lblSecPdfPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSecPdfPattern.Name = "lblSecPdfPattern";
            this.lblSecPdfPattern.Size = new System.Drawing.Size(67, 13);
            this.lblSecPdfPattern.TabIndex = 23;
            this.lblSecPdfPattern.Text = "Section PDF";
            // 
            // btnLatPdfWizard
            // 
            this.btnLatPdfWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnLatPdfWizard.Image")));
            this.btnLatPdfWizard.Location = new System.Drawing.Point(300, 58);
            this.btnLatPdfWizard.Margin = new System.Windows.Forms.Padding(2);
            this.btnLatPdfWizard.Name = "btnLatPdfWizard";
            this.btnLatPdfWizard.Size = new System.Drawing.Size(26, 19);
            this.btnLatPdfWizard.TabIndex = 28;
            this.btnLatPdfWizard.UseVisualStyleBackColor = true;
            this.btnLatPdfWizard.Click += new System.EventHandler(this.btnLatPdfWizard_Click);
            // 
            // txtLateralPdfPattern
            // 
            this.txtLateralPdfPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLateralPdfPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLateralPdfPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtLateralPdfPattern.Location = new System.Drawing.Point(123, 58);
            this.txtLateralPdfPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtLateralPdfPattern.Name = "txtLateralPdfPattern";
            this.txtLateralPdfPattern.ReadOnly = true;
            this.txtLateralPdfPattern.Size = new System.Drawing.Size(174, 19);
            this.txtLateralPdfPattern.TabIndex = 27;
            // 
            // lblLatPdfPattern
            // 
            this.lblLatPdfPattern.AutoSize = true;
            this.lblLatPdfPattern.Location = new System.Drawing.Point(2, 58);
            this.lblLatPdfPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLatPdfPattern.Name = "lblLatPdfPattern";
            this.lblLatPdfPattern.Size = new System.Drawing.Size(63, 13);
            this.lblLatPdfPattern.TabIndex = 26;
            this.lblLatPdfPattern.Text = "Lateral PDF";
            // 
            // btnNodePdfWizard
            // 
            this.btnNodePdfWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnNodePdfWizard.Image")));
            this.btnNodePdfWizard.Location = new System.Drawing.Point(300, 82);
            this.btnNodePdfWizard.Margin = new System.Windows.Forms.Padding(2);
            this.btnNodePdfWizard.Name = "btnNodePdfWizard";
            this.btnNodePdfWizard.Size = new System.Drawing.Size(26, 19);
            this.btnNodePdfWizard.TabIndex = 31;
            this.btnNodePdfWizard.UseVisualStyleBackColor = true;
            this.btnNodePdfWizard.Click += new System.EventHandler(this.btnNodePdfWizard_Click);
            // 
            // txtNodePdfPattern
            // 
            this.txtNodePdfPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtNodePdfPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNodePdfPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtNodePdfPattern.Location = new System.Drawing.Point(123, 82);
            this.txtNodePdfPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtNodePdfPattern.Name = "txtNodePdfPattern";
            this.txtNodePdfPattern.ReadOnly = true;
            this.txtNodePdfPattern.Size = new System.Drawing.Size(174, 19);
            this.txtNodePdfPattern.TabIndex = 30;
            // 
            // lblNodePdfPattern
            // 
            this.lblNodePdfPattern.AutoSize = true;
            this.lblNodePdfPattern.Location = new System.Drawing.Point(2, 82);
            this.lblNodePdfPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNodePdfPattern.Name = "lblNodePdfPattern";
            this.lblNodePdfPattern.Size = new System.Drawing.Size(57, 13);
            this.lblNodePdfPattern.TabIndex = 29;
            this.lblNodePdfPattern.Text = "Node PDF";
            // 
            // btnSecInspPdfWizard
            // 
            this.btnSecInspPdfWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnSecInspPdfWizard.Image")));
            this.btnSecInspPdfWizard.Location = new System.Drawing.Point(300, 106);
            this.btnSecInspPdfWizard.Margin = new System.Windows.Forms.Padding(2);
            this.btnSecInspPdfWizard.Name = "btnSecInspPdfWizard";
            this.btnSecInspPdfWizard.Size = new System.Drawing.Size(26, 19);
            this.btnSecInspPdfWizard.TabIndex = 34;
            this.btnSecInspPdfWizard.UseVisualStyleBackColor = true;
            this.btnSecInspPdfWizard.Click += new System.EventHandler(this.btnSecInspPdfWizard_Click);
            // 
            // txtSecInspPDFPattern
            // 
            this.txtSecInspPDFPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtSecInspPDFPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSecInspPDFPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtSecInspPDFPattern.Location = new System.Drawing.Point(123, 106);
            this.txtSecInspPDFPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtSecInspPDFPattern.Name = "txtSecInspPDFPattern";
            this.txtSecInspPDFPattern.ReadOnly = true;
            this.txtSecInspPDFPattern.Size = new System.Drawing.Size(174, 19);
            this.txtSecInspPDFPattern.TabIndex = 33;
            // 
            // lblSecInspPdfPattern
            // 
            this.lblSecInspPdfPattern.AutoSize = true;
            this.lblSecInspPdfPattern.Location = new System.Drawing.Point(2, 106);
            this.lblSecInspPdfPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSecInspPdfPattern.Name = "lblSecInspPdfPattern";
            this.lblSecInspPdfPattern.Size = new System.Drawing.Size(92, 13);
            this.lblSecInspPdfPattern.TabIndex = 32;
            this.lblSecInspPdfPattern.Text = "Section insp. PDF";
            // 
            // btnNodeInspPdfWizard
            // 
            this.btnNodeInspPdfWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnNodeInspPdfWizard.Image")));
            this.btnNodeInspPdfWizard.Location = new System.Drawing.Point(300, 155);
            this.btnNodeInspPdfWizard.Margin = new System.Windows.Forms.Padding(2);
            this.btnNodeInspPdfWizard.Name = "btnNodeInspPdfWizard";
            this.btnNodeInspPdfWizard.Size = new System.Drawing.Size(26, 19);
            this.btnNodeInspPdfWizard.TabIndex = 37;
            this.btnNodeInspPdfWizard.UseVisualStyleBackColor = true;
            this.btnNodeInspPdfWizard.Click += new System.EventHandler(this.btnNodeInspPdfWizard_Click);
            // 
            // txtNodeInspPDFPattern
            // 
            this.txtNodeInspPDFPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtNodeInspPDFPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNodeInspPDFPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtNodeInspPDFPattern.Location = new System.Drawing.Point(123, 155);
            this.txtNodeInspPDFPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtNodeInspPDFPattern.Name = "txtNodeInspPDFPattern";
            this.txtNodeInspPDFPattern.ReadOnly = true;
            this.txtNodeInspPDFPattern.Size = new System.Drawing.Size(174, 19);
            this.txtNodeInspPDFPattern.TabIndex = 36;
            // 
            // lblNodeInspPdfPattern
            // 
            this.lblNodeInspPdfPattern.AutoSize = true;
            this.lblNodeInspPdfPattern.Location = new System.Drawing.Point(2, 155);
            this.lblNodeInspPdfPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNodeInspPdfPattern.Name = "lblNodeInspPdfPattern";
            this.lblNodeInspPdfPattern.Size = new System.Drawing.Size(82, 13);
            this.lblNodeInspPdfPattern.TabIndex = 35;
            this.lblNodeInspPdfPattern.Text = "Node insp. PDF";
            // 
            // btnLatInspPdfWizard
            // 
            this.btnLatInspPdfWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnLatInspPdfWizard.Image")));
            this.btnLatInspPdfWizard.Location = new System.Drawing.Point(300, 130);
            this.btnLatInspPdfWizard.Margin = new System.Windows.Forms.Padding(2);
            this.btnLatInspPdfWizard.Name = "btnLatInspPdfWizard";
            this.btnLatInspPdfWizard.Size = new System.Drawing.Size(26, 19);
            this.btnLatInspPdfWizard.TabIndex = 40;
            this.btnLatInspPdfWizard.UseVisualStyleBackColor = true;
            this.btnLatInspPdfWizard.Click += new System.EventHandler(this.btnLatInspPdfWizard_Click);
            // 
            // txtLatInspPDFPattern
            // 
            this.txtLatInspPDFPattern.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLatInspPDFPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLatInspPDFPattern.ForeColor = System.Drawing.SystemColors.Window;
            this.txtLatInspPDFPattern.Location = new System.Drawing.Point(123, 130);
            this.txtLatInspPDFPattern.Margin = new System.Windows.Forms.Padding(2);
            this.txtLatInspPDFPattern.Name = "txtLatInspPDFPattern";
            this.txtLatInspPDFPattern.ReadOnly = true;
            this.txtLatInspPDFPattern.Size = new System.Drawing.Size(174, 19);
            this.txtLatInspPDFPattern.TabIndex = 39;
            // 
            // lblLatInspPdfPattern
            // 
            this.lblLatInspPdfPattern.AutoSize = true;
            this.lblLatInspPdfPattern.Location = new System.Drawing.Point(2, 130);
            this.lblLatInspPdfPattern.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLatInspPdfPattern.Name = "lblLatInspPdfPattern";
            this.lblLatInspPdfPattern.Size = new System.Drawing.Size(88, 13);
            this.lblLatInspPdfPattern.TabIndex = 38;
            this.lblLatInspPdfPattern.Text = "Lateral insp. PDF";
            // 
            // ReportRenamingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnLatInspPdfWizard);
            this.Controls.Add(this.txtLatInspPDFPattern);
            this.Controls.Add(this.lblLatInspPdfPattern);
            this.Controls.Add(this.btnNodeInspPdfWizard);
            this.Controls.Add(this.txtNodeInspPDFPattern);
            this.Controls.Add(this.lblNodeInspPdfPattern);
            this.Controls.Add(this.btnSecInspPdfWizard);
            this.Controls.Add(this.txtSecInspPDFPattern);
            this.Controls.Add(this.lblSecInspPdfPattern);
            this.Controls.Add(this.btnNodePdfWizard);
            this.Controls.Add(this.txtNodePdfPattern);
            this.Controls.Add(this.lblNodePdfPattern);
            this.Controls.Add(this.btnLatPdfWizard);
            this.Controls.Add(this.txtLateralPdfPattern);
            this.Controls.Add(this.lblLatPdfPattern);
            this.Controls.Add(this.btnSecPdfWizard);
            this.Controls.Add(this.txtSectionPdfPattern);
            this.Controls.Add(this.lblSecPdfPattern);
            this.Controls.Add(this.lbPresetName);
            this.Controls.Add(this.txtPresetName);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ReportRenamingSettings";
            this.Size = new System.Drawing.Size(334, 175);
            this.Load += new System.EventHandler(this.ReportRenamingSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Events


        private void ReportRenamingSettings_Load(object sender, EventArgs e)
        {
            this._originalColor = this.txtSectionPdfPattern.BackColor;
        }

        /// <summary>
        /// Event for clicking the wizard icon of the Section PDF pattern
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnSecPdfWizard_Click(object sender, EventArgs e)
        {
            this.CurrentModel.SectionPDFPattern = this.ShowCustomEditor(
                    this.CurrentModel.SectionPDFPattern ?? new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                    CustomPatternEditor.ObjectType.SECLATPDF);

            this.txtSectionPdfPattern.Text = this.CurrentModel.SectionPDFPattern.PatternDisplayFormat;
        }

        /// <summary>
        /// Event for clicking the wizard icon of the Lateral PDF pattern
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnLatPdfWizard_Click(object sender, EventArgs e)
        {
            this.CurrentModel.LateralPDFPattern = this.ShowCustomEditor(
                this.CurrentModel.LateralPDFPattern ?? new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                CustomPatternEditor.ObjectType.SECLATPDF);

            this.txtLateralPdfPattern.Text = this.CurrentModel.LateralPDFPattern.PatternDisplayFormat;
        }

        /// <summary>
        /// Event for clicking the wizard icon of the Node PDF pattern
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnNodePdfWizard_Click(object sender, EventArgs e)
        {
            this.CurrentModel.NodePDFPattern = this.ShowCustomEditor(
                this.CurrentModel.NodePDFPattern ?? new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                CustomPatternEditor.ObjectType.NODEPDF);

            this.txtNodePdfPattern.Text = this.CurrentModel.NodePDFPattern.Pattern;
        }

        /// <summary>
        /// Event for clicking the wizard icon of the Section Inspection PDF pattern
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnSecInspPdfWizard_Click(object sender, EventArgs e)
        {
            this.CurrentModel.SectionInspPDFPattern = this.ShowCustomEditor(
                this.CurrentModel.SectionInspPDFPattern ?? new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                CustomPatternEditor.ObjectType.SECLATINSPPDF);

            this.txtSecInspPDFPattern.Text = this.CurrentModel.SectionInspPDFPattern.Pattern;
        }

        /// <summary>
        /// Event for clicking the wizard icon of the Lateral Inspection PDF pattern
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnLatInspPdfWizard_Click(object sender, EventArgs e)
        {
            this.CurrentModel.LateralInspPDFPattern = this.ShowCustomEditor(
                this.CurrentModel.LateralInspPDFPattern ?? new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                CustomPatternEditor.ObjectType.SECLATINSPPDF);

            this.txtLatInspPDFPattern.Text = this.CurrentModel.LateralInspPDFPattern.Pattern;
        }

        /// <summary>
        /// Event for clicking the wizard icon of the Node Inpsection PDF pattern
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void btnNodeInspPdfWizard_Click(object sender, EventArgs e)
        {
            this.CurrentModel.NodeInspPDFPattern = this.ShowCustomEditor(
                this.CurrentModel.NodeInspPDFPattern ?? new TORLATIX.ValvaRia.MediaRenaming.PatternModel(),
                CustomPatternEditor.ObjectType.NODEINSPPDF);

            this.txtNodeInspPDFPattern.Text = this.CurrentModel.NodeInspPDFPattern.Pattern;
        }

        #endregion
    }
}
