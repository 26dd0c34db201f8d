/*
 * Constant map layer names, one per kind of data such as manholes, sections, inspections,
 * observations, measurements, remediations and work orders. Being const, they are compiled into
 * calling code, so changing a value means rebuilding those callers too.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public static class LayerNames
{
    public const string NodeLayerName = "ValvaRia_Manholes";
    public const string NodeOriginalLayerName = "ValvaRia_OriginalManholes";
    public const string NodeInspectionsLayerName = "ValvaRia_Manhole_Inspections";
    public const string NodeObservationsLayerName = "ValvaRia_Manhole_Observations";
    public const string SectionLayerName = "ValvaRia_Sections";
    public const string NodePartsLayerName = "ValvaRia_Manhole_Parts";
    public const string ObservationsLayerName = "ValvaRia_Observations";
    public const string InspectionsLayerName = "ValvaRia_Inspections";
    public const string SectionMeasurmentLayerName = "ValvaRia_SectionMeasurments";
    public const string RemediationLayerName = "ValvaRia_Remediations";
    public const string PointRemediationLayerName = "ValvaRia_Point_Remediations";
    public const string LineRemediationLayerName = "ValvaRia_Line_Remediations";
    public const string WorkOrdersLayerName = "ValvaRia_WorkOders";
}
