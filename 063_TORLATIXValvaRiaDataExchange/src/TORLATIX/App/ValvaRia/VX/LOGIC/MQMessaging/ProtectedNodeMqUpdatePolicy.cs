/*
 * Checks MQ-driven changes to a NODE against a snapshot taken before those changes. Callers first
 * call CaptureSnapshot, then write the incoming values into the node, then call Apply. Apply
 * allows the update unless geometry or classification changed on a protected imported physical
 * node. For such a node, an undeclared change source reverts the node and returns false. A known
 * source keeps the change and writes an audit entry, but only when geometry changed.
 */
using System;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    // Prueft MQ-Aenderungen an geschuetzten importierten NODEs gegen
    // den vorher erfassten Zustand.
    internal static class ProtectedNodeMqUpdatePolicy
    {
        private static readonly ILogger _logger = Logger.Get(
            $"{nameof(ProtectedNodeMqUpdatePolicy)}",
            VXComponent.Database);

        /// <summary>
        /// The snapshot must be taken before any MQ values are copied in, or Apply sees no
        /// difference.
        /// </summary>
        internal static ProtectedNodeAudit.Snapshot CaptureSnapshot(NODE node)
        {
            return ProtectedNodeAudit.Capture(node);
        }

        /// <summary>
        /// Returns true when the update may stand and false when the node was rolled back in
        /// memory.
        /// </summary>
        internal static bool Apply(
            WCUSEREntities context,
            NODE node,
            ProtectedNodeAudit.Snapshot before,
            string changeSource,
            Func<Guid, bool> hasImportedGeometryBaseline = null)
        {
            // Without a node or a snapshot there is nothing to compare, so the update is allowed.
            if (node == null || before == null)
            {
                return true;
            }

            bool geometryChanged =
                node.OBJ_Shape_WKT != before.ShapeWkt ||
                node.OBJ_DepthToInvert != before.DepthToInvert ||
                node.OBJ_NodeInvert != before.NodeInvert;

            // Die fuer die Abwehr maßgebliche Klassifikation ist (OBJ_Type,
            // OBJ_ConnectionType, OBJ_ActivityType).
            bool classificationChanged =
                node.OBJ_Type != before.ObjType ||
                node.OBJ_ConnectionType != before.ConnectionType ||
                node.OBJ_ActivityType != before.ActivityType;

            if (!geometryChanged && !classificationChanged)
            {
                return true;
            }

            if (!ImportedNodeProtection.IsGeometryProtectionEnabled ||
                !ImportedNodeProtection.IsPhysicalNode(
                    before.ObjType,
                    before.ConnectionType))
            {
                return true;
            }

            // A supplied delegate replaces the per-node store query made through context.
            bool geometryBaseline = hasImportedGeometryBaseline != null
                ? hasImportedGeometryBaseline(node.OBJ_PK)
                : ImportedGeometryMetadataStore.HasBaseline(context, node.OBJ_PK);

            // The check uses the classification from before the change, so an update cannot drop
            // protection by reclassifying the node itself.
            if (!ImportedNodeProtection.IsProtectedImportedNode(
                    before.ObjType,
                    before.ConnectionType,
                    before.ActivityType,
                    geometryBaseline))
            {
                return true;
            }

            if (!ProtectedNodeChangeSources.IsKnownChangeSource(changeSource))
            {
                _logger.Warning(
                    $"Update of protected imported node rejected: no explicit change source declared. " +
                    $"OBJ_PK={node.OBJ_PK}, OBJ_Key={node.OBJ_Key}, ChangeSource='{changeSource}', " +
                    $"GeometryChanged={geometryChanged}, ClassificationChanged={classificationChanged}");

                // All six compared fields are restored, including unchanged ones, so the node
                // matches the snapshot again.
                node.OBJ_Shape_WKT = before.ShapeWkt;
                node.OBJ_DepthToInvert = before.DepthToInvert;
                node.OBJ_NodeInvert = before.NodeInvert;
                node.OBJ_Type = before.ObjType;
                node.OBJ_ConnectionType = before.ConnectionType;
                node.OBJ_ActivityType = before.ActivityType;

                return false;
            }

            // A known source that only changed classification is accepted without an audit entry.
            if (!geometryChanged)
            {
                return true;
            }

            ProtectedNodeAudit.AddEntry(context, node, before, changeSource);

            return true;
        }
    }
}
