/*
 * Lets a user build, save, load, delete, count and apply filter queries for the active tab, with
 * one editable grid row per condition. Rows live in m_filterModel.FilterItems, which is bound to
 * gridConditions; LoadQuery turns a VXFilterQueryDefinition into rows, and GetConditionsFromGrid
 * turns rows back into conditions joined by the All/Any choice. The query being edited is m_query,
 * an entry of the shared m_filter.Queries list; SaveQueriesToFile first copies the grid into it
 * and then writes the non-predefined queries to an XML file. PrepareUserFiledsValueList must fill
 * FilterColumns before LoadQuery or a field change resolves columns through GetSearchFieldColumn.
 */
namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
    using TORLATIX.App.ValvaRia.VX.Models;
    using TORLATIX.Core;
    using TORLATIX.Core.UI.Infrastructure;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Filter;
    using WCProject = TORLATIX.ValvaRia.WCProject;
    using global::ValvaRia.Core.Models.Conditions;
    using global::ValvaRia.SharedResources;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using TORLATIX.Core.UI.MessageDialogs;
    using TORLATIX.ValvaRia.Database.Interfaces;


    /// <summary>
    /// Dialog for creating and editing advanced filters
    /// </summary>
    public partial class VXFilterDialog : TORLATIX.Core.UI.DialogBase
    {
        #region private variables

        /// <summary>
        /// The dialog reads and changes this object's Queries list and active-tab filter in place,
        /// so queries added, removed or renamed here are visible in it before anything is written
        /// to file. The cast throws InvalidCastException if the provider holds another type.
        /// </summary>
        private VxFilter m_filter = (VxFilter)VxFilterProvider.VxFilter;
        /// <summary>
        /// Scope passed to every Translation call in this class, so all text keys of the dialog are
        /// looked up under this one name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.VXFilterDialog";
        /// <summary>
        /// Query whose conditions are shown in the grid, or null when none is selected. The Filter
        /// property returns it, and SaveQueryFromGrid is the only place that copies grid edits into
        /// it.
        /// </summary>
        private VXFilterQueryDefinition m_query;
        /// <summary>
        /// FilterItems holds the grid rows (LoadQuery binds the grid to it); FilterColumns holds
        /// the selectable columns that GetSearchFieldColumn searches.
        /// </summary>
        private VxFilterModel m_filterModel;
        /// <summary>
        /// Created on the first PrepareUserFiledsValueList call and refreshed on later calls;
        /// UpdateGridDropdowns takes the value lists of list columns from it.
        /// </summary>
        private VXFilterSearchTemplate m_searchTemplate;
        /// <summary>
        /// Set by any cell edit and by creating a query, cleared by every LoadQuery. SaveChanges
        /// only asks to save while it is true.
        /// </summary>
        private bool m_isQueryModified = false;
        /// <summary>
        /// Tab that was active at the last RefreshDisplayedFilters. SaveChanges compares it with
        /// the current tab to decide whether the query goes back to that tab through SetTabFilter
        /// or is reloaded into the grid.
        /// </summary>
        private SewerItemType m_previousFilterTab;
        /// <summary>
        /// Makes Dispose do its work only once, even when it is called a second time.
        /// </summary>
        private bool m_isDisposed;
        /// <summary>
        /// True while TryAddCustomQuery rebinds the combo and selects the new entry, so
        /// comboUserFilters_ValueChanged returns at once instead of prompting and reloading.
        /// </summary>
        private bool _savingCustomQuery;

        /// <summary>
        /// Name of the query created by clicking a grid column. SaveQueriesToFile leaves queries
        /// with this name out of the file, and Save(true) asks for a new name for them. It is an
        /// instance field because its value comes from Translation at construction.
        /// </summary>
        private string FILTER_FROM_GRID_NAME = Translation.Txt(CLASS_NAME, "VXFilterCustomFilterName", "Custom");

        /// <summary>
        /// These keys must match the column keys of the band built in InitializeComponent; the
        /// constructor, InitializeLayout and the cell handlers all look columns up by them.
        /// </summary>
        private const string COLUMN_FILTER_FIELD = "FilterField";
        private const string COLUMN_FILTER_VALUE = "FilterValue";
        private const string COLUMN_OPERATOR = "CompareOperator";
        private const string COLUMN_ACTIONS = "Actions";
        private const string COLUMN_SEARCH_FIELD = "SearchFieldColumn";
        /// <summary>
        /// Key of the grid value list that holds the selectable columns; PrepareUserFiledsValueList
        /// removes and rebuilds it on every refresh.
        /// </summary>
        private const string VL_COLUMN_LIST = "ColumnList";

        /// <summary>
        /// PrepareListFromFilter adds a query with each of these names when no query name contains
        /// the text, and RefreshDisplayedFilters selects a combo entry found with "Default" when
        /// nothing else is selected.
        /// </summary>
        private const string DEFAULT_SECTION_FILTER_NAME = "Default section";
        private const string DEFAULT_LATERAL_FILTER_NAME = "Default lateral";
        private const string DEFAULT_NODE_FILTER_NAME = "Default node";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="VXFilterDialog"/> class.
        /// </summary>
        public VXFilterDialog()
        {
            // Must run first, since every following line uses controls that it creates.
            InitializeComponent();

            Title = Translation.Txt(CLASS_NAME, "VXFilterTitle", "Advanced filter");

            // With a sizable border the grid, which is anchored on all four sides, grows with the
            // dialog; InitializeComponent sets the minimum size.
            this.FormBorderStyle = FormBorderStyle.Sizable;

            lblLoadFilter.Text = Translation.Txt(CLASS_NAME, "VXFilterLabelLoadFiler", "Load filter");
            cbxFilterEmptyValues.Text = Translation.Txt(CLASS_NAME, nameof(cbxFilterEmptyValues), "Take into account empty values also.");
            cbxIncludeConnected.Text = Translation.Txt(CLASS_NAME, nameof(cbxIncludeConnected), "Include connected objects");
            this.lblFilterBasedOn.Text = Translation.Txt(CLASS_NAME, nameof(lblFilterBasedOn), "Filter based on");
            this.lblOfTheFollowingConditions.Text = Translation.Txt(CLASS_NAME, nameof(lblOfTheFollowingConditions), "of the following conditions:");

            // Created before RefreshDisplayedFilters at the end of the constructor, which clears
            // and fills both of its lists.
            m_filterModel = new VxFilterModel();

            this.SetIconPaddingForSizableDialog();

            // Have to make sure the columns are translated. The grid columns are the only thing
            // where the form designer forgets to add Translation-methods. So we have to make an
            // exception here and translate the headers (the labels are translated always).
            foreach (UltraGridColumn column in gridConditions.DisplayLayout.Bands[0].Columns)
            {
                // The switch matches on the caption, which at this point is expected to still
                // equal the column key; once translated, a caption no longer matches any case.
                switch (column.Header.Caption)
                {
                    case COLUMN_FILTER_FIELD:
                        column.Header.Caption = Translation.Txt(CLASS_NAME, "VXFilterColumnCaption_ColumnName", "Column");
                        break;

                    case COLUMN_OPERATOR:
                        column.Header.Caption = Translation.Txt(CLASS_NAME, "VXFilterColumnCaption_Operator", "Operator");
                        break;

                    case COLUMN_FILTER_VALUE:
                        column.Header.Caption = Translation.Txt(CLASS_NAME, "VXFilterColumnCaption_Value", "Value");
                        // Value cells accept null and start as null, so an unset value reaches
                        // GetConditionsFromGrid as null rather than as an empty string.
                        column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
                        column.DefaultCellValue = null;
                        column.CellAppearance.BackColorDisabled = System.Drawing.SystemColors.InactiveCaption;

                        break;

                    case COLUMN_ACTIONS:
                        // The Actions column only shows the per-row delete button that
                        // InitializeLayout gives an image, so it has no header text.
                        column.Header.Caption = string.Empty;
                        break;
                    case COLUMN_SEARCH_FIELD:
                        // This column holds the resolved SearchColumn object of each row and is
                        // kept out of view.
                        column.Hidden = true;
                        break;
                }
            }
            AddFunctionButton(btnApplyFilter);
            AddFunctionButton(btnShowMathRecordsCount);
            AddFunctionButton(btnAddCondition);

            // The DataValue, "AND" or "OR", is what GetConditionsFromGrid copies into each
            // condition's LogicOperator; only the text shown is translated.
            comboAllAny.Items.AddRange(new ValueListItem[]
            {
                new ValueListItem("AND", Translation.Txt(CLASS_NAME, "ultraComboAll", "All")),
                new ValueListItem("OR", Translation.Txt(CLASS_NAME, "ultraComboAny", "Any"))
            });

            // DropDownList limits the choice to the two entries above; GetConditionsFromGrid calls
            // ToString on the value, which LoadQuery first sets to "AND".
            comboAllAny.DropDownStyle = DropDownStyle.DropDownList;

            // Loads the column list, the saved queries and the active tab's query before the
            // dialog is first shown.
            RefreshDisplayedFilters();
        }

        /// <summary>
        /// Show filters using selected grid column or refresh current filter.
        /// </summary>
        /// <param name="columnInfo">Info of grid column which was clicked.</param>
        /// <param name="parentForm">This dialog's parent form.</param>
        public static void ShowFilters(GridColumnInfo columnInfo, Form parentForm = null)
        {
            // Shown modeless with Show, so this method returns at once; the Closed handler
            // disposes the dialog, and the m_isDisposed guard makes any further Dispose call
            // return early.
            var dlg = new VXFilterDialog();

            if (columnInfo != null)
            {
                // Turns the clicked column into a condition row before the dialog appears.
                dlg.UpdateFilterAfterGridFilterClick(columnInfo);
            }
            

            dlg.Closed +=
                (sender, e) =>
                {
                    ((VXFilterDialog)sender).Dispose();
                    sender = null;
                };

            dlg.Show(parentForm);
        }

        private void UpdateFilterAfterGridFilterClick(GridColumnInfo columnInfo)
        {
            // Bound names use "|" between parts, while the column list uses "." (see
            // PrepareUserFiledsValueList), so for example "A|B" becomes "A.B" before it is matched
            // against FilterColumns.
            var filterField = columnInfo.BoundColumn.Replace("|", ".");

            // With a user filter already active and loaded on the tab, the clicked column is added
            // to the current conditions. A field that is already listed is not added twice.
            if (m_filter.IsActiveTabFilterActive && m_query != null)
            {
                // Clicking a column that is already a condition of the loaded filter leaves the
                // grid unchanged.
                if (m_filterModel.FilterItems.Any(x => x.FilterField == filterField))
                {
                    return;
                }
            }
            else
            {
                // Without an active user filter, the query for grid clicks of the current tab type
                // is reused, or created and added to the shared list; SaveQueriesToFile keeps it
                // out of the file until it is renamed.
                m_query = m_filter.Queries.FirstOrDefault(x => x.CustomQueryName == FILTER_FROM_GRID_NAME && x.FilterType == WCProject.CurrentProject.ActiveTabSewerType);

                if (m_query == null)
                {
                    m_query = new VXFilterQueryDefinition()
                    {
                        Name = FILTER_FROM_GRID_NAME,
                        Predefined = false,
                        NodeQuery = WCProject.CurrentProject.ActiveSecLatNod == "NOD",
                        FilterType = WCProject.CurrentProject.ActiveTabSewerType,
                        Conditions = new List<VXFilterQueryCondition>()
                    };

                    m_filter.Queries.Add(m_query);
                }

                // LoadQuery resets the grid, LoadUserFilters rebinds the combo so the query is
                // listed, and setting Value then selects it by name.
                LoadQuery(m_query);
                LoadUserFilters();
                comboUserFilters.Value = m_query.Name;

                // Set after LoadQuery, which clears the flag, so leaving this query later asks
                // whether to save it.
                m_isQueryModified = true;

                // Clears any rows a reused query brought along, so the clicked column becomes the
                // only condition.
                m_filterModel.FilterItems.Clear();
            }

            
            // The row has a field and a resolved column but no operator yet; LoadOperators selects
            // the first operator of the column's list when the cell holds none.
            var newRow = new VxFilterGridItem
            {
                SearchFieldColumn = GetSearchFieldColumn(filterField),
                FilterField = filterField
            };

            // Adding to the bound list makes the grid create the row, which is found by reference
            // below.
            m_filterModel.FilterItems.Add(newRow);

            var actualRow = gridConditions.Rows.FirstOrDefault(x => ReferenceEquals(x.ListObject, newRow));

            // Operator and value lists are set per cell, so the new row needs them right away.
            UpdateGridDropdowns(newRow, actualRow.Cells);
        }

        /// <summary>
        /// Refresh filters displayed currently.
        /// </summary>
        public void RefreshDisplayedFilters()
        {
            // Offers to save edits made to the current query before the active tab's state
            // replaces it.
            SaveChanges();

            // Stored so the next SaveChanges can tell whether the tab has changed since this
            // refresh.
            m_previousFilterTab = m_filter.ActiveTab;
            UpdateUIEnabled();

            lblMatchRecordsMessage.Text = string.Empty;

            // With no active tab the controls are disabled and nothing is loaded, so the message
            // stays empty.
            if (m_filter.ActiveTab == SewerItemType.NotDefined)
            {
                return;
            }

            // Only a user query of the active tab is loaded; a predefined query or none gives
            // null, which leaves the grid empty.
            m_query = m_filter.ActiveTabQuery != null && m_filter.ActiveTabQuery.Predefined == false
                ? m_filter.ActiveTabQuery
                : null;

            lblMatchRecordsMessage.Text = string.Empty;
            
            // Must come before LoadQuery, which resolves each condition's column through
            // FilterColumns.
            PrepareUserFiledsValueList();
            LoadQuery(m_query);
            LoadUserFilters();

            // A loaded query is selected by name; otherwise a default entry is selected when the
            // combo has entries and none is selected yet.
            if (m_query != null)
            {
                comboUserFilters.Value = m_query.Name;
                return;
            }

            if(comboUserFilters.SelectedItem == null && comboUserFilters.Items.Count > 0)
            {
                comboUserFilters.SelectedIndex = comboUserFilters.FindString("Default");
            }
        }

        private void UpdateUIEnabled()
        {
            // True for every defined tab, not only node tabs.
            var isNodeTab = m_filter.ActiveTab != SewerItemType.NotDefined;

            btnApplyFilter.Enabled = isNodeTab;
            btnDelete.Enabled = isNodeTab;
            btnAddCondition.Enabled = isNodeTab;
            btnDelete.Enabled = isNodeTab;
            btnNewQuery.Enabled = isNodeTab;
            btnSave.Enabled = isNodeTab;
            gridConditions.Enabled = isNodeTab;
            comboUserFilters.Enabled = isNodeTab;
            cmdOk.Enabled = isNodeTab;
        }

        /// <summary>
        /// Gets the filter which is returned as result.
        /// </summary>
        /// <value>The VxFilter.</value>
        public VXFilterQueryDefinition Filter
        {
            get
            {
                // Returns the stored query, not the separate query object that ApplyFilter builds
                // and sends to the active tab.
                return m_query;
            }
        }

        /// <summary>
        /// With no rows, OK closes with DialogResult.Ignore and applies nothing, while Cancel keeps
        /// the dialog open. Otherwise the filter is applied, saved and the dialog closed.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (m_filterModel.FilterItems == null || m_filterModel.FilterItems.Count == 0)
            {
                var result = VXMessageBox.Show(this,
                    Translation.Txt(CLASS_NAME, "VXFilterMsgApplyInfoNoConditions", "Filter cannot be apply because it is empty.\nClick Ok to discard changes or Cancel to continue editing."),
                    Translation.Txt(CLASS_NAME, "VXFilterMsgApplyTitleNoConditions", "Filter configuration has not been completed"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);

                if (result == DialogResult.OK)
                {
                    DialogResult = DialogResult.Ignore;
                    Close();
                }

                return;
            }

            // close dialog only if query is valid (filter is not empty + template are filled)
            if (!ApplyFilter())
            {
                return;
            }

            // By this point the filter has already been applied to the active tab; the dialog
            // closes whatever Save returns.
            DialogResult = DialogResult.OK;
                                  
            Save();
            Close();
        }

        /// <summary>
        /// Closes without the SaveChanges prompt; queries added to the shared list during this
        /// session stay there in memory.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();            
        }

        private void btnNewQuery_Click(object sender, EventArgs e)
        {
            // NewFilter first checks unsaved work, then asks for a name.
            NewFilter();
        }

        /// <summary>
        /// Ignored while TryAddCustomQuery changes the selection. SaveChanges can also stop the
        /// switch: it returns false when the user chose to save, saving failed and the tab is the
        /// same, after reselecting the current query.
        /// </summary>
        private void comboUserFilters_ValueChanged(object sender, EventArgs e)
        {
            if (_savingCustomQuery || !SaveChanges() || comboUserFilters.SelectedItem == null)
            {
                return;
            }

            // The combo is bound to an array of query definitions, so the list object of each item
            // is the query itself.
            m_query = (VXFilterQueryDefinition)comboUserFilters.SelectedItem.ListObject;

            LoadQuery(m_query);
            comboUserFilters.Value = m_query.Name;
        }

        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            // Rows need a query to belong to; without one, the new row could not be saved or
            // applied.
            if (m_query == null)
            {
                VXMessageBox.Show(
                    this,
                    Translation.Txt(CLASS_NAME, "AddConditionNoFilterSelectedMessage", "Please select filter before adding condition."));
                return;
            }

            // The empty row has no field, so InitializeRow leaves its operator list unset until a
            // field is picked.
            m_filterModel.FilterItems.Add(new VxFilterGridItem());
        }

        /// <summary>
        /// Runs when the grid builds its layout. Both field and operator cells become DropDownList,
        /// so only entries from their value lists can be chosen.
        /// </summary>
        private void gridConditions_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Columns[COLUMN_ACTIONS].CellButtonAppearance.Image = Resources.ButtonIcon16x16("Delete");
            e.Layout.Bands[0].Columns[COLUMN_FILTER_FIELD].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            e.Layout.Bands[0].Columns[COLUMN_OPERATOR].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
        }

        private void gridConditions_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            // Empty input is stored as null on the item and the grid's own update is cancelled.
            // This holds for every column: clearing a field or operator cell also sets FilterValue
            // to null and keeps the old field or operator.
            if (e.NewValue is DBNull || string.IsNullOrEmpty(e.NewValue?.ToString()))
            {
                // fix, otherwise filter builder complains after
                var list = e.Cell.Row.ListObject as VxFilterGridItem;

                if (list != null)
                {
                    list.FilterValue = null;

                    e.Cancel = true;
                }
            }
        }

        private void gridConditions_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Only a change of field needs the column, operator list and value list rebuilt.
            if (e.Cell.Column.Key != COLUMN_FILTER_FIELD)
            {
                return;
            }

            var item = (VxFilterGridItem)e.Cell.Row.ListObject;

            if (item == null)
            {
                return;
            }

            // The new field's SearchColumn decides the operator list and the value editor below.
            item.SearchFieldColumn = GetSearchFieldColumn(item.FilterField);

            var rowCells = e.Cell.Row.Cells;

            UpdateGridDropdowns(item, rowCells);

            // The old value may not fit the new column's type or list, so it is reset.
            rowCells[COLUMN_FILTER_VALUE].Value = null;
        }

        /// <summary>
        /// Marshals onto the dialog's thread with Invoke when called from another thread; button
        /// clicks already arrive on that thread.
        /// </summary>
        private void UpdateMatchRecordsCountThreadSafe()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)UpdateMatchRecordsCountThreadSafe);
                return;
            }

            UpdateMatchRecordsCount();
        }

        private void UpdateMatchRecordsCount()
        {
            try
            {
                // Commits the edit still pending in the active cell to its bound item, so the
                // count uses what is on screen. If committing throws, the message is cleared and
                // no count is made.
                this.gridConditions.UpdateData();
            }
            catch (Exception)
            {
                // Ignore
                lblMatchRecordsMessage.Text = string.Empty;
                return;
            }

            if (m_filterModel.FilterItems == null || m_filterModel.FilterItems.Count == 0)
            {
                lblMatchRecordsMessage.Text = string.Empty;
                return;
            }

            // A row counts only with a resolved column and an operator. While any row lacks one,
            // Save and OK stay disabled until a later count or UpdateUIEnabled enables them again.
            var containsInvalidRows = m_filterModel.FilterItems.Any(row => row.SearchFieldColumn == null || String.IsNullOrWhiteSpace(row.CompareOperator));

            if (containsInvalidRows)
            {
                this.btnSave.Enabled = false;
                this.cmdOk.Enabled = false;
                lblMatchRecordsMessage.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogLabelPleaseFillAllColumns", "Please fill all columns");
                return;
            }

            this.btnSave.Enabled = true;
            this.cmdOk.Enabled = true;
            
            // A separate query object, so counting leaves m_query and its stored conditions
            // untouched.
            var query = GridItemsToQueryDefinition();
                        
            int numberOfRecords = 0;

            try
            {
                // The project's ActiveSecLatNod selects the query: "NOD" counts NODE records,
                // "SEC" counts SECTION records after GetOnlySections, and any other value counts
                // SECTION records as laterals after GetOnlyLaterals.
                if (WCProject.CurrentProject.ActiveSecLatNod == "NOD")
                    numberOfRecords = m_filter.PrepareQuery<NODE>(query, SewerItemType.Node).ExecuteKeyQuery().Count();
                else if (WCProject.CurrentProject.ActiveSecLatNod == "SEC")
                {
                    query.Conditions.GetOnlySections();
                    numberOfRecords = m_filter.PrepareQuery<SECTION>(query, SewerItemType.Section).ExecuteKeyQuery().Count();
                }
                else
                {
                    query.Conditions.GetOnlyLaterals();
                    numberOfRecords = m_filter.PrepareQuery<SECTION>(query, SewerItemType.Lateral).ExecuteKeyQuery().Count();
                }
            }
            catch (Exception ex)
            {
                // After an error numberOfRecords stays 0, so the label below still reports that no
                // row matches.
                ProgressNotification.ProgressException(this,
                    ExceptionHandling.CreateException("TORLATIX.App.ValvaRia.VX.DIALOGS", "VxFilterDialog", 0,
                    Translation.Msg(CLASS_NAME, "FilterError",
                    "While trying to filter data, an error has occured. Exception: {0}, InnerException: {1}",
                    ex, ex.InnerException)));
            }

            if (numberOfRecords == 0)
            {
                // Not a single record found
                lblMatchRecordsMessage.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogLabelMoMatch", "There is no row matching current criteria");
            }
            else
            {
                // n records found
                lblMatchRecordsMessage.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogLabelResultsFound", "{0} records found", numberOfRecords);
            }
        }


        private void btnDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// true makes Save ask for a proper name when the query is the one created from a grid
        /// click.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(true);
        }

        /// <summary>
        /// Two checks come first: rows under a query with an empty name need a confirmation to
        /// discard; in every other case SaveChanges may offer to save or cancel. Declining the name
        /// dialog or giving a blank name keeps the current query.
        /// </summary>
        private void NewFilter()
        {

            // we have an unsaved new filter, ask for confirmation to discard
            // (it's in the list but with empty name, save would ask first)
            if (m_filterModel.FilterItems.Count > 0 && String.IsNullOrEmpty(m_query.Name))
            {
                string message = Translation.Txt(CLASS_NAME, "VXFilterDialogDiscardCustomQuery", "Do you want to discard this query?");
                var result = VXMessageBox.Show(
                    this,
                    message, "", MessageBoxButtons.OKCancel);

                if (result != DialogResult.OK)
                    return;
            }

            else if (!SaveChanges())
            {
                return;
            }

            // The using statement has no braces, so it covers only the following if statement.
            using (var dlg = new VXFilterDialogNewFilterName())
            
            if (dlg.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.FilterName))
            {
                // NodeQuery and FilterType follow the current project, so PrepareListFromFilter
                // lists the new query on this same tab.
                m_query = new VXFilterQueryDefinition()
                {
                    Name = dlg.FilterName,
                    Predefined = false,
                    NodeQuery = WCProject.CurrentProject.ActiveSecLatNod == "NOD",
                    FilterType = WCProject.CurrentProject.ActiveTabSewerType,
                    Conditions = new List<VXFilterQueryCondition>()
                };

                // Only added in memory; it reaches the file when Save runs.
                m_filter.Queries.Add(m_query);

                LoadQuery(m_query);
                LoadUserFilters();
                comboUserFilters.Value = m_query.Name;
                // Set after LoadQuery, which clears the flag, so switching away asks about this
                // query.
                m_isQueryModified = true;

                // One empty row to start with, so the user can pick a field at once.
                m_filterModel.FilterItems.Add(new VxFilterGridItem());
            }
        }

        /// <summary>
        /// Returns false only when the user chose Yes, saving failed and the tab did not change.
        /// After No, or a failed save on a changed tab, the grid edits are dropped: only
        /// SaveQueriesToFile copies them into m_query.
        /// </summary>
        private bool SaveChanges()
        {
            if (m_query != null && m_isQueryModified)
            {
                var result = VXMessageBox.Show(this,
                    Translation.Txt(CLASS_NAME, "VXFilterSaveChanges", "Do you want to save changes?"),
                    Translation.Txt(CLASS_NAME, "VXFilterSaveChangesTitle", "Save changes"),
                    MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    if (Save())
                    {
                        return true;
                    }

                    if (m_previousFilterTab == m_filter.ActiveTab)
                    {
                        // Puts the combo back on the query whose unsaved rows are still in the
                        // grid.
                        comboUserFilters.SelectedIndex = comboUserFilters.FindStringExact(m_query.Name);

                        return false;
                    }
                }

                // A query without stored conditions is dropped from the list; for example a query
                // made by NewFilter and never saved has none, even though the grid shows one empty
                // row.
                if (m_query.Conditions.Count == 0)
                {
                    m_filter.Queries.Remove(m_query);
                    m_query = null;
                }

                // When the tab changed, the query, possibly null from the step above, is set as
                // the previous tab's filter; on the same tab the grid and combo are reloaded from
                // the stored conditions.
                if (m_previousFilterTab != m_filter.ActiveTab)
                {
                    m_filter.SetTabFilter(m_previousFilterTab, m_query);
                }
                else
                {
                    LoadQuery(m_query);
                    LoadUserFilters();
                }
            }

            return true;
        }

        #region save/delete query

        /// <summary>
        /// After the user confirms, the query leaves the shared list, is cleared as the active tab
        /// filter if it was that filter, the file is rewritten, and the grid is emptied.
        /// </summary>
        private void Delete()
        {
            string title = Translation.Txt(CLASS_NAME, "VXFilter_deleteConfirmationMsg", "Are you sure want to delete filter: ");
            string questionMark = Translation.Txt(CLASS_NAME, "VXFilter_deleteConfirmationQuestionMark", "?");

            if (m_query != null && VXMessageBox.Show(
                    this,
                    title + m_query.Name + questionMark,
                    Translation.Txt(CLASS_NAME, "VXFilter_deleteConfirmationTitle", "Delete filter?"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_filter.Queries.Remove(m_query);

                if (m_filter.ActiveTabQuery != null && m_filter.ActiveTabQuery.Equals(m_query))
                {
                    m_filter.ClearActiveTabFilter();
                }

                // Must run while m_query is still set, because SaveQueriesToFile first copies the
                // grid into m_query.
                SaveQueriesToFile();
                m_query = null;

                // LoadQuery(null) clears the rows; LoadUserFilters rebinds the combo without the
                // deleted query.
                LoadQuery(m_query);
                LoadUserFilters();
            }
        }

        /// <summary>
        /// Checks run in order: at least one row, every row with a column and an operator, a name
        /// for an unnamed query, and with askForNameOfFilterCreatedFromGrid a new name for the
        /// grid-click query. Any failure shows a message and returns false before the file is
        /// touched.
        /// </summary>
        private bool Save(bool askForNameOfFilterCreatedFromGrid = false)
        {
            if (m_filterModel.FilterItems == null || m_filterModel.FilterItems.Count == 0)
            {
                VXMessageBox.Show(this,
                    Translation.Txt(CLASS_NAME, "VXFilterMsgInfoNoConditions", "Filter cannot be empty"),
                    Translation.Txt(CLASS_NAME, "VXFilterMsgTitleNoConditions", "Filter configuration has not been completed"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }

            var containsInvalidRows = m_filterModel.FilterItems.Any(row => row.SearchFieldColumn == null || String.IsNullOrWhiteSpace(row.CompareOperator));

            if (containsInvalidRows)
            {
                VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "VXFilterDialogFailedToSaveInvalidData", "Save failed. Filter data is invalid."));
                return false;
            }

            if (m_filterModel.FilterItems.Count > 0)
            {
                // An unnamed query gets its name, and is added to the list, through
                // TryAddCustomQuery.
                if (string.IsNullOrEmpty(m_query.Name) && !TryAddCustomQuery())
                {
                    return false;
                }

                // When creating filter from grid, ask for filter name after insert in case it is not done so already.
                if (askForNameOfFilterCreatedFromGrid && m_query.Name == FILTER_FROM_GRID_NAME)
                {
                    using (var dlg = new VXFilterDialogNewFilterName())
                    {
                        if (dlg.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.FilterName))
                        {
                            m_query.Name = dlg.FilterName;
                        }
                        else
                        {
                            VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "VXFilterDialogInvalidQueryName", "Invalid query name."));
                            return false;
                        }
                    }
                }
            }

            return SaveQueriesToFile();
        }

        /// <summary>
        /// The flag is set around the rebind and the selection so that
        /// comboUserFilters_ValueChanged returns early; the last combo entry is selected as the
        /// place where the just added query is expected to appear.
        /// </summary>
        private bool TryAddCustomQuery()
        {
            using (var dlg = new VXFilterDialogNewFilterName())
            {
                if (dlg.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.FilterName))
                {
                    _savingCustomQuery = true;

                    m_query.Name = dlg.FilterName;
                    m_filter.Queries.Add(m_query);

                    LoadUserFilters();

                    comboUserFilters.SelectedIndex = comboUserFilters.Items.Count - 1;

                    _savingCustomQuery = false;

                    return true;
                }

                VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "VXFilterDialogInvalidQueryName", "Invalid query name."));
                return false;
            }
        }

        /// <summary>
        /// Builds a query for counting only: it has no Name, and IncludeConnected keeps its default
        /// value.
        /// </summary>
        private VXFilterQueryDefinition GridItemsToQueryDefinition()
        {
            var query = new VXFilterQueryDefinition
            {
                FilterEmptyValues = cbxFilterEmptyValues.Checked,
                FilterType = WCProject.CurrentProject.ActiveTabSewerType,
                Conditions = null
            };

            query.Conditions = GetConditionsFromGrid();

            var conditionsNum = query.Conditions.Count;

            if (conditionsNum > 0)
            {
                query.Conditions[conditionsNum - 1].LogicOperator = string.Empty;
                query.Conditions[conditionsNum - 1].LogicOperatorTranslation = string.Empty;
            }

            return query;
        }

        /// <summary>
        /// Each row becomes one condition, and every condition gets the same All/Any operator
        /// except the last, which is cleared; three rows with "Any" give "OR", "OR" and "".
        /// ApplyFilter, Save and the match count check that every row has a resolved column before
        /// reaching this point.
        /// </summary>
        private List<VXFilterQueryCondition> GetConditionsFromGrid()
        {
            var conditions = new List<VXFilterQueryCondition>();

            var logicOperator = comboAllAny.Value.ToString();

            foreach (var filterItem in m_filterModel.FilterItems)
            {
                var searchColumn = filterItem.SearchFieldColumn;

                var tableName = searchColumn.TableName;

                // When the template column's bound property refers to another object, the
                // condition uses that object's name as its table.
                if (searchColumn.TemplateColumn?.BoundProperty.RefersTo != null)
                {
                    tableName = searchColumn.TemplateColumn.BoundProperty.RefersTo.ObjectName;
                }

                conditions.Add(
                    new VXFilterQueryCondition
                    {
                        TableName = tableName,
                        Column = searchColumn.BoundColumn,
                        ColumnType = searchColumn.DataType,
                        LogicOperator = logicOperator,
                        Operator = filterItem.CompareOperator,
                        Value = filterItem.FilterValue == null ? null : filterItem.FilterValue.ToString()
                    });
            }

            var conditionsNum = conditions.Count;

            if (conditionsNum > 0)
            {
                conditions[conditionsNum - 1].LogicOperator = string.Empty;
                conditions[conditionsNum - 1].LogicOperatorTranslation = string.Empty;
            }

            return conditions;
        }

        /// <summary>
        /// Overwrites the stored conditions and both check box flags of m_query with the state of
        /// the grid.
        /// </summary>
        private void SaveQueryFromGrid()
        {
            m_query.Conditions = GetConditionsFromGrid();
            m_query.FilterEmptyValues = cbxFilterEmptyValues.Checked;
            m_query.IncludeConnected = cbxIncludeConnected.Checked;
        }

        /// <summary>
        /// Rewrites the whole file on every call, holding every query that is neither predefined
        /// nor named FILTER_FROM_GRID_NAME. It returns true whenever it does not throw; an
        /// exception from writing the file reaches the caller.
        /// </summary>
        private bool SaveQueriesToFile()
        {
            SaveQueryFromGrid();

            var fileName = Path.Combine(TORLATIX.Core.LOGIC.V9DataStructure.RootFolder, "Common\\Config\\FilterUserConfig.conf");

            // Filters the shared list, so queries added in memory are written too, together with
            // m_query as just updated from the grid.
            var coll = new VXFilterConfiguration
            {
                VXQueryDefinitions = m_filter.Queries.Where(x => x.Predefined == false && x.Name != FILTER_FROM_GRID_NAME).ToList()
            };

            var serializer = new XmlSerializer(typeof(VXFilterConfiguration));
            var streamWriter = new StreamWriter(fileName);
            serializer.Serialize(streamWriter, coll);
            streamWriter.Close();

            return true;
        }

        /// <summary>
        /// Load selected query definition into ui
        /// </summary>
        /// <param name="query">Query to be loaded.</param>
        private void LoadQuery(VXFilterQueryDefinition query)
        {
            // Rows are cleared and All is selected first, so a null query or one without
            // conditions leaves an empty grid; the check boxes then keep their previous states.
            m_filterModel.FilterItems.Clear();

            comboAllAny.Value = "AND";

            if (query != null && query.Conditions != null && query.Conditions.Count > 0)
            {
                cbxFilterEmptyValues.Checked = query.FilterEmptyValues;
                // Shown as checked only while the active tab has an active filter, even when the
                // query stores IncludeConnected as true.
                cbxIncludeConnected.Checked = query.IncludeConnected && m_filter.IsActiveTabFilterActive;

                foreach (var condition in query.Conditions)
                {
                    // A reference-empty condition shows its EmptyConditionColumn as the field. A
                    // condition without a column, such as the default queries' single condition,
                    // gives a row with no resolved column that has to be filled before saving.
                    var filterGridItem = new VxFilterGridItem
                    {
                        FilterField = condition.IsReferenceEmptyCondition ? condition.EmptyConditionColumn : condition.Column,
                        CompareOperator = condition.Operator,
                        FilterValue = condition.Value,
                        SearchFieldColumn = GetSearchFieldColumn(condition.IsReferenceEmptyCondition ? condition.EmptyConditionColumn : condition.Column)
                    };
                    m_filterModel.FilterItems.Add(filterGridItem);
                }

                // All conditions share one operator, so the first non-empty one restores the
                // choice; "OR", "OR", "" selects Any, and conditions with none fall back to "AND".
                comboAllAny.Value = query.Conditions.Where(x => !string.IsNullOrEmpty(x.LogicOperator)).Select(x => (object)x.LogicOperator).FirstOrDefault() ?? "AND";
            }
            
            // Rebinding and reloading rebuild the rows, and InitializeRow then sets up their
            // operator and value lists.
            this.gridConditions.DataSource = this.m_filterModel.FilterItems;
            gridConditions.Rows.Refresh(RefreshRow.ReloadData);

            // Loading a query does not count as a change.
            m_isQueryModified = false;
        }
        /// <summary>
        /// Name serves as both display and value member, so setting comboUserFilters.Value to a
        /// query name selects that query.
        /// </summary>
        private void LoadUserFilters()
        {
            var filters = PrepareListFromFilter(m_filter, WCProject.CurrentProject.ActiveTabSewerType);

            comboUserFilters.DataSource = filters;
            comboUserFilters.DropDownStyle = DropDownStyle.DropDownList;

            comboUserFilters.DisplayMember = nameof(VXFilterQueryDefinition.Name);
            comboUserFilters.DataMember = "";
            comboUserFilters.ValueMember = nameof(VXFilterQueryDefinition.Name);
        }

        /// <summary>
        /// First makes sure the shared list has the three default queries, each with one empty
        /// condition, so SaveChanges never removes them for having no conditions. A query with a
        /// name that merely contains a default name, such as "My Default node", stops that default
        /// from being added.
        /// </summary>
        public static VXFilterQueryDefinition[] PrepareListFromFilter(VxFilter filter, SewerItemType type = SewerItemType.NotDefined)
        {
            bool takenodes = false;

            if (WCProject.CurrentProject != null)
            {
                takenodes = WCProject.CurrentProject.ActiveSecLatNod == "NOD";
            }

            if (filter.Queries.FirstOrDefault(x => x.Name.Contains(DEFAULT_SECTION_FILTER_NAME)) == null)
            {
                filter.Queries.Add(new VXFilterQueryDefinition()
                {
                    Name = DEFAULT_SECTION_FILTER_NAME,
                    Predefined = false,
                    NodeQuery = false,
                    FilterType = SewerItemType.Section,
                    Conditions = new List<VXFilterQueryCondition>() { new VXFilterQueryCondition() }
                });
            }

            if (filter.Queries.FirstOrDefault(x => x.Name.Contains(DEFAULT_LATERAL_FILTER_NAME)) == null)
            {
                filter.Queries.Add(new VXFilterQueryDefinition()
                {
                    Name = DEFAULT_LATERAL_FILTER_NAME,
                    Predefined = false,
                    NodeQuery = false,
                    FilterType = SewerItemType.Lateral,
                    Conditions = new List<VXFilterQueryCondition>() { new VXFilterQueryCondition() }
                });
            }

            if (filter.Queries.FirstOrDefault(x => x.Name.Contains(DEFAULT_NODE_FILTER_NAME)) == null)
            {
                filter.Queries.Add(new VXFilterQueryDefinition()
                {
                    Name = DEFAULT_NODE_FILTER_NAME,
                    Predefined = false,
                    NodeQuery = true,
                    FilterType = SewerItemType.Node,
                    Conditions = new List<VXFilterQueryCondition>() { new VXFilterQueryCondition() }
                });
            }            

            // Keeps user queries whose NodeQuery matches the "NOD" state (false without a project)
            // and whose type equals the given type or NotDefined; on a section tab "Default
            // section" is listed, while "Default lateral" has another type and "Default node" has
            // NodeQuery set.
            return filter.Queries.Where(x =>
                 !x.Predefined &&
                 x.NodeQuery == takenodes &&
                 (x.FilterType == type || x.FilterType == SewerItemType.NotDefined)).ToArray();
        }

        #endregion

        #region user fields

        // this is specifically for operators
        private void LoadOperators(VxFilterGridItem item, UltraGridCell cell)
        {
            // Without a resolved column the cell has no operator list.
            if (item == null || item.SearchFieldColumn == null)
            {
                cell.ValueList = null;
                return;
            }

            // A list column whose values are not all numeric gets the "BOL" operators, only equal
            // and not equal plus the empty checks if nullable; other columns use their data type.
            var columnType = item.SearchFieldColumn.HasList && !item.SearchFieldColumn.HasListOnlyNumericValues ? "BOL" : item.SearchFieldColumn.DataType;

            ValueList options;

            // Lists are shared per key in the grid layout, for example "INT_NULLABLE", and every
            // row with that key uses the same list object.
            var listKey = columnType + (item.SearchFieldColumn.IsNullable ? "_NULLABLE" : string.Empty);

            // Operator lists are shared per type and nullability key and built only once.
            if (!gridConditions.DisplayLayout.ValueLists.Exists(listKey))
            {
                options = gridConditions.DisplayLayout.ValueLists.Add(listKey);

                foreach (var operatorName in GetOperatorsForColumn(columnType, item.SearchFieldColumn.IsNullable))
                {
                    options.ValueListItems.Add(operatorName.Key, operatorName.Value);
                }
            }

            cell.ValueList = gridConditions.DisplayLayout.ValueLists[listKey];

            options = (ValueList)cell.ValueList;

            var currentValue = (cell.Value != null) ? cell.Value.ToString() : string.Empty;

            // A value not found in the list is replaced by the first operator added; a row moved
            // from a text column with "like" to an "INT" column gets ">".
            if (options.ValueListItems.Cast<ValueListItem>().All(option => option.DataValue.ToString() != currentValue))
            {
                cell.Value = options.ValueListItems[0].DataValue;
            }
        }

        /// <summary>
        /// "UKN" and any other unlisted type fall back to the default operators, which include like
        /// and not like but no empty checks.
        /// </summary>
        private Dictionary<string, string> GetOperatorsForColumn(string columnType, bool isNullable)
        {
            switch (columnType)
            {
                case "INT":
                case "DEC":
                    return GetNumberQueryOperators(isNullable);
                case "GUI":
                case "TXT":
                    return GetStringQueryOperators();
                case "DAT":
                case "TIM":
                    return GetDateTimeOperators(isNullable);
                case "BOL":
                    return GetBooleanQueryOperators(isNullable);
                default:
                    return GetDefaultQueryOperators();
            }
        }

        private Dictionary<string, string> GetDefaultQueryOperators()
        {
            return new Dictionary<string, string>()
            {
                { ">", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_g", "greater") },
                { ">=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ge", "greater or equal") },
                { "=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
                { "<>", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
                { "<", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_l", "less") },
                { "<=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_le", "less or equal") },
                { "like", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_like", "like") },
                { "not like", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_not_like", "not like") }
            };
        }

        private void AddNullableOperators(Dictionary<string, string> operators, bool isNullable)
        {
            if (isNullable)
            {
                // Appended after the other operators, so the first entry, which LoadOperators uses
                // as the fallback, does not change.
                operators.Add("is empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_empty", "is empty"));
                operators.Add("is not empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_not_empty", "is not empty"));
            }
        }

        private Dictionary<string, string> GetDateTimeOperators(bool isNullable)
        {
            var result = new Dictionary<string, string>()
            {
                { ">", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_g", "greater") },
                { ">=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ge", "greater or equal") },
                { "=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
                { "<>", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
                { "<", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_l", "less") },
                { "<=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_le", "less or equal") }
            };

            AddNullableOperators(result, isNullable);
            return result;
        }

        private Dictionary<string, string> GetStringQueryOperators()
        {
            // Text and identifier columns get the empty checks whatever their nullability, so
            // their list key differs by nullability while the entries do not.
            return new Dictionary<string, string>()
            {
                { "=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
                { "like", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_like", "like") },
                { "not like", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_not_like", "not like") },
                { "<>", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
                { "in", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_in", "IN") },
                { "not in", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_not_in", "not in") },
                { "is not empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_not_empty", "is not empty") },
                { "is empty", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_is_empty", "is empty") }
            };
        }

        private Dictionary<string, string> GetBooleanQueryOperators(bool isNullable)
        {
            var result = new Dictionary<string, string>()
            {
                { "=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
                { "<>", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
            };

            AddNullableOperators(result, isNullable);
            return result;
        }

        private Dictionary<string, string> GetNumberQueryOperators(bool isNullable)
        {
            var result = new Dictionary<string, string>()
            {
                { ">", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_g", "greater") },
                { ">=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ge", "greater or equal") },
                { "=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_e", "equal") },
                { "<>", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_ne", "not equal") },
                { "<", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_l", "less") },
                { "<=", Translation.Txt(CLASS_NAME, "VXFilterGridQueryOperator_le", "less or equal") }
            };

            AddNullableOperators(result, isNullable);
            return result;
        }

        /// <summary>
        /// Searches for column by text displayed in the combobox in the grid.
        /// </summary>
        /// <param name="searchFieldValue">non tranlsated column name - aka BoundColumn</param>
        private SearchColumn GetSearchFieldColumn(String searchFieldValue)
        {
            // Matches BoundColumn exactly, in the "A.B" form built by PrepareUserFiledsValueList.
            // SingleOrDefault throws InvalidOperationException if two columns share a BoundColumn,
            // and returns null when none matches.
            if (searchFieldValue == null)
            {
                return null;
            }

            var columnSingle = m_filterModel.FilterColumns.SingleOrDefault(f => f.BoundColumn == searchFieldValue);

            return columnSingle;
        }

        #endregion

        /// <summary>
        /// Operator and value lists are set per cell, so each row gets them when it is created.
        /// </summary>
        private void gridConditions_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            var row = (VxFilterGridItem)e.Row.ListObject;
            var rowCells = e.Row.Cells;

            UpdateGridDropdowns(row, rowCells);
        }

        /// <summary>
        /// Set up again on activation so the lists match the row's current column.
        /// </summary>
        private void gridConditions_BeforeRowActivate(object sender, RowEventArgs e)
        {
            var row = (VxFilterGridItem)e.Row.ListObject;
            var rowCells = e.Row.Cells;

            UpdateGridDropdowns(row, rowCells);
        }

        /// <summary>
        /// The operator list comes first because it may set the operator cell's value, which
        /// DisableCell reads afterwards. List columns get a sorted dropdown, columns ending in one
        /// of REF_COLUMN_ENDINGS get reference options, and any other column gets an editor for its
        /// data type.
        /// </summary>
        private void UpdateGridDropdowns(VxFilterGridItem row, CellsCollection rowCells)
        {
            // operators must be set after type is resolved

            // Setup row operators
            LoadOperators(row, rowCells[COLUMN_OPERATOR]);

            // Setup row filter values

            // Reset previously set values
            rowCells[COLUMN_FILTER_VALUE].ValueList = null;

            if (row == null || row.SearchFieldColumn == null)
            {
                return;
            }

            if (row.SearchFieldColumn.HasList)
            {
                rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
                // Nullable, NullText and MaskInput are set on the shared column, so they affect
                // the value cell of every row, not only this one.
                rowCells[COLUMN_FILTER_VALUE].Column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
                rowCells[COLUMN_FILTER_VALUE].Column.NullText = string.Empty;

                // Sorting is set on the list object that the search template returns.
                var list = m_searchTemplate.GetListForColumn(row.SearchFieldColumn);
                list.SortStyle = ValueListSortStyle.Ascending;
                rowCells[COLUMN_FILTER_VALUE].ValueList = list;
            }
            else if (m_filter.REF_COLUMN_ENDINGS.Any(row.SearchFieldColumn.BoundColumn.EndsWith))
            {
                rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
                rowCells[COLUMN_FILTER_VALUE].Column.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
                rowCells[COLUMN_FILTER_VALUE].Column.NullText = string.Empty;
                rowCells[COLUMN_FILTER_VALUE].ValueList = GetOptionsForReference(row.SearchFieldColumn);
            }
            else
            {
                // regular column - field data type

                rowCells[COLUMN_FILTER_VALUE].Column.MaskInput = string.Empty;

                // Only the styles listed here are set; a data type not listed keeps whatever style
                // the cell already had.
                switch (row.SearchFieldColumn.DataType)
                {
                    case "TXT": // char
                    case "GUI": // unique identifier
                    case "UKN":
                        rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
                        DisableCell(rowCells[COLUMN_OPERATOR], rowCells[COLUMN_FILTER_VALUE]);
                        break;
                    case "DAT": // datetime
                        rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
                        DisableCell(rowCells[COLUMN_OPERATOR], rowCells[COLUMN_FILTER_VALUE]);
                        break;
                    case "BOL": // bool
                        rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                        DisableCell(rowCells[COLUMN_OPERATOR], rowCells[COLUMN_FILTER_VALUE]);
                        break;
                    case "INT": // int64
                        rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Integer;
                        DisableCell(rowCells[COLUMN_OPERATOR], rowCells[COLUMN_FILTER_VALUE]);
                        break;
                    case "DEC": // double 
                        rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
                        DisableCell(rowCells[COLUMN_OPERATOR], rowCells[COLUMN_FILTER_VALUE]);
                        break;
                    case "TIM": // timespan
                        rowCells[COLUMN_FILTER_VALUE].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
                        // Time values are entered as a date plus hours and minutes through this
                        // mask.
                        rowCells[COLUMN_FILTER_VALUE].Column.MaskInput = @"{date} hh:mm";
                        DisableCell(rowCells[COLUMN_OPERATOR], rowCells[COLUMN_FILTER_VALUE]);
                        break;
                }
            }
        }

        /// <summary>
        /// Locks the value cell when the operator is "is empty" or "is not empty" and it can still
        /// be edited. It never unlocks it; gridConditions_CellChange does that.
        /// </summary>
        private void DisableCell(UltraGridCell operatorCell, UltraGridCell filterCell)
        {
            var selectedOperator = operatorCell.Value as string;
            if (selectedOperator != null)
            {
                if (selectedOperator == "is not empty" || selectedOperator == "is empty")
                {
                    if (filterCell.Activation == Activation.AllowEdit)
                    {
                        filterCell.Activation = Activation.NoEdit;
                    }
                }
            }
        }

        private IValueList GetOptionsForReference(SearchColumn searchFieldColumn)
        {
            return m_filter.PrepareOptionsForReference(searchFieldColumn, true);
        }

        /// <summary>
        /// Each edit marks the query modified. A combo edit with an empty-check value locks the
        /// value cell, and any other edit unlocks it; date cells return before the match message is
        /// cleared.
        /// </summary>
        private void gridConditions_CellChange(object sender, CellEventArgs e)
        {
            m_isQueryModified = true;

            if (e.Cell.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.Date)
            {
                // specifically, do not touch cell options
                return;
            }

            var listBoxEditor = e.Cell.EditorResolved as EditorWithCombo;
            if (listBoxEditor != null)
            {
                if (listBoxEditor.Value.ToString() == "is not empty" || listBoxEditor.Value.ToString() == "is empty")
                {
                    e.Cell.Row.Cells[COLUMN_FILTER_VALUE].Activation = Activation.NoEdit;
                }
                else
                {
                    if (e.Cell.Row.Cells[COLUMN_FILTER_VALUE].Activation != Activation.AllowEdit)
                    {
                        e.Cell.Row.Cells[COLUMN_FILTER_VALUE].Activation = Activation.AllowEdit;
                    }
                }
            }
            else
            {
                if (e.Cell.Row.Cells[COLUMN_FILTER_VALUE].Activation != Activation.AllowEdit)
                {
                    e.Cell.Row.Cells[COLUMN_FILTER_VALUE].Activation = Activation.AllowEdit;
                }
            }

            // The shown count no longer fits the edited conditions.
            lblMatchRecordsMessage.Text = string.Empty;
        }

        private void gridConditions_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void btnShowMathRecordsCount_Click(object sender, EventArgs e)
        {
            // Counts with the conditions currently in the grid, without applying them.
            UpdateMatchRecordsCountThreadSafe();
        }

        /// <summary>
        /// Selects a specified matching filter.
        /// </summary>
        /// <param name="name">The name of the filter to select.</param>
        public void SelectFilter(string name)
        {
            // Matches the display text, which is the query name; the new selection runs
            // comboUserFilters_ValueChanged, with its save prompt and the loading of the query.
            comboUserFilters.SelectedIndex = comboUserFilters.ValueList.FindStringExact(name);
        }

        /// <summary>
        /// Validates like Save, then sends a fresh query built from the grid and both check boxes,
        /// under m_query's name, to the active tab. m_query keeps its stored conditions until Save
        /// runs.
        /// </summary>
        private bool ApplyFilter()
        {
            if (m_query == null || m_filterModel.FilterItems.Count == 0)
            {
                VXMessageBox.Show(this,
                    Translation.Txt(CLASS_NAME, "VXFilterMsgApplyInfoNoConditionsCantActivateFilter", "Filter cannot be apply because it is empty."));
                return false;
            }

            var containsInvalidRows = m_filterModel.FilterItems.Any(row => row.SearchFieldColumn == null || String.IsNullOrWhiteSpace(row.CompareOperator));

            if (containsInvalidRows)
            {
                VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "VXFilterDialogLabelPleaseFillAllColumnsBeforeActivateFilter", "Please fill all columns before activating filter."));
                return false;
            }

            var conditions = GetConditionsFromGrid();

            var query = new VXFilterQueryDefinition
            {
                Conditions = conditions,
                Name = m_query.Name,
                FilterEmptyValues = cbxFilterEmptyValues.Checked,
                IncludeConnected = cbxIncludeConnected.Checked,
                FilterType = WCProject.CurrentProject.ActiveTabSewerType
            };

            m_filter.ApplyFilterToActiveTab(query);

            return true;
        }

        

        /// <summary>
        /// Only the Actions button deletes; removing the item from the bound list removes its grid
        /// row.
        /// </summary>
        private void gridConditions_ClickCellButton(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key != COLUMN_ACTIONS)
            {
                return;
            }

            var item = e.Cell.Row.ListObject as VxFilterGridItem;

            m_filterModel.FilterItems.Remove(item);
        }

        /// <summary>
        /// Rebuilds the selectable columns on every refresh; the search template is created once
        /// and refreshed on later calls.
        /// </summary>
        private void PrepareUserFiledsValueList()
        {
            // remove old list
            if (gridConditions.DisplayLayout.ValueLists.Exists(VL_COLUMN_LIST))
            {
                // The old list is removed so that a fresh one can be added under the same key.
                gridConditions.DisplayLayout.ValueLists.Remove(VL_COLUMN_LIST);
            }

            if (m_searchTemplate == null)
            {
                m_searchTemplate = new VXFilterSearchTemplate();
            }
            else
            {
                m_searchTemplate.RefreshCurrentViewData();
            }

            m_filterModel.FilterColumns.Clear();

            var columnValuesList = this.gridConditions.DisplayLayout.ValueLists.Add(VL_COLUMN_LIST);

            var columns = m_searchTemplate.LoadColumns(false, false);

            // Of JOBPOS only the six columns listed stay selectable; columns of other tables are
            // not affected.
            columns = LimitColumnsFromTableTo(columns, nameof(JOBPOS), new List<string>
            {
                nameof(JOBPOS.POS_GAEBStatus),
                nameof(JOBPOS.POS_WorkProc_REF),
                nameof(JOBPOS.POS_WorkGroup_REF),
                nameof(JOBPOS.POS_Text1),
                nameof(JOBPOS.POS_Type),
                nameof(JOBPOS.V_POS_InvoiceName)
            });

            var ignoredColumns = new List<string>()
            {
                // Duplicates OBS_NodeDownSection_REF and not used by OBS node model.
                nameof(SECOBS.OBS_LateralSection_REF)
            };

            columns = columns.Where(x => !ignoredColumns.Contains(x.BoundColumn));

            // Adding enumerates the filtered sequence once, so the Where clauses above run here.
            m_filterModel.FilterColumns.AddRange(columns);

            foreach (var column in m_filterModel.FilterColumns)
            {
                // Columns whose ColumnName differs from BoundColumn get a qualified key:
                // BoundColumn "A" with ColumnName "B" becomes "A.B", in the key and in the display
                // text. The SearchColumn objects themselves are changed.
                if (!string.IsNullOrWhiteSpace(column.ColumnName) && column.BoundColumn != column.ColumnName)
                {
                    column.DisplayText = column.DisplayText.Replace(column.BoundColumn, column.BoundColumn + "." + column.ColumnName);
                    column.BoundColumn = column.BoundColumn + "." + column.ColumnName;
                }

                // The key is what a field cell stores and GetSearchFieldColumn matches; the
                // display text is what the dropdown shows.
                columnValuesList.ValueListItems.Add(column.BoundColumn, column.DisplayText);
            }

            // set value list for Filter column so autocomplete works
            this.gridConditions.DisplayLayout.Bands[0].Columns[COLUMN_FILTER_FIELD].ValueList = this.gridConditions.DisplayLayout.ValueLists[VL_COLUMN_LIST];
        }


        private IEnumerable<SearchColumn> LimitColumnsFromTableTo(IEnumerable<SearchColumn> columns, string tableName, List<string> columnsToBeAdded)
        {
            // Exclusions are matched by BoundColumn within the given table and checked lazily on
            // enumeration. Columns of other tables are kept.
            var ignoredColumns = columns
                .Where(c => c.TableName == tableName && !columnsToBeAdded.Contains(c.BoundColumn))
                .Select(c => c.BoundColumn);

            // A column of the given table stays only when it is in columnsToBeAdded; for JOBPOS,
            // POS_Type stays while any JOBPOS column not in that list is dropped.
            columns = columns.Where(x => x.TableName != tableName || !ignoredColumns.Contains(x.BoundColumn));
            return columns;
        }

        #region Dispose/Finalize

        /// <summary>
        /// Unhooks the handlers wired in InitializeComponent, then disposes the grid and the
        /// component container before the base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                // --- UI events
                cmdCancel.Click -= cmdCancel_Click;
                cmdOk.Click -= cmdOk_Click;
                btnShowMathRecordsCount.Click -= btnShowMathRecordsCount_Click;
                btnAddCondition.Click -= btnAddCondition_Click;
                btnNewQuery.Click -= btnNewQuery_Click;

                btnDelete.Click -= btnDelete_Click;
                btnSave.Click -= btnSave_Click;
                btnApplyFilter.Click -= btnApplyFilter_Click;

                comboUserFilters.ValueChanged -= comboUserFilters_ValueChanged;
                gridConditions.AfterCellUpdate -= gridConditions_AfterCellUpdate;
                gridConditions.InitializeLayout -= gridConditions_InitializeLayout;
                gridConditions.InitializeRow -= gridConditions_InitializeRow;
                gridConditions.BeforeRowActivate -= gridConditions_BeforeRowActivate;
                gridConditions.CellChange -= gridConditions_CellChange;
                gridConditions.ClickCellButton -= gridConditions_ClickCellButton;
                gridConditions.AfterCellListCloseUp -= gridConditions_AfterCellListCloseUp;

                gridConditions.Dispose();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }


        #endregion

        private void VXFilterDialog_Load(object sender, EventArgs e)
        {
            // By default, the dialog now shows up in the center of main window. This is to fix
            // the place of the dialog to standardized location and to fix the positioning after
            // the buttons get shifted to their correct place. (Otherwise the dialog would move
            // right after shown, if the original design didn't set them up correctly.)
            if (StartPosition == FormStartPosition.CenterParent)
                CenterToParent();
        }
    }
}
