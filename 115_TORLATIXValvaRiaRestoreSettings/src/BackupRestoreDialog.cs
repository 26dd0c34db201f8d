/*
 * Lets the user pick backup groups from a checkbox tree and reports the names of the checked ones
 * when OK is pressed. BackupGroup holds relative item names and optional child groups.
 * AddToTreeView turns the groups into nodes recursively, tagging each node with its group and
 * pre-checking it from IsRestoreActiveByDefault. On OK, every node is walked depth-first through
 * Descendants, and CheckedItems collects the names of the checked nodes. MergeChecked exposes the
 * merge checkbox, which a user check on a "Project Participants" node enables or disables.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.RestoreSettings
{
    public class BackupGroup
    {
        public string Name;
        public string TranslatedName;

        public List<string> Items = new List<string>();
        public List<BackupGroup> Descendants;

        public BackupGroup()
        {
            
        }

        public BackupGroup(string name, string translatedName)
        {
            Name = name;
            TranslatedName = translatedName;
        }

        public bool IsRestoreActiveByDefault { get; set; }

        public virtual IEnumerable<string> ItemsToBackup(string dataRoot)
        {
            // Joins each relative item to dataRoot; for example, "a.txt" under "C:\d" gives
            // "C:\d\a.txt". The result is lazy, so later changes to Items show up in it.
            return Items.Select(item => System.IO.Path.Combine(dataRoot, item));
        }

        public virtual IEnumerable<string> ItemsToRestore(Ionic.Zip.ZipFile zip)
        {
            // Ignores the zip and returns the relative item names unchanged.
            return Items;
        }
    }

    public partial class BackupRestoreDialog : TORLATIX.Core.UI.DialogBase
    {
        public List<string> CheckedItems { get; set; }

        public bool MergeChecked => checkBoxMerge.Checked;
                
        public BackupRestoreDialog()
        {
            InitializeComponent();
            cmdHelp.Visible = false;
            cmdDelete.Visible = false;
            cmdOpenFile.Visible = false;
            cmdSave.Visible = false;
        }

        void MainTreeViewOnAfterCheck(object sender, TreeViewEventArgs e)
        {
            // Unknown means the check was set from code, such as the defaults in AddToTreeView, so
            // only user checks reach the merge logic.
            if(e.Action == TreeViewAction.Unknown)
                return;
            
            if (GetNodeName(e.Node).Contains("Project Participants"))
                checkBoxMerge.Enabled = e.Node.Checked;
        }
        
        string GetNodeName(TreeNode node)
        {
            // Prefers the untranslated group name to the displayed text, and falls back to the
            // text for nodes without a BackupGroup tag.
            return (node.Tag as BackupGroup)?.Name ?? node.Text;
        }

        public void AddToTreeView(IEnumerable<BackupGroup> toBackup, TreeNodeCollection parentNode = null)
        {
            if (parentNode == null)
                parentNode = mainTreeView.Nodes;

            foreach (var bgrp in toBackup)
            {
                var node = parentNode.Add(bgrp.TranslatedName);
                node.Tag = bgrp;
                // This assignment raises AfterCheck with an Unknown action, so it leaves the merge
                // checkbox untouched.
                node.Checked = bgrp.IsRestoreActiveByDefault;
                
                if (bgrp.Descendants != null)
                {
                    AddToTreeView(bgrp.Descendants, node.Nodes);
                    node.Expand();
                }
            }
        }

        void cmdOk_Click(object sender, System.EventArgs e)
        {
            // A checked child is included even under an unchecked parent, since checks never
            // propagate between nodes here.
            CheckedItems =
                mainTreeView.Nodes.Descendants().Where(n => n.Checked).Select(n => GetNodeName(n)).ToList();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
    }


    public static class BackupRestoreExtensions
    {
        internal static IEnumerable<TreeNode> Descendants(this TreeNodeCollection c)
        {
            // Pre-order: each parent is yielded before its children.
            foreach (var node in c.OfType<TreeNode>())
            {
                yield return node;
                foreach (var n in Descendants(node.Nodes))
                    yield return n;
            }
        }
    }

    partial class BackupRestoreDialog
    {
        private CheckBox checkBoxMerge;
        private TreeView mainTreeView;

        void InitializeComponent()
        {
            this.mainTreeView = new System.Windows.Forms.TreeView();
            checkBoxMerge = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(519, 4);
            this.cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(315, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(417, 4);
            this.cmdOk.Click += new System.EventHandler(cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.checkBoxMerge);
            this.panelBottom.Location = new System.Drawing.Point(0, 533);
            this.panelBottom.Size = new System.Drawing.Size(623, 50);
            this.panelBottom.Controls.SetChildIndex(this.lblDsc, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(checkBoxMerge, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.mainTreeView);
            this.panelContent.Size = new System.Drawing.Size(623, 533);
            // 
            // mainTreeView
            // 
            this.mainTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTreeView.CheckBoxes = true;
            this.mainTreeView.Location = new System.Drawing.Point(0, 0);
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.Size = new System.Drawing.Size(623, 497);
            this.mainTreeView.TabIndex = 0;
            this.mainTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(MainTreeViewOnAfterCheck);
            checkBoxMerge.AutoSize = true;
            checkBoxMerge.Location = new System.Drawing.Point(4, 21);
            checkBoxMerge.Name = "checkBoxMerge";
            checkBoxMerge.Size = new System.Drawing.Size(113, 17);
            checkBoxMerge.TabIndex = 6;
            checkBoxMerge.Text = "Merge participants";
            checkBoxMerge.UseVisualStyleBackColor = true;
            //
            // BackupRestoreDialog
            //
            this.ClientSize = new System.Drawing.Size(623, 583);
            this.Name = "BackupRestoreDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
