/*
 * Keeps one template header row as an object array, with one slot per public property, and exposes
 * names and values as parallel arrays for export. The static name list is built by reflection, and
 * each property finds its slot by a linear search for its own name. Unlike the sibling row types,
 * the constructor does not create a key. It only presets TPL_Type, so TPL_PK reads Guid.Empty
 * until a caller or deserializer assigns it. All the string slots start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Template.Conversion.EFDTO
{
    /// <summary>
    /// TPL-List of a Template-Database 
    /// </summary>
    public class EFDTOSYSTPL
    {
        /// <summary>
        /// Adding a public property here adds a name, an array slot and an export column together;
        /// the slot is the name's index.
        /// </summary>
        private static List<string> _fieldNames = typeof(EFDTOSYSTPL).GetProperties().Select(t => t.Name).ToList();

        private static int IndexOf(string fieldName)
        {
            // Returns -1 for a misspelled name, and the array access then throws
            // IndexOutOfRangeException.
            return _fieldNames.IndexOf(fieldName);
        }

        /// <summary>
        /// Sized from the static list, which is filled before any instance field initializer runs.
        /// </summary>
        private object[] m_values = new object[_fieldNames.Count];

        public EFDTOSYSTPL()
        {
            // Written through the property, so it fills the TPL_Type slot. A deserializer that
            // supplies TPL_Type overwrites this preset.
            TPL_Type = "WCT";
        }

        private T GetValue<T>(int index)
        {
            object value = m_values[index];
            // A null slot gives default(T): null for the strings, Guid.Empty for TPL_PK.
            if (value == null)
                return default(T);

            return (T)value;
        }

        private void SetValue<T>(T value, int index)
        {
            // Stores the boxed value at the given slot; a null string stays null.
            m_values[index] = value;
        }

        public static string[] GetFieldNames()
        {
            // Returns a fresh copy, so callers cannot change the shared name order.
            return _fieldNames.ToArray();
        }

        public object[] GetValues()
        {
            // Live array: writes through it change this object's properties.
            return m_values;
        }

        #region Property-Definitions

        /// <summary>
        /// Starts unset, because the constructor sets no key. Reading it before assignment returns
        /// Guid.Empty.
        /// </summary>
        public Guid TPL_PK { get { return GetValue<Guid>(IndexOf("TPL_PK")); } set { SetValue(value, IndexOf("TPL_PK")); } }

        public string TPL_Type { get { return GetValue<string>(IndexOf("TPL_Type")); } set { SetValue(value, IndexOf("TPL_Type")); } }

        public string TPL_Key { get { return GetValue<string>(IndexOf("TPL_Key")); } set { SetValue(value, IndexOf("TPL_Key")); } }

        public string TPL_Version { get { return GetValue<string>(IndexOf("TPL_Version")); } set { SetValue(value, IndexOf("TPL_Version")); } }

        public string TPL_Description { get { return GetValue<string>(IndexOf("TPL_Description")); } set { SetValue(value, IndexOf("TPL_Description")); } }

        public string TPL_Unit { get { return GetValue<string>(IndexOf("TPL_Unit")); } set { SetValue(value, IndexOf("TPL_Unit")); } }

        public string TPL_DefaultOSD { get { return GetValue<string>(IndexOf("TPL_DefaultOSD")); } set { SetValue(value, IndexOf("TPL_DefaultOSD")); } }

        public string TPL_DefaultSecClassField { get { return GetValue<string>(IndexOf("TPL_DefaultSecClassField")); } set { SetValue(value, IndexOf("TPL_DefaultSecClassField")); } }

        public string TPL_DefaultSecClassName { get { return GetValue<string>(IndexOf("TPL_DefaultSecClassName")); } set { SetValue(value, IndexOf("TPL_DefaultSecClassName")); } }

        public string TPL_DefaultSecRehabField { get { return GetValue<string>(IndexOf("TPL_DefaultSecRehabField")); } set { SetValue(value, IndexOf("TPL_DefaultSecRehabField")); } }

        public string TPL_DefaultSecRehabName { get { return GetValue<string>(IndexOf("TPL_DefaultSecRehabName")); } set { SetValue(value, IndexOf("TPL_DefaultSecRehabName")); } }

        public string TPL_DefaultSecColorField { get { return GetValue<string>(IndexOf("TPL_DefaultSecColorField")); } set { SetValue(value, IndexOf("TPL_DefaultSecColorField")); } }

        public string TPL_DefaultLatClassField { get { return GetValue<string>(IndexOf("TPL_DefaultLatClassField")); } set { SetValue(value, IndexOf("TPL_DefaultLatClassField")); } }

        public string TPL_DefaultLatClassName { get { return GetValue<string>(IndexOf("TPL_DefaultLatClassName")); } set { SetValue(value, IndexOf("TPL_DefaultLatClassName")); } }

        public string TPL_DefaultLatRehabField { get { return GetValue<string>(IndexOf("TPL_DefaultLatRehabField")); } set { SetValue(value, IndexOf("TPL_DefaultLatRehabField")); } }

        public string TPL_DefaultLatRehabName { get { return GetValue<string>(IndexOf("TPL_DefaultLatRehabName")); } set { SetValue(value, IndexOf("TPL_DefaultLatRehabName")); } }

        public string TPL_DefaultLatColorField { get { return GetValue<string>(IndexOf("TPL_DefaultLatColorField")); } set { SetValue(value, IndexOf("TPL_DefaultLatColorField")); } }

        public string TPL_DefaultNodClassField { get { return GetValue<string>(IndexOf("TPL_DefaultNodClassField")); } set { SetValue(value, IndexOf("TPL_DefaultNodClassField")); } }

        public string TPL_DefaultNodClassName { get { return GetValue<string>(IndexOf("TPL_DefaultNodClassName")); } set { SetValue(value, IndexOf("TPL_DefaultNodClassName")); } }

        public string TPL_DefaultNodRehabField { get { return GetValue<string>(IndexOf("TPL_DefaultNodRehabField")); } set { SetValue(value, IndexOf("TPL_DefaultNodRehabField")); } }

        public string TPL_DefaultNodRehabName { get { return GetValue<string>(IndexOf("TPL_DefaultNodRehabName")); } set { SetValue(value, IndexOf("TPL_DefaultNodRehabName")); } }

        public string TPL_DefaultNodColorField { get { return GetValue<string>(IndexOf("TPL_DefaultNodColorField")); } set { SetValue(value, IndexOf("TPL_DefaultNodColorField")); } }

        #endregion Property-Definitions
    }



}
