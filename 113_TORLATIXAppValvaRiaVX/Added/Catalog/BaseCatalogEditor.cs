// The catalog editors' table editor (declared nowhere; written from its callers in the observation and
// rehabilitation catalog editors): a tool strip, a list of one catalog table's rows (filtered to the rows of
// the parent rows given to Requery) and the inputs of the current row made from its CatalogColumns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>
    /// Each of the editor's event signatures has the editor itself as sender; every place this
    /// class raises one passes this.
    /// </summary>
    public delegate void BaseCatalogEditor_OnCurrentChanged(object sender, DataRow row);
    /// <summary>
    /// The Add button raises it with the new row and options 1.
    /// </summary>
    public delegate void BaseCatalogEditor_OnUpdate(object sender, DataRow row, int options);
    /// <summary>
    /// Delete raises this before the row is stamped or removed, with DefaultType as type, "DEL" as
    /// status, null undo point and memo, the table name, the row's first column value as record and
    /// 1 as count.
    /// </summary>
    public delegate void BaseCatalogEditor_OnDelete(object sender, string type, string status, object undoPoint, string memo, string table, object record_REF, int deletedItems);
    public delegate void BaseCatalogEditor_OnLogging(object sender, string key, string type, string status, string memo);
    /// <summary>
    /// Every raise in this class passes state 1.
    /// </summary>
    public delegate void BaseCatalogEditor_OnDirty(object sender, int state);
    public delegate void BaseCatalogEditor_OnToolStripButtonClick(object sender, ToolStripButton button);
    /// <summary>
    /// Input_Changed raises it with fromInput true, only for changes the user makes, never while
    /// ShowCurrent fills the inputs.
    /// </summary>
    public delegate void BaseCatalogEditor_OnInputValueChanged(object sender, BaseInput input, DataRow row, bool fromInput);
    public delegate void BaseCatalogEditor_OnInputButtonClick(object sender, BaseInput input, DataRow row);
    /// <summary>
    /// foreignKey is the changed input's name, which ends in "_Column_ID", and parentValue is that
    /// input's value.
    /// </summary>
    public delegate void BaseCatalogEditor_OnPX_ColumnID(object sender, string foreignKey, object parentValue);
    public delegate void BaseCatalogEditor_OnError(object sender, Exception error, string module, string method);

    /// <summary>The tool buttons an editor can hide or show (HideToolButtons also takes them as an int of bits).</summary>
    [Flags]
    public enum ToolbarButtons
    {
        None = 0,
        Add = 1,
        /// <summary>
        /// The Copy bit governs both the Copy and the Copy to... buttons.
        /// </summary>
        Copy = 2,
        Delete = 4,
        Size = 8,
        Append = 16
    }

    /// <summary>
    /// A tool strip docked on top sits over a split whose first panel holds the read-only row list
    /// and whose second holds the inputs and the appendix. The editor stays disabled until Bind
    /// gives it a table.
    /// </summary>
    public class BaseCatalogEditor : UserControl
    {
        /// <summary>A rating rule shown in the appendix of a base code: the code mask and its grade formula.</summary>
        public class AppendixRating
        {
            /// <summary>
            /// SetAppendix shows each rule as one line, "CodeMask = Formula".
            /// </summary>
            public string CodeMask { get; set; }
            public string Formula { get; set; }
        }

        /// <summary>The row list; columns are hidden and shown by name.</summary>
        public class CatalogGrid : DataGridView
        {
            /// <summary>
            /// The grid makes its columns from the bound table, so each of these ignores a name the
            /// table lacks instead of throwing.
            /// </summary>
            public void HideColumn(string name) { if (Columns.Contains(name)) Columns[name].Visible = false; }
            public void ShowColumn(string name) { if (Columns.Contains(name)) Columns[name].Visible = true; }
            public void ChangeHeaderText(string name, string caption) { if (Columns.Contains(name)) Columns[name].HeaderText = caption; }
        }

        /// <summary>
        /// Passed to OnError as the module name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor";
        private readonly ToolStrip m_toolStrip = new ToolStrip();
        private readonly FlowLayoutPanel m_inputPanel = new FlowLayoutPanel();
        private readonly TextBox m_appendix = new TextBox();
        /// <summary>
        /// The one list behind both grid and inputs: moving the grid selection changes its Current,
        /// and CurrentChanged refills the inputs through ShowCurrent.
        /// </summary>
        private readonly BindingSource m_binding = new BindingSource();
        private DataSet m_dataSet;
        private DataTable m_table;
        /// <summary>
        /// The caller's fixed filter from Bind; BuildFilter ANDs it with the deleted and parent key
        /// conditions each time the filter is rebuilt.
        /// </summary>
        private string m_filter;
        /// <summary>
        /// True while ShowCurrent writes row values into the inputs, so Input_Changed does not take
        /// them for user edits.
        /// </summary>
        private bool m_showing;
        private bool m_deleteDisabled, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems;
        /// <summary>
        /// When false, rows whose Deleted column holds a value are kept out of the list.
        /// </summary>
        private bool m_viewDeletedShow;

        /// <summary>
        /// The Name values are what ChangeToolIcon looks buttons up by.
        /// </summary>
        public ToolStripButton toolButtonAdd = new ToolStripButton("Add") { Name = "ADD" };
        public ToolStripButton toolButtonCopy = new ToolStripButton("Copy") { Name = "COPY" };
        public ToolStripButton toolButtonCopy2 = new ToolStripButton("Copy to...") { Name = "COPY2" };
        public ToolStripButton toolButtonDelete = new ToolStripButton("Delete") { Name = "DELETE" };
        public ToolStripButton toolButtonSize = new ToolStripButton("Size") { Name = "SIZE" };
        public ToolStripButton toolButtonAppend = new ToolStripButton("Append") { Name = "APPEND" };
        public CatalogGrid ultraGridList = new CatalogGrid();
        /// <summary>
        /// Protected so CatalogEditor can turn the split vertical.
        /// </summary>
        protected SplitContainer m_split = new SplitContainer();

        public BaseCatalogEditor()
        {
            ultraGridList.Dock = DockStyle.Fill;
            ultraGridList.ReadOnly = true;
            ultraGridList.AllowUserToAddRows = false;
            ultraGridList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ultraGridList.MultiSelect = false;
            ultraGridList.AutoGenerateColumns = true;
            ultraGridList.DataSource = m_binding;
            // Every change of position or data source refills the inputs and raises
            // OnCurrentChanged.
            m_binding.CurrentChanged += (s, e) => ShowCurrent();
            m_inputPanel.Dock = DockStyle.Fill;
            m_inputPanel.FlowDirection = FlowDirection.TopDown;
            m_inputPanel.WrapContents = false;
            m_inputPanel.AutoScroll = true;
            m_appendix.Dock = DockStyle.Bottom;
            m_appendix.Multiline = true;
            m_appendix.ReadOnly = true;
            m_appendix.Height = 60;
            m_split.Dock = DockStyle.Fill;
            m_split.Orientation = Orientation.Horizontal;
            m_split.Panel1.Controls.Add(ultraGridList);
            m_split.Panel2.Controls.Add(m_inputPanel);
            m_split.Panel2.Controls.Add(m_appendix);
            m_toolStrip.Dock = DockStyle.Top;
            m_toolStrip.Items.AddRange(new ToolStripItem[] { toolButtonAdd, toolButtonCopy, toolButtonCopy2, toolButtonDelete, toolButtonSize, toolButtonAppend });
            m_toolStrip.ItemClicked += ToolStrip_ItemClicked;
            // The Fill split is added before the Top strip because WinForms docks the last added
            // control first; this way the strip takes the top edge and the split fills what is
            // left.
            Controls.Add(m_split);
            Controls.Add(m_toolStrip);
            // Nothing can be edited or added until Bind enables the editor.
            IsDisabled = true;
        }

        #region Events and delegates
        /// <summary>
        /// Raised from ShowCurrent with the shown row, or null when none is current.
        /// </summary>
        public event BaseCatalogEditor_OnCurrentChanged OnCurrentChanged;
        public event BaseCatalogEditor_OnUpdate OnUpdate;
        public event BaseCatalogEditor_OnDelete OnDelete;
        public event BaseCatalogEditor_OnLogging OnLogging;
        public event BaseCatalogEditor_OnDirty OnDirty;
        public event BaseCatalogEditor_OnToolStripButtonClick OnToolStripButtonClick;
        public event BaseCatalogEditor_OnInputValueChanged OnInputValueChanged;
        public event BaseCatalogEditor_OnInputButtonClick OnInputButtonClick;
        public event BaseCatalogEditor_OnPX_ColumnID OnPX_ColumnID;

        /// <summary>Where the editor reports its errors.</summary>
        public BaseCatalogEditor_OnError OnError { get; set; }

        /// <summary>Appends the parameter placeholders to the observation texts (the owner's AppendPARAM).</summary>
        public Action<bool> AppendPARAM { get; set; }
        #endregion

        #region Properties
        public DataSet CatalogBase { get; set; }
        /// <summary>
        /// Set by CreateControls; ShowCurrent, Update, Clear, NewRow, Bind and Prefix all read it,
        /// so CreateControls should come before Bind.
        /// </summary>
        public List<CatalogColumn> Columns { get; set; }
        public List<CatalogColumn> ParamXCols { get; set; }
        /// <summary>
        /// Only the first entry is used, as the prefix of the Deleted column.
        /// </summary>
        public string[] ColumnPrefixes { get; set; } = new string[0];
        /// <summary>
        /// Parent and child key names are ';' separated lists paired by position; a leading quote
        /// on a name is stripped before use.
        /// </summary>
        public string ParentKeyName { get; set; }
        public string ChildKeyName { get; set; }
        /// <summary>
        /// Sent as OnDelete's type.
        /// </summary>
        public string DefaultType { get; set; } = "UKN";
        public string InitialMember { get; set; }
        public DataRow ObsParameter { get; set; }
        public BaseCatalogEditor ParameterParent { get; set; }
        public bool IsInitialized { get; set; }
        public bool IsMetaEditor { get; set; }
        public bool OnLeaving { get; set; }
        public bool IsDirty { get; set; }

        /// <summary>
        /// Reads only the split's state; the setter also switches the Add and Delete buttons,
        /// leaving the other buttons as they are.
        /// </summary>
        public bool IsDisabled
        {
            get { return !m_split.Enabled; }
            set { m_split.Enabled = !value; toolButtonAdd.Enabled = !value; toolButtonDelete.Enabled = !value; }
        }

        public bool ShowAppendix
        {
            get { return m_appendix.Visible; }
            set { m_appendix.Visible = value; }
        }

        /// <summary>The row shown in the inputs.</summary>
        public DataRow CurrentRow
        {
            // Null before Bind, after Clear, or when the filtered view is empty.
            get { return (m_binding.Current as DataRowView)?.Row; }
            set
            {
                if (value == null || m_table == null) return;
                // Looks up the view entry that wraps the row; a row the filter hides yields no
                // entry, index -1, and the selection stays put.
                int index = m_binding.IndexOf(((DataView)m_binding.List).Cast<DataRowView>().FirstOrDefault(v => v.Row == value));
                if (index >= 0) m_binding.Position = index;
            }
        }
        #endregion

        /// <summary>Keeps the catalog editor's delete, logging and view settings.</summary>
        public void InitializeSettings(bool deleteDisabled, bool deleteNewItems, bool deleteAllItems, bool deleteImmediately, bool loggingDisabled, bool loggingNewItems, bool loggingDeletedItems, bool loggingAddedProfiles, bool loggingSave, bool loggingExports, bool autoAppendPH, bool autoDeletePH, bool viewDeletedShow, bool isMetaEditor)
        {
            // Only these of the settings are kept; the Delete and Add handlers and BuildFilter
            // read them.
            m_deleteDisabled = deleteDisabled;
            m_deleteImmediately = deleteImmediately;
            m_loggingDisabled = loggingDisabled;
            m_loggingNewItems = loggingNewItems;
            m_loggingDeletedItems = loggingDeletedItems;
            m_viewDeletedShow = viewDeletedShow;
            IsMetaEditor = isMetaEditor;
        }

        /// <summary>Makes an input for each column that is not hidden (visibility bit 16) and keeps the columns.</summary>
        public void CreateControls(List<CatalogColumn> columns)
        {
            // Any earlier inputs are removed first, so calling this again replaces the whole input
            // set.
            Columns = columns;
            m_inputPanel.SuspendLayout();
            m_inputPanel.Controls.Clear();
            foreach (CatalogColumn column in columns)
            {
                // Only the low 8 bits of Type pick the input; any layout other than combo, date
                // and file path becomes a text box.
                BaseInputType kind = (column.Type & 0xFF) == (int)CatalogColumn.FlagsLayout.DD_Combo ? BaseInputType.ComboBox
                    : (column.Type & 0xFF) == (int)CatalogColumn.FlagsLayout.DateTime ? BaseInputType.DateButton
                    : (column.Type & 0xFF) == (int)CatalogColumn.FlagsLayout.FilePath ? BaseInputType.FilePicker
                    : BaseInputType.TextBox;
                var input = new BaseInput(kind)
                {
                    Name = column.Name,
                    Caption = column.Caption,
                    Width = 400,
                    Visible = column.Visibility != 0 && (column.Visibility & (int)CatalogColumn.ColType.DataExtra) == 0,
                    InputState = (column.State & (int)CatalogColumn.ColMode.ReadOnly) != 0 && column.State != (int)CatalogColumn.ColMode.Custom ? BaseInputState.Bind | BaseInputState.ReadOnly : BaseInputState.Bind,
                    TextLength = column.TextLength,
                    Default = column.Default?.ToString()
                };
                // Text and selection changes both go through Input_Changed.
                input.Input_TextChanged += Input_Changed;
                input.Input_SelectedIndexChanged += Input_Changed;
                input.Input_ButtonClick += (s, e) => OnInputButtonClick?.Invoke(this, (BaseInput)s, CurrentRow);
                // The column keeps its input so ShowCurrent, Update and Clear can reach it by
                // column.
                column.Input = input;
                m_inputPanel.Controls.Add(input);
            }
            m_inputPanel.ResumeLayout();
        }

        /// <summary>Shows the table of the data set, sorted; filter narrows it further.</summary>
        public void Bind(DataSet dataSet, string table, string filter, string sort)
        {
            m_dataSet = dataSet;
            m_table = dataSet.Tables[table];
            m_filter = filter;
            // With parent and child keys set, BuildFilter(null) gives every key the condition (1 =
            // 0), so the list stays empty until Requery passes parent rows. CurrentRows leaves
            // rows removed by Delete out of the view.
            m_binding.DataSource = new DataView(m_table, BuildFilter(null), sort ?? string.Empty, DataViewRowState.CurrentRows);
            foreach (DataGridViewColumn gridColumn in ultraGridList.Columns)
            {
                CatalogColumn column = Columns?.FirstOrDefault(c => c.Name == gridColumn.Name);
                // Grid columns without a CatalogColumn are hidden, as are those with Visibility 0,
                // the DataExtra bit or Width 0.
                gridColumn.Visible = column != null && column.Visibility != 0 && (column.Visibility & (int)CatalogColumn.ColType.DataExtra) == 0 && column.Width != 0;
                // A negative width keeps the grid's own width; only a positive one is applied.
                if (column != null) { gridColumn.HeaderText = column.Caption; if (column.Width > 0) gridColumn.Width = column.Width; }
            }
            IsDisabled = false;
            // Called explicitly so the inputs show the first row even if the binding raised no
            // CurrentChanged.
            ShowCurrent();
        }

        /// <summary>Shows only the rows whose child keys hold the given parent rows' keys (keys separated by ';').</summary>
        public void Requery(params DataRow[] parents)
        {
            // Does nothing before Bind or after Clear, when there is no view.
            if (m_binding.DataSource is DataView view)
            {
                view.RowFilter = BuildFilter(parents);
                ShowCurrent();
            }
        }

        /// <summary>
        /// Example: filter "A=1", prefix "PARAM_", ParentKeyName "OBS_PK", ChildKeyName
        /// "PARAM_OBS_FK", parent whose OBS_PK is abc gives "(A=1) AND (PARAM_Deleted Is Null) AND
        /// (PARAM_OBS_FK = 'abc')".
        /// </summary>
        private string BuildFilter(DataRow[] parents)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(m_filter)) parts.Add("(" + m_filter + ")");
            string deleted = Prefix + "Deleted";
            if (!m_viewDeletedShow && m_table != null && m_table.Columns.Contains(deleted)) parts.Add("(" + deleted + " Is Null)");
            if (!string.IsNullOrEmpty(ParentKeyName) && !string.IsNullOrEmpty(ChildKeyName))
            {
                string[] parentKeys = ParentKeyName.Split(';'), childKeys = ChildKeyName.Split(';');
                // When the two key lists differ in length, the extra names of the longer one are
                // ignored.
                for (int i = 0; i < childKeys.Length && i < parentKeys.Length; i++)
                {
                    DataRow parent = parents != null && i < parents.Length ? parents[i] : null;
                    string parentKey = parentKeys[i].Trim().TrimStart('\'');
                    // A missing parent, or one without the key column, adds a condition no row
                    // meets, so the list shows nothing for that level.
                    if (parent == null || !parent.Table.Columns.Contains(parentKey)) { parts.Add("(1 = 0)"); continue; }
                    // Single quotes in the key value are doubled, as the DataView expression
                    // syntax needs inside a quoted literal.
                    parts.Add("(" + childKeys[i].Trim().TrimStart('\'') + " = '" + Convert.ToString(parent[parentKey]).Replace("'", "''") + "')");
                }
            }
            // No parts give an empty string, which the DataView takes as no filter.
            return string.Join(" AND ", parts);
        }

        /// <summary>The column prefix of this table ("PARAM_", taken from ColumnPrefixes or the first column).</summary>
        private string Prefix
        {
            get
            {
                // Example: no prefixes and a first column "PARAM_ID" give "PARAM_"; a first column
                // without '_' gives an empty prefix.
                if (ColumnPrefixes != null && ColumnPrefixes.Length > 0) return ColumnPrefixes[0];
                string first = Columns?.FirstOrDefault()?.Name ?? string.Empty;
                int underscore = first.IndexOf('_');
                return underscore >= 0 ? first.Substring(0, underscore + 1) : string.Empty;
            }
        }

        /// <summary>Selects the first shown row whose column holds the value; false when none does.</summary>
        public bool Find(string column, object value)
        {
            if (!(m_binding.DataSource is DataView view)) return false;
            for (int i = 0; i < view.Count; i++)
            {
                // Both sides are compared as text, so 5 matches "5", and a null value matches a
                // DBNull field, as both convert to an empty string.
                if (Equals(Convert.ToString(view[i][column]), Convert.ToString(value)))
                {
                    // The binding's list is this view, so the view index is also the binding
                    // position.
                    m_binding.Position = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>Empties the inputs and lets go of the table.</summary>
        public void Clear()
        {
            m_binding.DataSource = null;
            m_table = null;
            IsInitialized = false;
            IsDirty = false;
            IsDisabled = true;
            // Only the inputs' text is emptied; the columns keep their inputs for the next Bind.
            if (Columns != null) foreach (CatalogColumn column in Columns) if (column.Input != null) column.Input.Text = null;
        }

        /// <summary>Writes the inputs into the current row and ends its edit.</summary>
        public new void Update()
        {
            // Hides Control.Update with new, so callers holding the editor as a Control reach only
            // the repaint; base.Update still repaints here.
            DataRow row = CurrentRow;
            if (row != null && Columns != null)
            {
                foreach (CatalogColumn column in Columns)
                    if (column.Input != null && row.Table.Columns.Contains(column.Name) && (column.Input.InputState & BaseInputState.ReadOnly) == 0)
                        WriteValue(row, column.Name, column.Input.Value);
                // EndEdit commits the current row's pending edit to the table.
                m_binding.EndEdit();
            }
            base.Update();
        }

        /// <summary>
        /// Null turns into DBNull, as does an empty string for a non-string column. Example: "12"
        /// into an Int32 column stores 12, "" stores DBNull, and "abc" throws FormatException, so
        /// the row keeps its old value. Guid columns parse the text instead of Convert.ChangeType.
        /// </summary>
        private static void WriteValue(DataRow row, string name, object value)
        {
            DataColumn dataColumn = row.Table.Columns[name];
            object converted = DBNull.Value;
            if (value != null && !(value is string s && s.Length == 0 && dataColumn.DataType != typeof(string)))
            {
                try { converted = dataColumn.DataType == typeof(Guid) ? Guid.Parse(value.ToString()) : Convert.ChangeType(value, dataColumn.DataType); }
                catch (FormatException) { return; }
                catch (InvalidCastException) { return; }
            }
            // The value is assigned only when the stored one differs from the converted one.
            if (!Equals(row[name], converted)) row[name] = converted;
        }

        private void ShowCurrent()
        {
            DataRow row = CurrentRow;
            m_showing = true;
            try
            {
                if (Columns != null)
                    foreach (CatalogColumn column in Columns)
                        if (column.Input != null)
                            column.Input.Value = row != null && row.Table.Columns.Contains(column.Name) ? row[column.Name] : null;
            }
            finally { m_showing = false; }
            // Raised only after m_showing is reset, so handlers that change inputs are counted as
            // edits again.
            OnCurrentChanged?.Invoke(this, row);
        }

        private void Input_Changed(object sender, EventArgs e)
        {
            // Values put in by ShowCurrent are not user edits and raise nothing.
            if (m_showing) return;
            IsDirty = true;
            OnDirty?.Invoke(this, 1);
            var input = (BaseInput)sender;
            OnInputValueChanged?.Invoke(this, input, CurrentRow, true);
            // A parameter's column ID decides its data type: the owner sets the type inputs from it.
            if (input.Name.EndsWith("_Column_ID", StringComparison.Ordinal))
                OnPX_ColumnID?.Invoke(this, input.Name, input.Value);
        }

        /// <summary>The next free number of the column (its largest value plus one).</summary>
        public int MaxInt(string column)
        {
            // Example: values 3, 7 and DBNull give 8; a missing table or column, or no values,
            // give 1. All rows of the table count, not only those the filter shows.
            if (m_table == null || !m_table.Columns.Contains(column)) return 1;
            int max = 0;
            foreach (DataRow row in m_table.Rows)
                if (row.RowState != DataRowState.Deleted && row[column] != DBNull.Value) max = Math.Max(max, Convert.ToInt32(row[column]));
            return max + 1;
        }

        /// <summary>The system data mark of a new record: this workstation and user.</summary>
        public string SysData()
        {
            return Environment.MachineName + "\\" + Environment.UserName;
        }

        public DateTime TimeStamp()
        {
            return DateTime.Now;
        }

        /// <summary>A new row of the table with its defaults ("=PrimaryKey", "=Now", "=MaxOrder", ...) and the parents' keys.</summary>
        private DataRow NewRow()
        {
            // The row is made but not added to the table; the Add handler adds it. Defaults other
            // than the listed "=" keywords are written as they stand through WriteValue.
            DataRow row = m_table.NewRow();
            foreach (CatalogColumn column in Columns ?? new List<CatalogColumn>())
            {
                if (!m_table.Columns.Contains(column.Name) || column.Default == null) continue;
                object value = column.Default;
                switch (value as string)
                {
                    // Guid columns get a Guid, any other type its text form.
                    case "=PrimaryKey": value = m_table.Columns[column.Name].DataType == typeof(Guid) ? (object)Guid.NewGuid() : Guid.NewGuid().ToString(); break;
                    case "=Now": value = DateTime.Now; break;
                    case "=MaxOrder":
                    // "=MaxOrder" and "=MaxInt" both take the column's largest value plus one.
                    case "=MaxInt": value = MaxInt(column.Name); break;
                    case "=SysData": value = SysData(); break;
                    case "=TimeStamp": value = TimeStamp(); break;
                }
                WriteValue(row, column.Name, value);
            }
            DataRow parent = CurrentRow;
            // Reads the child key values back out of the filter BuildFilter wrote, so the new row
            // belongs to the shown parents.
            if (!string.IsNullOrEmpty(ChildKeyName) && m_binding.DataSource is DataView view && !string.IsNullOrEmpty(view.RowFilter))
            {
                // The child keys take the values the filter holds them to.
                foreach (string child in ChildKeyName.Split(';'))
                {
                    string key = child.Trim().TrimStart('\'');
                    int at = view.RowFilter.IndexOf("(" + key + " = '", StringComparison.Ordinal);
                    if (at < 0) continue;
                    // "(" + key + " = '" is key.Length + 5 characters long, so start points at the
                    // value's first character; in "(PARAM_OBS_FK = 'abc')" the text up to "')"
                    // gives abc.
                    int start = at + key.Length + 5;
                    int end = view.RowFilter.IndexOf("')", start, StringComparison.Ordinal);
                    // Undoes the quote doubling BuildFilter applied.
                    WriteValue(row, key, view.RowFilter.Substring(start, end - start).Replace("''", "'"));
                }
            }
            return row;
        }

        private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem == toolButtonAdd && m_table != null)
                {
                    // The row gets its defaults first, then joins the table and is selected, which
                    // refills the inputs through CurrentChanged.
                    DataRow row = NewRow();
                    m_table.Rows.Add(row);
                    CurrentRow = row;
                    IsDirty = true;
                    OnDirty?.Invoke(this, 1);
                    OnUpdate?.Invoke(this, row, 1);
                    // The log key is the value of the row's first column.
                    if (!m_loggingDisabled && m_loggingNewItems) OnLogging?.Invoke(this, Convert.ToString(row[0]), "ADD", "OK", m_table.TableName);
                }
                else if (e.ClickedItem == toolButtonDelete && CurrentRow != null && !m_deleteDisabled)
                {
                    DataRow row = CurrentRow;
                    string deleted = Prefix + "Deleted";
                    // The key is read before Delete, since a deleted row's fields can no longer be
                    // read.
                    object key = row[0];
                    OnDelete?.Invoke(this, DefaultType, "DEL", null, null, m_table.TableName, key, 1);
                    // Without immediate deletion and with a Deleted column, the row is only
                    // stamped with the time; otherwise it is marked Deleted in the table.
                    if (!m_deleteImmediately && m_table.Columns.Contains(deleted)) WriteValue(row, deleted, DateTime.Now);
                    else row.Delete();
                    if (!m_loggingDisabled && m_loggingDeletedItems) OnLogging?.Invoke(this, Convert.ToString(key), "DELETE", "OK", m_table.TableName);
                    IsDirty = true;
                    OnDirty?.Invoke(this, 1);
                    // Rebuilds the filter so a stamped row leaves the list when deleted rows are
                    // hidden.
                    Requery(null);
                }
                // Every button click reaches this event after the built-in Add and Delete
                // handling; Copy, Copy to..., Size and Append act only through it.
                if (e.ClickedItem is ToolStripButton button) OnToolStripButtonClick?.Invoke(this, button);
            }
            catch (Exception ex)
            {
                // Without an OnError handler the exception is rethrown to the caller.
                if (OnError != null) OnError(this, ex, CLASS_NAME, "ToolStrip_ItemClicked()");
                else throw;
            }
        }

        /// <summary>Hides the tool buttons whose bits are set.</summary>
        public void HideToolButtons(int buttons)
        {
            // The int holds ToolbarButtons bits; for example 5 hides Add and Delete.
            SetToolButtons((ToolbarButtons)buttons, false);
        }

        public void HideToolButtons(ToolbarButtons buttons)
        {
            SetToolButtons(buttons, false);
        }

        public void ViewToolButtons(ToolbarButtons buttons)
        {
            SetToolButtons(buttons, true);
        }

        private void SetToolButtons(ToolbarButtons buttons, bool visible)
        {
            if ((buttons & ToolbarButtons.Add) != 0) toolButtonAdd.Visible = visible;
            if ((buttons & ToolbarButtons.Copy) != 0) { toolButtonCopy.Visible = visible; toolButtonCopy2.Visible = visible; }
            if ((buttons & ToolbarButtons.Delete) != 0) toolButtonDelete.Visible = visible;
            if ((buttons & ToolbarButtons.Size) != 0) toolButtonSize.Visible = visible;
            if ((buttons & ToolbarButtons.Append) != 0) toolButtonAppend.Visible = visible;
        }

        /// <summary>Gives the tool button of that name another image and text.</summary>
        public void ChangeToolIcon(string name, Image image, string text)
        {
            // Every item with that name is changed, not just the first.
            foreach (ToolStripItem item in m_toolStrip.Items)
                if (item.Name == name) { item.Image = image; item.Text = text; item.ToolTipText = text; }
        }

        public void HideContextMenu()
        {
            ultraGridList.ContextMenuStrip = null;
        }

        public void HideAppendix()
        {
            ShowAppendix = false;
        }

        /// <summary>Shows the rating rules of the current code in the appendix (null empties it).</summary>
        public void SetAppendix(List<AppendixRating> appendix)
        {
            // Example: one rule with mask "A*" and formula "x+1" shows the line "A* = x+1".
            m_appendix.Text = appendix == null ? string.Empty : string.Join(Environment.NewLine, appendix.Select(a => a.CodeMask + " = " + a.Formula));
        }

        /// <summary>Adds a parameter placeholder to the text input of the parent code row.</summary>
        public void AppendParamPlaceholder(string placeholder)
        {
            // Takes the parent editor's first input whose name ends in "_Text"; without a parent
            // editor or such an input nothing is changed.
            BaseInput text = ParameterParent?.Columns?.Select(c => c.Input).FirstOrDefault(i => i != null && i.Name.EndsWith("_Text", StringComparison.Ordinal));
            if (text != null) text.Text += placeholder;
        }

        /// <summary>Shows or hides the score class column of the ratings for the given catalog.</summary>
        public void RemoveScoreClass(bool remove, DataRow catalog)
        {
            // Only the grid column's visibility changes; the rows and their data stay as they are.
            if (remove) ultraGridList.HideColumn("RAT_ScoreClass"); else ultraGridList.ShowColumn("RAT_ScoreClass");
        }
    }

    /// <summary>The catalog table editor: list and inputs side by side.</summary>
    public class CatalogEditor : BaseCatalogEditor
    {
        public CatalogEditor()
        {
            // A vertical split puts the list on the left and the inputs on the right.
            m_split.Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Gives callers the split so they can set its sizes.
        /// </summary>
        public SplitContainer splittContainer => m_split;
    }
}
