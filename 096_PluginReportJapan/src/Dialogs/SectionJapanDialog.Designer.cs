namespace PluginReportJapan.Dialogs
{
    partial class SectionJapanDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionJapanDialog));
            this.tbComment = new System.Windows.Forms.TextBox();
            this.gbComment = new System.Windows.Forms.GroupBox();
            this.gbCheckList = new System.Windows.Forms.GroupBox();
            this.clbCheckList = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new TORLATIX.Core.UI.ButtonOK();
            this.btnCancel = new TORLATIX.Core.UI.ButtonCancel();
            this.sectionJapanModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gbComment.SuspendLayout();
            this.gbCheckList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionJapanModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tbComment
            // 
            this.tbComment.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.sectionJapanModelBindingSource, "Comment", true));
            this.tbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbComment.Location = new System.Drawing.Point(3, 16);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(454, 153);
            this.tbComment.TabIndex = 0;
            this.tbComment.TextChanged += new System.EventHandler(this.tbComment_TextChanged);
            this.tbComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbComment_KeyPress);
            // 
            // gbComment
            // 
            this.gbComment.Controls.Add(this.tbComment);
            this.gbComment.Location = new System.Drawing.Point(12, 12);
            this.gbComment.Name = "gbComment";
            this.gbComment.Size = new System.Drawing.Size(460, 172);
            this.gbComment.TabIndex = 2;
            this.gbComment.TabStop = false;
            this.gbComment.Text = "Comment";
            // 
            // gbCheckList
            // 
            this.gbCheckList.Controls.Add(this.clbCheckList);
            this.gbCheckList.Location = new System.Drawing.Point(15, 190);
            this.gbCheckList.Name = "gbCheckList";
            this.gbCheckList.Size = new System.Drawing.Size(454, 159);
            this.gbCheckList.TabIndex = 3;
            this.gbCheckList.TabStop = false;
            this.gbCheckList.Text = "Check list";
            // 
            // clbCheckList
            // 
            this.clbCheckList.CheckOnClick = true;
            this.clbCheckList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbCheckList.FormattingEnabled = true;
            this.clbCheckList.Location = new System.Drawing.Point(3, 16);
            this.clbCheckList.Name = "clbCheckList";
            this.clbCheckList.Size = new System.Drawing.Size(448, 140);
            this.clbCheckList.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(18, 355);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 46);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "OK";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(372, 355);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 46);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // sectionJapanModelBindingSource
            // 
            this.sectionJapanModelBindingSource.DataSource = typeof(PluginReportJapan.Models.SectionJapanModel);
            // 
            // SectionJapanDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 411);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbCheckList);
            this.Controls.Add(this.gbComment);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SectionJapanDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set the comment and fill the list";
            this.gbComment.ResumeLayout(false);
            this.gbComment.PerformLayout();
            this.gbCheckList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sectionJapanModelBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.GroupBox gbComment;
        private System.Windows.Forms.GroupBox gbCheckList;
        private TORLATIX.Core.UI.ButtonOK btnSave;
        private System.Windows.Forms.CheckedListBox clbCheckList;
        private System.Windows.Forms.BindingSource sectionJapanModelBindingSource;
        private TORLATIX.Core.UI.ButtonCancel btnCancel;
    }
}
