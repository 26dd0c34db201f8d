/*
 * Describes one filter table: its name, the database it lives in, a prefix, its columns, and a
 * display translation that reads as empty text when unset.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public class VXFilterTable
    {
        public string Name { get; set; }
        public VXFilterDatabaseType Database { get; set; }
        [NonSerialized]
        private string m_translation;
        public string Translation
        {
            get
            {
                if (m_translation == null)
                    return String.Empty;
                return m_translation;
            }
            set
            {
                m_translation = value;
            }
        }
        public string Prefix { get; set; }
        public List<VXFilterColumn> Columns { get; set; }
    }
}
