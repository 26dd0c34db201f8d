/*
 * Finds groups of sections, laterals and nodes that share a key, shows them as expandable groups
 * in a grid, and lets the user rename one object or merge the duplicates. Refresh loads the groups
 * on a background worker; PrepareDataSource fills _sectionsGroup and _nodesGroup, turns them into
 * GroupData rows and binds them to the grid on the UI thread. Resolve actions go through a
 * Resolver that shares the user database and filter with the model. Resolving the selection runs
 * on the UI thread, while resolving all runs on a reusable cancellable worker and reloads the grid
 * when it ends. Dispose removes every handler that Initialize added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Plugin;
using Infragistics.Win.UltraWinGrid;
using PluginDuplicatesFinder.Models;
using PluginDuplicatesFinder.Infrastructure;
using PluginDuplicatesFinder.Merger;
using PluginDuplicatesFinder.Views;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.Extensions;

namespace PluginDuplicatesFinder.Presenter
{
    /// <summary>
    /// Controller of a operations of removing duplicates
    /// </summary>
    public class DuplicatesFinderPresenter : IDisposable
    {
        /// <summary>
        /// Scope name passed to every Translation call, so all texts of this presenter are looked
        /// up under one key.
        /// </summary>
        private const string CLASS_NAME = "PluginDuplicationsFinder.DuplicationsFinderPresenter";

        private readonly IDuplicatesFinderView m_view;
        private readonly PluginMiscToolsModel m_model;
        /// <summary>
        /// Grid data source; replaced on every PrepareDataSource call and shrunk as groups are
        /// resolved or renamed away.
        /// </summary>
        private BindingList<GroupData> m_duplicatesBindingList;
        private readonly Resolver m_resolver;

        private readonly string m_warningMessage;
        private bool isDisposed;

        /// <summary>
        /// Maps a group key (upper-cased object key, optionally suffixed with the type) to the
        /// sections sharing it; only keys with two or more sections are kept.
        /// </summary>
        private Dictionary<string, List<TORLATIX.ValvaRia.Data.EF.SECTION>> _sectionsGroup;
        private Dictionary<string, List<TORLATIX.ValvaRia.Data.EF.NODE>> _nodesGroup;
        private BackgroundWorker resolveAllConflictsWorker;
        /// <summary>
        /// Set on the worker thread when a resolve-all run starts and cleared on cancel or
        /// completion; ResolveAll reads it to decide whether the button starts or cancels.
        /// </summary>
        private bool m_isResolveProcessRunning;

        /// <summary>
        /// Remembered so that later refreshes after rename, regeneration or view refresh reuse the
        /// same Sections/Nodes flags.
        /// </summary>
        private FindDuplicatesStrategy _findDuplicatesStrategy;

        /// <summary>
        /// Constructor of a presenter
        /// </summary>
        /// <param name="view">A view to control</param>
        /// <param name="model">A model to operate on</param>
        public DuplicatesFinderPresenter(IDuplicatesFinderView view, PluginMiscToolsModel model)
        {
            m_view = view;
            m_model = model;
            // The resolver works on the same database and active filter as the model, so its
            // changes show up in the next reload.
            m_resolver = new Resolver(model.CurrentUserDatabase, model.VxFilter);

            // Handlers are wired before any Refresh is called, so the first load already finds the
            // grid layout handlers in place.
            Initialize();
            m_warningMessage = Translation.Msg(CLASS_NAME, "StartResolvingWarningMessage",
                                       "Project will be modified. Are you sure that you want to resolve the duplicates ?");
        }

        /// <summary>
        /// Refresh view using specific duplicates detection strategy
        /// </summary>
        /// <param name="findDuplicatesStrategy">Strategy to apply</param>
        public void Refresh(FindDuplicatesStrategy findDuplicatesStrategy)
        {
            _findDuplicatesStrategy = findDuplicatesStrategy;

            // A fresh worker per refresh; its handlers are unhooked again in
            // RefreshWorker_RunWorkerCompleted so the worker does not keep the presenter
            // referenced.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += RefreshWorker_DoWork;
            worker.RunWorkerCompleted += RefreshWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void Initialize()
        {
            m_view.ResolveAllEvent += ResolveAll;
            m_view.ResolveSingleEvent += ResolveSingle;
            m_view.ResolveSelectedEvent += ResolveSelected;
            m_view.RegenerateSectionKeys += RegenerateSectionKeys;

            m_view.DoubleClickRowEvent += m_view_DoubleClickRowEvent;
            m_view.GridInitializeLayoutEvent += m_view_GridInitializeLayoutEvent;
            m_view.GridAfterRowExpanded += m_view_GridAfterRowExpanded;
            m_view.ContextMenuOpening += m_view_ContextMenuOpening;

            m_view.RenameEvent += m_view_RenameEvent;
            m_view.CloseEvent += m_view_CloseEvent;
            m_view.RefreshEvent += m_view_RefreshEvent;

            // The asset-type option starts checked only for projects where the model reports the
            // DDMS standard.
            m_view.ConsiderAssetType.Checked = m_model.IsDDMSStandard;
            m_view.Grid.PerformAction(UltraGridAction.ExpandAllRows);

            // Created once and reused for every resolve-all run; it reports progress for the
            // progress bar and accepts cancellation.
            resolveAllConflictsWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            resolveAllConflictsWorker.DoWork += ResolveAllConflictsWorker_DoWork;
            resolveAllConflictsWorker.ProgressChanged += ResolveAllConflictsWorker_ProgressChanged;
            resolveAllConflictsWorker.RunWorkerCompleted += ResolveAllConflictsWorker_RunWorkerCompleted;
        }        


        void m_view_GridAfterRowExpanded(object sender, RowEventArgs e)
        {
            // The SortOrder column is shown only when the model asks for it, and is resized each
            // time a group is expanded.
            var hideSortOrderColumn = !m_model.ShowSortOrder;

            foreach (UltraGridChildBand childBand in e.Row.ChildBands)
            {
                // Checked first because not every child band has a SortOrder column; indexing a
                // missing column would fail.
                if (childBand.Band.Columns.Exists("SortOrder"))
                {
                    childBand.Band.Columns["SortOrder"].Hidden = hideSortOrderColumn;
                    childBand.Band.Columns["SortOrder"].Width = 30;
                }
            }
        }

        void m_view_RefreshEvent(object sender, EventArgs e)
        {
            PrepareDataSource();
        }

        void m_view_CloseEvent(object sender, EventArgs e)
        {
            // The project is reloaded only if the resolver changed something, so closing after
            // just browsing costs nothing.
            if (m_resolver.WasLaunched)
                m_model.RefreshProject();
        }

        /// <summary>
        /// Checks if another objects have the same key.
        /// Ask the user if he wants to create a duplicate key.
        /// </summary>
        /// <param name="pk"></param>
        /// <param name="type"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        private bool CheckDuplicatesForRenaming(Guid pk, SewerItemType type, string newName)
        {
            int duplicates = 0;
            m_model.CurrentUserDatabase.ExecuteAction(dbContext =>
                {
                    // Laterals are stored in the SECTION table, so the lateral branch counts the
                    // same table as the section branch; the object itself and deleted rows are
                    // left out.
                    if (type == SewerItemType.Section)
                        duplicates = dbContext.SECTION.Count(t => t.OBJ_Deleted == null && t.OBJ_PK != pk && t.OBJ_Key == newName);
                    else if (type == SewerItemType.Lateral)
                        duplicates = dbContext.SECTION.Count(t => t.OBJ_Deleted == null && t.OBJ_PK != pk && t.OBJ_Key == newName);
                    else if (type == SewerItemType.Node)
                        duplicates = dbContext.NODE.Count(t => t.OBJ_Deleted == null && t.OBJ_PK != pk && t.OBJ_Key == newName);
                });

            // For example, renaming to a key already held by two other undeleted objects gives
            // duplicates = 2, and the rename goes on only if the user answers Yes; the default
            // button is No.
            if (duplicates > 0)
            {
                string title = Translation.Txt(CLASS_NAME, "Title", "Duplicates Finder", new object[0]);
                return System.Windows.Forms.MessageBox.Show(Translation.Msg(CLASS_NAME, "EditBeforeSave_DuplicateNode3", "The name '{0}' is already used by a total of {1} other section/laterals or nodes.\r\n\r\nAre you sure you want to create a duplicate?", new object[]
                {
                    newName,
                    duplicates
                }), title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
            }
            return true;
        }

        void m_view_RenameEvent(object sender, EventArgs e)
        {
            // Group rows are not IDuplicateData, so renaming works only on a duplicate row.
            IDuplicateData selectedData = m_view.Grid.ActiveRow.ListObject as IDuplicateData;
            if (selectedData == null) return;
            using (TORLATIX.Core.UI.BaseInputBox inputBox = new TORLATIX.Core.UI.BaseInputBox())
            {
                if (inputBox.ShowDialog(Translation.Txt(CLASS_NAME, "EnterNewObjectName", "Enter a new name for the object:"), m_view.MainForm.Text) != DialogResult.OK)
                    return;
                if (string.IsNullOrEmpty(inputBox.Input))
                    return;
                // An unchanged name is ignored, so no database write or grid update happens.
                if (selectedData.Key == inputBox.Input) 
                    return;
                if (!CheckDuplicatesForRenaming(selectedData.PK, selectedData.Type, inputBox.Input))
                    return;
                // The resolver writes the new key and reports whether it changed the row's key,
                // which decides whether the grid must be rebuilt.
                bool rowKeyHasBeenChanged = m_resolver.Rename(selectedData.PK, selectedData.Type, inputBox.Input);
                // The bound object is updated too, so the grid shows the new key before the reload
                // ends.
                selectedData.Key = inputBox.Input;

                UpdateView(rowKeyHasBeenChanged);
            }
        }

        private void UpdateView(bool rowKeyHasBeenChanged)
        {
            // When the key did not change, the grid is left as it is.
            if (rowKeyHasBeenChanged)
            {
                var row = m_view.Grid.ActiveRow;
                var groupData = row.ParentRow.ListObject as GroupData;
                if (groupData != null)
                {
                    // A group with two rows becomes a single object after one is renamed away, so
                    // the whole group is dropped; in a larger group only the renamed row is
                    // removed.
                    if (row.ParentCollection.Count == 2)
                        m_duplicatesBindingList.Remove(groupData);
                    else
                        row.Delete(false);

                    // Reloads in the background so groups that the new key may have created or
                    // joined are found.
                    Refresh(_findDuplicatesStrategy);
                }
            }
        }

        void m_view_ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The resolve button is disabled when the list is empty or a run is active, and then
            // no context menu is shown.
            if (!m_view.ResolveButton.Enabled)
            {
                e.Cancel = true;
                return;
            }
            // The menu opens only on a duplicate row; it offers rename and hides resolve-selected.
            if (m_view.Grid.ActiveRow?.ListObject is IDuplicateData)
            {
                m_view.RenameToolStripItem.Visible = true;
                m_view.ResolveSelectedToolStripItem.Visible = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        void m_view_GridInitializeLayoutEvent(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The grid is read-only with single full-row selection; edits go through rename and
            // resolve only.
            e.Layout.Override.AllowAddNew = AllowAddNew.No;
            e.Layout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            e.Layout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            foreach (var band in e.Layout.Bands)
            {
                band.ColHeadersVisible = false;

                // Only bands whose key starts with "Duplicat" get column headers and a tinted
                // background, so duplicate rows stand out from the group rows.
                if (band.Key.StartsWith("Duplicat"))
                {
                    band.ColHeadersVisible = true;
                    band.Override.RowAppearance.BackColor = System.Drawing.Color.MistyRose;
                }
            }
        }

        void m_view_DoubleClickRowEvent(object sender, DoubleClickRowEventArgs e)
        {
            // Double-clicking a group row does nothing; only duplicate rows select an asset.
            IDuplicateData selectedData = e.Row.ListObject as IDuplicateData;
            if (selectedData == null) return;

            Guid pk = selectedData.PK;
            // Each item type maps to the asset code that SelectAsset receives; other types select
            // nothing.
            switch (selectedData.Type)
            {
                case SewerItemType.Node:
                    m_model.SelectAsset(pk, "NOD");
                    break;
                case SewerItemType.Section:
                    m_model.SelectAsset(pk, "SEC");
                    break;
                case SewerItemType.Lateral:
                    m_model.SelectAsset(pk, "LAT");
                    break;
            }
            // Brings the main form forward after selecting the asset.
            m_view.MainForm.Activate();
        }

        private void RefreshWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so PrepareDataSource must marshal grid access itself.
            PrepareDataSource();
        }

        /// <summary>
        ///  Prepare the source for views.
        /// </summary>
        private void PrepareDataSource()
        {
            // Both dictionaries are reset first, so a strategy without Sections or Nodes leaves
            // that dictionary empty rather than stale.
            _sectionsGroup = new Dictionary<string, List<TORLATIX.ValvaRia.Data.EF.SECTION>>();
            _nodesGroup = new Dictionary<string, List<TORLATIX.ValvaRia.Data.EF.NODE>>();
            m_model.CurrentUserDatabase.ExecuteAction(dbContext =>
                {
                    if (_findDuplicatesStrategy.HasFlag(FindDuplicatesStrategy.Sections))
                        LoadDuplicatedSections(dbContext);
                    if (_findDuplicatesStrategy.HasFlag(FindDuplicatesStrategy.Nodes))
                        LoadDuplicatedNodes(dbContext);
                });

            // Built outside Invoke so database reading and list building do not block the UI
            // thread.
            m_duplicatesBindingList = GetDataSource();
            // Invoke moves the binding to the UI thread; when already on the UI thread, as after
            // resolve-all, it runs directly.
            m_view.MainForm.Invoke((MethodInvoker)delegate
            {
                m_view.Grid.BeginUpdate();
                m_view.Grid.DataSource = m_duplicatesBindingList;
                m_view.Grid.EndUpdate();
            });
        }

        private void LoadDuplicatedSections(TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext)
        {
            IEnumerable<TORLATIX.ValvaRia.Data.EF.SECTION> sections;
            // With an active section filter, the filter's query is used with the same deleted and
            // null-key conditions; otherwise all undeleted keyed sections are read.
            if (m_model.VxFilter.IsSectionFilterActive && m_model.VxFilter.SectionActiveFilter != null)
            {
                sections = m_model.VxFilter.PrepareQuery<TORLATIX.ValvaRia.Data.EF.SECTION>("SECTION", m_model.VxFilter.SectionActiveFilter, null)
                    .AppendQuery(t => t.Where(x => x.OBJ_Deleted == null && x.OBJ_Key != null))
                    .ExecuteQuery(true, -1, -1);
            }
            else
            {
                sections = dbContext.SECTION.Where(p => p.OBJ_Deleted == null && p.OBJ_Key != null);
            }

            Func<TORLATIX.ValvaRia.Data.EF.SECTION, string> groupKeyFn;
            // The checkbox is read through Invoke because this can run on the refresh worker
            // thread.
            if ((bool)m_view.MainForm.Invoke((Func<bool>)(() => m_view.ConsiderAssetType.Checked)))
                groupKeyFn = p => string.Concat(GetObjectKey(p).ToUpper(), "-", p.OBJ_Type);
            else
                groupKeyFn = p => GetObjectKey(p).ToUpper();

            // Sorting before GroupBy keeps each group's list in descending OBJ_SysData order; for
            // example keys "ab1" and "AB1" of type X both give group "AB1-X" when types are
            // considered, otherwise "AB1", and a group with only one member is dropped.
            _sectionsGroup = sections
                .OrderByDescending(p => p.OBJ_SysData)
                .GroupBy(groupKeyFn)
                .Where(g => g.Count() > 1)
                .ToDictionary(g => g.Key, g => g.ToList());
        }

        private void LoadDuplicatedNodes(TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext)
        {
            IEnumerable<TORLATIX.ValvaRia.Data.EF.NODE> nodes;
            if (m_model.VxFilter.IsNodeFilterActive && m_model.VxFilter.NodeActiveFilter != null)
            {
                nodes = m_model.VxFilter.PrepareQuery<TORLATIX.ValvaRia.Data.EF.NODE>("NODE", m_model.VxFilter.NodeActiveFilter, null)
                    .AppendQuery(t => t.Where(x => x.OBJ_Deleted == null && x.OBJ_Key != null))
                    .ExecuteQuery(true, -1, -1);
            }
            else
            {
                nodes = dbContext.NODE.Where(p => p.OBJ_Deleted == null && p.OBJ_Key != null);
            }

            // Same grouping as sections but with a composite key, flattened into the same
            // "KEY-TYPE" text form.
            if ((bool)m_view.MainForm.Invoke((Func<bool>)(() => m_view.ConsiderAssetType.Checked)))
            {
                _nodesGroup = nodes
                    .OrderByDescending(p => p.OBJ_SysData)
                    .GroupBy(p => new { OBJ_Key = GetObjectKey(p).ToUpper(), p.OBJ_Type })
                    .Where(g => g.Count() > 1)
                    .ToDictionary(g => string.Concat(g.Key.OBJ_Key, "-", g.Key.OBJ_Type), g => g.ToList());
                return;
            }

            _nodesGroup = nodes
                .OrderByDescending(p => p.OBJ_SysData)
                .GroupBy(p => GetObjectKey(p).ToUpper())
                .Where(g => g.Count() > 1)
                .ToDictionary(g => g.Key, g => g.ToList());
        }

        private void RefreshWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the load; m_duplicatesBindingList is already replaced at
            // this point.
            m_view.MainForm.Activate();

            // With nothing found, both resolve buttons are disabled and key regeneration is
            // hidden.
            if (m_duplicatesBindingList.Count == 0)
            {
                m_view.ResolveButton.Enabled = false;
                m_view.ResolveSelectedButton.Enabled = false;
                m_view.RegenerateSectionKeysButton.Visible = false;
            }
            else
            {
                m_view.ResolveButton.Enabled = true;
                m_view.ResolveSelectedButton.Enabled = true;

                // Key regeneration is offered only for the PlrSuffix naming format and only if
                // some section group differs in its end nodes; with other formats its visibility
                // is left as it was.
                if (m_model.ProjectAutonaming == AutoNaming.AutoNameFormat.PlrSuffix)
                {
                    var sectionIdsWithDifferentNodes = GetSectionIdsForKeysWithDifferentNodes();
                    m_view.RegenerateSectionKeysButton.Visible = sectionIdsWithDifferentNodes.Count > 0;
                }
            }


            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker != null)
            {
                worker.DoWork -= RefreshWorker_DoWork;
                worker.RunWorkerCompleted -= RefreshWorker_RunWorkerCompleted;
            }
        }


        private GridModelBindingList<GroupData> GetDataSource()
        {
            // Label is fetched once and used for every duplicate row.
            string duplicateLabel = Translation.Txt(CLASS_NAME, "DuplicateLabel", "Duplicate");

            GroupBindingList groupDataBindingList = new GroupBindingList();

            // Groups are added in key order, sections before nodes.
            foreach (var groupSections in _sectionsGroup.OrderBy(t => t.Key))
            {
                GroupData groupData = new GroupData(FormatGroupName(SewerItemType.Section, groupSections.Key),
                                                    SewerItemType.Section);

                groupData.DuplicatedSections = new SectionBindingList();
                // Counter 1 is the member with the highest OBJ_SysData, because of the sorting in
                // the load methods.
                int counter = 1;
                foreach (TORLATIX.ValvaRia.Data.EF.SECTION row in groupSections.Value)
                {
                    // Missing node references become Guid.Empty, rows flagged as laterals get the
                    // Lateral type, and a missing sort order counts as 1.
                    groupData.DuplicatedSections.Add(new DuplicateSectionData(FormatDuplicateName(duplicateLabel, counter, GetObjectKey(row)), row.OBJ_Key, row.OBJ_PK, row.OBJ_FromNode_REF ?? Guid.Empty, row.OBJ_ToNode_REF ?? Guid.Empty, row.V_OBJ_IsLateral ? SewerItemType.Lateral : SewerItemType.Section, counter,  row.OBJ_SortOrder ?? 1));
                    counter++;
                }
                groupDataBindingList.Add(groupData);
            }

            foreach (var groupNodes in _nodesGroup.OrderBy(t => t.Key))
            {
                GroupData groupData = new GroupData(FormatGroupName(SewerItemType.Node, groupNodes.Key), SewerItemType.Node);
                groupData.DuplicatedNodes = new NodeBindingList();
                int counter = 1;
                foreach (TORLATIX.ValvaRia.Data.EF.NODE row in groupNodes.Value)
                {
                    groupData.DuplicatedNodes.Add(new DuplicateNodeData(FormatDuplicateName(duplicateLabel, counter, GetObjectKey(row)), row.OBJ_Key, row.OBJ_PK, SewerItemType.Node, counter, row.OBJ_SortOrder ?? 1));
                    counter++;
                }
                groupDataBindingList.Add(groupData);
            }

            // Node keys are filled in afterwards with one query rather than one per section.
            UpdateNodeKeys(groupDataBindingList);
            return groupDataBindingList;
        }

        /// <summary>
        /// Updates node keys
        /// </summary>
        /// <param name="list">The list of objects</param>
        private void UpdateNodeKeys(BindingList<GroupData> list)
        {
            // A set, so a node shared by several sections is queried once; Guid.Empty from missing
            // references is included too.
            HashSet<Guid> nodeIds = new HashSet<Guid>();
            foreach (var sections in list.Where(x => x.DuplicatedSections != null).Select(x => x.DuplicatedSections))
            {
                sections.ForEach(x =>
                {
                    nodeIds.Add(x.FromNodeId);
                    nodeIds.Add(x.ToNodeId);
                });
            }

            // No section groups means no node lookup is needed.
            if (nodeIds.Count == 0)
                return;


            // Load keys into dictionary
            Dictionary<Guid, string> nodeKeys = null;
            // Loads only the needed node keys by primary key.
            m_model.CurrentUserDatabase.ExecuteAction(dbContext =>
                {
                    nodeKeys = dbContext.NODE
                        .Where(x => nodeIds.Contains(x.OBJ_PK))
                        .Select(x => new { x.OBJ_PK, x.OBJ_Key })
                        .ToDictionary(x => x.OBJ_PK, x => x.OBJ_Key);
                });

            // Assign keys to objects
            foreach (var sections in list.Where(x => x.DuplicatedSections != null).Select(x => x.DuplicatedSections))
            {
                sections.ForEach(x =>
                {
                    // Ids with no matching node, such as Guid.Empty, leave the section's node key
                    // unchanged.
                    if (nodeKeys.TryGetValue(x.FromNodeId, out string fromKey))
                        x.FromNodeKey = fromKey;
                    if (nodeKeys.TryGetValue(x.ToNodeId, out string toKey))
                        x.ToNodeKey = toKey;
                });
            }
        }


        private static string FormatGroupName(SewerItemType type, string key)
        {
            // For example Section and "AB1" give "Section: AB1".
            return string.Format("{0}: {1}", type, key);
        }

        private static string FormatDuplicateName(string duplicateLabel, int counter, string key)
        {
            // For example label "Duplicate", counter 2 and key "AB1" give "Duplicate # 2: AB1".
            return string.Format("{0} # {1}: {2}", duplicateLabel, counter, key);
        }

        private void ResolveAll(object sender, EventArgs e)
        {
            // A second click during a run cancels it: the flag is cleared and the resolver is told
            // to stop, and the button gets its normal icon back.
            if (m_isResolveProcessRunning)
            {
                this.m_isResolveProcessRunning = false;
                m_resolver.IsCancel = true;
                m_view.CloseButton.Enabled = true;
                m_view.ResolveButton.Image = ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("SearchAndReplace");
            }
            else
            {
                // Nothing is changed unless the user confirms.
                if (MessageBox.Show(m_warningMessage, m_view.MainForm.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;

                // The button becomes a cancel button, and the grid and close button are locked
                // until the worker completes.
                m_view.ResolveButton.Image = ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
                m_view.Grid.Enabled = false;
                m_view.CloseButton.Enabled = false;
                this.resolveAllConflictsWorker.RunWorkerAsync();
            }
        }

        private void ResolveSingle(object sender, EventArgs e)
        {
            ResolveSelectedItems(true);
        }

        private void ResolveSelected(object sender, EventArgs e)
        {
            ResolveSelectedItems(false);
        }

        private void ResolveSelectedItems(bool singleRecord)
        {
            // Runs on the UI thread with a loading box, unlike resolve-all.
            if (MessageBox.Show(m_warningMessage, m_view.MainForm.Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            LoadingBoxGateway.Show(m_view.MainForm);

            // Statistics are cleared so the final report covers only this run.
            Statistics.Clear();

            // GetItemsToResolve returns a copy, so resolved groups can be removed from the binding
            // list inside this loop.
            foreach (GroupData data in GetItemsToResolve(singleRecord))
            {
                bool resolved = false;
                switch (data.Type)
                {
                    case SewerItemType.Node:
                        // The resolver receives the negation of singleRecord as its second
                        // argument; laterals and sections share ResolveSection.
                        resolved = m_resolver.ResolveNode(data, !singleRecord);
                        break;
                    case SewerItemType.Lateral:
                    case SewerItemType.Section:
                        resolved = m_resolver.ResolveSection(data, !singleRecord);
                        break;
                }
                if (resolved)
                    m_duplicatesBindingList.Remove(data);
            }
            ((TORLATIX.ValvaRia.Database.Database)m_resolver.UserDatabase).Commit(true, false);
            // Reached after the resolver's database is committed once for all groups.
            LoadingBoxGateway.Close();
            Statistics.Show();
        }

        private List<GroupData> GetItemsToResolve(bool single)
        {
            IEnumerable<GroupData> data = null;

            // The group is found by the Name cell of the active row, which is the text from
            // FormatGroupName; First throws if no group has that name.
            if (single)
                data = new List<GroupData>() { m_duplicatesBindingList.First(d => d.Name == (string)m_view.Grid.ActiveRow.Cells["Name"].Value) };
            else
                data = m_duplicatesBindingList;

            return data.ToList();
        }

        private void ResolveAllConflictsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cancellation state is reset on each start so an earlier cancel does not stop this
            // run.
            m_isResolveProcessRunning = true;
            m_resolver.IsCancel = false;
            ResolveAllConflicts();
        }

        private void ResolveAllConflictsWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Receives the percentage from ReportOnProgressbar on the UI thread.
            m_view.ProgressBar.Value = e.ProgressPercentage;
        }

        private void ResolveAllConflictsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the running flag even after a cancelled run; this handler runs on the UI
            // thread.
            m_isResolveProcessRunning = false;
            Statistics.Show();
            m_view.ProgressBar.Value = 0;
            // Reloads the grid here on the UI thread, so resolved groups vanish before the buttons
            // are re-enabled.
            PrepareDataSource();
            // Resolve stays available only if groups remain after the reload.
            m_view.ResolveButton.Enabled = m_view.Grid.Rows.Count != 0;
            m_view.CloseButton.Enabled = true;
            m_view.Grid.Enabled = true;
            m_view.ResolveButton.Image = ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("SearchAndReplace");
        }

        private void ResolveAllConflicts()
        {
            Statistics.Clear();
            var secIDs = new List<Guid>();
            var nodIDs = new List<Guid>();

            // Only objects whose Checked flag is set are sent to the resolver; sections and
            // laterals go into one list.
            var dataSource = m_view.Grid.DataSource as BindingList<GroupData>;
            if (dataSource != null)
            {
                // This query is lazy and is evaluated separately for the section and node lists.
                var checkedDuplicates = dataSource
                    .SelectMany(o => o.GetDuplicates())
                    .Where(o => o.Checked);

                secIDs = checkedDuplicates
                    .Where(o => o.Type == SewerItemType.Section || o.Type == SewerItemType.Lateral)
                    .Select(o => o.PK).ToList();

                nodIDs = checkedDuplicates
                    .Where(o => o.Type == SewerItemType.Node)
                    .Select(o => o.PK).ToList();
            }

            Func<TORLATIX.ValvaRia.Data.EF.SECTION, string> sectionKeyFn;
            Func<TORLATIX.ValvaRia.Data.EF.NODE, string> nodeKeyFn;

            // With a GDMS template, the key is prefixed by the object number, matching
            // GetObjectKey.
            if (m_model.CurrentTemplateKey?.Contains("GDMS") ?? false)
            {
                sectionKeyFn = (sec) => string.Concat(sec.OBJ_Number, "__", sec.OBJ_Key);
                nodeKeyFn = (nod) => string.Concat(nod.OBJ_Number, "__", nod.OBJ_Key);
            }
            else
            {
                sectionKeyFn = (sec) => sec.OBJ_Key;
                nodeKeyFn = (nod) => nod.OBJ_Key;
            }

            // The resolver does the actual merge and calls ReportOnProgressbar to advance the
            // progress bar.
            m_resolver.ResolveAllBySql(ReportOnProgressbar, _findDuplicatesStrategy, secIDs, nodIDs,
                                    m_view.ConsiderAssetType.Checked, sectionKeyFn, nodeKeyFn);
        }

        private void RegenerateSectionKeys(object sender, EventArgs e)
        {
            // With no group whose end nodes differ, nothing is regenerated and only a reload is
            // done.
            var sectionIds = GetSectionIdsForKeysWithDifferentNodes();
            if (sectionIds.Count == 0)
            {
                Refresh(_findDuplicatesStrategy);
                return;
            }

            // Under the PlrSuffix format, suffixes are updated from the section groups before keys
            // are regenerated.
            if (m_model.ProjectAutonaming == AutoNaming.AutoNameFormat.PlrSuffix)
            {
                PlrSuffixUpdater plrSuffixUpdater = new PlrSuffixUpdater(m_model);
                plrSuffixUpdater.UpdatePlrSuffixes(m_duplicatesBindingList.Where(x => x.DuplicatedSections != null));
            }
            m_model.RegenerateSectionKeys(sectionIds);

            Refresh(_findDuplicatesStrategy);
        }

        /// <summary>
        /// Returns the ids of all sections in each group whose members do not all share the first
        /// member's from-node and to-node keys.
        /// </summary>
        private List<Guid> GetSectionIdsForKeysWithDifferentNodes()
        {
            var sectionIds = new List<Guid>();
            foreach (GroupData data in m_duplicatesBindingList.Where(x => x.DuplicatedSections != null))
            {
                bool doesDifferentNodeInPlrFormatExist = false;
                // Index 0 exists because the load methods keep only groups with two or more
                // members.
                var first = data.DuplicatedSections[0];
                string plr = first.FromNodeKey;
                string plrSuffix = first.ToNodeKey;

                for (int i = 1; i < data.DuplicatedSections.Count; i++)
                {
                    var section = data.DuplicatedSections[i];
                    if (section.FromNodeKey != plr)
                    {
                        doesDifferentNodeInPlrFormatExist = true;
                        break;
                    }

                    if (section.ToNodeKey != plrSuffix)
                    {
                        doesDifferentNodeInPlrFormatExist = true;
                        break;
                    }
                }

                if (doesDifferentNodeInPlrFormatExist)
                {
                    // The whole group is included, not only the members that differ.
                    sectionIds.AddRange(data.DuplicatedSections.Select(x => x.Id));
                }
            }

            return sectionIds;
        }

        private int ReportOnProgressbar(int currentCount, int allItemsCount)
        {
            // For example currentCount 3 of 8 gives 3 / 8 * 100 = 37.5, truncated to 37; the value
            // returned is 4, the count after this item.
            int progressPercent = (int)((currentCount++ * 1.0 / allItemsCount) * 100);
            resolveAllConflictsWorker.ReportProgress(progressPercent);
            return currentCount;
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing.
            if (isDisposed)
                return;
            isDisposed = true;

            m_view.ResolveAllEvent -= ResolveAll;
            m_view.ResolveSingleEvent -= ResolveSingle;
            m_view.ResolveSelectedEvent -= ResolveSelected;
            m_view.RegenerateSectionKeys -= RegenerateSectionKeys;

            m_view.DoubleClickRowEvent -= m_view_DoubleClickRowEvent;
            m_view.GridInitializeLayoutEvent -= m_view_GridInitializeLayoutEvent;
            m_view.GridAfterRowExpanded -= m_view_GridAfterRowExpanded;
            m_view.ContextMenuOpening -= m_view_ContextMenuOpening;

            m_view.RenameEvent -= m_view_RenameEvent;
            m_view.CloseEvent -= m_view_CloseEvent;
            m_view.RefreshEvent -= m_view_RefreshEvent;

            this.resolveAllConflictsWorker.DoWork -= ResolveAllConflictsWorker_DoWork;
            this.resolveAllConflictsWorker.ProgressChanged -= ResolveAllConflictsWorker_ProgressChanged;
            this.resolveAllConflictsWorker.RunWorkerCompleted -= ResolveAllConflictsWorker_RunWorkerCompleted;
            this.resolveAllConflictsWorker.Dispose();
        }

        /// <summary>
        /// With a GDMS template, number 12 and key "AB" give "12__AB"; otherwise the plain key,
        /// with null giving an empty string so ToUpper can be called on it.
        /// </summary>
        private string GetObjectKey(TORLATIX.ValvaRia.Data.Interfaces.IMainSewerObject obj)
        {
            if (m_model.CurrentTemplateKey?.Contains("GDMS") ?? false)
            {
                return obj.OBJ_Number + "__" + obj.OBJ_Key;
            }
            else
            {
                return obj.OBJ_Key ?? string.Empty;
            }
        }
    }
}
