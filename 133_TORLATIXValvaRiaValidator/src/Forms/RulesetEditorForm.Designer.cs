using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Validator.Forms
{
    partial class RulesetEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesetEditorForm));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.pnlLeftMain = new System.Windows.Forms.Panel();
            this.lstExtensions = new System.Windows.Forms.ListBox();
            this.pnlExtensions = new System.Windows.Forms.SplitContainer();
            this.lblExtensions = new System.Windows.Forms.Label();
            this.cmdExtensionsOpen = new System.Windows.Forms.Button();
            this.cmdExtensionsDelete = new System.Windows.Forms.Button();
            this.cmdExtensionsEdit = new System.Windows.Forms.Button();
            this.cmdExtensionsNew = new System.Windows.Forms.Button();
            this.lstRulesets = new System.Windows.Forms.ListBox();
            this.pnlRulesets = new System.Windows.Forms.SplitContainer();
            this.lblRulesets = new System.Windows.Forms.Label();
            this.cmdRulesetsDelete = new System.Windows.Forms.Button();
            this.cmdRulesetsEdit = new System.Windows.Forms.Button();
            this.cmdRulesetsNew = new System.Windows.Forms.Button();
            this.pnlLeftEdit = new System.Windows.Forms.Panel();
            this.grdRules = new System.Windows.Forms.DataGridView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lblScopeInfoExpr = new System.Windows.Forms.Label();
            this.txtScopeInfoExpr = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cboScope = new System.Windows.Forms.ComboBox();
            this.cmdRuleDelete = new System.Windows.Forms.Button();
            this.cmdRuleCopy = new System.Windows.Forms.Button();
            this.cmdRuleNew = new System.Windows.Forms.Button();
            this.pnlValidationSettings = new System.Windows.Forms.Panel();
            this.lblExtensionOf = new System.Windows.Forms.Label();
            this.lblBaseDescription = new System.Windows.Forms.Label();
            this.lblBaseTitle = new System.Windows.Forms.Label();
            this.txtValidationDescription = new System.Windows.Forms.TextBox();
            this.txtValidationTitle = new System.Windows.Forms.TextBox();
            this.lblValidationFileTitle = new System.Windows.Forms.Label();
            this.lblValidationDescription = new System.Windows.Forms.Label();
            this.lblValidationTitle = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grdRuleChecks = new System.Windows.Forms.DataGridView();
            this.lblRuleChecks = new System.Windows.Forms.Label();
            this.grdRuleConditions = new System.Windows.Forms.DataGridView();
            this.lblRuleConditions = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRuleEnabled = new System.Windows.Forms.Label();
            this.chkRuleEnabled = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdRuleCancel = new System.Windows.Forms.Button();
            this.cmdRuleSave = new System.Windows.Forms.Button();
            this.lblRuleId = new System.Windows.Forms.Label();
            this.txtRuleId = new System.Windows.Forms.TextBox();
            this.lblRuleDescription = new System.Windows.Forms.Label();
            this.txtRuleDescription = new System.Windows.Forms.TextBox();
            this.lblRuleFailLevel = new System.Windows.Forms.Label();
            this.optRuleFailLevelError = new System.Windows.Forms.RadioButton();
            this.optRuleFailLevelWarn = new System.Windows.Forms.RadioButton();
            this.txtRuleFailText = new System.Windows.Forms.TextBox();
            this.lblRuleFailText = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlLeftMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlExtensions)).BeginInit();
            this.pnlExtensions.Panel1.SuspendLayout();
            this.pnlExtensions.Panel2.SuspendLayout();
            this.pnlExtensions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRulesets)).BeginInit();
            this.pnlRulesets.Panel1.SuspendLayout();
            this.pnlRulesets.Panel2.SuspendLayout();
            this.pnlRulesets.SuspendLayout();
            this.pnlLeftEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlValidationSettings.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRuleChecks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRuleConditions)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.panel2);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 738);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1362, 51);
            this.pnlBottom.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonCancel1);
            this.panel2.Controls.Add(this.buttonOK1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(1242, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(120, 51);
            this.panel2.TabIndex = 0;
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(64, 4);
            this.buttonCancel1.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(48, 42);
            this.buttonCancel1.TabIndex = 4;
            this.buttonCancel1.Text = "Abbrechen";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonCancel1.Click += new System.EventHandler(this.buttonCancel1_Click);
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Enabled = false;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(16, 4);
            this.buttonOK1.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(48, 42);
            this.buttonOK1.TabIndex = 3;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new System.EventHandler(this.buttonOK1_Click);
            // 
            // pnlLeftMain
            // 
            this.pnlLeftMain.Controls.Add(this.lstExtensions);
            this.pnlLeftMain.Controls.Add(this.pnlExtensions);
            this.pnlLeftMain.Controls.Add(this.lstRulesets);
            this.pnlLeftMain.Controls.Add(this.pnlRulesets);
            this.pnlLeftMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftMain.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftMain.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.pnlLeftMain.Name = "pnlLeftMain";
            this.pnlLeftMain.Padding = new System.Windows.Forms.Padding(5);
            this.pnlLeftMain.Size = new System.Drawing.Size(440, 738);
            this.pnlLeftMain.TabIndex = 1;
            // 
            // lstExtensions
            // 
            this.lstExtensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstExtensions.FormattingEnabled = true;
            this.lstExtensions.ItemHeight = 16;
            this.lstExtensions.Location = new System.Drawing.Point(5, 188);
            this.lstExtensions.Name = "lstExtensions";
            this.lstExtensions.Size = new System.Drawing.Size(430, 545);
            this.lstExtensions.TabIndex = 9;
            // 
            // pnlExtensions
            // 
            this.pnlExtensions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExtensions.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.pnlExtensions.Location = new System.Drawing.Point(5, 160);
            this.pnlExtensions.Name = "pnlExtensions";
            // 
            // pnlExtensions.Panel1
            // 
            this.pnlExtensions.Panel1.Controls.Add(this.lblExtensions);
            this.pnlExtensions.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // pnlExtensions.Panel2
            // 
            this.pnlExtensions.Panel2.Controls.Add(this.cmdExtensionsOpen);
            this.pnlExtensions.Panel2.Controls.Add(this.cmdExtensionsDelete);
            this.pnlExtensions.Panel2.Controls.Add(this.cmdExtensionsEdit);
            this.pnlExtensions.Panel2.Controls.Add(this.cmdExtensionsNew);
            this.pnlExtensions.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlExtensions.Size = new System.Drawing.Size(430, 28);
            this.pnlExtensions.SplitterDistance = 320;
            this.pnlExtensions.TabIndex = 8;
            // 
            // lblExtensions
            // 
            this.lblExtensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExtensions.Location = new System.Drawing.Point(0, 5);
            this.lblExtensions.Name = "lblExtensions";
            this.lblExtensions.Size = new System.Drawing.Size(320, 23);
            this.lblExtensions.TabIndex = 1;
            this.lblExtensions.Text = "Extensions";
            this.lblExtensions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdExtensionsOpen
            // 
            this.cmdExtensionsOpen.Location = new System.Drawing.Point(32, 4);
            this.cmdExtensionsOpen.Name = "cmdExtensionsOpen";
            this.cmdExtensionsOpen.Size = new System.Drawing.Size(24, 24);
            this.cmdExtensionsOpen.TabIndex = 3;
            this.cmdExtensionsOpen.UseVisualStyleBackColor = true;
            this.cmdExtensionsOpen.Click += new System.EventHandler(this.cmdExtensionsOpen_Click);
            // 
            // cmdExtensionsDelete
            // 
            this.cmdExtensionsDelete.Enabled = false;
            this.cmdExtensionsDelete.Location = new System.Drawing.Point(80, 4);
            this.cmdExtensionsDelete.Name = "cmdExtensionsDelete";
            this.cmdExtensionsDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdExtensionsDelete.TabIndex = 2;
            this.cmdExtensionsDelete.UseVisualStyleBackColor = true;
            // 
            // cmdExtensionsEdit
            // 
            this.cmdExtensionsEdit.Location = new System.Drawing.Point(56, 4);
            this.cmdExtensionsEdit.Name = "cmdExtensionsEdit";
            this.cmdExtensionsEdit.Size = new System.Drawing.Size(24, 24);
            this.cmdExtensionsEdit.TabIndex = 1;
            this.cmdExtensionsEdit.UseVisualStyleBackColor = true;
            // 
            // cmdExtensionsNew
            // 
            this.cmdExtensionsNew.Location = new System.Drawing.Point(8, 4);
            this.cmdExtensionsNew.Name = "cmdExtensionsNew";
            this.cmdExtensionsNew.Size = new System.Drawing.Size(24, 24);
            this.cmdExtensionsNew.TabIndex = 0;
            this.cmdExtensionsNew.UseVisualStyleBackColor = true;
            // 
            // lstRulesets
            // 
            this.lstRulesets.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstRulesets.FormattingEnabled = true;
            this.lstRulesets.ItemHeight = 16;
            this.lstRulesets.Location = new System.Drawing.Point(5, 28);
            this.lstRulesets.Name = "lstRulesets";
            this.lstRulesets.Size = new System.Drawing.Size(430, 132);
            this.lstRulesets.TabIndex = 5;
            // 
            // pnlRulesets
            // 
            this.pnlRulesets.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRulesets.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.pnlRulesets.IsSplitterFixed = true;
            this.pnlRulesets.Location = new System.Drawing.Point(5, 5);
            this.pnlRulesets.Name = "pnlRulesets";
            // 
            // pnlRulesets.Panel1
            // 
            this.pnlRulesets.Panel1.Controls.Add(this.lblRulesets);
            // 
            // pnlRulesets.Panel2
            // 
            this.pnlRulesets.Panel2.Controls.Add(this.cmdRulesetsDelete);
            this.pnlRulesets.Panel2.Controls.Add(this.cmdRulesetsEdit);
            this.pnlRulesets.Panel2.Controls.Add(this.cmdRulesetsNew);
            this.pnlRulesets.Size = new System.Drawing.Size(430, 23);
            this.pnlRulesets.SplitterDistance = 347;
            this.pnlRulesets.TabIndex = 4;
            // 
            // lblRulesets
            // 
            this.lblRulesets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRulesets.Location = new System.Drawing.Point(0, 0);
            this.lblRulesets.Name = "lblRulesets";
            this.lblRulesets.Size = new System.Drawing.Size(347, 23);
            this.lblRulesets.TabIndex = 2;
            this.lblRulesets.Text = "Basic rulesets";
            this.lblRulesets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdRulesetsDelete
            // 
            this.cmdRulesetsDelete.Enabled = false;
            this.cmdRulesetsDelete.Location = new System.Drawing.Point(56, -1);
            this.cmdRulesetsDelete.Name = "cmdRulesetsDelete";
            this.cmdRulesetsDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdRulesetsDelete.TabIndex = 5;
            this.cmdRulesetsDelete.UseVisualStyleBackColor = true;
            // 
            // cmdRulesetsEdit
            // 
            this.cmdRulesetsEdit.Location = new System.Drawing.Point(32, -1);
            this.cmdRulesetsEdit.Name = "cmdRulesetsEdit";
            this.cmdRulesetsEdit.Size = new System.Drawing.Size(24, 24);
            this.cmdRulesetsEdit.TabIndex = 4;
            this.cmdRulesetsEdit.UseVisualStyleBackColor = true;
            // 
            // cmdRulesetsNew
            // 
            this.cmdRulesetsNew.Location = new System.Drawing.Point(8, -1);
            this.cmdRulesetsNew.Name = "cmdRulesetsNew";
            this.cmdRulesetsNew.Size = new System.Drawing.Size(24, 24);
            this.cmdRulesetsNew.TabIndex = 3;
            this.cmdRulesetsNew.UseVisualStyleBackColor = true;
            this.cmdRulesetsNew.Visible = false;
            // 
            // pnlLeftEdit
            // 
            this.pnlLeftEdit.Controls.Add(this.grdRules);
            this.pnlLeftEdit.Controls.Add(this.splitContainer2);
            this.pnlLeftEdit.Controls.Add(this.splitContainer1);
            this.pnlLeftEdit.Controls.Add(this.pnlValidationSettings);
            this.pnlLeftEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftEdit.Location = new System.Drawing.Point(440, 0);
            this.pnlLeftEdit.Name = "pnlLeftEdit";
            this.pnlLeftEdit.Padding = new System.Windows.Forms.Padding(5);
            this.pnlLeftEdit.Size = new System.Drawing.Size(440, 738);
            this.pnlLeftEdit.TabIndex = 2;
            this.pnlLeftEdit.Visible = false;
            // 
            // grdRules
            // 
            this.grdRules.AllowUserToAddRows = false;
            this.grdRules.AllowUserToDeleteRows = false;
            this.grdRules.AllowUserToOrderColumns = true;
            this.grdRules.AllowUserToResizeRows = false;
            this.grdRules.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grdRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRules.Location = new System.Drawing.Point(5, 180);
            this.grdRules.MultiSelect = false;
            this.grdRules.Name = "grdRules";
            this.grdRules.RowHeadersVisible = false;
            this.grdRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRules.Size = new System.Drawing.Size(430, 517);
            this.grdRules.TabIndex = 13;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(5, 697);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lblScopeInfoExpr);
            this.splitContainer2.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtScopeInfoExpr);
            this.splitContainer2.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.splitContainer2.Size = new System.Drawing.Size(430, 36);
            this.splitContainer2.SplitterDistance = 146;
            this.splitContainer2.TabIndex = 11;
            // 
            // lblScopeInfoExpr
            // 
            this.lblScopeInfoExpr.AutoSize = true;
            this.lblScopeInfoExpr.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScopeInfoExpr.Location = new System.Drawing.Point(0, 5);
            this.lblScopeInfoExpr.Name = "lblScopeInfoExpr";
            this.lblScopeInfoExpr.Size = new System.Drawing.Size(44, 16);
            this.lblScopeInfoExpr.TabIndex = 2;
            this.lblScopeInfoExpr.Text = "label1";
            // 
            // txtScopeInfoExpr
            // 
            this.txtScopeInfoExpr.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtScopeInfoExpr.Location = new System.Drawing.Point(0, 5);
            this.txtScopeInfoExpr.Name = "txtScopeInfoExpr";
            this.txtScopeInfoExpr.Size = new System.Drawing.Size(280, 22);
            this.txtScopeInfoExpr.TabIndex = 6;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(5, 152);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.cboScope);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cmdRuleDelete);
            this.splitContainer1.Panel2.Controls.Add(this.cmdRuleCopy);
            this.splitContainer1.Panel2.Controls.Add(this.cmdRuleNew);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.splitContainer1.Size = new System.Drawing.Size(430, 28);
            this.splitContainer1.SplitterDistance = 347;
            this.splitContainer1.TabIndex = 9;
            // 
            // cboScope
            // 
            this.cboScope.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScope.FormattingEnabled = true;
            this.cboScope.Location = new System.Drawing.Point(0, 4);
            this.cboScope.Name = "cboScope";
            this.cboScope.Size = new System.Drawing.Size(347, 24);
            this.cboScope.TabIndex = 11;
            // 
            // cmdRuleDelete
            // 
            this.cmdRuleDelete.Location = new System.Drawing.Point(56, 4);
            this.cmdRuleDelete.Name = "cmdRuleDelete";
            this.cmdRuleDelete.Size = new System.Drawing.Size(24, 24);
            this.cmdRuleDelete.TabIndex = 2;
            this.cmdRuleDelete.UseVisualStyleBackColor = true;
            this.cmdRuleDelete.Click += new System.EventHandler(this.cmdRuleDelete_Click);
            // 
            // cmdRuleCopy
            // 
            this.cmdRuleCopy.Location = new System.Drawing.Point(32, 4);
            this.cmdRuleCopy.Name = "cmdRuleCopy";
            this.cmdRuleCopy.Size = new System.Drawing.Size(24, 24);
            this.cmdRuleCopy.TabIndex = 1;
            this.cmdRuleCopy.UseVisualStyleBackColor = true;
            this.cmdRuleCopy.Click += new System.EventHandler(this.cmdRuleCopy_Click);
            // 
            // cmdRuleNew
            // 
            this.cmdRuleNew.Location = new System.Drawing.Point(8, 4);
            this.cmdRuleNew.Name = "cmdRuleNew";
            this.cmdRuleNew.Size = new System.Drawing.Size(24, 24);
            this.cmdRuleNew.TabIndex = 0;
            this.cmdRuleNew.UseVisualStyleBackColor = true;
            this.cmdRuleNew.Click += new System.EventHandler(this.cmdRuleNew_Click);
            // 
            // pnlValidationSettings
            // 
            this.pnlValidationSettings.Controls.Add(this.lblExtensionOf);
            this.pnlValidationSettings.Controls.Add(this.lblBaseDescription);
            this.pnlValidationSettings.Controls.Add(this.lblBaseTitle);
            this.pnlValidationSettings.Controls.Add(this.txtValidationDescription);
            this.pnlValidationSettings.Controls.Add(this.txtValidationTitle);
            this.pnlValidationSettings.Controls.Add(this.lblValidationFileTitle);
            this.pnlValidationSettings.Controls.Add(this.lblValidationDescription);
            this.pnlValidationSettings.Controls.Add(this.lblValidationTitle);
            this.pnlValidationSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlValidationSettings.Location = new System.Drawing.Point(5, 5);
            this.pnlValidationSettings.Name = "pnlValidationSettings";
            this.pnlValidationSettings.Size = new System.Drawing.Size(430, 147);
            this.pnlValidationSettings.TabIndex = 2;
            // 
            // lblExtensionOf
            // 
            this.lblExtensionOf.AutoSize = true;
            this.lblExtensionOf.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtensionOf.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblExtensionOf.Location = new System.Drawing.Point(0, 76);
            this.lblExtensionOf.Name = "lblExtensionOf";
            this.lblExtensionOf.Size = new System.Drawing.Size(44, 16);
            this.lblExtensionOf.TabIndex = 8;
            this.lblExtensionOf.Text = "label1";
            // 
            // lblBaseDescription
            // 
            this.lblBaseDescription.AutoSize = true;
            this.lblBaseDescription.Location = new System.Drawing.Point(0, 116);
            this.lblBaseDescription.Name = "lblBaseDescription";
            this.lblBaseDescription.Size = new System.Drawing.Size(44, 16);
            this.lblBaseDescription.TabIndex = 7;
            this.lblBaseDescription.Text = "label1";
            // 
            // lblBaseTitle
            // 
            this.lblBaseTitle.AutoSize = true;
            this.lblBaseTitle.Location = new System.Drawing.Point(0, 96);
            this.lblBaseTitle.Name = "lblBaseTitle";
            this.lblBaseTitle.Size = new System.Drawing.Size(44, 16);
            this.lblBaseTitle.TabIndex = 6;
            this.lblBaseTitle.Text = "label1";
            // 
            // txtValidationDescription
            // 
            this.txtValidationDescription.Location = new System.Drawing.Point(148, 44);
            this.txtValidationDescription.Name = "txtValidationDescription";
            this.txtValidationDescription.Size = new System.Drawing.Size(280, 22);
            this.txtValidationDescription.TabIndex = 5;
            // 
            // txtValidationTitle
            // 
            this.txtValidationTitle.Location = new System.Drawing.Point(148, 20);
            this.txtValidationTitle.Name = "txtValidationTitle";
            this.txtValidationTitle.Size = new System.Drawing.Size(280, 22);
            this.txtValidationTitle.TabIndex = 4;
            // 
            // lblValidationFileTitle
            // 
            this.lblValidationFileTitle.AutoSize = true;
            this.lblValidationFileTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValidationFileTitle.Location = new System.Drawing.Point(0, 0);
            this.lblValidationFileTitle.Name = "lblValidationFileTitle";
            this.lblValidationFileTitle.Size = new System.Drawing.Size(50, 16);
            this.lblValidationFileTitle.TabIndex = 3;
            this.lblValidationFileTitle.Text = "label1";
            // 
            // lblValidationDescription
            // 
            this.lblValidationDescription.AutoSize = true;
            this.lblValidationDescription.Location = new System.Drawing.Point(0, 48);
            this.lblValidationDescription.Name = "lblValidationDescription";
            this.lblValidationDescription.Size = new System.Drawing.Size(44, 16);
            this.lblValidationDescription.TabIndex = 2;
            this.lblValidationDescription.Text = "label1";
            // 
            // lblValidationTitle
            // 
            this.lblValidationTitle.AutoSize = true;
            this.lblValidationTitle.Location = new System.Drawing.Point(0, 24);
            this.lblValidationTitle.Name = "lblValidationTitle";
            this.lblValidationTitle.Size = new System.Drawing.Size(44, 16);
            this.lblValidationTitle.TabIndex = 1;
            this.lblValidationTitle.Text = "label1";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdRuleChecks);
            this.pnlMain.Controls.Add(this.lblRuleChecks);
            this.pnlMain.Controls.Add(this.grdRuleConditions);
            this.pnlMain.Controls.Add(this.lblRuleConditions);
            this.pnlMain.Controls.Add(this.tableLayoutPanel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(880, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(5);
            this.pnlMain.Size = new System.Drawing.Size(482, 738);
            this.pnlMain.TabIndex = 3;
            // 
            // grdRuleChecks
            // 
            this.grdRuleChecks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRuleChecks.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdRuleChecks.Location = new System.Drawing.Point(5, 382);
            this.grdRuleChecks.Name = "grdRuleChecks";
            this.grdRuleChecks.Size = new System.Drawing.Size(472, 157);
            this.grdRuleChecks.TabIndex = 4;
            // 
            // lblRuleChecks
            // 
            this.lblRuleChecks.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRuleChecks.Location = new System.Drawing.Point(5, 359);
            this.lblRuleChecks.Name = "lblRuleChecks";
            this.lblRuleChecks.Size = new System.Drawing.Size(472, 23);
            this.lblRuleChecks.TabIndex = 3;
            this.lblRuleChecks.Text = "Checks (what to validate)";
            this.lblRuleChecks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grdRuleConditions
            // 
            this.grdRuleConditions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRuleConditions.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdRuleConditions.Location = new System.Drawing.Point(5, 203);
            this.grdRuleConditions.Name = "grdRuleConditions";
            this.grdRuleConditions.Size = new System.Drawing.Size(472, 156);
            this.grdRuleConditions.TabIndex = 2;
            // 
            // lblRuleConditions
            // 
            this.lblRuleConditions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRuleConditions.Location = new System.Drawing.Point(5, 180);
            this.lblRuleConditions.Name = "lblRuleConditions";
            this.lblRuleConditions.Size = new System.Drawing.Size(472, 23);
            this.lblRuleConditions.TabIndex = 1;
            this.lblRuleConditions.Text = "Conditions (in which situation this rule applies)";
            this.lblRuleConditions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblRuleEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkRuleEnabled, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRuleId, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRuleId, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRuleDescription, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtRuleDescription, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblRuleFailLevel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.optRuleFailLevelError, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.optRuleFailLevelWarn, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtRuleFailText, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblRuleFailText, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(472, 175);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblRuleEnabled
            // 
            this.lblRuleEnabled.AutoSize = true;
            this.lblRuleEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuleEnabled.Location = new System.Drawing.Point(3, 0);
            this.lblRuleEnabled.Name = "lblRuleEnabled";
            this.lblRuleEnabled.Size = new System.Drawing.Size(108, 32);
            this.lblRuleEnabled.TabIndex = 10;
            this.lblRuleEnabled.Text = "Enable rule";
            this.lblRuleEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkRuleEnabled
            // 
            this.chkRuleEnabled.AutoSize = true;
            this.chkRuleEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkRuleEnabled.Location = new System.Drawing.Point(117, 3);
            this.chkRuleEnabled.Name = "chkRuleEnabled";
            this.chkRuleEnabled.Size = new System.Drawing.Size(93, 26);
            this.chkRuleEnabled.TabIndex = 11;
            this.chkRuleEnabled.UseVisualStyleBackColor = true;
            this.chkRuleEnabled.CheckStateChanged += new System.EventHandler(this.chkRuleEnabled_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdRuleCancel);
            this.panel1.Controls.Add(this.cmdRuleSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(411, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(58, 26);
            this.panel1.TabIndex = 9;
            // 
            // cmdRuleCancel
            // 
            this.cmdRuleCancel.Location = new System.Drawing.Point(32, 0);
            this.cmdRuleCancel.Name = "cmdRuleCancel";
            this.cmdRuleCancel.Size = new System.Drawing.Size(24, 24);
            this.cmdRuleCancel.TabIndex = 5;
            this.cmdRuleCancel.UseVisualStyleBackColor = true;
            this.cmdRuleCancel.Click += new System.EventHandler(this.cmdRuleCancel_Click);
            // 
            // cmdRuleSave
            // 
            this.cmdRuleSave.Location = new System.Drawing.Point(8, 0);
            this.cmdRuleSave.Name = "cmdRuleSave";
            this.cmdRuleSave.Size = new System.Drawing.Size(24, 24);
            this.cmdRuleSave.TabIndex = 4;
            this.cmdRuleSave.UseVisualStyleBackColor = true;
            this.cmdRuleSave.Click += new System.EventHandler(this.cmdRuleSave_Click);
            // 
            // lblRuleId
            // 
            this.lblRuleId.AutoSize = true;
            this.lblRuleId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuleId.Location = new System.Drawing.Point(3, 32);
            this.lblRuleId.Name = "lblRuleId";
            this.lblRuleId.Size = new System.Drawing.Size(108, 28);
            this.lblRuleId.TabIndex = 0;
            this.lblRuleId.Text = "Rule Id";
            this.lblRuleId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRuleId
            // 
            this.txtRuleId.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRuleId.Location = new System.Drawing.Point(117, 35);
            this.txtRuleId.Name = "txtRuleId";
            this.txtRuleId.ReadOnly = true;
            this.txtRuleId.Size = new System.Drawing.Size(93, 22);
            this.txtRuleId.TabIndex = 4;
            this.txtRuleId.TabStop = false;
            // 
            // lblRuleDescription
            // 
            this.lblRuleDescription.AutoSize = true;
            this.lblRuleDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuleDescription.Location = new System.Drawing.Point(3, 60);
            this.lblRuleDescription.Name = "lblRuleDescription";
            this.lblRuleDescription.Size = new System.Drawing.Size(108, 28);
            this.lblRuleDescription.TabIndex = 1;
            this.lblRuleDescription.Text = "Description";
            this.lblRuleDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRuleDescription
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtRuleDescription, 2);
            this.txtRuleDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRuleDescription.Location = new System.Drawing.Point(117, 63);
            this.txtRuleDescription.Name = "txtRuleDescription";
            this.txtRuleDescription.Size = new System.Drawing.Size(352, 22);
            this.txtRuleDescription.TabIndex = 5;
            // 
            // lblRuleFailLevel
            // 
            this.lblRuleFailLevel.AutoSize = true;
            this.lblRuleFailLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuleFailLevel.Location = new System.Drawing.Point(3, 88);
            this.lblRuleFailLevel.Name = "lblRuleFailLevel";
            this.lblRuleFailLevel.Size = new System.Drawing.Size(108, 26);
            this.lblRuleFailLevel.TabIndex = 2;
            this.lblRuleFailLevel.Text = "Failure level";
            this.lblRuleFailLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // optRuleFailLevelError
            // 
            this.optRuleFailLevelError.AutoSize = true;
            this.optRuleFailLevelError.Location = new System.Drawing.Point(117, 91);
            this.optRuleFailLevelError.Name = "optRuleFailLevelError";
            this.optRuleFailLevelError.Size = new System.Drawing.Size(54, 20);
            this.optRuleFailLevelError.TabIndex = 6;
            this.optRuleFailLevelError.TabStop = true;
            this.optRuleFailLevelError.Text = "Error";
            this.optRuleFailLevelError.UseVisualStyleBackColor = true;
            // 
            // optRuleFailLevelWarn
            // 
            this.optRuleFailLevelWarn.AutoSize = true;
            this.optRuleFailLevelWarn.Location = new System.Drawing.Point(216, 91);
            this.optRuleFailLevelWarn.Name = "optRuleFailLevelWarn";
            this.optRuleFailLevelWarn.Size = new System.Drawing.Size(75, 20);
            this.optRuleFailLevelWarn.TabIndex = 7;
            this.optRuleFailLevelWarn.TabStop = true;
            this.optRuleFailLevelWarn.Text = "Warning";
            this.optRuleFailLevelWarn.UseVisualStyleBackColor = true;
            // 
            // txtRuleFailText
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtRuleFailText, 2);
            this.txtRuleFailText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRuleFailText.Location = new System.Drawing.Point(117, 117);
            this.txtRuleFailText.Name = "txtRuleFailText";
            this.txtRuleFailText.Size = new System.Drawing.Size(352, 22);
            this.txtRuleFailText.TabIndex = 8;
            // 
            // lblRuleFailText
            // 
            this.lblRuleFailText.AutoSize = true;
            this.lblRuleFailText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRuleFailText.Location = new System.Drawing.Point(3, 114);
            this.lblRuleFailText.Name = "lblRuleFailText";
            this.lblRuleFailText.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblRuleFailText.Size = new System.Drawing.Size(108, 61);
            this.lblRuleFailText.TabIndex = 3;
            this.lblRuleFailText.Text = "Failure message";
            // 
            // RulesetEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1362, 789);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeftEdit);
            this.Controls.Add(this.pnlLeftMain);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "RulesetEditorForm";
            this.ShowIcon = false;
            this.Text = "RulesetEditorForm";
            this.ShowIcon = false;
            this.pnlBottom.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlLeftMain.ResumeLayout(false);
            this.pnlExtensions.Panel1.ResumeLayout(false);
            this.pnlExtensions.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlExtensions)).EndInit();
            this.pnlExtensions.ResumeLayout(false);
            this.pnlRulesets.Panel1.ResumeLayout(false);
            this.pnlRulesets.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRulesets)).EndInit();
            this.pnlRulesets.ResumeLayout(false);
            this.pnlLeftEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRules)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlValidationSettings.ResumeLayout(false);
            this.pnlValidationSettings.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRuleChecks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRuleConditions)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Panel pnlBottom;
        private Panel pnlLeftMain;
        private ListBox lstExtensions;
        private SplitContainer pnlExtensions;
        private Label lblExtensions;
        private Button cmdExtensionsDelete;
        private Button cmdExtensionsEdit;
        private Button cmdExtensionsNew;
        private ListBox lstRulesets;
        private SplitContainer pnlRulesets;
        private Label lblRulesets;
        private Button cmdRulesetsDelete;
        private Button cmdRulesetsEdit;
        private Button cmdRulesetsNew;
        private Panel pnlLeftEdit;
        private SplitContainer splitContainer1;
        private Button cmdRuleDelete;
        private Button cmdRuleCopy;
        private Button cmdRuleNew;
        private System.Windows.Forms.Panel pnlValidationSettings;
        private System.Windows.Forms.Label lblValidationDescription;
        private System.Windows.Forms.Label lblValidationTitle;
        private System.Windows.Forms.Label lblValidationFileTitle;
        private System.Windows.Forms.TextBox txtValidationDescription;
        private System.Windows.Forms.TextBox txtValidationTitle;
        private System.Windows.Forms.Label lblExtensionOf;
        private System.Windows.Forms.Label lblBaseDescription;
        private System.Windows.Forms.Label lblBaseTitle;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblRuleId;
        private System.Windows.Forms.Label lblRuleDescription;
        private System.Windows.Forms.Label lblRuleFailLevel;
        private System.Windows.Forms.Label lblRuleFailText;
        private System.Windows.Forms.TextBox txtRuleId;
        private System.Windows.Forms.TextBox txtRuleDescription;
        private System.Windows.Forms.RadioButton optRuleFailLevelError;
        private System.Windows.Forms.RadioButton optRuleFailLevelWarn;
        private System.Windows.Forms.TextBox txtRuleFailText;
        private System.Windows.Forms.DataGridView grdRuleChecks;
        private System.Windows.Forms.Label lblRuleChecks;
        private System.Windows.Forms.DataGridView grdRuleConditions;
        private System.Windows.Forms.Label lblRuleConditions;
        private System.Windows.Forms.Button cmdExtensionsOpen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cmdRuleCancel;
        private System.Windows.Forms.Button cmdRuleSave;
        private System.Windows.Forms.Panel panel2;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label lblScopeInfoExpr;
        private System.Windows.Forms.TextBox txtScopeInfoExpr;
        private System.Windows.Forms.DataGridView grdRules;
        private ComboBox cboScope;
        private Label lblRuleEnabled;
        private CheckBox chkRuleEnabled;
    }
}
