/*
 * Hosts one UltraGrid and binds it to a RecordList whose properties are the grid's columns rather
 * than the record type's own properties. SetView turns template columns into GridColumns, wraps
 * each in a ColumnDescriptor and styles the band columns the grid then creates. Every cell read or
 * write goes through the descriptor to the abstract ReadCell and WriteCell, so each subclass
 * decides what a cell shows and where a typed value goes. InitializeDataSource must run before
 * SetView, because column keys resolve against m_DataType and reference lookups need m_Project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// What the record grids GridList and GridEdit share: a user control around one UltraGrid whose
    /// columns are the template view's columns (SetView) over records of one entity type
    /// (InitializeDataSource). The grid's events reach the control's own (KeyDown, MouseDown, drag).
    /// </summary>
    public abstract class GridBase : UserControl
    {
        protected WCProject m_Project;
        /// <summary>
        /// The type whose properties the column keys resolve against; while null, every column is
        /// read-only, shows as string and is read only through FindReferenced.
        /// </summary>
        protected Type m_DataType;
        protected WCTemplate m_Template;
        /// <summary>
        /// The one list that stays the grid's data source; SetView only swaps its Properties, and
        /// subclasses fill it through Set.
        /// </summary>
        protected readonly RecordList m_Records = new RecordList();

        protected GridBase()
        {
            UltraGrid = new UltraGrid { Dock = DockStyle.Fill, Name = "UltraGrid" };
            Controls.Add(UltraGrid);
            // The grid fills the control and takes its input, so its events are passed to the
            // control's virtual On* methods, where subclasses override them.
            UltraGrid.KeyDown += (s, e) => OnKeyDown(e);
            UltraGrid.MouseDown += (s, e) => OnMouseDown(e);
            UltraGrid.DoubleClickCell += (s, e) => OnGridDoubleClickCell(e);
            UltraGrid.DragEnter += (s, e) => OnDragEnter(e);
            UltraGrid.DragOver += (s, e) => OnDragOver(e);
            UltraGrid.DragDrop += (s, e) => OnDragDrop(e);
        }

        public event DoubleClickCellEventHandler DoubleClickCell;

        public UltraGrid UltraGrid { get; }

        public List<GridColumn> AllColumns { get; } = new List<GridColumn>();

        /// <summary>The name of the template view the grid shows when SetView names none.</summary>
        public string ProgView { get; set; } = "";

        public Color ThemeColor { get; set; }

        public Font ThemeFont { get; set; }

        public Font ThemeHeadFont { get; set; }

        public override bool AllowDrop
        {
            get => base.AllowDrop;
            // Drops land on the grid, which covers the whole control, so both flags are kept the
            // same.
            set { base.AllowDrop = value; UltraGrid.AllowDrop = value; }
        }

        public void InitializeDataSource(WCProject project, Type dataType)
        {
            m_Project = project;
            m_DataType = dataType;
        }

        /// <summary>Builds the columns of the given template columns: caption, width, visibility, read-only, value list, mandatory mark.</summary>
        public virtual void SetView(WCTemplate template, USRCOL[] columns, string viewName, Color color, Font themeFont = null, Font themeHeadFont = null, bool forceReload = false)
        {
            m_Template = template;
            ProgView = viewName ?? "";
            ThemeColor = color;
            if (themeFont != null) ThemeFont = themeFont;
            if (themeHeadFont != null) ThemeHeadFont = themeHeadFont;

            AllColumns.Clear();
            // Skips null columns and columns with no bound column, puts those without
            // COL_SortOrder last, and keeps only the first column per key (case ignored): of
            // "Name" with sort order 2 and "NAME" with sort order 1, only the second is kept.
            foreach (var col in (columns ?? new USRCOL[0]).Where(c => c != null && !string.IsNullOrEmpty(c.COL_Bound_Column))
                                                          .OrderBy(c => c.COL_SortOrder ?? int.MaxValue))
                if (!AllColumns.Any(c => string.Equals(c.Key, col.COL_Bound_Column, StringComparison.OrdinalIgnoreCase)))
                    AllColumns.Add(new GridColumn(col, m_DataType, template) { FindReferenced = FindReferenced });

            // The descriptors must be set before DataSource, so the grid builds its band columns
            // from them and gridColumns[c.Key] finds each one.
            m_Records.Properties = new PropertyDescriptorCollection(AllColumns.Select(CreateDescriptor).ToArray());
            UltraGrid.DataSource = m_Records;
            if (ThemeFont != null) UltraGrid.Font = ThemeFont;

            var gridColumns = UltraGrid.DisplayLayout.Bands[0].Columns;
            int position = 0;
            foreach (var c in AllColumns)
            {
                var gc = gridColumns[c.Key];
                c.GridCol = gc;
                gc.Header.Caption = c.Caption;
                // Visible positions follow AllColumns, so the display order is the sort order.
                gc.Header.VisiblePosition = position++;
                gc.Header.ToolTipText = c.TemplateCol.COL_ToolTip;
                // Only an explicit false hides a column; null leaves it shown.
                gc.Hidden = c.TemplateCol.COL_Visible == false;
                if (c.TemplateCol.COL_Width > 0) gc.Width = c.TemplateCol.COL_Width.Value;
                if (c.IsReadOnly) gc.CellActivation = Activation.NoEdit;
                if (!string.IsNullOrEmpty(c.TemplateCol.COL_DisplayFmt)) gc.Format = c.TemplateCol.COL_DisplayFmt;
                if (c.TemplateCol.COL_Length > 0 && c.DataType == typeof(string)) gc.MaxLength = c.TemplateCol.COL_Length.Value;
                var list = c.CreateValueList();
                if (list != null) gc.ValueList = list;
                if (!color.IsEmpty) gc.Header.Appearance.BackColor = color;
                // Saved after colouring so that SetHeaderColor(null) can restore it; with an empty
                // color, it is the header's existing back colour.
                c.HeaderColor = gc.Header.Appearance.BackColor;
                c.SetMandatory();
            }
        }

        /// <summary>
        /// The record a reference column of the template points to: the template names the referenced
        /// table and key column (BoundProperty.RefersTo, from the database's constraints); the record is
        /// looked up by key in the project's user database, else in its meta database.
        /// </summary>
        private object FindReferenced(string referenceColumn, Guid key)
        {
            // Takes the first bound property, in any view of the template, that has a RefersTo and
            // whose name matches referenceColumn, ignoring case.
            var refersTo = m_Template?.Views.SelectMany(v => v.Columns).Select(c => c.BoundProperty)
                .FirstOrDefault(b => b?.RefersTo != null && string.Equals(b.PropertyName, referenceColumn, StringComparison.OrdinalIgnoreCase))?.RefersTo;
            if (refersTo == null || m_Project == null) return null;
            // The user database is tried first; a missing meta database or context is skipped.
            foreach (var context in new System.Data.Entity.Core.Objects.ObjectContext[] { m_Project.UserDatabase.Entity, m_Project.UserDatabase.MetaDatabase?.Entity })
            {
                // A context whose conceptual model has no entity set named RefersTo.ObjectName
                // cannot hold the record.
                if (context == null || !context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, System.Data.Entity.Core.Metadata.Edm.DataSpace.CSpace)
                                                               .BaseEntitySets.Contains(refersTo.ObjectName)) continue;
                var entityKey = new System.Data.Entity.Core.EntityKey(context.DefaultContainerName + "." + refersTo.ObjectName, refersTo.PropertyName, key);
                // When no object has this key, the next context is tried, and null comes back
                // after the last one.
                if (context.TryGetObjectByKey(entityKey, out var found)) return found;
            }
            return null;
        }

        /// <summary>SetView with the named template view's columns (the view named ProgView when viewName is empty).</summary>
        public void SetView(WCTemplate template, string viewName)
        {
            // An empty viewName falls back to ProgView; if no view has exactly that name, columns
            // is null and SetView builds no columns.
            var name = string.IsNullOrEmpty(viewName) ? ProgView : viewName;
            var view = template?.Views.FirstOrDefault(v => v.Name == name);
            var columns = view?.Columns.Select(c => c.ToUserColumn(template)).ToArray();
            // This is a virtual call, so a subclass override such as GridEdit's also runs here.
            SetView(template, columns, name, ThemeColor);
        }

        /// <summary>The cell's value as the record grid shows it (a list grid: the record's, an edit grid: the one being typed).</summary>
        protected abstract object ReadCell(GridColumn column, object record);

        /// <summary>
        /// The counterpart of ReadCell, called when the grid stores an edited cell value.
        /// </summary>
        protected abstract void WriteCell(GridColumn column, object record, object value);

        protected virtual void OnGridDoubleClickCell(DoubleClickCellEventArgs e) => DoubleClickCell?.Invoke(this, e);

        /// <summary>
        /// The descriptor keeps the grid so that its get and set can reach the abstract ReadCell
        /// and WriteCell.
        /// </summary>
        private PropertyDescriptor CreateDescriptor(GridColumn column) => new ColumnDescriptor(this, column);

        /// <summary>Activates the next (or, backwards, previous) editable cell of the active row; false at its end.</summary>
        protected bool MoveToEditableCell(bool backwards)
        {
            var row = UltraGrid.ActiveRow;
            if (row == null) return false;
            // Only visible columns that allow editing count, ordered as the user sees them.
            var editable = AllColumns.Where(c => c.GridCol != null && !c.GridCol.Hidden && c.GridCol.CellActivation == Activation.AllowEdit)
                                     .OrderBy(c => c.GridCol.Header.VisiblePosition).ToList();
            int at = UltraGrid.ActiveCell == null ? -1 : editable.FindIndex(c => c.GridCol == UltraGrid.ActiveCell.Column);
            // With three editable cells and the third active, forward gives index 3, so the method
            // returns false. With no active cell or a non-editable one (at = -1), forward starts
            // at 0 and backwards at the last cell.
            int next = backwards ? (at < 0 ? editable.Count - 1 : at - 1) : at + 1;
            if (next < 0 || next >= editable.Count) return false;
            UltraGrid.ActiveCell = row.Cells[editable[next].GridCol];
            return true;
        }

        /// <summary>The records a grid shows, with the grid's columns as their properties.</summary>
        protected sealed class RecordList : BindingList<object>, ITypedList
        {
            /// <summary>
            /// Empty until SetView assigns it, so the grid shows no columns before then.
            /// </summary>
            internal PropertyDescriptorCollection Properties { get; set; } = PropertyDescriptorCollection.Empty;

            /// <summary>
            /// Through ITypedList, binding asks the list, not the items' type, for its columns.
            /// </summary>
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => Properties;

            public string GetListName(PropertyDescriptor[] listAccessors) => "";

            internal void Set(IEnumerable records)
            {
                // Change events are off during the refill and back on in finally, even if
                // enumeration throws; a single ResetBindings then rebuilds the rows. Null records
                // are skipped.
                RaiseListChangedEvents = false;
                try
                {
                    Clear();
                    foreach (var r in records) if (r != null) Add(r);
                }
                finally { RaiseListChangedEvents = true; }
                ResetBindings();
            }
        }

        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly GridBase m_Grid;
            private readonly GridColumn m_Column;

            /// <summary>
            /// The descriptor's name is the column key, which becomes the band column's key.
            /// </summary>
            public ColumnDescriptor(GridBase grid, GridColumn column) : base(column.Key, null)
            {
                m_Grid = grid;
                m_Column = column;
            }

            /// <summary>
            /// The records have no common type, so the descriptor claims to apply to any object.
            /// </summary>
            public override Type ComponentType => typeof(object);
            public override bool IsReadOnly => m_Column.IsReadOnly;
            public override Type PropertyType => m_Column.DataType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => m_Grid.ReadCell(m_Column, component);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) => m_Grid.WriteCell(m_Column, component, value);
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
