using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI.TREEVIEW.Tree;
using TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls;

namespace TORLATIX.ServiceHost
{
    partial class ServiceHostBrowser
    {
        private ServiceHostPublisher m_publisher;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.ListBox listList;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        public System.Windows.Forms.Panel panelList;
        public Panel panelTree;
        public SimpleTree simpleTree;
        private TreeColumn colText;
        private NodeTextBox nodeText;
        private Panel panelButtons;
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
            this.panelList = new System.Windows.Forms.Panel();
            this.listList = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelTree = new System.Windows.Forms.Panel();
            this.simpleTree = new TORLATIX.Core.UI.TREEVIEW.Tree.SimpleTree();
            this.colText = new TORLATIX.Core.UI.TREEVIEW.Tree.TreeColumn();
            this.nodeText = new TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls.NodeTextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelList.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelList
            // 
            this.panelList.Controls.Add(this.listList);
            this.panelList.Location = new System.Drawing.Point(0, 0);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(355, 387);
            this.panelList.TabIndex = 0;
            this.panelList.Visible = false;
            // 
            // listList
            // 
            this.listList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listList.FormattingEnabled = true;
            this.listList.Location = new System.Drawing.Point(0, 0);
            this.listList.Name = "listList";
            this.listList.Size = new System.Drawing.Size(355, 387);
            this.listList.TabIndex = 1;
            this.listList.SelectedIndexChanged += new System.EventHandler(this.listList_SelectedIndexChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(23, 22);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(147, 54);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(23, 99);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(147, 58);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(23, 308);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(147, 58);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.simpleTree);
            this.panelTree.Location = new System.Drawing.Point(0, 0);
            this.panelTree.Name = "panelTree";
            this.panelTree.Size = new System.Drawing.Size(355, 387);
            this.panelTree.TabIndex = 2;
            this.panelTree.Visible = false;
            // 
            // simpleTree
            // 
            this.simpleTree.AllowDrop = true;
            this.simpleTree.BackColor = System.Drawing.SystemColors.Window;
            this.simpleTree.Columns.Add(this.colText);
            this.simpleTree.DefaultToolTipProvider = null;
            this.simpleTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleTree.DragDropMarkColor = System.Drawing.Color.Black;
            this.simpleTree.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleTree.FullRowSelect = true;
            this.simpleTree.Indent = 20;
            this.simpleTree.LineColor = System.Drawing.SystemColors.ControlDark;
            this.simpleTree.Location = new System.Drawing.Point(0, 0);
            this.simpleTree.Model = null;
            this.simpleTree.Name = "simpleTree";
            this.simpleTree.NodeControls.Add(this.nodeText);
            this.simpleTree.RowHeight = 25;
            this.simpleTree.SelectedNode = null;
            this.simpleTree.Size = new System.Drawing.Size(355, 387);
            this.simpleTree.TabIndex = 1;
            this.simpleTree.Text = "simpleTree1";
            this.simpleTree.SelectionChanged += new System.EventHandler(this.simpleTree_SelectionChanged);
            // 
            // colText
            // 
            this.colText.Header = "Item";
            this.colText.SortOrder = System.Windows.Forms.SortOrder.None;
            this.colText.TooltipText = null;
            this.colText.Width = 500;
            // 
            // nodeText
            // 
            this.nodeText.DataPropertyName = "Text";
            this.nodeText.IncrementalSearchEnabled = true;
            this.nodeText.LeftMargin = 3;
            this.nodeText.ParentColumn = this.colText;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonHelp);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(354, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(198, 387);
            this.panelButtons.TabIndex = 4;
            // 
            // ServiceHostBrowser
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(552, 387);
            this.Controls.Add(this.panelList);
            this.Controls.Add(this.panelTree);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceHostBrowser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ServiceHostBrowser";
            this.panelList.ResumeLayout(false);
            this.panelTree.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
