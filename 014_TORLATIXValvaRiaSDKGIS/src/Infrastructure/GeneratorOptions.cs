/*
 * Optional generator settings in which each nullable property means not set, so one set of options
 * can be layered over another with MergeWith.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public class GeneratorOptions : I3dMeasurementOptions
{
    public bool? DoNotModifyZWhenRecalculating { get; set; }
    /// <summary>
    /// Kept as text. RelativeShapeHandler parses it as an invariant-culture double and falls back
    /// to 0 when parsing fails.
    /// </summary>
    public string NodeOffset { get; set; }
    public bool? Topology { get; set; }
    public bool? FixReversedPipeShape { get; set; }
    public bool? DisconnectNodeFromSectionForAbandonedInspection { get; set; }
    public bool? Smooth3DMeasurementShapes { get; set; }
    public bool? RecalculateOnInitialization { get; set; }
    public bool? ProtectImportedNodeGeometry { get; set; }

    /// <summary>
    /// Copies every non-null property of the argument over this instance and leaves the rest
    /// unchanged; an explicit false still overrides. Example: with Topology currently true, an
    /// incoming false gives false, while an incoming null keeps true. The argument must not be
    /// null.
    /// </summary>
    internal void MergeWith(GeneratorOptions generatorOptions)
    {
        if (generatorOptions.NodeOffset is not null)
        {
            NodeOffset = generatorOptions.NodeOffset;
        }

        if (generatorOptions.DoNotModifyZWhenRecalculating is not null)
        {
            DoNotModifyZWhenRecalculating = generatorOptions.DoNotModifyZWhenRecalculating;
        }

        if (generatorOptions.Topology is not null)
        {
            Topology = generatorOptions.Topology;
        }

        if (generatorOptions.FixReversedPipeShape is not null)
        {
            FixReversedPipeShape = generatorOptions.FixReversedPipeShape;
        }

        if (generatorOptions.DisconnectNodeFromSectionForAbandonedInspection is not null)
        {
            DisconnectNodeFromSectionForAbandonedInspection = generatorOptions.DisconnectNodeFromSectionForAbandonedInspection;
        }

        if (generatorOptions.Smooth3DMeasurementShapes is not null)
        {
            Smooth3DMeasurementShapes = generatorOptions.Smooth3DMeasurementShapes;
        }

        if (generatorOptions.RecalculateOnInitialization is not null)
        {
            RecalculateOnInitialization = generatorOptions.RecalculateOnInitialization;
        }

        if (generatorOptions.ProtectImportedNodeGeometry is not null)
        {
            ProtectImportedNodeGeometry = generatorOptions.ProtectImportedNodeGeometry;
        }
    }
}
