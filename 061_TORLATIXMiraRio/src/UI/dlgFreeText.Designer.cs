namespace TORLATIX.MiraRio.UI
{
    partial class dlgFreeText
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab3 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab4 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab5 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab6 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab7 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab8 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab9 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelTab10 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.chkStayOnTop = new System.Windows.Forms.CheckBox();
            this.mnuStripPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.assignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanelCommon = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRemoveAllFreeText = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.mnuStripPanel.SuspendLayout();
            this.flowLayoutPanelCommon.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 104);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(544, 224);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.flowLayoutPanelTab1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(536, 198);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "1";
            // 
            // flowLayoutPanelTab1
            // 
            this.flowLayoutPanelTab1.AllowDrop = true;
            this.flowLayoutPanelTab1.AutoScroll = true;
            this.flowLayoutPanelTab1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab1.Location = new System.Drawing.Point(113, 47);
            this.flowLayoutPanelTab1.Name = "flowLayoutPanelTab1";
            this.flowLayoutPanelTab1.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab1.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.flowLayoutPanelTab2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(536, 198);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "2";
            // 
            // flowLayoutPanelTab2
            // 
            this.flowLayoutPanelTab2.AllowDrop = true;
            this.flowLayoutPanelTab2.AutoScroll = true;
            this.flowLayoutPanelTab2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab2.Location = new System.Drawing.Point(113, 47);
            this.flowLayoutPanelTab2.Name = "flowLayoutPanelTab2";
            this.flowLayoutPanelTab2.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab2.TabIndex = 9;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.flowLayoutPanelTab3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(536, 198);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "3";
            // 
            // flowLayoutPanelTab3
            // 
            this.flowLayoutPanelTab3.AllowDrop = true;
            this.flowLayoutPanelTab3.AutoScroll = true;
            this.flowLayoutPanelTab3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab3.Location = new System.Drawing.Point(113, 47);
            this.flowLayoutPanelTab3.Name = "flowLayoutPanelTab3";
            this.flowLayoutPanelTab3.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab3.TabIndex = 10;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.flowLayoutPanelTab4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(536, 198);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "4";
            // 
            // flowLayoutPanelTab4
            // 
            this.flowLayoutPanelTab4.AllowDrop = true;
            this.flowLayoutPanelTab4.AutoScroll = true;
            this.flowLayoutPanelTab4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab4.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab4.Name = "flowLayoutPanelTab4";
            this.flowLayoutPanelTab4.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab4.TabIndex = 3;
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.flowLayoutPanelTab5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(536, 198);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "5";
            // 
            // flowLayoutPanelTab5
            // 
            this.flowLayoutPanelTab5.AllowDrop = true;
            this.flowLayoutPanelTab5.AutoScroll = true;
            this.flowLayoutPanelTab5.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab5.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab5.Name = "flowLayoutPanelTab5";
            this.flowLayoutPanelTab5.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab5.TabIndex = 3;
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage6.Controls.Add(this.flowLayoutPanelTab6);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(536, 198);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "6";
            // 
            // flowLayoutPanelTab6
            // 
            this.flowLayoutPanelTab6.AllowDrop = true;
            this.flowLayoutPanelTab6.AutoScroll = true;
            this.flowLayoutPanelTab6.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab6.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab6.Name = "flowLayoutPanelTab6";
            this.flowLayoutPanelTab6.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab6.TabIndex = 3;
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.flowLayoutPanelTab7);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(536, 198);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "7";
            // 
            // flowLayoutPanelTab7
            // 
            this.flowLayoutPanelTab7.AllowDrop = true;
            this.flowLayoutPanelTab7.AutoScroll = true;
            this.flowLayoutPanelTab7.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab7.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab7.Name = "flowLayoutPanelTab7";
            this.flowLayoutPanelTab7.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab7.TabIndex = 3;
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage8.Controls.Add(this.flowLayoutPanelTab8);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(536, 198);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "8";
            // 
            // flowLayoutPanelTab8
            // 
            this.flowLayoutPanelTab8.AllowDrop = true;
            this.flowLayoutPanelTab8.AutoScroll = true;
            this.flowLayoutPanelTab8.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab8.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab8.Name = "flowLayoutPanelTab8";
            this.flowLayoutPanelTab8.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab8.TabIndex = 3;
            // 
            // tabPage9
            // 
            this.tabPage9.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage9.Controls.Add(this.flowLayoutPanelTab9);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(536, 198);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "9";
            // 
            // flowLayoutPanelTab9
            // 
            this.flowLayoutPanelTab9.AllowDrop = true;
            this.flowLayoutPanelTab9.AutoScroll = true;
            this.flowLayoutPanelTab9.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab9.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab9.Name = "flowLayoutPanelTab9";
            this.flowLayoutPanelTab9.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab9.TabIndex = 3;
            // 
            // tabPage10
            // 
            this.tabPage10.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage10.Controls.Add(this.flowLayoutPanelTab10);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(536, 198);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "10";
            // 
            // flowLayoutPanelTab10
            // 
            this.flowLayoutPanelTab10.AllowDrop = true;
            this.flowLayoutPanelTab10.AutoScroll = true;
            this.flowLayoutPanelTab10.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelTab10.Location = new System.Drawing.Point(136, 51);
            this.flowLayoutPanelTab10.Name = "flowLayoutPanelTab10";
            this.flowLayoutPanelTab10.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelTab10.TabIndex = 3;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.chkStayOnTop);
            this.tabPage11.Location = new System.Drawing.Point(4, 22);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Size = new System.Drawing.Size(536, 198);
            this.tabPage11.TabIndex = 10;
            this.tabPage11.Text = "options";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // chkStayOnTop
            // 
            this.chkStayOnTop.AutoSize = true;
            this.chkStayOnTop.Location = new System.Drawing.Point(8, 8);
            this.chkStayOnTop.Name = "chkStayOnTop";
            this.chkStayOnTop.Size = new System.Drawing.Size(78, 17);
            this.chkStayOnTop.TabIndex = 0;
            this.chkStayOnTop.Text = "stay on top";
            this.chkStayOnTop.UseVisualStyleBackColor = true;
            this.chkStayOnTop.CheckedChanged += new System.EventHandler(this.chkStayOnTop_CheckedChanged);
            // 
            // mnuStripPanel
            // 
            this.mnuStripPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.assignToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.mnuStripPanel.Name = "contextMenuStrip1";
            this.mnuStripPanel.Size = new System.Drawing.Size(115, 48);
            // 
            // assignToolStripMenuItem
            // 
            this.assignToolStripMenuItem.Name = "assignToolStripMenuItem";
            this.assignToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.assignToolStripMenuItem.Text = "assign";
            this.assignToolStripMenuItem.Click += new System.EventHandler(this.assignToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.removeToolStripMenuItem.Text = "remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // flowLayoutPanelCommon
            // 
            this.flowLayoutPanelCommon.AllowDrop = true;
            this.flowLayoutPanelCommon.AutoScroll = true;
            this.flowLayoutPanelCommon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelCommon.Controls.Add(this.btnRemoveAllFreeText);
            this.flowLayoutPanelCommon.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelCommon.Location = new System.Drawing.Point(148, 14);
            this.flowLayoutPanelCommon.Name = "flowLayoutPanelCommon";
            this.flowLayoutPanelCommon.Size = new System.Drawing.Size(264, 96);
            this.flowLayoutPanelCommon.TabIndex = 2;
            // 
            // btnRemoveAllFreeText
            // 
            this.btnRemoveAllFreeText.Location = new System.Drawing.Point(3, 3);
            this.btnRemoveAllFreeText.Name = "btnRemoveAllFreeText";
            this.btnRemoveAllFreeText.Size = new System.Drawing.Size(61, 37);
            this.btnRemoveAllFreeText.TabIndex = 0;
            this.btnRemoveAllFreeText.Text = "remove all";
            this.btnRemoveAllFreeText.UseVisualStyleBackColor = true;
            this.btnRemoveAllFreeText.Click += new System.EventHandler(this.btnRemoveAllFreeText_Click);
            // 
            // dlgFreeText
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(544, 328);
            this.Controls.Add(this.flowLayoutPanelCommon);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "dlgFreeText";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "dlgFreeText";
            this.Activated += new System.EventHandler(this.dlgFreeText_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgFreeText_FormClosing);
            this.Load += new System.EventHandler(this.dlgFreeText_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage11.PerformLayout();
            this.mnuStripPanel.ResumeLayout(false);
            this.flowLayoutPanelCommon.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab2;
        private System.Windows.Forms.ContextMenuStrip mnuStripPanel;
        private System.Windows.Forms.ToolStripMenuItem assignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCommon;
        private System.Windows.Forms.Button btnRemoveAllFreeText;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab8;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab9;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTab10;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.CheckBox chkStayOnTop;
    }
}
