namespace TORLATIX.ValvaRia.LightTemplateEditor
{
    partial class HiddenColumnsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiddenColumnsForm));
            buttonOK1 = new Core.UI.ButtonOK();
            buttonCancel1 = new Core.UI.ButtonCancel();
            hiddenColumnsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)hiddenColumnsGrid).BeginInit();
            SuspendLayout();
            // 
            // buttonOK1
            // 
            buttonOK1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK1.Image = (System.Drawing.Image)resources.GetObject("buttonOK1.Image");
            buttonOK1.Location = new System.Drawing.Point(47, 229);
            buttonOK1.Name = "buttonOK1";
            buttonOK1.Size = new System.Drawing.Size(100, 44);
            buttonOK1.TabIndex = 0;
            buttonOK1.Text = "OK";
            buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonOK1.UseVisualStyleBackColor = true;
            buttonOK1.Click += buttonOK1_Click;
            // 
            // buttonCancel1
            // 
            buttonCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel1.Image = (System.Drawing.Image)resources.GetObject("buttonCancel1.Image");
            buttonCancel1.Location = new System.Drawing.Point(161, 229);
            buttonCancel1.Name = "buttonCancel1";
            buttonCancel1.Size = new System.Drawing.Size(100, 44);
            buttonCancel1.TabIndex = 1;
            buttonCancel1.Text = "Cancel";
            buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonCancel1.UseVisualStyleBackColor = true;
            // 
            // hiddenColumnsGrid
            // 
            hiddenColumnsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            hiddenColumnsGrid.Location = new System.Drawing.Point(13, 13);
            hiddenColumnsGrid.Name = "hiddenColumnsGrid";
            hiddenColumnsGrid.Size = new System.Drawing.Size(248, 210);
            hiddenColumnsGrid.TabIndex = 2;
            // 
            // HiddenColumnsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(277, 285);
            Controls.Add(hiddenColumnsGrid);
            Controls.Add(buttonCancel1);
            Controls.Add(buttonOK1);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(400, 350);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(250, 300);
            Name = "HiddenColumnsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)hiddenColumnsGrid).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Core.UI.ButtonOK buttonOK1;
        private Core.UI.ButtonCancel buttonCancel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid hiddenColumnsGrid;
    }
}
