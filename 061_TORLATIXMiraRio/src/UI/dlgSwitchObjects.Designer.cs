namespace TORLATIX.MiraRio.UI
{
  partial class dlgSwitchObjects
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.grdObjects = new System.Windows.Forms.DataGridView();
      this.grdObjectsColObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.grdObjectsColToggle = new System.Windows.Forms.DataGridViewButtonColumn();
      this.btnSelectOSDBackColor = new System.Windows.Forms.Button();
      this.btnSelectOSDTextColor = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnSelectOSDObjectBackColor = new System.Windows.Forms.Button();
      this.btnSelectOSDObjectTextColor = new System.Windows.Forms.Button();
      this.btnSelectManOSDObjectBackColor = new System.Windows.Forms.Button();
      this.btnSelectManOSDObjectTextColor = new System.Windows.Forms.Button();
      this.btnToggleOSDTextColor = new System.Windows.Forms.Button();
      this.btnSelectOSDStatusBackColor = new System.Windows.Forms.Button();
      this.btnSelectOSDStatusTextColor = new System.Windows.Forms.Button();
      this.btnToggleOSDStatusColor = new System.Windows.Forms.Button();
      this.btnToggleOSDObjectColor = new System.Windows.Forms.Button();
      this.btnToggleOSDTextBackColor = new System.Windows.Forms.Button();
      this.btnToggleOSDStatusBackColor = new System.Windows.Forms.Button();
      this.btnToggleOSDObjectBackColor = new System.Windows.Forms.Button();
      this.btnClearScreen = new System.Windows.Forms.Button();
      this.btnWriteText = new System.Windows.Forms.Button();
      this.btnSoftwareOSDSettings = new System.Windows.Forms.Button();
      this.btnLiveVideoColorAdjust = new System.Windows.Forms.Button();
      this.btnCharacterset = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).BeginInit();
      this.SuspendLayout();
      // 
      // grdObjects
      // 
      this.grdObjects.AllowUserToAddRows = false;
      this.grdObjects.AllowUserToDeleteRows = false;
      this.grdObjects.AllowUserToResizeColumns = false;
      this.grdObjects.AllowUserToResizeRows = false;
      this.grdObjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.grdObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.grdObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdObjectsColObject,
            this.grdObjectsColToggle});
      this.grdObjects.Location = new System.Drawing.Point(0, 0);
      this.grdObjects.Name = "grdObjects";
      this.grdObjects.RowHeadersVisible = false;
      this.grdObjects.Size = new System.Drawing.Size(260, 320);
      this.grdObjects.TabIndex = 0;
      this.grdObjects.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdObjects_CellClick);
      // 
      // grdObjectsColObject
      // 
      this.grdObjectsColObject.HeaderText = "Object";
      this.grdObjectsColObject.Name = "grdObjectsColObject";
      this.grdObjectsColObject.ReadOnly = true;
      // 
      // grdObjectsColToggle
      // 
      this.grdObjectsColToggle.FillWeight = 50F;
      this.grdObjectsColToggle.HeaderText = "Toggle";
      this.grdObjectsColToggle.Name = "grdObjectsColToggle";
      // 
      // btnSelectOSDBackColor
      // 
      this.btnSelectOSDBackColor.Location = new System.Drawing.Point(384, 8);
      this.btnSelectOSDBackColor.Name = "btnSelectOSDBackColor";
      this.btnSelectOSDBackColor.Size = new System.Drawing.Size(115, 40);
      this.btnSelectOSDBackColor.TabIndex = 41;
      this.btnSelectOSDBackColor.Text = "Select Text Back Color";
      this.btnSelectOSDBackColor.UseVisualStyleBackColor = true;
      this.btnSelectOSDBackColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnSelectOSDTextColor
      // 
      this.btnSelectOSDTextColor.Location = new System.Drawing.Point(263, 8);
      this.btnSelectOSDTextColor.Name = "btnSelectOSDTextColor";
      this.btnSelectOSDTextColor.Size = new System.Drawing.Size(113, 37);
      this.btnSelectOSDTextColor.TabIndex = 40;
      this.btnSelectOSDTextColor.Text = "Select Text Color";
      this.btnSelectOSDTextColor.UseVisualStyleBackColor = true;
      this.btnSelectOSDTextColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(224, 376);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(60, 60);
      this.btnClose.TabIndex = 42;
      this.btnClose.Text = "OK";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnSelectOSDObjectBackColor
      // 
      this.btnSelectOSDObjectBackColor.Location = new System.Drawing.Point(384, 48);
      this.btnSelectOSDObjectBackColor.Name = "btnSelectOSDObjectBackColor";
      this.btnSelectOSDObjectBackColor.Size = new System.Drawing.Size(115, 37);
      this.btnSelectOSDObjectBackColor.TabIndex = 44;
      this.btnSelectOSDObjectBackColor.Text = "Select Object Back Color";
      this.btnSelectOSDObjectBackColor.UseVisualStyleBackColor = true;
      this.btnSelectOSDObjectBackColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnSelectOSDObjectTextColor
      // 
      this.btnSelectOSDObjectTextColor.Location = new System.Drawing.Point(264, 48);
      this.btnSelectOSDObjectTextColor.Name = "btnSelectOSDObjectTextColor";
      this.btnSelectOSDObjectTextColor.Size = new System.Drawing.Size(112, 37);
      this.btnSelectOSDObjectTextColor.TabIndex = 43;
      this.btnSelectOSDObjectTextColor.Text = "Select Object Color";
      this.btnSelectOSDObjectTextColor.UseVisualStyleBackColor = true;
      this.btnSelectOSDObjectTextColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnSelectManOSDObjectBackColor
      // 
      this.btnSelectManOSDObjectBackColor.Location = new System.Drawing.Point(384, 88);
      this.btnSelectManOSDObjectBackColor.Name = "btnSelectManOSDObjectBackColor";
      this.btnSelectManOSDObjectBackColor.Size = new System.Drawing.Size(115, 37);
      this.btnSelectManOSDObjectBackColor.TabIndex = 46;
      this.btnSelectManOSDObjectBackColor.Text = "Select man. Back Color";
      this.btnSelectManOSDObjectBackColor.UseVisualStyleBackColor = true;
      this.btnSelectManOSDObjectBackColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnSelectManOSDObjectTextColor
      // 
      this.btnSelectManOSDObjectTextColor.Location = new System.Drawing.Point(264, 88);
      this.btnSelectManOSDObjectTextColor.Name = "btnSelectManOSDObjectTextColor";
      this.btnSelectManOSDObjectTextColor.Size = new System.Drawing.Size(112, 37);
      this.btnSelectManOSDObjectTextColor.TabIndex = 45;
      this.btnSelectManOSDObjectTextColor.Text = "Select man. Object Color";
      this.btnSelectManOSDObjectTextColor.UseVisualStyleBackColor = true;
      this.btnSelectManOSDObjectTextColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnToggleOSDTextColor
      // 
      this.btnToggleOSDTextColor.Location = new System.Drawing.Point(264, 168);
      this.btnToggleOSDTextColor.Name = "btnToggleOSDTextColor";
      this.btnToggleOSDTextColor.Size = new System.Drawing.Size(112, 37);
      this.btnToggleOSDTextColor.TabIndex = 47;
      this.btnToggleOSDTextColor.Text = "Toggle Text Color";
      this.btnToggleOSDTextColor.UseVisualStyleBackColor = true;
      this.btnToggleOSDTextColor.Click += new System.EventHandler(this.btnToggleOSDTextColor_Click);
      // 
      // btnSelectOSDStatusBackColor
      // 
      this.btnSelectOSDStatusBackColor.Location = new System.Drawing.Point(384, 128);
      this.btnSelectOSDStatusBackColor.Name = "btnSelectOSDStatusBackColor";
      this.btnSelectOSDStatusBackColor.Size = new System.Drawing.Size(115, 37);
      this.btnSelectOSDStatusBackColor.TabIndex = 49;
      this.btnSelectOSDStatusBackColor.Text = "Select Status Back Color";
      this.btnSelectOSDStatusBackColor.UseVisualStyleBackColor = true;
      this.btnSelectOSDStatusBackColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnSelectOSDStatusTextColor
      // 
      this.btnSelectOSDStatusTextColor.Location = new System.Drawing.Point(264, 128);
      this.btnSelectOSDStatusTextColor.Name = "btnSelectOSDStatusTextColor";
      this.btnSelectOSDStatusTextColor.Size = new System.Drawing.Size(112, 37);
      this.btnSelectOSDStatusTextColor.TabIndex = 48;
      this.btnSelectOSDStatusTextColor.Text = "Select Status Color";
      this.btnSelectOSDStatusTextColor.UseVisualStyleBackColor = true;
      this.btnSelectOSDStatusTextColor.Click += new System.EventHandler(this.btnSelectOSDTextColor_Click);
      // 
      // btnToggleOSDStatusColor
      // 
      this.btnToggleOSDStatusColor.Location = new System.Drawing.Point(264, 248);
      this.btnToggleOSDStatusColor.Name = "btnToggleOSDStatusColor";
      this.btnToggleOSDStatusColor.Size = new System.Drawing.Size(115, 37);
      this.btnToggleOSDStatusColor.TabIndex = 50;
      this.btnToggleOSDStatusColor.Text = "Toggle Status Color";
      this.btnToggleOSDStatusColor.UseVisualStyleBackColor = true;
      this.btnToggleOSDStatusColor.Click += new System.EventHandler(this.btnToggleOSDTextColor_Click);
      // 
      // btnToggleOSDObjectColor
      // 
      this.btnToggleOSDObjectColor.Location = new System.Drawing.Point(264, 208);
      this.btnToggleOSDObjectColor.Name = "btnToggleOSDObjectColor";
      this.btnToggleOSDObjectColor.Size = new System.Drawing.Size(115, 37);
      this.btnToggleOSDObjectColor.TabIndex = 51;
      this.btnToggleOSDObjectColor.Text = "Toggle Object Color";
      this.btnToggleOSDObjectColor.UseVisualStyleBackColor = true;
      this.btnToggleOSDObjectColor.Click += new System.EventHandler(this.btnToggleOSDTextColor_Click);
      // 
      // btnToggleOSDTextBackColor
      // 
      this.btnToggleOSDTextBackColor.Location = new System.Drawing.Point(384, 168);
      this.btnToggleOSDTextBackColor.Name = "btnToggleOSDTextBackColor";
      this.btnToggleOSDTextBackColor.Size = new System.Drawing.Size(115, 37);
      this.btnToggleOSDTextBackColor.TabIndex = 52;
      this.btnToggleOSDTextBackColor.Text = "Toggle Text Back Color";
      this.btnToggleOSDTextBackColor.UseVisualStyleBackColor = true;
      this.btnToggleOSDTextBackColor.Click += new System.EventHandler(this.btnToggleOSDTextColor_Click);
      // 
      // btnToggleOSDStatusBackColor
      // 
      this.btnToggleOSDStatusBackColor.Location = new System.Drawing.Point(384, 248);
      this.btnToggleOSDStatusBackColor.Name = "btnToggleOSDStatusBackColor";
      this.btnToggleOSDStatusBackColor.Size = new System.Drawing.Size(115, 37);
      this.btnToggleOSDStatusBackColor.TabIndex = 53;
      this.btnToggleOSDStatusBackColor.Text = "Toggle Status Back Color";
      this.btnToggleOSDStatusBackColor.UseVisualStyleBackColor = true;
      this.btnToggleOSDStatusBackColor.Click += new System.EventHandler(this.btnToggleOSDTextColor_Click);
      // 
      // btnToggleOSDObjectBackColor
      // 
      this.btnToggleOSDObjectBackColor.Location = new System.Drawing.Point(384, 208);
      this.btnToggleOSDObjectBackColor.Name = "btnToggleOSDObjectBackColor";
      this.btnToggleOSDObjectBackColor.Size = new System.Drawing.Size(115, 37);
      this.btnToggleOSDObjectBackColor.TabIndex = 54;
      this.btnToggleOSDObjectBackColor.Text = "Toggle Object Back Color";
      this.btnToggleOSDObjectBackColor.UseVisualStyleBackColor = true;
      this.btnToggleOSDObjectBackColor.Click += new System.EventHandler(this.btnToggleOSDTextColor_Click);
      // 
      // btnClearScreen
      // 
      this.btnClearScreen.Location = new System.Drawing.Point(0, 328);
      this.btnClearScreen.Name = "btnClearScreen";
      this.btnClearScreen.Size = new System.Drawing.Size(115, 37);
      this.btnClearScreen.TabIndex = 55;
      this.btnClearScreen.Text = "Clear screen";
      this.btnClearScreen.UseVisualStyleBackColor = true;
      this.btnClearScreen.Click += new System.EventHandler(this.btnClearScreen_Click);
      // 
      // btnWriteText
      // 
      this.btnWriteText.Location = new System.Drawing.Point(384, 392);
      this.btnWriteText.Name = "btnWriteText";
      this.btnWriteText.Size = new System.Drawing.Size(115, 37);
      this.btnWriteText.TabIndex = 56;
      this.btnWriteText.Text = "Write text";
      this.btnWriteText.UseVisualStyleBackColor = true;
      this.btnWriteText.Click += new System.EventHandler(this.btnWriteText_Click);
      // 
      // btnSoftwareOSDSettings
      // 
      this.btnSoftwareOSDSettings.Location = new System.Drawing.Point(384, 328);
      this.btnSoftwareOSDSettings.Name = "btnSoftwareOSDSettings";
      this.btnSoftwareOSDSettings.Size = new System.Drawing.Size(112, 40);
      this.btnSoftwareOSDSettings.TabIndex = 57;
      this.btnSoftwareOSDSettings.Text = "Software OSD Settings";
      this.btnSoftwareOSDSettings.UseVisualStyleBackColor = true;
      this.btnSoftwareOSDSettings.Click += new System.EventHandler(this.btnSoftwareOSDSettings_Click);
      // 
      // btnLiveVideoColorAdjust
      // 
      this.btnLiveVideoColorAdjust.Location = new System.Drawing.Point(264, 328);
      this.btnLiveVideoColorAdjust.Name = "btnLiveVideoColorAdjust";
      this.btnLiveVideoColorAdjust.Size = new System.Drawing.Size(112, 40);
      this.btnLiveVideoColorAdjust.TabIndex = 58;
      this.btnLiveVideoColorAdjust.Text = "Live Video Color Adjust";
      this.btnLiveVideoColorAdjust.UseVisualStyleBackColor = true;
      this.btnLiveVideoColorAdjust.Click += new System.EventHandler(this.btnLiveVideoColorAdjust_Click);
      // 
      // btnCharacterset
      // 
      this.btnCharacterset.Location = new System.Drawing.Point(120, 328);
      this.btnCharacterset.Name = "btnCharacterset";
      this.btnCharacterset.Size = new System.Drawing.Size(115, 37);
      this.btnCharacterset.TabIndex = 59;
      this.btnCharacterset.Text = "Character set";
      this.btnCharacterset.UseVisualStyleBackColor = true;
      this.btnCharacterset.Click += new System.EventHandler(this.btnCharacterset_Click);
      // 
      // dlgSwitchObjects
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(505, 439);
      this.Controls.Add(this.btnCharacterset);
      this.Controls.Add(this.btnLiveVideoColorAdjust);
      this.Controls.Add(this.btnSoftwareOSDSettings);
      this.Controls.Add(this.btnWriteText);
      this.Controls.Add(this.btnClearScreen);
      this.Controls.Add(this.btnToggleOSDObjectBackColor);
      this.Controls.Add(this.btnToggleOSDStatusBackColor);
      this.Controls.Add(this.btnToggleOSDTextBackColor);
      this.Controls.Add(this.btnToggleOSDObjectColor);
      this.Controls.Add(this.btnToggleOSDStatusColor);
      this.Controls.Add(this.btnSelectOSDStatusBackColor);
      this.Controls.Add(this.btnSelectOSDStatusTextColor);
      this.Controls.Add(this.btnToggleOSDTextColor);
      this.Controls.Add(this.btnSelectManOSDObjectBackColor);
      this.Controls.Add(this.btnSelectManOSDObjectTextColor);
      this.Controls.Add(this.btnSelectOSDObjectBackColor);
      this.Controls.Add(this.btnSelectOSDObjectTextColor);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnSelectOSDBackColor);
      this.Controls.Add(this.btnSelectOSDTextColor);
      this.Controls.Add(this.grdObjects);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "dlgSwitchObjects";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Switch Objects";
      this.Load += new System.EventHandler(this.dlgSwitchObjects_Load);
      ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.DataGridView grdObjects;
    private System.Windows.Forms.Button btnSelectOSDBackColor;
    private System.Windows.Forms.Button btnSelectOSDTextColor;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnSelectOSDObjectBackColor;
    private System.Windows.Forms.Button btnSelectOSDObjectTextColor;
    private System.Windows.Forms.Button btnSelectManOSDObjectBackColor;
    private System.Windows.Forms.Button btnSelectManOSDObjectTextColor;
    private System.Windows.Forms.Button btnToggleOSDTextColor;
    private System.Windows.Forms.Button btnSelectOSDStatusBackColor;
    private System.Windows.Forms.Button btnSelectOSDStatusTextColor;
    private System.Windows.Forms.Button btnToggleOSDStatusColor;
    private System.Windows.Forms.Button btnToggleOSDObjectColor;
    private System.Windows.Forms.DataGridViewTextBoxColumn grdObjectsColObject;
    private System.Windows.Forms.DataGridViewButtonColumn grdObjectsColToggle;
    private System.Windows.Forms.Button btnToggleOSDTextBackColor;
    private System.Windows.Forms.Button btnToggleOSDStatusBackColor;
    private System.Windows.Forms.Button btnToggleOSDObjectBackColor;
    private System.Windows.Forms.Button btnClearScreen;
    private System.Windows.Forms.Button btnWriteText;
    private System.Windows.Forms.Button btnSoftwareOSDSettings;
    private System.Windows.Forms.Button btnLiveVideoColorAdjust;
    private System.Windows.Forms.Button btnCharacterset;
  }
}
