/*
 * Places network nodes and tears them down. DefaultPosition hands out grid positions for nodes
 * without coordinates. WCNode.Resolve acts only for nodes of type NOD and takes a position from
 * the node's WKT point, from the same-id node of an earlier resolve, or from that grid. Unresolve
 * saves the position into static slots shared by all nodes, unresolves child parts and entries,
 * and leaves the update set; RestoreDefaultData reads those slots back. Chamber sizing prefers the
 * chamber part's dimensions and falls back to the node's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /// <summary>
    /// Walks a grid row by row. X steps by deltaX until its magnitude passes 1000, then restarts at
    /// startX while Y steps by deltaY, and Y wraps to startY the same way.
    /// </summary>
    public class DefaultPosition
    {
        /// <summary>
        /// Static, so every generated point from every instance gets the same z.
        /// </summary>
        public static double Height;
        public double startX;
        public double startY;
        public double deltaX;
        public double deltaY;
        public double X;
        public double Y;

        public DefaultPosition(double startX, double startY, double deltaX, double deltaY)
        {
            this.startX = startX;
            this.startY = startY;
            this.deltaX = deltaX;
            this.deltaY = deltaY;
            reset();
        }

        public void reset()
        {
            // Starting one step before startX makes the first next() return startX itself.
            X = startX - deltaX;
            Y = startY;
        }

        public WCPoint next()
        {
            X += deltaX;
            // With the WCNode defaults (-10, -10, -4, -4), X runs -10, -14, … -998. The following
            // step reaches -1002, so that call returns (-10, -14) instead, giving 248 points per
            // row.
            if (Math.Abs(X) > 1000.0)
            {
                X = startX;
                Y += deltaY;
                if (Math.Abs(Y) > 1000.0)
                {
                    Y = startY;
                }
            }
            WCPoint point = WCPoint.PointFactory();
            point.x = X;
            point.y = Y;
            point.z = DefaultPosition.Height;
            point.CopyRenderPosition();
            return point;
        }
    }

    public class WCNode : MQNode
    {
        public static DefaultPosition sDefaultPosition = new DefaultPosition(-10.0, -10.0, -4.0, -4.0);
        /// <summary>
        /// The saved point and flag are static and shared by every node, so they hold only what the
        /// most recently unresolved node had.
        /// </summary>
        protected static WCPoint sPrev_point = null;
        protected static bool sPrev_hasDefaultPosition = false;

        public WCPoint point;
        public Dictionary<Guid, WCNodePart> nodeParts = new Dictionary<Guid, WCNodePart>();
        public Dictionary<Guid, WCNodeEntry> nodeEntrys = new Dictionary<Guid, WCNodeEntry>();
        public double m_angle12OClock;

        /// <summary>
        /// Height, Width and Depth read the nullable inherited values and return 0.0 when a value
        /// is unset.
        /// </summary>
        public double Height
        {
            get
            {
                if (height.HasValue)
                {
                    return (double)height.Value;
                }
                return 0.0;
            }
        }

        public double Width
        {
            get
            {
                if (width.HasValue)
                {
                    return (double)width.Value;
                }
                return 0.0;
            }
        }

        public double Depth
        {
            get
            {
                if (depth.HasValue)
                {
                    return (double)depth.Value;
                }
                return 0.0;
            }
        }

        public bool hasDefaultPosition = false;

        public WCNode()
        {
        }

        public bool isTypeNOD
        {
            get { return type == "NOD"; }
        }

        public override string ToString()
        {
            return string.Format("node[{0}] T={1}", name, type);
        }

        public override string ToYaml()
        {
            string str = base.ToYaml();
            if (point != null)
                str += point.ToYaml();
            else
                str += YamlField("__point", point, "  ");
            return str;
        }

        public override bool Resolve(Dictionary<Guid, WCEntity> entities)
        {
            // A node whose type is not NOD returns false, gets no position, and does not reach the
            // base resolve.
            if (!isTypeNOD)
                return false;
            DeterminePosition(entities);
            return base.Resolve(entities);
        }

        public bool CanChangePosition(Dictionary<Guid, WCEntity> entities)
        {
            // Positions from manual, CAD, GIS or GPS sources are fixed. Unknown or other
            // confidences may move.
            WKTConfidence confidence = WKT.GetConfidence(OBJ_Shape_WKT);
            switch (confidence)
            {
                case WKTConfidence.Manual:
                case WKTConfidence.CAD:
                case WKTConfidence.GIS:
                case WKTConfidence.GPS:
                    return false;
                case WKTConfidence._3DGS:
                    // A 3DGS position may move only while at most one section with a non-blank
                    // shape starts or ends here. Two such connected sections lock it, and a null
                    // dictionary allows the move.
                    return entities == null || entities.Values.Where(x => (((x as WCSection)?.fromNode_ref == m_id || (x as WCSection)?.toNode_ref == m_id)) && !string.IsNullOrWhiteSpace((x as WCSection)?.OBJ_Shape_WKT)).Count() <= 1;
                default:
                    break;
            }
            return true;
        }

        private void DeterminePosition(Dictionary<Guid, WCEntity> entities)
        {
            // The WKT point is passed to the translate callback first and then becomes a new local
            // point with a fresh id. The early return leaves hasDefaultPosition as it was.
            if (StringExtensions.hasContent(wkt) && WKT.Parse(wkt).ToWKTPoint() is var wktPoint && wktPoint != null)
            {
                WCPoint.UpdateTranslateCB(wktPoint.coord.X, wktPoint.coord.Y);
                point = CreateLocalPoint(WCPoint.PointFactory(), wktPoint.coord.X, wktPoint.coord.Y, wktPoint.coord.Z);
                return;
            }

            // Try reusing node from old resolving -> keeps position and node selection
            entities.TryGetValue(m_id, out WCEntity wcentity);
            // Reuses the old point only if that node had a default position, so a node positioned
            // from WKT in an earlier pass gets a grid point instead.
            if (wcentity is WCNode wcnode && wcnode.hasDefaultPosition && wcnode.point != null)
            {
                point = wcnode.point;
            }
            else
            {
                point = sDefaultPosition.next();
            }

            hasDefaultPosition = true;
        }

        public override void Unresolve(Action<WCEntity> todo)
        {
            // A node that is not resolved returns at once, so a second Unresolve leaves the saved
            // static point untouched.
            if (!m_resolved)
                return;
            sPrev_point = point;
            sPrev_hasDefaultPosition = hasDefaultPosition;
            point = null;
            hasDefaultPosition = false;
            base.Unresolve(todo);
            // Iterates over a copy so a child's Unresolve can change these dictionaries mid-loop;
            // the originals are cleared afterwards.
            foreach (KeyValuePair<Guid, WCNodePart> nodePart in new Dictionary<Guid, WCNodePart>(nodeParts))
                nodePart.Value.Unresolve(todo);
            nodeParts.Clear();
            foreach (KeyValuePair<Guid, WCNodeEntry> nodeEntry in new Dictionary<Guid, WCNodeEntry>(nodeEntrys))
                nodeEntry.Value.Unresolve(todo);
            nodeEntrys.Clear();
            RemoveFromUpdate();
        }

        public override void RestoreDefaultData()
        {
            // Reads the static slots, so it restores the values of the last node unresolved,
            // whichever node calls it.
            point = sPrev_point;
            hasDefaultPosition = sPrev_hasDefaultPosition;
        }

        /// <summary>
        /// Takes the first outlet in dictionary enumeration order. The out parameter keeps that
        /// entry even when the result is false because its section is unresolved.
        /// </summary>
        public bool TryGetNodeEntryOutlet(Dictionary<Guid, WCEntity> entities, out WCNodeEntry wcnodeEntry)
        {
            wcnodeEntry = null;
            foreach (KeyValuePair<Guid, WCNodeEntry> kvp in nodeEntrys)
            {
                if (kvp.Value.outlet)
                {
                    wcnodeEntry = kvp.Value;
                    break;
                }
            }
            if (wcnodeEntry == null)
                return false;
            return wcnodeEntry.section.m_resolved;
        }

        // Chambers sizing
        protected WCNodePart getChamberPart()
        {
            // An error is reported only when parts exist but none has type CHA. A node with no
            // parts returns null silently.
            foreach (KeyValuePair<Guid, WCNodePart> kvp in nodeParts)
                if (kvp.Value.TypePart == "CHA")
                    return kvp.Value;
            if (nodeParts.Count > 0)
                sReportEntityError(m_id, EntityError.ChamberPartNotFound);
            return null;
        }

        public double ChamberWidth()
        {
            WCNodePart wcnodePart = getChamberPart();
            if (wcnodePart == null)
                return Width;
            // Uses the chamber part's Size1 as the width.
            return wcnodePart.Size1;
        }

        public double ChamberHeight()
        {
            WCNodePart wcnodePart = getChamberPart();
            if (wcnodePart == null)
                return Height;
            double height = wcnodePart.Height;
            // Example: a part height of 0.05 reports ChamberPartHeightTooSmall and returns 0.1.
            // The fallback to the node's Height is not clamped.
            if (height < 0.1)
            {
                sReportEntityError(m_id, EntityError.ChamberPartHeightTooSmall);
                return 0.1;
            }
            return height;
        }

        /// <summary>
        /// Overwrites the point's id with a new Guid and sets generatedLocal, which YAML shows as
        /// LOCAL. It calls UpdateRenderPosition, while grid points use CopyRenderPosition.
        /// </summary>
        public WCPoint CreateLocalPoint(WCPoint point, double x, double y, double z)
        {
            point.m_id = Guid.NewGuid();
            point.x = x;
            point.y = y;
            point.z = z;
            point.generatedLocal = true;
            point.UpdateRenderPosition();
            return point;
        }
    }
}
