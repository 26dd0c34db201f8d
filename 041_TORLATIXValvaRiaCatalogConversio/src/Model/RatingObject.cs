/*
 * Entity Framework row class mapped to the RATOBJ table, keyed by RAO_PK and linked to a catalog
 * through RAO_Catalog_FK. The context exposes these rows as RatingObjects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Model
{
    [Table("RATOBJ")]
    class RatingObject
    {
        [Key]
        public Guid RAO_PK { get; set; }
        public Guid RAO_Catalog_FK { get; set; }
        public String RAO_Reference_ID { get; set; }
        public String RAO_Target_ID { get; set; }
        public String RAO_TargetType { get; set; }
        public String RAO_Formula { get; set; }
        public int RAO_SortOrder { get; set; }
    }
}
