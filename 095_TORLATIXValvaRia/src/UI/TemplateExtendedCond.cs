/*
 * Edits the extension rows attached to one system column and the condition rows attached to each
 * extension, in an upper and a lower grid. ShowDialog loads every extension for SysColumnGUID,
 * plus all their conditions, into two in-memory binding lists. The upper grid shows the live
 * extensions. Choosing an extension rebinds the lower grid to that extension's live conditions.
 * Inserts and deletes change only these lists; deletes are soft, stamping a time. SaveData runs
 * only on OK, matching each item against the database to update, delete or insert it, then commits
 * once. Callers set SysColumnGUID, the bound labels and the picker inputs before calling
 * ShowDialog.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Res;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.UI {
    /// <summary>
    /// Dialog for editing the extended conditions of a template column.
    /// </summary>
    public partial class TemplateExtendedCond : BaseDialog {

        #region constants
        /// <summary>
        /// Scope key passed to every Translation.Txt lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.TemplateExtendedCond";
        #endregion

        #region members

        private bool m_isDisposed;

        /// <summary>
        /// Every extension loaded or inserted in this session, including soft-deleted ones;
        /// SaveData needs the deleted entries so it can delete their rows.
        /// </summary>
        private BindingList<SYSCOLEXT> m_sysColExtList;
        /// <summary>
        /// One flat list holding the conditions of all extensions; the lower grid filters it by
        /// COND_Extension_FK.
        /// </summary>
        private BindingList<SYSCOLCOND> m_sysColCondList;
        /// <summary>
        /// Sort-order counter for new extensions, seeded from the loaded count: with 3 loaded, the
        /// next insert gets EXT_SortOrder 4.
        /// </summary>
        private int m_sysColExtCount;
        /// <summary>
        /// Counts conditions across all extensions, not per extension. If extension A has 2
        /// conditions and B has 3, a new condition under A gets COND_SortOrder 6.
        /// </summary>
        private int m_sysColCondCount;
        private SYSCOLEXT m_currentSysColExt;
        private SYSCOLCOND m_currentSysColCond;
        private SysTemplate m_sysTemplate;
        private ProgView m_programView;
        private List<SYSCOL> m_sysColumns;
        private List<USRCOL> m_usrColumns;
        /// <summary>
        /// Key used by LoadData to select extensions, and the foreign key given to each new
        /// extension.
        /// </summary>
        private Guid m_sysColumGUID;
        private Guid m_boundTableDir;
        private string m_boundTableText;
        private string m_boundColumn;

        #endregion

        #region methods

        /// <summary>
        /// Trims the PROPTYPE items offered to the property column. It drops five codes, then
        /// appends OBS and NCN only when they are missing, so calling it on a list that already has
        /// them adds no duplicates.
        /// </summary>
        static void CheckAndUpdatePropertyTypes(List<AdvancedItem> propList)
        {
            var removePropList = new object[] { "DEF", "FMT", "LEN", "UKN", "VAR"};
            // Contains on an object array uses Equals, so the boxed strings compare by value.
            propList.RemoveAll(t => removePropList.Contains(t.Value));

            var newProp = (object)"OBS";
            if (!propList.Any(t => Equals(t.Value, newProp)))
            {
                propList.Add(new AdvancedItem(new string[] { string.Format("{0} (Observations)", newProp) }, newProp, 12));
            }

            newProp = (object)"NCN";
            if (!propList.Any(t => Equals(t.Value, newProp)))
            {
                propList.Add(new AdvancedItem(new string[] { string.Format("{0} (Node connections)", newProp) }, newProp, 13));
            }
        }

        private void InitializeResources() {
            this.SuspendLayout();
            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Extended Conditions for Templates");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "...");
            this.TopLogo = Resources.DialogIcon48x48("ExtCond");
            // With DialogResult None the OK button does not close the form by itself;
            // bottomPanel_ButtonOK_Click sets DialogResult only after SaveData has run.
            this.bottomPanel.OKButton.DialogResult = DialogResult.None;
            this.bottomPanel.OKButton.Enabled = true;
            
            var exPropSource = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("PROPTYPE", true, null);
            CheckAndUpdatePropertyTypes(exPropSource);
            this.EXT_Property.Name = "EXT_Property";
            this.EXT_Property.HeaderText = Translation.Txt(CLASS_NAME, "ExtendedProperty", "Template Property");
            this.EXT_Property.DataPropertyName = "EXT_Property";
            this.EXT_Property.ValueType = typeof(string);
            this.EXT_Property.Width = 250;
            this.EXT_Property.DataSource = exPropSource;
            this.editorExtension.Grid.Columns.Add(this.EXT_Property);

            var exOperSource = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("OPTYPE", true, null);
            // The extension operator list keeps only the EQ entry.
            exOperSource.RemoveAll(t => Convert.ToString(t.Value) != "EQ");

            this.EXT_Operator.Name = "EXT_Operator";
            this.EXT_Operator.HeaderText = Translation.Txt(CLASS_NAME, "ExtendedOperator", "Operator");
            this.EXT_Operator.DataPropertyName = "EXT_Operator";
            this.EXT_Operator.ValueType = typeof(string);
            this.EXT_Operator.Width = 175;
            this.EXT_Operator.DataSource = exOperSource;
            this.editorExtension.Grid.Columns.Add(this.EXT_Operator);

            this.EXT_Value.Name = "EXT_Value";
            this.EXT_Value.HeaderText = Translation.Txt(CLASS_NAME, "ExtendedValue", "Value");
            this.EXT_Value.DataPropertyName = "EXT_Value";
            this.EXT_Value.ValueType = typeof(string);
            this.EXT_Value.Width = 520;
            this.editorExtension.Grid.Columns.Add(this.EXT_Value);
            // Runs after all three extension columns are added, so the editor is built from the
            // complete column set.
            this.editorExtension.MakeEditor();

            this.COND_Field.Name = "COND_Field";
            this.COND_Field.HeaderText = Translation.Txt(CLASS_NAME, "ConditionField", "Source Field");
            // Binds to the display string built by SetCondField, not to the stored table and
            // column fields.
            this.COND_Field.DataPropertyName = "V_COND_Field";
            this.COND_Field.ValueType = typeof(string);
            this.COND_Field.Width = 250;
            // The cell button opens the table-field picker in editorCondition_CellButtonClick.
            this.COND_Field.ButtonClickHandler += this.editorCondition_CellButtonClick;
            this.editorCondition.Grid.Columns.Add(this.COND_Field);

            var condOperSource = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("OPTYPE", true, null);
            var removeOperList2 = new object[] { "BET", "NBE"};
            // Condition operators offer every OPTYPE entry except BET and NBE.
            condOperSource.RemoveAll(t => removeOperList2.Contains(t.Value));

            this.COND_Operator.Name = "COND_Operator";
            this.COND_Operator.HeaderText = Translation.Txt(CLASS_NAME, "ConditionOperator", "Operator");
            this.COND_Operator.DataPropertyName = "COND_Operator";
            this.COND_Operator.ValueType = typeof(string);
            this.COND_Operator.Width = 175;
            this.COND_Operator.DataSource = condOperSource;
            this.editorCondition.Grid.Columns.Add(this.COND_Operator);

            this.COND_Value.Name = "COND_Value";
            this.COND_Value.HeaderText = Translation.Txt(CLASS_NAME, "ConditionValue", "Value");
            this.COND_Value.DataPropertyName = "COND_Value";
            this.COND_Value.ValueType = typeof(string);
            this.COND_Value.Width = 420;
            this.editorCondition.Grid.Columns.Add(this.COND_Value);

            var linkTypeSource = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("LINKTYPE", true, null);
            // The linkage list keeps only the UKN entry.
            linkTypeSource.RemoveAll(t => Convert.ToString(t.Value) != "UKN");

            this.COND_Linkage.Name = "COND_Linkage";
            this.COND_Linkage.HeaderText = Translation.Txt(CLASS_NAME, "ConditionLinkage", "Linkage");
            this.COND_Linkage.DataPropertyName = "COND_Linkage";
            this.COND_Linkage.ValueType = typeof(string);
            this.COND_Linkage.Width = 100;
            this.COND_Linkage.DataSource = linkTypeSource;
            this.editorCondition.Grid.Columns.Add(this.COND_Linkage);
            this.editorCondition.MakeEditor();

            this.ResumeLayout(false);
        }
        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateExtendedCond"/> class.
        /// </summary>
        public TemplateExtendedCond() {
            this.InitializeComponent();
            this.InitializeResources();
            // Only the parameterless constructor sets Title; the other one passes its title to the
            // base constructor.
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Template Extended Conditions");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateExtendedCond"/> class.
        /// </summary>
        /// <param name="title">The dialog title.</param>
        public TemplateExtendedCond(string title)
            : base(title) {
            this.InitializeComponent();
            this.InitializeResources();
        }

        /// <summary>
        /// Stores the modes and config, loads the data and binds the grids, then opens the dialog
        /// modally. The load flag is raised while binding so that the CurrentChanged handlers
        /// ignore the events this causes.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null) {
            this.m_showMode = showMode;
            this.m_presetMode = presetMode;
            this.m_config = config;
            this.m_onLoad = true;

            // Only this label uses BoundTableText and BoundColumn, so they must be set before the
            // dialog is shown.
            this.labelTarget.Text = "Target: [" + m_boundTableText + "." + m_boundColumn + "]";

            this.LoadData();
            this.RefreshExtensionEditor();
            // Clears the lower grid until an extension has been chosen as current.
            this.editorCondition.Binding.DataSource = null;

            this.m_onLoad = false;
            // Calls the handler by hand once the flag is cleared. It picks up the extension the
            // upper grid now shows as current and loads that extension's conditions, since the
            // events raised during binding were ignored.
            this.editorExtension_CurrentChanged(this.editorExtension.Binding, new EventArgs());
            return base.ShowDialog();
        }


        /// <summary>
        /// Opens the table-field picker for the current condition, preset to its bound table and
        /// column. On OK it writes the chosen table and field back and rebuilds the display text.
        /// </summary>
        private void editorCondition_CellButtonClick(object sender, EventArgs e)
        {
            if (this.m_currentSysColCond != null)
            {
               
                using (TemplateEditorHelper dialog = new TemplateEditorHelper(TORLATIXCommon.Application.Title))
                {
                    // Restricts the picker to table fields; the template, view and column lists
                    // give it the fields to choose from.
                    dialog.ContainsType = (int)TemplateSelectType.TableFieldOnly;
                    dialog.SysTemplate = m_sysTemplate;
                    dialog.ProgView = m_programView;
                    dialog.SysColumns = m_sysColumns;
                    dialog.UsrColumns = m_usrColumns;
                    if (this.m_currentSysColCond != null)
                    {
                        Guid? tableId = this.m_currentSysColCond.COND_Bound_TableDir_FK;
                        dialog.BoundTable = tableId;
                    }
                    if (this.m_currentSysColCond != null && !string.IsNullOrEmpty(this.m_currentSysColCond.COND_Bound_Column))
                    {
                        dialog.BoundField = this.m_currentSysColCond.COND_Bound_Column;
                    }
                    if (dialog.ShowDialog(ShowMode.TemplateAction, PresetMode.None, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                    {
                        if (this.m_currentSysColCond != null)
                        {
                            // Sets the table and column together, then SetCondField rebuilds
                            // V_COND_Field from them.
                            this.m_currentSysColCond.COND_Bound_TableDir_FK = dialog.BoundTable.Value;
                            this.m_currentSysColCond.COND_Bound_Column = dialog.BoundField;
                            this.SetCondField(this.m_currentSysColCond);
                            // Moves to column 1 and back to column 0 on the same row, so the grid
                            // leaves the field cell and makes it current again after its bound
                            // value changed.
                            this.editorCondition.Grid.CurrentCell = this.editorCondition.Grid[1, this.editorCondition.Grid.CurrentCell.RowIndex];
                            this.editorCondition.Grid.CurrentCell = this.editorCondition.Grid[0, this.editorCondition.Grid.CurrentCell.RowIndex];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets both lists and the current items, then fetches the extensions in sort order. For
        /// each extension it fetches that extension's conditions and appends them to the one flat
        /// condition list, filling each display field on the way. Finally it seeds both sort-order
        /// counters from the list sizes.
        /// </summary>
        private void LoadData()
        {
            this.m_sysColExtList = new BindingList<SYSCOLEXT>();
            this.m_sysColExtCount = 0;
            this.m_currentSysColExt = null;
            this.m_sysColCondList = new BindingList<SYSCOLCOND>();
            this.m_sysColCondCount = 0;
            this.m_currentSysColCond = null;
            // The filter and the order are passed as text; the key is embedded in a GUID literal.
            SYSCOLEXT[] sysColExts = TORLATIXCommon.Application.Environment.SystemDatabase.SYSCOLEXTS("T0.EXT_Column_FK = GUID'" + this.m_sysColumGUID.ToString() + "'", "T0.EXT_SortOrder", 0, 0);
            if (sysColExts != null && sysColExts.Count() > 0)
            {
                foreach (SYSCOLEXT ext in sysColExts)
                {
                    this.m_sysColExtList.Add(ext);
                    SYSCOLCOND[] sysColConds = TORLATIXCommon.Application.Environment.SystemDatabase.SYSCOLCONDS("T0.COND_Extension_FK = GUID'" + ext.EXT_PK.ToString() + "'", "T0.COND_SortOrder", 0, 0);
                    if (sysColConds != null && sysColConds.Count() > 0)
                    {
                        foreach (SYSCOLCOND cond in sysColConds)
                        {
                            this.SetCondField(cond);
                            this.m_sysColCondList.Add(cond);
                        }
                    }
                }
            }
            this.m_sysColExtCount = this.m_sysColExtList.Count();
            this.m_sysColCondCount = this.m_sysColCondList.Count();
        }

        /// <summary>
        /// Ends pending grid edits so that typed values reach the bound items, then walks each
        /// extension. A stored row is deleted when the item is marked deleted and is updated
        /// otherwise. A row that is not stored is inserted unless it is marked deleted, so an item
        /// added and deleted in the same session writes nothing. The conditions of each surviving
        /// extension are handled the same way, and one Commit at the end writes everything.
        /// </summary>
        private void SaveData() {
            this.editorExtension.Grid.EndEdit();
            this.editorCondition.Grid.EndEdit();
            // Both lists are null until LoadData has run, and then nothing is saved.
            if (this.m_sysColExtList != null && this.m_sysColCondList != null) {
                foreach (SYSCOLEXT item in this.m_sysColExtList) {
                    SysColExt extension = TORLATIXCommon.Application.Environment.SystemDatabase.FindSysColExtByPK(item.EXT_PK);
                    if (extension.IsFound()) {
                        if (item.EXT_Deleted != null) {
                            TORLATIXCommon.Application.Environment.SystemDatabase.Delete(extension);
                        }
                        else {
                            // An empty property or operator keeps the stored value. EXT_Value is
                            // always copied, even when it is null or empty.
                            if (!string.IsNullOrEmpty(item.EXT_Property)) {
                                extension.Data.EXT_Property = item.EXT_Property;
                            }
                            if (!string.IsNullOrEmpty(item.EXT_Operator)) {
                                extension.Data.EXT_Operator = item.EXT_Operator;
                            }
                            extension.Data.EXT_Value = item.EXT_Value;
                            TORLATIXCommon.Application.Environment.SystemDatabase.Update(extension);
                        }
                    }
                    else if (item.EXT_Deleted == null) {
                        // New rows with no property or operator chosen are stored as UKN.
                        if (string.IsNullOrEmpty(item.EXT_Property)) {
                            item.EXT_Property = "UKN";
                        }
                        if (string.IsNullOrEmpty(item.EXT_Operator)) {
                            item.EXT_Operator = "UKN";
                        }
                        extension = TORLATIXCommon.Application.Environment.SystemDatabase.Cast(item);
                        // Keeps the sort order set in the context-menu handler instead of letting
                        // the insert assign one.
                        extension.BypassSortOrder = true;
                        extension.Insertable = true;
                        TORLATIXCommon.Application.Environment.SystemDatabase.Insert(extension);
                    }
                    
                    // Conditions of a deleted extension are skipped in this loop.
                    if (item.EXT_Deleted == null)
                    {
                        foreach (SYSCOLCOND cond in this.m_sysColCondList.Where(r => r.COND_Extension_FK == item.EXT_PK))
                        {
                            var sysColCond = TORLATIXCommon.Application.Environment.SystemDatabase.FindSysColCondByPK(cond.COND_PK);
                            if (sysColCond.IsFound())
                            {
                                if (cond.COND_Deleted != null)
                                {
                                    TORLATIXCommon.Application.Environment.SystemDatabase.Delete(sysColCond);
                                }
                                else
                                {
                                    // Table and column are written as a pair, and only when a
                                    // column is present. Value and linkage are always copied.
                                    if (!string.IsNullOrEmpty(cond.COND_Bound_Column))
                                    {
                                        sysColCond.Data.COND_Bound_Column = cond.COND_Bound_Column;
                                        sysColCond.Data.COND_Bound_TableDir_FK = cond.COND_Bound_TableDir_FK;
                                    }
                                    if (!string.IsNullOrEmpty(cond.COND_Operator))
                                    {
                                        sysColCond.Data.COND_Operator = cond.COND_Operator;
                                    }

                                    sysColCond.Data.COND_Value = cond.COND_Value;
                                    sysColCond.Data.COND_Linkage = cond.COND_Linkage;
                                    TORLATIXCommon.Application.Environment.SystemDatabase.Update(sysColCond);
                                }
                            }
                            else if (cond.COND_Deleted == null)
                            {
                                // A new condition with no column chosen gets the text Unknown. Its
                                // table key is left as it is.
                                if (string.IsNullOrEmpty(cond.COND_Bound_Column))
                                {
                                    cond.COND_Bound_Column = "Unknown";
                                }
                                if (string.IsNullOrEmpty(cond.COND_Operator))
                                {
                                    cond.COND_Operator = "UKN";
                                }
                                sysColCond = TORLATIXCommon.Application.Environment.SystemDatabase.Cast(cond);
                                sysColCond.BypassSortOrder = true;
                                sysColCond.Insertable = true;
                                TORLATIXCommon.Application.Environment.SystemDatabase.Insert(sysColCond);
                            }
                        }
                    }
                }
                TORLATIXCommon.Application.Environment.SystemDatabase.Commit(true, false);
            }
        }

        /// <summary>
        /// Builds the display text as the table key, a dot and the column. For example, a key of
        /// ORD with column Qty gives ORD.Qty. A table id missing from TABLEDIRList gives
        /// Unknown.Qty, and a null column gives ORD followed by a bare dot.
        /// </summary>
        private void SetCondField(SYSCOLCOND cond)
        {
            string tableKey = ValvaRia.Data.ValvaRiaData.TABLES.TABLEDIRList
                .Where(r => r.TDIR_PK == cond.COND_Bound_TableDir_FK)
                .Select(r => r.TDIR_Key)
                .FirstOrDefault();
            if (string.IsNullOrEmpty(tableKey))
            {
                tableKey = "Unknown";
            }
            cond.V_COND_Field = tableKey + "." + cond.COND_Bound_Column;
        }

        /// <summary>
        /// Rebinds to a new list of the live extensions. The items are the same objects, so grid
        /// edits change the entries in m_sysColExtList.
        /// </summary>
        private void RefreshExtensionEditor() {
            var sysColExtList = new BindingList<SYSCOLEXT>(m_sysColExtList.Where(r => r.EXT_Deleted == null).ToList());
            this.editorExtension.Binding.DataSource = sysColExtList;
        }

        /// <summary>
        /// Needs m_currentSysColExt to be set. It shows only that extension's conditions that are
        /// not marked deleted, and edits flow back to the shared objects in the flat list.
        /// </summary>
        private void RefreshConditionEditor() {
            var sysColCondList = new BindingList<SYSCOLCOND>(m_sysColCondList.Where(r => r.COND_Extension_FK == m_currentSysColExt.EXT_PK && r.COND_Deleted == null).ToList());
            this.editorCondition.Binding.DataSource = sysColCondList;
        }

        /// <summary>
        /// Tracks the current extension and swaps the lower grid to its conditions, or empties the
        /// lower grid when no extension is current.
        /// </summary>
        private void editorExtension_CurrentChanged(object sender, EventArgs e) {
            if (!m_onLoad) {
                var source = (BindingSource)sender;
                this.m_currentSysColExt = (SYSCOLEXT)source.Current;
                if (this.m_currentSysColExt != null) {
                    this.RefreshConditionEditor();
                }
                else {
                    this.editorCondition.Binding.DataSource = null;
                }
            }
        }

        private void editorExtension_ContextMenuClick(object sender, ContextMenuArgs e) {
            switch (e.ContextItem) {
                case (int)GridEditorInsertableMenu.Insert:
                    var item = new SYSCOLEXT();
                    item.EXT_PK = Guid.NewGuid();
                    item.EXT_Column_FK = this.m_sysColumGUID;
                    item.EXT_Type = "UKN";
                    // Pre-increments the counter so that each new extension gets the next number
                    // after the highest seen in this session.
                    item.EXT_SortOrder = ++this.m_sysColExtCount;
                    this.m_sysColExtList.Add(item);
                    this.RefreshExtensionEditor();
                    break;
                case (int)GridEditorInsertableMenu.ClearCurrent:
                    break;
                case (int)GridEditorInsertableMenu.DeleteCurrent:
                    if (this.m_currentSysColExt != null) {
                        // A soft delete: the item stays in the list for SaveData and is only
                        // hidden by the refresh.
                        this.m_currentSysColExt.EXT_Deleted = DateTime.Now;
                        this.RefreshExtensionEditor();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the current condition for the picker, the cell-value handler and the delete
        /// action.
        /// </summary>
        private void editorCondition_CurrentChanged(object sender, EventArgs e) {
            if (!m_onLoad) {
                var source = (BindingSource)sender;
                this.m_currentSysColCond = (SYSCOLCOND)source.Current;
            }
        }

        private void editorCondition_ContextMenuClick(object sender, ContextMenuArgs e) {
            switch (e.ContextItem) {
                case (int)GridEditorInsertableMenu.Insert:
                    // A condition can only be added under a selected extension. It starts with no
                    // bound table or column, so its field text stays empty until it is picked.
                    if (this.m_currentSysColExt != null) {
                        var item = new SYSCOLCOND();
                        item.COND_PK = Guid.NewGuid();
                        item.COND_Extension_FK = this.m_currentSysColExt.EXT_PK;
                        item.COND_SortOrder = ++this.m_sysColCondCount;
                        this.m_sysColCondList.Add(item);
                        this.RefreshConditionEditor();
                    }
                    break;
                case (int)GridEditorInsertableMenu.ClearCurrent:
                    break;
                case (int)GridEditorInsertableMenu.DeleteCurrent:
                    if (this.m_currentSysColCond != null) {
                        this.m_currentSysColCond.COND_Deleted = DateTime.Now;
                        this.RefreshConditionEditor();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Saves first, then sets DialogResult OK, which closes the modal dialog.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e) {
            this.SaveData();
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Overrides the base handler with an empty body. Unsaved edits stay only in the in-memory
        /// lists.
        /// </summary>
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e) {
        }

        #endregion

        #region accessors

        /// <summary>
        /// Passed to the field picker as its template; hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public SysTemplate SysTemplate
        {
            get { return this.m_sysTemplate; }
            set { this.m_sysTemplate = value; }
        }

        [Browsable(false)]
        public ProgView ProgView
        {
            get { return this.m_programView; }
            set { this.m_programView = value; }
        }

        [Browsable(false)]
        public List<SYSCOL> SysColumns
        {
            get { return this.m_sysColumns; }
            set { this.m_sysColumns = value; }
        }

        [Browsable(false)]
        public List<USRCOL> UsrColumns
        {
            get { return this.m_usrColumns; }
            set { this.m_usrColumns = value; }
        }

        /// <summary>
        /// Must be set before ShowDialog, because LoadData selects by it and new extensions use it.
        /// </summary>
        public Guid SysColumnGUID
        {
            set { this.m_sysColumGUID = value; }
            get { return this.m_sysColumGUID; }
        }

        /// <summary>
        /// Stored and returned only; none of the shown methods read it.
        /// </summary>
        public Guid BoundTableDir
        {
            set { this.m_boundTableDir = value; }
            get { return this.m_boundTableDir; }
        }

        public string BoundTableText
        {
            set { this.m_boundTableText = value; }
            get { return this.m_boundTableText; }
        }

        public string BoundColumn
        {
            set { this.m_boundColumn = value; }
            get { return this.m_boundColumn; }
        }
        #endregion

        #region IVisualBase

        /// <summary>
        /// Get the type of the <see cref="IVisualBase"/> object.
        /// </summary>
        public new Type GetType() {
            return typeof(TemplateExtendedCond);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// The flag makes a second call return at once. Handlers are unhooked before the editors
        /// are disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (this.m_isDisposed) {
                return;
            }
            this.m_isDisposed = true;

            if (disposing) {
                this.COND_Field.ButtonClickHandler -= new EventHandler<AdvancedTextButton.TextButtonEventArgs>(this.editorCondition_CellButtonClick);
                this.editorExtension.CurrentChanged -= new EventHandler(this.editorExtension_CurrentChanged);
                this.editorExtension.ContextMenuClick -= new EventHandler<ContextMenuArgs>(this.editorExtension_ContextMenuClick);
                this.editorCondition.CurrentChanged -= new EventHandler(this.editorCondition_CurrentChanged);
                this.editorCondition.ContextMenuClick -= new EventHandler<ContextMenuArgs>(this.editorCondition_ContextMenuClick);
                this.editorExtension.Dispose();
                this.editorCondition.Dispose();
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Lets the user type TABLE.Column straight into the field cell. The table key is resolved
        /// to an id and the second part is stored as the column. The change goes to
        /// m_currentSysColCond, so it relies on the edited row being the current one.
        /// </summary>
        private void editorCondition_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!m_onLoad)
            {
                var grid = sender as AdvancedGrid;
                if (grid != null)
                {
                    if (grid.Columns[e.ColumnIndex].Name == "COND_Field")
                    {
                        if (this.m_currentSysColCond != null)
                        {
                            // Text without a dot gives one part and changes nothing. For example,
                            // ORD.Qty.X gives three parts, and only ORD and Qty are used.
                            string[] names = Convert.ToString(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).Split('.');
                            // The table id is looked up again and the column taken whenever the
                            // value has both parts.
                            if (names.Length > 1)
                            {

                                m_currentSysColCond.COND_Bound_TableDir_FK = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetTableId(names[0]);
                                m_currentSysColCond.COND_Bound_Column = names[1];
                            }
                        }
                    }
                }
            }
        }
    }
}
