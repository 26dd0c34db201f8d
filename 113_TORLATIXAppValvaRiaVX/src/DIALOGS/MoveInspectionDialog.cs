/*
 * Lets the user reassign inspections from one sewer asset (section, lateral or node) to another
 * asset of the same kind. On load it reads all non-deleted assets of the chosen kind, with their
 * live inspection counts, into m_items. That list feeds both the source list, which shows assets
 * with more than one inspection, and the target list, which shows every asset except the selected
 * source. Selecting a source asset loads its inspections from the database. The move button
 * rewrites each selected inspection's foreign key to the chosen target and commits, counting each
 * move in Modifications. The two search boxes filter the source and target lists in memory against
 * m_items.
 */
using TORLATIX.Core;
using TORLATIX.Core.Environment;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class MoveInspectionDialog : DialogBase
    {
        private bool m_disposed = false;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.MoveInspectionDialog";

        /// <summary>
        /// Fixed by the constructor; decides which tables Load, RefreshInspectionList and
        /// cmdMove_Click query. Sections and laterals share the SECTION/SECINSP tables, and any
        /// other value is handled as a node.
        /// </summary>
        private SewerItemType _objectType;
        /// <summary>
        /// Incremented once per inspection moved in cmdMove_Click, and exposed through
        /// Modifications so the caller can tell whether anything changed.
        /// </summary>
        private int _modifications = 0;
        /// <summary>
        /// In-memory snapshot of every candidate asset, filled once on Load; both lists and both
        /// searches are rebuilt from it without going back to the database.
        /// </summary>
        List<Item> m_items = new List<Item>();
        /// <summary>
        /// Set per loop pass in cmdMove_Click and read inside the database callback to find the
        /// inspection row being moved.
        /// </summary>
        private Guid _currentInspId;
        private Guid _newInspId;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Label lblSearchAsset;
        private System.Windows.Forms.TextBox textBox2;
        private TORLATIX.Core.UI.ButtonBase cmdMove;
        private System.Windows.Forms.GroupBox groupBoxListOfAssets;
        private System.Windows.Forms.GroupBox groupBoxTarget;
        private Infragistics.Win.UltraWinListView.UltraListView mainObjectsUltraList;
        private Infragistics.Win.UltraWinListView.UltraListView inspectionsListView;
        private Infragistics.Win.UltraWinListView.UltraListView targetListView;

        public int Modifications
        {
            get { return _modifications; }
        }

        /// <summary>
        /// The base dialog's help, save, delete and open-file buttons are hidden, and cmdMove is
        /// added as the only extra action. Source and target lists allow a single selection each,
        /// while the inspection list allows extended selection so several inspections can be moved
        /// in one pass.
        /// </summary>
        public MoveInspectionDialog(SewerItemType objectType)
        {
            InitializeComponent();

            _objectType = objectType;
            Title = Translation.Txt(CLASS_NAME, "MoveInspectionDialogTitle", "Move current inspection");
            lblSearch.Text = Translation.Txt(CLASS_NAME, "SearchLabel", "Search target asset");
            groupBoxTarget.Text = Translation.Txt(CLASS_NAME, "TargetLabel", "Target");
            groupBoxListOfAssets.Text = Translation.Txt(CLASS_NAME, "AssetListLabel", "List of assets");
            lblSearchAsset.Text = Translation.Txt(CLASS_NAME, "SearchAssetLabel", "Search asset");
            cmdHelp.Visible = false;
            cmdSave.Visible = false;
            cmdDelete.Visible = false;
            cmdOpenFile.Visible = false;
            AddFunctionButton(cmdMove);

            mainObjectsUltraList.MainColumn.Text = GetElementTypeName();
            mainObjectsUltraList.ViewSettingsDetails.ImageSize = Size.Empty;
            mainObjectsUltraList.ItemSettings.SelectionType = SelectionType.Single;
            mainObjectsUltraList.ItemSettings.HideSelection = false;

            inspectionsListView.MainColumn.Text = Translation.Txt(CLASS_NAME, "InspectionListLabel", "Inspections");
            inspectionsListView.ViewSettingsDetails.ImageSize = Size.Empty;
            inspectionsListView.ItemSettings.SelectionType = SelectionType.Extended;
            inspectionsListView.ItemSettings.HideSelection = false;

            targetListView.MainColumn.Text = GetElementTypeName();
            targetListView.ViewSettingsDetails.ImageSize = Size.Empty;            
            targetListView.ItemSettings.SelectionType = SelectionType.Single;
            targetListView.ItemSettings.HideSelection = false;
        }

        /// <summary>
        /// Supplies the translated asset-kind word used for column headers and message text; any
        /// type other than the three handled gets the generic "Key" label.
        /// </summary>
        private string GetElementTypeName()
        {
            if (_objectType == SewerItemType.Section)
            {
                return Translation.Txt(CLASS_NAME, "Section", "Section");
            }
            else if (_objectType == SewerItemType.Lateral)
            {
                return Translation.Txt(CLASS_NAME, "Lateral", "Lateral");
            }
            else if (_objectType == SewerItemType.Node)
            {
                return Translation.Txt(CLASS_NAME, "Node", "Node");
            }

            return Translation.Txt(CLASS_NAME, "Key", "Key");
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs one query per dialog, chosen by _objectType: SECTION rows whose OBJ_Type is not
        /// "LAT", SECTION rows whose OBJ_Type is "LAT", or NODE rows. Only rows with OBJ_Deleted
        /// null are taken. InspectionCount counts only inspections with INS_Deleted null, so
        /// soft-deleted inspections don't make an asset eligible as a source.
        /// </summary>
        private void MoveInspectionDialog_Load(object sender, EventArgs e)
        {            
            if (_objectType == SewerItemType.Section) {
                m_items.AddRange(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<IQueryable<Item>>(context =>
                context.SECTION.Where(t => t.OBJ_Type != "LAT" && t.OBJ_Deleted == null).Select(t => new Item()
                {
                    Id = t.OBJ_PK,
                    Key = t.OBJ_Key,
                    InspectionCount = t.SECINSP.Where(f => f.INS_Deleted == null).Count()
                })));
            } else if (_objectType == SewerItemType.Lateral)
            {
                m_items.AddRange(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<IQueryable<Item>>(context =>
                    context.SECTION.Where(t => t.OBJ_Type == "LAT" && t.OBJ_Deleted == null).Select(t => new Item()
                    {
                        Id = t.OBJ_PK,
                        Key = t.OBJ_Key,
                        InspectionCount = t.SECINSP.Where(f => f.INS_Deleted == null).Count()
                    })));
            } else
            {
                m_items.AddRange(TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<IQueryable<Item>>(context =>
                    context.NODE.Where(t => t.OBJ_Deleted == null).Select(t => new Item()
                    {
                        Id = t.OBJ_PK,
                        Key = t.OBJ_Key,
                        InspectionCount = t.NODINSP.Where(f => f.INS_Deleted == null).Count()
                    })));
            }
            
            // After the snapshot is built nothing is selected yet, so the inspection list starts
            // empty and the target list holds every asset.
            inspectionsListView.Items.Clear();
            ResetMainObjects();
            ResetTargetObjects();
        }

        /// <summary>
        /// Only assets with InspectionCount above 1 are offered as sources, because
        /// ValidateSelection refuses to move an asset's last inspection. An asset with exactly one
        /// inspection never appears here, though it can still be a target.
        /// </summary>
        private void ResetMainObjects()
        {
            mainObjectsUltraList.Items.Clear();

            var items = m_items.Where(t => t.InspectionCount > 1).Select(t => new Infragistics.Win.UltraWinListView.UltraListViewItem
            {
                Key = t.Id.ToString(),
                Value = t
            });
            mainObjectsUltraList.Items.AddRange(items.ToArray());
            inspectionsListView.Items.Clear();
        }

        /// <summary>
        /// Each list item is keyed by the asset Id as a string. If a source is selected, its key is
        /// removed so an inspection can't be moved onto the asset it already belongs to. For
        /// example, with source Id X selected, every asset except X is listed.
        /// </summary>
        private void ResetTargetObjects()
        {
            targetListView.Items.Clear();

            var items = m_items.Select(t => new Infragistics.Win.UltraWinListView.UltraListViewItem
            {
                Key = t.Id.ToString(),
                Value = t
            });
            if (mainObjectsUltraList.SelectedItems.Count > 0)
            {
                items = items.Where(t => t.Key != mainObjectsUltraList.SelectedItems.First.Key);
            }

            targetListView.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Needs a source asset, at least one inspection and a target asset. The target's Id comes
        /// from the Item stored as the selected target's Value.
        /// </summary>
        private void cmdMove_Click(object sender, EventArgs e)
        {
            if (ValidateSelection() == false)
                return;

            if (targetListView.SelectedItems.First != null && inspectionsListView.SelectedItems.Count > 0)
            {
                Item item = (Item)targetListView.SelectedItems.First.Value;
                // Each inspection is moved and committed in its own database action, so a failure
                // partway leaves the earlier moves in place.
                foreach (var target in inspectionsListView.SelectedItems)
                {
                    _currentInspId = ((Item)target.Value).Id;
                    _newInspId = Guid.NewGuid();

                    TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                    {
                        if (_objectType == SewerItemType.Node)
                        {
                            var nod = context.NODINSP.FirstOrDefault(insp => insp.INS_PK == _currentInspId);
                            MoveNodInsp(nod, item.Id);
                        }
                        else
                        {
                            var sec = context.SECINSP.FirstOrDefault(insp => insp.INS_PK == _currentInspId);
                            MoveSecInsp(sec, item.Id);
                        }
                        _modifications++;
                    });
                }

                // Reloads the source's inspections so the moved ones disappear from the list;
                // m_items and its counts are not reloaded.
                RefreshInspectionList();
            }
        }

        /// <summary>
        /// The second check is true when every listed inspection is selected. For example, with 3
        /// listed and 3 selected the move is refused, while 2 of 3 is allowed.
        /// </summary>
        private bool ValidateSelection()
        {
            if (mainObjectsUltraList.SelectedItems.Count == 0)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgNothingSelected", "Select {0} and inspections to move first.", GetElementTypeName()), TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (inspectionsListView.SelectedItems.Count >= inspectionsListView.Items.Count)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgCantMoveLastInsp", "{0} must have at least one inspection left.", GetElementTypeName()), TORLATIXCommon.Application.Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Repoints the node inspection at the target node, then updates and commits immediately
        /// rather than waiting for a later save.
        /// </summary>
        private void MoveNodInsp(NODINSP nodinsp, Guid targetItemPk)
        {
            nodinsp.INS_Node_FK = targetItemPk;

            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Update((EntityObject)nodinsp);
            ((TORLATIX.ValvaRia.Database.Database)TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase).Commit(true, false);
        }
        /// <summary>
        /// Same as MoveNodInsp but on the section foreign key; laterals use this path as well,
        /// since they live in the section tables.
        /// </summary>
        private void MoveSecInsp(SECINSP secinsp, Guid targetItemPk)
        {
            secinsp.INS_Section_FK = targetItemPk;

            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Update((EntityObject)secinsp);
            ((TORLATIX.ValvaRia.Database.Database)TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase).Commit(true, false);
        }

        /// <summary>
        /// Filtering only runs when Enter is pressed; typing alone does not change the target list.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return) || e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                SearchObject(textBox1.Text, targetListView);                
            }
        }

        /// <summary>
        /// Clears the target filter and rebuilds the full target list, still excluding the selected
        /// source.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            textBox1.Text = string.Empty;
            ResetTargetObjects();
            textBox1.Focus();
        }

        /// <summary>
        /// With no source selected the inspection list just stays cleared. Otherwise the source
        /// entity is fetched inside the database action so FillInspectionsList can query within the
        /// same context.
        /// </summary>
        private void RefreshInspectionList()
        {
            inspectionsListView.Items.Clear();

            if (mainObjectsUltraList.SelectedItems.First == null)
            {
                return;
            }

            var mainObjectItem = (Item)mainObjectsUltraList.SelectedItems.First.Value;

            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var mainObject = _objectType == SewerItemType.Node ? (EntityObject)context.NODE.FirstOrDefault(nod => nod.OBJ_PK == mainObjectItem.Id)
                    : context.SECTION.FirstOrDefault(sec => sec.OBJ_PK == mainObjectItem.Id);

                FillInspectionsList(context, mainObject);               
            });
            
        }

        /// <summary>
        /// Node inspections are queried from the context by foreign key; section inspections are
        /// read through the section's SECINSP navigation and filtered the same way. Both keep only
        /// rows whose INS_Deleted has no value. They are sorted by start date, newest first, then
        /// by start time ascending within the same date.
        /// </summary>
        private void FillInspectionsList(WCUSEREntities context, EntityObject entity)
        {
            IEnumerable<IObjectInspection> inspections = new List<IObjectInspection>(0);
            var node = entity as NODE;
            if (node is NODE)
            {
                inspections = context.NODINSP.Where(x => x.INS_Deleted == default(DateTime?) && x.INS_Node_FK == node.OBJ_PK)
                                                .OrderByDescending(x => x.INS_StartDate).ThenBy(x => x.INS_StartTime).ToList();
            }
            else
            {
                var section = entity as SECTION;
                if (section is SECTION)
                {
                    inspections = section.SECINSP.Where(x => !x.INS_Deleted.HasValue && x.INS_Section_FK == section.OBJ_PK)
                        .OrderByDescending(x => x.INS_StartDate).ThenBy(x => x.INS_StartTime).ToList();
                }
            }

            // The display text is "dd.MM.yyyy, HH:mm"; a missing date or time leaves that part
            // empty, so an inspection with neither shows ", ". The Item holding the inspection PK
            // is stored as the list item's Value, which cmdMove_Click casts back to read the Id.
            foreach (var inspectionElement in inspections)
            {
                var item = new Item();
                item.Id = inspectionElement.INS_PK;
                item.Key = (inspectionElement.INS_StartDate != null ? inspectionElement.INS_StartDate.Value.ToString("dd.MM.yyyy") : "") + ", " +
                    (inspectionElement.INS_StartTime != null ? inspectionElement.INS_StartTime.Value.ToString("HH:mm") : "");
                inspectionsListView.Items.Add(null, item.Id).Value = item;
            }
        }

        /// <summary>
        /// The search is a case-insensitive substring match on Key after trimming; for example, "
        /// AB " becomes "ab" and matches key "xAB12". Blank input restores the unfiltered list
        /// instead. Source results keep the more-than-one-inspection rule, and target results keep
        /// the exclusion of the selected source. Assets with a null Key never match.
        /// </summary>
        private void SearchObject(string searchText, UltraListView resultListView)
        {
            searchText = searchText?.ToLower().Trim();
            if (string.IsNullOrEmpty(searchText))
            {
                if (resultListView == mainObjectsUltraList) ResetMainObjects();
                else ResetTargetObjects();
                return;
            }

            var items = (resultListView == mainObjectsUltraList) ? m_items.Where(f => f.InspectionCount > 1 && (f.Key?.ToLower().Contains(searchText) ?? false)).Select(f => new Infragistics.Win.UltraWinListView.UltraListViewItem
            {
                Key = f.Id.ToString(),
                Value = f
            }) : m_items.Where(f => f.Key?.ToLower().Contains(searchText) ?? false).Select(f => new Infragistics.Win.UltraWinListView.UltraListViewItem
            {
                Key = f.Id.ToString(),
                Value = f
            });

            if (resultListView == targetListView)
            {
                if (mainObjectsUltraList.SelectedItems.Count > 0)
                {
                    items = items.Where(t => t.Key != mainObjectsUltraList.SelectedItems.First.Key);
                }
            }

            resultListView.Items.Clear();           
            resultListView.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Enter filters the source list, the counterpart of textBox1_KeyPress for the target side.
        /// </summary>
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return) || e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                SearchObject(textBox2.Text, mainObjectsUltraList);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The form is disabled and shows a wait cursor while the database is read. DoEvents lets
        /// that state paint before the query blocks the UI thread. The target list is cleared first
        /// and only rebuilt when the source has inspections, so a source with none leaves no
        /// targets to pick. A single inspection is preselected for display, but ValidateSelection
        /// still blocks moving it because it is the last one. Rebuilding with the current textBox1
        /// text keeps the target filter while excluding the newly selected source.
        /// </summary>
        private void ultraListView1_ItemSelectionChanged(object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs e)
        {
            targetListView.Items.Clear();
            this.Enabled = false;
            Cursor = Cursors.WaitCursor;
            System.Windows.Forms.Application.DoEvents();
            RefreshInspectionList();
            if (inspectionsListView.Items.Count > 0)
            {
                if (inspectionsListView.Items.Count == 1)
                {
                    inspectionsListView.SelectedItems.Add(inspectionsListView.Items[0]);
                }

                SearchObject(textBox1.Text, targetListView);
            }

            Cursor = Cursors.Default;
            this.Enabled = true;
        }

        /// <summary>
        /// m_disposed guards against a second pass unhooking handlers twice. The handlers wired in
        /// InitializeComponent are detached before components are disposed, and the base dispose
        /// runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                m_disposed = true;
                if (disposing)
                {
                    cmdCancel.Click -= cmdCancel_Click;
                    cmdOk.Click -= cmdOk_Click;
                    textBox1.KeyPress -= textBox1_KeyPress;
                    resetBtn.Click -= resetBtn_Click;
                    textBox2.KeyPress -= textBox2_KeyPress;
                    cmdMove.Click -= cmdMove_Click;
                    mainObjectsUltraList.ItemSelectionChanged -= ultraListView1_ItemSelectionChanged;
                    Load -= MoveInspectionDialog_Load;
                    components?.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring; every handler attached here is detached again in
        /// Dispose, so a new handler needs a matching removal there.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveInspectionDialog));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.resetBtn = new System.Windows.Forms.Button();
            this.lblSearchAsset = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cmdMove = new TORLATIX.Core.UI.ButtonBase();
            this.groupBoxListOfAssets = new System.Windows.Forms.GroupBox();
            this.inspectionsListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.mainObjectsUltraList = new Infragistics.Win.UltraWinListView.UltraListView();
            this.groupBoxTarget = new System.Windows.Forms.GroupBox();
            this.targetListView = new Infragistics.Win.UltraWinListView.UltraListView();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.groupBoxListOfAssets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inspectionsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainObjectsUltraList)).BeginInit();
            this.groupBoxTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetListView)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(857, 4);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(653, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(755, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cmdMove);
            this.panelBottom.Location = new System.Drawing.Point(0, 422);
            this.panelBottom.Size = new System.Drawing.Size(961, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdMove, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.groupBoxTarget);
            this.panelContent.Controls.Add(this.groupBoxListOfAssets);
            this.panelContent.Size = new System.Drawing.Size(961, 422);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(223, 21);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(186, 20);
            this.textBox1.TabIndex = 4;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(118, 24);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(41, 13);
            this.lblSearch.TabIndex = 5;
            this.lblSearch.Text = "Search";
            // 
            // resetBtn
            // 
            this.resetBtn.Image = ((System.Drawing.Image)(resources.GetObject("resetBtn.Image")));
            this.resetBtn.Location = new System.Drawing.Point(415, 10);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(40, 40);
            this.resetBtn.TabIndex = 6;
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // lblSearchAsset
            // 
            this.lblSearchAsset.AutoSize = true;
            this.lblSearchAsset.Location = new System.Drawing.Point(158, 22);
            this.lblSearchAsset.Name = "lblSearchAsset";
            this.lblSearchAsset.Size = new System.Drawing.Size(74, 13);
            this.lblSearchAsset.TabIndex = 14;
            this.lblSearchAsset.Text = "Search assets";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(238, 19);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(186, 20);
            this.textBox2.TabIndex = 15;
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // cmdMove
            // 
            appearance1.Image = resources.GetObject("appearance1.Image");
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.cmdMove.Appearance = appearance1;
            this.cmdMove.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdMove.Location = new System.Drawing.Point(547, 3);
            this.cmdMove.Name = "cmdMove";
            this.cmdMove.Size = new System.Drawing.Size(100, 44);
            this.cmdMove.TabIndex = 6;
            this.cmdMove.TooltipText = "";
            this.cmdMove.TooltipTitle = "";
            this.cmdMove.Click += new System.EventHandler(this.cmdMove_Click);
            // 
            // groupBoxListOfAssets
            // 
            this.groupBoxListOfAssets.Controls.Add(this.inspectionsListView);
            this.groupBoxListOfAssets.Controls.Add(this.mainObjectsUltraList);
            this.groupBoxListOfAssets.Controls.Add(this.lblSearchAsset);
            this.groupBoxListOfAssets.Controls.Add(this.textBox2);
            this.groupBoxListOfAssets.Location = new System.Drawing.Point(15, 6);
            this.groupBoxListOfAssets.Name = "groupBoxListOfAssets";
            this.groupBoxListOfAssets.Size = new System.Drawing.Size(430, 368);
            this.groupBoxListOfAssets.TabIndex = 16;
            this.groupBoxListOfAssets.TabStop = false;
            this.groupBoxListOfAssets.Text = "List of assets";
            // 
            // inspectionsListView
            // 
            this.inspectionsListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.inspectionsListView.Location = new System.Drawing.Point(6, 223);
            this.inspectionsListView.MainColumn.Text = "Key";
            this.inspectionsListView.Name = "inspectionsListView";
            this.inspectionsListView.Size = new System.Drawing.Size(418, 133);
            this.inspectionsListView.TabIndex = 19;
            this.inspectionsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.inspectionsListView.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.inspectionsListView.ViewSettingsDetails.FullRowSelect = true;
            // 
            // mainObjectsUltraList
            // 
            this.mainObjectsUltraList.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.mainObjectsUltraList.Location = new System.Drawing.Point(6, 45);
            this.mainObjectsUltraList.MainColumn.Text = "Key";
            this.mainObjectsUltraList.Name = "assetsListView";
            this.mainObjectsUltraList.Size = new System.Drawing.Size(418, 172);
            this.mainObjectsUltraList.TabIndex = 16;
            this.mainObjectsUltraList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.mainObjectsUltraList.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.mainObjectsUltraList.ViewSettingsDetails.FullRowSelect = true;
            this.mainObjectsUltraList.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.ultraListView1_ItemSelectionChanged);
            // 
            // groupBoxTarget
            // 
            this.groupBoxTarget.Controls.Add(this.targetListView);
            this.groupBoxTarget.Controls.Add(this.resetBtn);
            this.groupBoxTarget.Controls.Add(this.textBox1);
            this.groupBoxTarget.Controls.Add(this.lblSearch);
            this.groupBoxTarget.Location = new System.Drawing.Point(488, 6);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new System.Drawing.Size(461, 368);
            this.groupBoxTarget.TabIndex = 18;
            this.groupBoxTarget.TabStop = false;
            this.groupBoxTarget.Text = "Target";
            // 
            // targetListView
            // 
            this.targetListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.targetListView.Location = new System.Drawing.Point(6, 56);
            this.targetListView.MainColumn.Key = "Key";
            this.targetListView.Name = "targetListView";
            this.targetListView.Size = new System.Drawing.Size(449, 300);
            this.targetListView.TabIndex = 7;
            this.targetListView.Text = "targetListView";
            this.targetListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.targetListView.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.targetListView.ViewSettingsDetails.FullRowSelect = true;
            // 
            // MoveInspectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 472);
            this.ControlBox = true;
            this.Name = "MoveInspectionDialog";
            this.Load += new System.EventHandler(this.MoveInspectionDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.groupBoxListOfAssets.ResumeLayout(false);
            this.groupBoxListOfAssets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inspectionsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainObjectsUltraList)).EndInit();
            this.groupBoxTarget.ResumeLayout(false);
            this.groupBoxTarget.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetListView)).EndInit();
            this.ResumeLayout(false);
        }
    }   
}
