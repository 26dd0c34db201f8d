/*
 * Shows the current project's non-deleted workgroups as a flat tree, preselects the stored default
 * and, on OK, stores the selection as the new default. The tree is filled in Form_Shown; each node
 * is keyed by the workgroup's primary key as a string and tagged with the Guid itself.
 * GetSelectedWorkgroup reads that tag back when OK is clicked, and the button's OK DialogResult
 * then closes the dialog.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;


namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Allows user to select a workgroup for a Work Order job to run at.
    /// </summary>
    public partial class WorkOrderWorkgroupSelectionDialog : Form
    {
        #region Fields

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderWorkgroupSelectionDialog";

        private List<WORKGROUP> m_workgroups;
       
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the WorkOrderWorkgroupSelectionDialog class.
        /// </summary>
        public WorkOrderWorkgroupSelectionDialog()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                this.Initialize();
            }
        }

        #endregion Constructor

        #region Initialize

        private void Initialize()
        {
            this.InitializeLanguage();
        }

        private void InitializeLanguage()
        {
            this.Text = Translation.Txt(CLASS_NAME, "Caption", "Work Order - Workgroup Selection");
            this.grpWorkGroups.Text = Translation.Txt(CLASS_NAME, "grpWorkgroups_Title", "Available workgroups");
            this.btnOk.Text = Translation.Txt(CLASS_NAME, "ButtonTextOk", "OK");
            this.btnCancel.Text = Translation.Txt(CLASS_NAME, "ButtonTextCancel", "Cancel");
        }

        #endregion Initialize

        #region Events

        private void Form_Shown(object sender, EventArgs e)
        {
            this.UpdateTreeWorkgroups();

            // A missing setting becomes Guid.Empty through GetValueOrDefault, and the check below
            // rejects it along with keys that match no node.
            string id = WorkOrderSettingsHelper.LoadDefaultWorkgroupSetting("").GetValueOrDefault().ToString();
            // ContainsKey checks only top-level nodes, which is enough because every node is added
            // at the root; Find then returns the matching node.
            if (!string.IsNullOrWhiteSpace(id) && id != Guid.Empty.ToString() && this.treWorkgroups.Nodes.ContainsKey(id))
            {
                this.treWorkgroups.SelectedNode = this.treWorkgroups.Nodes.Find(id, searchAllChildren: true)[0];
            }
        }
        
        #endregion Events

        #region UpdateTreeWorkgroups

        private void UpdateTreeWorkgroups()
        {
            this.treWorkgroups.Nodes.Clear();
            // Rows with WG_Deleted set are excluded, and nodes appear in WG_Key order.
            m_workgroups = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP.Where(t => t.WG_Deleted == null).OrderBy(t => t.WG_Key).ToList();
            foreach (var workgroup in m_workgroups)
            {
                this.treWorkgroups.Nodes.Add(workgroup.WG_PK.ToString(), workgroup.WG_Key).Tag = workgroup.WG_PK;
            }
            this.treWorkgroups.Focus();
        }

        private Guid GetSelectedWorkgroup()
        {
            this.treWorkgroups.Focus();
            // With no node selected the result is Guid.Empty, and btnOk_Click saves that as the
            // default.
            if ((this.treWorkgroups.SelectedNode == null) || (this.treWorkgroups.SelectedNode.Tag == null))
            {
                return Guid.Empty;
            }
            return (Guid)this.treWorkgroups.SelectedNode.Tag;
        }

        #endregion UpdateTreeWorkgroups

        #region btnOk_Click

        private void btnOk_Click(object sender, EventArgs e)
        {
            WorkOrderSettingsHelper.SaveDefaultWorkgroupSetting(GetSelectedWorkgroup(), "");
        }

        #endregion btnOk_Click

    }
}
