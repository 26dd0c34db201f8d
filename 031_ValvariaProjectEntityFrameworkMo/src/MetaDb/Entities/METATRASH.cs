/*
 * Holds one trash entry. T_TableDir_REF and T_Record_REF are required Guids, and T_UndoPoint is a
 * non-nullable DateTime, so an unset instance holds DateTime.MinValue there.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class METATRASH
    {
        public Guid T_PK { get; set; }
        public string T_Type { get; set; }
        public DateTime T_UndoPoint { get; set; }
        public string T_User { get; set; }
        public string T_Workstation { get; set; }
        public string T_Memo { get; set; }
        public Guid T_TableDir_REF { get; set; }
        public Guid T_Record_REF { get; set; }
        public Guid? T_Reference_REF { get; set; }
        public string T_State { get; set; }
        public decimal? T_SysData { get; set; }
        public DateTime? T_TimeStamp { get; set; }
    }
}
