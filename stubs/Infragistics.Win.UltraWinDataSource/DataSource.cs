// Stand-in for Infragistics.Win.UltraWinDataSource (not served by any registry): an in-memory
// data source with typed columns and rows that a grid binds to; a row's cell values are kept,
// or asked for through CellDataRequested when not cached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinDataSource
{
    public partial class UltraDataColumn : Infragistics.Shared.KeyedSubObjectBase
    {
        public UltraDataColumn() { }

        public UltraDataColumn(string key) { Key = key; }

        public Type DataType { get; set; } = typeof(string);

        public object DefaultValue { get; set; }

        public DefaultableBoolean ReadOnly { get; set; }

        public DefaultableBoolean AllowDBNull { get; set; }

        public int Index { get; internal set; }
    }

    public partial class UltraDataColumnsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraDataColumn>
    {
        public UltraDataColumn this[int index] => (UltraDataColumn)GetItem(index);

        public UltraDataColumn this[string key] => (UltraDataColumn)GetItem(key);

        public UltraDataColumn Add(string key) => Add(key, typeof(string));

        public UltraDataColumn Add(string key, Type dataType)
        {
            var col = new UltraDataColumn(key) { DataType = dataType };
            Add(col);
            return col;
        }

        private void Add(UltraDataColumn col)
        {
            col.Index = InnerList.Count;
            InternalAdd(col);
        }

        public void AddRange(object[] columns)
        {
            foreach (UltraDataColumn c in columns) Add(c);
        }

        public void Clear() => InternalClear();

        public new IEnumerator<UltraDataColumn> GetEnumerator() => InnerList.Cast<UltraDataColumn>().ToList().GetEnumerator();
    }

    public partial class UltraDataBand
    {
        public UltraDataColumnsCollection Columns { get; } = new UltraDataColumnsCollection();

        public string Key { get; set; } = "Band 0";
    }

    public partial class UltraDataRow
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal UltraDataRow(UltraDataSource source) { Source = source; }

        internal UltraDataSource Source { get; }

        public int Index => Source.Rows.IndexOf(this);

        public object Tag { get; set; }

        public object this[string key]
        {
            get => GetCellValue(Source.Band.Columns[key]);
            set => SetCellValue(Source.Band.Columns[key], value);
        }

        public object this[int index]
        {
            get => GetCellValue(Source.Band.Columns[index]);
            set => SetCellValue(Source.Band.Columns[index], value);
        }

        public object GetCellValue(UltraDataColumn column)
        {
            if (_values.TryGetValue(column.Key, out var v)) return v;
            var args = new CellDataRequestedEventArgs(this, column);
            Source.OnCellDataRequested(args);
            if (args.Data != null && args.CacheData) _values[column.Key] = args.Data;
            return args.Data ?? column.DefaultValue;
        }

        public void SetCellValue(UltraDataColumn column, object value) => _values[column.Key] = value;

        public void SetCellValue(string key, object value) => _values[key] = value;
    }

    public partial class UltraDataRowsCollection : BindingList<UltraDataRow>, ITypedList
    {
        private readonly UltraDataSource _source;

        internal UltraDataRowsCollection(UltraDataSource source) { _source = source; }

        public UltraDataRow Add(object[] values)
        {
            var row = new UltraDataRow(_source);
            for (int i = 0; i < values.Length && i < _source.Band.Columns.Count; i++)
                row.SetCellValue(_source.Band.Columns[i], values[i]);
            Add(row);
            return row;
        }

        public new UltraDataRow Add()
        {
            var row = new UltraDataRow(_source);
            Add(row);
            return row;
        }

        /// <summary>Makes the collection hold exactly count rows (their values asked for on demand).</summary>
        public void SetCount(int count)
        {
            RaiseListChangedEvents = false;
            while (Count > count) RemoveAt(Count - 1);
            while (Count < count) Add(new UltraDataRow(_source));
            RaiseListChangedEvents = true;
            ResetBindings();
        }

        public string GetListName(PropertyDescriptor[] listAccessors) => _source.Band.Key;

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) =>
            new PropertyDescriptorCollection(_source.Band.Columns.Select(c => (PropertyDescriptor)new ColumnDescriptor(c, _source)).ToArray());

        private sealed class ColumnDescriptor : PropertyDescriptor
        {
            private readonly UltraDataColumn _column;
            private readonly UltraDataSource _source;

            public ColumnDescriptor(UltraDataColumn column, UltraDataSource source) : base(column.Key, null) { _column = column; _source = source; }

            public override Type ComponentType => typeof(UltraDataRow);
            public override bool IsReadOnly => _source.ReadOnly || _column.ReadOnly == DefaultableBoolean.True;
            public override Type PropertyType => _column.DataType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => ((UltraDataRow)component).GetCellValue(_column);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) => ((UltraDataRow)component).SetCellValue(_column, value);
            public override bool ShouldSerializeValue(object component) => false;
        }
    }

    public partial class CellDataRequestedEventArgs : EventArgs
    {
        public CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column) { Row = row; Column = column; }
        public UltraDataRow Row { get; }
        public UltraDataColumn Column { get; }
        public object Data { get; set; }
        public bool CacheData { get; set; } = true;
    }
    public delegate void CellDataRequestedEventHandler(object sender, CellDataRequestedEventArgs e);

    public partial class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        public UltraDataSource() { Rows = new UltraDataRowsCollection(this); }

        public UltraDataSource(IContainer container) : this() { container?.Add(this); }

        public event CellDataRequestedEventHandler CellDataRequested;

        public UltraDataBand Band { get; } = new UltraDataBand();

        public UltraDataRowsCollection Rows { get; }

        public bool ReadOnly { get; set; }

        public bool ContainsListCollection => false;

        public IList GetList() => Rows;

        public void BeginInit() { }

        public void EndInit() { }

        internal void OnCellDataRequested(CellDataRequestedEventArgs e) => CellDataRequested?.Invoke(this, e);
    }
}
