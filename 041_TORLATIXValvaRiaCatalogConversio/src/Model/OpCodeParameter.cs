/*
 * Holds one PARAMX row, which attaches a Parameter to a BaseCode, a CharExt or both through two
 * optional keys, with visibility, length, range, precision, default and format settings.
 * XmlCatalogContext resolves all three keys to objects.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table PARAMX
/// </summary>
[Table("PARAMX")]
internal class OpCodeParameter
{
    [Key]
    public Guid PX_PK { get; set; }

    /// <summary>
    /// Nullable; when null no BaseCode key can equal it, so BaseCode stays null after linking, and
    /// the same holds for PX_CharExt_FK.
    /// </summary>
    [ForeignKey("BaseCode")]
    public Guid? PX_BaseCode_FK { get; set; }

    [ForeignKey("CharExt")]
    public Guid? PX_CharExt_FK { get; set; }

    /// <summary>
    /// Required key; the matching Parameter supplies data type, caption, unit and the other display
    /// text.
    /// </summary>
    [ForeignKey("Parameter")]
    public Guid PX_Param_FK { get; set; }

    public bool? PX_Visible { get; set; }
    public bool? PX_Mandatory { get; set; }
    public int? PX_Length { get; set; }

    /// <summary>
    /// DefaultValue is only metadata and sets nothing; these ranges stay null unless the XML holds
    /// a value.
    /// </summary>
    [DefaultValue((string)null)]
    public decimal? PX_RangeFrom { get; set; }

    [DefaultValue((string)null)]
    public decimal? PX_RangeTo { get; set; }

    [DefaultValue((string)null)]
    public decimal? PX_Steps { get; set; }

    public int? PX_Precision { get; set; }
    public string? PX_Default { get; set; }
    public int? PX_ClockType { get; set; }
    public string? PX_Column_ID { get; set; }
    public string? PX_ListClass_ID { get; set; }
    public string? PX_InputFmt { get; set; }
    public string? PX_DisplayFmt { get; set; }

    public virtual CharExt? CharExt { get; set; }
    public virtual BaseCode? BaseCode { get; set; }

    public virtual Parameter? Parameter { get; set; }
}
