// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): a band (one level of
// rows with its columns), its sorted columns and its column filters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase
    {
        /// <summary>A band the designer makes; the grid takes it over through DisplayLayout.BandsSerializer.</summary>
        public UltraGridBand(string key, int parentIndex) : this(null, 0, key) { ParentIndex = parentIndex; }

        internal UltraGridBand(UltraGridLayout layout, int index, string key)
        {
            Layout = layout;
            Index = index;
            Key = key;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            ColumnFilters = new ColumnFiltersCollection(this);
        }

        public UltraGridLayout Layout { get; private set; }

        public int Index { get; private set; }

        public int ParentIndex { get; }

        public int VisiblePosition { get; set; }

        /// <summary>Whether the column headers are shown.</summary>
        public bool ColHeadersVisible { get; set; } = true;

        public CardSettings CardSettings { get; } = new CardSettings();

        internal void Attach(UltraGridLayout layout, int index)
        {
            Layout = layout;
            Index = index;
        }

        public ColumnsCollection Columns { get; }

        public SortedColumnsCollection SortedColumns { get; }

        public ColumnFiltersCollection ColumnFilters { get; }

        public UltraGridOverride Override { get; } = new UltraGridOverride();

        public bool Hidden { get; set; }

        public string Caption { get; set; }

        private HeaderBase _header;

        public HeaderBase Header => _header ??= new HeaderBase { OwnerBand = this };

        /// <summary>Removes every sort column and clears the columns' sort indicators.</summary>
        public void ResetSortedColumns()
        {
            SortedColumns.ClearInternal();
            foreach (var col in Columns)
                if (col.SortIndicator != SortIndicator.Disabled)
                    col.SortIndicator = SortIndicator.None;
        }

        /// <summary>Visible columns in header order.</summary>
        internal List<UltraGridColumn> VisibleColumns() =>
            Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index).ToList();

        /// <summary>Effective value of a setting: the band's own, else the layout's.</summary>
        internal T Resolve<T>(Func<UltraGridOverride, T> get, T unset) where T : struct
        {
            var own = get(Override);
            return !own.Equals(unset) || Layout == null ? own : get(Layout.Override);
        }
    }

    public partial class ColumnsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraGridColumn>
    {
        internal ColumnsCollection(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; }

        public UltraGridColumn this[int index] => (UltraGridColumn)GetItem(index);

        public UltraGridColumn this[string key] => (UltraGridColumn)GetItem(key);

        /// <summary>Adds a column made outside the band (an unbound column unless a property of that key binds it); a column the band holds stays once.</summary>
        public UltraGridColumn Add(UltraGridColumn column)
        {
            if (!InnerList.Contains(column))
                AddRange(new object[] { column });
            return column;
        }

        /// <summary>Adds an unbound column that keeps its cell values in the rows.</summary>
        public UltraGridColumn Add(string key) => Insert(InnerList.Count, key);

        public UltraGridColumn Add(string key, string caption)
        {
            var col = Add(key);
            col.Header.Caption = caption;
            return col;
        }

        public UltraGridColumn Insert(int index, string key)
        {
            var col = new UltraGridColumn(Band, key, null);
            InnerList.Insert(index, col);
            Renumber();
            foreach (var c in InnerList.Cast<UltraGridColumn>())
                if (c != col && c.Header.VisiblePosition >= index) c.Header.VisiblePosition++;
            col.Header.VisiblePosition = index;
            Band.Layout?.Grid.OnColumnsChanged();
            return col;
        }

        /// <summary>Adds columns the designer made (UltraGridColumn instances).</summary>
        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn col in columns)
            {
                col.Band = Band;
                InnerList.Add(col);
            }
            Renumber();
            Band.Layout?.Grid.OnColumnsChanged();
        }

        public void Remove(UltraGridColumn column)
        {
            InnerList.Remove(column);
            Renumber();
            Band.Layout?.Grid.OnColumnsChanged();
        }

        public void Clear()
        {
            InnerList.Clear();
            Band.Layout?.Grid.OnColumnsChanged();
        }

        internal void SetBound(IList<PropertyDescriptor> properties)
        {
            // Bound columns follow the data source; unbound columns added by the code stay.
            var unbound = InnerList.Cast<UltraGridColumn>().Where(c => c.PropertyDescriptor == null).ToList();
            var old = InnerList.Cast<UltraGridColumn>().Where(c => c.PropertyDescriptor != null).ToDictionary(c => c.Key, StringComparer.OrdinalIgnoreCase);
            InnerList.Clear();
            InnerList.AddRange(unbound);
            foreach (var pd in properties)
            {
                if (old.TryGetValue(pd.Name, out var existing))
                {
                    existing.PropertyDescriptor = pd;
                    InnerList.Add(existing);
                }
                else if (unbound.FirstOrDefault(u => string.Equals(u.Key, pd.Name, StringComparison.OrdinalIgnoreCase) && u.DesignerMade) is UltraGridColumn designed)
                {
                    // A column the designer made for this property is bound to it.
                    InnerList.Remove(designed);
                    designed.PropertyDescriptor = pd;
                    InnerList.Add(designed);
                }
                else
                {
                    var col = new UltraGridColumn(Band, pd.Name, pd);
                    col.Header.VisiblePosition = InnerList.Count;
                    InnerList.Add(col);
                }
            }
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < InnerList.Count; i++)
                ((UltraGridColumn)InnerList[i]).Index = i;
        }

        public new IEnumerator<UltraGridColumn> GetEnumerator() => InnerList.Cast<UltraGridColumn>().ToList().GetEnumerator();
    }

    public partial class CardSettings
    {
        public int Width { get; set; }
        public int LabelWidth { get; set; }
    }

    public partial class SortedColumnsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand _band;

        private readonly HashSet<UltraGridColumn> _groupBy = new HashSet<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGridBand band) { _band = band; }

        public UltraGridColumn this[int index] => (UltraGridColumn)GetItem(index);

        public UltraGridColumn this[string key] => InnerList.Cast<UltraGridColumn>().First(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));

        public int Add(UltraGridColumn column, bool descending)
        {
            _groupBy.Remove(column);
            InnerList.Remove(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            InnerList.Add(column);
            RefreshSort(false);
            return InnerList.Count - 1;
        }

        public int Add(string key, bool descending) => Add(_band.Columns[key], descending);

        /// <summary>A group-by column sorts before the other sort columns; in the OutlookGroupBy view style the band's rows
        /// are grouped by it.</summary>
        public int Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            if (!groupBy) return Add(column, descending);
            InnerList.Remove(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            int index = GroupByColumns.Count;
            InnerList.Insert(index, column);
            _groupBy.Add(column);
            RefreshSort(true);
            return index;
        }

        public int Add(string key, bool descending, bool groupBy) => Add(_band.Columns[key], descending, groupBy);

        /// <summary>The group-by columns, outermost group first.</summary>
        internal List<UltraGridColumn> GroupByColumns => InnerList.Cast<UltraGridColumn>().Where(_groupBy.Contains).ToList();

        public void Remove(UltraGridColumn column)
        {
            _groupBy.Remove(column);
            InnerList.Remove(column);
            column.SortIndicator = SortIndicator.None;
            RefreshSort(false);
        }

        public void Clear()
        {
            _band.ResetSortedColumns();
            RefreshSort(false);
        }

        internal void ClearInternal()
        {
            InnerList.Clear();
            _groupBy.Clear();
        }

        /// <summary>The sort columns a header click leaves; the group-by columns stay, before them.</summary>
        internal void SetInternal(IEnumerable<UltraGridColumn> columns)
        {
            var all = GroupByColumns.Union(columns).ToList();
            InnerList.Clear();
            InnerList.AddRange(all.Where(_groupBy.Contains).Concat(all.Where(c => !_groupBy.Contains(c))).ToList());
        }

        /// <summary>Sorts the rows again by the sorted columns; with none, rows take their list order.</summary>
        public void RefreshSort(bool regroup) => _band.Layout?.Grid.SortRows();

        public new IEnumerator<UltraGridColumn> GetEnumerator() => InnerList.Cast<UltraGridColumn>().ToList().GetEnumerator();
    }

    public partial class FilterCondition : Infragistics.Shared.SubObjectBase
    {
        public FilterCondition() { }

        public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        public FilterComparisionOperator ComparisionOperator { get; set; }

        public object CompareValue { get; set; }

        /// <summary>Whether a cell value passes this condition.</summary>
        public bool MeetsCriteria(object value)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
            string cmp = CompareValue == null || CompareValue is DBNull ? string.Empty : Convert.ToString(CompareValue);
            int order = CompareValues(value, CompareValue);
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals: return order == 0;
                case FilterComparisionOperator.NotEquals: return order != 0;
                case FilterComparisionOperator.LessThan: return order < 0;
                case FilterComparisionOperator.LessThanOrEqualTo: return order <= 0;
                case FilterComparisionOperator.GreaterThan: return order > 0;
                case FilterComparisionOperator.GreaterThanOrEqualTo: return order >= 0;
                case FilterComparisionOperator.StartsWith: return text.StartsWith(cmp, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.DoesNotStartWith: return !text.StartsWith(cmp, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.EndsWith: return text.EndsWith(cmp, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.DoesNotEndWith: return !text.EndsWith(cmp, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.Contains: return text.IndexOf(cmp, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterComparisionOperator.DoesNotContain: return text.IndexOf(cmp, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterComparisionOperator.Like: return Like(text, cmp);
                case FilterComparisionOperator.NotLike: return !Like(text, cmp);
                case FilterComparisionOperator.Match: return System.Text.RegularExpressions.Regex.IsMatch(text, cmp);
                case FilterComparisionOperator.DoesNotMatch: return !System.Text.RegularExpressions.Regex.IsMatch(text, cmp);
                default: return true;
            }
        }

        private static bool Like(string text, string pattern) =>
            System.Text.RegularExpressions.Regex.IsMatch(text, "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        internal static int CompareValues(object a, object b)
        {
            bool an = a == null || a is DBNull, bn = b == null || b is DBNull;
            if (an || bn) return an == bn ? 0 : an ? -1 : 1;
            if (a.GetType() != b.GetType())
            {
                try { b = Convert.ChangeType(b, a.GetType()); }
                catch { return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase); }
            }
            if (a is string sa) return string.Compare(sa, (string)b, StringComparison.CurrentCultureIgnoreCase);
            if (a is IComparable ca) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }

    public partial class FilterConditionsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<FilterCondition>
    {
        private readonly ColumnFilter _owner;

        internal FilterConditionsCollection(ColumnFilter owner) { _owner = owner; }

        public FilterCondition this[int index] => (FilterCondition)GetItem(index);

        public FilterCondition Add(FilterComparisionOperator op, object compareValue) => Add(new FilterCondition(op, compareValue));

        public FilterCondition Add(FilterCondition condition)
        {
            InternalAdd(condition);
            return condition;
        }

        public void Clear() => InternalClear();

        protected override void OnChanged() => _owner.Column.Band.Layout?.Grid.ApplyFilters(_owner);

        public new IEnumerator<FilterCondition> GetEnumerator() => InnerList.Cast<FilterCondition>().ToList().GetEnumerator();
    }

    public partial class ColumnFilter : Infragistics.Shared.SubObjectBase
    {
        internal ColumnFilter(UltraGridColumn column)
        {
            Column = column;
            FilterConditions = new FilterConditionsCollection(this);
        }

        public UltraGridColumn Column { get; }

        public FilterConditionsCollection FilterConditions { get; }

        public FilterLogicalOperator LogicalOperator { get; set; }

        public void ClearFilterConditions() => FilterConditions.Clear();

        /// <summary>Whether a row passes the conditions of this column.</summary>
        internal bool Passes(UltraGridRow row)
        {
            if (FilterConditions.Count == 0) return true;
            var value = row.Cells[Column].Value;
            return LogicalOperator == FilterLogicalOperator.Or
                ? FilterConditions.Any(c => c.MeetsCriteria(value))
                : FilterConditions.All(c => c.MeetsCriteria(value));
        }
    }

    public partial class ColumnFiltersCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<ColumnFilter>
    {
        private readonly UltraGridBand _band;

        internal ColumnFiltersCollection(UltraGridBand band) { _band = band; }

        public ColumnFilter this[UltraGridColumn column]
        {
            get
            {
                var f = InnerList.Cast<ColumnFilter>().FirstOrDefault(x => x.Column == column);
                if (f == null)
                {
                    f = new ColumnFilter(column);
                    InnerList.Add(f);
                }
                return f;
            }
        }

        public ColumnFilter this[string key] => this[_band.Columns[key]];

        public ColumnFilter this[int index] => this[_band.Columns[index]];

        public void ClearAllFilters()
        {
            foreach (ColumnFilter f in InnerList.ToList())
                f.FilterConditions.Clear();
        }

        public new IEnumerator<ColumnFilter> GetEnumerator() => InnerList.Cast<ColumnFilter>().ToList().GetEnumerator();
    }
}
