/*
 * Holds one LIST row, an entry of a ListClass with identifier, operator, caption, sort order,
 * colour and construction columns plus three score and grade pairs. XmlCatalogContext links it
 * back to its ListClass through LIST_Class_FK.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table LIST
/// </summary>
[Table("LIST")]
internal class ListItem
{
    [Key]
    public Guid LIST_PK { get; set; }

    [ForeignKey("ListClass")]
    public Guid LIST_Class_FK { get; set; }

    public string? LIST_Item_ID { get; set; }
    public string? LIST_Operator { get; set; }
    public string? LIST_Item { get; set; }
    public string? LIST_Internal { get; set; }
    public string? LIST_Caption { get; set; }
    public int? LIST_SortOrder { get; set; }
    public int? LIST_ItemColor { get; set; }
    public int? LIST_Construction { get; set; }
    /// <summary>
    /// The decimal columns are parsed with the invariant culture, so text such as "2.5" reads as
    /// 2.5 regardless of the machine's settings.
    /// </summary>
    public decimal? LIST_ScoreH { get; set; }
    public decimal? LIST_GradeH { get; set; }
    public decimal? LIST_ScoreS { get; set; }
    public decimal? LIST_GradeS { get; set; }
    public decimal? LIST_ScoreO { get; set; }
    public decimal? LIST_GradeO { get; set; }

    public virtual ListClass? ListClass { get; set; }
}
