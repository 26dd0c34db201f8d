namespace TORLATIX.App.ValvaRia.VX
{
    partial class WorkOrderWorkgroupSelectionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkOrderWorkgroupSelectionDialog));
            this.grpWorkGroups = new System.Windows.Forms.GroupBox();
            this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.treWorkgroups = new System.Windows.Forms.TreeView();
            this.btnOk = new TORLATIX.Core.UI.ButtonOK();
            this.grpWorkGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpWorkGroups
            // 
            this.grpWorkGroups.Controls.Add(this.btnCancel);
            this.grpWorkGroups.Controls.Add(this.treWorkgroups);
            this.grpWorkGroups.Controls.Add(this.btnOk);
            this.grpWorkGroups.Location = new System.Drawing.Point(21, 20);
            this.grpWorkGroups.Margin = new System.Windows.Forms.Padding(4);
            this.grpWorkGroups.Name = "grpWorkGroups";
            this.grpWorkGroups.Padding = new System.Windows.Forms.Padding(4);
            this.grpWorkGroups.Size = new System.Drawing.Size(431, 470);
            this.grpWorkGroups.TabIndex = 1;
            this.grpWorkGroups.TabStop = false;
            this.grpWorkGroups.Text = "Available workgroups";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(288, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(136, 44);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // treWorkgroups
            // 
            this.treWorkgroups.Location = new System.Drawing.Point(8, 20);
            this.treWorkgroups.Name = "treWorkgroups";
            this.treWorkgroups.Size = new System.Drawing.Size(416, 391);
            this.treWorkgroups.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(152, 418);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(136, 44);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // WorkOrderWorkgroupSelectionDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 503);
            this.Controls.Add(this.grpWorkGroups);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkOrderWorkgroupSelectionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Work Order - Workgroup Selection";
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.grpWorkGroups.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpWorkGroups;
        private System.Windows.Forms.TreeView treWorkgroups;
        private TORLATIX.Core.UI.ButtonCancel btnCancel;
        private TORLATIX.Core.UI.ButtonOK btnOk;
    }
}
