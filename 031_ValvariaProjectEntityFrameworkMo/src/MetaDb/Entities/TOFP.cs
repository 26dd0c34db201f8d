/*
 * Holds two payment terms, each with a term count, a discount, a text and a days string. The class
 * has no relations.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class TOFP
    {
        public Guid TP_PK { get; set; }
        public int? TP_FirstTerm { get; set; }
        /// <summary>
        /// The first discount is a non-nullable decimal, so it reads as 0 when unset, while the
        /// second discount is nullable.
        /// </summary>
        public decimal TP_FirstDiscount { get; set; }
        public string TP_FirstText { get; set; }
        public string TP_FirstDays { get; set; }
        public int? TP_2ndTerm { get; set; }
        public decimal? TP_2ndDiscount { get; set; }
        public string TP_2ndText { get; set; }
        public string TP_2ndDays { get; set; }
        public int? TP_SortOrder { get; set; }
        public decimal? TP_SysData { get; set; }
        public DateTime? TP_Deleted { get; set; }
        public DateTime? TP_TimeStamp { get; set; }
    }
}
