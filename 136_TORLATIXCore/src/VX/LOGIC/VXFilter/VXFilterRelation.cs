/*
 * Links a parent table column to a child table column and records which database each side belongs
 * to; both database sides are marked NonSerialized.
 */
using System;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public class VXFilterRelation
    {
        public string Parent { get; set; }
        public string ParentColumn { get; set; }
        [NonSerialized]
        private VXFilterDatabaseType m_parentDatabase;
        public VXFilterDatabaseType ParentDatabase
        {
            get { return m_parentDatabase; }
            set { m_parentDatabase = value; }
        }
        public string Child { get; set; }
        public string ChildColumn { get; set; }
        [NonSerialized]
        private VXFilterDatabaseType m_childDatabase;
        public VXFilterDatabaseType ChildDatabase
        {
            get { return m_childDatabase; }
            set { m_childDatabase = value; }
        }   
     
        public string ExcerptChildColumnPrefix()
        {
            // Example: "SEC_ID" splits into "SEC" and "ID" and gives "SEC"; "ID" has no underscore
            // and gives empty text; a null ChildColumn throws.
            var splitted = ChildColumn.Split(new[] {'_'});
            if (splitted.Length <= 1)
            {
                return String.Empty;
            }
            return splitted[0];
        }
    }
}
