/*
 * Checks a set of pipe sections and merges them into one line for a join request. Join calls
 * PrepareJoinMessage. That method needs at least two sections of the same Type, orders them end to
 * end with SortSectionsUpstream, concatenates their points with JoinSectionsPoints, and builds a
 * message with the WKT, the length and the ids in chain order. Any failed step returns null, and
 * then Join reports DataValid false without sending anything.
 */
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.JoinSections
{
    internal class JoinSections
    {
        /// <summary>
        /// SendJoinPipesMessage is called only after validation has passed; otherwise no message
        /// reaches vxConnector.
        /// </summary>
        internal static JoinSectionValidationResult Join(VxConnector vxConnector, List<Section> sections)
        {
            var preparedJoinData = PrepareJoinMessage(sections);
            if (preparedJoinData == null)
            {
                return new JoinSectionValidationResult
                {
                    DataValid = false
                };
            }
            vxConnector.SendJoinPipesMessage(preparedJoinData);
            return new JoinSectionValidationResult
            {
                DataValid = true
            };
        }

        /// <summary>
        /// Receives a list of pipes to be joined. Checks requirements, and returns a message with all joined data if validation passed.
        /// Else returns null.
        /// </summary>
        internal static JoinSectionsMessage PrepareJoinMessage(List<Section> sections)
        {
            // The Count check comes first, and the || short-circuits, so AllHaveTheSameType, which
            // reads sections[0], never runs on an empty list.
            if (sections.Count < 2 || !AllHaveTheSameType(sections))
                return null;
            // From here on the list is in chain order, so sections[0] and PipesToJoin follow the
            // joined line from start to end.
            sections = SortSectionsUpstream(sections);
            if (sections == null)
                return null;
            var joinedSections = JoinSectionsPoints(sections);
            if (joinedSections == null)
                return null;
            joinedSections.GetApproximate();
            var firstShape = sections[0].Shape;
            // & binds tighter than |, so only the bits in 384 are kept from the first shape's
            // Measurement and 4 is then set; for example, 130 gives 128 and then 132. With no
            // shape the value is 0.
            var type = (MeasurementType)(firstShape == null ? 0 : (int)firstShape.Measurement & 384 | 4);
            return new JoinSectionsMessage()
            {
                ShapeWkt = joinedSections.ToWKTString(type),
                Length = (decimal)joinedSections.GetLength(),
                PipesToJoin = sections.Select(x => x.Id).ToList()
            };
        }


        /// <summary>
        /// Sections without a shape are skipped. From the second section on, its first point is
        /// dropped as the shared joint, and consecutive equal points are not added. For example,
        /// (p1,p2,p3), (p3,p4) and (p4,p4,p5) give p1,p2,p3,p4,p5.
        /// </summary>
        internal static ShapeWKT JoinSectionsPoints(List<Section> sections)
        {
            var sectionsChain = sections?.Where(x => x.Shape != null).ToArray();
            if (sectionsChain == null || !sectionsChain.Any())
                return null;
            var allFistSectionPoints = sectionsChain.First().Shape;
            var lastPoint = allFistSectionPoints.Points.Last();
            foreach (var section in sectionsChain.Skip(1))
            {
                foreach (var point in section.Shape.Points.Skip(1))
                {
                    if (lastPoint != point)
                    {
                        allFistSectionPoints.AddPoint(point);
                        lastPoint = point;
                    }
                }
            }
            return allFistSectionPoints;
        }

        /// <summary>
        /// Builds the chain outward from sections[0]. A section is appended when its first point
        /// equals the chain's end, and prepended when its last point equals the chain's start. A
        /// reversed or disconnected section, or the same section listed twice, leaves a pass with
        /// no change, which returns null. For example, with [B,A,C], where A ends at B's start and
        /// C starts at B's end, one pass takes C at i=2 and then A at i=1, giving A,B,C.
        /// </summary>
        internal static List<Section> SortSectionsUpstream(List<Section> sections)
        {
            var initialSection = sections[0];
            var resultingChain = new List<Section>();
            resultingChain.Add(initialSection);
            var firstEndPoint = initialSection.Shape?.Points.First();
            var lastEndPoint = initialSection.Shape?.Points.Last();
            while (resultingChain.Count < sections.Count)
            {
                bool anyChanges = false;

                // Index 0 is the start section and is skipped. Sections already in the chain are
                // skipped too, so a pass never adds the same section again.
                for (int i = sections.Count - 1; i > 0; i--)
                {
                    var section = sections[i];
                    if (resultingChain.Contains(section))
                        continue;
                    var firstSectionPoint = section.Shape?.Points.First();
                    var lastSectionPoint = section.Shape?.Points.Last();
                    if (lastEndPoint == firstSectionPoint)
                    {
                        lastEndPoint = lastSectionPoint;
                        resultingChain.Add(section);
                        anyChanges = true;
                    }
                    else if (firstEndPoint == lastSectionPoint)
                    {
                        firstEndPoint = firstSectionPoint;
                        resultingChain.Insert(0, section);
                        anyChanges = true;
                    }
                }
                if (!anyChanges) //if there is no improvement there is chance to fall in iffinte loop
                    return null;
            }
            return resultingChain;
        }

        /// <summary>
        /// Compares every Type to the first section's Type, so the list must not be empty; the
        /// caller's Count check ensures this.
        /// </summary>
        private static bool AllHaveTheSameType(List<Section> sections)
        {
            var secType = sections[0].Type;
            return sections.All(x => x.Type == secType);
        }
    }

    /// <summary>
    /// PipesToJoin lists the section ids in upstream chain order, matching the point order in
    /// ShapeWkt.
    /// </summary>
    [Serializable()]
    public class JoinSectionsMessage
    {
        public decimal Length { get; set; }
        public string ShapeWkt { get; set; }
        public List<Guid> PipesToJoin { get; set; }
    }

    public class JoinSectionValidationResult
    {
        /// <summary>
        /// The setter is internal, so only this assembly, through Join, decides whether the data is
        /// valid.
        /// </summary>
        public bool DataValid { get; internal set; }
    }
}
