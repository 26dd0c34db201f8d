/*
 * Turns a parsed SufX standard model into records of the shared import model. One project and one
 * job are created, then each section and each node becomes an object with an inspection,
 * observations, parts, participants and media entries. Sections are mapped before nodes, so nodes
 * named as a section's start or end are created first and are found again by key when the node
 * records are mapped. Coded values are resolved through the system database's column and list
 * tables, falling back to the raw code. All private mapping methods rely on the fields that
 * HandleRequestInternal sets at the start of each call.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ImportHandler
{
    /// <summary>
    /// Holds per-call state in its fields. HandleRequestInternal overwrites them on every call
    /// before any mapping method reads them.
    /// </summary>
    internal class SufiXVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// database for system data information (list entries, default definitions, etc.)
        /// </summary>
        private SystemDatabase m_systemDatabase = null;

        /// <summary>
        /// Collects the media files to import; it is reused from the context or created there.
        /// </summary>
        private MediaImportModel _mediaModel;
        /// <summary>
        /// Import file name without its extension, e.g. "C:\in\data.xml" gives "C:\in\data"; the
        /// Scan, Video and Picture folders are combined onto it.
        /// </summary>
        private string _mediaPath;

        /// <summary>
        /// Set in HandleRequestInternal; its ImportFileName is the source of _mediaPath.
        /// </summary>
        private DataExchangeImportConfig m_config { get; set; }

        /// <summary>
        /// Kept so the section mapping can pass the context to AddMediaToImport.
        /// </summary>
        private DataExchangeContext m_context { get; set; }

        /// <summary>
        /// Target model that every created record is added to; set at the start of each request.
        /// </summary>
        private ValvariaModelImport m_model { get; set; }

        /// <summary>
        /// Resolves the system database once, so every lookup during mapping uses the same
        /// instance.
        /// </summary>
        public SufiXVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {
            if (importDatabaseProvider == null)
                throw new ArgumentNullException(nameof(importDatabaseProvider));

            m_systemDatabase = importDatabaseProvider.GetSystemDatabase();
        }

        /// <summary>
        /// core mapping method
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard is checked against the single allowed name before any model is read
            // from the context.
            EnsureStandardIsValid(context, new[] { "RIBX" });
            var standardModel = context.GetStandardModel<SufXStandardModel>();
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();

            // The media model is stored back into the context when it is missing, so later
            // handlers see the same instance and the files added here.
            _mediaModel = context.GetMediaModel<MediaImportModel>();
            if (_mediaModel == null)
            {
                _mediaModel = new MediaImportModel();
                context.SetMediaModel(_mediaModel);
            }

            // Everything from the last '.' on is cut, so a name like "data.v2.xml" gives
            // "data.v2".
            _mediaPath = m_config.ImportFileName.Substring(0, m_config.ImportFileName.LastIndexOf('.'));

            m_context = context;

            // The project must be in the model before any section or node is created, because
            // GetOrCreateSection and GetOrCreateNode take the PK of the first project.
            var project = CreateProject(context);
            project.PRJ_Language = standardModel.Header.LanguageCode;
            m_model.Projects.Add(project);

            // Every inspection created in this import is linked to this single job's PK.
            var job = CreateProjectJob(context, 0);
            m_model.Jobs.Add(job);

            // Sections go first: their start and end nodes are created here, and MapNodes then
            // finds those nodes by name and fills in their details.
            MapSections(standardModel, job.JOB_PK, project);
            MapNodes(standardModel, job.JOB_PK, project);

            // Writes the standard model back into the context after mapping.
            m_context.SetStandardModel(standardModel);
        }

        /// <summary>
        /// Each node entry gets a new inspection, even when the node object already exists from a
        /// section or an earlier entry with the same name. Participants, shape, object fields,
        /// parts, observations and media are then filled for it.
        /// </summary>
        private void MapNodes(SufXStandardModel standardModel, Guid jobPk, PROJECT project)
        {
            foreach (var node in standardModel.Nodes)
            {
                var mappedNode = GetOrCreateNode(node.NodeName);
                var inspection = CreateNodeInspection(mappedNode);
                inspection.INS_Job_FK = jobPk;
                inspection.INS_Catalog_REF = m_model.DefaultNodCatalogId;
                inspection.INS_Template_REF = m_model.DefaultNodTemplateId;

                MapParticipant(node.ClientName, "CLI", inspection.INS_Job_FK);
                MapParticipant(node.ContractorName, "CON", inspection.INS_Job_FK);

                // The shape is replaced only when the node has its own coordinate or cover level.
                // Otherwise a shape set from a section's start or end coordinates stays.
                if (node.NodeCoordinateXy != null || node.AbsoluteLevelManholeCover != null)
                {
                    mappedNode.OBJ_Shape_WKT = MapShape(node.NodeCoordinateXy, node.AbsoluteLevelManholeCover);
                }

                // OBJECT
                mappedNode.OBJ_Street = node.StreetName;
                // With Node.TABLE_NAME, GetWithDescription looks up the DescriptionCde text.
                mappedNode.OBJ_Situation = GetWithDescription(node.Situation, "OBJ_Situation", inspection.INS_Template_REF, Node.TABLE_NAME);
                mappedNode.OBJ_City = node.City;
                mappedNode.OBJ_District = node.Location;
                mappedNode.OBJ_AssetNumber = node.Zone;
                mappedNode.OBJ_Ownership = node.LocationDetails;
                mappedNode.OBJ_NodeType = GetWithDescription(node.NodeType, "OBJ_NodeType", inspection.INS_Template_REF, Node.TABLE_NAME);

                // INSPECTION
                inspection.INS_RadialRef = GetWithDescription(node.VerticalRef, "INS_RadialRef", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_AxialRef = GetWithDescription(node.AxialRef, "INS_AxialRef", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_Method = GetWithDescription(node.InspectionMethod, "INS_Method", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_StartDate = node.InspectionDate;
                inspection.INS_StartTime = node.InspectionStartTimeData;

                MapParticipant(node.ContractorName, "CON", inspection.INS_Job_FK);

                // Only non-empty references overwrite the project. With several nodes, the last
                // non-empty value wins, and it also overrides the office id that MapSections set
                // for every section.
                if (!string.IsNullOrEmpty(node.ProjectRef2))
                    project.PRJ_OfficeId = node.ProjectRef2;
                if (!string.IsNullOrEmpty(node.ProjectRef1))
                    project.PRJ_ID = node.ProjectRef1;

                inspection.INS_VideoType = GetWithDescription(node.VideoType, "INS_VideoType", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_PhotoMedia = GetWithDescription(node.MediaLocation, "INS_PhotoMedia", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_VideoFormat = node.VideoFormat;
                inspection.INS_PhotoRef = node.MediaNumber;
                inspection.INS_VideoRef = node.VideoNumber;

                inspection.INS_Purpose = GetWithDescription(node.ReasonOfInspection, "INS_Purpose", inspection.INS_Template_REF, Node.TABLE_NAME);
                MapNodeParts(mappedNode, node, inspection);

                mappedNode.OBJ_Usage = GetWithDescription(node.Use, "OBJ_Usage", inspection.INS_Template_REF, Node.TABLE_NAME);
                mappedNode.OBJ_Importance = node.Strategic;
                // Only the exact value "A" counts as cleaned; null, empty or any other value gives
                // 0.
                inspection.INS_Cleaned = node.Cleaned == "A" ? 1 : 0;

                // ConstructionDate is read as a bare year: "1985" becomes 1 January 1985.
                // Non-numeric or empty text leaves the date unset.
                if (int.TryParse(node.ConstructionDate, out var constructionDate))
                {
                    mappedNode.OBJ_ConstructionDate = new DateTime(constructionDate, 1, 1);
                }

                mappedNode.OBJ_ConstructionYearText = node.ConstructionYear;

                inspection.INS_Weather = node.Weather;
                inspection.INS_Temperature = node.Temperature;
                inspection.INS_Drainage = GetWithDescription(node.WaterDrainage, "INS_Drainage", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_Atmosphere = GetWithDescription(node.Atmosphere, "INS_Atmosphere", inspection.INS_Template_REF, Node.TABLE_NAME);
                inspection.INS_Memo = node.Comment;
                mappedNode.OBJ_Memo = node.Comment;
                inspection.INS_MapNumber = node.DrawingNumber;

                mappedNode.OBJ_Surface = node.NodeSurface;

                inspection.INS_Catalog_REF = m_model.DefaultNodCatalogId;
                inspection.INS_Standard = node.Norm;

                MapNodeObservations(node, inspection);

                // Video or scan media is attached to the first observation recorded for this
                // inspection. A node without observations gets no such media entry.
                var nodobs = m_model.NodeObservations.Where(nodobs => nodobs.OBS_Inspection_FK == inspection.INS_PK).FirstOrDefault();
                if (nodobs != null && !string.IsNullOrEmpty(node.VideoOrScanFileName))
                {
                    // Scan files are typed "SCA" and go to the Scan folder; anything else is typed
                    // "CLI" and goes to the Video folder.
                    var isScanFile = IsScanFile(node.VideoOrScanFileName);
                    var nodeObservationMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodobs.OBS_PK, isScanFile ? "SCA" : "CLI", node.VideoOrScanFileName);
                    m_model.NodeObservationMedias.Add(nodeObservationMedia);

                    if (isScanFile)
                    {
                        // For scan files the name and directory are also stored apart, e.g.
                        // "d\x_HEADER.TXT" gives name "x_HEADER.TXT" and path "d".
                        nodeObservationMedia.OMM_FileName = System.IO.Path.GetFileName(node.VideoOrScanFileName);
                        nodeObservationMedia.OMM_FilePath = System.IO.Path.GetDirectoryName(node.VideoOrScanFileName);
                        AddMediaToImport(_mediaModel, System.IO.Path.Combine(_mediaPath, "Scan"), nodeObservationMedia);
                    }
                    else
                    {
                        AddMediaToImport(_mediaModel, System.IO.Path.Combine(_mediaPath, "Video"), nodeObservationMedia);
                    }
                }
            }
        }

        /// <summary>
        /// Always adds five parts to the model, typed TOP, SHA, CHA, COV and ACC, even when all
        /// source values are null. The part typed SHA takes width and height; the one typed CHA
        /// takes the chamber material.
        /// </summary>
        private void MapNodeParts(NODE node, NodeSufX nodeModel, NODINSP inspection)
        {
            var top = CreateNodpart(node.OBJ_PK, "TOP");
            // The "SHA" and "COV" lookups filter column data sources on SHAFT and COVER.
            // "PIPE_MATERIAL" and "ACC" are matched directly as substrings of the data source.
            top.NOP_Shape = GetWithDescription(nodeModel.ShaftShape, "NOP_Shape", inspection.INS_Template_REF, "SHA");
            top.NOP_Size2 = nodeModel.ShaftDia == null ? null : (decimal?)nodeModel.ShaftDia;
            var chamber = CreateNodpart(node.OBJ_PK, "SHA");
            chamber.NOP_Size1 = nodeModel.ShaftWidth == null ? null : (decimal?)nodeModel.ShaftWidth;
            chamber.NOP_Height = nodeModel.ShaftHeigth == null ? null : (decimal?)nodeModel.ShaftHeigth;
            var shaft = CreateNodpart(node.OBJ_PK, "CHA");
            shaft.NOP_Material = GetWithDescription(nodeModel.ChamberMaterial, "NOP_Material", inspection.INS_Template_REF, "PIPE_MATERIAL");
            var cover = CreateNodpart(node.OBJ_PK, "COV");
            cover.NOP_Shape = GetWithDescription(nodeModel.CoverShape, "NOP_Shape", inspection.INS_Template_REF, "COV");
            cover.NOP_Material = GetWithDescription(nodeModel.CoverMaterial, "NOP_Material", inspection.INS_Template_REF, "PIPE_MATERIAL");
            cover.NOP_Size2 = nodeModel.CoverWidth == null ? null : (decimal?)nodeModel.CoverWidth;
            var accesoires = CreateNodpart(node.OBJ_PK, "ACC");
            accesoires.NOP_PartType = GetWithDescription(nodeModel.AccessAid, "NOP_PartType", inspection.INS_Template_REF, "ACC");
            accesoires.NOP_Material = GetWithDescription(nodeModel.Access, "NOP_Material", inspection.INS_Template_REF, "PIPE_MATERIAL");
        }

        /// <summary>
        /// Creates one node observation per source observation, linked by the inspection PK.
        /// </summary>
        private void MapNodeObservations(NodeSufX nodeModel, NODINSP inspection)
        {
            foreach (var observation in nodeModel.Observations)
            {
                var obs = NODOBS.CreateNODOBS(Guid.NewGuid(), inspection.INS_PK);
                obs.OBS_Depth = observation.Position;
                obs.OBS_CD_Code1 = observation.ContinousDefectNumber;
                // The operation code is the concatenation of OpCode, Char1 and Char2, e.g. "X",
                // "Y", "Z" gives "XYZ". Null parts add nothing. Node observations also keep both
                // characters in their own fields.
                obs.OBS_OpCode = $"{observation.OpCode}{observation.Char1}{observation.Char2}";
                obs.OBS_Char1 = observation.Char1;
                obs.OBS_Char2 = observation.Char2;
                obs.OBS_O1_Value = observation.O1;
                obs.OBS_Q1_Value = observation.Quantification;
                obs.OBS_Q2_Value = observation.Quantification2;
                obs.OBS_ClockPos1 = observation.ClockPosition1;
                obs.OBS_ClockPos2 = observation.ClockPosition2;
                obs.OBS_TimeCtr = observation.VideoPosition;
                obs.OBS_Memo = observation.Comments;

                // A photo gets a "PI1" media entry, and its file is queued from the Picture
                // folder.
                if (!string.IsNullOrEmpty(observation.PhotoFileName))
                {
                    NODOBSMM objectObservationMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), obs.OBS_PK, "PI1", observation.PhotoFileName);
                    m_model.NodeObservationMedias.Add(objectObservationMedia);
                    AddMediaToImport(_mediaModel, System.IO.Path.Combine(_mediaPath, "Picture"), objectObservationMedia);
                }
                // The observation PK is fixed at creation, so the media entry above is already
                // linked before the observation is added.
                m_model.NodeObservations.Add(obs);
            }
        }

        /// <summary>
        /// Creates a part for the node PK with the given type code, adds it to the model and
        /// returns it for filling.
        /// </summary>
        private NODPART CreateNodpart(Guid nodePk, string type)
        {
            var result = NODPART.CreateNODPART(Guid.NewGuid(), nodePk, type);
            m_model.NodeParts.Add(result);
            return result;
        }

        /// <summary>
        /// Each section entry gets a new inspection, even when the section object already exists.
        /// Start and end node objects are created or found, and the section is linked to them.
        /// </summary>
        private void MapSections(SufXStandardModel standardModel, Guid jobPk, PROJECT project)
        {
            foreach (var section in standardModel.Sections)
            {
                var mappedSection = GetOrCreateSection(section.SectionName);
                var inspection = CreateInspection(mappedSection);

                // A null start node name still yields a new node with a null key. Later lookups by
                // name never match such a node.
                var startNode = GetOrCreateNode(section.StartNode);
                if (startNode != null)
                {
                    mappedSection.OBJ_FromNode_REF = startNode.OBJ_PK;
                    if (section.StartNodeCoordinateXy != null)
                    {
                        // The start node's shape combines the start coordinate with PipeStartZ.
                        // MapNodes may replace it later if the node entry has its own coordinate.
                        startNode.OBJ_Shape_WKT = MapShape(section.StartNodeCoordinateXy, section.PipeStartZ);
                    }
                }
                var endNode = GetOrCreateNode(section.EndNode);
                if (endNode != null)
                {
                    mappedSection.OBJ_ToNode_REF = endNode.OBJ_PK;
                    if (section.EndNodeCoordinateXy != null)
                    {
                        endNode.OBJ_Shape_WKT = MapShape(section.EndNodeCoordinateXy, section.PipeEndZ);
                    }
                }
                inspection.INS_Job_FK = jobPk;
                inspection.INS_Catalog_REF = m_model.DefaultSecCatalogId;
                inspection.INS_Template_REF = m_model.DefaultSecTemplateId;

                MapParticipant(section.ClientName, "CLI", inspection.INS_Job_FK);
                MapParticipant(section.ContractorName, "CON", inspection.INS_Job_FK);

                // OBJECT
                mappedSection.OBJ_FromNodeDepth = section.StartInvertAlt;
                mappedSection.OBJ_ToNodeDepth = section.EndInvertAlt;
                mappedSection.OBJ_FromNodeInvert = section.PipeStartZ;
                mappedSection.OBJ_ToNodeInvert = section.PipeEndZ;
                mappedSection.OBJ_Street = section.StartStreet;
                // "A" maps to 1, "B" to 2 and anything else to null.
                inspection.INS_InspectionDir = GetInspectionDir(section.InspectionDir);

                mappedSection.OBJ_City = section.City;
                mappedSection.OBJ_District = section.Location;
                mappedSection.OBJ_DrainageArea = section.Zone;
                mappedSection.OBJ_Ownership = section.LocationDetails;

                // INSPECTION
                inspection.INS_StartDate = section.InspectionDate;
                inspection.INS_StartTime = section.InspectionStartTimeData;
                // Set for every section, even when empty. The last section processed decides the
                // value unless a node later overrides it.
                project.PRJ_OfficeId = section.ProjectRef2;
                inspection.INS_PhotoRef = section.MediaRef;
                inspection.INS_VideoRef = section.TapeRef;

                mappedSection.OBJ_Length = section.SectionLength;
                mappedSection.OBJ_Size1 = section.SectionSize1 == null ? null : (decimal?)section.SectionSize1;
                mappedSection.OBJ_Size2 = section.SectionSize2 == null ? null : (decimal?)section.SectionSize2;
                mappedSection.OBJ_PipeLength = section.PipeLength;
                mappedSection.OBJ_SectionType = section.SectionType;
                mappedSection.OBJ_Importance = section.Type;
                inspection.INS_Cleaned = (section.Cleaned == "A") ? 1 : 0;

                if (int.TryParse(section.ConstructionDate, out var constructionDate))
                {
                    mappedSection.OBJ_ConstructionDate = new DateTime(constructionDate, 1, 1);
                }

                inspection.INS_Weather = section.Weather;
                inspection.INS_Temperature = section.Temperature;
                inspection.INS_MapNumber = section.DrawingNumber;

                // With Section.TABLE_NAME, GetWithDescription looks up the DescriptionAde text.
                mappedSection.OBJ_Surface = GetWithDescription(section.SectionSurface, "OBJ_Surface", inspection.INS_Template_REF, Section.TABLE_NAME);
                mappedSection.OBJ_PipeThickness = section.Thickness == null ? null : (decimal?)section.Thickness;
                mappedSection.OBJ_Situation = GetWithDescription(section.Situation, "OBJ_Situation", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_AxialRef = GetWithDescription(section.AxialRef, "INS_AxialRef", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_Method = GetWithDescription(section.InspectionMethod, "INS_Method", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_VideoType = GetWithDescription(section.VideoType, "INS_VideoType", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_VideoFormat = GetWithDescription(section.VideoFormat, "INS_VideoFormat", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_PhotoMedia = GetWithDescription(section.MediaLocation, "INS_PhotoMedia", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_Purpose = GetWithDescription(section.ReasonOfInspection, "INS_Purpose", inspection.INS_Template_REF, Section.TABLE_NAME);

                mappedSection.OBJ_Shape = GetWithDescription(section.SectionShape, "OBJ_Shape", inspection.INS_Template_REF, Section.TABLE_NAME);
                mappedSection.OBJ_Material = GetWithDescription(section.SectionMaterial, "OBJ_Material", inspection.INS_Template_REF, Section.TABLE_NAME);
                mappedSection.OBJ_Lining = GetWithDescription(section.Lining, "OBJ_Lining", inspection.INS_Template_REF, Section.TABLE_NAME);
                mappedSection.OBJ_LiningMaterial = GetWithDescription(section.LiningMaterial, "OBJ_LiningMaterial", inspection.INS_Template_REF, Section.TABLE_NAME);
                mappedSection.OBJ_Usage = GetWithDescription(section.SectionUse, "OBJ_Usage", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_Drainage = GetWithDescription(section.Waterdrainage, "INS_Drainage", inspection.INS_Template_REF, Section.TABLE_NAME);
                inspection.INS_Memo = section.Comment;
                mappedSection.OBJ_Memo = section.Comment;
                mappedSection.OBJ_JointingMethod = GetWithDescription(section.ConnectionType, "OBJ_JointingMethod", inspection.INS_Template_REF, Section.TABLE_NAME);

                inspection.INS_Standard = section.Norm;
                // The value "LAT" is dropped as a start manhole; any other value, including null,
                // is stored as it stands.
                inspection.INS_StartManhole = section.LateralInspectionStartPoint == "LAT" ? null : section.LateralInspectionStartPoint;
                // Any non-empty start point, "LAT" included, turns the object into a lateral. This
                // overwrites the "SEC" type set at creation.
                mappedSection.OBJ_Type = String.IsNullOrEmpty(section.LateralInspectionStartPoint) ? "SEC" : "LAT";
                // Observations whose op code is "BXA" are kept out of the section observations and
                // passed separately to MapInclination.
                MapSectionObservations(GetSectionObservation(section.Observations), inspection.INS_PK);
                MapInclination(GetInclination(section.Observations), mappedSection, inspection);

                // As for nodes, the video or scan file is attached only to the first observation
                // of this inspection.
                var secobs = m_model.SectionObservations.Where(secobs => secobs.OBS_Inspection_FK == inspection.INS_PK).FirstOrDefault();
                if (secobs != null && !string.IsNullOrEmpty(section.VideoOrScanFileName))
                {
                    var isScanFile = IsScanFile(section.VideoOrScanFileName);
                    var sectionObservationMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), secobs.OBS_PK, isScanFile ? "SCA" : "CLI", section.VideoOrScanFileName);
                    m_model.SectionMedias.Add(sectionObservationMedia);

                    if (isScanFile)
                    {
                        sectionObservationMedia.OMM_FileName = System.IO.Path.GetFileName(section.VideoOrScanFileName);
                        sectionObservationMedia.OMM_FilePath = System.IO.Path.GetDirectoryName(section.VideoOrScanFileName);
                        AddMediaToImport(m_context, System.IO.Path.Combine(_mediaPath, "Scan"), sectionObservationMedia);
                    }
                    else
                    {
                        AddMediaToImport(m_context, System.IO.Path.Combine(_mediaPath, "Video"), sectionObservationMedia);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for a ".IPF" extension, or for a ".TXT" extension when the full path
        /// contains "HEADER", since &amp;&amp; binds before ||. For example, "A.IPF" and
        /// "HEADER.TXT" give true, and "NOTES.TXT" gives false. GetExtension includes the dot.
        /// </summary>
        private bool IsScanFile(string fileName)
        {
            var fileExt = System.IO.Path.GetExtension(fileName);
            return fileExt.EqualsCaseLess(".IPF") || fileExt.EqualsCaseLess(".TXT") && fileName.ContainsCaseLess("HEADER");
        }
        /// <summary>
        /// Lazy filter, evaluated when MapSectionObservations enumerates it. It is the complement
        /// of GetInclination, so each observation lands in exactly one of the two.
        /// </summary>
        private IEnumerable<ObservationSufX> GetSectionObservation(IEnumerable<ObservationSufX> sufxObservations)
        {
            return sufxObservations.Where(t => t.OpCode != "BXA");
        }

        private IEnumerable<ObservationSufX> GetInclination(IEnumerable<ObservationSufX> sufxObservations)
        {
            return sufxObservations.Where(t => t.OpCode == "BXA");
        }
        /// <summary>
        /// Unlike node observations, the position goes to OBS_Distance, and Char1 and Char2 are
        /// only stored inside the op code.
        /// </summary>
        private void MapSectionObservations(IEnumerable<ObservationSufX> observations, Guid insPk)
        {
            foreach (var observation in observations)
            {
                var obs = SECOBS.CreateSECOBS(Guid.NewGuid(), insPk);
                obs.OBS_Distance = observation.Position;
                obs.OBS_CD_Code1 = observation.ContinousDefectNumber;
                obs.OBS_OpCode = $"{observation.OpCode}{observation.Char1}{observation.Char2}";
                obs.OBS_O1_Value = observation.O1;
                obs.OBS_Q1_Value = observation.Quantification;
                obs.OBS_Q2_Value = observation.Quantification2;
                obs.OBS_ClockPos1 = observation.ClockPosition1;
                obs.OBS_ClockPos2 = observation.ClockPosition2;
                // "A" gives true. Anything else gives null rather than false.
                obs.OBS_AtJoint = observation.Joint == "A" ? true : (bool?)null;
                // Keeps the last eight characters of the video position. A non-null value shorter
                // than eight characters is kept as it stands.
                obs.OBS_TimeCtr = observation.VideoPosition?.Length > 8 ? observation.VideoPosition.Substring(observation.VideoPosition.Length - 8, 8) : observation.VideoPosition;

                // Same photo handling as for nodes, but the media entry goes to SectionMedias, and
                // the context is passed instead of the media model.
                if (!string.IsNullOrEmpty(observation.PhotoFileName))
                {
                    SECOBSMM objectObservationMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), obs.OBS_PK, "PI1", observation.PhotoFileName);
                    m_model.SectionMedias.Add(objectObservationMedia);
                    AddMediaToImport(m_context, System.IO.Path.Combine(_mediaPath, "Picture"), objectObservationMedia);
                }
                obs.OBS_Memo = observation.Comments;
                m_model.SectionObservations.Add(obs);
            }
        }
        private void MapInclination(IEnumerable<ObservationSufX> observations, SECTION section, SECINSP inspection)
        {
        }

        /// <summary>
        /// Participants are unique per type and name across the whole import, and each is linked
        /// once per job. For example, the same contractor on ten nodes yields one participant and
        /// one JOBPX. An empty name or a null job adds nothing.
        /// </summary>
        private void MapParticipant(string key, string type, Guid? jobPk)
        {
            if (string.IsNullOrEmpty(key) || jobPk == null)
            {
                return;
            }
            var participant = m_model.Participants.FirstOrDefault(x => x.P_Type == type && x.P_Name1 == key);
            if (participant == null)
            {
                participant = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), type);
                participant.P_Name1 = key;
                m_model.Participants.Add(participant);
            }

            var jobPx = m_model.Jobpxs.FirstOrDefault(x => x.JPX_Participant_REF == participant.P_PK && x.JPX_Job_FK == jobPk);
            if (jobPx == null)
            {
                jobPx = new JOBPX()
                {
                    JPX_PK = Guid.NewGuid(),
                    JPX_Participant_REF = participant.P_PK,
                    JPX_Job_FK = jobPk.Value,
                    JPX_Type = type
                };

                m_model.Jobpxs.Add(jobPx);
            }
        }

        /// <summary>
        /// Returns null for a missing field. Otherwise it returns the list value found for the
        /// description text, or the raw Value when the lookup gives null or empty. Sections use
        /// DescriptionAde; every other type uses DescriptionCde.
        /// </summary>
        private string GetWithDescription(FieldDescriptionSufX fieldDescription, string fieldName, Guid? templateId, string type)
        {
            if (fieldDescription == null)
            {
                return null;
            }
            var text = type == Section.TABLE_NAME ? GetFieldDescription(fieldDescription.DescriptionAde, fieldName, templateId, type) : GetFieldDescription(fieldDescription.DescriptionCde, fieldName, templateId, type);
            if (string.IsNullOrEmpty(text))
            {
                return fieldDescription.Value;
            }

            return text;
        }

        /// <summary>
        /// Finds the column bound to fieldName in the template, then the list entry whose name is
        /// the column's data source and whose caption is the given text. The data source filter
        /// depends on type: NODE for nodes, no NODE for sections, SHAFT, COVER, or the type itself.
        /// It returns null on any empty input, a null template or a missing column.
        /// </summary>
        private string GetFieldDescription(string fieldCaption, string fieldName, Guid? templateId, string type)
        {
            if (string.IsNullOrEmpty(fieldCaption) || string.IsNullOrEmpty(fieldName) || (templateId == null) || string.IsNullOrEmpty(type))
            {
                return null;
            }

            var baseQuery = m_systemDatabase.Entity.SYSCOL.Where(x => x.COL_Bound_Column == fieldName && x.COL_Template_FK == templateId);
            SYSCOL fieldDefinition;
            if (type == Node.TABLE_NAME)
            {
                fieldDefinition = baseQuery.Where(x => x.COL_DataSource.Contains("NODE")).FirstOrDefault();
            }
            else if (type == Section.TABLE_NAME)
            {
                fieldDefinition = baseQuery.Where(x => !x.COL_DataSource.Contains("NODE")).FirstOrDefault();
            }
            else if (type == "SHA")
            {
                fieldDefinition = baseQuery.Where(x => x.COL_DataSource.Contains("SHAFT")).FirstOrDefault();
            }
            else if (type == "COV")
            {
                fieldDefinition = baseQuery.Where(x => x.COL_DataSource.Contains("COVER")).FirstOrDefault();
            }
            else
            {
                fieldDefinition = baseQuery.Where(x => x.COL_DataSource.Contains(type)).FirstOrDefault();
            }

            if (fieldDefinition == null)
            {
                return null;
            }

            if (fieldDefinition.COL_DataSourceType != null)
            {
                // When the column's data source type has the HasInternals flag, the list's
                // internal value is returned. In every other case, including a null type, the list
                // item is returned.
                if (((ListClassTypeFlag)fieldDefinition.COL_DataSourceType).HasFlag(ListClassTypeFlag.HasInternals))
                {
                    return m_systemDatabase.Entity.SYSLIST.Where(x => x.LIST_Name == fieldDefinition.COL_DataSource && x.LIST_Caption == fieldCaption).Select(x => x.LIST_Internal).FirstOrDefault();
                }
            }
            return m_systemDatabase.Entity.SYSLIST.Where(x => x.LIST_Name == fieldDefinition.COL_DataSource && x.LIST_Caption == fieldCaption).Select(x => x.LIST_Item).FirstOrDefault();
        }

        private int? GetInspectionDir(string insInspectionDir)
        {
            // Maps the direction letter to the numeric inspection direction; unknown or null
            // values stay unset.
            return insInspectionDir switch
            {
                "A" => 1,
                "B" => 2,
                _ => (int?)null,
            };
        }

        /// <summary>
        /// Erstellt die Haltung, falls noch nicht existent, oder gibt die bestehende
        /// </summary>
        /// <param name="key">object_key</param>
        private SECTION GetOrCreateSection(string key)
        {
            // A null key skips the lookup, so each call with null creates a new section. Keys are
            // compared with string.Equals, which is ordinal and case-sensitive.
            if (key != null)
            {
                var section = m_model.Sections.FirstOrDefault(f => key.Equals(f.OBJ_Key));
                if (section != null) return section;
            }
            // Throws if no project was added before, which HandleRequestInternal ensures.
            var project = m_model.Projects.First();
            var result = SECTION.CreateSECTION(Guid.NewGuid(), project.PRJ_PK, "SEC");
            result.OBJ_Key = key;
            m_model.Sections.Add(result);

            return result;
        }

        private SECINSP CreateInspection(SECTION section)
        {
            // Every section inspection is created with type "TVI" and added to the model at once.
            var result = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
            m_model.SectionInspections.Add(result);
            return result;
        }

        /// <summary>
        /// Builds a WKT point from a position of the form "x y" and an optional height. It returns
        /// null when both are missing.
        /// </summary>
        private string MapShape(PointSufX point, decimal? z)
        {
            if (string.IsNullOrEmpty(point?.PointPos?.Position) && z == null)
            {
                return null;
            }
            // When there is no position but a height is given, x and y stay 0, e.g. (0, 0, z).
            var y = 0.0m;
            var x = 0.0m;
            if (point != null)
            {
                if (!string.IsNullOrEmpty(point.PointPos?.Position))
                {
                    // Split on single spaces, the first token is x and the second is y, parsed
                    // with the invariant culture. A token that does not parse leaves 0, e.g.
                    // "2500.5 1200.25" gives x 2500.5 and y 1200.25.
                    var coordinates = point.PointPos.Position.Split(' ');
                    decimal.TryParse(coordinates[0], NumberStyles.Any, CultureInfo.InvariantCulture, out x);
                    decimal.TryParse(coordinates[1], NumberStyles.Any, CultureInfo.InvariantCulture, out y);
                }
            }
            return ShapeWKTHelper.ToWKTPoint(x, y, z);
        }

        private NODE GetOrCreateNode(string key)
        {
            // Same rules as GetOrCreateSection: a null key always creates a new node, and other
            // keys match with ordinal string.Equals.
            if (key != null)
            {
                var section = m_model.Nodes.FirstOrDefault(f => key.Equals(f.OBJ_Key));
                if (section != null) return section;
            }
            // Nodes also take the first project's PK, so the project must be in the model first.
            var project = m_model.Projects.First();
            var result = NODE.CreateNODE(Guid.NewGuid(), project.PRJ_PK, "NOD");
            result.OBJ_Key = key;
            m_model.Nodes.Add(result);

            return result;
        }

        private NODINSP CreateNodeInspection(NODE node)
        {
            // Every node inspection is created with type "TVI" and added to the model at once.
            var result = NODINSP.CreateNODINSP(Guid.NewGuid(), node.OBJ_PK, "TVI");
            m_model.NodeInspections.Add(result);
            return result;
        }
    }
}
