/*
 * Describes where a connection meets a node: clock position, sizes, position, shape and a
 * horizontal shift for connections that share a clock position. ZeroBottomHeight turns Position
 * into a height measured from the node bottom, and HeightOverlap uses it to test whether two
 * profiles overlap vertically. SetDrawShiftX pairs a node's inlets and outlets that have equal
 * clock positions and gives each pair opposite shifts.
 */
using TORLATIX.ValvaRia.GraphDrawing.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.GraphDrawing
{
    public class Connection
    {
        public Section Section;
        public Node Node;
        public Guid NodeEntry_PK;
        public Guid NodeEntry_Section_REF;
        public FlowDirection FlowDirection;
        public float ClockPosition;
        public float Angle;
        public float Size1;
        public float Size2;
        public float Position;
        public float BackDrop;
        public float BackDropSize1;
        public EShape Shape;
        public float DualPipeShiftX;

        public Connection()
        {
            NodeEntry_PK = Guid.Empty;
            NodeEntry_Section_REF= Guid.Empty;
        }
        /// <summary>
        /// With zeroPointBottom false, Position counts from the node top, so it is subtracted from
        /// Node.Height (Height 10, Position 3 gives 7). Node must be set.
        /// </summary>
        public double ZeroBottomHeight(bool zeroPointBottom)
        { 
            if (!zeroPointBottom)
            {
                return (Node.Height - Position);
            }
            return (Position);
        }
        public bool HeightOverlap(Connection other, bool zeroPointBottom)
        {
            //Berechnung bezieht sich auf Punkt bzw Boden des Connection Objekts
            double AZeroBottomHeight = ZeroBottomHeight(zeroPointBottom);
            double BZeroBottomHeight = other.ZeroBottomHeight(zeroPointBottom);

            //Sicherstellen, dass Gesamtprofilhöhe passt, Profil geht vom Punkt lediglich nach oben
            bool heightOverlap = ((BZeroBottomHeight + other.Size1) < AZeroBottomHeight) || ((AZeroBottomHeight + Size1) < BZeroBottomHeight) ? false : true;
            return heightOverlap;
        }

        public override string ToString()
        {
            return string.Format("DrawGraph.Connection clock={0} size=({1},{2}) pos={3} backdrop={4} shiftX={5}", ClockPosition, Size1, Size2, Position, BackDrop, DualPipeShiftX);
        }

        public static List<Connection> SetDrawShiftX(Node node)
        {
            //re-order all connections and set DualPipeShiftX
            List<Connection> connections = new List<Connection>();
            connections.AddRange(node.InLets);
            connections.AddRange(node.OutLets);

            List<Connection> reorder = new List<Connection>();

            while (connections.Count > 0)
            {
                // The last remaining connection is taken each turn, so outlets are handled before
                // inlets, each in reverse order.
                int idx = connections.Count - 1;

                Connection connectionA = connections[idx];
                connections.RemoveAt(idx);
                connectionA.DualPipeShiftX = 0;
                reorder.Add(connectionA);

                // Clock positions must be exactly equal. Only the first match is paired, so a
                // third connection at the same position is handled in a later turn.
                Connection connectionB = connections
                    .Where(c => c.ClockPosition == connectionA.ClockPosition)
                    .FirstOrDefault();

                if (connectionB != null)
                {
                    connections.Remove(connectionB);
                    // Shifts are written onto the node's own connection objects. Each pair sits
                    // next to each other in the result, and unpaired connections keep 0.
                    connectionA.DualPipeShiftX = -1;
                    connectionB.DualPipeShiftX = 1;
                    reorder.Add(connectionB);
                }
            }
            return reorder;
        }
    }
}
