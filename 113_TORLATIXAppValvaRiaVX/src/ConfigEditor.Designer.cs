namespace TORLATIX.App.ValvaRia.VX
{
    partial class ConfigEditor
    {
        private System.ComponentModel.IContainer components = null;

        private TORLATIX.Core.UI.BasePropertyPage basePropertyPage;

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
            this.basePropertyPage = new TORLATIX.Core.UI.BasePropertyPage();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(1002, 64);
            this.topPanel.Title = "Program Configuration";
            // 
            // midPanel
            // 
            this.midPanel.Size = new System.Drawing.Size(1002, 513);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 577);
            this.bottomPanel.Size = new System.Drawing.Size(1002, 64);
            // 
            // basePropertyPage
            // 
            this.basePropertyPage.AdvancedList_SelectedIndexChanged = null;
            this.basePropertyPage.DataSource = null;
            this.basePropertyPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePropertyPage.Location = new System.Drawing.Point(0, 64);
            this.basePropertyPage.Name = "basePropertyPage";
            this.basePropertyPage.Size = new System.Drawing.Size(1002, 513);
            this.basePropertyPage.TabIndex = 4;
            this.basePropertyPage.SectionNodeSelected += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_SectionNodeSelected);
            this.basePropertyPage.KeyNodeSelected += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_KeyNodeSelected);
            this.basePropertyPage.EditNodeSelected += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_EditNodeSelected);
            this.basePropertyPage.NodeError += new System.EventHandler<TORLATIX.Core.UI.BasePropertyEventArgs>(this.basePropertyPage_NodeError);
            // 
            // ConfigEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelText = "Close";
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKText = "Apply";
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(1002, 641);
            this.Controls.Add(this.basePropertyPage);
            this.MidPanelVisible = true;
            this.Name = "ConfigEditor";
            this.Text = "";
            this.TopPanelVisible = true;
            this.TopTitle = "Program Configuration";
            this.Load += new System.EventHandler(this.ConfigDialog_Load);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.midPanel, 0);
            this.Controls.SetChildIndex(this.basePropertyPage, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
