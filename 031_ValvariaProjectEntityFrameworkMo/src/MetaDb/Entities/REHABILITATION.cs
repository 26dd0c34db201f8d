/*
 * Describes one rehabilitation record, with country, language, type, version and default currency
 * and length unit. It owns its method groups and attributes through two collections, and each
 * child row points back through its own foreign key, such as RA_Rehab_FK on REHABATTR.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class REHABILITATION
    {
        public REHABILITATION()
        {
            METHODGROUP = new HashSet<METHODGROUP>();
            REHABATTR = new HashSet<REHABATTR>();
        }

        public Guid REHA_PK { get; set; }
        public int? REHA_Ordinal { get; set; }
        public string REHA_Country { get; set; }
        public string REHA_Language { get; set; }
        public string REHA_BaseType { get; set; }
        public string REHA_CustomType { get; set; }
        public string REHA_Version { get; set; }
        /// <summary>
        /// Created and Updated are non-nullable DateTime values, so a row built without setting
        /// them holds DateTime.MinValue (year 1) rather than null.
        /// </summary>
        public DateTime REHA_Created { get; set; }
        public DateTime REHA_Updated { get; set; }
        public string REHA_Description { get; set; }
        public Guid? REHA_Catalog_REF { get; set; }
        public Guid? REHA_CatPro_REF { get; set; }
        public Guid? REHA_Template_REF { get; set; }
        public long? REHA_Style { get; set; }
        public string REHA_Memo { get; set; }
        public string REHA_DefaultCurrency { get; set; }
        public string REHA_DefaultLengthUnit { get; set; }
        public int? REHA_SortOrder { get; set; }
        public decimal? REHA_SysData { get; set; }
        public DateTime? REHA_Deleted { get; set; }
        public DateTime? REHA_TimeStamp { get; set; }

        public virtual ICollection<METHODGROUP> METHODGROUP { get; set; }
        public virtual ICollection<REHABATTR> REHABATTR { get; set; }
    }
}
