/*
 * Partial entity for a section inspection row. It has the same INS_ columns as NODINSP but links
 * through INS_Section_FK, the column InspectionsFilteringItemModel joins to SECTION.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class SECINSP
    {
        public System.Guid INS_PK { get; set; }
        public System.Guid INS_Section_FK { get; set; }
        public Nullable<System.DateTime> INS_StartDate { get; set; }
        public Nullable<System.DateTime> INS_StartTime { get; set; }
        public Nullable<int> INS_InspectionDir { get; set; }
        public Nullable<int> INS_Control { get; set; }
        public Nullable<int> INS_SortOrder { get; set; }
        public string INS_Key { get; set; }
    }
}
