using System;
using TatukGIS.NDK;

namespace TatukGIS.NDK
{
    public static class TatukExtensions
    {
        /// <summary>
        /// Gets a specific field content as a string.
        /// </summary>
        /// <param name="fieldName">the name of the field.</param>
        /// <returns>the field contents, or null when the name is empty or the value is missing.</returns>
        public static string GetFieldString(this TGIS_Shape shape, string fieldName)
        {
            // An empty or null field name gives null without reading the shape.
            if (string.IsNullOrEmpty(fieldName))
            {
                return null;
            }

            // DBNull and null are both treated as missing, so a database null never comes back as
            // an empty string.
            var fieldValue = shape.GetFieldEx(fieldName);
            if (fieldValue == DBNull.Value || fieldValue == null)
            {
                return null;
            }

            return fieldValue.ToString();
        }
    }
}
