namespace TORLATIX.MiraRio.UI
{
    partial class dlgAllDeviceFeatures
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdDeviceFunctions = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFunctions = new System.Windows.Forms.TabPage();
            this.tabPageValues = new System.Windows.Forms.TabPage();
            this.grdDeviceValues = new System.Windows.Forms.DataGridView();
            this.tabPageObjects = new System.Windows.Forms.TabPage();
            this.grdDeviceObjects = new System.Windows.Forms.DataGridView();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.grdOtherFeatures = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceFunctions)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageFunctions.SuspendLayout();
            this.tabPageValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceValues)).BeginInit();
            this.tabPageObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceObjects)).BeginInit();
            this.tabPageOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherFeatures)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDeviceFunctions
            // 
            this.grdDeviceFunctions.AllowUserToAddRows = false;
            this.grdDeviceFunctions.AllowUserToDeleteRows = false;
            this.grdDeviceFunctions.AllowUserToOrderColumns = true;
            this.grdDeviceFunctions.AllowUserToResizeRows = false;
            this.grdDeviceFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDeviceFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDeviceFunctions.Location = new System.Drawing.Point(3, 3);
            this.grdDeviceFunctions.MultiSelect = false;
            this.grdDeviceFunctions.Name = "grdDeviceFunctions";
            this.grdDeviceFunctions.ReadOnly = true;
            this.grdDeviceFunctions.Size = new System.Drawing.Size(1050, 448);
            this.grdDeviceFunctions.TabIndex = 0;
            this.grdDeviceFunctions.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdDeviceFunctions_RowHeaderMouseDoubleClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageFunctions);
            this.tabControl1.Controls.Add(this.tabPageValues);
            this.tabControl1.Controls.Add(this.tabPageObjects);
            this.tabControl1.Controls.Add(this.tabPageOther);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1064, 480);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageFunctions
            // 
            this.tabPageFunctions.Controls.Add(this.grdDeviceFunctions);
            this.tabPageFunctions.Location = new System.Drawing.Point(4, 22);
            this.tabPageFunctions.Name = "tabPageFunctions";
            this.tabPageFunctions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFunctions.Size = new System.Drawing.Size(1056, 454);
            this.tabPageFunctions.TabIndex = 0;
            this.tabPageFunctions.Text = "Functions";
            this.tabPageFunctions.UseVisualStyleBackColor = true;
            // 
            // tabPageValues
            // 
            this.tabPageValues.Controls.Add(this.grdDeviceValues);
            this.tabPageValues.Location = new System.Drawing.Point(4, 22);
            this.tabPageValues.Name = "tabPageValues";
            this.tabPageValues.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageValues.Size = new System.Drawing.Size(1056, 454);
            this.tabPageValues.TabIndex = 1;
            this.tabPageValues.Text = "Values";
            this.tabPageValues.UseVisualStyleBackColor = true;
            // 
            // grdDeviceValues
            // 
            this.grdDeviceValues.AllowUserToAddRows = false;
            this.grdDeviceValues.AllowUserToDeleteRows = false;
            this.grdDeviceValues.AllowUserToOrderColumns = true;
            this.grdDeviceValues.AllowUserToResizeRows = false;
            this.grdDeviceValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDeviceValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDeviceValues.Location = new System.Drawing.Point(3, 3);
            this.grdDeviceValues.MultiSelect = false;
            this.grdDeviceValues.Name = "grdDeviceValues";
            this.grdDeviceValues.ReadOnly = true;
            this.grdDeviceValues.Size = new System.Drawing.Size(1050, 448);
            this.grdDeviceValues.TabIndex = 1;
            this.grdDeviceValues.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdDeviceFunctions_RowHeaderMouseDoubleClick);
            // 
            // tabPageObjects
            // 
            this.tabPageObjects.Controls.Add(this.grdDeviceObjects);
            this.tabPageObjects.Location = new System.Drawing.Point(4, 22);
            this.tabPageObjects.Name = "tabPageObjects";
            this.tabPageObjects.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageObjects.Size = new System.Drawing.Size(1056, 454);
            this.tabPageObjects.TabIndex = 2;
            this.tabPageObjects.Text = "Objects";
            this.tabPageObjects.UseVisualStyleBackColor = true;
            // 
            // grdDeviceObjects
            // 
            this.grdDeviceObjects.AllowUserToAddRows = false;
            this.grdDeviceObjects.AllowUserToDeleteRows = false;
            this.grdDeviceObjects.AllowUserToOrderColumns = true;
            this.grdDeviceObjects.AllowUserToResizeRows = false;
            this.grdDeviceObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDeviceObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDeviceObjects.Location = new System.Drawing.Point(3, 3);
            this.grdDeviceObjects.MultiSelect = false;
            this.grdDeviceObjects.Name = "grdDeviceObjects";
            this.grdDeviceObjects.ReadOnly = true;
            this.grdDeviceObjects.Size = new System.Drawing.Size(1050, 448);
            this.grdDeviceObjects.TabIndex = 2;
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.grdOtherFeatures);
            this.tabPageOther.Location = new System.Drawing.Point(4, 22);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOther.Size = new System.Drawing.Size(1056, 454);
            this.tabPageOther.TabIndex = 3;
            this.tabPageOther.Text = "Other";
            this.tabPageOther.UseVisualStyleBackColor = true;
            // 
            // grdOtherFeatures
            // 
            this.grdOtherFeatures.AllowUserToAddRows = false;
            this.grdOtherFeatures.AllowUserToDeleteRows = false;
            this.grdOtherFeatures.AllowUserToOrderColumns = true;
            this.grdOtherFeatures.AllowUserToResizeRows = false;
            this.grdOtherFeatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdOtherFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOtherFeatures.Location = new System.Drawing.Point(3, 3);
            this.grdOtherFeatures.MultiSelect = false;
            this.grdOtherFeatures.Name = "grdOtherFeatures";
            this.grdOtherFeatures.ReadOnly = true;
            this.grdOtherFeatures.Size = new System.Drawing.Size(1050, 448);
            this.grdOtherFeatures.TabIndex = 3;
            // 
            // dlgAllDeviceFeatures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 531);
            this.Controls.Add(this.tabControl1);
            this.MinimizeBox = false;
            this.Name = "dlgAllDeviceFeatures";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "All Device Features";
            this.Load += new System.EventHandler(this.dlgAllDeviceFeatures_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceFunctions)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFunctions.ResumeLayout(false);
            this.tabPageValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceValues)).EndInit();
            this.tabPageObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceObjects)).EndInit();
            this.tabPageOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOtherFeatures)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView grdDeviceFunctions;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageFunctions;
        private System.Windows.Forms.TabPage tabPageValues;
        private System.Windows.Forms.DataGridView grdDeviceValues;
        private System.Windows.Forms.TabPage tabPageObjects;
        private System.Windows.Forms.DataGridView grdDeviceObjects;
        private System.Windows.Forms.TabPage tabPageOther;
        private System.Windows.Forms.DataGridView grdOtherFeatures;
    }
}
