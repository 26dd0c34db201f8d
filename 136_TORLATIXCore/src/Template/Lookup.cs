/*
 * Describes a lookup into another table: schema, table, key field and its type, the field to
 * display, and the column it is attached to. Clone gives a shallow copy with no attached column.
 */
using System;
using System.Linq;

namespace TORLATIX.Core.Template {
    public class Lookup : ICloneable {
        private Column m_Column;
        public Lookup() : base() {
        }
        public Lookup(Column col) : base() {
            m_Column = col;
        }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string PkField { get; set; }
        public Type PkFieldType { get; set; }
        public string DisplayField { get; set; }
        public Column AttachedColumn { get { return m_Column; } set { m_Column = value; } }

        public object Clone() {
            Lookup n = (Lookup)MemberwiseClone();
            n.AttachedColumn = null;
            return n;
        }
    }
}
