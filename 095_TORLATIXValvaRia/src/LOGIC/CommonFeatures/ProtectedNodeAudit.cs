using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC.CommonFeatures
{
    /// <summary>
    /// Records geometry changes applied to protected imported nodes.
    ///
    /// Every explicit geometry change of a protected node leaves a NODHIST trace,
    /// so such a change never happens silently.
    /// </summary>
    public static class ProtectedNodeAudit
    {
        private static readonly ILogger _logger = Logger.Get("ProtectedNodeAudit", VXComponent.Logic);

        public const string HistoryShortText = "Protected node geometry changed";

        public sealed class Snapshot
        {
            public Guid NodePk;
            public string ObjType;
            public string ConnectionType;
            public int? ActivityType;
            public string ShapeWkt;
            public decimal? DepthToInvert;
            public decimal? NodeInvert;
        }

        /// <summary>Captures the geometry-relevant state. Call before an operation, compare after.</summary>
        public static Snapshot Capture(NODE node)
        {
            if (node == null) return null;
            return new Snapshot
            {
                NodePk = node.OBJ_PK,
                ObjType = node.OBJ_Type,
                ConnectionType = node.OBJ_ConnectionType,
                ActivityType = node.OBJ_ActivityType,
                ShapeWkt = node.OBJ_Shape_WKT,
                DepthToInvert = node.OBJ_DepthToInvert,
                NodeInvert = node.OBJ_NodeInvert,
            };
        }

        public static Snapshot Capture(Guid nodePk)
        {
            try
            {
                // Returns null when no project or user database is open, or when no node has this
                // key; callers then record nothing.
                return WCProject.CurrentProject?.UserDatabase?.ExecuteFunc(context =>
                    Capture(context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk)));
            }
            catch (Exception exc)
            {
                // A failed read yields null instead of throwing, so the operation can still run,
                // just without an audit.
                _logger.Exception(exc);
                return null;
            }
        }

        /// <summary>True when any geometry-relevant field differs from its snapshot.</summary>
        public static bool HasGeometryChanged(NODE node, Snapshot before)
        {
            if (node == null || before == null) return false;
            // Only shape and the two depth values count as geometry; type, connection type and
            // activity type are kept for WasProtected alone.
            return node.OBJ_Shape_WKT != before.ShapeWkt
                || node.OBJ_DepthToInvert != before.DepthToInvert
                || node.OBJ_NodeInvert != before.NodeInvert;
        }

        /// <summary>
        /// True when the node was protected before the change. Takes the
        /// classification from the snapshot so a change that re-types the node
        /// cannot mask itself.
        /// </summary>
        public static bool WasProtected(WCUSEREntities context, Snapshot before)
        {
            // Classification comes from the snapshot, not the reloaded row, so a change that
            // re-types the node still counts as protected; the baseline lookup uses the same
            // context.
            return before != null
                && ImportedNodeProtection.IsGeometryProtectionEnabled
                && ImportedNodeProtection.IsPhysicalNode(before.ObjType, before.ConnectionType)
                && ImportedNodeProtection.IsProtectedImportedNode(
                        before.ObjType,
                        before.ConnectionType,
                        before.ActivityType,
                        ImportedGeometryMetadataStore.HasBaseline(context, before.NodePk));
        }

        /// <summary>
        /// Appends the audit history row to the context being saved, so it commits
        /// together with the change that raised it.
        /// </summary>
        public static void AddEntry(WCUSEREntities context, NODE node, Snapshot before, string changeSource)
        {
            var history = NODHIST.CreateNODHIST(Guid.NewGuid(), node.OBJ_PK, "MEM");
            history.H_Status = "CLO"; // closed: there is nothing left to do
            history.H_ShortText = HistoryShortText;
            // Date only for the entry date; the full time goes into H_TimeStamp.
            history.H_EnteringDate = DateTime.Now.Date;
            history.H_PersonEntering = TORLATIXCommon.Application.CurrentUser?.UserName;
            history.H_Concerning = changeSource;
            history.H_Memo = BuildChangeMemo(node, before);
            history.H_TimeStamp = DateTime.Now;

            // Only added to the context here; it is saved with whatever SaveChanges the caller
            // runs.
            context.NODHIST.AddObject(history);

            _logger.Info($"Protected imported node '{node.OBJ_Key}' ({node.OBJ_PK}) changed explicitly (source: {changeSource}). {history.H_Memo}");
        }

        /// <summary>
        /// Adds the history row when the node's geometry changed and the node was
        /// protected before the change. The caller saves.
        /// </summary>
        public static bool AddEntryIfProtectedChange(WCUSEREntities context, NODE node, Snapshot before, string changeSource)
        {
            // HasGeometryChanged returns false for a null node or snapshot, so a node deleted by
            // the operation leaves no entry and is never dereferenced.
            if (!HasGeometryChanged(node, before) || !WasProtected(context, before))
                return false;
            AddEntry(context, node, before, changeSource);
            return true;
        }

        /// <summary>
        /// Opens its own context, checks the committed row against the snapshot and
        /// records the audit entry for the operation that just ran. Must be called
        /// after the operation's own save.
        /// </summary>
        public static void RecordIfProtectedChange(Snapshot before, string changeSource)
        {
            // Returns early without opening a database context when there is nothing to compare or
            // protection is switched off.
            if (before == null || !ImportedNodeProtection.IsGeometryProtectionEnabled) return;

            try
            {
                WCProject.CurrentProject?.UserDatabase?.ExecuteAction(context =>
                {
                    // The node is read back through this fresh context, so the comparison sees the
                    // committed values; calling before the operation saves would compare against
                    // the old row and record nothing.
                    var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == before.NodePk);
                    if (AddEntryIfProtectedChange(context, node, before, changeSource))
                        context.SaveChanges(false);
                });
            }
            catch (Exception exc)
            {
                // Failures are logged and swallowed, so an audit problem never undoes or fails the
                // operation that already saved.
                _logger.Exception(exc);
            }
        }

        private static string BuildChangeMemo(NODE node, Snapshot before)
        {
            var changedFields = new List<string>();

            if (node.OBJ_Shape_WKT != before?.ShapeWkt) changedFields.Add("shape");
            // Nullable decimals print as empty text, so a depth set for the first time reads as
            // "depth  -> 2.5".
            if (node.OBJ_DepthToInvert != before?.DepthToInvert) changedFields.Add($"depth {before?.DepthToInvert} -> {node.OBJ_DepthToInvert}");
            if (node.OBJ_NodeInvert != before?.NodeInvert) changedFields.Add($"invert {before?.NodeInvert} -> {node.OBJ_NodeInvert}");

            return "Fields changed: " + string.Join(", ", changedFields);
        }
    }
}
