/*
 * Maps one trash record: type, user, workstation, memo and state text with a required undo point
 * and record key.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRTRASH
    {
        public System.Guid T_PK { get; set; }
        public string T_Type { get; set; }
        /// <summary>
        /// UndoPoint and Record_REF are non-nullable, unlike most columns here, and the class has
        /// no Deleted column.
        /// </summary>
        public System.DateTime T_UndoPoint { get; set; }
        public string T_User { get; set; }
        public string T_Workstation { get; set; }
        public string T_Memo { get; set; }
        public Nullable<System.Guid> T_TableDir_REF { get; set; }
        public System.Guid T_Record_REF { get; set; }
        public Nullable<System.Guid> T_Reference_REF { get; set; }
        public string T_State { get; set; }
        public Nullable<decimal> T_SysData { get; set; }
        public Nullable<DateTime> T_TimeStamp { get; set; }
    }
}
