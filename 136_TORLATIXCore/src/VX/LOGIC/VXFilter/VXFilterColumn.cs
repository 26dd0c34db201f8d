/*
 * Describes one filterable column by name, data type and column type text, with a translated
 * caption that reads as empty text when none is set.
 */
using System;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    /// <summary>
    /// Column type for filter
    /// </summary>
    public enum VXColumnType
    {
        /// <summary>
        /// String column
        /// </summary>
        String,
        /// <summary>
        /// Date column
        /// </summary>
        Date
    }
    public class VXFilterColumn
    {        
        public string Name { get; set; }                
        [NonSerialized]
        private string m_translation;
        public string DataType { get; set; }
        public string Filterable { get; set; }
        public string ColumnType { get; set; }

        /// <summary>
        /// Column type for filter
        /// </summary>
        public VXColumnType VxColumnType
        {
            get
            {
                // Only the exact, case-sensitive text "Date" maps to Date; null or any other value
                // maps to String.
                if (ColumnType == "Date")
                    return VXColumnType.Date;
                return VXColumnType.String;
            }
        }

        public string Translation
        {
            get
            {
                // A null translation reads as empty text, so callers need no null check.
                if (m_translation == null)
                    return String.Empty;
                return m_translation;
            }
            set
            {
                m_translation = value;
            }
        }
    }
}
