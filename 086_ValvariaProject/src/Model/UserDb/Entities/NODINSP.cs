/*
 * Partial entity for a node inspection row. Its INS_ columns mirror SECINSP, except that the
 * parent link is INS_Node_FK, which InspectionsFilteringItemModel joins to NODE.
 */
using System;

namespace Valvaria.Project.Model.UserDb.Entities
{
    public partial class NODINSP
    {
        public Guid INS_PK { get; set; }
        public Guid INS_Node_FK { get; set; }
        public Nullable<System.DateTime> INS_StartDate { get; set; }
        public Nullable<System.DateTime> INS_StartTime { get; set; }
        public Nullable<int> INS_InspectionDir { get; set; }
        public Nullable<int> INS_Control { get; set; }
        public Nullable<int> INS_SortOrder { get; set; }
        public string INS_Key { get; set; }
    }
}
