using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    /// <summary>
    /// To shift a node we need to modify it and all its sections.
    /// The connector is used to send updates. It does everything that is needed.
    /// _connector.PrepareUpdateForReferencedShapes gets all the MQEntities that are referenced by the passed in MQEntity
    /// In our doing this will find the nodes affected by the sections that will shift.
    /// This changes the shape for nodes in upstream/downstream sections.
    /// The sections only need enough information to read the shape from GisData.
    /// GisData will return the new (updated) shape in Section.GetShape.
    /// </summary>
    internal class ShiftNodeAndSendToValvaRiaVX
    {
        private VxConnector _connector;
        private GisData _gisData;

        internal ShiftNodeAndSendToValvaRiaVX(VxConnector connector, GisData gisData) 
        {
            _connector = connector;
            _gisData = gisData;
        }

        internal void ExecuteShift(Dictionary<string, object> fieldsValues)
        {
            var node = DTOFactory.PrepareEntity(EntityType.Node, fieldsValues) as MQNode;
            // The cast gives null if the factory returns no MQNode, and the id check then throws a
            // null reference error rather than this exception.
            if (node.m_id == Guid.Empty)
            {
                throw new Exception("Missing node Id");
            }

            ExecuteShift(node);
        }

        internal void ExecuteShift(List<Dictionary<string, object>> fieldsValues)
        {
            if (fieldsValues == null)
            {
                throw new ArgumentNullException(nameof(fieldsValues));
            }

            // The list keeps growing with section entries inside the loop, so the loop bound is
            // saved first and only the original nodes are walked.
            var entities = fieldsValues
                .Select(fields => DTOFactory.PrepareEntity(EntityType.Node, fields))
                .ToList();
            // A section shared by two shifted nodes is added only once.
            var sectionsAdded = new HashSet<Guid>();
            var nodeCount = entities.Count;
            for (var i = 0; i < nodeCount; i++)
            {
                var node = entities[i];
                var nodeSections = _gisData.GetNodeSections(node.m_id);
                foreach (var nodeSection in nodeSections)
                {
                    if (!sectionsAdded.Contains(nodeSection.Id))
                    {
                        // Only the key is set, because the connector reads the new section shape
                        // from GisData.
                        entities.Add(DTOFactory.PrepareEntity(EntityType.Section, new Dictionary<string, object>()
                        {
                            ["OBJ_PK"] = nodeSection.Id,
                        }));
                        sectionsAdded.Add(nodeSection.Id);
                    }
                }
            }

            // Unlike the single-node overload, this path does not recompute section lengths.
            var modified = _connector.PrepareUpdateForReferencedShapes(entities).ToList();
            _connector.SendModifiedEntities(modified);
        }

        internal void ExecuteShift(MQNode node)
        {
            // Only sections whose shape measurement includes the CAD flag have their length
            // rewritten. Other sections keep their stored length.
            var sections = _gisData.GetNodeSections(node.m_id).Where(section => section.Shape != null && section.Shape.Measurement.HasFlag(MeasurementType.CAD)).ToList();
            var modified = _connector.PrepareUpdateForReferencedShapes(node).ToList();

            UpdateModifiedSectionsLength(sections, modified);

            _connector.SendModifiedEntities(modified);
        }

        private void UpdateModifiedSectionsLength(List<Section> sections, List<MQEntity> modified)
        {
            foreach (var mqEntity in modified.Where(x => x is MQSection))
            {
                var mqSection = (MQSection)mqEntity;
                
                var section = sections.FirstOrDefault(x => x.Id == mqSection.m_id);

                // Sections without a shape, or with an empty shape, keep their length.
                if (section?.ShapeDirty != null && section.ShapeDirty.Points.Count() != 0)
                {
                    var shouldUse3dLength = ShouldUse3dLength(section);
                    double length = shouldUse3dLength ? section.ShapeDirty.GetLength() : section.ShapeDirty.GetLength2D();

                    mqSection["OBJ_Length"] = length;
                }
            }
        }
        private static bool ShouldUse3dLength(Section section)
        {
            // check if first and last shape points have z not 0
            var startPoint = section.ShapeDirty?.Points.First() ?? default(Point3D);
            var endPoint = section.ShapeDirty?.Points.Last() ?? default(Point3D);
            // The 3D length is used only when both end points have a non-zero Z. If either end is
            // at Z = 0, the length falls back to 2D, for example when an end point has no
            // elevation.
            return startPoint.Z != 0 && endPoint.Z != 0;
        }
    }
}
