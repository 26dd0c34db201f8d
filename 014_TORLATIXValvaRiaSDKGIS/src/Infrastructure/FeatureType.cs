using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public enum FeatureType
{
    /// <summary>
    /// Members have no explicit values, so inserting one anywhere except the end renumbers every
    /// later member.
    /// </summary>
    NotImplemented,
    NodeOffset,
    Topology,
    LateralAutoConnection,
    GetConnectedEntities,
    TranslateLateralToConnection,
    /// <summary>
    /// Kept so existing numeric values stay stable; SDK.GIS applies the offset itself.
    /// </summary>
    [Obsolete("Feature no longer in use. Implementation removed. Offset should be automatically applied by SDK.GIS when obtaining changes via MQ.")]
    ApplyOffsetToSection,
    RequestSectionMeasurement,
    ShiftNodeAndSendToValvaRiaVX,
    GetFilteredDataInVX,
    JoinSections,
    Transform3DGSInspections,
    CalculateBasicSectionShape,
    MoveAllObjects,
    RotateAllObjects,
    GetAbsoluteShape,
    DoNotModifyZValueWhenModifyingShapes,
    RecalculateCoordinates,

    /// <summary>
    /// Counts how many of the processed nodes are protected from being modified during bulk operations
    /// (e.g. due to active <c>ProtectImportedNodeGeometry</c> option).
    /// </summary>
    CountProtectedNodesForBulkOperation
}
