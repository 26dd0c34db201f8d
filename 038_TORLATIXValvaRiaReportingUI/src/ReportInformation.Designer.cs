namespace TORLATIX.ValvaRia.Reporting.UI
{
    partial class ReportInformation
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridInformation = new System.Windows.Forms.DataGridView();
            btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dataGridInformation).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridInformation
            // 
            dataGridInformation.AllowUserToAddRows = false;
            dataGridInformation.AllowUserToDeleteRows = false;
            dataGridInformation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridInformation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridInformation.Location = new System.Drawing.Point(0, 0);
            dataGridInformation.Name = "dataGridInformation";
            dataGridInformation.ReadOnly = true;
            dataGridInformation.Size = new System.Drawing.Size(589, 434);
            dataGridInformation.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Image = Properties.Resources.icon_ok;
            btnOK.Location = new System.Drawing.Point(241, 444);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 36);
            btnOK.TabIndex = 2;
            btnOK.UseVisualStyleBackColor = true;
            // 
            // ReportInformation
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(589, 488);
            Controls.Add(btnOK);
            Controls.Add(dataGridInformation);
            Name = "ReportInformation";
            Text = "ReportInformation";
            Load += new System.EventHandler(ReportInformation_Load);
            ((System.ComponentModel.ISupportInitialize)dataGridInformation).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridInformation;
        private System.Windows.Forms.Button btnOK;
    }
}
