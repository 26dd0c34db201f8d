/*
 * Keeps one class row as an object array, with one slot per public property, so that field names
 * and row values can be handed out as two parallel arrays. The static name list is built once by
 * reflection, and a name's position in that list is its slot number. Each property accessor looks
 * up its slot by searching the list for its own name, then reads or writes the array there. A new
 * instance gets a fresh random CLASS_PK. Slots that were never set stay null and read back as the
 * property type's default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Template.Conversion.EFDTO
{
    /// <summary>
    /// Class-List of a Template-Database 
    /// </summary>
    public class EFDTOSYSCLASS
    {
        /// <summary>
        /// Every public property of this type adds a name here, so adding a property grows m_values
        /// and the GetValues output automatically.
        /// </summary>
        private static List<string> _fieldNames = typeof(EFDTOSYSCLASS).GetProperties().Select(t => t.Name).ToList();

        private static int IndexOf(string fieldName)
        {
            // Returns -1 for a name that is not a public property, and the array access then
            // throws IndexOutOfRangeException. The string literal in each accessor must therefore
            // match its property name exactly.
            return _fieldNames.IndexOf(fieldName);
        }

        private object[] m_values = new object[_fieldNames.Count];

        public EFDTOSYSCLASS()
        {
            CLASS_PK = Guid.NewGuid();
        }

        private T GetValue<T>(int index)
        {
            object value = m_values[index];
            // A null slot yields default(T): Guid.Empty for the Guid keys, null for strings and
            // nullable numbers.
            if (value == null)
                return default(T);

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

        /// <summary>
        /// Hands out the live array, not a copy, so writes into it change this object. Element i
        /// belongs to the name at GetFieldNames()[i].
        /// </summary>
        public object[] GetValues()
        {
            return m_values;
        }

        #region Property-Definitions

        public Guid CLASS_PK { get { return GetValue<Guid>(IndexOf("CLASS_PK")); } set { SetValue(value, IndexOf("CLASS_PK")); } }

        public Guid CLASS_Template_FK { get { return GetValue<Guid>(IndexOf("CLASS_Template_FK")); } set { SetValue(value, IndexOf("CLASS_Template_FK")); } }

        public string CLASS_Key { get { return GetValue<string>(IndexOf("CLASS_Key")); } set { SetValue(value, IndexOf("CLASS_Key")); } }

        public string CLASS_Type { get { return GetValue<string>(IndexOf("CLASS_Type")); } set { SetValue(value, IndexOf("CLASS_Type")); } }

        public decimal? CLASS_NumberFrom { get { return GetValue<decimal?>(IndexOf("CLASS_NumberFrom")); } set { SetValue(value, IndexOf("CLASS_NumberFrom")); } }

        public decimal? CLASS_NumberTo { get { return GetValue<decimal?>(IndexOf("CLASS_NumberTo")); } set { SetValue(value, IndexOf("CLASS_NumberTo")); } }

        public int? CLASS_Color { get { return GetValue<int?>(IndexOf("CLASS_Color")); } set { SetValue(value, IndexOf("CLASS_Color")); } }

        public int? CLASS_ButtonColor { get { return GetValue<int?>(IndexOf("CLASS_ButtonColor")); } set { SetValue(value, IndexOf("CLASS_ButtonColor")); } }

        public string CLASS_Description { get { return GetValue<string>(IndexOf("CLASS_Description")); } set { SetValue(value, IndexOf("CLASS_Description")); } }

        public string CLASS_TextA { get { return GetValue<string>(IndexOf("CLASS_TextA")); } set { SetValue(value, IndexOf("CLASS_TextA")); } }

        public string CLASS_TextB { get { return GetValue<string>(IndexOf("CLASS_TextB")); } set { SetValue(value, IndexOf("CLASS_TextB")); } }

        public string CLASS_ButtonCaption { get { return GetValue<string>(IndexOf("CLASS_ButtonCaption")); } set { SetValue(value, IndexOf("CLASS_ButtonCaption")); } }

        #endregion Property-Definitions
    }



}
