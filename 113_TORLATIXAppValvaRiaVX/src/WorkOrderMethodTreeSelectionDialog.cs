/*
 * A dialog lets the user pick a method or method group from a copy of the tree that the active MDI
 * child's work-order planning panel holds. When shown, it clones that tree and flattens its nodes,
 * to six levels deep, into a list of text and node pairs that type-ahead searches by prefix. A
 * selection enables OK only when the node yields a non-empty key, and the caller then reads
 * SelectedPk and SelectedPKIsGroup. The expand-all choice is loaded from the program configuration
 * and saved back on each change.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderMethodTreeSelectionDialog : Form
    {
        /// <summary>
        /// Set only when a selection yields a non-empty key, so it keeps an earlier value after a
        /// rejected node; OK is disabled in that case.
        /// </summary>
        public Guid SelectedPk;
        public bool SelectedPKIsGroup;

        public WorkOrderMethodTreeSelectionDialog()
        {
            this.InitializeComponent();

            // Clearing the texts leaves both buttons showing only their images.
            this.buttonCancel1.Text = "";
            this.buttonOK1.Text = "";

            this.grpCatalogMethods.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_GrpCatalogMethods", "Method catalog");
            this.expandAllCheckBox.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_expandAllCheckBox", "Expand all");

            this.treMain.Override.ActiveNodeAppearance.ForeColor = System.Drawing.Color.Red;

            // The stored value comes back as an array whose first element is cast to bool; null or
            // empty keeps the box unchecked. Setting Checked here already fires CheckedChanged,
            // which acts on the still empty tree and writes the value back.
            var checkBoxCheckedState = TORLATIXCommon.Application.Configuration.Get(PROGRAMCONFIG_METHOD_TREE, "expandAllCheckBox", null, true, true, false, false);
            if (checkBoxCheckedState != null && checkBoxCheckedState.Length != 0)
                this.expandAllCheckBox.Checked = (bool)checkBoxCheckedState[0];
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            PanelForWorkOrderPlanning panel = null;

            // Only these three MDI child types supply a panel; for any other child the tree stays
            // empty and OK can never be enabled.
            if (Super.TheMainForm.ActiveMdiChild is SectionForm sectionForm)
            { 
                panel = sectionForm.CurrentWorkOrderPlanningPanel;
            }
            else if (Super.TheMainForm.ActiveMdiChild is LSForm lsForm)
            {
                panel = lsForm.CurrentWorkOrderPlanningPanel;
            }
            else if (Super.TheMainForm.ActiveMdiChild is NodeForm nodeForm)
            { panel = nodeForm.CurrentWorkOrderPlanningPanel; 
            }

            
            
            if (panel != null)
            {
                panel.CloneTree(this.treMain);
                // Nodes are added in pre-order, parent before children, so KeyPress finds a
                // matching parent before its descendants; nodes below the sixth level are not in
                // the list and cannot be reached by typing.
                foreach (UltraTreeNode l1Node in this.treMain.Nodes)
                {
                    this.m_treeNodes.Add(new KeyValuePair<string, UltraTreeNode>(l1Node.Text, l1Node));
                    foreach (UltraTreeNode l2Node in l1Node.Nodes)
                    {
                        this.m_treeNodes.Add(new KeyValuePair<string, UltraTreeNode>(l2Node.Text, l2Node));
                        foreach (UltraTreeNode l3Node in l2Node.Nodes)
                        {
                            this.m_treeNodes.Add(new KeyValuePair<string, UltraTreeNode>(l3Node.Text, l3Node));
                            foreach (UltraTreeNode l4Node in l3Node.Nodes)
                            {
                                this.m_treeNodes.Add(new KeyValuePair<string, UltraTreeNode>(l4Node.Text, l4Node));
                                foreach (UltraTreeNode l5Node in l4Node.Nodes)
                                {
                                    this.m_treeNodes.Add(new KeyValuePair<string, UltraTreeNode>(l5Node.Text, l5Node));
                                    foreach (UltraTreeNode l6Node in l5Node.Nodes)
                                    {
                                        this.m_treeNodes.Add(new KeyValuePair<string, UltraTreeNode>(l6Node.Text, l6Node)); }
                                }
                            }
                        }
                    }
                }
            }

            // Repeated here because the expansion run from the constructor happened before the
            // tree was cloned.
            if (this.expandAllCheckBox.Checked)
                this.treMain.ExpandAll();
        }

        private void treMain_AfterSelect(object sender, SelectEventArgs e)
        {
            // Disabled first so that any node rejected below leaves OK off.
            this.buttonOK1.Enabled = false;
            var selectedNode = this.treMain.ActiveNode;
            if (selectedNode != null)
            {
                Guid selectedGuid = Guid.Empty;
                var selectedIsGroup = false;
                if (selectedNode.DataKey is System.Data.DataRow dataRow)
                {
                    selectedGuid = dataRow.Field<Guid>("SM_PK");
                }
                else if (selectedNode.DataKey is PanelForWorkOrderPlanning.RehabMETHODGROUP rehabMethodGroup)
                {
                    // A group is accepted only as a leaf that holds methods: no child groups and
                    // three methods is accepted, while a group with child groups, or with no
                    // methods, is rejected.
                    if (rehabMethodGroup.Children.Count == 0 && rehabMethodGroup.Methods.Count > 0)
                    {
                        selectedIsGroup = true;
                        selectedGuid = rehabMethodGroup.Pk;
                    }
                }
                if (selectedGuid != Guid.Empty)
                {
                    this.SelectedPk = selectedGuid;
                    this.SelectedPKIsGroup = selectedIsGroup;
                    this.buttonOK1.Enabled = true;
                }
            }
        }

        private void expandAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.expandAllCheckBox.Checked)
                this.treMain.ExpandAll();
            else
                this.treMain.CollapseAll();

            // Each toggle is persisted, so the next dialog opens in the same state.
            TORLATIXCommon.Application.Configuration.Set(PROGRAMCONFIG_METHOD_TREE, "expandAllCheckBox", TORLATIX.Core.ConfigControl.ValueTypeRemoteConfigurableSaveLocal, this.expandAllCheckBox.Checked);
        }

        private void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters accumulate into a prefix; backspace removes the last one, and a
            // prefix that matches no node text is dropped so the next key starts a new search.
            if (e.KeyChar == '\b')
            {
                if (this.m_textEntered.Length > 0)
                    this.m_textEntered = this.m_textEntered.Substring(0, this.m_textEntered.Length - 1);
            }
            else
                this.m_textEntered += e.KeyChar.ToString();
            // Cleared before the search so that a prefix with no match leaves nothing selected.
            this.treMain.ActiveNode = null;
            this.treMain.PerformAction(UltraTreeAction.ClearSelection, false, false);
            foreach ( KeyValuePair<string, UltraTreeNode> pair in this.m_treeNodes)
            {
                // The first node in list order whose text starts with the buffer wins. If the
                // buffer is empty, for example after a backspace on an empty buffer, every text
                // matches and the first top-level node is chosen.
                if (pair.Key.StartsWith(this.m_textEntered))
                {
                    // Every ancestor is expanded so the matched node is visible in the tree.
                    for(var node = pair.Value.Parent; node != null; node = node.Parent)
                    {
                        node.Expanded = true;
                    }
                    if (pair.Value.Parent != null)
                        pair.Value.Parent.Expanded = true;
                    this.treMain.ActiveNode = pair.Value;
                    this.treMain.PerformAction(UltraTreeAction.FirstActive, false, false);
                    // Handled marks the key as consumed and also signals below that a match was
                    // found.
                    e.Handled = true;
                    break;
                }
            }
            // With no match the buffer resets: after typing "Px" with nothing starting with it,
            // the next key "L" searches for "L" alone.
            if (!e.Handled)
                this.m_textEntered = "";
            // Focus returns to the tree, and because KeyPreview is on, the form still receives the
            // next key first.
            this.treMain.Focus();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlContent;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;
        private Infragistics.Win.Misc.UltraGroupBox grpCatalogMethods;
        private Infragistics.Win.UltraWinTree.UltraTree treMain;
        private System.Windows.Forms.CheckBox expandAllCheckBox;

        /// <summary>
        /// Type-ahead buffer that grows with each typed character.
        /// </summary>
        private string m_textEntered = "";

        /// <summary>
        /// Filled once in Form_Shown and searched in order by Form_KeyPress.
        /// </summary>
        private List<KeyValuePair<string, UltraTreeNode>> m_treeNodes = new List<KeyValuePair<string, UltraTreeNode>>();

        private const string PROGRAMCONFIG_METHOD_TREE = "WorkOrderMethodTree";
        /// <summary>
        /// Hides an inherited constant; dialog texts are looked up under this name rather than the
        /// dialog's own.
        /// </summary>
        private new const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPlanning";
    }
}
