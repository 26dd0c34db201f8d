/*
 * Keeps three Guid keys in an object array, with one slot per property, in the order of a
 * reflection-built name list, and exposes names and values as parallel arrays. The constructor
 * gives CTX_PK a new random Guid. The two foreign keys stay null in the array and read as
 * Guid.Empty until they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Template.Conversion.EFDTO
{
    /// <summary>
    /// CTX-List of a Template-Database 
    /// </summary>
    public class EFDTOSYSCTX
    {
        private static List<string> _fieldNames = typeof(EFDTOSYSCTX).GetProperties().Select(t => t.Name).ToList();

        private static int IndexOf(string fieldName)
        {
            // Returns -1 for any name that is not one of this type's public properties, and the
            // array access then throws.
            return _fieldNames.IndexOf(fieldName);
        }

        private object[] m_values = new object[_fieldNames.Count];

        public EFDTOSYSCTX()
        {
            CTX_PK = Guid.NewGuid();
        }

        private T GetValue<T>(int index)
        {
            object value = m_values[index];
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

        public object[] GetValues()
        {
            // Returns the live array that the properties use; element i pairs with
            // GetFieldNames()[i].
            return m_values;
        }

        #region Property-Definitions

        public Guid CTX_PK { get { return GetValue<Guid>(IndexOf("CTX_PK")); } set { SetValue(value, IndexOf("CTX_PK")); } }

        public Guid CTX_CatalogDir_FK { get { return GetValue<Guid>(IndexOf("CTX_CatalogDir_FK")); } set { SetValue(value, IndexOf("CTX_CatalogDir_FK")); } }

        public Guid CTX_Template_FK { get { return GetValue<Guid>(IndexOf("CTX_Template_FK")); } set { SetValue(value, IndexOf("CTX_Template_FK")); } }

        #endregion Property-Definitions
    }



}
