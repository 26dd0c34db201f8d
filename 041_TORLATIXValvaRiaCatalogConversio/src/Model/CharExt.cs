/*
 * Holds one CHAREXT row, an extension under a BaseCode that may itself sit under another
 * extension, so the rows form a tree. XmlCatalogContext copies the columns and then sets BaseCode,
 * ParentCharExt, the child CharExtensions and OpCodeParameters by comparing keys.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table CHAREXT
/// </summary>
[Table("CHAREXT")]
internal class CharExt
{
    [Key]
    public Guid CE_PK { get; set; }

    [ForeignKey("BaseCode")]
    public Guid CE_BaseCode_FK { get; set; }

    /// <summary>
    /// Null for an extension directly under its BaseCode; otherwise it holds the parent extension's
    /// key and fills ParentCharExt.
    /// </summary>
    [ForeignKey("ParentCharExt")]
    public Guid? CE_CharExt_REF { get; set; }

    public Guid? CE_Catalog_FK { get; set; }
    public string? CE_Item { get; set; }
    public string? CE_Remarks { get; set; }
    public bool? CE_AutoPicture { get; set; }
    public string? CE_ObsText { get; set; }
    public long? CE_TypeFlags { get; set; }
    public int? CE_Ordinal { get; set; }
    public string? CE_Code { get; set; }
    public string? CE_MetaCode { get; set; }
    public int? CE_SortOrder { get; set; }
    public string? CE_Follower { get; set; }
    public string? CE_CloseCode { get; set; }

    public virtual ICollection<OpCodeParameter>? OpCodeParameters { get; set; }

    /// <summary>
    /// Direct children only: extensions whose CE_CharExt_REF equals this CE_PK, so it mirrors
    /// ParentCharExt from the other side.
    /// </summary>
    public virtual ICollection<CharExt>? CharExtensions { get; set; }

    public virtual CharExt? ParentCharExt { get; set; }
    public virtual BaseCode? BaseCode { get; set; }
}
