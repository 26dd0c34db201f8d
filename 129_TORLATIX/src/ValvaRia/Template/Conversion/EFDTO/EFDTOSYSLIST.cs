/*
 * Keeps one list entry as an object array, with one slot per public property, and exposes names
 * and values as parallel arrays for export. The static name list comes from reflection, and each
 * accessor finds its slot by searching that list for its own name. Construction assigns a random
 * LIST_PK, and all other slots start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Template.Conversion.EFDTO
{
    /// <summary>
    /// LIST-List of a Template-Database 
    /// </summary>
    public class EFDTOSYSLIST
    {
        private static List<string> _fieldNames = typeof(EFDTOSYSLIST).GetProperties().Select(t => t.Name).ToList();

        private static int IndexOf(string fieldName)
        {
            // An unknown name gives -1, which makes the array access in GetValue or SetValue
            // throw.
            return _fieldNames.IndexOf(fieldName);
        }

        private object[] m_values = new object[_fieldNames.Count];

        public EFDTOSYSLIST()
        {
            // The key is written through the property, so it occupies the LIST_PK slot. Later
            // assignment, for example during deserialization, replaces it.
            LIST_PK = Guid.NewGuid();
        }

        private T GetValue<T>(int index)
        {
            object value = m_values[index];
            if (value == null)
                return default(T);

            // Values only arrive through the typed setters, so each slot holds T or null, and this
            // unboxing matches.
            return (T)value;
        }

        private void SetValue<T>(T value, int index)
        {
            m_values[index] = value;
        }

        public static string[] GetFieldNames()
        {
            return _fieldNames.ToArray();
        }

        public object[] GetValues()
        {
            return m_values;
        }

        #region Property-Definitions

        public Guid LIST_PK { get { return GetValue<Guid>(IndexOf("LIST_PK")); } set { SetValue(value, IndexOf("LIST_PK")); } }

        public string LIST_Name { get { return GetValue<string>(IndexOf("LIST_Name")); } set { SetValue(value, IndexOf("LIST_Name")); } }

        public string LIST_Item { get { return GetValue<string>(IndexOf("LIST_Item")); } set { SetValue(value, IndexOf("LIST_Item")); } }

        public string LIST_Internal { get { return GetValue<string>(IndexOf("LIST_Internal")); } set { SetValue(value, IndexOf("LIST_Internal")); } }

        /// <summary>
        /// A null slot reads as null here, not 0, because default(int?) is null.
        /// </summary>
        public int? LIST_Color { get { return GetValue<int?>(IndexOf("LIST_Color")); } set { SetValue(value, IndexOf("LIST_Color")); } }

        public int? LIST_SortOrder { get { return GetValue<int?>(IndexOf("LIST_SortOrder")); } set { SetValue(value, IndexOf("LIST_SortOrder")); } }

        public string LIST_Caption { get { return GetValue<string>(IndexOf("LIST_Caption")); } set { SetValue(value, IndexOf("LIST_Caption")); } }

        #endregion Property-Definitions
    }



}
