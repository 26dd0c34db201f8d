/*
 * Holds one PARAM row, the shared definition of a parameter: catalog key, data type, placeholder,
 * caption, prefix, suffix, unit, tooltip, flags and sort order. OpCodeParameter rows refer to it,
 * and it holds no reference back.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table PARAM
/// </summary>
[Table("PARAM")]
internal class Parameter
{
    [Key]
    public Guid PARAM_PK { get; set; }

    public Guid PARAM_Catalog_FK { get; set; }
    public string? PARAM_DataType { get; set; }
    public string? PARAM_Placeholder { get; set; }
    public string? PARAM_Caption { get; set; }
    public string? PARAM_Prefix { get; set; }
    public string? PARAM_Suffix { get; set; }
    public string? PARAM_Unit { get; set; }
    public string? PARAM_ToolTip { get; set; }
    public long? PARAM_TypeFlags { get; set; }
    /// <summary>
    /// Not nullable, so it stays 0 when the column is absent or empty.
    /// </summary>
    public int PARAM_SortOrder { get; set; }
}
