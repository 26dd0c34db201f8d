/*
 * Maps one row with a Guid key, an optional template reference, key and description text, sort
 * order, system data, and deleted and timestamp columns.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRVAR
    {
        public System.Guid VAR_PK { get; set; }
        public Nullable<System.Guid> VAR_Template_REF { get; set; }
        public string VAR_Key { get; set; }
        public string VAR_Description { get; set; }
        public Nullable<int> VAR_SortOrder { get; set; }
        public Nullable<decimal> VAR_SysData { get; set; }
        public Nullable<DateTime> VAR_Deleted { get; set; }
        public Nullable<DateTime> VAR_TimeStamp { get; set; }
    }
}
