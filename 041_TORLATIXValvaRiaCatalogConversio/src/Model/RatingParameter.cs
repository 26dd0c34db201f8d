/*
 * Entity Framework row class mapped to the RATPARAM table, keyed by RAP_PK and linked to a catalog
 * through RAP_Catalog_FK. It holds a key, name, description and formula per parameter, exposed as
 * RatingParameters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Model
{
    [Table("RATPARAM")]
    class RatingParameter
    {
        [Key]
        public Guid RAP_PK { get; set; }
        public Guid RAP_Catalog_FK { get; set; }
        public String RAP_Reference_ID { get; set; }
        public String RAP_Key { get; set; }
        public String RAP_Name { get; set; }
        public String RAP_Description { get; set; }
        public String RAP_Formula { get; set; }
        public int RAP_SortOrder { get; set; }
    }
}
