/*
 * Links one DOCU, given by DX_Docu_FK and DX_Docu_FKNavigation, to a record given by
 * DX_TableDir_REF and the required DX_Record_REF.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class DOCUX
    {
        public Guid DX_PK { get; set; }
        public Guid DX_Docu_FK { get; set; }
        public Guid? DX_TableDir_REF { get; set; }
        public Guid DX_Record_REF { get; set; }
        public int? DX_Visibility { get; set; }
        public DateTime? DX_TimeStamp { get; set; }

        public virtual DOCU DX_Docu_FKNavigation { get; set; }
    }
}
