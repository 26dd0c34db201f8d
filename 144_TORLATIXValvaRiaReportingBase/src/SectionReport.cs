/*
 * Holds a section's PK, type, parent reference and sort order for ISortOrder, filled by assigning
 * a SECTION to Init.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class SectionReport : ISortOrder
    {       
        public Guid PK { get; set; }
        public string Type { get; set; }

        public Guid ParentPK { get; set; }
        public int SortOrder { get; set; }


        /// <summary>
        /// The getter always returns null; the setter copies the four fields from the SECTION, and
        /// assigning null throws a NullReferenceException.
        /// </summary>
        public SECTION Init
        {
            get { return null; }

            set
            {
                PK = value.OBJ_PK;
                Type = value.OBJ_Type;
                ParentPK = CoreLib.DataField(value.OBJ_Section_REF);
                SortOrder = CoreLib.DataField(value.OBJ_SortOrder);
            }
        }
    }
}
