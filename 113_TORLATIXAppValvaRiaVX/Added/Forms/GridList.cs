using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The list grid of an object window: shows the records handed to ShowRecords, one row each (the
    /// row's ListObject is the record), in the columns of the template's list view. Moving to another
    /// row asks BeforeRecordChange (which may keep the row) and tells AfterRecordChange; a click on a
    /// media column asks for its media (RequestMediaFile), a double click on the distance or time
    /// counter asks to set it, a file dropped on a media column is handed on (InsertFile). Values
    /// typed into the list go straight into the record.
    /// </summary>
    public class GridList : GridBase
    {
        public delegate void GridRowPopulateHandler(EntityObject record, UltraGridRow ultraGridRow, Infragistics.Win.UltraWinDataSource.UltraDataRow ultraDataRow);
        public delegate void BeforeRecordChangeHandler(Type type, out bool cancel);
        public delegate void RecordHandler(object record, out bool cancel);
        public delegate void RecordPropertyHandler(EntityObject record, UniSchemaProperty property, object value);
        public delegate void InsertFileHandler(EntityObject record, UniSchemaProperty property, string file);
        public delegate void WorkorderMethodDragDropHandler(EntityObject record, DataRow singleMethod);

        public event GridRowPopulateHandler GridRowPopulate;
        public event BeforeRecordChangeHandler BeforeRecordChange;
        public event RecordHandler AfterRecordChange;
        public event RecordPropertyHandler RequestMediaFile;
        public event RecordPropertyHandler RequestSetDistance;
        public event RecordPropertyHandler RequestSetTime;
        public event InsertFileHandler InsertFile;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event ClickCellEventHandler ClickCell;
        // Raised by the list's lateral and work order method cells of the original list; the
        // containers handle a dropped work order method through their DragDrop handler.
        public event RecordHandler NewLateralCreated;
        public event RecordHandler NewLateralCreationAllowed;
        public event WorkorderMethodDragDropHandler WorkorderMethodDragDrop;
        public event EventHandler LateralConnectionSelected;

        private UltraGridRow m_LastRow;
        private bool m_CancelRowChange, m_Reverting;
        private bool m_MultipleAction, m_ViewOnly;

        public GridList()
        {
            UltraGrid.BeforeRowActivate += UltraGrid_BeforeRowActivate;
            UltraGrid.AfterRowActivate += UltraGrid_AfterRowActivate;
            UltraGrid.DoubleClickRow += (s, e) => DoubleClickRow?.Invoke(this, e);
            UltraGrid.ClickCell += UltraGrid_ClickCell;
        }

        public bool DontFireRecordChange { get; set; }

        /// <summary>Several rows can be picked for one action (GetMultipleActionObjects).</summary>
        public bool IsMultipleActionMode
        {
            get => m_MultipleAction;
            set
            {
                m_MultipleAction = value;
                UltraGrid.DisplayLayout.Override.SelectTypeRow = value ? SelectType.Extended : SelectType.Single;
            }
        }

        public bool ViewOnly
        {
            get => m_ViewOnly;
            set
            {
                m_ViewOnly = value;
                UltraGrid.DisplayLayout.Override.AllowUpdate = value ? DefaultableBoolean.False : DefaultableBoolean.True;
            }
        }

        /// <summary>Records are read from the database by ShowRecords2 rather than handed in.</summary>
        public bool UseNewGridDatasource { get; set; }

        public bool FinishedDataLoading { get; private set; } = true;

        public bool HasActiveRow => UltraGrid.ActiveRow != null;

        public bool HasGroupActive => UltraGrid.DisplayLayout.Bands[0].SortedColumns.Count > 0 && m_Grouped;
        private bool m_Grouped;

        public bool HasField_V_OBS_CleverScan => AllColumns.Any(c => string.Equals(c.Key, "V_OBS_CleverScan", StringComparison.OrdinalIgnoreCase));

        public RowsCollection Rows => UltraGrid.Rows;

        public EntityObject CurrentObject
        {
            get => UltraGrid.ActiveRow?.ListObject as EntityObject;
            set
            {
                var row = UltraGrid.Rows.FirstOrDefault(r => ReferenceEquals(r.ListObject, value));
                if (row != null || value == null) UltraGrid.ActiveRow = row;
            }
        }

        public Guid CurrentObjectKey
        {
            get => CurrentObject == null ? Guid.Empty : GetPk(CurrentObject);
            set
            {
                var index = FindIndexByPk(value);
                if (index != null) UltraGrid.ActiveRow = UltraGrid.Rows.GetRowWithListIndex(index.Value);
            }
        }

        public void ShowRecords(EntityObject[] data)
        {
            m_Records.Set(data ?? new EntityObject[0]);
            m_LastRow = null;
            foreach (var row in UltraGrid.Rows)
            {
                // the row's record also as its Tag, where the windows read it (the meta editor's assigned participants)
                row.Tag = row.ListObject;
                GridRowPopulate?.Invoke(row.ListObject as EntityObject, row, null);
            }
            FinishedDataLoading = true;
        }

        /// <summary>Reads the records of the grid's type from the project's database (the table named as the type) and shows them.</summary>
        public void ShowRecords2(string filter = "", string orderby = "", string joins = "", bool isLateral = false)
        {
            FinishedDataLoading = false;
            var context = m_Project.UserDatabase.Entity;
            var table = m_DataType.Name;
            var sql = $"SELECT {table}.* FROM {table} {joins}"
                      + (string.IsNullOrWhiteSpace(filter) ? "" : " WHERE " + filter)
                      + (string.IsNullOrWhiteSpace(orderby) ? "" : " ORDER BY " + orderby);
            var query = typeof(System.Data.Entity.Core.Objects.ObjectContext).GetMethods()
                .First(m => m.Name == "ExecuteStoreQuery" && m.GetParameters().Length == 4 && m.GetParameters()[1].ParameterType == typeof(string))
                .MakeGenericMethod(m_DataType);
            var result = (System.Collections.IEnumerable)query.Invoke(context, new object[] { sql, table, System.Data.Entity.Core.Objects.MergeOption.AppendOnly, new object[0] });
            ShowRecords(result.Cast<EntityObject>().ToArray());
        }

        /// <summary>Reads the shown values again from the records (after they changed outside the grid).</summary>
        public void ResetCachedValues()
        {
            var current = CurrentObject;
            var keep = DontFireRecordChange;
            DontFireRecordChange = true;
            ShowRecords(m_Records.Cast<EntityObject>().ToArray());
            CurrentObject = current;
            DontFireRecordChange = keep;
        }

        /// <summary>Runs GridRowPopulate again for every row (its colours and marks follow the records' media).</summary>
        public void UpdateRowImages()
        {
            foreach (var row in UltraGrid.Rows)
                GridRowPopulate?.Invoke(row.ListObject as EntityObject, row, null);
            UltraGrid.Refresh();
        }

        public int? FindIndexByPk(Guid pk)
        {
            for (int i = 0; i < m_Records.Count; i++)
                if (GetPk(m_Records[i]) == pk) return i;
            return null;
        }

        public bool ContainsId(Guid id) => FindIndexByPk(id) != null;

        public IEnumerable<Guid> AllObjectsIds() => m_Records.Select(GetPk).ToList();

        /// <summary>The records the list shows (not filtered out), in its order; with onlyPKs only those keys.</summary>
        public EntityObject[] CurrentVisibleObjects(Dictionary<Guid, bool> onlyPKs = null) =>
            UltraGrid.Rows.Where(r => !r.IsFilteredOut && !r.Hidden).Select(r => r.ListObject as EntityObject)
                     .Where(o => o != null && (onlyPKs == null || onlyPKs.ContainsKey(GetPk(o)))).ToArray();

        public IEnumerable<Guid> CurrentVisibleObjectIds(bool onlySelectedOnceWhenMultipleActionActive = false)
        {
            if (onlySelectedOnceWhenMultipleActionActive && IsMultipleActionMode && UltraGrid.Selected.Rows.Count > 0)
                return GetMultipleActionObjects().Select(GetPk).Distinct().ToList();
            return CurrentVisibleObjects().Select(GetPk).ToList();
        }

        /// <summary>The records picked for a multiple action: the selected rows, else the active one.</summary>
        public List<EntityObject> GetMultipleActionObjects()
        {
            var rows = UltraGrid.Selected.Rows.Count > 0 ? UltraGrid.Selected.Rows.ToList() : new List<UltraGridRow> { UltraGrid.ActiveRow };
            return rows.Where(r => r != null).Select(r => r.ListObject as EntityObject).Where(o => o != null).ToList();
        }

        /// <summary>Groups the list by the columns the query's first table names (in that order).</summary>
        public void GroupBy(DataSet dsQuery)
        {
            var band = UltraGrid.DisplayLayout.Bands[0];
            band.SortedColumns.Clear();
            foreach (DataColumn dc in dsQuery.Tables[0].Columns)
                if (band.Columns.Exists(dc.ColumnName))
                    band.SortedColumns.Add(band.Columns[dc.ColumnName], false);
            m_Grouped = band.SortedColumns.Count > 0;
        }

        public void UnGroup()
        {
            UltraGrid.DisplayLayout.Bands[0].SortedColumns.Clear();
            m_Grouped = false;
        }

        public void MoveFirst() => UltraGrid.PerformAction(UltraGridAction.FirstRowInBand);

        public void MovePrevious() => UltraGrid.PerformAction(UltraGridAction.PrevRow);

        public void MoveNext() => UltraGrid.PerformAction(UltraGridAction.NextRow);

        public void MoveLast() => UltraGrid.PerformAction(UltraGridAction.LastRowInBand);

        public bool GotoNextEditableCell(bool backwards) => MoveToEditableCell(backwards);

        public void BeginUpdate() => UltraGrid.BeginUpdate();

        public void EndUpdate() => UltraGrid.EndUpdate();

        /// <summary>Marks (bold) the work process cell of a work order position that has protocols (JOBPOSCOST not deleted).</summary>
        public void ChangeColorIfJobPosHasProtocols(string columnKey, UltraGridRow row)
        {
            if (!(row?.ListObject is JOBPOS pos) || !row.Band.Columns.Exists(columnKey)) return;
            bool has = m_Project.UserDatabase.Entity.JOBPOSCOST.Any(c => c.COST_Deleted == null && c.COST_JobPos_FK == pos.POS_PK);
            row.Cells[columnKey].Appearance.FontData.Bold = has ? DefaultableBoolean.True : DefaultableBoolean.Default;
        }

        protected override object ReadCell(GridColumn column, object record) => column.GetValue(record);

        protected override void WriteCell(GridColumn column, object record, object value) => column.SetValue(record, value);

        protected override void OnGridDoubleClickCell(DoubleClickCellEventArgs e)
        {
            base.OnGridDoubleClickCell(e);
            var record = e.Cell.Row.ListObject as EntityObject;
            if (record == null || ViewOnly) return;
            var key = e.Cell.Column.Key.ToUpperInvariant();
            if (key == "OBS_DISTANCE")
                RequestSetDistance?.Invoke(record, Property(e.Cell.Column), e.Cell.Value);
            else if (key == "OBS_TIMECTR")
                RequestSetTime?.Invoke(record, Property(e.Cell.Column), e.Cell.Text);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];
            var cell = files == null ? null : UltraGrid.DisplayLayout.UIElement.ElementFromPoint(UltraGrid.PointToClient(new System.Drawing.Point(e.X, e.Y)))?.GetContext(typeof(UltraGridCell)) as UltraGridCell;
            if (cell != null && IsMediaColumn(cell.Column) && cell.Row.ListObject is EntityObject record)
            {
                foreach (var file in files) InsertFile?.Invoke(record, Property(cell.Column), file);
                return;
            }
            base.OnDragDrop(e);
        }

        private void UltraGrid_ClickCell(object sender, ClickCellEventArgs e)
        {
            ClickCell?.Invoke(this, e);
            if (IsMediaColumn(e.Cell.Column) && e.Cell.Row.ListObject is EntityObject record)
                RequestMediaFile?.Invoke(record, Property(e.Cell.Column), e.Cell.Value);
        }

        /// <summary>The media columns of observations and positions (V_OBS_Picture1, V_OBS_Clip, V_OBS_Scan, ...): yes/no whether the record has such media.</summary>
        private static bool IsMediaColumn(UltraGridColumn column) =>
            (column.Key.StartsWith("V_OBS_", StringComparison.OrdinalIgnoreCase) || column.Key.StartsWith("V_POS_", StringComparison.OrdinalIgnoreCase))
            && column.DataType == typeof(bool);

        private UniSchemaProperty Property(UltraGridColumn column) => new UniSchemaProperty(null, column.Key) { DataType = column.DataType };

        private void UltraGrid_BeforeRowActivate(object sender, RowEventArgs e)
        {
            m_CancelRowChange = false;
            if (m_Reverting || DontFireRecordChange || m_LastRow == null) return;
            BeforeRecordChange?.Invoke(m_DataType, out m_CancelRowChange);
        }

        private void UltraGrid_AfterRowActivate(object sender, EventArgs e)
        {
            if (m_Reverting) return;
            if (m_CancelRowChange)
            {
                m_CancelRowChange = false;
                m_Reverting = true;
                try { UltraGrid.ActiveRow = m_LastRow; }
                finally { m_Reverting = false; }
                return;
            }
            m_LastRow = UltraGrid.ActiveRow;
            if (!DontFireRecordChange)
                AfterRecordChange?.Invoke(CurrentObject, out _);
        }

        /// <summary>The record's primary key: its entity key, else its Guid property named *_PK.</summary>
        private static Guid GetPk(object record)
        {
            if (record is EntityObject eo && eo.EntityKey?.EntityKeyValues?.Length == 1 && eo.EntityKey.EntityKeyValues[0].Value is Guid g)
                return g;
            var p = record?.GetType().GetProperties().FirstOrDefault(x => x.Name.EndsWith("_PK") && x.PropertyType == typeof(Guid));
            return p == null ? Guid.Empty : (Guid)p.GetValue(record, null);
        }
    }
}
