/*
 * Carries flat node-entry data for a report: a section reference, shape and material with
 * captions, two nullable sizes and a drop, each with its own unit string, and an entry count. The
 * static texts are looked up through Translation.Txt on every access, so they follow the current
 * translation rather than being cached.
 */
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Reporting.Models;

public class NodeEntryModel
{
    /// <summary>
    /// Scope key passed to every translation lookup below; changing it changes which translated
    /// entries are found.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.Models.NodeEntryModel";
    
    public int EntriesCount { get; set; }
    
    public string NOE_Section_REF { get; set; }
    public string NOE_Shape { get; set; }
    public string NOE_Shape_Caption { get; set; }
    public string NOE_Material { get; set; }
    public string NOE_Material_Caption { get; set; }
    public decimal? NOE_Size1 { get; set; }
    public decimal? NOE_Size2 { get; set; }
    public decimal? NOE_Drop { get; set; }
    public string NOE_Size1_Unit { get; set; }
    public string NOE_Size2_Unit { get; set; }
    public string NOE_Drop_Unit { get; set; }

    public static string NoPipesText => Translation.Txt(CLASS_NAME, "NoPipes", "No pipes");
    public static string MultiplePipesText => Translation.Txt(CLASS_NAME, "MultiplePipes", "Multiple pipes");
    public static string PipeMissingDataText => Translation.Txt(CLASS_NAME, "MissingData", "Missing data");
}
