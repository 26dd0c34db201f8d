/*
 * Entity Framework row class mapped to the RATING table, keyed by RAT_PK and tied to a catalog row
 * through RAT_Catalog_FK. The context exposes these rows as Ratings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Model
{
    [Table("RATING")]
    class Rating
    {
        [Key]
        public Guid RAT_PK { get; set; }
        public Guid RAT_Catalog_FK { get; set; }
        public String RAT_Reference_ID { get; set; }
        public String RAT_CodeClass { get; set; }
        public String RAT_CodeMask { get; set; }
        public String RAT_CodeExtension { get; set; }
        public String RAT_Part { get; set; }
        /// <summary>
        /// A nullable int, so a missing construction value reads as null.
        /// </summary>
        public int? RAT_Construction { get; set; }
        public String RAT_Operator { get; set; }
        public String RAT_Quantification { get; set; }
        public String RAT_Grade { get; set; }
        public String RAT_Score { get; set; }
        /// <summary>
        /// Non-nullable, so every row read must carry a sort order value.
        /// </summary>
        public int RAT_SortOrder { get; set; }

    }
}
