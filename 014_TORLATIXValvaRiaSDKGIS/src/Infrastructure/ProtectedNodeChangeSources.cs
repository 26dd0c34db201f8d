/*
 * Fixed change-source labels sent with node updates, for example by the lateral translation in
 * FeaturesHandler, plus a case-insensitive check that a given string is one of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

/// <summary>
/// Change-source labels that mark an intended modification of a protected node geometry.
/// </summary>
public static class ProtectedNodeChangeSources
{
    /// <summary>
    /// Each value equals the name of its constant, so the label text and the identifier are the
    /// same.
    /// </summary>
    public const string MapNodeShift = "MapNodeShift";
    public const string MapNodeShapeEdit = "MapNodeShapeEdit";
    public const string MapNodeFormEdit = "MapNodeFormEdit";
    public const string MapBulkShift = "MapBulkShift";
    public const string MapBulkRotate = "MapBulkRotate";
    public const string MapTransfer = "MapTransfer";
    public const string MapBulkEdit = "MapBulkEdit";
    public const string MapResetImportedCoordinates = "MapResetImportedCoordinates";

    public const string TranslateLateralToConnection = "TranslateLateralToConnection";

    public const string ThreeDNodePlacement = "ThreeDNodePlacement";
    public const string ThreeDTransformConnected = "ThreeDTransformConnected";
    public const string ThreeDResetImportedCoordinates = "ThreeDResetImportedCoordinates";
    public const string ThreeDUpperPositionRejected = "ThreeDUpperPositionRejected";

    public const string Measurement3DNodeType = "Measurement3DNodeType";
    public const string Measurement3DDepthChoice = "Measurement3DDepthChoice";
    public const string Measurement3DZChoice = "Measurement3DZChoice";
    public const string CleverScanConfirmed = "CleverScanConfirmed";
    public const string GpsConfirmed = "GpsConfirmed";

    public const string CoordinateSystemConversion = "CoordinateSystemConversion";

    public const string UpdateImport = "UpdateImport";

    public const string VxNodeEditor = "VxNodeEditor";

    /// <summary>
    /// Null or empty input returns false. Matching ignores case, so "mapnodeshift" is accepted as
    /// MapNodeShift.
    /// </summary>
    public static bool IsKnownChangeSource(string source) =>
        !string.IsNullOrEmpty(source) && All.Contains(source);

    /// <summary>
    /// Holds all 21 constants declared above; a new label must also be added here, or
    /// IsKnownChangeSource will reject it. Static field initializers run before any static method
    /// can be called, so the set is ready even though it is declared after the method that uses it.
    /// </summary>
    private static readonly HashSet<string> All = new(StringComparer.OrdinalIgnoreCase)
    {
        MapNodeShift,
        MapNodeShapeEdit,
        MapNodeFormEdit,
        MapBulkShift,
        MapBulkRotate,
        MapTransfer,
        MapBulkEdit,
        MapResetImportedCoordinates,
        TranslateLateralToConnection,
        ThreeDNodePlacement,
        ThreeDTransformConnected,
        ThreeDResetImportedCoordinates,
        ThreeDUpperPositionRejected,
        Measurement3DNodeType,
        Measurement3DDepthChoice,
        Measurement3DZChoice,
        CleverScanConfirmed,
        GpsConfirmed,
        CoordinateSystemConversion,
        UpdateImport,
        VxNodeEditor,
    };
}
