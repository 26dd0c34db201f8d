namespace TORLATIX.MiraRio.UI
{
    partial class dlgSelectDevices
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
            this.components = new System.ComponentModel.Container();
            this.grpDevices = new System.Windows.Forms.GroupBox();
            this.btnInfoDevice5 = new System.Windows.Forms.Button();
            this.btnSetupDevice5 = new System.Windows.Forms.Button();
            this.btnInfoDevice4 = new System.Windows.Forms.Button();
            this.btnSetupDevice4 = new System.Windows.Forms.Button();
            this.btnInfoDevice3 = new System.Windows.Forms.Button();
            this.btnSetupDevice3 = new System.Windows.Forms.Button();
            this.btnInfoDevice2 = new System.Windows.Forms.Button();
            this.btnSetupDevice2 = new System.Windows.Forms.Button();
            this.btnInfoDevice1 = new System.Windows.Forms.Button();
            this.btnSetupDevice1 = new System.Windows.Forms.Button();
            this.lblDevice5 = new System.Windows.Forms.Label();
            this.cboPortDevice5 = new System.Windows.Forms.ComboBox();
            this.cboDevice1 = new System.Windows.Forms.ComboBox();
            this.lblDevice4 = new System.Windows.Forms.Label();
            this.cboDevice2 = new System.Windows.Forms.ComboBox();
            this.lblDevice3 = new System.Windows.Forms.Label();
            this.cboPortDevice4 = new System.Windows.Forms.ComboBox();
            this.cboDevice3 = new System.Windows.Forms.ComboBox();
            this.lblDevice2 = new System.Windows.Forms.Label();
            this.cboPortDevice3 = new System.Windows.Forms.ComboBox();
            this.cboDevice4 = new System.Windows.Forms.ComboBox();
            this.lblDevice1 = new System.Windows.Forms.Label();
            this.cboPortDevice2 = new System.Windows.Forms.ComboBox();
            this.cboDevice5 = new System.Windows.Forms.ComboBox();
            this.cboPortDevice1 = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveConfig = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grdStatus = new System.Windows.Forms.DataGridView();
            this.grdStatusColConnected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdStatusColInitResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdStatusColTimeouts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnTest = new System.Windows.Forms.Button();
            this.grpDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDevices
            // 
            this.grpDevices.Controls.Add(this.btnInfoDevice5);
            this.grpDevices.Controls.Add(this.btnSetupDevice5);
            this.grpDevices.Controls.Add(this.btnInfoDevice4);
            this.grpDevices.Controls.Add(this.btnSetupDevice4);
            this.grpDevices.Controls.Add(this.btnInfoDevice3);
            this.grpDevices.Controls.Add(this.btnSetupDevice3);
            this.grpDevices.Controls.Add(this.btnInfoDevice2);
            this.grpDevices.Controls.Add(this.btnSetupDevice2);
            this.grpDevices.Controls.Add(this.btnInfoDevice1);
            this.grpDevices.Controls.Add(this.btnSetupDevice1);
            this.grpDevices.Controls.Add(this.lblDevice5);
            this.grpDevices.Controls.Add(this.cboPortDevice5);
            this.grpDevices.Controls.Add(this.cboDevice1);
            this.grpDevices.Controls.Add(this.lblDevice4);
            this.grpDevices.Controls.Add(this.cboDevice2);
            this.grpDevices.Controls.Add(this.lblDevice3);
            this.grpDevices.Controls.Add(this.cboPortDevice4);
            this.grpDevices.Controls.Add(this.cboDevice3);
            this.grpDevices.Controls.Add(this.lblDevice2);
            this.grpDevices.Controls.Add(this.cboPortDevice3);
            this.grpDevices.Controls.Add(this.cboDevice4);
            this.grpDevices.Controls.Add(this.lblDevice1);
            this.grpDevices.Controls.Add(this.cboPortDevice2);
            this.grpDevices.Controls.Add(this.cboDevice5);
            this.grpDevices.Controls.Add(this.cboPortDevice1);
            this.grpDevices.Location = new System.Drawing.Point(3, 12);
            this.grpDevices.Name = "grpDevices";
            this.grpDevices.Size = new System.Drawing.Size(557, 244);
            this.grpDevices.TabIndex = 31;
            this.grpDevices.TabStop = false;
            this.grpDevices.Text = "Device Configuration";
            // 
            // btnInfoDevice5
            // 
            this.btnInfoDevice5.Enabled = false;
            this.btnInfoDevice5.Location = new System.Drawing.Point(517, 190);
            this.btnInfoDevice5.Name = "btnInfoDevice5";
            this.btnInfoDevice5.Size = new System.Drawing.Size(34, 37);
            this.btnInfoDevice5.TabIndex = 41;
            this.btnInfoDevice5.Text = "?";
            this.btnInfoDevice5.UseVisualStyleBackColor = true;
            this.btnInfoDevice5.Click += new System.EventHandler(this.btnInfoDeviceN_Click);
            // 
            // btnSetupDevice5
            // 
            this.btnSetupDevice5.Location = new System.Drawing.Point(480, 190);
            this.btnSetupDevice5.Name = "btnSetupDevice5";
            this.btnSetupDevice5.Size = new System.Drawing.Size(34, 37);
            this.btnSetupDevice5.TabIndex = 40;
            this.btnSetupDevice5.Text = "S";
            this.btnSetupDevice5.UseVisualStyleBackColor = true;
            this.btnSetupDevice5.Click += new System.EventHandler(this.btnSetupDeviceN_Click);
            // 
            // btnInfoDevice4
            // 
            this.btnInfoDevice4.Enabled = false;
            this.btnInfoDevice4.Location = new System.Drawing.Point(517, 147);
            this.btnInfoDevice4.Name = "btnInfoDevice4";
            this.btnInfoDevice4.Size = new System.Drawing.Size(34, 37);
            this.btnInfoDevice4.TabIndex = 40;
            this.btnInfoDevice4.Text = "?";
            this.btnInfoDevice4.UseVisualStyleBackColor = true;
            this.btnInfoDevice4.Click += new System.EventHandler(this.btnInfoDeviceN_Click);
            // 
            // btnSetupDevice4
            // 
            this.btnSetupDevice4.Location = new System.Drawing.Point(480, 147);
            this.btnSetupDevice4.Name = "btnSetupDevice4";
            this.btnSetupDevice4.Size = new System.Drawing.Size(34, 37);
            this.btnSetupDevice4.TabIndex = 39;
            this.btnSetupDevice4.Text = "S";
            this.btnSetupDevice4.UseVisualStyleBackColor = true;
            this.btnSetupDevice4.Click += new System.EventHandler(this.btnSetupDeviceN_Click);
            // 
            // btnInfoDevice3
            // 
            this.btnInfoDevice3.Enabled = false;
            this.btnInfoDevice3.Location = new System.Drawing.Point(517, 104);
            this.btnInfoDevice3.Name = "btnInfoDevice3";
            this.btnInfoDevice3.Size = new System.Drawing.Size(34, 37);
            this.btnInfoDevice3.TabIndex = 39;
            this.btnInfoDevice3.Text = "?";
            this.btnInfoDevice3.UseVisualStyleBackColor = true;
            this.btnInfoDevice3.Click += new System.EventHandler(this.btnInfoDeviceN_Click);
            // 
            // btnSetupDevice3
            // 
            this.btnSetupDevice3.Location = new System.Drawing.Point(480, 104);
            this.btnSetupDevice3.Name = "btnSetupDevice3";
            this.btnSetupDevice3.Size = new System.Drawing.Size(34, 37);
            this.btnSetupDevice3.TabIndex = 38;
            this.btnSetupDevice3.Text = "S";
            this.btnSetupDevice3.UseVisualStyleBackColor = true;
            this.btnSetupDevice3.Click += new System.EventHandler(this.btnSetupDeviceN_Click);
            // 
            // btnInfoDevice2
            // 
            this.btnInfoDevice2.Enabled = false;
            this.btnInfoDevice2.Location = new System.Drawing.Point(517, 61);
            this.btnInfoDevice2.Name = "btnInfoDevice2";
            this.btnInfoDevice2.Size = new System.Drawing.Size(34, 37);
            this.btnInfoDevice2.TabIndex = 38;
            this.btnInfoDevice2.Text = "?";
            this.btnInfoDevice2.UseVisualStyleBackColor = true;
            this.btnInfoDevice2.Click += new System.EventHandler(this.btnInfoDeviceN_Click);
            // 
            // btnSetupDevice2
            // 
            this.btnSetupDevice2.Location = new System.Drawing.Point(480, 61);
            this.btnSetupDevice2.Name = "btnSetupDevice2";
            this.btnSetupDevice2.Size = new System.Drawing.Size(34, 37);
            this.btnSetupDevice2.TabIndex = 37;
            this.btnSetupDevice2.Text = "S";
            this.btnSetupDevice2.UseVisualStyleBackColor = true;
            this.btnSetupDevice2.Click += new System.EventHandler(this.btnSetupDeviceN_Click);
            // 
            // btnInfoDevice1
            // 
            this.btnInfoDevice1.Enabled = false;
            this.btnInfoDevice1.Location = new System.Drawing.Point(517, 18);
            this.btnInfoDevice1.Name = "btnInfoDevice1";
            this.btnInfoDevice1.Size = new System.Drawing.Size(34, 37);
            this.btnInfoDevice1.TabIndex = 37;
            this.btnInfoDevice1.Text = "?";
            this.btnInfoDevice1.UseVisualStyleBackColor = true;
            this.btnInfoDevice1.Click += new System.EventHandler(this.btnInfoDeviceN_Click);
            // 
            // btnSetupDevice1
            // 
            this.btnSetupDevice1.Location = new System.Drawing.Point(480, 18);
            this.btnSetupDevice1.Name = "btnSetupDevice1";
            this.btnSetupDevice1.Size = new System.Drawing.Size(34, 37);
            this.btnSetupDevice1.TabIndex = 36;
            this.btnSetupDevice1.Text = "S";
            this.btnSetupDevice1.UseVisualStyleBackColor = true;
            this.btnSetupDevice1.Click += new System.EventHandler(this.btnSetupDeviceN_Click);
            // 
            // lblDevice5
            // 
            this.lblDevice5.AutoSize = true;
            this.lblDevice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice5.Location = new System.Drawing.Point(2, 203);
            this.lblDevice5.Name = "lblDevice5";
            this.lblDevice5.Size = new System.Drawing.Size(28, 16);
            this.lblDevice5.TabIndex = 35;
            this.lblDevice5.Text = "5 - ";
            // 
            // cboPortDevice5
            // 
            this.cboPortDevice5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortDevice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortDevice5.FormattingEnabled = true;
            this.cboPortDevice5.Location = new System.Drawing.Point(368, 190);
            this.cboPortDevice5.Name = "cboPortDevice5";
            this.cboPortDevice5.Size = new System.Drawing.Size(112, 37);
            this.cboPortDevice5.TabIndex = 28;
            // 
            // cboDevice1
            // 
            this.cboDevice1.DropDownHeight = 410;
            this.cboDevice1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDevice1.FormattingEnabled = true;
            this.cboDevice1.IntegralHeight = false;
            this.cboDevice1.Location = new System.Drawing.Point(37, 19);
            this.cboDevice1.MaxDropDownItems = 10;
            this.cboDevice1.Name = "cboDevice1";
            this.cboDevice1.Size = new System.Drawing.Size(325, 37);
            this.cboDevice1.TabIndex = 18;
            this.cboDevice1.SelectedIndexChanged += new System.EventHandler(this.cboDeviceN_SelectedIndexChanged);
            // 
            // lblDevice4
            // 
            this.lblDevice4.AutoSize = true;
            this.lblDevice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice4.Location = new System.Drawing.Point(2, 160);
            this.lblDevice4.Name = "lblDevice4";
            this.lblDevice4.Size = new System.Drawing.Size(28, 16);
            this.lblDevice4.TabIndex = 34;
            this.lblDevice4.Text = "4 - ";
            // 
            // cboDevice2
            // 
            this.cboDevice2.DropDownHeight = 410;
            this.cboDevice2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDevice2.FormattingEnabled = true;
            this.cboDevice2.IntegralHeight = false;
            this.cboDevice2.Location = new System.Drawing.Point(37, 61);
            this.cboDevice2.MaxDropDownItems = 10;
            this.cboDevice2.Name = "cboDevice2";
            this.cboDevice2.Size = new System.Drawing.Size(325, 37);
            this.cboDevice2.TabIndex = 19;
            this.cboDevice2.SelectedIndexChanged += new System.EventHandler(this.cboDeviceN_SelectedIndexChanged);
            // 
            // lblDevice3
            // 
            this.lblDevice3.AutoSize = true;
            this.lblDevice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice3.Location = new System.Drawing.Point(2, 117);
            this.lblDevice3.Name = "lblDevice3";
            this.lblDevice3.Size = new System.Drawing.Size(28, 16);
            this.lblDevice3.TabIndex = 33;
            this.lblDevice3.Text = "3 - ";
            // 
            // cboPortDevice4
            // 
            this.cboPortDevice4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortDevice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortDevice4.FormattingEnabled = true;
            this.cboPortDevice4.Location = new System.Drawing.Point(368, 147);
            this.cboPortDevice4.Name = "cboPortDevice4";
            this.cboPortDevice4.Size = new System.Drawing.Size(112, 37);
            this.cboPortDevice4.TabIndex = 27;
            // 
            // cboDevice3
            // 
            this.cboDevice3.DropDownHeight = 410;
            this.cboDevice3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDevice3.FormattingEnabled = true;
            this.cboDevice3.IntegralHeight = false;
            this.cboDevice3.Location = new System.Drawing.Point(37, 104);
            this.cboDevice3.MaxDropDownItems = 10;
            this.cboDevice3.Name = "cboDevice3";
            this.cboDevice3.Size = new System.Drawing.Size(325, 37);
            this.cboDevice3.TabIndex = 20;
            this.cboDevice3.SelectedIndexChanged += new System.EventHandler(this.cboDeviceN_SelectedIndexChanged);
            // 
            // lblDevice2
            // 
            this.lblDevice2.AutoSize = true;
            this.lblDevice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice2.Location = new System.Drawing.Point(2, 74);
            this.lblDevice2.Name = "lblDevice2";
            this.lblDevice2.Size = new System.Drawing.Size(28, 16);
            this.lblDevice2.TabIndex = 32;
            this.lblDevice2.Text = "2 - ";
            // 
            // cboPortDevice3
            // 
            this.cboPortDevice3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortDevice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortDevice3.FormattingEnabled = true;
            this.cboPortDevice3.Location = new System.Drawing.Point(368, 104);
            this.cboPortDevice3.Name = "cboPortDevice3";
            this.cboPortDevice3.Size = new System.Drawing.Size(112, 37);
            this.cboPortDevice3.TabIndex = 26;
            // 
            // cboDevice4
            // 
            this.cboDevice4.DropDownHeight = 410;
            this.cboDevice4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDevice4.FormattingEnabled = true;
            this.cboDevice4.IntegralHeight = false;
            this.cboDevice4.Location = new System.Drawing.Point(37, 147);
            this.cboDevice4.MaxDropDownItems = 10;
            this.cboDevice4.Name = "cboDevice4";
            this.cboDevice4.Size = new System.Drawing.Size(325, 37);
            this.cboDevice4.TabIndex = 21;
            this.cboDevice4.SelectedIndexChanged += new System.EventHandler(this.cboDeviceN_SelectedIndexChanged);
            // 
            // lblDevice1
            // 
            this.lblDevice1.AutoSize = true;
            this.lblDevice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice1.Location = new System.Drawing.Point(2, 31);
            this.lblDevice1.Name = "lblDevice1";
            this.lblDevice1.Size = new System.Drawing.Size(28, 16);
            this.lblDevice1.TabIndex = 31;
            this.lblDevice1.Text = "1 - ";
            // 
            // cboPortDevice2
            // 
            this.cboPortDevice2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortDevice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortDevice2.FormattingEnabled = true;
            this.cboPortDevice2.Location = new System.Drawing.Point(368, 61);
            this.cboPortDevice2.Name = "cboPortDevice2";
            this.cboPortDevice2.Size = new System.Drawing.Size(112, 37);
            this.cboPortDevice2.TabIndex = 25;
            // 
            // cboDevice5
            // 
            this.cboDevice5.DropDownHeight = 410;
            this.cboDevice5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDevice5.FormattingEnabled = true;
            this.cboDevice5.IntegralHeight = false;
            this.cboDevice5.Location = new System.Drawing.Point(37, 190);
            this.cboDevice5.MaxDropDownItems = 10;
            this.cboDevice5.Name = "cboDevice5";
            this.cboDevice5.Size = new System.Drawing.Size(325, 37);
            this.cboDevice5.TabIndex = 22;
            this.cboDevice5.SelectedIndexChanged += new System.EventHandler(this.cboDeviceN_SelectedIndexChanged);
            // 
            // cboPortDevice1
            // 
            this.cboPortDevice1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortDevice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortDevice1.FormattingEnabled = true;
            this.cboPortDevice1.Location = new System.Drawing.Point(368, 18);
            this.cboPortDevice1.Name = "cboPortDevice1";
            this.cboPortDevice1.Size = new System.Drawing.Size(112, 37);
            this.cboPortDevice1.TabIndex = 24;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 50);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.Location = new System.Drawing.Point(200, 264);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(50, 50);
            this.btnSaveConfig.TabIndex = 32;
            this.btnSaveConfig.Text = "Save";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // grdStatus
            // 
            this.grdStatus.AllowUserToAddRows = false;
            this.grdStatus.AllowUserToDeleteRows = false;
            this.grdStatus.AllowUserToResizeColumns = false;
            this.grdStatus.AllowUserToResizeRows = false;
            this.grdStatus.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdStatus.ColumnHeadersHeight = 19;
            this.grdStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdStatusColConnected,
            this.grdStatusColInitResult,
            this.grdStatusColTimeouts});
            this.grdStatus.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdStatus.Location = new System.Drawing.Point(568, 8);
            this.grdStatus.MultiSelect = false;
            this.grdStatus.Name = "grdStatus";
            this.grdStatus.ReadOnly = true;
            this.grdStatus.RowHeadersVisible = false;
            this.grdStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdStatus.Size = new System.Drawing.Size(260, 231);
            this.grdStatus.TabIndex = 34;
            // 
            // grdStatusColConnected
            // 
            this.grdStatusColConnected.FillWeight = 50F;
            this.grdStatusColConnected.HeaderText = "Connected";
            this.grdStatusColConnected.Name = "grdStatusColConnected";
            this.grdStatusColConnected.ReadOnly = true;
            // 
            // grdStatusColInitResult
            // 
            this.grdStatusColInitResult.HeaderText = "InitResult";
            this.grdStatusColInitResult.Name = "grdStatusColInitResult";
            this.grdStatusColInitResult.ReadOnly = true;
            // 
            // grdStatusColTimeouts
            // 
            this.grdStatusColTimeouts.FillWeight = 20F;
            this.grdStatusColTimeouts.HeaderText = "TO";
            this.grdStatusColTimeouts.Name = "grdStatusColTimeouts";
            this.grdStatusColTimeouts.ReadOnly = true;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(312, 264);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 50);
            this.btnTest.TabIndex = 35;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // dlgSelectDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(836, 323);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.grdStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveConfig);
            this.Controls.Add(this.grpDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "dlgSelectDevices";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Devices";
            this.Load += new System.EventHandler(this.dlgSelectDevices_Load);
            this.grpDevices.ResumeLayout(false);
            this.grpDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDevices;
        private System.Windows.Forms.Label lblDevice5;
        private System.Windows.Forms.Label lblDevice4;
        private System.Windows.Forms.Label lblDevice3;
        private System.Windows.Forms.Label lblDevice2;
        private System.Windows.Forms.Label lblDevice1;
        private System.Windows.Forms.ComboBox cboPortDevice5;
        private System.Windows.Forms.ComboBox cboDevice1;
        private System.Windows.Forms.ComboBox cboDevice2;
        private System.Windows.Forms.ComboBox cboPortDevice4;
        private System.Windows.Forms.ComboBox cboDevice3;
        private System.Windows.Forms.ComboBox cboPortDevice3;
        private System.Windows.Forms.ComboBox cboDevice4;
        private System.Windows.Forms.ComboBox cboPortDevice2;
        private System.Windows.Forms.ComboBox cboDevice5;
        private System.Windows.Forms.ComboBox cboPortDevice1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSaveConfig;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView grdStatus;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnSetupDevice5;
        private System.Windows.Forms.Button btnSetupDevice4;
        private System.Windows.Forms.Button btnSetupDevice3;
        private System.Windows.Forms.Button btnSetupDevice2;
        private System.Windows.Forms.Button btnSetupDevice1;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdStatusColConnected;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdStatusColInitResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdStatusColTimeouts;
        private System.Windows.Forms.Button btnInfoDevice5;
        private System.Windows.Forms.Button btnInfoDevice4;
        private System.Windows.Forms.Button btnInfoDevice3;
        private System.Windows.Forms.Button btnInfoDevice2;
        private System.Windows.Forms.Button btnInfoDevice1;
    }
}
