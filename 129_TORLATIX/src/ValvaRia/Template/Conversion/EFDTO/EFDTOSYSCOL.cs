/*
 * Holds one column row as an object array, with one slot per public property, so that field names
 * and row values can be exported as two parallel arrays. The static name list is built once by
 * reflection, and a name's position in that list is its slot. Every property getter and setter
 * finds its slot by a linear search for its own name, then unboxes from the array or boxes into
 * it. A new instance starts with a random COL_PK and all other slots null. Clone gives the copy
 * its own array so that edits on the copy do not leak back into the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Template.Conversion.EFDTO
{
    /// <summary>
    /// COL-List of a Template-Database 
    /// </summary>
    public class EFDTOSYSCOL : ICloneable
    {
        /// <summary>
        /// One entry per public property of this type; the index of a name is its slot in m_values.
        /// </summary>
        private static List<string> _fieldNames = typeof(EFDTOSYSCOL).GetProperties().Select(t => t.Name).ToList();

        private static int IndexOf(string fieldName)
        {
            // A linear search runs on every property access. An unknown name gives -1, and the
            // array access in GetValue or SetValue then throws.
            return _fieldNames.IndexOf(fieldName);
        }

        /// <summary>
        /// Sized from the static list, which is already filled because static initialization
        /// finishes before any instance field initializer runs.
        /// </summary>
        private object[] m_values = new object[_fieldNames.Count];

        public EFDTOSYSCOL()
        {
            // Set through the property, so it lands in the COL_PK slot. A deserializer that
            // assigns COL_PK later simply overwrites it.
            COL_PK = Guid.NewGuid();
        }

        private T GetValue<T>(int index)
        {
            object value = m_values[index];
            // Unset slots read as default(T). For example, an unset COL_Mandatory reads false, and
            // an unset COL_Width reads null.
            if (value == null)
                return default(T);

            // Unboxes to T. A boxed int stored through an int? setter unboxes back to int? without
            // error.
            return (T)value;
        }

        private void SetValue<T>(T value, int index)
        {
            // Boxing a nullable that has no value stores null. So setting COL_Width = null and
            // reading it back gives null again.
            m_values[index] = value;
        }

        public static string[] GetFieldNames()
        {
            // ToArray returns a new array, so a caller cannot reorder or replace the shared names.
            return _fieldNames.ToArray();
        }

        public object[] GetValues()
        {
            // This is the same array the properties write into, not a snapshot.
            return m_values;
        }

        #region Property-Definitions

        public Guid COL_PK { get { return GetValue<Guid>(IndexOf("COL_PK")); } set { SetValue(value, IndexOf("COL_PK")); } }

        public Guid COL_Template_FK { get { return GetValue<Guid>(IndexOf("COL_Template_FK")); } set { SetValue(value, IndexOf("COL_Template_FK")); } }

        public Guid COL_ProgView_FK { get { return GetValue<Guid>(IndexOf("COL_ProgView_FK")); } set { SetValue(value, IndexOf("COL_ProgView_FK")); } }

        public Guid? COL_Bound_TableDir_REF { get { return GetValue<Guid?>(IndexOf("COL_Bound_TableDir_REF")); } set { SetValue(value, IndexOf("COL_Bound_TableDir_REF")); } }

        public string COL_Bound_Column { get { return GetValue<string>(IndexOf("COL_Bound_Column")); } set { SetValue(value, IndexOf("COL_Bound_Column")); } }

        public string COL_Caption { get { return GetValue<string>(IndexOf("COL_Caption")); } set { SetValue(value, IndexOf("COL_Caption")); } }

        public int? COL_ControlType { get { return GetValue<int?>(IndexOf("COL_ControlType")); } set { SetValue(value, IndexOf("COL_ControlType")); } }

        public int? COL_TextAlign { get { return GetValue<int?>(IndexOf("COL_TextAlign")); } set { SetValue(value, IndexOf("COL_TextAlign")); } }

        public string COL_Export_ID { get { return GetValue<string>(IndexOf("COL_Export_ID")); } set { SetValue(value, IndexOf("COL_Export_ID")); } }

        public string COL_ToolTip { get { return GetValue<string>(IndexOf("COL_ToolTip")); } set { SetValue(value, IndexOf("COL_ToolTip")); } }

        public int? COL_Width { get { return GetValue<int?>(IndexOf("COL_Width")); } set { SetValue(value, IndexOf("COL_Width")); } }

        public int? COL_SortOrder { get { return GetValue<int?>(IndexOf("COL_SortOrder")); } set { SetValue(value, IndexOf("COL_SortOrder")); } }

        public string COL_Unit { get { return GetValue<string>(IndexOf("COL_Unit")); } set { SetValue(value, IndexOf("COL_Unit")); } }

        public string COL_DataType { get { return GetValue<string>(IndexOf("COL_DataType")); } set { SetValue(value, IndexOf("COL_DataType")); } }

        public int? COL_Length { get { return GetValue<int?>(IndexOf("COL_Length")); } set { SetValue(value, IndexOf("COL_Length")); } }

        public int? COL_MinLength { get { return GetValue<int?>(IndexOf("COL_MinLength")); } set { SetValue(value, IndexOf("COL_MinLength")); } }

        public decimal? COL_RangeFrom { get { return GetValue<decimal?>(IndexOf("COL_RangeFrom")); } set { SetValue(value, IndexOf("COL_RangeFrom")); } }

        public decimal? COL_RangeTo { get { return GetValue<decimal?>(IndexOf("COL_RangeTo")); } set { SetValue(value, IndexOf("COL_RangeTo")); } }

        public decimal? COL_Steps { get { return GetValue<decimal?>(IndexOf("COL_Steps")); } set { SetValue(value, IndexOf("COL_Steps")); } }

        public int? COL_Precision { get { return GetValue<int?>(IndexOf("COL_Precision")); } set { SetValue(value, IndexOf("COL_Precision")); } }

        /// <summary>
        /// Non-nullable bool: an unset value and an explicit false both read as false.
        /// </summary>
        public bool COL_Mandatory { get { return GetValue<bool>(IndexOf("COL_Mandatory")); } set { SetValue(value, IndexOf("COL_Mandatory")); } }

        public bool COL_Visible { get { return GetValue<bool>(IndexOf("COL_Visible")); } set { SetValue(value, IndexOf("COL_Visible")); } }

        public bool COL_ReadOnly { get { return GetValue<bool>(IndexOf("COL_ReadOnly")); } set { SetValue(value, IndexOf("COL_ReadOnly")); } }

        public int? COL_GroupLevel { get { return GetValue<int?>(IndexOf("COL_GroupLevel")); } set { SetValue(value, IndexOf("COL_GroupLevel")); } }

        public string COL_DisplayFmt { get { return GetValue<string>(IndexOf("COL_DisplayFmt")); } set { SetValue(value, IndexOf("COL_DisplayFmt")); } }

        public string COL_InputFmt { get { return GetValue<string>(IndexOf("COL_InputFmt")); } set { SetValue(value, IndexOf("COL_InputFmt")); } }

        public int? COL_ForeColor { get { return GetValue<int?>(IndexOf("COL_ForeColor")); } set { SetValue(value, IndexOf("COL_ForeColor")); } }

        public int? COL_BackColor { get { return GetValue<int?>(IndexOf("COL_BackColor")); } set { SetValue(value, IndexOf("COL_BackColor")); } }

        public string COL_DataSource { get { return GetValue<string>(IndexOf("COL_DataSource")); } set { SetValue(value, IndexOf("COL_DataSource")); } }

        public int? COL_DataSourceType { get { return GetValue<int?>(IndexOf("COL_DataSourceType")); } set { SetValue(value, IndexOf("COL_DataSourceType")); } }

        public string COL_DataSourceSortField { get { return GetValue<string>(IndexOf("COL_DataSourceSortField")); } set { SetValue(value, IndexOf("COL_DataSourceSortField")); } }

        public string COL_Default { get { return GetValue<string>(IndexOf("COL_Default")); } set { SetValue(value, IndexOf("COL_Default")); } }

        public bool? COL_ValueTransfer { get { return GetValue<bool?>(IndexOf("COL_ValueTransfer")); } set { SetValue(value, IndexOf("COL_ValueTransfer")); } }

        public int? COL_TabIndex { get { return GetValue<int?>(IndexOf("COL_TabIndex")); } set { SetValue(value, IndexOf("COL_TabIndex")); } }

        public string COL_TransferTo { get { return GetValue<string>(IndexOf("COL_TransferTo")); } set { SetValue(value, IndexOf("COL_TransferTo")); } }

        public bool COL_Valid { get { return GetValue<bool>(IndexOf("COL_Valid")); } set { SetValue(value, IndexOf("COL_Valid")); } }

        #endregion Property-Definitions

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies the m_values reference, so without the next line both objects
            // would share one array.
            EFDTOSYSCOL clone = (EFDTOSYSCOL)this.MemberwiseClone();
            // The clone gets a shallow copy of the array, so setting a property on it leaves the
            // original unchanged. Both arrays still point to the same boxed values and strings
            // until a slot is reassigned.
            clone.m_values = (object[])m_values.Clone();
            return clone;
        }

        #endregion ICloneable Members
    }



}
