namespace TORLATIX.ValvaRia.SDK.GIS
{
    /// <summary>
    /// Interface storing all vx-overriding flags related to 3D measurement
    /// </summary>
    public interface I3dMeasurementOptions
    {
        /// <summary>
        /// Do not modify Z value when changing shape of a section
        /// </summary>
        bool? DoNotModifyZWhenRecalculating { get; }

        /// <summary>
        /// Disconnect node from section if the inspection is abandoned
        /// </summary>
        bool? DisconnectNodeFromSectionForAbandonedInspection { get; }

        /// <summary>
        /// Smooth 3D measurement shapes.
        /// </summary>
        bool? Smooth3DMeasurementShapes { get; }

        /// <summary>
        /// Do not modify nodes shape and maintain original, even if the node geometry is smaller than defined limit
        /// </summary>
        bool? ProtectImportedNodeGeometry { get; }
    }
}
