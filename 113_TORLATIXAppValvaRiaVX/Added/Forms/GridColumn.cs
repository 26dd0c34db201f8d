using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// One column of a record grid (GridList, GridEdit): the template's user column (USRCOL), the grid
    /// column that shows it and the record property it is bound to (COL_Bound_Column, "A.B" through a
    /// related record). In an edit grid it keeps the value read from the record (ValueOriginal) and the
    /// value typed since (ValueNew) until UpdateRecord writes it back.
    /// </summary>
    public class GridColumn
    {
        private readonly PropertyInfo[] m_Path;

        internal GridColumn(USRCOL templateCol, Type recordType, WCTemplate template)
        {
            TemplateCol = templateCol;
            m_Path = ResolvePath(recordType, templateCol.COL_Bound_Column);
            Mandatory = templateCol.COL_Mandatory == true;
            TemplateList = string.IsNullOrEmpty(templateCol.COL_DataSource) ? null
                : template?.ValueLists.FirstOrDefault(l => l.Name == templateCol.COL_DataSource);
            if (!string.IsNullOrEmpty(templateCol.COL_DataSource))
                GridColLookUp = new GridColumnLookUp(this);
        }

        public USRCOL TemplateCol { get; }

        public UltraGridColumn GridCol { get; internal set; }

        /// <summary>The lookup of a column whose values come from a list (COL_DataSource), else null.</summary>
        public GridColumnLookUp GridColLookUp { get; }

        public bool? Mandatory { get; set; }

        public object ValueOriginal { get; private set; }

        public object ValueNew { get; set; }

        public bool ValueChanged => !Equals(ValueOriginal, ValueNew);

        internal string Key => TemplateCol.COL_Bound_Column;

        internal TemplateValueList TemplateList { get; }

        /// <summary>The record's property type (nullable types unwrapped), string where no property binds the column.</summary>
        internal Type DataType
        {
            get
            {
                var t = m_Path?.Last().PropertyType ?? typeof(string);
                return System.Nullable.GetUnderlyingType(t) ?? t;
            }
        }

        /// <summary>Only a property of the record itself is written; template read-only, related and virtual columns are shown only.</summary>
        internal bool IsReadOnly => m_Path == null || m_Path.Length != 1 || !m_Path[0].CanWrite || TemplateCol.COL_ReadOnly == true;

        internal bool IsEmpty => ValueNew == null || ValueNew is DBNull || (ValueNew is string s && s.Trim().Length == 0);

        internal string Caption => string.IsNullOrEmpty(TemplateCol.COL_Caption) ? Key : TemplateCol.COL_Caption;

        /// <summary>Marks a mandatory column's header (bold), as Mandatory says.</summary>
        public void SetMandatory()
        {
            if (GridCol == null) return;
            GridCol.Header.Appearance.FontData.Bold = Mandatory == true ? DefaultableBoolean.True : DefaultableBoolean.Default;
        }

        /// <summary>Colours the header "r;g;b" (a blinking mark); null gives it its own colour back.</summary>
        public void SetHeaderColor(string color)
        {
            if (GridCol == null) return;
            var rgb = color?.Split(';').Select(int.Parse).ToArray();
            GridCol.Header.Appearance.BackColor = rgb == null ? HeaderColor : Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        /// <summary>The header colour the view gave the column.</summary>
        internal Color HeaderColor { get; set; }

        /// <summary>Takes the template's default (COL_Default) as the new value where it has one.</summary>
        public void ApplyDefaultValuesFromTemplateIfNotNull()
        {
            if (TemplateCol.COL_Default == null) return;
            ValueNew = ConvertValue(TemplateCol.COL_Default);
        }

        /// <summary>Writes the new value into the record's bound property when it changed.</summary>
        public void UpdateRecord(object record)
        {
            if (record == null || IsReadOnly || !ValueChanged) return;
            var prop = m_Path[0];
            prop.SetValue(record, ConvertValue(ValueNew, prop.PropertyType), null);
        }

        internal void Load(object record) => ValueOriginal = ValueNew = GetValue(record);

        internal void Revert() => ValueNew = ValueOriginal;

        /// <summary>The bound value of a record, null where a related record on the way is missing.</summary>
        internal object GetValue(object record)
        {
            if (m_Path == null) return ReadReferenced(record);
            object value = record;
            foreach (var p in m_Path)
            {
                if (value == null) return null;
                value = p.GetValue(value, null);
            }
            return value;
        }

        /// <summary>
        /// Finds the record a reference column ("Reference.DisplayColumn", e.g. INS_Operator_REF.OP_CertificateNo)
        /// points to; set by the grid for such columns.
        /// </summary>
        internal Func<string, Guid, object> FindReferenced { get; set; }

        /// <summary>The display column of the record the reference column points to, null where none.</summary>
        private object ReadReferenced(object record)
        {
            var parts = Key?.Split('.');
            if (record == null || FindReferenced == null || parts.Length != 2) return null;
            var fk = record.GetType().GetProperty(parts[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(record, null) as Guid?;
            var referenced = fk == null ? null : FindReferenced(parts[0], fk.Value);
            return referenced?.GetType().GetProperty(parts[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(referenced, null);
        }

        internal void SetValue(object record, object value)
        {
            if (record != null && !IsReadOnly)
                m_Path[0].SetValue(record, ConvertValue(value, m_Path[0].PropertyType), null);
        }

        internal object ConvertValue(object value) => ConvertValue(value, DataType);

        private static object ConvertValue(object value, Type type)
        {
            var target = System.Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull || (value is string e && e.Length == 0 && target != typeof(string)))
                return null;
            if (target.IsInstanceOfType(value)) return value;
            try
            {
                if (target == typeof(Guid)) return Guid.Parse(value.ToString());
                if (target == typeof(bool) && value is string b) return b == "1" || bool.Parse(b);
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (FormatException) { return Convert.ChangeType(value, target, CultureInfo.CurrentCulture); }
        }

        private static PropertyInfo[] ResolvePath(Type type, string path)
        {
            if (type == null || string.IsNullOrEmpty(path)) return null;
            var result = new List<PropertyInfo>();
            foreach (var name in path.Split('.'))
            {
                var p = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p == null) return null;
                result.Add(p);
                type = p.PropertyType;
            }
            return result.ToArray();
        }

        /// <summary>The value list the template names for the column (COL_DataSource): item key as value, caption as text.</summary>
        internal ValueList CreateValueList()
        {
            if (TemplateList == null) return null;
            var list = new ValueList();
            foreach (var item in TemplateList.Items)
                list.ValueListItems.Add(new ValueListItem(item.Key, item.Value.Items.FirstOrDefault()?.Value ?? item.Key));
            return list;
        }
    }

    /// <summary>The list lookup of a GridColumn: the values a column offers to pick from.</summary>
    public class GridColumnLookUp
    {
        private readonly GridColumn m_Column;

        internal GridColumnLookUp(GridColumn column) { m_Column = column; }

        /// <summary>Replaces the column's picks with the given values and texts.</summary>
        public void SetSpecialValuelist(Dictionary<object, string> values)
        {
            var list = new ValueList();
            foreach (var kv in values)
                list.ValueListItems.Add(new ValueListItem(kv.Key, kv.Value));
            if (m_Column.GridCol != null) m_Column.GridCol.ValueList = list;
        }
    }
}
