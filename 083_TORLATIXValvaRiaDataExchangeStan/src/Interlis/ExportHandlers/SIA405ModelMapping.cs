/*
 * Builds an SIA405 Abwasser export object from the filtered nodes and sections of the ValvaRia
 * export model taken from the data exchange context. GenerateModel wires the mapper's own lists
 * into a fresh Abwasser, then runs the node pass before the section pass, because section points
 * are resolved through NodeDataAssignments, which only the node pass fills. Each node yields a
 * Normschacht, an Abwasserknoten and its covers. Each section yields a Kanal, a Haltung, up to two
 * Haltungspunkt and a Rohrprofil shared per profile type. All object ids come from one generator
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers
{
    /// <summary>
    /// SIA405 Model mapping (ValvaRia Data model => Interlis SIA405 Model)
    /// </summary>
    class SIA405ModelMapping
    {
        private DataExchangeContext _context;
        private ValvariaModelExport _model;
        private InterlisDataExchangeExportConfig _config;

        #region SIA405 Models

        private Abwasser ExportModel { get; set; }

        /// <summary>
        /// These lists are handed to ExportModel by reference, so every Add made while mapping
        /// lands directly in the exported object.
        /// </summary>
        private InterlisList<Kanal> PipelineList { get; set; } = new InterlisList<Kanal>();
        private InterlisList<Haltung> SectionList { get; set; } = new InterlisList<Haltung>();
        private InterlisList<Haltungspunkt> SectionPointList { get; set; } = new InterlisList<Haltungspunkt>();
        private InterlisList<Normschacht> ManholeList { get; set; } = new InterlisList<Normschacht>();
        private InterlisList<Abwasserknoten> SewerageNodeList { get; set; } = new InterlisList<Abwasserknoten>();
        private InterlisList<Deckel> ManholeCoverList { get; set; } = new InterlisList<Deckel>();
        private InterlisList<Rohrprofil> PipeProfileList { get; set; } = new InterlisList<Rohrprofil>();
        /// <summary>
        /// Keyed by each node's OBJ_PK; sections look up their from/to nodes here to link section
        /// points to the node's Abwasserknoten.
        /// </summary>
        private Dictionary<Guid, NodeData> NodeDataAssignments { get; set; } = new Dictionary<Guid, NodeData>();
        #endregion

        /// <summary>
        /// A single instance serves every object type created below, so all ids of one export run
        /// come from the same generator state.
        /// </summary>
        private InterlisObjectIdGenerators _objectIdGenerators = new InterlisObjectIdGenerators();

        #region Ctor

        /// <summary>
        /// Config and export model are read once here; GenerateModel works only on the model
        /// obtained at construction.
        /// </summary>
        public SIA405ModelMapping(DataExchangeContext context)
        {
            _context = context;
            _config = context.GetConfig<InterlisDataExchangeExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
        }

        #endregion

        #region Public Methods

        public Abwasser GenerateModel()
        {
            // Einleitstelle is not assigned and keeps its default empty list. The lists are not
            // cleared, so a second call on the same instance appends to the objects already
            // mapped.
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

            // Must precede MapSections: a section whose node is not yet in NodeDataAssignments
            // gets no section point.
            MapNodes();

            MapSections();

            return ExportModel;
        }

        #endregion

        #region Private Methods

        #region Nodes

        /// <summary>
        /// Generate Interlis models from filtered ValvaRia nodes
        /// </summary>
        private void MapNodes()
        {
            foreach (var node in _model.FilteredNodes)
            {
                MapManhole(node);
            }
        }

        /// <summary>
        /// Map Nodes to Manhole, SewerageNode and Manhole cover
        /// </summary>
        /// <param name="node"></param>
        private void MapManhole(NODE node)
        {
            var nodeData = new NodeData(node.OBJ_PK);

            nodeData.Manhole = CreateManhole(node);

            // Takes the manhole to copy its Bezeichnung and to reference it as the node's
            // structure.
            nodeData.SewerageNode = CreateSewerageNode(node, nodeData.Manhole);

            // Counts only parts whose NOP_Type is "COV", starting at 1 for the first cover;
            // CreateManholeCover uses it to pick which cover may inherit the node position.
            var coverCounter = 0;

            foreach (var cover in node.NODPART.Where(t => t.NOP_Type == "COV"))
            {
                var manholeCover = CreateManholeCover(nodeData.Manhole, cover, ++coverCounter);

                nodeData.Covers.Add(manholeCover);
            }

            AddNodeDataToModel(nodeData);
        }
        
        /// <summary>
        /// Adds the nodes data to the interlis SIA405 model
        /// </summary>
        private void AddNodeDataToModel(NodeData nodeData)
        {
            ManholeList.Add(nodeData.Manhole);
            SewerageNodeList.Add(nodeData.SewerageNode);
            ManholeCoverList.AddRange(nodeData.Covers);

            // Dictionary.Add throws ArgumentException on a key already present, so two filtered
            // nodes with the same OBJ_PK stop the export.
            NodeDataAssignments.Add(nodeData.OBJ_PK, nodeData);
        }

        /// <summary>
        /// Creates the manhole from the given ValvaRia node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private Normschacht CreateManhole(NODE node)
        {
            // ObjId is derived from the node's OBJ_NodeID, while sewerage nodes, covers and
            // profiles pass null to the generator. Sizes use the invariant culture so the decimal
            // separator is always a point, e.g. 1.2m gives "1.2"; Baujahr keeps only the year.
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
                NutzungsartIst = node.OBJ_Usage
            };

            return manhole;
        }

        /// <summary>
        /// Creates the sewerage node from the given valvaria node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private Abwasserknoten CreateSewerageNode(NODE node, Normschacht schacht)
        {
            var sewerageNode = new Abwasserknoten()
            {
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Abwasserknoten>(null),
                Bezeichnung = schacht.Bezeichnung,
                AbwasserbauwerkRef = schacht
            };

            // Only X is checked; a node with X but no Y gets a Coord whose Y text is null.
            if (node.V_OBJ_Shape_WKT_X.HasValue)
            {
                sewerageNode.Lage = CreateLage(node.V_OBJ_Shape_WKT_X, node.V_OBJ_Shape_WKT_Y);
            }

            if (node.V_OBJ_Shape_WKT_Z.HasValue)
            {
                // Three fixed decimals in invariant culture, e.g. 412.5 becomes "412.500".
                sewerageNode.Sohlenkote = node.V_OBJ_Shape_WKT_Z.Value.ToString("0.000", CultureInfo.InvariantCulture);
            }

            return sewerageNode;
        }

        /// <summary>
        /// Creates the manhole cover from the given valvaria node part
        /// </summary>
        /// <param name="manhole"></param>
        /// <param name="cover"></param>
        /// <param name="counter"></param>
        /// <returns></returns>
        private Deckel CreateManholeCover(Normschacht manhole, NODPART cover, int counter)
        {
            // The cover references the manhole object itself, not an id string.
            var manholeCover = new Deckel()
            {
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Deckel>(null),
                Bezeichnung = cover.NOP_Key,
                Deckelform = cover.NOP_Shape,
                Durchmesser = cover.NOP_Size1?.ToString(CultureInfo.InvariantCulture),
                Material = cover.NOP_Material,
                AbwasserbauwerkRef = manhole
            };

            // 1. try to get coordinates from cover
            if (cover.V_NOP_Shape_WKT_X != null)
            {
                manholeCover.Lage = CreateLage(cover.V_NOP_Shape_WKT_X, cover.V_NOP_Shape_WKT_Y);
                // Kote is taken from the cover only when the cover has its own X; a cover Z
                // without X is ignored.
                if (cover.V_NOP_Shape_WKT_Z != null)
                {
                    manholeCover.Kote = cover.V_NOP_Shape_WKT_Z.Value.ToString("0.000", CultureInfo.InvariantCulture);
                }
            }
            // 2. try to get coordinates from manhole
            else if (cover.NODE.V_OBJ_Shape_WKT_X != null && counter == 1)
            {
                // Only the first cover (counter 1) falls back to the node position. With two
                // covers lacking coordinates, the second gets neither Lage nor Kote.
                manholeCover.Lage = CreateLage(cover.NODE.V_OBJ_Shape_WKT_X, cover.NODE.V_OBJ_Shape_WKT_Y);
                if (cover.NODE.V_OBJ_Shape_WKT_Z != null)
                {
                    manholeCover.Kote = cover.NODE.V_OBJ_Shape_WKT_Z.Value.ToString("0.000", CultureInfo.InvariantCulture);
                }
            }


            return manholeCover;
        }

        /// <summary>
        /// Formats each coordinate with three decimals in invariant culture, e.g. 2600000.1 becomes
        /// "2600000.100"; a null value leaves that text null.
        /// </summary>
        private Lage CreateLage(decimal? coordX, decimal? coordY)
        {
            return new Lage
            {
                Coord = new Coord
                {
                    X = coordX?.ToString("0.000", CultureInfo.InvariantCulture),
                    Y = coordY?.ToString("0.000", CultureInfo.InvariantCulture),
                }
            };
        }

        #endregion

        #region Sections

        /// <summary>
        /// Generate Interlis models from filtered ValvaRia sections
        /// </summary>
        private void MapSections()
        {
            foreach (var section in _model.FilteredSections)
            {
                MapSection(section);
            }
        }

        /// <summary>
        /// Map Sections to pipeline, section section-point and pipe profile
        /// </summary>
        /// <param name="section"></param>
        private void MapSection(SECTION section)
        {
            var sectionData = new SectionData(section.OBJ_PK);

            sectionData.Pipeline = CreatePipeline(section);

            // Create section-points (with reference to result-nodes)
            if (section.OBJ_FromNode_REF != null)
            {
                // When the referenced node is not among the filtered nodes, no point is created
                // and the Haltung's VonHaltungspunktRef stays null.
                if (NodeDataAssignments.TryGetValue(section.OBJ_FromNode_REF.Value, out NodeData nodeData))
                {
                    sectionData.FromSectionPoint = CreateSectionPoint(section, nodeData, section.OBJ_FromConnectionPointID);
                }
            }

            if (section.OBJ_ToNode_REF != null)
            {
                if (NodeDataAssignments.TryGetValue(section.OBJ_ToNode_REF.Value, out NodeData nodeData))
                {
                    sectionData.ToSectionPoint = CreateSectionPoint(section, nodeData, section.OBJ_ToConnectionPointID);
                }
            }

            // Get existing or create new pipe profile
            var pipeProfile = PipeProfileList.FirstOrDefault(t => t.Profiltyp == section.OBJ_Shape);
            // Profiles are shared by Profiltyp. sectionData.PipeProfile is set only for a newly
            // created profile, so it is added to PipeProfileList once. For two sections shaped
            // "KREIS", the first creates and adds the profile; the second only references it.
            if (pipeProfile == null)
            {
                pipeProfile = CreatePipeProfile(section, sectionData.Pipeline);
                sectionData.PipeProfile = pipeProfile;
            }

            sectionData.Section = CreateSection(section, sectionData.Pipeline, pipeProfile, sectionData.FromSectionPoint, sectionData.ToSectionPoint);

            AddSectionDataToModel(sectionData);
        }

        /// <summary>
        /// An empty or null OBJ_Shape returns null, so such sections are exported with no
        /// RohrprofilRef. When the list already holds a matching profile, that profile is returned
        /// instead of a new one.
        /// </summary>
        private Rohrprofil CreatePipeProfile(SECTION section, Kanal pipeline)
        {
            if (string.IsNullOrEmpty(section.OBJ_Shape))
            {
                return null;
            }

            var pipeProfile = PipeProfileList.FirstOrDefault(t => t.Profiltyp == section.OBJ_Shape);

            if (pipeProfile == null)
            {
                pipeProfile = new Rohrprofil
                {
                    ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Rohrprofil>(null),
                    Profiltyp = section.OBJ_Shape,
                };
            }
            return pipeProfile;
        }

        /// <summary>
        /// Every section builds its own Kanal, even when several sections share an OBJ_SewerID.
        /// </summary>
        private Kanal CreatePipeline(SECTION section)
        {
            var pipeline = new Kanal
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
                FunktionHierarchisch = section.OBJ_SectionType
            };

            // Falls back to the section key when the sewer name is null or empty.
            if (string.IsNullOrEmpty(pipeline.Bezeichnung))
            {
                pipeline.Bezeichnung = section.OBJ_Key;
            }

            return pipeline;
        }

        /// <summary>
        /// LichteHoehe is filled from OBJ_Size1; the from/to points and the profile may each be
        /// null.
        /// </summary>
        private Haltung CreateSection(SECTION section, Kanal pipeline, Rohrprofil pipeProfile, Haltungspunkt fromSectionPoint, Haltungspunkt toSectionPoint)
        {
            var sewerageSection = new Haltung()
            {
                Bezeichnung = section.OBJ_Key,
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Haltung>(section.OBJ_SectionID),
                Bemerkung = section.OBJ_Memo,
                Innenschutz = section.OBJ_Protection,
                AbwasserbauwerkRef = pipeline,
                LaengeEffektiv = section.OBJ_Length?.ToString(CultureInfo.InvariantCulture),
                LichteHoehe = section.OBJ_Size1?.ToString(CultureInfo.InvariantCulture),
                Material = section.OBJ_Material,
                VonHaltungspunktRef = fromSectionPoint,
                NachHaltungspunktRef = toSectionPoint,
                RohrprofilRef = pipeProfile
            };

            return sewerageSection;
        }

        /// <summary>
        /// The point shares the sewerage node's Lage object and copies its Sohlenkote, so a point
        /// at a node without coordinates has neither position nor level.
        /// </summary>
        private Haltungspunkt CreateSectionPoint(SECTION section, NodeData nodeData, string connectionPointId)
        {
            var sectionPoint = new Haltungspunkt
            {
                ObjId = (string)_objectIdGenerators.GenerateIfNecessary<Haltungspunkt>(connectionPointId),
                AbwassernetzelementRef = nodeData.SewerageNode,
                Lage = nodeData.SewerageNode.Lage,
                Kote = nodeData.SewerageNode.Sohlenkote,
            };

            return sectionPoint;
        }

        /// <summary>
        /// Adds the section data to the interlis SIA405 model
        /// </summary>
        private void AddSectionDataToModel(SectionData sectionData)
        {
            PipelineList.Add(sectionData.Pipeline);
            SectionList.Add(sectionData.Section);

            // Missing endpoints are skipped, so a section adds zero, one or two points.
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

        #endregion

        #endregion
    }
}
