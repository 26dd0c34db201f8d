/*
 * Lets the user pick a rehabilitation method catalog, shows its method groups and single methods
 * as a tree, and creates work order positions (JOBPOS) for the current job, variant and
 * inspection. Selecting a catalog runs ActivateCatalog, which loads the catalog into m_catalogDS,
 * maps work process keys to ids and calls BuildTree; each tree node carries either a
 * RehabMETHODGROUP or a SINGLEMETHOD DataRow as DataKey. Dragging a node hands over a method row
 * and, for a whole group, stores the group's methods in m_currentSequence, which New reads to
 * create extra positions through CreateFromSingleMethod. New and CreateFromSingleMethod read the
 * project, job, variant and inspection fields, so SetWCProjectAndGrid, SetJobAndJobVariant or
 * SetCurrentJobOrJobVariant, and SetCurrentInspection must run first. Groups at level -99 can be
 * created, renamed, filled by drop and deleted here, and each such change writes the catalog file
 * back through SaveRehabCatalog.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.WebIntegration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForWorkOrderPlanning : UserControl
    {
        /// <summary>
        /// Scope passed to every Translation.Txt and Translation.Msg call in this control, so each
        /// text key is looked up under this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPlanning";
        /// <summary>
        /// Configuration section under which the expand-all check box state is stored with the key
        /// "expandAllCheckBox"; Initialize reads it and expandAllCheckBox_CheckedChanged writes it.
        /// </summary>
        private const string PROGRAMCONFIG_METHOD_TREE = "WorkOrderMethodTree_Planning";

        /// <summary>
        /// Null when no catalog is selected; otherwise the header object that the combo box holds
        /// as its selected item.
        /// </summary>
        public LOGIC.RehabCatalog.RehabCatalogHeader CatalogHeader => cboRehabCatalog?.SelectedItem as LOGIC.RehabCatalog.RehabCatalogHeader;
        /// <summary>
        /// Called with the selected header at the end of cboRehabCatalog_SelectedIndexChanged,
        /// after the catalog has been activated and recorded on the job, so a listener sees the
        /// rebuilt tree.
        /// </summary>
        public Action<LOGIC.RehabCatalog.RehabCatalogHeader> CatalogHeaderChanged { get; set; } = null;

        /// <summary>
        /// Filled by SetWCProjectAndGrid from the catalog provider; RefreshRehabCatalogs looks
        /// catalogs up in it by File or by CustomType.
        /// </summary>
        private List<LOGIC.RehabCatalog.RehabCatalogHeader> m_lstRehabCatalogHeaders = new List<LOGIC.RehabCatalog.RehabCatalogHeader>();
        /// <summary>
        /// Currency of the active catalog, added after the price in each method node text: a value
        /// longer than one character gets a leading space ("12.50 EUR"), a single character follows
        /// the price directly ("12.50€") and an empty value adds nothing.
        /// </summary>
        private string m_catalogCurrency = "";
        /// <summary>
        /// Methods of the group last dragged as a whole; treMain_MouseMove resets it to null when a
        /// single method or an empty group is dragged, and New creates one extra position for each
        /// other row in it.
        /// </summary>
        private List<DataRow> m_currentSequence = null;
        /// <summary>
        /// Ids of the objects selected in the active form, collected on each mass planning click
        /// and passed to the mass planning dialog.
        /// </summary>
        private IEnumerable<Guid> m_currentActiveMainObjectIds;
        /// <summary>
        /// Every method group of the active catalog, keyed by MG_PK; BuildTree rebuilds it from the
        /// data set and contextMenuNewGroup_Click adds new groups to it.
        /// </summary>
        private Dictionary<Guid, RehabMETHODGROUP> m_methodGroups;

        /// <summary>
        /// In-memory tree node for one METHODGROUP row: Children and Parent come from MGMGX link
        /// rows, Methods from SINGLEMETHOD rows linked by direct foreign key or by MGSMX rows.
        /// </summary>
        public class RehabMETHODGROUP
        {
            /// <summary>
            /// Null for groups no MGMGX row places under another group; BuildTree shows only those
            /// as roots.
            /// </summary>
            public RehabMETHODGROUP Parent;
            public Guid Pk;
            /// <summary>
            /// Source row, kept so child groups can read MG_Type and MG_Position while the tree is
            /// built.
            /// </summary>
            public DataRow Row;
            public int SortOrder;
            /// <summary>
            /// Node text of the group; OnTreMainAfterLabelEdit replaces it when the user renames an
            /// editable group.
            /// </summary>
            public string Key;
            public bool Editable;
            public bool IsAdditionalItem;
            public List<RehabMETHODGROUP> Children;
            /// <summary>
            /// SINGLEMETHOD rows of this group; the rows are the data set's own rows, so the same
            /// row can sit in several groups.
            /// </summary>
            public List<DataRow> Methods;
            /// <summary>
            /// MG_PK and MG_SortOrder are read as non-nullable values, so a row with DBNull in
            /// either throws when the group is built.
            /// </summary>
            public RehabMETHODGROUP(DataRow row)
            {
                Row = row;
                Pk = row.Field<Guid>("MG_PK");
                SortOrder = row.Field<int>("MG_SortOrder");
                Key = row.Field<string>("MG_Key");
                Children = new List<RehabMETHODGROUP>();
                Methods = new List<DataRow>();
                // MG_Level -98 marks an additional item and -99 an editable group, the level
                // contextMenuNewGroup_Click gives new groups; a null level sets neither flag.
                IsAdditionalItem = row.Field<int?>("MG_Level") == -98;
                Editable = row.Field<int?>("MG_Level") == -99;
            }
        }

        public PanelForWorkOrderPlanning()
        {
            Initialize();
        }

        /// <summary>
        /// InitializeComponent must run first because every later step uses the controls it
        /// creates; the rest runs only outside design mode.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // The data entry table starts hidden with no method title, and the lower pane is
                // collapsed so the tree takes the full height.
                panelDataEntry.Visible = false;
                grpCurrentMethod.Text = "-";
                splitContainer1.Panel2Collapsed = true;

                // Shows the main form's current job text; WorkOrderCurrentJob_PropertyChanged
                // keeps it current afterwards.
                lblCurrentWorkOrderJobAndVariant.Text = Super.TheMainForm.WorkOrderCurrentJob.Text;

                // Only the first stored value is used, cast to bool; setting Checked raises
                // expandAllCheckBox_CheckedChanged only when the stored value differs from the
                // checked default set in InitializeComponent.
                object[] configValues = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get(PROGRAMCONFIG_METHOD_TREE, "expandAllCheckBox", null, true, true);
                if (configValues != null && configValues.Length > 0)
                {
                    expandAllCheckBox.Checked = (bool)configValues[0];
                }

                // These handlers come in addition to those wired in InitializeComponent; all three
                // steps need the controls created above.
                InitializeEventHandlers();
                InitializeLanguage();
                InitializeUserRights();
            }
        }

        /// <summary>
        /// Users with a level below 9 do not get the Manage basics button.
        /// </summary>
        void InitializeUserRights()
        {
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserLevel < 9)
            {
                cmdManageBasics.Visible = false;
            }
        }

        /// <summary>
        /// Handlers that InitializeComponent does not wire; every position entry field shares
        /// txtPos_ValueChanged, which tells them apart by control name.
        /// </summary>
        void InitializeEventHandlers()
        {
            cmdMassPlanning.Click += new EventHandler(cmdMassPlanning_Click);

            treMain.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(treMain_AfterActivate);
            treMain.MouseMove += new MouseEventHandler(treMain_MouseMove);

            txtPosAmount.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosClockFrom.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosClockTo.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosDistanceFrom.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosDistanceTo.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosPrize.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosTotalPrize.ValueChanged += new EventHandler(txtPos_ValueChanged);
            txtPosUnit.TextChanged += new EventHandler(txtPos_ValueChanged);
            txtPosRemarks.TextChanged += new EventHandler(txtPos_ValueChanged);

            // Dispose removes this subscription; without that the main form's job object would
            // keep this control reachable through the handler.
            Super.TheMainForm.WorkOrderCurrentJob.PropertyChanged += WorkOrderCurrentJob_PropertyChanged;
        }

        /// <summary>
        /// Only a change of the Text property updates the header label; other property changes are
        /// ignored.
        /// </summary>
        private void WorkOrderCurrentJob_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Super.TheMainForm.WorkOrderCurrentJob.Text))
            {
                lblCurrentWorkOrderJobAndVariant.Text = Super.TheMainForm.WorkOrderCurrentJob.Text;
            }
        }

        /// <summary>
        /// Replaces the texts set in InitializeComponent with translated ones; each call passes the
        /// class scope, a key and an English text.
        /// </summary>
        void InitializeLanguage()
        {
            cmdMassPlanning.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdMassPlanning", "Massplanning");
            cmdManageBasics.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_CmdManageBasics", "Settings");
            grpCatalogMethods.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_GrpCatalogMethods", "Method catalog");
            lblPosAmount.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_lblPosAmount", "Amount of units:");
            lblPosClockFrom.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosClockFrom", "Clock from:");
            lblPosClockTo.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosClockTo", "Clock to:");
            lblPosDistanceFrom.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosDistanceFrom", "Distance from:");
            lblPosDistanceTo.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosDistanceTo", "Distance to:");
            lblPosPrize.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosPrize", "Prize per unit:");
            lblPosTotalPrize.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosTotalPrize", "Total prize:");
            lblPosUnit.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosUnit", "Unit:");
            lblPosRemarks.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblPosRemarks", "Remarks:");
            editToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblEdit", "Edit Catalog...");
            contextMenuExpandAll.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_contextMenuExpandCollapseAll", "Expand all");
            contextMenuNewGroup.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_contextMenuNewGroup", "New method group");
            expandAllCheckBox.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_expandAllCheckBox", "Expand all");
        }

        /// <summary>
        /// Starts a drag only while the left button is held, from the node under the mouse; groups
        /// with child groups and nodes without a DataKey never start a drag.
        /// </summary>
        void treMain_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = treMain.GetNodeFromPoint(e.X, e.Y);

                if (node?.DataKey != null)
                {
                    // Exact type check: a single method node drags its own row, and the sequence
                    // is cleared so New creates one position only.
                    if (node.DataKey.GetType() == typeof(DataRow))
                    {
                        m_currentSequence = null;
                        treMain.DoDragDrop(node.DataKey, DragDropEffects.Link);
                    }
                    else if ((node.DataKey as RehabMETHODGROUP).Children.Count == 0 && (node.DataKey as RehabMETHODGROUP).Methods.Count > 0)
                    {
                        // A leaf group with methods drags one representative row and keeps the
                        // whole group as sequence. The first non-WL row with a default length
                        // above 0 wins, then any non-WL row, then the first row: for [A WL, B PL
                        // default 0, C PL default 5] C is dragged, for [A WL, B PL default 0] it
                        // is B, and for [A WL] it is A.
                        m_currentSequence = (node.DataKey as RehabMETHODGROUP).Methods;
                        DataRow item = m_currentSequence.Where(t => t.Field<string>("SM_LengthType") != "WL" && (t.Field<decimal?>("SM_DefaultLength")?? 0)>0).FirstOrDefault(); //Item mit Defaultmenge
                        if (item == null) item = m_currentSequence.Where(t => t.Field<string>("SM_LengthType") != "WL").FirstOrDefault(); //Item mit Schadenslänge bzw. Anzahl Laterale
                        if (item == null) item = m_currentSequence[0]; //irgendein Item ist am wichtigsten

                        // The dragged row is created first by New; the other rows of
                        // m_currentSequence follow as extra positions.
                        treMain.DoDragDrop(item, DragDropEffects.Link);
                    }
                    else if ((node.DataKey as RehabMETHODGROUP).Children.Count == 0)
                    {
                        // A leaf group without methods drags the group object itself, not a
                        // DataRow; DoDragDrop returns when the drag ends, so the title is set
                        // after the drop and Refresh repaints it at once.
                        m_currentSequence = null;
                        treMain.DoDragDrop(node.DataKey, DragDropEffects.Link);
                        grpCurrentMethod.Text = ((RehabMETHODGROUP)node.DataKey).Key;
                        grpCurrentMethod.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Expanding opens only nodes that have children; the new state is stored under
        /// PROGRAMCONFIG_METHOD_TREE so Initialize restores it next time.
        /// </summary>
        void expandAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (expandAllCheckBox.Checked)
            {
                treMain.ExpandAll(Infragistics.Win.UltraWinTree.ExpandAllType.OnlyNodesWithChildren);
            }
            else
            {
                treMain.CollapseAll();
            }
            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Set(PROGRAMCONFIG_METHOD_TREE, "expandAllCheckBox", ConfigControl.CheckBox_Default, new object[] { expandAllCheckBox.Checked });
        }

        /// <summary>
        /// Shows a wait cursor and disables the button while the selected object ids are read from
        /// the active form, then restores both before the dialog opens.
        /// </summary>
        void cmdMassPlanning_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            cmdMassPlanning.Enabled = false;
            Refresh();

            // Section form gives "SEC", lateral form "LAT", node form "NOD"; with any other active
            // form the ids from an earlier click stay in m_currentActiveMainObjectIds.
            string mainObjectType = "SEC";

            if (m_activeForm is SectionForm secForm)
            {
                m_currentActiveMainObjectIds = secForm.CurrentMainObjectIds();
            }
            else if (m_activeForm is LSForm latForm)
            {
                mainObjectType = "LAT";
                m_currentActiveMainObjectIds = latForm.CurrentMainObjectIds();
            }
            else if (m_activeForm is NodeForm nodeForm)
            {
                mainObjectType = "NOD";
                m_currentActiveMainObjectIds = nodeForm.CurrentMainObjectIds();
            }

            Cursor.Current = Cursors.Default;
            cmdMassPlanning.Enabled = true;
            cmdMassPlanning.Focus();
            Refresh();

            // With no selected objects nothing is planned and no dialog opens.
            if (m_currentActiveMainObjectIds == null || m_currentActiveMainObjectIds.Count() == 0) return;
            // The dialog gets the project, the catalog data set, the object ids and type and all
            // method groups; only an OK result reloads the positions panel.
            using (WorkOrderMassplanningDialog dlg = new WorkOrderMassplanningDialog(m_WCProject, m_catalogDS, m_currentActiveMainObjectIds, mainObjectType, m_methodGroups.Values.ToList()))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    PanelWorkOrderPositions.RefreshData();
                }
            }
        }

        /// <summary>
        /// Skipped while SetWCProjectAndGrid refills the combo box. The order matters: the catalog
        /// is loaded and the tree built first, then the choice is recorded on the job, then
        /// listeners are told.
        /// </summary>
        void cboRehabCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isInitializingCboRehabCatalog) return;
            ActivateCatalog(cboRehabCatalog.SelectedItem as LOGIC.RehabCatalog.RehabCatalogHeader);
            SaveCatalog(cboRehabCatalog.SelectedItem as LOGIC.RehabCatalog.RehabCatalogHeader);
            CatalogHeaderChanged?.Invoke(cboRehabCatalog.SelectedItem as LOGIC.RehabCatalog.RehabCatalogHeader);
        }

        /// <summary>
        /// Activating an editable group puts its label into edit mode at once; the new text is
        /// taken over in OnTreMainAfterLabelEdit.
        /// </summary>
        void treMain_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            if ((e.TreeNode.DataKey as RehabMETHODGROUP)?.Editable == true)
            {
                e.TreeNode.BeginEdit();
            }
        }

        /// <summary>
        /// Does nothing while m_isPosInitialize is set or no position is being edited. The switch
        /// keys on the control Name values from InitializeComponent, so each name must match its
        /// case label.
        /// </summary>
        void txtPos_ValueChanged(object sender, EventArgs e)
        {
            if (!m_isPosInitialize && m_currentEditJobPos != null)
            {
                bool recalcQuantity = false;

                switch (((Control)sender).Name)
                {
                    case "txtPosAmount":
                        // The total follows as amount times price, e.g. 12.5 × 40 = 500; setting
                        // txtPosTotalPrize raises this handler again, which stores POS_Total1.
                        // Values outside a field's 0 to 1,000,000 range throw when assigned.
                        m_currentEditJobPos.POS_Quantity1 = txtPosAmount.Value;
                        txtPosTotalPrize.Value = txtPosAmount.Value * txtPosPrize.Value;
                        break;
                    case "txtPosClockFrom":
                        // Clock fields allow whole values from 0 to 12; the cast drops nothing
                        // since they have no decimal places.
                        m_currentEditJobPos.POS_ClockPos1 = (int)txtPosClockFrom.Value;
                        break;
                    case "txtPosClockTo":
                        m_currentEditJobPos.POS_ClockPos2 = (int)txtPosClockTo.Value;
                        break;
                    case "txtPosDistanceFrom":
                        // Start distance is stored and the length taken as end minus start, e.g.
                        // from 3.5 to 10 gives 6.5.
                        m_currentEditJobPos.POS_Distance = txtPosDistanceFrom.Value;
                        m_currentEditJobPos.POS_Length = txtPosDistanceTo.Value - txtPosDistanceFrom.Value;
                        recalcQuantity = true;
                        break;
                    case "txtPosDistanceTo":
                        // Only the length changes for the end distance; the start stays as stored.
                        m_currentEditJobPos.POS_Length = txtPosDistanceTo.Value - txtPosDistanceFrom.Value;
                        recalcQuantity = true;
                        break;
                    case "txtPosPrize":
                        m_currentEditJobPos.POS_Price1 = txtPosPrize.Value;
                        txtPosTotalPrize.Value = txtPosAmount.Value * txtPosPrize.Value;
                        break;
                    case "txtPosTotalPrize":
                        m_currentEditJobPos.POS_Total1 = txtPosTotalPrize.Value;
                        break;
                    case "txtPosUnit":
                        // A new unit can change the quantity for the same length, so it triggers
                        // the recalculation too.
                        m_currentEditJobPos.POS_Unit = txtPosUnit.Text;
                        recalcQuantity = true;
                        break;
                    case "txtPosRemarks":
                        m_currentEditJobPos.POS_Text2 = txtPosRemarks.Text;
                        break;
                }

                // Runs only for a length above 0 (a null length fails the test); setting
                // txtPosAmount raises this handler for the amount field, which stores the quantity
                // and recomputes the total before the quantity is stored again below.
                if (recalcQuantity && m_currentEditJobPos.POS_Length > 0)
                {
                    decimal quantity = WOMMethods.GetQuantity(m_currentEditJobPos.POS_Length.Value, m_currentEditJobPos.POS_Unit);
                    txtPosAmount.Value = quantity;
                    m_currentEditJobPos.POS_Quantity1 = quantity;
                }

                // Every single field change is saved at once, so the database always holds what
                // the fields show.
                m_WCProject.UserDatabase.Entity.SaveChanges(false);

                // Both views are refreshed for this one position only: the positions panel row
                // and, when open, the job overview dialog.
                if (PanelWorkOrderPositions != null)
                {
                    PanelWorkOrderPositions.RefreshData(m_currentEditJobPos.POS_PK, false);
                }
                if (WorkOrderJobOverviewDialog.Current != null)
                {
                    WorkOrderJobOverviewDialog.Current.RefreshJobPosition(m_currentEditJobPos.POS_PK);
                }
            }
        }

        /// <summary>
        /// Runs only after the catalog editor returned OK and only for a job that already has T02
        /// positions. It adds a T02 position for each level 2 or -98 group whose MG_Position is not
        /// yet an item number of one, and a T09 position for each single method whose SM_Position
        /// is not yet an item number of one. Both sets are saved once at the end.
        /// </summary>
        void CheckAndUpdateWithRehabCatalogAdditionalItems()
        {
            // Null when no job is set.
            var jobPk = m_currentJob?.JOB_PK;
            if (TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Any(t => t.POS_Type == "T02" && t.POS_Job_FK == jobPk && t.POS_Deleted == null))
            {
                // Loaded into a list so positions added below join the checks and the numbering
                // within this same run.
                List<TORLATIX.ValvaRia.Data.EF.JOBPOS> parentPositions = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_Type == "T02" && t.POS_Job_FK == jobPk && t.POS_Deleted == null).ToList();

                foreach (DataRow row in m_catalogDS.Tables["METHODGROUP"].Rows)
                {
                    string itemNo = null;

                    // Equals matches only a boxed Int32 value of 2 or -98 in MG_Level.
                    if (row["MG_Level"].Equals(2) || row["MG_Level"].Equals(-98)) // "According to Agreement" items
                    {
                        itemNo = row.Field<string>("MG_Position");
                        if (!parentPositions.Any(t => t.POS_ItemNo == itemNo))
                        {
                            TORLATIX.ValvaRia.Data.EF.JOBPOS newPosition = TORLATIX.ValvaRia.WCProject.CurrentProject.ObjectCreator.New<TORLATIX.ValvaRia.Data.EF.JOBPOS>(true);
                            newPosition.POS_Job_FK = m_currentJob.JOB_PK;
                            newPosition.POS_JobVariant_FK = m_currentJobVariant.JV_PK;
                            newPosition.POS_Type = "T02";
                            newPosition.POS_Level = 2;
                            // Position is the highest numeric existing position plus 1, padded to
                            // five digits: "00007" gives "00008". The new position joins the list,
                            // so a second missing item in the same run gets "00009".
                            newPosition.POS_Position = (parentPositions.Where(t => !string.IsNullOrEmpty(t.POS_Position)).Max(t => int.Parse(t.POS_Position)) + 1).ToString("00000");
                            newPosition.POS_ItemNo = itemNo;
                            newPosition.POS_Text1 = row.Field<string>("MG_Key");
                            newPosition.POS_Text2 = row.Field<string>("MG_Text1");
                            // Sort order likewise continues one above the current highest.
                            newPosition.POS_SortOrder = parentPositions.Max(t => t.POS_SortOrder) + 1;

                            parentPositions.Add(newPosition);
                            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.AddObject(newPosition);
                        }
                    }
                }

                // Existing T09 positions in sort order; numbering and sort order continue from
                // their maxima, or 0 when there are none.
                List<TORLATIX.ValvaRia.Data.EF.JOBPOS> skippedPositions = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_Type == "T09" && t.POS_Job_FK == jobPk && t.POS_Deleted == null).OrderBy(t => t.POS_SortOrder ?? 0).ToList();
                // With maxima 4 and 10, the first new position gets number 5 and sort order 11,
                // the next 6 and 12.
                int posNumber = skippedPositions.Max(t => t.POS_Number) ?? 0;
                int posSortOrder = skippedPositions.Max(t => t.POS_SortOrder) ?? 0;
                // Methods are taken in SM_SortOrder order, so the new positions are numbered in
                // catalog order.
                foreach (DataRow row in m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().OrderBy(t => t.Field<int?>("SM_SortOrder")))
                {
                    string itemNo = row.Field<string>("SM_Position");
                    if (!skippedPositions.Any(t => t.POS_ItemNo == itemNo))
                    {
                        TORLATIX.ValvaRia.Data.EF.JOBPOS newPosition = TORLATIX.ValvaRia.WCProject.CurrentProject.ObjectCreator.New<TORLATIX.ValvaRia.Data.EF.JOBPOS>(true);
                        newPosition.POS_Job_FK = m_currentJob.JOB_PK;
                        newPosition.POS_JobVariant_FK = m_currentJobVariant.JV_PK;
                        newPosition.POS_Type = "T09";
                        newPosition.POS_Level = 3;
                        // DefaultIfEmpty(0) lets the first T09 position get "00001" when none has
                        // a position yet.
                        newPosition.POS_Position = (skippedPositions.Where(t => !string.IsNullOrEmpty(t.POS_Position)).Select(t => int.Parse(t.POS_Position)).DefaultIfEmpty(0).Max() + 1).ToString("00000");
                        newPosition.POS_ItemNo = itemNo;
                        newPosition.POS_Text1 = row.Field<string>("SM_Key");
                        newPosition.POS_Text2 = row.Field<string>("SM_Text2");
                        newPosition.POS_Number = ++posNumber;
                        newPosition.POS_SortOrder = ++posSortOrder;
                        // Quantity, unit and price come straight from the catalog method.
                        newPosition.POS_Quantity1 = row.Field<decimal?>("SM_Quantity1");
                        newPosition.POS_Unit = row.Field<string>("SM_Unit");
                        newPosition.POS_Price1 = row.Field<decimal?>("SM_Price1");

                        skippedPositions.Add(newPosition);
                        TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.AddObject(newPosition);
                    }
                }
                // One save covers both the T02 and the T09 positions added above.
                TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
            }
        }

        /// <summary>
        /// Loads the catalog, adds the two working columns, syncs additional items after an edit,
        /// rewrites work process keys to ids, then builds the tree; mass planning is enabled only
        /// after a catalog has been activated.
        /// </summary>
        void ActivateCatalog(LOGIC.RehabCatalog.RehabCatalogHeader catHeader)
        {
            // Each call loads a new data set, so rewrites from an earlier activation do not carry
            // over.
            m_catalogDS = LOGIC.RehabCatalog.RehabCatalogProvider.LoadCatalog(catHeader);
            // The methods as read stay their original values: the work process keys and item
            // numbers rewritten below are for this project and job only, and SaveRehabCatalog
            // writes the methods back as read.
            m_catalogDS.Tables["SINGLEMETHOD"].AcceptChanges();

            // Falls noch nicht vorhanden, Spalten hinzufügen

            if (!m_catalogDS.Tables["SINGLEMETHOD"].Columns.Contains("SM_WorkGroup"))
                m_catalogDS.Tables["SINGLEMETHOD"].Columns.Add("SM_WorkGroup", typeof(string)).AllowDBNull = true;
            // SM_WorkGroup and SM_ItemNo hold values filled below and in BuildTree; they are added
            // only when the catalog file lacks them.
            if (!m_catalogDS.Tables["SINGLEMETHOD"].Columns.Contains("SM_ItemNo"))
                m_catalogDS.Tables["SINGLEMETHOD"].Columns.Add("SM_ItemNo", typeof(string)).AllowDBNull = true;

            // Set only while editToolStripMenuItem_Click reactivates the catalog after the editor
            // returned OK.
            if (_isRehabCatalogModified)
            {
                CheckAndUpdateWithRehabCatalogAdditionalItems();
            }

            // Needs at least one REHABILITATION row; a DBNull currency becomes an empty string.
            m_catalogCurrency = Convert.ToString(m_catalogDS.Tables["REHABILITATION"].Rows[0]["REHA_DefaultCurrency"]);

            // Maps each non-deleted work process key to its PK; keys must be unique among those
            // rows or ToDictionary throws.
            var workproc = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKPROC
                                 .Where(t => t.WP_Deleted == null)
                                 .ToDictionary(t => t.WP_Key, t => t.WP_PK);
            // Work group links of those work processes, read once into memory for the loop below.
            var wgwpx = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WGWPX
                                 .Where(t => t.WWX_Deleted == null && t.WWX_WorkProc_REF != null && workproc.Values.Contains((Guid)t.WWX_WorkProc_REF))
                                 .ToList();
            // Only methods with a work process key are visited; the list is taken before any field
            // is rewritten.
            foreach (DataRow row in m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t["SM_WorkProc"] != DBNull.Value).ToList())
            {
                // A key with no matching work process is left as it is.
                if (workproc.ContainsKey(row.Field<string>("SM_WorkProc")))
                {
                    string key = row.Field<string>("SM_WorkProc");
                    // SM_WorkProc now holds the work process PK as a string instead of its key,
                    // and the link lookup below parses it back.
                    row.SetField("SM_WorkProc", workproc[key].ToString());

                    // The first link for that work process gives the method its work group;
                    // without a link SM_WorkGroup stays empty.
                    WGWPX wgwpRef = wgwpx.Where(t => t.WWX_WorkProc_REF == Guid.Parse(row.Field<string>("SM_WorkProc"))).FirstOrDefault();
                    if (wgwpRef != null)
                    {
                        row.SetField("SM_WorkGroup", wgwpRef.WWX_WorkGroup_REF.ToString());
                    }
                }
            }

            BuildTree();

            // The saved expand-all choice applies to each freshly built tree.
            if (expandAllCheckBox.Checked)
            {
                treMain.ExpandAll();
            }
            // Mass planning starts disabled and is enabled once a catalog is active.
            cmdMassPlanning.Enabled = true;
        }

        /// <summary>
        /// Rebuilds m_methodGroups and all tree nodes from m_catalogDS: groups first, then the
        /// links between them, then the methods of each group, then the nodes from the roots down.
        /// </summary>
        void BuildTree()
        {
            if (m_methodGroups != null)
            {
                m_methodGroups.Clear();
            }

            // Old nodes go before the new ones are added, so no node of the previous catalog
            // remains.
            treMain.Nodes.Clear();
            treMain.Refresh();
            treMain.DataSource = null;
            treMain.Refresh();

            // Tree default is italic; child groups and methods override it to non-italic, so only
            // root group nodes stay italic, which CloneTree copies.
            treMain.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;

            // Erstellen der Rehab-Metohodgruppen
            //------------------------------------

            if (m_methodGroups != null)
            {
                m_methodGroups.Clear();
                m_methodGroups = null;
            }

            // One entry per METHODGROUP row; a PK occurring twice throws in Add.
            m_methodGroups = new Dictionary<Guid, RehabMETHODGROUP>();
            foreach (DataRow row in m_catalogDS.Tables["METHODGROUP"].Rows)
            {
                RehabMETHODGROUP rehabGrp = new RehabMETHODGROUP(row);
                m_methodGroups.Add(rehabGrp.Pk, rehabGrp);
            }

            // Each MGMGX row with both ends set links a parent and a child group; a PK missing
            // from the dictionary throws. A child linked under two parents is in both Children
            // lists, with Parent set by the last link.
            foreach (DataRow row in m_catalogDS.Tables["MGMGX"].Rows)
            {
                if (row["MMX_Parent_FK"] != DBNull.Value && row["MMX_Child_FK"] != DBNull.Value)
                {
                    m_methodGroups[row.Field<Guid>("MMX_Parent_FK")].Children.Add(m_methodGroups[row.Field<Guid>("MMX_Child_FK")]);
                    m_methodGroups[row.Field<Guid>("MMX_Child_FK")].Parent = m_methodGroups[row.Field<Guid>("MMX_Parent_FK")];
                }
            }

            // Singlemethods zu den Methodgroups zuordnen
            //--------------------------------------------
            DataTable singleMethods = m_catalogDS.Tables["SINGLEMETHOD"];
            // Extra links that put a method into a group besides its own SM_MethodGroup_FK.
            DataTable singleMSX = m_catalogDS.Tables["MGSMX"];
            // Item number to position number for every non-deleted position that has both, with
            // one entry per item number.
            Dictionary<string, int?> posItemNo = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_Number != null && t.POS_Deleted == null && t.POS_ItemNo != null).DistinctBy(t => t.POS_ItemNo).ToDictionary(t => t.POS_ItemNo, t => t.POS_Number);

            // For each group, method PKs come both from the direct foreign key and from MGSMX
            // links.
            foreach (RehabMETHODGROUP rehabGrp in m_methodGroups.Values)
            {
                List<Guid> lstSingleMethodPks = new List<Guid>();

                // The filter compares the foreign key with the group PK written as a quoted
                // string.
                DataRow[] sms = singleMethods.Select("SM_MethodGroup_FK = '" + rehabGrp.Pk.ToString() + "'");
                if (sms != null) lstSingleMethodPks.AddRange(sms.Select(t => t.Field<Guid>("SM_PK")));

                DataRow[] msxs = singleMSX.Select("MSX_MethodGroup_FK = '" + rehabGrp.Pk.ToString() + "'");
                if (msxs != null) lstSingleMethodPks.AddRange(msxs.Select(t => t.Field<Guid>("MSX_SingleMethod_FK")));

                if (lstSingleMethodPks.Count > 0)
                {
                    // Filtering the table by PK lists a method linked both ways only once.
                    List<DataRow> lstSingleMethods = singleMethods.AsEnumerable().Where(item => lstSingleMethodPks.Contains(item.Field<Guid>("SM_PK"))).ToList();

                    // Only methods with a position are checked, in position order.
                    foreach (DataRow row in lstSingleMethods.Where(t => !(t["SM_Position"] == DBNull.Value)).OrderBy(r => r["SM_Position"]))
                    {
                        // E.g. SM_Position "01.02.0030" with an existing position numbered 7 for
                        // that item number becomes SM_ItemNo "01.02.0030" and SM_Position "7". A
                        // row shared by several groups is rewritten at the first group; later
                        // groups look up the new value.
                        if (posItemNo.ContainsKey(row.Field<string>("SM_Position"))) // Schnittstellenpositionsnummer nach Angabe, Position in ItemNo schreiben und Position durch 'Position from Order'
                        {
                            row.SetField("SM_ItemNo", row.Field<string>("SM_Position"));
                            row.SetField("SM_Position", Convert.ToString(posItemNo[row.Field<string>("SM_Position")]));
                        }
                    }

                    // Methods without a position are attached too; only the rewrite above skips
                    // them.
                    rehabGrp.Methods.AddRange(lstSingleMethods);
                }
            }

            // Only parentless groups become roots, in SortOrder order; their descendants are added
            // recursively.
            foreach (RehabMETHODGROUP rehabGrp in m_methodGroups.Values.Where(t => t.Parent == null).OrderBy(t => t.SortOrder))
            {
                BuildTree_AddRootMethodGroup(rehabGrp);
            }
        }

        /// <summary>
        /// Root node key is Guid.Empty and the group PK joined by "/", since a root has no parent
        /// group; child keys use the parent group PK in the same place.
        /// </summary>
        void BuildTree_AddRootMethodGroup(RehabMETHODGROUP rootMethodGroup)
        {
            string key = Guid.Empty.ToString() + "/" + rootMethodGroup.Pk.ToString();
            string text = rootMethodGroup.Key;

            Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(key, text);
            rootNode.DataKey = rootMethodGroup;
            // Editable roots get the red group icon, all others the blue one.
            rootNode.LeftImages.Add(global::ValvaRia.SharedResources.Resources.ImageMethods16x16(rootMethodGroup.Editable ? "MGRed" : "MGBlue"));
            treMain.Nodes.Add(rootNode);

            AddChildTreeNode(rootNode, rootMethodGroup);
        }

        /// <summary>
        /// Adds the group's methods first, then its child groups in SortOrder order, each followed
        /// by its own subtree; under one parent node methods always come before subgroups.
        /// </summary>
        void AddChildTreeNode(Infragistics.Win.UltraWinTree.UltraTreeNode parent, RehabMETHODGROUP rehabGrp)
        {
            // Alle einzelnen Methoden des Children-Knotens hinzufügen

            if (rehabGrp.Methods.Count > 0)
            {
                // Methods are sorted numerically only when every position parses as a decimal, so
                // "10" follows "9". Otherwise they are sorted as text, methods without a position
                // first.
                bool useNumOrder = !rehabGrp.Methods.Any(t => !decimal.TryParse(t.Field<string>("SM_Position"), out _));

                // Each sort key is boxed; within one call all keys share one type, decimal or
                // string, so the default comparer can compare them.
                foreach (DataRow item in rehabGrp.Methods.OrderBy(r => useNumOrder ? decimal.Parse(r.Field<string>("SM_Position")) : (object)r.Field<string>("SM_Position")))
                {
                    AddChildTreeNode_SingleMethod(parent, rehabGrp, item);
                }
            }

            // Alle weiteren Gruppen des Children Knotens hinzufügen

            foreach (RehabMETHODGROUP group in rehabGrp.Children.OrderBy(t => t.SortOrder))
            {
                // A "SG" type group without child groups but with methods is highlighted like a
                // method; MG_Type must not be null for a child group.
                bool isFakeNode = group.Row.Field<string>("MG_Type").StartsWith("SG") && group.Children.Count == 0 && group.Methods.Count > 0;

                // Key joins the parent and child group PKs, so the same group under two parents
                // gets two distinct keys.
                string key = rehabGrp.Pk.ToString() + "/" + group.Pk.ToString();
                string text = group.Key;
                if (group.Row["MG_Position"] != DBNull.Value)
                {
                    // E.g. MG_Position "X.1" and key "Inliner" give the text "X.1 Inliner".
                    text = group.Row.Field<string>("MG_Position") + " " + text; // Abschnittsnummer (X.1, X.10 usw.)
                }
                Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode(key, text);
                node.DataKey = group;
                // Such groups, and groups with neither children nor methods, show red when
                // selected or hot-tracked, like method nodes.
                if (isFakeNode || (group.Children.Count == 0 && group.Methods.Count == 0))
                {
                    node.Override.SelectedNodeAppearance.ForeColor = System.Drawing.Color.Red;
                    node.Override.HotTrackingNodeAppearance.ForeColor = System.Drawing.Color.Red;
                }
                // Child groups are not italic, unlike the tree default that roots keep.
                node.Override.NodeAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.False;
                node.LeftImages.Add(global::ValvaRia.SharedResources.Resources.ImageMethods16x16("MGBlue"));
                parent.Nodes.Add(node);

                AddChildTreeNode(node, group);
            }
        }

        /// <summary>
        /// Node text is position, item number in brackets, key, then unit and price: "7",
        /// "01.02.0030", "Inliner", "m", 12.50 and "EUR" give "7 (01.02.0030) Inliner (m / 12.50
        /// EUR)". Without an item number it reads "7 Inliner (m / 12.50 EUR)".
        /// </summary>
        void AddChildTreeNode_SingleMethod(Infragistics.Win.UltraWinTree.UltraTreeNode parent, RehabMETHODGROUP rehabGrp, DataRow item)
        {
            string key = rehabGrp.Pk.ToString() + "/" + item.Field<Guid>("SM_PK").ToString();
            string text = item.Field<string>("SM_Key");

            string itemNo = $"({item["SM_ItemNo"]})";
            // A missing item number formats as "()", which is dropped so no empty brackets show.
            if (itemNo == "()") itemNo = "";
            itemNo = $"{item["SM_Position"]} {itemNo}".Trim();
            if (!string.IsNullOrEmpty(itemNo)) text = itemNo + " " + text;

            text = string.Format("{0} ({1} / {2}{3})", text, item["SM_Unit"], item["SM_Price1"], m_catalogCurrency.Length > 1 ? " " + m_catalogCurrency : m_catalogCurrency);

            Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode(key, text);
            node.DataKey = item;
            node.Override.NodeAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.False;
            node.Override.SelectedNodeAppearance.ForeColor = System.Drawing.Color.Red;
            node.Override.HotTrackingNodeAppearance.ForeColor = System.Drawing.Color.Red;
            node.LeftImages.Add(global::ValvaRia.SharedResources.Resources.ImageMethods16x16("SM"));

            // Exists checks only this parent's nodes; when the key is already there the node is
            // not added and a progress message names the method.
            if (parent.Nodes.Exists(key)) // this problem can occur, if somebody creates new "groups" in the editor, but rehab catalogs for the GAEB module does not provide the PKs (and the object is not added correctly)
            {
                ProgressNotification.ProgressSimple(this, -1, Translation.Msg(CLASS_NAME, "AddChildTreeNode", "Possible duplicate item in rehabilitation catalog found, referring method \"{0}\" (Key: {1}). Check catalog.", text, key));
                return;
            }
            parent.Nodes.Add(node);
        }

        /// <summary>
        /// True once a catalog has been activated.
        /// </summary>
        public bool IsRehabCatalogLoaded()
        {
            return m_catalogDS != null;
        }

        /// <summary>
        /// First method with that SM_Position; after BuildTree this may be a rewritten position
        /// number rather than the catalog value.
        /// </summary>
        public DataRow FindMethodFromPosition(string pos)
        {
            if (m_catalogDS == null) return null;
            DataRow modelRow = m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t.Field<string>("SM_Position") == pos).FirstOrDefault();
            return modelRow;
        }

        /// <summary>
        /// Returns null when no catalog is active or no method has that PK.
        /// </summary>
        public DataRow FindMethodFromSingleMethodPK(Guid pk)
        {
            if (m_catalogDS == null) return null;
            DataRow modelRow = m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t.Field<Guid>("SM_PK") == pk).FirstOrDefault();
            return modelRow;
        }

        /// <summary>
        /// Copies text, DataKey, italic style and first left image of every node into the target
        /// tree; the DataKey objects are shared with this tree, not copied, and node keys are not
        /// carried over.
        /// </summary>
        public void CloneTree(Infragistics.Win.UltraWinTree.UltraTree targetControl)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode orignialNode in treMain.Nodes)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode clonedNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                clonedNode.Text = orignialNode.Text;
                clonedNode.DataKey = orignialNode.DataKey;
                // Any style other than explicit non-italic counts as italic, which matches root
                // nodes inheriting the tree default.
                if (orignialNode.Override.NodeAppearance.FontData.Italic != Infragistics.Win.DefaultableBoolean.False)
                {
                    clonedNode.Override.NodeAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True; // if the original is not explicitly non-italic -> italic fontstyle for the node
                }
                if (orignialNode.HasLeftImages)
                {
                    clonedNode.LeftImages.Add(orignialNode.LeftImages[0]);
                }
                CloneTreeChildren(clonedNode, orignialNode);
                targetControl.Nodes.Add(clonedNode);
            }
        }

        /// <summary>
        /// Same copy as CloneTree, applied recursively to every level below a root.
        /// </summary>
        void CloneTreeChildren(Infragistics.Win.UltraWinTree.UltraTreeNode parent, Infragistics.Win.UltraWinTree.UltraTreeNode original)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode orignialNode in original.Nodes)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode clonedNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                clonedNode.Text = orignialNode.Text;
                clonedNode.DataKey = orignialNode.DataKey;
                if (orignialNode.Override.NodeAppearance.FontData.Italic != Infragistics.Win.DefaultableBoolean.False)
                {
                    clonedNode.Override.NodeAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True; // if the original is not explicitly non-italic -> italic fontstyle for the node
                }
                if (orignialNode.HasLeftImages)
                {
                    clonedNode.LeftImages.Add(orignialNode.LeftImages[0]);
                }
                parent.Nodes.Add(clonedNode);
                CloneTreeChildren(clonedNode, orignialNode);
            }
        }

        /// <summary>
        /// Runs each time the combo box gets focus. It remembers the selected catalog's file, or
        /// else the catalog whose CustomType matches the job's JOB_DefGAEBStandard ignoring case,
        /// reloads the list through SetWCProjectAndGrid and then selects the remembered file again.
        /// </summary>
        public void RefreshRehabCatalogs()
        {
            string selFile = "";

            if (cboRehabCatalog.SelectedItem != null)
            {
                var cat = (LOGIC.RehabCatalog.RehabCatalogHeader)cboRehabCatalog.SelectedItem;
                selFile = cat.File;
            }
            else if (Super.TheMainForm.WorkOrderCurrentJob.Tag is JOBVAR jobVar)
            {
                // set according catalog from variant if nothing has been selected before

                var catFile = jobVar.JOB.JOB_DefGAEBStandard;
                if (!string.IsNullOrEmpty(catFile))
                {
                    // Comparison ignores case, so "abc" matches "ABC"; headers without CustomType
                    // are skipped.
                    var cat = m_lstRehabCatalogHeaders.Where(t => t.CustomType != null && t.CustomType.ToUpperInvariant() == catFile.ToUpperInvariant()).FirstOrDefault();
                    if (cat != null) selFile = cat.File;
                }
            }

            // Refills the combo box and may select and activate the variant's catalog.
            SetWCProjectAndGrid(m_WCProject, m_activeForm);

            if (selFile != "")
            {
                LOGIC.RehabCatalog.RehabCatalogHeader item1 = m_lstRehabCatalogHeaders.Where(t => t.File == selFile).FirstOrDefault();
                // Setting a different item raises SelectedIndexChanged, which activates and
                // records that catalog; selecting the item already selected raises nothing.
                if (item1 != null) cboRehabCatalog.SelectedItem = item1;
            }
        }

        /// <summary>
        /// Project used for saves and mass planning; set by SetWCProjectAndGrid and cleared in
        /// Dispose.
        /// </summary>
        TORLATIX.ValvaRia.WCProject m_WCProject;
        /// <summary>
        /// Form whose selection mass planning reads; only SectionForm, LSForm and NodeForm give
        /// ids.
        /// </summary>
        FormBase m_activeForm;

        /// <summary>
        /// Stores project and form, then, when a job variant is current, refills the combo box with
        /// all catalog headers and preselects the variant's catalog. The initializing flag stops
        /// the selection from activating anything, so the handler is called once explicitly
        /// afterwards.
        /// </summary>
        public void SetWCProjectAndGrid(TORLATIX.ValvaRia.WCProject wcProject, FormBase form)
        {
            m_WCProject = wcProject;
            m_activeForm = form;

            // Without a current job variant the combo box keeps its old items.
            if (Super.TheMainForm.WorkOrderCurrentJob.Tag == null)
            {
                return;
            }

            // The main form's job Tag must hold a JOBVAR here; another type throws on the cast.
            var jobVar = (JOBVAR)Super.TheMainForm.WorkOrderCurrentJob.Tag;

            var rehabCatalogProvider = new LOGIC.RehabCatalog.RehabCatalogProvider(TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectPath);
            var catalog = rehabCatalogProvider.GetCatalogForVariant(jobVar);
            m_lstRehabCatalogHeaders = rehabCatalogProvider.GetCatalogHeaders();

            m_isInitializingCboRehabCatalog = true;
            // DataSource is cleared first because Items cannot be changed while a data source is
            // bound.
            cboRehabCatalog.DataSource = null;
            cboRehabCatalog.Items.Clear();
            cboRehabCatalog.ValueMember = nameof(LOGIC.RehabCatalog.RehabCatalogHeader.Pk);
            cboRehabCatalog.DisplayMember = nameof(LOGIC.RehabCatalog.RehabCatalogHeader.Name);
            cboRehabCatalog.Items.AddRange(m_lstRehabCatalogHeaders.ToArray());

            if (catalog != null)
            {
                cboRehabCatalog.SelectedItem = catalog;
            }
            else
            {
                // No catalog for the variant leaves the combo box empty and nothing is activated.
                cboRehabCatalog.SelectedIndex = -1;
            }

            cboRehabCatalog.Refresh();
            m_isInitializingCboRehabCatalog = false;

            // Needed because the initializing flag suppressed the event raised by setting
            // SelectedItem.
            if (catalog != null)
            {
                cboRehabCatalog_SelectedIndexChanged(cboRehabCatalog, new EventArgs());
            }
        }

        /// <summary>
        /// Job and variant that new positions belong to; set by SetJobAndJobVariant or
        /// SetCurrentJobOrJobVariant.
        /// </summary>
        JOB m_currentJob;
        JOBVAR m_currentJobVariant;

        /// <summary>
        /// Object, type, length and inspection set by SetCurrentInspection and copied onto each
        /// non-general position.
        /// </summary>
        Guid m_currentObjectPk = Guid.Empty;
        string m_currentObjectType;
        decimal? m_currentObjectLength;
        Guid m_currentInspection;

        /// <summary>
        /// Position whose values the entry fields write back through txtPos_ValueChanged; null when
        /// none is edited.
        /// </summary>
        JOBPOS m_currentEditJobPos = null;

        /// <summary>
        /// Null until the first catalog is activated; Edit, New and the Find methods return early
        /// while it is null.
        /// </summary>
        DataSet m_catalogDS = null;
        bool m_isPosInitialize = false;

        /// <summary>
        /// Makes a second Dispose call return at once.
        /// </summary>
        bool m_isDisposed;

        /// <summary>
        /// Needs an active catalog containing the position's method; with silent set, failures
        /// return without a message. It then recalculates quantity and total, updates the views,
        /// saves and broadcasts DBM_DBCHANGE with the position.
        /// </summary>
        public void Edit(JOBPOS pos, bool silent = false)
        {
            // Hidden first, so the entry table stays hidden whether or not the checks below pass.
            panelDataEntry.Visible = false;

            if (m_catalogDS == null)
            {
                if (!silent) TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Edit1", "In order to edit a work order position, you need to specify the catalog first"),
                   TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Die zugehörige Methode holen
            DataRow currentSingleMethodRow = m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t.Field<Guid>("SM_PK") == pos.POS_SingleMethod_REF).FirstOrDefault();

            if (currentSingleMethodRow == null)
            {
                if (!silent) TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Edit2", "Method used can not be found in selected catalog"),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            m_currentEditJobPos = pos;

            // Only a length above 0 gives a new quantity; the total is quantity times price, e.g.
            // 20 × 12.50 = 250, and stays unchanged when the price is null.
            if (m_currentEditJobPos.POS_Length > 0)
            {
                m_currentEditJobPos.POS_Quantity1 = WOMMethods.GetQuantity(m_currentEditJobPos.POS_Length.Value, m_currentEditJobPos.POS_Unit);
                if (m_currentEditJobPos.POS_Price1 != null) m_currentEditJobPos.POS_Total1 = m_currentEditJobPos.POS_Quantity1 * m_currentEditJobPos.POS_Price1;
            }

            grpCurrentMethod.Text = currentSingleMethodRow.Field<string>("SM_Key");

            if (PanelWorkOrderPositions != null)
            {
                // Cached grid values are reset so the grid shows the recalculated quantity and
                // total.
                PanelWorkOrderPositions.GridContainer.ResetCachedValues();
            }

            if (WorkOrderJobOverviewDialog.Current != null)
            {
                WorkOrderJobOverviewDialog.Current.RefreshJobPosition(pos.POS_PK);
            }

            // With this user setting on, the positions panel opens the position for editing right
            // after it was created or dropped.
            if (TORLATIX.ValvaRia.UISettings.Current.GeneralSettings_WorkOrderEditAfterDragDrop)
            {
                PanelWorkOrderPositions.Edit(pos.POS_PK);
            }

            if (m_currentEditJobPos != null)
            {
                // Saves the recalculated values, then spreads the change so other views can reload
                // the position.
                m_WCProject.UserDatabase.Entity.SaveChanges(false);
                Messaging.SpreadMessage(this, Messages.DBM_DBCHANGE, new object[] { m_currentEditJobPos });
            } 
        }

        // Create Position with length and distance defaults. If n positions are created for a multiselect, the length and offsets have to be adjusted for the later positions in another call of this function: CreateFromSingleMethod
        TORLATIX.ValvaRia.Data.EF.JOBPOS CreateFromSingleMethod(DataRow rowMethod, decimal distance = -1, decimal length = -1, WOMMethods.WOMMethodType type = WOMMethods.WOMMethodType.SectionPosition, bool isFromMassplanning = false)
        {
            // A length of -1 or below 0 means none given: for PL and WL methods the current
            // object's length is used, e.g. a 48.3 section gives 48.3, otherwise the value is
            // passed on as is. The position is added to the context but not saved; the caller
            // saves.
            WOMMethods.SingleMethodDTO sm = WOMMethods.ToSingleMethod(rowMethod);

            if (m_currentObjectLength != null)
            {
                if (length <= 0 && (sm.SM_LengthType == "PL" || sm.SM_LengthType == "WL"))
                {
                    length = m_currentObjectLength.Value;
                }
            }

            var jobPos = WOMMethods.CreateJobPos(m_currentJob, m_currentJobVariant.JV_PK, sm, distance, length, type, isFromMassplanning);

            // General job positions get no inspection or object reference; all other types are
            // tied to the current object.
            if (type != WOMMethods.WOMMethodType.JobGeneral)
            {
                jobPos.POS_Inspection_REF = m_currentInspection;
                jobPos.POS_ObjectType = m_currentObjectType;
                jobPos.POS_Object_REF = m_currentObjectPk;
                jobPos.POS_ObjectLength = m_currentObjectLength;
            }

            jobPos.POS_TimeStamp = DateTime.Now;

            m_WCProject.UserDatabase.Entity.JOBPOS.AddObject(jobPos);

            return jobPos;
        }


        /// <summary>
        /// Creates the position for smPk and, after a group drag, one more for each other row of
        /// m_currentSequence, returning the last one created. Without mass planning it saves,
        /// refreshes the grid and opens that position in Edit; with mass planning nothing is saved
        /// here.
        /// </summary>
        public JOBPOS New(Guid smPk, decimal distance = -1, decimal length = -1, WOMMethods.WOMMethodType type = WOMMethods.WOMMethodType.SectionPosition, bool massPlanning = false, WOMMethods.JobPosObservationData obsData = null)
        {
            // Falls die Sequenzen der Methode eine abweichende Länge definieren, müssen weitere Arbeitspositionen folgen

            if (m_catalogDS == null)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "New1", "In order to create a new work order position, you need to specify a catalog first"),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            // Null when smPk is not in the catalog.
            DataRow currentSingleMethodRow = m_catalogDS.Tables["SINGLEMETHOD"].AsEnumerable().Where(t => t.Field<Guid>("SM_PK") == smPk).FirstOrDefault();

            JOBPOS ret;

            // With observation data the position is built by the overload and added directly,
            // without the object references and time stamp CreateFromSingleMethod sets.
            if (obsData != null)
            {
                ret = WOMMethods.CreateJobPos(m_currentJob, m_currentJobVariant.JV_PK, WOMMethods.ToSingleMethod(currentSingleMethodRow), obsData);
                m_WCProject.UserDatabase.Entity.JOBPOS.AddObject(ret);
            }
            else
            {
                ret = CreateFromSingleMethod(currentSingleMethodRow, distance, length, type, massPlanning);
            }

            // m_currentSequence stays set until the next drag, so every New call after a group
            // drag adds the other methods of that group.
            if (m_currentSequence != null)
            {
                foreach (DataRow row in m_currentSequence)
                {
                    if (row.Field<Guid>("SM_PK") != smPk)
                    {
                        // A WL method gets a position only when none exists yet for the same
                        // object, inspection and method, and it always uses distance and length
                        // -1.
                        if (row.Field<string>("SM_LengthType") == "WL")
                        {
                            // Prevent generation of additional positions for WL-execution only items, but do only if this is not yet done

                            Guid seqSmPk = row.Field<Guid>("SM_PK");
                            if (m_WCProject.UserDatabase.Entity.JOBPOS.Where(item => item.POS_Object_REF == m_currentObjectPk && item.POS_Inspection_REF == m_currentInspection && item.POS_SingleMethod_REF == seqSmPk && item.POS_Deleted == null).FirstOrDefault() == null)
                            {
                                ret = CreateFromSingleMethod(row, distance: -1, length: -1, type, false);
                            }
                        }
                        else if (row.Field<decimal?>("SM_DefaultLength") is decimal dl && dl > 0)
                        {
                            // Methods with a default length above 0 take the caller's distance and
                            // length as a section position.
                            ret = CreateFromSingleMethod(row, distance: distance, length: length, WOMMethods.WOMMethodType.SectionPosition, false);
                        }
                        else
                        {
                            // All other methods take the caller's distance and type with length
                            // -1, so CreateFromSingleMethod can fill in the object length for PL
                            // methods.
                            ret = CreateFromSingleMethod(row, distance: distance, length: -1, type, false);
                        }
                    }
                }
            }

            // Only the last created position is refreshed and edited; the others are saved with
            // it.
            if (!massPlanning)
            {
                m_WCProject.UserDatabase.Entity.SaveChanges();
                RefreshGrid(ret.POS_PK);
                Edit(ret, false);
            }
            else
            {
                // Calculate Quantity and Prize

                if (ret.POS_Length > 0)
                {
                    // In mass planning only the returned position gets its quantity and total
                    // here, e.g. quantity 20 at 12.50 gives 250.
                    ret.POS_Quantity1 = WOMMethods.GetQuantity(ret.POS_Length.Value, ret.POS_Unit);
                    if (ret.POS_Price1 != null) ret.POS_Total1 = ret.POS_Quantity1 * ret.POS_Price1;
                }
            }

            return ret;
        }

        /// <summary>
        /// True only while editToolStripMenuItem_Click reactivates the catalog after the editor
        /// returned OK.
        /// </summary>
        bool _isRehabCatalogModified = false;

        /// <summary>
        /// Positions panel set by the host; this control disposes it in Dispose.
        /// </summary>
        public PanelForWorkOrderPositions PanelWorkOrderPositions { get; set; }

        /// <summary>
        /// Reloads the positions panel, focused on the given position when one is passed, and
        /// reapplies its filter.
        /// </summary>
        public void RefreshGrid(Guid? jobPosPk = null)
        {
            if (PanelWorkOrderPositions != null)
            {
                PanelWorkOrderPositions.RefreshData(jobPosPk);
                PanelWorkOrderPositions.GridContainer.ApplyFilter();
            }
        }

        /// <summary>
        /// A null inspection changes nothing. Otherwise any edit ends and the section's PK, type
        /// and length become the object for new positions; the section is loaded from the database
        /// when the navigation property is empty.
        /// </summary>
        public void SetCurrentInspection(SECINSP insp)
        {
            if (insp != null)
            {
                m_currentEditJobPos = null;
                panelDataEntry.Visible = false;
                grpCurrentMethod.Text = "-";

                m_currentInspection = insp.INS_PK;
                m_currentObjectPk = insp.INS_Section_FK;
                SECTION section = insp.SECTION ?? TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.SECTION.Where(t => t.OBJ_PK == insp.INS_Section_FK).FirstOrDefault();
                m_currentObjectType = section.OBJ_Type;
                // This length is what CreateFromSingleMethod uses for PL and WL methods.
                m_currentObjectLength = section.OBJ_Length;
            }
        }

        /// <summary>
        /// Same as the section overload, but the node's depth to invert serves as object length for
        /// PL and WL methods.
        /// </summary>
        public void SetCurrentInspection(NODINSP insp)
        {
            m_currentEditJobPos = null;
            panelDataEntry.Visible = false;
            grpCurrentMethod.Text = "-";
            m_currentInspection = insp.INS_PK;

            m_currentObjectPk = insp.INS_Node_FK;
            NODE node = insp.NODE ?? TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.NODE.Where(t => t.OBJ_PK == insp.INS_Node_FK).FirstOrDefault();
            m_currentObjectType = node.OBJ_Type;
            m_currentObjectLength = node.OBJ_DepthToInvert;
        }

        /// <summary>
        /// Stores job and variant, then records the selected catalog on the job when the conditions
        /// below hold.
        /// </summary>
        public void SetJobAndJobVariant(JOB job, JOBVAR jobVariant)
        {
            m_currentJob = job;
            m_currentJobVariant = jobVariant;

            if (!Super.ViewerMode && TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == TORLATIX.Net.Enums.LicMode.Commercial) // store only if not in viewer mode and commercial, don't modify if an evaluation is running
            {
                SaveCatalog((LOGIC.RehabCatalog.RehabCatalogHeader)cboRehabCatalog.SelectedItem);
            }
            
        }

        /// <summary>
        /// A JOBVAR sets both job and variant, a JOB sets the job and clears the variant, and any
        /// other object changes nothing.
        /// </summary>
        public void SetCurrentJobOrJobVariant(object obj) // Method for "JOB_CURRENT" -> Activated job in job folder for operating with the order builder
        {
            if (obj is JOBVAR jobVar)
            {
                m_currentJob = jobVar.JOB;
                m_currentJobVariant = jobVar;
            }
            else if (obj is JOB job)
            {
                m_currentJobVariant = null;
                m_currentJob = job;
                return;
            }
        }

        /// <summary>
        /// Opens the basics dialog modally; its result is not used here.
        /// </summary>
        private void cmdManageBasics_Click(object sender, EventArgs e)
        {
            using (DIALOGS.WorkOrderBasicsDialog dlg = new DIALOGS.WorkOrderBasicsDialog())
            {
                dlg.ShowDialog();
            }
        }

        private void cboRehabCatalog_Enter(object sender, EventArgs e)
        {
            RefreshRehabCatalogs();
        }

        /// <summary>
        /// Looks for the catalog file in the project's "Module\Rehab" folder, then in the catalog
        /// path's "MethodCatalogs" folder, and does nothing when neither exists. After the editor
        /// returns OK the catalog is reactivated with the flag set, so its additional items are
        /// synced into the job.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cboRehabCatalog.SelectedItem != null)
            {
                var catHeader = ((LOGIC.RehabCatalog.RehabCatalogHeader)cboRehabCatalog.SelectedItem);

                string fileName = Path.Combine(TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectPath, "Module\\Rehab", catHeader.FileName);
                if (!File.Exists(fileName))
                {
                    fileName = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.CatalogPath, "MethodCatalogs", catHeader.FileName);
                }

                if (File.Exists(fileName))
                {
                    using (TORLATIX.ValvaRia.APPS.GAEB.WorkOrderMiniEditor dlg = new TORLATIX.ValvaRia.APPS.GAEB.WorkOrderMiniEditor())
                    {
                        dlg.CurrentRehabCatalog = fileName;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            _isRehabCatalogModified = true;
                            cboRehabCatalog_SelectedIndexChanged(cboRehabCatalog, new EventArgs());
                            _isRehabCatalogModified = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set while SetWCProjectAndGrid refills the combo box so SelectedIndexChanged does
        /// nothing.
        /// </summary>
        private bool m_isInitializingCboRehabCatalog = false;

        /// <summary>
        /// Needs a catalog, a job and a variant; the job records the catalog file name without
        /// extension and the variant PK joined by "/", e.g. "Cat.xml" gives "Cat/" followed by the
        /// PK.
        /// </summary>
        private void SaveCatalog(LOGIC.RehabCatalog.RehabCatalogHeader catalog)
        {
            if ((catalog != null) && (m_currentJob != null) && (m_currentJobVariant != null))
            {
                var job = m_currentJob;
                var jobVar = m_currentJobVariant;

                job.JOB_DefRehabCatalog = CoreLib.ToString(Path.GetFileNameWithoutExtension(catalog.FileName) + "/" + jobVar.JV_PK, 255);

                TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
            }
        }

        /// <summary>
        /// Removes the handlers, drops the project and form references and disposes the catalog
        /// data set, the positions panel and the components before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed) return;

            m_isDisposed = true;
            if (disposing)
            {
                cmdManageBasics.Click -= new EventHandler(cmdManageBasics_Click);
                cboRehabCatalog.SelectedIndexChanged -= new EventHandler(cboRehabCatalog_SelectedIndexChanged);
                cboRehabCatalog.Enter -= new EventHandler(cboRehabCatalog_Enter);
                editToolStripMenuItem.Click -= new EventHandler(editToolStripMenuItem_Click);
                contextMenuExpandAll.Click -= new EventHandler(contextMenuExpandAll_Click);
                cmdMassPlanning.Click -= new EventHandler(cmdMassPlanning_Click);

                treMain.AfterActivate -= new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(treMain_AfterActivate);
                treMain.MouseMove -= new MouseEventHandler(treMain_MouseMove);

                txtPosAmount.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosClockFrom.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosClockTo.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosDistanceFrom.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosDistanceTo.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosPrize.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosTotalPrize.ValueChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosUnit.TextChanged -= new EventHandler(txtPos_ValueChanged);
                txtPosRemarks.TextChanged -= new EventHandler(txtPos_ValueChanged);

                Super.TheMainForm.WorkOrderCurrentJob.PropertyChanged -= WorkOrderCurrentJob_PropertyChanged;

                m_WCProject = null;
                m_activeForm = null;

                m_catalogDS?.Dispose();

                if (PanelWorkOrderPositions != null)
                {
                    PanelWorkOrderPositions.Dispose();
                }

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Expands every node, unlike the check box, and does not store any setting.
        /// </summary>
        private void contextMenuExpandAll_Click(object sender, EventArgs e)
        {
            treMain.ExpandAll();
        }

        /// <summary>
        /// New groups go into METHODGROUP with level -99, so they are editable, and appear as the
        /// last root in label edit mode. Sort order is one above the highest, so at least one group
        /// must exist. The file is written only when the label edit changes the text or a later
        /// drop or delete saves the data set.
        /// </summary>
        private void contextMenuNewGroup_Click(object sender, EventArgs e)
        {
            // Add new RowDate and refresh Tree

            DataRow row = m_catalogDS.Tables["METHODGROUP"].NewRow();
            row.SetField<Guid>("MG_PK", Guid.NewGuid());
            // Links the group to the first REHABILITATION row of the catalog.
            row.SetField<Guid>("MG_Rehab_FK", m_catalogDS.Tables["REHABILITATION"].Rows[0].Field<Guid>("REHA_PK"));
            row.SetField<int>("MG_SortOrder", m_methodGroups.Values.Max(t => t.SortOrder) + 1);
            row.SetField<string>("MG_Key", contextMenuNewGroup.Text);
            row.SetField<string>("MG_Text1", contextMenuNewGroup.Text);
            row.SetField<int>("MG_Level", -99);
            row.SetField<string>("MG_Type", "MGX");
            m_catalogDS.Tables["METHODGROUP"].Rows.Add(row);

            RehabMETHODGROUP rehabGrp = new RehabMETHODGROUP(row);
            m_methodGroups.Add(row.Field<Guid>("MG_PK"), rehabGrp);

            BuildTree_AddRootMethodGroup(rehabGrp);

            treMain.SelectedNodes.Clear();
            // The last entry of Nodes.All is taken as the node just added.
            Infragistics.Win.UltraWinTree.UltraTreeNode NodeNew = treMain.Nodes.All.Last() as Infragistics.Win.UltraWinTree.UltraTreeNode;
            NodeNew.Selected = true;
            NodeNew.BeginEdit();
        }

        /// <summary>
        /// Only group nodes can enter label edit here, so the DataKey is taken as a
        /// RehabMETHODGROUP; an unchanged text writes nothing.
        /// </summary>
        void OnTreMainAfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            RehabMETHODGROUP rehabGrp = e.TreeNode.DataKey as RehabMETHODGROUP;

            if (rehabGrp.Key == e.TreeNode.Text) return;

            rehabGrp.Key = e.TreeNode.Text;
            foreach (DataRow row in m_catalogDS.Tables["METHODGROUP"].Rows)
            {
                if (row.Field<Guid>("MG_PK") == rehabGrp.Pk)
                {
                    // Key and first text of the matching row both take the new name before the
                    // file is written.
                    row.SetField<string>("MG_Key", rehabGrp.Key);
                    row.SetField<string>("MG_Text1", rehabGrp.Key);

                    // Save RehabCatalog

                    SaveRehabCatalog();
                }
            }
        }

        /// <summary>
        /// Writes the data set back to the catalog file, first keeping the previous file as
        /// ".bak". Any old backup is replaced. The methods are written as read, without the
        /// rewrites ActivateCatalog and BuildTree make for this project and job.
        /// </summary>
        void SaveRehabCatalog()
        {
            LOGIC.RehabCatalog.RehabCatalogHeader selHeader = (LOGIC.RehabCatalog.RehabCatalogHeader)cboRehabCatalog.SelectedItem;
            if (File.Exists(selHeader.File))
            {
                // The previous backup is removed first, because File.Copy does not overwrite an
                // existing file.
                if (File.Exists(selHeader.File + ".bak")) File.Delete(selHeader.File + ".bak");
                File.Copy(selHeader.File, selHeader.File + ".bak");
                File.Delete(selHeader.File);
            }
            // RejectChanges acts on a copy, so the in-memory rows keep the project-specific
            // rewrites that the tree shows.
            DataSet catalog = m_catalogDS.Copy();
            catalog.Tables["SINGLEMETHOD"].RejectChanges();
            catalog.WriteXml(selHeader.File);
        }

        /// <summary>
        /// A drop is allowed only over an editable group; everywhere else the cursor shows no drop.
        /// </summary>
        void OnTreMainDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            RehabMETHODGROUP rehabGrp = treMain.GetNodeFromPoint(treMain.PointToClient(new System.Drawing.Point(e.X, e.Y)))?.DataKey as RehabMETHODGROUP;
            if (rehabGrp?.Editable == true)
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Only a SINGLEMETHOD row dropped on an editable group is taken, and only once per group.
        /// The link row gets the new method count as sort order, e.g. 3 for a third method, the
        /// file is written and the method node added under the drop target.
        /// </summary>
        void OnTreMainDragDrop(object sender, DragEventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = treMain.GetNodeFromPoint(treMain.PointToClient(new System.Drawing.Point(e.X, e.Y)));
            RehabMETHODGROUP rehabGrp = node?.DataKey as RehabMETHODGROUP;
            if (rehabGrp?.Editable == true)
            {
                // A dragged group object is not a DataRow, so dropping a group does nothing.
                DataRow sm = e.Data.GetData(typeof(DataRow)) as DataRow;
                if (sm?.Table.TableName == "SINGLEMETHOD")
                {
                    Guid sourceSMPk = sm.Field<Guid>("SM_PK");
                    if (!rehabGrp.Methods.Any(t => t.Field<Guid>("SM_PK") == sourceSMPk))
                    {
                        rehabGrp.Methods.Add(sm);

                        DataRow msx = m_catalogDS.Tables["MGSMX"].NewRow();
                        msx.SetField<Guid>("MSX_PK", Guid.NewGuid());
                        msx.SetField<Guid>("MSX_MethodGroup_FK", rehabGrp.Pk);
                        msx.SetField<Guid>("MSX_SingleMethod_FK", sourceSMPk);
                        msx.SetField<int>("MSX_SortOrder", rehabGrp.Methods.Count);
                        m_catalogDS.Tables["MGSMX"].Rows.Add(msx);

                        // Save RehabCatalog

                        SaveRehabCatalog();

                        // Add method and refresh Tree

                        AddChildTreeNode_SingleMethod(node, rehabGrp, sm);
                    }
                }
            }
        }

        /// <summary>
        /// The node is found at the menu's on-screen location. For a method node the group is its
        /// root node's group. Only editable groups can be changed: a group loses its MGSMX links
        /// and its own row, a method only its link to the group, not its SINGLEMETHOD row. After a
        /// confirmed delete the file is written and the tree rebuilt.
        /// </summary>
        void contextMenuDelete_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode rightClickedNode = treMain.GetNodeFromPoint(treMain.PointToClient(contextMenuStrip2.TopLevelControl.Location));
            if (rightClickedNode == null) return;

            RehabMETHODGROUP mg = null;
            DataRow sm = null;

            if (rightClickedNode.DataKey is RehabMETHODGROUP)
            {
                mg = rightClickedNode.DataKey as RehabMETHODGROUP;
            }

            if (rightClickedNode.DataKey is DataRow)
            {
                sm = rightClickedNode.DataKey as DataRow;
                if (rightClickedNode.RootNode.DataKey is RehabMETHODGROUP)
                {
                    mg = rightClickedNode.RootNode.DataKey as RehabMETHODGROUP;
                }
            }

            if (mg.Editable)
            {
                if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "TreMainDeleteNodeConfirm", "Are you sure you want to delete this item?"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (sm == null) // Whole MethodGroup will be deleted
                    {
                        // Delete MGMGX and MGSMX Entries

                        m_catalogDS.Tables["MGSMX"].AsEnumerable().Where(t => t.Field<Guid>("MSX_MethodGroup_FK") == mg.Pk).ToList().ForEach(t => t.Delete());

                        // Delete MethodGroup Entries

                        DataRow mgRow = m_catalogDS.Tables["METHODGROUP"].AsEnumerable().Where(t => t.Field<Guid>("MG_PK") == mg.Pk).FirstOrDefault();
                        if (mgRow != null) mgRow.Delete();
                    }
                    else // A single method in this group will be deleted
                    {
                        DataRow msxRow = m_catalogDS.Tables["MGSMX"].AsEnumerable().Where(t => t.Field<Guid>("MSX_MethodGroup_FK") == mg.Pk && t.Field<Guid>("MSX_SingleMethod_FK") == sm.Field<Guid>("SM_PK")).FirstOrDefault();
                        if (msxRow != null) msxRow.Delete();
                    }

                    // Save RehabCatalog

                    SaveRehabCatalog();

                    // Rebuld tree

                    BuildTree();
                }
            }
            else
            {
                // Non-editable items only get this message; nothing is deleted or saved.
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "TreMainDeleteNodeInvalid", "Can't delete this item.\r\nYou can delete only items, which you created on your own."), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
