/*
 * Finds nodes whose stored WKT shape type does not match their node type and rewrites those shapes
 * in batches of 500. Update raises BeforeUpdate and then runs two passes, each inside its own
 * UserDatabase.ExecuteAction call with its own context. The first pass calls UpdateCoverPoint on
 * each node. The second pass rebuilds each node's shape from the depth and end-point Z of its
 * deepest connected section. Both passes use GetNodesWithIncorrectShapeType to select nodes and
 * report progress after each saved batch. RequiresNodeShapeUpdate uses the same test to check
 * whether any node needs this work.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    /// <summary>
    /// Facilitates the updating of Node shape: converting shapes stored as points to polyshape and vice versa.
    /// </summary>
    public class NodeShapeUpdater
    {
        /// <summary>
        /// Upper bound on the nodes loaded, changed and saved together in both passes; with 1201
        /// mismatched nodes, Math.Ceiling(1201 / 500f) gives 3 batches.
        /// </summary>
        const int batchSize = 500;

        public event EventHandler BeforeUpdate;
        /// <summary>
        /// Receives an integer percentage after each saved batch; each pass starts again at 0 and
        /// uses integer division, so three batches report 0, 33 and 66, and 100 is never sent.
        /// </summary>
        public event EventHandler<int> ProgressCallback;

        /// <summary>
        /// Updates the Node shapes associated with a user database.
        /// </summary>
        /// <exception cref="ArgumentNullException">The specified user database cannot be null.</exception>
        public void Update(UserDatabase userDatabase)
        {
            if (userDatabase == null)
            {
                throw new ArgumentNullException(nameof(userDatabase));
            }

            // Raised once, after the null check and before either pass changes any data.
            BeforeUpdate?.Invoke(this, EventArgs.Empty);

            PerformUpdateOfNodes(userDatabase);
            // Runs second, with its own context, its own node query and its own batch count.
            PerformUpdateOfCons(userDatabase);
        }

        private void PerformUpdateOfNodes(UserDatabase userDatabase)
        {
            void action(WCUSEREntities context)
            {
                // The predicate is passed as a method group, so Enumerable.Where applies and the
                // filter runs in memory over the NODE rows, not in the database query.
                var nodesWithIncorrectShapeType = context.NODE.Where(GetNodesWithIncorrectShapeType);

                int numberOfBatches = (int)Math.Ceiling(nodesWithIncorrectShapeType.Count() / (float)batchSize);

                for (int batchNumber = 0; batchNumber < numberOfBatches; batchNumber++)
                {
                    // Take applies the filter again on each iteration and skips nothing, so each
                    // batch is the first 500 nodes that still match.
                    var nodesWithIncorrectShapeTypeInBatch = nodesWithIncorrectShapeType.Take(batchSize).ToList();

                    nodesWithIncorrectShapeTypeInBatch.ForEach(n => n.UpdateCoverPoint(point => point));

                    context.SaveChanges(false);

                    ProgressCallback?.Invoke(this, (100 * batchNumber) / numberOfBatches);
                }
            }

            userDatabase.ExecuteAction(action);
        }

        private void PerformUpdateOfCons(UserDatabase userDatabase)
        {
            void action(WCUSEREntities context)
            {
                var nodesWithIncorrectShapeType = context.NODE.Where(GetNodesWithIncorrectShapeType);

                int numberOfBatches = (int)Math.Ceiling(nodesWithIncorrectShapeType.Count() / (float)batchSize);

                for (int batchNumber = 0; batchNumber < numberOfBatches; batchNumber++)
                {
                    var nodesWithIncorrectShapeTypeInBatch = nodesWithIncorrectShapeType.Take(batchSize).ToList();

                    var nodesIds = nodesWithIncorrectShapeTypeInBatch.Select(n => n.OBJ_PK).ToHashSet();

                    // Sections whose to-node is in the batch supply their to-node depth and the Z
                    // of their first point; AsEnumerable moves ShapeWKT.Parse into memory, and a
                    // null parse gives a null z.
                    var startSections = context.SECTION.Where(s => s.OBJ_ToNode_REF.HasValue && nodesIds.Contains(s.OBJ_ToNode_REF.Value))
                        .Select(s => new { NodeID = s.OBJ_ToNode_REF, Depth = s.OBJ_ToNodeDepth, shape = s.OBJ_Shape_WKT })
                        .AsEnumerable()
                        .Select(x => new { x.NodeID, x.Depth, z = ShapeWKT.Parse(x.shape)?.Points.First().Z }).ToList();

                    var endSections = context.SECTION.Where(s => s.OBJ_FromNode_REF.HasValue && nodesIds.Contains(s.OBJ_FromNode_REF.Value))
                        .Select(s => new { NodeID = s.OBJ_FromNode_REF, Depth = s.OBJ_FromNodeDepth, shape = s.OBJ_Shape_WKT })
                        .AsEnumerable()
                        .Select(x => new { x.NodeID, x.Depth, z = ShapeWKT.Parse(x.shape)?.Points.Last().Z }).ToList();

                    // Groups both lists by node and keeps the entry with the largest depth, so a
                    // node joined at depths 1.2 and 2.5 takes the 2.5 entry and its z.
                    var sections = startSections.Concat(endSections).GroupBy(x => x.NodeID)
                        .ToDictionary(x => x.Key, x => x.OrderByDescending(s => s.Depth).FirstOrDefault());

                    nodesWithIncorrectShapeTypeInBatch.ForEach(n =>
                    {
                        // A node with no linked section leaves section null, so its depth and z
                        // reach CreateUpdatedShape as null.
                        sections.TryGetValue(n.OBJ_PK, out var section);
                        n.OBJ_Shape_WKT = NodePointHelper.CreateUpdatedShape(ShapeWKT.Parse(n.OBJ_Shape_WKT), (double?)n.OBJ_DepthToInvert, null, null, n.OBJ_Type, (double?)section?.Depth, section?.z, true).ToWKTString();
                    });

                    context.SaveChanges(false);

                    ProgressCallback?.Invoke(this, (100 * batchNumber) / numberOfBatches);
                }
            }

            userDatabase.ExecuteAction(action);
        }

        /// <summary>
        /// Checks if any of the Nodes contained in a user database require shape to be update i.e. if there are Nodes with incorrect Shape type.
        /// </summary>
        public static bool RequiresNodeShapeUpdate(UserDatabase userDatabase)
        {
            // Any stops at the first mismatched node; as in the update passes, the predicate runs
            // in memory.
            bool result = userDatabase.ExecuteFunc(context => context.NODE.Any(GetNodesWithIncorrectShapeType));

            return result;
        }

        private static bool GetNodesWithIncorrectShapeType(NODE node)
        {
            // Nodes that are not CON must not be stored as a POINT, and CON nodes must not be
            // stored as a MULTIPOINT (cover, chamber). A null shape never matches.
            bool result = ((node.OBJ_Shape_WKT?.StartsWith(WKTType.POINT.ToString())) ?? false) && node.OBJ_Type != "CON";

            // "MULTIPOINT" does not start with "POINT", so each check matches only its own shape
            // type, and |= flags the node if either check holds.
            result |= ((node.OBJ_Shape_WKT?.StartsWith(WKTType.MULTIPOINT.ToString())) ?? false) && node.OBJ_Type == "CON";

            return result;
        }
    }
}
