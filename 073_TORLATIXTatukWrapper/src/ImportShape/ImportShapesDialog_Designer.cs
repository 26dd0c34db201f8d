/*
 * Holds the layout of the import dialog: path boxes with browse buttons, section and node combos
 * that display Value and return Key, the project name box, a red message label and OK and Cancel
 * buttons. It also wires the events the logic file handles and declares ImportedProjectPath, which
 * the caller reads after an OK result.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.TatukWrapper.ImportShape
{
  partial class ImportShapesDialog
  {
    /// <summary>
    /// Set by BtnOk_Click to the saved .ttkgp path only when the import succeeds; otherwise it
    /// stays null.
    /// </summary>
    public string ImportedProjectPath { get; set; }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportShapesDialog));
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sourcePathTextBox = new System.Windows.Forms.TextBox();
      this.btnSrcFolder = new System.Windows.Forms.Button();
      this.destinationPathTextBox = new System.Windows.Forms.TextBox();
      this.btnDestFolder = new System.Windows.Forms.Button();
      this.sectionShapeFileCombo = new System.Windows.Forms.ComboBox();
      this.nodeShapeFileCombo = new System.Windows.Forms.ComboBox();
      this.lblSectionShapes = new System.Windows.Forms.Label();
      this.lblNodeShapes = new System.Windows.Forms.Label();
      this.projectNameTextBox = new System.Windows.Forms.TextBox();
      this.lblNewProjectName = new System.Windows.Forms.Label();
      this.btnOk = new TORLATIX.Core.UI.ButtonBase();
      this.defineSectionMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.defineNodesMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCancel = new TORLATIX.Core.UI.ButtonBase();
      this.lblInfoMessage = new System.Windows.Forms.Label();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.lblSourceDirectory = new System.Windows.Forms.Label();
      this.lblDestinationDirectory = new System.Windows.Forms.Label();
      this.menuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(599, 24);
      this.menuStrip1.TabIndex = 0;
      this.menuStrip1.Text = "menuStrip";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defineSectionMappingToolStripMenuItem,
            this.defineNodesMappingToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
      this.fileToolStripMenuItem.Text = "Settings";
      // 
      // sourcePathTextBox
      // 
      this.sourcePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.sourcePathTextBox.Location = new System.Drawing.Point(10, 57);
      this.sourcePathTextBox.Name = "sourcePathTextBox";
      this.sourcePathTextBox.Size = new System.Drawing.Size(540, 20);
      this.sourcePathTextBox.TabIndex = 1;
      this.sourcePathTextBox.TextChanged += new System.EventHandler(this.SourcePathTextBox_TextChanged);
      this.sourcePathTextBox.DoubleClick += new System.EventHandler(this.TbSourcePath_DoubleClick);
      // 
      // btnSrcFolder
      // 
      this.btnSrcFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSrcFolder.Location = new System.Drawing.Point(558, 55);
      this.btnSrcFolder.Name = "btnSrcFolder";
      this.btnSrcFolder.Size = new System.Drawing.Size(29, 23);
      this.btnSrcFolder.TabIndex = 2;
      this.btnSrcFolder.Text = "...";
      this.btnSrcFolder.UseVisualStyleBackColor = true;
      this.btnSrcFolder.Click += new System.EventHandler(this.BtnSrcFolder_Click);
      // 
      // destinationPathTextBox
      // 
      this.destinationPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.destinationPathTextBox.Location = new System.Drawing.Point(10, 100);
      this.destinationPathTextBox.Name = "destinationPathTextBox";
      this.destinationPathTextBox.Size = new System.Drawing.Size(540, 20);
      this.destinationPathTextBox.TabIndex = 3;
      this.destinationPathTextBox.TextChanged += new System.EventHandler(this.DestinationPathTextBox_TextChanged);
      this.destinationPathTextBox.DoubleClick += new System.EventHandler(this.TbDestinationPath_DoubleClick);
      // 
      // btnDestFolder
      // 
      this.btnDestFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDestFolder.Location = new System.Drawing.Point(558, 98);
      this.btnDestFolder.Name = "btnDestFolder";
      this.btnDestFolder.Size = new System.Drawing.Size(29, 23);
      this.btnDestFolder.TabIndex = 4;
      this.btnDestFolder.Text = "...";
      this.btnDestFolder.UseVisualStyleBackColor = true;
      this.btnDestFolder.Click += new System.EventHandler(this.BtnDestFolder_Click);
      // 
      // sectionShapeFileCombo
      // 
      this.sectionShapeFileCombo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.sectionShapeFileCombo.DisplayMember = "Value";
      this.sectionShapeFileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.sectionShapeFileCombo.FormattingEnabled = true;
      this.sectionShapeFileCombo.Location = new System.Drawing.Point(105, 128);
      this.sectionShapeFileCombo.Name = "sectionShapeFileCombo";
      this.sectionShapeFileCombo.Size = new System.Drawing.Size(445, 21);
      this.sectionShapeFileCombo.TabIndex = 6;
      this.sectionShapeFileCombo.ValueMember = "Key";
      this.sectionShapeFileCombo.SelectedIndexChanged += new System.EventHandler(this.SectionShapeFileCombo_SelectedIndexChanged);
      this.sectionShapeFileCombo.DataSourceChanged += new System.EventHandler(this.SectionShapeFileCombo_DataSourceChanged);
      // 
      // nodeShapeFileCombo
      // 
      this.nodeShapeFileCombo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.nodeShapeFileCombo.DisplayMember = "Value";
      this.nodeShapeFileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.nodeShapeFileCombo.FormattingEnabled = true;
      this.nodeShapeFileCombo.Location = new System.Drawing.Point(105, 152);
      this.nodeShapeFileCombo.Name = "nodeShapeFileCombo";
      this.nodeShapeFileCombo.Size = new System.Drawing.Size(445, 21);
      this.nodeShapeFileCombo.TabIndex = 8;
      this.nodeShapeFileCombo.ValueMember = "Key";
      this.nodeShapeFileCombo.SelectedIndexChanged += new System.EventHandler(this.nodeShapeFileCombo_SelectedIndexChanged);
      // 
      // lblSectionShapes
      // 
      this.lblSectionShapes.AutoSize = true;
      this.lblSectionShapes.Location = new System.Drawing.Point(10, 131);
      this.lblSectionShapes.Name = "lblSectionShapes";
      this.lblSectionShapes.Size = new System.Drawing.Size(80, 13);
      this.lblSectionShapes.TabIndex = 9;
      this.lblSectionShapes.Text = "Section shapes";
      // 
      // lblNodeShapes
      // 
      this.lblNodeShapes.AutoSize = true;
      this.lblNodeShapes.Location = new System.Drawing.Point(10, 155);
      this.lblNodeShapes.Name = "lblNodeShapes";
      this.lblNodeShapes.Size = new System.Drawing.Size(70, 13);
      this.lblNodeShapes.TabIndex = 10;
      this.lblNodeShapes.Text = "Node shapes";
      // 
      // projectNameTextBox
      // 
      this.projectNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.projectNameTextBox.Location = new System.Drawing.Point(105, 176);
      this.projectNameTextBox.Name = "projectNameTextBox";
      this.projectNameTextBox.Size = new System.Drawing.Size(445, 20);
      this.projectNameTextBox.TabIndex = 11;
      this.projectNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.projectNameTextBox_KeyUp);
      // 
      // lblNewProjectName
      // 
      this.lblNewProjectName.AutoSize = true;
      this.lblNewProjectName.Location = new System.Drawing.Point(10, 179);
      this.lblNewProjectName.Name = "lblNewProjectName";
      this.lblNewProjectName.Size = new System.Drawing.Size(69, 13);
      this.lblNewProjectName.TabIndex = 12;
      this.lblNewProjectName.Text = "Project name";
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.OK;
      this.btnOk.Location = new System.Drawing.Point(365, 255);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(100, 44);
      this.btnOk.TabIndex = 13;
      this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
      // 
      // defineSectionMappingToolStripMenuItem
      // 
      this.defineSectionMappingToolStripMenuItem.Name = "defineSectionMappingToolStripMenuItem";
      this.defineSectionMappingToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.defineSectionMappingToolStripMenuItem.Text = "Define section mapping";
      this.defineSectionMappingToolStripMenuItem.Click += new System.EventHandler(this.DefineSectionMappingToolStripMenuItem_Click);
      // 
      // defineNodesMappingToolStripMenuItem
      // 
      this.defineNodesMappingToolStripMenuItem.Name = "defineNodesMappingToolStripMenuItem";
      this.defineNodesMappingToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.defineNodesMappingToolStripMenuItem.Text = "Define node mapping";
      this.defineNodesMappingToolStripMenuItem.Click += new System.EventHandler(this.DefineNodesMappingToolStripMenuItem_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(487, 255);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(100, 44);
      this.btnCancel.TabIndex = 14;
      // 
      // lblInfoMessage
      // 
      this.lblInfoMessage.AutoSize = true;
      this.lblInfoMessage.ForeColor = System.Drawing.Color.Red;
      this.lblInfoMessage.Location = new System.Drawing.Point(12, 204);
      this.lblInfoMessage.Name = "lblInfoMessage";
      this.lblInfoMessage.Size = new System.Drawing.Size(71, 13);
      this.lblInfoMessage.TabIndex = 15;
      this.lblInfoMessage.Text = "Info Message";
      // 
      // openFileDialog
      // 
      this.openFileDialog.FileName = "openFileDialog";
      this.openFileDialog.Filter = "Mapping File|*.xml";
      // 
      // lblSourceDirectory
      // 
      this.lblSourceDirectory.AutoSize = true;
      this.lblSourceDirectory.Location = new System.Drawing.Point(12, 41);
      this.lblSourceDirectory.Name = "lblSourceDirectory";
      this.lblSourceDirectory.Size = new System.Drawing.Size(84, 13);
      this.lblSourceDirectory.TabIndex = 16;
      this.lblSourceDirectory.Text = "Source directory";
      // 
      // lblDestinationDirectory
      // 
      this.lblDestinationDirectory.AutoSize = true;
      this.lblDestinationDirectory.Location = new System.Drawing.Point(12, 84);
      this.lblDestinationDirectory.Name = "lblDestinationDirectory";
      this.lblDestinationDirectory.Size = new System.Drawing.Size(100, 13);
      this.lblDestinationDirectory.TabIndex = 17;
      this.lblDestinationDirectory.Text = "Destination directoy";
      // 
      // ImportShapesDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(599, 311);
      this.Controls.Add(this.lblDestinationDirectory);
      this.Controls.Add(this.lblSourceDirectory);
      this.Controls.Add(this.lblInfoMessage);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.lblNewProjectName);
      this.Controls.Add(this.projectNameTextBox);
      this.Controls.Add(this.lblNodeShapes);
      this.Controls.Add(this.lblSectionShapes);
      this.Controls.Add(this.nodeShapeFileCombo);
      this.Controls.Add(this.sectionShapeFileCombo);
      this.Controls.Add(this.btnDestFolder);
      this.Controls.Add(this.destinationPathTextBox);
      this.Controls.Add(this.btnSrcFolder);
      this.Controls.Add(this.sourcePathTextBox);
      this.Controls.Add(this.menuStrip1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip1;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(1200, 350);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(615, 350);
      this.Name = "ImportShapesDialog";
      this.Text = "ImportShapesDialog";
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private MenuStrip menuStrip1;
    private ToolStripMenuItem fileToolStripMenuItem;
    private TextBox sourcePathTextBox;
    private Button btnSrcFolder;
    private TextBox destinationPathTextBox;
    private Button btnDestFolder;
    private ComboBox sectionShapeFileCombo;
    private ComboBox nodeShapeFileCombo;
    private Label lblSectionShapes;
    private Label lblNodeShapes;
    private TextBox projectNameTextBox;
    private Label lblNewProjectName;
    /// <summary>
    /// Its DialogResult is OK, so a click closes the form unless BtnOk_Click resets it.
    /// </summary>
    private TORLATIX.Core.UI.ButtonBase btnOk;
    private ToolStripMenuItem defineSectionMappingToolStripMenuItem;
    private ToolStripMenuItem defineNodesMappingToolStripMenuItem;
    private TORLATIX.Core.UI.ButtonBase btnCancel;
    private Label lblInfoMessage;
    private OpenFileDialog openFileDialog;
    private Label lblSourceDirectory;
    private Label lblDestinationDirectory;
  }
}
