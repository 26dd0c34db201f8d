/*
 * Compiles the node view's two LINQ queries once and keeps them in static fields. Each call passes
 * a context and a node id and gets back only rows whose Deleted column is null.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>The node view's queries, compiled once: a node's undeleted buildings and documents.</summary>
    internal static class NodeCompiledQueries
    {
        /// <summary>
        /// Buildings are matched on their foreign key NOB_Node_FK.
        /// </summary>
        public static readonly Func<WCUSEREntities, Guid, IQueryable<NODBLDG>> NodeBuildingsCompiledQuery =
            CompiledQuery.Compile((WCUSEREntities context, Guid nodeId) =>
                context.NODBLDG.Where(t => t.NOB_Node_FK == nodeId && t.NOB_Deleted == null));

        /// <summary>
        /// Documents are matched on DOC_Record_REF equal to the node id.
        /// </summary>
        public static readonly Func<WCUSEREntities, Guid, IQueryable<DOCU>> NodeDocumentsCompiledQuery =
            CompiledQuery.Compile((WCUSEREntities context, Guid nodeId) =>
                context.DOCU.Where(t => t.DOC_Record_REF == nodeId && t.DOC_Deleted == null));
    }
}
