/*
 * Maps one extension row for a column, holding type, property, operator and value as text plus an
 * optional template key.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRCOLEXT
    {
        public System.Guid EXT_PK { get; set; }
        /// <summary>
        /// Named FK but nullable, unlike EXT_Column_FK below.
        /// </summary>
        public Nullable<System.Guid> EXT_Template_FK { get; set; }
        public System.Guid EXT_Column_FK { get; set; }
        public string EXT_Type { get; set; }
        public string EXT_Property { get; set; }
        public string EXT_Operator { get; set; }
        public string EXT_Value { get; set; }
        /// <summary>
        /// Control is a nullable long, wider than the int codes used by the other entities here.
        /// </summary>
        public Nullable<long> EXT_Control { get; set; }
        public Nullable<int> EXT_SortOrder { get; set; }
        public Nullable<decimal> EXT_SysData { get; set; }
        public Nullable<DateTime> EXT_Deleted { get; set; }
        public Nullable<DateTime> EXT_TimeStamp { get; set; }
    }
}
