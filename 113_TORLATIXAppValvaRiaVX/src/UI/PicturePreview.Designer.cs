namespace TORLATIX.App.ValvaRia.VX.UI
{
    partial class PicturePreview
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicturePreview));
			this.previewGroupBox = new System.Windows.Forms.GroupBox();
			this.actionPanel = new System.Windows.Forms.Panel();
			this.btnSave = new TORLATIX.Core.UI.ButtonOK();
			this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
			this.previewContainerPanel = new System.Windows.Forms.Panel();
			this.currentPhotoPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.previewGroupBox.SuspendLayout();
			this.actionPanel.SuspendLayout();
			this.previewContainerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// previewGroupBox
			// 
			this.previewGroupBox.Controls.Add(this.currentPhotoPictureBox);
			this.previewGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewGroupBox.Location = new System.Drawing.Point(6, 6);
			this.previewGroupBox.Name = "previewGroupBox";
			this.previewGroupBox.Size = new System.Drawing.Size(572, 300);
			this.previewGroupBox.TabIndex = 0;
			this.previewGroupBox.TabStop = false;
			this.previewGroupBox.Text = "Preview";
			// 
			// actionPanel
			// 
			this.actionPanel.Controls.Add(this.btnCancel);
			this.actionPanel.Controls.Add(this.btnSave);
			this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.actionPanel.Location = new System.Drawing.Point(0, 312);
			this.actionPanel.Name = "actionPanel";
			this.actionPanel.Padding = new System.Windows.Forms.Padding(3);
			this.actionPanel.Size = new System.Drawing.Size(584, 49);
			this.actionPanel.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(491, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(90, 43);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Save";
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSave.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.Location = new System.Drawing.Point(401, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 43);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// previewContainerPanel
			// 
			this.previewContainerPanel.Controls.Add(this.previewGroupBox);
			this.previewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewContainerPanel.Location = new System.Drawing.Point(0, 0);
			this.previewContainerPanel.Name = "previewContainerPanel";
			this.previewContainerPanel.Padding = new System.Windows.Forms.Padding(6);
			this.previewContainerPanel.Size = new System.Drawing.Size(584, 312);
			this.previewContainerPanel.TabIndex = 2;
			// 
			// currentPhotoPictureBox
			// 
			this.currentPhotoPictureBox.AutoSize = true;
			this.currentPhotoPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
			this.currentPhotoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currentPhotoPictureBox.Location = new System.Drawing.Point(3, 16);
			this.currentPhotoPictureBox.Name = "currentPhotoPictureBox";
			this.currentPhotoPictureBox.Size = new System.Drawing.Size(566, 281);
			this.currentPhotoPictureBox.TabIndex = 0;
			// 
			// PicturePreview
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 361);
			this.Controls.Add(this.previewContainerPanel);
			this.Controls.Add(this.actionPanel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "PicturePreview";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PicturePreview";
			this.previewGroupBox.ResumeLayout(false);
			this.previewGroupBox.PerformLayout();
			this.actionPanel.ResumeLayout(false);
			this.previewContainerPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private string m_filePath;

		private System.Windows.Forms.GroupBox previewGroupBox;
		private System.Windows.Forms.Panel actionPanel;
		private TORLATIX.Core.UI.ButtonCancel btnCancel;
		private TORLATIX.Core.UI.ButtonOK btnSave;
		private System.Windows.Forms.Panel previewContainerPanel;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox currentPhotoPictureBox;
	}
}
