/*
 * Holds one row of the BASECODE table: its own key, its Class key, its catalog key and the row's
 * text, flag and ordering columns. XmlCatalogContext copies the scalar columns first and then sets
 * Class, CharExtensions and OpCodeParameters by matching keys.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table BASECODE
/// </summary>
[Table("BASECODE")]
internal class BaseCode
{
    [Key]
    public Guid BC_PK { get; set; }

    [ForeignKey("Class")]
    public Guid BC_Class_FK { get; set; }

    /// <summary>
    /// Kept as a raw key only; no navigation property resolves it to a Catalog.
    /// </summary>
    public Guid BC_Catalog_FK { get; set; }
    public string? BC_Item { get; set; }
    public string? BC_Remarks { get; set; }
    public string? BC_Code { get; set; }
    public bool? BC_AutoPicture { get; set; }
    public string? BC_ObsText { get; set; }
    public long? BC_TypeFlags { get; set; }
    public string? BC_MetaCode { get; set; }
    public int? BC_Ordinal { get; set; }
    public bool? BC_IsVirtual { get; set; }
    public int? BC_SortOrder { get; set; }
    public string? BC_Follower { get; set; }
    public string? BC_CloseCode { get; set; }

    /// <summary>
    /// Gets every CharExt whose CE_BaseCode_FK equals BC_PK, nested extensions included, not only
    /// the top-level ones.
    /// </summary>
    public virtual ICollection<CharExt>? CharExtensions { get; set; }
    public virtual ICollection<OpCodeParameter>? OpCodeParameters { get; set; }

    public virtual Class? Class { get; set; }
}
