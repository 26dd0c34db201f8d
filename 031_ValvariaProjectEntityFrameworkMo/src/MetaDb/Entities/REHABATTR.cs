/*
 * Holds one attribute of a REHABILITATION, with a required 64-bit type flag, a code, quantities
 * and from/to text. It also collects the REATX rows that attach it to methods. RA_Rehab_FK is
 * nullable, so an attribute can exist without a parent rehabilitation.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class REHABATTR
    {
        public REHABATTR()
        {
            REATX = new HashSet<REATX>();
        }

        public Guid RA_PK { get; set; }
        public Guid? RA_Rehab_FK { get; set; }
        /// <summary>
        /// Non-nullable long, so an unset flag reads as 0 rather than null.
        /// </summary>
        public long RA_TypeFlag { get; set; }
        public string RA_Type { get; set; }
        public string RA_Code { get; set; }
        public string RA_Description { get; set; }
        public decimal? RA_Quantity1 { get; set; }
        public decimal? RA_Quantity2 { get; set; }
        public Guid? RA_TableDir_REF { get; set; }
        public string RA_Field { get; set; }
        public string RA_Property { get; set; }
        public string RA_FromInfo { get; set; }
        public string RA_ToInfo { get; set; }
        public decimal? RA_Length { get; set; }
        public int? RA_SortOrder { get; set; }
        public decimal? RA_SysData { get; set; }
        public DateTime? RA_Deleted { get; set; }
        public DateTime? RA_TimeStamp { get; set; }

        public virtual REHABILITATION RA_Rehab_FKNavigation { get; set; }
        public virtual ICollection<REATX> REATX { get; set; }
    }
}
