/*
 * Holds one CATPRO row with a format string and a scored flag; CatalogProfile and ListClass rows
 * refer to it by PRO_PK.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table CATPRO
/// </summary>
[Table("CATPRO")]
internal class Profile
{
    [Key]
    public Guid PRO_PK { get; set; }

    public string? PRO_Format { get; set; }
    public bool? PRO_Scored { get; set; }
}
