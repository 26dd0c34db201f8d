/*
 * Holds one CLASS row with its catalog key, text, sort order and icon columns; BaseCode rows point
 * to it through BC_Class_FK, and it keeps no list of them.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table CLASS
/// </summary>
[Table("CLASS")]
internal class Class
{
    [Key]
    public Guid CLASS_PK { get; set; }

    public Guid CLASS_Catalog_FK { get; set; }
    public string? CLASS_Item { get; set; }
    public string? CLASS_Remarks { get; set; }
    public bool? CLASS_IsVirtual { get; set; }
    public int? CLASS_SortOrder { get; set; }
    public string? CLASS_Icon_ID { get; set; }
}
