using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// The program's list grid: binds its data through a BindingSource (Sort, Filter, Current,
    /// CurrentChanged), lays its columns out from a catalog column list (captions, widths, hidden,
    /// read-only), shows only the columns of its ColumnPrefixes and formats dates and decimals.
    /// </summary>
    public class AdvancedUltraGrid : UltraGrid
    {
        private readonly BindingSource m_bindingSource = new BindingSource();
        private object m_dataSource;
        private string m_sort;
        private string m_filter;
        private List<CatalogColumn> m_columns;
        private bool m_editor;
        private bool m_syncing;

        public AdvancedUltraGrid()
        {
            m_bindingSource.CurrentChanged += (s, e) => CurrentChanged?.Invoke(this, e);
            AfterRowActivate += (s, e) => SyncPositionFromGrid();
        }

        /// <summary>Raised when the current item of the grid's binding source changes.</summary>
        public event EventHandler CurrentChanged;

        public string Title { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemDatabase SystemDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDatabase UserDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetaDatabase MetaDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CatalogDatabase CatalogDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object LayoutProfile { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object GridDataSource { get; set; }
        /// <summary>Field name prefixes of the columns shown (HideColumns hides the others).</summary>
        public string[] ColumnPrefixes { get; set; } = new string[0];
        public string DateFormat { get; set; } = "yyyy-MM-dd";
        public string DecimalFormat { get; set; } = "0.00";

        public SelectType SelectType
        {
            get { return DisplayLayout.Override.SelectTypeRow; }
            set { DisplayLayout.Override.SelectTypeRow = value; }
        }

        [Browsable(false)]
        public BindingSource BindingSource
        {
            get { return m_bindingSource; }
        }

        /// <summary>The current item of the binding source (the active row's object).</summary>
        [Browsable(false)]
        public object Current
        {
            get { return m_bindingSource.Current; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                Bind();
            }
        }

        /// <summary>Sort expression ("FIELD [DESC]") applied to the bound data.</summary>
        public string Sort
        {
            get { return m_sort; }
            set
            {
                m_sort = value;
                if (m_dataSource != null)
                    Bind();
            }
        }

        /// <summary>Filter expression, applied where the bound list filters (a DataTable or DataView).</summary>
        public string Filter
        {
            get { return m_filter; }
            set
            {
                m_filter = value;
                if (m_dataSource != null)
                    Bind();
            }
        }

        [Browsable(false)]
        public bool HasSelected
        {
            get { return Selected.Rows.Count > 0; }
        }

        public int NoOfSelected()
        {
            return Selected.Rows.Count;
        }

        public void SelectAll()
        {
            Selected.Rows.Clear();
            foreach (UltraGridRow row in Rows)
                Selected.Rows.Add(row);
        }

        public void UnSelectAll()
        {
            Selected.Rows.Clear();
        }

        /// <summary>A read-only list: whole rows are selected, nothing is edited.</summary>
        public void MakeSimpleGrid(string layoutName = null)
        {
            m_editor = false;
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ApplyColumns();
        }

        /// <summary>An editable list: cells are edited in place.</summary>
        public void MakeEditorGrid(string layoutName = null)
        {
            m_editor = true;
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
            ApplyColumns();
        }

        /// <summary>A read-only list showing the bound objects' child lists as bands.</summary>
        public void MakeHierarchicalGrid(string layoutName, int levels)
        {
            MakeSimpleGrid(layoutName);
            DisplayLayout.ViewStyle = levels > 1 ? ViewStyle.MultiBand : ViewStyle.SingleBand;
        }

        /// <summary>Lays the columns out from the catalog column list, now and after each new binding.</summary>
        public void CreateColumns(List<CatalogColumn> columns, int startIndex = 0)
        {
            m_columns = columns?.Skip(startIndex).ToList();
            // A grid with no columns yet (not bound so far) gets the listed ones, so the caller can
            // set them up; binding then takes over those the data has by name.
            if (m_columns != null && DisplayLayout.Bands[0].Columns.Count == 0)
                foreach (CatalogColumn catalogColumn in m_columns)
                    DisplayLayout.Bands[0].Columns.Add(new UltraGridColumn(catalogColumn.Name));
            ApplyColumns();
        }

        /// <summary>Forgets the column layout and removes the unbound columns.</summary>
        public void ClearColumns()
        {
            m_columns = null;
            if (DisplayLayout.Bands.Count == 0)
                return;
            UltraGridBand band = DisplayLayout.Bands[0];
            foreach (UltraGridColumn column in band.Columns.Cast<UltraGridColumn>().Where(c => !c.IsBound).ToList())
                band.Columns.Remove(column);
        }

        /// <summary>Hides every column whose key starts with none of the ColumnPrefixes.</summary>
        public void HideColumns()
        {
            if (DisplayLayout.Bands.Count == 0 || ColumnPrefixes == null || ColumnPrefixes.Length == 0)
                return;
            foreach (UltraGridColumn column in DisplayLayout.Bands[0].Columns)
                if (!ColumnPrefixes.Any(p => column.Key.StartsWith(p, StringComparison.Ordinal)))
                    column.Hidden = true;
        }

        /// <summary>
        /// Replaces the column list by the one a layout template of this name defines for the
        /// language; with no such template the list stays as given.
        /// </summary>
        public void OverrideFromTemplate(string language, string templateName, ref List<CatalogColumn> columns)
        {
            if (LayoutProfile is IDictionary templates && templates[templateName + "." + language] is List<CatalogColumn> template)
                columns = template;
        }

        /// <summary>No row is active or selected, and the binding source is on its first item.</summary>
        public void ResetCurrent()
        {
            Selected.Rows.Clear();
            ActiveRow = null;
            if (m_bindingSource.Count > 0)
                m_bindingSource.Position = 0;
        }

        /// <summary>Activates and selects the first row whose column holds the value.</summary>
        public UltraGridRow GridFind(object value, string columnName)
        {
            if (DisplayLayout.Bands.Count == 0 || !DisplayLayout.Bands[0].Columns.Exists(columnName))
                return null;
            foreach (UltraGridRow row in Rows)
            {
                if (Equals(row.Cells[columnName].Value, value))
                {
                    ActiveRow = row;
                    Selected.Rows.Clear();
                    Selected.Rows.Add(row);
                    return row;
                }
            }
            return null;
        }

        private void Bind()
        {
            object source = m_dataSource;
            if (source is IEnumerable items && !(source is IBindingList) && !(source is IListSource) && !string.IsNullOrEmpty(m_sort))
                source = SortInMemory(items.Cast<object>(), m_sort);
            m_bindingSource.DataSource = source;
            if (m_bindingSource.SupportsSorting)
                m_bindingSource.Sort = m_sort;
            if (m_bindingSource.SupportsFiltering)
                m_bindingSource.Filter = m_filter;
            m_syncing = true;
            try
            {
                base.DataSource = source == null ? null : m_bindingSource;
            }
            finally
            {
                m_syncing = false;
            }
            ApplyColumns();
        }

        private static IList SortInMemory(IEnumerable<object> items, string sort)
        {
            string[] parts = sort.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            bool descending = parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
            Func<object, object> key = o => o?.GetType().GetProperty(parts[0])?.GetValue(o, null);
            return (descending ? items.OrderByDescending(key) : items.OrderBy(key)).ToList();
        }

        private void SyncPositionFromGrid()
        {
            if (m_syncing || ActiveRow?.ListObject == null)
                return;
            int index = m_bindingSource.IndexOf(ActiveRow.ListObject);
            if (index >= 0)
                m_bindingSource.Position = index;
        }

        private void ApplyColumns()
        {
            if (DisplayLayout.Bands.Count == 0)
                return;
            UltraGridBand band = DisplayLayout.Bands[0];
            foreach (UltraGridColumn column in band.Columns)
            {
                if (column.DataType == typeof(DateTime) || column.DataType == typeof(DateTime?))
                    column.Format = DateFormat;
                else if (column.DataType == typeof(decimal) || column.DataType == typeof(double) || column.DataType == typeof(decimal?) || column.DataType == typeof(double?))
                    column.Format = DecimalFormat;
            }
            if (m_columns == null)
                return;
            int position = 0;
            foreach (CatalogColumn catalogColumn in m_columns)
            {
                if (!band.Columns.Exists(catalogColumn.Name))
                    continue;
                UltraGridColumn column = band.Columns[catalogColumn.Name];
                column.Header.Caption = catalogColumn.Caption;
                column.Header.VisiblePosition = position++;
                column.Hidden = catalogColumn.Visibility == 0 || catalogColumn.Width == 0;
                if (catalogColumn.Width > 0)
                    column.Width = catalogColumn.Width;
                column.CellActivation = m_editor && (catalogColumn.State & 2) == 0 ? Activation.AllowEdit : Activation.NoEdit;
            }
        }
    }
}
