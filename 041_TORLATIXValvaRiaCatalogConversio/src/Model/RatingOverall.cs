/*
 * Entity Framework row class mapped to the RATOVR table, keyed by RAV_PK and linked to a catalog
 * through RAV_Catalog_FK. The context exposes these rows as RatingOveralls.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Model
{
    [Table("RATOVR")]
    class RatingOverall
    {
        [Key]
        public Guid RAV_PK { get; set; }
        public Guid RAV_Catalog_FK { get; set; }
        public String RAV_Reference_ID { get; set; }
        public String RAV_Target_ID { get; set; }
        public String RAV_TargetType { get; set; }
        public String RAV_Formula { get; set; }
        public int RAV_SortOrder { get; set; }
    }
}
