/*
 * Holds one CPX row, which pairs a Catalog with a Profile and carries two flags for that pair.
 * XmlCatalogContext resolves both keys to objects, leaving either null when no row has that key.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table CPX
/// </summary>
[Table("CPX")]
internal class CatalogProfile
{
    [Key]
    public Guid CPX_PK { get; set; }

    [ForeignKey("Catalog")]
    public Guid CPX_Catalog_FK { get; set; }

    [ForeignKey("Profile")]
    public Guid CPX_Profile_FK { get; set; }

    public bool? CPX_IsStart { get; set; }
    public bool? CPX_IsValvaRia { get; set; }

    public virtual Profile? Profile { get; set; }
    public virtual Catalog? Catalog { get; set; }
}
