/*
 * Turns the filtered nodes and sections of the export model into an SIA405 Abwasser object graph
 * for INTERLIS 2020 export. GenerateModel first wires empty lists into the Abwasser root. MapNodes
 * then builds a Normschacht, an Abwasserknoten and the Deckel objects for each node and records
 * them by primary key. MapSections builds a Kanal, a Haltung, optional Haltungspunkt objects and
 * shared Rohrprofil objects for each section. Nodes must be mapped first because section points
 * are resolved through that node dictionary, and one generator instance supplies every object ID.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers
{
    /// <summary>
    /// The lists and the node dictionary only ever grow, so a second GenerateModel call on the same
    /// instance adds to what the first call produced.
    /// </summary>
    internal class SIA405ModelMapping2020
    {
        private DataExchangeContext _context;
        private ValvariaModelExport _model;

        private InterlisDataExchangeExportConfig _config;

        private Abwasser ExportModel { get; set; }

        /// <summary>
        /// Each list is handed to the Abwasser root by reference in GenerateModel, so objects added
        /// later by the Map methods appear in the returned model.
        /// </summary>
        private InterlisList<Kanal> PipelineList { get; set; } = new InterlisList<Kanal>();

        private InterlisList<Haltung> SectionList { get; set; } = new InterlisList<Haltung>();

        private InterlisList<Haltungspunkt> SectionPointList { get; set; } = new InterlisList<Haltungspunkt>();

        private InterlisList<Normschacht> ManholeList { get; set; } = new InterlisList<Normschacht>();

        private InterlisList<Abwasserknoten> SewerageNodeList { get; set; } = new InterlisList<Abwasserknoten>();

        private InterlisList<Deckel> ManholeCoverList { get; set; } = new InterlisList<Deckel>();

        /// <summary>
        /// Holds at most one Rohrprofil per distinct non-empty OBJ_Shape, because MapSection
        /// searches this list before creating a new profile.
        /// </summary>
        private InterlisList<Rohrprofil> PipeProfileList { get; set; } = new InterlisList<Rohrprofil>();

        /// <summary>
        /// Dictionary with the ID of a node and the corresponding InterlisObject for the node data
        /// </summary>
        private Dictionary<Guid, NodeData> NodeDataAssignments { get; set; } = new Dictionary<Guid, NodeData>();

        /// <summary>
        /// A single instance serves the whole mapping run. Every Create method asks it for an
        /// ObjId, passing either a source ID or null.
        /// </summary>
        private InterlisObjectIdGenerators _objectIdGenerators = new InterlisObjectIdGenerators();

        public SIA405ModelMapping2020(DataExchangeContext context)
        {
            _context = context;
            _config = context.GetConfig<InterlisDataExchangeExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
        }

        public Abwasser GenerateModel()
        {
            // The root receives the list instances before they are filled, and MapNodes and
            // MapSections add to these same lists.
            ExportModel = new Abwasser
            {
                Kanal = PipelineList,
                Haltung = SectionList,
                Haltungspunkt = SectionPointList,
                Normschacht = ManholeList,
                Abwasserknoten = SewerageNodeList,
                Deckel = ManholeCoverList,
                Rohrprofil = PipeProfileList
            };

            MapNodes();
            // This call must follow MapNodes. MapSection looks up both end nodes in
            // NodeDataAssignments, which only MapNodes fills, so in the reverse order no section
            // points would be created.
            MapSections();

            return ExportModel;
        }

        private void MapNodes()
        {
            foreach (NODE mappedNode in _model.FilteredNodes)
            {
                MapManhole(mappedNode);
            }
        }

        /// <summary>
        /// Builds the manhole, the sewerage node and the covers for one node, then registers them
        /// all together in AddNodeDataToModel.
        /// </summary>
        private void MapManhole(NODE node)
        {
            var nodeData = new NodeData(node.OBJ_PK);
            nodeData.Manhole = CreateManhole(node);
            nodeData.SewerageNode = CreateSewerageNode(node, nodeData.Manhole);
            // Covers are numbered from 1 in NODPART order, and only cover number 1 may inherit the
            // node position in CreateManholeCover.
            var counter = 0;
            foreach (var cover in node.NODPART.Where(t => t.NOP_Type == "COV"))
            {
                var manholeCover = CreateManholeCover(nodeData.Manhole, cover, ++counter);
                nodeData.Covers.Add(manholeCover);
            }

            AddNodeDataToModel(nodeData);
        }

        private void AddNodeDataToModel(NodeData nodeData)
        {
            ManholeList.Add(nodeData.Manhole);
            SewerageNodeList.Add(nodeData.SewerageNode);
            ManholeCoverList.AddRange(nodeData.Covers);

            // The dictionary is keyed by OBJ_PK, and Dictionary.Add throws ArgumentException if
            // two filtered nodes share a primary key.
            NodeDataAssignments.Add(nodeData.OBJ_PK, nodeData);
        }

        /// <summary>
        /// Copies node attributes into a new Normschacht and passes OBJ_NodeID to the ID generator.
        /// The construction date exports only its year, so a date in 1987 gives "1987". Sizes use
        /// invariant culture, so 1.25 stays "1.25" under any machine locale, and null values stay
        /// null.
        /// </summary>
        private Normschacht CreateManhole(NODE node)
        {
            var manhole = new Normschacht
            {
                Bezeichnung = node.OBJ_Key,
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Normschacht>(node.OBJ_NodeID),
                Baujahr = node.OBJ_ConstructionDate?.Year.ToString(),
                Bemerkung = node.OBJ_Memo,
                Standortname = node.OBJ_Street,
                Status = node.OBJ_State,
                Dimension1 = node.OBJ_Size1?.ToString(CultureInfo.InvariantCulture),
                Dimension2 = node.OBJ_Size2?.ToString(CultureInfo.InvariantCulture),
                Funktion = node.OBJ_System,
                Material = node.OBJ_Material,
                FunktionHierarchisch = node.OBJ_NodeType,
                NutzungsartIst = node.OBJ_Usage,
            };
            return manhole;
        }

        private Abwasserknoten CreateSewerageNode(NODE node, Normschacht schacht)
        {
            var sewerageNode = new Abwasserknoten();
            // The sewerage node has no source ID of its own, so null is passed to the generator.
            sewerageNode.ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Abwasserknoten>(null);

            sewerageNode.Bezeichnung = schacht.Bezeichnung;
            // Stores a reference to the manhole object itself rather than a copied ID.
            sewerageNode.AbwasserbauwerkRef = schacht;

            // A position is set only when X is present. Y may still be null, in which case
            // CreateLage leaves Coord.Y null.
            if (node.V_OBJ_Shape_WKT_X.HasValue)
            {
                sewerageNode.Lage = CreateLage(node.V_OBJ_Shape_WKT_X, node.V_OBJ_Shape_WKT_Y);
            }

            if (node.V_OBJ_Shape_WKT_Z.HasValue)
            {
                // Uses three fixed decimals, so 412.5 becomes "412.500".
                sewerageNode.Sohlenkote = node.V_OBJ_Shape_WKT_Z.Value.ToString("0.000", CultureInfo.InvariantCulture);
            }

            return sewerageNode;
        }

        private Deckel CreateManholeCover(Normschacht manhole, NODPART cover, int counter)
        {
            var manholeCover = new Deckel();
            manholeCover.ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Deckel>(null);
            
            manholeCover.Bezeichnung = cover.NOP_Key;
            manholeCover.Deckelform = cover.NOP_Shape;
            manholeCover.Durchmesser = cover.NOP_Size1?.ToString(CultureInfo.InvariantCulture);
            manholeCover.Material = cover.NOP_Material;
            manholeCover.AbwasserbauwerkRef = manhole;

            // A cover that has its own X coordinate uses its own position and height.
            if (cover.V_NOP_Shape_WKT_X.HasValue)
            {
                manholeCover.Lage = CreateLage(cover.V_NOP_Shape_WKT_X, cover.V_NOP_Shape_WKT_Y);

                // A height is taken only together with a position, so a Z value without X is
                // ignored.
                if (cover.V_NOP_Shape_WKT_Z.HasValue)
                {
                    manholeCover.Kote = cover.V_NOP_Shape_WKT_Z.Value.ToString("0.000", CultureInfo.InvariantCulture);
                }
            }
            else if (cover.NODE.V_OBJ_Shape_WKT_X.HasValue && counter == 1)
            {
                manholeCover.Lage = CreateLage(cover.NODE.V_OBJ_Shape_WKT_X, cover.NODE.V_OBJ_Shape_WKT_Y);

                if (cover.NODE.V_OBJ_Shape_WKT_Z.HasValue)
                {
                    manholeCover.Kote = cover.NODE.V_OBJ_Shape_WKT_Z.Value.ToString("0.000", CultureInfo.InvariantCulture);
                }
            }

            return manholeCover;
        }

        /// <summary>
        /// Formats each coordinate with three decimals in invariant culture, so 2600000.1234
        /// becomes "2600000.123". A null coordinate stays null.
        /// </summary>
        private Lage CreateLage(decimal? coordX, decimal? coordY)
        {
            var position = new Coord
            {
                X = coordX.HasValue ? coordX.Value.ToString("0.000", CultureInfo.InvariantCulture) : null,
                Y = coordY.HasValue ? coordY.Value.ToString("0.000", CultureInfo.InvariantCulture) : null
            };

            return new Lage
            {
                Coord = position
            };
        }

        private void MapSections()
        {
            foreach (SECTION mappedSection in _model.FilteredSections)
            {
                MapSection(mappedSection);
            }
        }

        /// <summary>
        /// Each section gets its own Kanal and Haltung. Section points are created only for ends
        /// whose node was mapped, and pipe profiles are shared between sections of the same shape.
        /// </summary>
        private void MapSection(SECTION section)
        {
            var sectionData = new SectionData(section.OBJ_PK);
            sectionData.Pipeline = CreatePipeline(section);

            // Set the section points at the connected nodes
            if (section.OBJ_FromNode_REF.HasValue)
            {
                // TryGetValue skips an end whose node is not among the filtered nodes, leaving
                // that section point null.
                if (NodeDataAssignments.TryGetValue(section.OBJ_FromNode_REF.Value, out var fromNodeData))
                {
                    sectionData.FromSectionPoint = CreateSectionPoint(section, fromNodeData, section.OBJ_FromConnectionPointID);
                }
            }

            if (section.OBJ_ToNode_REF.HasValue)
            {
                if (NodeDataAssignments.TryGetValue(section.OBJ_ToNode_REF.Value, out var toNodeData))
                {
                    sectionData.ToSectionPoint = CreateSectionPoint(section, toNodeData, section.OBJ_ToConnectionPointID);
                }
            }

            // Set the right profile objekt
            var profile = PipeProfileList.FirstOrDefault(t => t.Profiltyp == section.OBJ_Shape);
            // A reused profile is not stored in sectionData.PipeProfile, so AddSectionDataToModel
            // adds each shape's profile to the list only once.
            if (profile == null)
            {
                // Returns null for a null or empty shape. The section then has no RohrprofilRef
                // and nothing is added to the list.
                profile = CreatePipeProfile(section, sectionData.Pipeline);
                sectionData.PipeProfile = profile;
            }

            sectionData.Section = CreateSection(section, sectionData.Pipeline, profile, sectionData.FromSectionPoint, sectionData.ToSectionPoint);

            AddSectionDataToModel(sectionData);
        }

        private Rohrprofil CreatePipeProfile(SECTION section, Kanal pipeline)
        {
            if (string.IsNullOrEmpty(section.OBJ_Shape))
            {
                return null;
            }

            var profile = PipeProfileList.FirstOrDefault(t => t.Profiltyp == section.OBJ_Shape);
            if (profile == null)
            {
                profile = new Rohrprofil();
                profile.ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Rohrprofil>(null);
                profile.Profiltyp = section.OBJ_Shape;
            }

            return profile;
        }

        /// <summary>
        /// Builds a new Kanal for every section, even when several sections share the same
        /// OBJ_SewerID.
        /// </summary>
        private Kanal CreatePipeline(SECTION section)
        {
            var pipeLine = new Kanal
            {
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Kanal>(section.OBJ_SewerID),
                Bezeichnung = section.OBJ_SewerName,
                Baujahr = section.OBJ_ConstructionDate?.Year.ToString(),
                Bemerkung = section.OBJ_Memo,
                Standortname = section.OBJ_Street,
                Status = section.OBJ_State,
                FunktionHydraulisch = section.OBJ_System,
                NutzungsartIst = section.OBJ_Usage,
                Rohrlaenge = section.OBJ_PipeLength?.ToString(CultureInfo.InvariantCulture),
                FunktionHierarchisch = section.OBJ_SectionType,
            };
            // Falls back to the section key when the sewer name is null or empty.
            if (string.IsNullOrEmpty(pipeLine.Bezeichnung))
            {
                pipeLine.Bezeichnung = section.OBJ_Key;
            }
            return pipeLine;
        }

        private Haltung CreateSection(SECTION section, Kanal pipeline, Rohrprofil pipeProfile, Haltungspunkt fromSectionPoint, Haltungspunkt toSectionPoint)
        {
            var pipeSection = new Haltung();

            pipeSection.Bezeichnung = section.OBJ_Key;
            // The ObjId comes from OBJ_SectionID, while the Kanal ID comes from OBJ_SewerID.
            pipeSection.ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Haltung>(section.OBJ_SectionID);
            pipeSection.Bemerkung = section.OBJ_Memo;
            pipeSection.Innenschutz = section.OBJ_Protection; 
            pipeSection.AbwasserbauwerkRef = pipeline;

            // LaengeEffektiv stays unset when no length is recorded.
            if (section.OBJ_Length != null)
            {
                pipeSection.LaengeEffektiv = section.OBJ_Length?.ToString(CultureInfo.InvariantCulture);
            }

            pipeSection.LichteHoehe = section.OBJ_Size1?.ToString(CultureInfo.InvariantCulture);
            pipeSection.Material = section.OBJ_Material;

            pipeSection.VonHaltungspunktRef = fromSectionPoint;
            pipeSection.NachHaltungspunktRef = toSectionPoint;

            pipeSection.RohrprofilRef = pipeProfile;

            return pipeSection;
        }

        private Haltungspunkt CreateSectionPoint(SECTION section, NodeData nodeData, string connectionPointId)
        {
            // The Lage instance is shared with the sewerage node rather than copied, and Kote
            // takes its Sohlenkote. A node without X or Z therefore yields a point without
            // position or height.
            var sectionPoint = new Haltungspunkt
            {
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Haltungspunkt>(connectionPointId),
                AbwassernetzelementRef = nodeData.SewerageNode,
                Lage = nodeData.SewerageNode.Lage,
                Kote = nodeData.SewerageNode.Sohlenkote
            };
            return sectionPoint;
        }

        private void AddSectionDataToModel(SectionData sectionData)
        {
            PipelineList.Add(sectionData.Pipeline);
            SectionList.Add(sectionData.Section);

            // Ends without a mapped node are skipped, so no null enters the section point list.
            if (sectionData.FromSectionPoint != null)
            {
                SectionPointList.Add(sectionData.FromSectionPoint);
            }
            if (sectionData.ToSectionPoint != null)
            {
                SectionPointList.Add(sectionData.ToSectionPoint);
            }

            if (sectionData.PipeProfile != null)
            {
                PipeProfileList.Add(sectionData.PipeProfile);
            }
        }
    }
}
