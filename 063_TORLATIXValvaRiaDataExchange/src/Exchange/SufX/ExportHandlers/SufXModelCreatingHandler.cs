/*
 * Builds the SufX export model from the Valvaria data held in the exchange context, as one step of
 * a handler chain. HandleRequestInternal stores the context and its export model in two fields
 * that every helper reads, then CreateModel walks the filtered sections and nodes and turns each
 * qualifying inspection into a SectionSufX or NodeSufX. Each of those gathers object and
 * inspection fields, coded values paired with captions looked up through SysCol and SysList, and
 * the inspection's observations in sort order. Rows derived from measurement points are appended
 * after the observations. The finished model is handed back to the context with SetStandardModel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Standards;
using BASE_NODE = TORLATIX.ValvaRia.Business.BaseObjects<TORLATIX.ValvaRia.Business.Node, TORLATIX.ValvaRia.Data.EF.NODE>;
using BASE_SECTION = TORLATIX.ValvaRia.Business.BaseObjects<TORLATIX.ValvaRia.Business.Section, TORLATIX.ValvaRia.Data.EF.SECTION>;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ExportHandlers
{
    /// <summary>
    /// Keeps no state beyond the two fields set per request, so each new request overwrites them
    /// before any model is built.
    /// </summary>
    internal class SufXModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Assigned at the start of every request and used only to read the model and to store the
        /// result.
        /// </summary>
        private DataExchangeContext m_context;
        /// <summary>
        /// Read by every Fill and Get helper below, so those helpers must only run after
        /// HandleRequestInternal has assigned it.
        /// </summary>
        private ValvariaModelExport   m_model;

        public SufXModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// The fields are assigned before CreateModel because the helpers read m_model instead of
        /// taking it as a parameter.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            // All data lists used below come from this one model object.
            m_model   = m_context.GetValvariaModel<ValvariaModelExport>();
            CreateModel();
        }

        private void CreateModel()
        {
            // Both lists are created up front, so the result has empty rather than null
            // collections when no inspection qualifies.
            var standardModel = new SufXStandardModel { Sections = new List<SectionSufX>(), Nodes = new List<NodeSufX>() };

            standardModel.Header = FillHeader();

            // Sections are added first and nodes after, so each list keeps the filtered order of
            // objects and, within an object, the order of its inspection collection.
            foreach (var section in m_model.FilteredSections)
            {
                // An inspection is exported only when it has no deletion mark and is completed or
                // abandoned; an object with several such inspections yields one SectionSufX per
                // inspection, so the same section can appear more than once.
                foreach (var inspection in section.SECINSP.Where(x => !x.INS_Deleted.HasValue && (x.V_INS_Completed || x.V_INS_Abandoned)))
                {
                    var sectionModel = FillSection(inspection, section);
                    standardModel.Sections.Add(sectionModel);
                }
            }

            foreach (var node in m_model.FilteredNodes)
            {
                // Same filter as for sections: no deletion mark and completed or abandoned, one
                // NodeSufX per matching inspection.
                foreach (var inspection in node.NODINSP.Where(x => !x.INS_Deleted.HasValue && (x.V_INS_Completed || x.V_INS_Abandoned)))
                {
                    var nodeSufX = FillNode(inspection, node);
                    standardModel.Nodes.Add(nodeSufX);
                }
            }

            // Stores the built model in the context so later steps of the exchange can read it.
            m_context.SetStandardModel(standardModel);
        }

        private HeaderSufX FillHeader()
        {
            // The version text is fixed; only the language varies with the data.
            return new HeaderSufX { LanguageCode = GetLanguageCode(), RibXVersion = "RIBX 1.5.1" };
        }

        /// <summary>
        /// Reads the language of the first project only, so with no projects the result is null;
        /// 'NLD' is rewritten as 'NL' and every other value, including null, passes through
        /// unchanged.
        /// </summary>
        private string GetLanguageCode()
        {
            var xmlLanguage = m_model.Projects.FirstOrDefault()?.PRJ_Language;

            if (xmlLanguage == "NLD")
            {
                return "NL";
            }

            return xmlLanguage;
        }

        /// <summary>
        /// Maps one section inspection to a SectionSufX: object fields come from the section,
        /// inspection fields from the inspection, coded fields go through GetWithDescription with
        /// the inspection's template, and the observation list is filled last with recorded
        /// observations followed by measurement rows.
        /// </summary>
        private SectionSufX FillSection(SECINSP inspection, SECTION section)
        {
            // Coordinates come from the WKT shape of the nodes the section refers to; a missing
            // reference gives null and so a null coordinate.
            var fromNode = GetPointFromNodeRef(section.OBJ_FromNode_REF);
            var toNode   = GetPointFromNodeRef(section.OBJ_ToNode_REF);

            var sectionModel = new SectionSufX { Observations = new List<ObservationSufX>() };

            // Only the exact type text 'LAT' counts as lateral; it switches on the lateral fields
            // below.
            var isLateral = section.OBJ_Type == "LAT";

            // For a lateral, the section named by OBJ_Section_REF supplies the distance, clock
            // position and key for AxialStartLateral, CircumferenceOfLateral and Node3; for other
            // types those fields stay null, and if no section matches they are null too.
            var latection          = m_model.Sections.FirstOrDefault(sec => sec.OBJ_PK.Equals(section.OBJ_Section_REF));
                      
            sectionModel.SectionName = section.OBJ_Key;
            // Node keys are looked up in the full node list rather than the filtered one, so a
            // section whose end node was filtered out still gets its key; an unknown reference
            // gives null.
            var startNode = m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_FromNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
            var endNode   = m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_ToNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
            sectionModel.StartNode = startNode;
            // StartNodeRef follows the inspection direction: direction 1 keeps the start node, and
            // any other value, including null, uses the end node; StartNode and EndNode themselves
            // are never swapped.
            sectionModel.StartNodeRef = inspection.INS_InspectionDir == 1 ? startNode : endNode;
            sectionModel.StartNodeCoordinateXy = GetPointCoordinateXy(fromNode);
            sectionModel.PipeStartZ = section.OBJ_FromNodeInvert;
            sectionModel.EndNode = endNode;
            sectionModel.EndNodeCoordinateXy = GetPointCoordinateXy(toNode);
            sectionModel.AxialStartLateral = isLateral ? latection?.OBJ_Distance : default(decimal?);
            sectionModel.CircumferenceOfLateral = isLateral ? latection?.OBJ_ClockPos : default(decimal?);
            sectionModel.PipeEndZ = section.OBJ_ToNodeInvert;
            sectionModel.StartStreet = section.OBJ_Street;
            // Direction becomes a letter: 1 gives 'A', 2 gives 'B', anything else including null
            // gives 'C'.
            sectionModel.InspectionDir = GetInspectionDir(inspection.INS_InspectionDir);
            sectionModel.Situation = GetWithDescription(section.OBJ_Situation, "OBJ_Situation", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.ClientName = GetParticipantName(inspection.INS_Job_FK, "CLI");
            sectionModel.City = section.OBJ_City;
            sectionModel.Location = section.OBJ_District;
            sectionModel.Zone = section.OBJ_DrainageArea;
            sectionModel.LocationDetails = section.OBJ_Ownership;
            sectionModel.Node3 = isLateral ? latection?.OBJ_Key : null;

            if (isLateral)
            {
                // A blank start manhole on a lateral inspection falls back to the text 'LAT'.
                sectionModel.LateralInspectionStartPoint = string.IsNullOrEmpty(inspection.INS_StartManhole) ? "LAT" : inspection.INS_StartManhole;
            }
            // Norm is the same fixed text for every section.
            sectionModel.Norm = "EN 13508-2+A1:2011";
            sectionModel.AxialRef = GetWithDescription(inspection.INS_AxialRef, "INS_AxialRef", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, inspection.INS_Memo);
            sectionModel.InspectionMethod = GetWithDescription(inspection.INS_Method, "INS_Method", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, null);
            sectionModel.InspectionDate = inspection.INS_StartDate;
            sectionModel.InspectionStartTimeData = inspection.INS_StartTime;
            sectionModel.ContractorName = GetParticipantName(inspection.INS_Job_FK, "CON");
            sectionModel.ProjectRef1 = m_model.Projects.FirstOrDefault()?.PRJ_ID;
            // ProjectRef2 is the key of the inspection's job; if no job matches it repeats
            // ProjectRef1, so both are null when there is neither a matching job nor a project.
            sectionModel.ProjectRef2 = m_model.Jobs.FirstOrDefault(job => job.JOB_PK.Equals(inspection.INS_Job_FK))?.JOB_Key ?? sectionModel.ProjectRef1;
            sectionModel.VideoType = GetWithDescription(inspection.INS_VideoType, "INS_VideoType", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, inspection.INS_Memo);
            sectionModel.MediaLocation = GetWithDescription(inspection.INS_PhotoMedia, "INS_PhotoMedia", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, inspection.INS_Memo);
            // The value 'A' is passed with no field name, so GetFieldDescription returns null and
            // VideoLocation carries only the value 'A' without a caption.
            sectionModel.VideoLocation = GetWithDescription("A", null, inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, null);
            sectionModel.MediaRef = inspection.INS_PhotoRef;
            sectionModel.TapeRef = inspection.INS_VideoRef;
            sectionModel.ReasonOfInspection = GetWithDescription(inspection.INS_Purpose, "INS_Purpose", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, inspection.INS_Memo);
            sectionModel.SectionLength = section.OBJ_Length;
            // Here the memo argument is the video format itself, so a format of 'Z' gets 'Z' as
            // its own description.
            sectionModel.VideoFormat = GetWithDescription(inspection.INS_VideoFormat, "INS_VideoFormat", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, inspection.INS_VideoFormat);
            sectionModel.SectionShape = GetWithDescription(section.OBJ_Shape, "OBJ_Shape", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.SectionSize1 = section.OBJ_Size1.ToInteger();
            sectionModel.SectionSize2 = section.OBJ_Size2.ToInteger();
            sectionModel.SectionMaterial = GetWithDescription(section.OBJ_Material, "OBJ_Material", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.Lining = GetWithDescription(section.OBJ_Lining, "OBJ_Lining", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.LiningMaterial = GetWithDescription(section.OBJ_LiningMaterial, "OBJ_LiningMaterial", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.PipeLength = section.OBJ_PipeLength;
            sectionModel.StartInvertAlt = section.OBJ_FromNodeDepth;
            sectionModel.EndInvertAlt = section.OBJ_ToNodeDepth;
            sectionModel.SectionType = section.OBJ_SectionType;
            sectionModel.SectionUse = GetWithDescription(section.OBJ_Usage, "OBJ_Usage", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.Type = section.OBJ_Importance;
            // Cleaned is 'A' only when the flag equals 1; 0 and null both give 'B'.
            sectionModel.Cleaned = inspection.INS_Cleaned == 1 ? "A" : "B";
            // Only the four-digit year of the construction date is exported; a null date gives
            // null.
            sectionModel.ConstructionDate = section.OBJ_ConstructionDate?.ToString("yyyy");
            sectionModel.Weather = inspection.INS_Weather;
            sectionModel.Temperature = inspection.INS_Temperature;
            sectionModel.Waterdrainage = GetWithDescription(inspection.INS_Drainage, "INS_Drainage", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, inspection.INS_Memo);
            // Joins the section memo and the inspection memo with a space; see GetComment for the
            // case where both are empty.
            sectionModel.Comment = GetComment(section.OBJ_Memo, inspection.INS_Memo);
            sectionModel.DrawingNumber = inspection.INS_MapNumber;
            sectionModel.SectionSurface = GetWithDescription(section.OBJ_Surface, "OBJ_Surface", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);
            sectionModel.Thickness = section.OBJ_PipeThickness.ToInteger();
            sectionModel.ConnectionType = GetWithDescription(section.OBJ_JointingMethod, "OBJ_JointingMethod", inspection.INS_Template_REF, BASE_SECTION.TABLE_NAME, section.OBJ_Memo);

            // obsPks holds the non-deleted observations of this inspection and inspectionMedias
            // their non-deleted media; the same list is reused below to find each observation's
            // photo, so media of deleted observations never appear.
            var obsPks            = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && !x.OBS_Deleted.HasValue).Select(x => x.OBS_PK).ToList();
            var inspectionMedias        = m_model.SectionObservationMedias.Where(x => obsPks.Contains(x.OMM_Observation_FK) && !x.OMM_Deleted.HasValue).ToList();
            // The cast lets the same selection method serve both the section and the node media
            // types.
            var videoOrScanMedia        = GetVideoOrScanMedia(inspectionMedias.Cast<IObservationMedia>().ToList());
            // Only media of type 'SCA' get their folder prepended through Path.Combine; other
            // types export the bare file name, and no qualifying media gives null.
            sectionModel.VideoOrScanFileName = videoOrScanMedia != null
                                                   ? (videoOrScanMedia.OMM_Type == "SCA"
                                                          ? Path.Combine(videoOrScanMedia.OMM_FilePath, videoOrScanMedia.OMM_FileName)
                                                          : videoOrScanMedia.OMM_FileName)
                                                   : null;
             
            // Observations are emitted in OBS_SortOrder; the filter repeats the one used for
            // obsPks, so the media list and the observation list describe the same rows.
            foreach (var observation in m_model.SectionObservations
                                               .Where(x => x.OBS_Inspection_FK == inspection.INS_PK && !x.OBS_Deleted.HasValue)
                                               .OrderBy(secobs => secobs.OBS_SortOrder))
            {
                var observationModel = FillObservation(inspection, section, observation, inspectionMedias);
                
                sectionModel.Observations.Add(observationModel);
            }

            // Measurement rows come after all observations; measurements are taken in
            // MES_SortOrder and each expands into one row per point.
            foreach (var measurement in m_model.MeasurementSections.Where(x => x.MES_Inspection_FK == inspection.INS_PK && !x.MES_Deleted.HasValue)
                                               .OrderBy(x => x.MES_SortOrder))
            {
                var measurements = FillInclination(measurement);

                sectionModel.Observations.AddRange(measurements);
            }

            return sectionModel;
        }

        /// <summary>
        /// Maps one node inspection to a NodeSufX in the same way as FillSection, with node parts
        /// supplying shaft, chamber, cover and access fields and the node's own shape supplying the
        /// coordinate and the cover level.
        /// </summary>
        private NodeSufX FillNode(NODINSP inspection, NODE node)
        {
            var nodeSufX = new NodeSufX { Observations = new List<ObservationSufX>() };

            // This point gives both the XY coordinate and, through its Z, the cover level; a shape
            // without a centroid leaves both null.
            var nodePoint = GetPoint3DFromNode(node);

            nodeSufX.NodeName = node.OBJ_Key;

            nodeSufX.NodeCoordinateXy = GetPointCoordinateXy(nodePoint);
            nodeSufX.AbsoluteLevelManholeCover = nodePoint.HasValue ? (decimal)nodePoint.Value.Z : default(decimal?);
            nodeSufX.StreetName = node.OBJ_Street;
            nodeSufX.Situation = GetWithDescription(node.OBJ_Situation, "OBJ_Situation", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, node.OBJ_Memo);
            nodeSufX.ClientName = GetParticipantName(inspection.INS_Job_FK, "CLI");
            nodeSufX.City = node.OBJ_City;
            nodeSufX.Location = node.OBJ_District;
            // Zone is taken from the asset number here, while sections take it from the drainage
            // area.
            nodeSufX.Zone = node.OBJ_AssetNumber;
            nodeSufX.LocationDetails = node.OBJ_Ownership;
            nodeSufX.NodeType = GetWithDescription(node.OBJ_NodeType, "OBJ_NodeType", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, node.OBJ_Memo);
            nodeSufX.Norm = "EN 13508-2+A1:2011";
            // VerticalRef comes from the inspection's radial reference, the same value that each
            // node observation receives as its InspectionDir.
            nodeSufX.VerticalRef = GetWithDescription(inspection.INS_RadialRef, "INS_RadialRef", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            nodeSufX.AxialRef = GetWithDescription(inspection.INS_AxialRef, "INS_AxialRef", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            nodeSufX.InspectionMethod = GetWithDescription(inspection.INS_Method, "INS_Method", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            nodeSufX.InspectionDate = inspection.INS_StartDate;
            nodeSufX.InspectionStartTimeData = inspection.INS_StartTime;
            nodeSufX.ContractorName = GetParticipantName(inspection.INS_Job_FK, "CON");
            nodeSufX.ProjectRef1 = m_model.Projects.FirstOrDefault()?.PRJ_ID;
            nodeSufX.ProjectRef2 = m_model.Jobs.FirstOrDefault(job => job.JOB_PK.Equals(inspection.INS_Job_FK))?.JOB_Key ?? nodeSufX.ProjectRef1;
            nodeSufX.VideoType = GetWithDescription(inspection.INS_VideoType, "INS_VideoType", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            nodeSufX.MediaLocation = GetWithDescription(inspection.INS_PhotoMedia, "INS_PhotoMedia", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            nodeSufX.VideoLocation = GetWithDescription("A", null, inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, null);
            nodeSufX.MediaNumber = inspection.INS_PhotoRef;
            nodeSufX.VideoNumber = inspection.INS_VideoRef;
            nodeSufX.ReasonOfInspection = GetWithDescription(inspection.INS_Purpose, "INS_Purpose", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            // VideoFormat is fixed to 'D' for nodes, whereas sections read it from the inspection.
            nodeSufX.VideoFormat = "D";

            // Only non-deleted parts of this node count; for each part type below, the first
            // matching part wins and the rest are ignored.
            var nodeParts = m_model.NodeParts.Where(x => x.NOP_Node_FK == node.OBJ_PK && !x.NOP_Deleted.HasValue).ToList();

            // Part types are used as the code names them: the 'TOP' part feeds ShaftShape and
            // ShaftDia, 'SHA' feeds ShaftWidth and ShaftHeigth, 'CHA' the chamber material, 'COV'
            // the cover fields and 'ACC' the access fields.
            var shaft        = nodeParts.FirstOrDefault(x => x.NOP_Type == "TOP");
            var chamber      = nodeParts.FirstOrDefault(x => x.NOP_Type == "SHA");
            var mainBody     = nodeParts.FirstOrDefault(x => x.NOP_Type == "CHA");
            var coverTop     = nodeParts.FirstOrDefault(x => x.NOP_Type == "COV");
            var extraMediaUp = nodeParts.FirstOrDefault(x => x.NOP_Type == "ACC");

            var shaftShape = shaft?.NOP_Shape;
            // Passing 'SHA' as type makes GetFieldDescription pick a SysCol whose data source
            // contains 'SHAFT'; a missing part gives a null shape and so a null field.
            nodeSufX.ShaftShape = GetWithDescription(shaftShape, "NOP_Shape", inspection.INS_Template_REF, "SHA", shaft?.NOP_Memo);
            nodeSufX.ShaftDia = shaft?.NOP_Size2.ToInteger();

            // Width and height are set only when that part exists and otherwise keep their
            // default.
            if (chamber != null)
            {
                nodeSufX.ShaftWidth = chamber.NOP_Size1.ToInteger();
                nodeSufX.ShaftHeigth = chamber.NOP_Height.ToInteger();
            }

            var chamberMaterial = mainBody?.NOP_Material;
            // 'PIPE_MATERIAL' is not one of the named types, so the lookup takes the first SysCol
            // whose data source contains that text.
            nodeSufX.ChamberMaterial = GetWithDescription(chamberMaterial, "NOP_Material", inspection.INS_Template_REF, "PIPE_MATERIAL", mainBody?.NOP_Memo);

            if (coverTop != null)
            {
                var coverShape = coverTop.NOP_Shape;
                nodeSufX.CoverShape = GetWithDescription(coverShape, "NOP_Shape", inspection.INS_Template_REF, "COV", coverTop.NOP_Memo);
                var coverMaterial = coverTop.NOP_Material;
                nodeSufX.CoverMaterial = GetWithDescription(coverMaterial, "NOP_Material", inspection.INS_Template_REF, "PIPE_MATERIAL", coverTop.NOP_Memo);
                nodeSufX.CoverWidth = coverTop.NOP_Size2.ToInteger();
            }

            if (extraMediaUp != null)
            {
                var extraAccess    = extraMediaUp.NOP_PartType;
                // No memo is passed here, so a value of 'Z' gets its caption looked up like any
                // other value instead of taking the part memo.
                nodeSufX.AccessAid = GetWithDescription(extraAccess, "NOP_PartType", inspection.INS_Template_REF, "ACC");

                var accessMaterial = extraMediaUp.NOP_Material;
                nodeSufX.Access = GetWithDescription(accessMaterial, "NOP_Material", inspection.INS_Template_REF, "PIPE_MATERIAL", extraMediaUp.NOP_Memo);
            }

            nodeSufX.Use = GetWithDescription(node.OBJ_Usage, "OBJ_Usage", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, node.OBJ_Memo);
            nodeSufX.Strategic = node.OBJ_Importance;
            nodeSufX.Cleaned = inspection.INS_Cleaned == 1 ? "A" : "B";
            nodeSufX.ConstructionDate = node.OBJ_ConstructionDate?.ToString("yyyy");
            nodeSufX.Weather = inspection.INS_Weather;
            nodeSufX.Temperature = inspection.INS_Temperature;
            nodeSufX.WaterDrainage = GetWithDescription(inspection.INS_Drainage, "INS_Drainage", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME, inspection.INS_Memo);
            // Also called without a memo, so 'Z' is looked up rather than replaced by the
            // inspection memo.
            nodeSufX.Atmosphere = GetWithDescription(inspection.INS_Atmosphere, "INS_Atmosphere", inspection.INS_Template_REF, BASE_NODE.TABLE_NAME);
            nodeSufX.Comment = GetComment(node.OBJ_Memo, inspection.INS_Memo);
            nodeSufX.DrawingNumber = inspection.INS_MapNumber;
            nodeSufX.NodeSurface = node.OBJ_Surface;

            // Same media preparation as for sections, over the node observation and node media
            // lists.
            var obsPks            = m_model.NodeObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && !x.OBS_Deleted.HasValue).Select(x => x.OBS_PK).ToList();
            var inspectionMedias        = m_model.NodeObservationMedias.Where(x => obsPks.Contains(x.OMM_Observation_FK) && !x.OMM_Deleted.HasValue).ToList();
            var videoOrScanMedia        = GetVideoOrScanMedia(inspectionMedias.Cast<IObservationMedia>().ToList());
            nodeSufX.VideoOrScanFileName = videoOrScanMedia != null
                                               ? (videoOrScanMedia.OMM_Type == "SCA"
                                                      ? Path.Combine(videoOrScanMedia.OMM_FilePath, videoOrScanMedia.OMM_FileName)
                                                      : videoOrScanMedia.OMM_FileName)
                                               : null;
            // ConstructionYear carries the node's free-text year next to the year taken from the
            // date above.
            nodeSufX.ConstructionYear = node.OBJ_ConstructionYearText;

            foreach (var observation in m_model.NodeObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK && !x.OBS_Deleted.HasValue)
                                               .OrderBy(nodobs => nodobs.OBS_SortOrder))
            {
                var observationModel = FillObservation(inspection, node, observation, inspectionMedias);

                nodeSufX.Observations.Add(observationModel);
            }

            foreach (var measurement in m_model.MeasurementNodes.Where(x => x.MES_Inspection_FK == inspection.INS_PK && !x.MES_Deleted.HasValue)
                                               .OrderBy(x => x.MES_SortOrder))
            {
                var measurements = FillInclination(measurement);

                nodeSufX.Observations.AddRange(measurements);
            }

            return nodeSufX;
        }

        /// <summary>
        /// Returns the given section's own distance when its type equals 'LAT' and null for any
        /// other type.
        /// </summary>
        private decimal? GetAxialStartLateral(SECTION section)
        {
            if (section.OBJ_Type.Equals("LAT"))
            {
                return section.OBJ_Distance;
            }

            return null;
        }

        /// <summary>
        /// Joins two texts with a space and trims, so null or blank parts drop out: ('a', null)
        /// gives 'a ' then 'a', and (null, null) gives ' ' then '' and so null; spaces inside each
        /// part are kept.
        /// </summary>
        private string GetComment(string comment1, string comment2)
        {
            var concatComments = $"{comment1} {comment2}".Trim();

            if (string.IsNullOrEmpty(concatComments))
            {
                return null;
            }

            return concatComments;
        }

        /// <summary>
        /// Prefers the first 'CLI' media anywhere in the list; only when there is none does it take
        /// the first 'ESC', 'LSC' or 'SCA' media in list order, with no priority among those three.
        /// </summary>
        private IObservationMedia GetVideoOrScanMedia(List<IObservationMedia> inspectionMedias)
        {
            var video = inspectionMedias.FirstOrDefault(x => x.OMM_Type == "CLI");

            if (video != null)
            {
                return video;
            }

            return inspectionMedias.FirstOrDefault(x => x.OMM_Type == "ESC" ||
                                                        x.OMM_Type == "LSC" || x.OMM_Type == "SCA");
        }

        /// <summary>
        /// Finds the 'CLI' media that covers this observation by walking back from it through
        /// non-deleted observations with an equal or lower sort order, nearest first, and returning
        /// the first non-deleted 'CLI' media found. It navigates the inspection's own SECOBS
        /// collection rather than the lists in m_model.
        /// </summary>
        private SECOBSMM GetObservationCurrentVideo(SECOBS observation)
        {
            var inspection = observation.SECINSP;

            // Observations sharing this sort order are included; because LINQ ordering is stable,
            // ties keep their collection order.
            var observations = inspection.SECOBS.Where(t => t.OBS_SortOrder <= observation.OBS_SortOrder && !t.OBS_Deleted.HasValue).OrderByDescending(t => t.OBS_SortOrder).ToList();
            foreach (var obs in observations)
            {
                var notDeletedMedia = obs.SECOBSMM.FirstOrDefault(t => t.OMM_Type == "CLI" && !t.OMM_Deleted.HasValue);
                if (notDeletedMedia != null)
                {
                    return notDeletedMedia;
                }
            }

            // If nothing at or before this observation has a clip, the first non-deleted 'CLI'
            // media across all of the inspection's observations, in collection order, is used, and
            // it can belong to a later observation.
            var notDeletedMediaAfter = inspection.SECOBS
                                                 .SelectMany(t => t.SECOBSMM)
                                                 .FirstOrDefault(t => t.OMM_Type == "CLI" && !t.OMM_Deleted.HasValue);

            return notDeletedMediaAfter;
        }

        /// <summary>
        /// Node counterpart of the section lookup above, with the same backward search and the same
        /// fallback.
        /// </summary>
        private NODOBSMM GetObservationCurrentVideo(NODOBS observation)
        {
            var inspection = observation.NODINSP;

            var observations = inspection.NODOBS.Where(t => t.OBS_SortOrder <= observation.OBS_SortOrder && !t.OBS_Deleted.HasValue).OrderByDescending(t => t.OBS_SortOrder).ToList();
            foreach (var obs in observations)
            {
                var notDeletedMedia = obs.NODOBSMM.FirstOrDefault(t => t.OMM_Type == "CLI" && !t.OMM_Deleted.HasValue);
                if (notDeletedMedia != null)
                {
                    return notDeletedMedia;
                }
            }

            var notDeletedMediaAfter = inspection.NODOBS
                                                 .SelectMany(t => t.NODOBSMM)
                                                 .FirstOrDefault(t => t.OMM_Type == "CLI" && !t.OMM_Deleted.HasValue);

            return notDeletedMediaAfter;
        }

        /// <summary>
        /// Builds one section observation row: the video position pairs the current clip name with
        /// the time counter, the photo is the observation's own PI1 or PI2 media, and position,
        /// direction, code parts and quantification come from the helpers below.
        /// </summary>
        private ObservationSufX FillObservation(SECINSP inspection, SECTION section, SECOBS observation, List<SECOBSMM> inspectionMedias)
        {
            var observationVideo = GetObservationCurrentVideo(observation);

            // 'PI1' sorts before 'PI2', so a PI1 photo wins when both exist; the list comes from
            // FillSection, so deleted media are already excluded.
            var photoMedia = inspectionMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK ).Where(x => x.OMM_Type == "PI1" || x.OMM_Type == "PI2")
                                             .OrderBy(x => x.OMM_Type).FirstOrDefault();

            // Set only when a clip file name and a time counter both exist; the counter goes
            // through SubstringSafe(0, 8), e.g. clip 'a.mpg' and counter '00:01:02.5' give
            // 'a.mpg|00:01:02'.
            var videoPosition = observationVideo?.OMM_FileName != null && !string.IsNullOrEmpty(observation.OBS_TimeCtr)
                                    ? $"{observationVideo.OMM_FileName}|{observation.OBS_TimeCtr.SubstringSafe(0, 8)}"
                                    : null;
            
            // Quantification goes through GetQuantification, which may replace the value with a
            // node key, while Quantification2 is only reformatted. Comments joins the memo with
            // the O1 value, which is also sent on its own as O1, and Joint is 'A' only when the
            // at-joint flag is true.
            var observationModel = new ObservationSufX
                                   {
                                       Position = GetSectionObservationPosition(section, observation),
                                       InspectionDir = GetObservationInspectionDir(inspection, observation),
                                       ContinousDefectNumber = observation.OBS_CD_Code1,
                                       OpCode = GetOpCode(observation.OBS_OpCode),
                                       Char1 = GetChar1FromOpCodeForSection(observation.OBS_OpCode),
                                       Char2 = GetChar2FromOpCodeForSection(observation.OBS_OpCode),
                                       Quantification = GetQuantification(inspection, section, observation),
                                       Quantification2 = FixDecimalPoint(observation.OBS_Q2_Value),
                                       ClockPosition1 = observation.OBS_ClockPos1,
                                       ClockPosition2 = observation.OBS_ClockPos2,
                                       Joint = observation.OBS_AtJoint.GetValueOrDefault() ? "A" : null,
                                       VideoPosition = videoPosition,
                                       PhotoFileName = photoMedia?.OMM_FileName,
                                       Comments = GetComment(observation.OBS_Memo, observation.OBS_O1_Value),
                                       O1 = observation.OBS_O1_Value
                                   };

            return observationModel;
        }

        /// <summary>
        /// Turns each non-deleted point of a section measurement into an observation row with code
        /// 'BXA' and Char1 'K'; the position is the point's X and the quantification is its Y minus
        /// the weighted mean, so the rows show deviations from the mean.
        /// </summary>
        private IEnumerable<ObservationSufX> FillInclination(SECMES measurement)
        {
            var observationModels = new List<ObservationSufX>();

            var average = GetAvarageToCalculateValue(measurement);

            // Rows follow MP_SortOrder, while the mean is computed over points ordered by X, and
            // these two orders can differ.
            foreach (var point in m_model.MeasurementSectionPoints.Where(x => x.MP_Measurement_FK == measurement.MES_PK && !x.MP_Deleted.HasValue)
                                         .OrderBy(x => x.MP_SortOrder))
            {
                // If the mean is null, every quantification is null. Example: a mean of 10/3 and a
                // Y of 6 give 2.6666…, written '2.667'.
                var quantification = point.MP_Y_Value - average;

                var observationModel = new ObservationSufX
                                       {
                                           Quantification = quantification.HasValue ? quantification.GetValueOrDefault().ToString("0.###", CultureInfo.InvariantCulture) : null,
                                           Char1 = "K",
                                           Position = point.MP_X_Value,
                                           OpCode = "BXA",
                                           Comments = measurement.MES_Memo
                                       };

                observationModels.Add(observationModel);
            }

            return observationModels;
        }

        /// <summary>
        /// Node counterpart: the code is 'DZA', Char1 comes from GetMeasurementType, and the
        /// quantification keeps at most two decimals instead of three.
        /// </summary>
        private IEnumerable<ObservationSufX> FillInclination(NODMES measurement)
        {
            var observationModels = new List<ObservationSufX>();
            var average           = GetAvarageToCalculateValue(measurement);

            foreach (var point in m_model.MeasurementNodePoints.Where(x => x.MP_Measurement_FK == measurement.MES_PK && !x.MP_Deleted.HasValue)
                                         .OrderBy(x => x.MP_SortOrder))
            {
                // The example above would be written '2.67' here.
                var quantification = point.MP_Y_Value - average;

                var observationModel = new ObservationSufX
                                       {
                                           Quantification = quantification.HasValue ? quantification.Value.ToString("0.##", CultureInfo.InvariantCulture) : null,
                                           Char1 = GetMeasurementType(measurement.MES_Type),
                                           Position = point.MP_X_Value,
                                           OpCode = "DZA",
                                           Comments = measurement.MES_Memo
                                       };

                observationModels.Add(observationModel);
            }

            return observationModels;
        }

        /// <summary>
        /// Node rows differ from section rows: the position is the observation depth as stored, the
        /// direction is the inspection's radial reference, code parts come from GetSingleChar, Q1
        /// is only reformatted with no node-key substitution, and there is no Joint value.
        /// </summary>
        private ObservationSufX FillObservation(NODINSP inspection, NODE node, NODOBS observation, List<NODOBSMM> inspectionMedias)
        {
            var observationVido = GetObservationCurrentVideo(observation);

            var photoMedia = inspectionMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK).Where(x => x.OMM_Type == "PI1" || x.OMM_Type == "PI2")
                                             .OrderBy(x => x.OMM_Type).FirstOrDefault();

            var videoPosition = observationVido?.OMM_FileName != null && !string.IsNullOrEmpty(observation.OBS_TimeCtr)
                                    ? $"{observationVido.OMM_FileName}|{observation.OBS_TimeCtr.SubstringSafe(0, 8)}"
                                    : null;

            var observationModel = new ObservationSufX
                                   {
                                       Position = observation.OBS_Depth,
                                       InspectionDir = inspection.INS_RadialRef,
                                       ContinousDefectNumber = observation.OBS_CD_Code1,
                                       OpCode = GetOpCode(observation.OBS_OpCode),
                                       Char1 = GetSingleChar(observation.OBS_OpCode, 3),
                                       Char2 = GetSingleChar(observation.OBS_OpCode, 4),
                                       O1 = observation.OBS_O1_Value,
                                       Quantification = FixDecimalPoint(observation.OBS_Q1_Value),
                                       Quantification2 = FixDecimalPoint(observation.OBS_Q2_Value),
                                       ClockPosition1 = observation.OBS_ClockPos1,
                                       ClockPosition2 = observation.OBS_ClockPos2,
                                       VideoPosition = videoPosition,
                                       PhotoFileName = photoMedia?.OMM_FileName,
                                       Comments = GetComment(observation.OBS_Memo, observation.OBS_O1_Value)
                                   };

            return observationModel;
        }

        /// <summary>
        /// Pairs a coded value with a caption. An empty value gives null for the whole field. When
        /// a memo is supplied and the value is 'Z', the memo becomes the description with no
        /// lookup; otherwise the caption from GetFieldDescription goes into DescriptionAde for the
        /// type 'SECTION' and into DescriptionCde for every other type.
        /// </summary>
        private FieldDescriptionSufX GetWithDescription(string fieldValue, string fieldName, Guid? templateId, string type, string memo = null)
        {
            if (string.IsNullOrEmpty(fieldValue))
            {
                return null;
            }

            var fieldDescriptionSufX = new FieldDescriptionSufX { Value = fieldValue };

            if (memo != null && fieldValue == "Z")
            {
                fieldDescriptionSufX.DescriptionCde = memo;
                return fieldDescriptionSufX;
            }

            // The 'NODE', 'SHA' and 'COV' labels share the default branch, so they behave exactly
            // like any unnamed type such as 'PIPE_MATERIAL' or 'ACC'.
            switch (type)
            {
                case "SECTION":
                    fieldDescriptionSufX.DescriptionAde = GetFieldDescription(fieldValue, fieldName, templateId, type);
                    break;
                case "NODE":
                case "SHA":
                case "COV":
                default:
                    fieldDescriptionSufX.DescriptionCde = GetFieldDescription(fieldValue, fieldName, templateId, type);
                    break;
            }

            return fieldDescriptionSufX;
        }

        /// <summary>
        /// Resolves a caption in two steps: pick the SysCol bound to fieldName in the inspection's
        /// template, then find the SysList row of that column's data source whose item or internal
        /// value equals fieldValue. Any missing input, no SysCol or no list row gives null.
        /// </summary>
        private string GetFieldDescription(string fieldValue, string fieldName, Guid? templateId, string type)
        {
            if (string.IsNullOrEmpty(fieldValue) || string.IsNullOrEmpty(fieldName) || !templateId.HasValue || string.IsNullOrEmpty(type))
            {
                return null;
            }

            var sysColQuery = m_model.SysCol.Where
            (
                x => x.COL_Bound_Column == fieldName &&
                     x.COL_Template_FK == templateId.Value
            );

            SYSCOL sysCol;

            // The type decides which SysCol is used when a bound column appears more than once:
            // the node table needs a data source containing 'NODE', the section table one that
            // does not, 'SHA' and 'COV' map to 'SHAFT' and 'COVER', and any other type is searched
            // as a substring of the data source. In each case the first match in SysCol order
            // wins.
            if (type == BASE_NODE.TABLE_NAME)
            {
                sysCol = sysColQuery.FirstOrDefault(x => x.COL_DataSource.Contains("NODE"));
            }
            else if (type == BASE_SECTION.TABLE_NAME)
            {
                sysCol = sysColQuery.FirstOrDefault(x => !x.COL_DataSource.Contains("NODE"));
            }
            else if (type == "SHA")
            {
                sysCol = sysColQuery.FirstOrDefault(x => x.COL_DataSource.Contains("SHAFT"));
            }
            else if (type == "COV")
            {
                sysCol = sysColQuery.FirstOrDefault(x => x.COL_DataSource.Contains("COVER"));
            }
            else
            {
                sysCol = sysColQuery.FirstOrDefault(x => x.COL_DataSource.Contains(type));
            }

            if (sysCol == null)
            {
                return null;
            }

            // When the data source type has the HasInternals flag, fieldValue is matched against
            // LIST_Internal; in every other case, including a null data source type, it is matched
            // against LIST_Item.
            if (sysCol.COL_DataSourceType.HasValue)
            {
                var classType = (ListClassTypeFlag)sysCol.COL_DataSourceType.Value;

                if (classType.HasFlag(ListClassTypeFlag.HasInternals))
                {
                    return m_model.SysList
                                  .Where(x => x.LIST_Name == sysCol.COL_DataSource && x.LIST_Internal == fieldValue)
                                  .Select(x => x.LIST_Caption).FirstOrDefault();
                }
            }

            return m_model.SysList
                          .Where(x => x.LIST_Name == sysCol.COL_DataSource && x.LIST_Item == fieldValue)
                          .Select(x => x.LIST_Caption).FirstOrDefault();
        }

        /// <summary>
        /// Finds the job's first participant link of the given type ('CLI' or 'CON' in this file)
        /// and returns that participant's P_Name1; if no link or participant matches, the result is
        /// null.
        /// </summary>
        private string GetParticipantName(Guid? jobFk, string type)
        {
            var jobPx = m_model.Jobpxs.FirstOrDefault
            (
                x => x.JPX_Job_FK == jobFk &&
                     x.JPX_Type == type
            );

            return m_model.Participants.FirstOrDefault(x => x.P_PK == jobPx?.JPX_Participant_REF)?.P_Name1;
        }

        /// <summary>
        /// A null reference gives null; SingleOrDefault throws if two nodes share the key, so node
        /// keys must be unique in m_model.Nodes.
        /// </summary>
        private Point3D? GetPointFromNodeRef(Guid? nodeRef)
        {
            if (!nodeRef.HasValue)
            {
                return null;
            }

            var node = m_model.Nodes.SingleOrDefault(x => x.OBJ_PK == nodeRef);

            return GetPoint3DFromNode(node);
        }

        /// <summary>
        /// The centroid of the parsed WKT shape gives X and Y, and Z is taken from the shape's
        /// first point, or 0 when there are no points. Point3D is a value type, so Z is set on a
        /// local copy, which is then returned.
        /// </summary>
        private static Point3D? GetPoint3DFromNode(NODE node)
        {
            var shape     = ShapeWKT.Parse(node.OBJ_Shape_WKT);
            var nodePoint = shape?.GetCentroid();

            if (nodePoint != null)
            {
                var nodePoint3D = nodePoint.Value;
                nodePoint3D.Z = shape?.Points?.FirstOrDefault().Z ?? 0;

                return nodePoint3D;
            }

            return null;
        }

        /// <summary>
        /// Converts X and Y to decimal and drops Z; a null point gives a null coordinate.
        /// </summary>
        private PointSufX GetPointCoordinateXy(Point3D? point)
        {
            if (point == null)
            {
                return null;
            }

            return new PointSufX((decimal)point.Value.X, (decimal)point.Value.Y);
        }

        /// <summary>
        /// For observation codes starting with 'BCD' or 'BCE', the quantification is a node key
        /// instead of a number. When the section flow direction equals the inspection direction, or
        /// flow is 1 and the direction is unknown, 'BCD' gives the from-node key and 'BCE' the
        /// to-node key; otherwise the two are swapped. Example: flow 1 and direction 2 with a 'BCD'
        /// code give the to-node key.
        /// </summary>
        private string GetQuantification(SECINSP inspection, SECTION section, SECOBS observation)
        {
            var flowDir       = section.OBJ_FlowDir;
            var inspectionDir = inspection.INS_InspectionDir;
            // A null code becomes empty, so both StartsWith checks fail and the method falls
            // through to Q1.
            var obsOpCode     = observation.OBS_OpCode ?? string.Empty;

            if (flowDir == inspectionDir || (flowDir == 1 && !inspectionDir.HasValue))
            {
                if (obsOpCode.StartsWith("BCD"))
                {
                    return m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_FromNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
                }

                if (obsOpCode.StartsWith("BCE"))
                {
                    return m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_ToNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
                }
            }
            else
            {
                if (obsOpCode.StartsWith("BCD"))
                {
                    return m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_ToNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
                }

                if (obsOpCode.StartsWith("BCE"))
                {
                    return m_model.Nodes.Where(x => x.OBJ_PK == section.OBJ_FromNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
                }
            }

            // Codes other than 'BCD' and 'BCE' return Q1 reformatted by FixDecimalPoint.
            return FixDecimalPoint(observation.OBS_Q1_Value);
        }

        /// <summary>
        /// Keeps the first three characters and strips trailing dashes, and an empty result becomes
        /// null. Example: 'AB-XY' gives 'AB-' and then 'AB'; '---' gives '' and so null.
        /// </summary>
        private string GetOpCode(string opCode)
        {
            opCode = opCode.SubstringSafe(0, 3);
            opCode = opCode?.TrimEnd('-');

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        /// <summary>
        /// For codes starting with 'AED', Char1 is the two characters at positions 3 and 4;
        /// otherwise it is the single character at position 3. A '-' or empty result gives null.
        /// Example: 'XYZPQ' gives 'P' and 'AEDPQ' gives 'PQ'.
        /// </summary>
        private string GetChar1FromOpCodeForSection(string opCode)
        {
            if (opCode?.StartsWith("AED") == true)
            {
                return opCode.SubstringSafe(3, 2);
            }

            opCode = opCode.SubstringSafe(3, 1);

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        /// <summary>
        /// Char2 is null for 'AED' codes, because Char1 already took position 4; otherwise it is
        /// the character at position 4, e.g. 'XYZPQ' gives 'Q'.
        /// </summary>
        private string GetChar2FromOpCodeForSection(string opCode)
        {
            if (opCode?.StartsWith("AED") == true)
            {
                return null;
            }

            opCode = opCode.SubstringSafe(4, 1);

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        /// <summary>
        /// Same dash and empty rule, applied to position 5.
        /// </summary>
        private string GetChar3FromOpCodeForSection(string opCode)
        {
            opCode = opCode.SubstringSafe(5, 1);

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        /// <summary>
        /// These node variants apply the same dash and empty rule to positions 3, 4 and 5, with no
        /// 'AED' special case.
        /// </summary>
        private string GetChar1ForNode(string opCode)
        {
            opCode = opCode.SubstringSafe(3, 1);

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        private string GetChar2ForNode(string opCode)
        {
            opCode = opCode.SubstringSafe(4, 1);

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        private string GetChar3ForNode(string opCode)
        {
            opCode = opCode.SubstringSafe(5, 1);

            return opCode == "-" || opCode == "" ? null : opCode;
        }

        /// <summary>
        /// Returns the character at charPosition as a string, or null when the text is empty, is a
        /// single '-', is too short, or has '-' at that position. Example: 'ABCD-' with 3 gives
        /// 'D', with 4 gives null, and with 5 gives null.
        /// </summary>
        private string GetSingleChar(string text, int charPosition)
        {
            if (string.IsNullOrEmpty(text) || text == "-" || text.Length <= charPosition)
            {
                return null;
            }

            if (text[charPosition] == '-')
            {
                return null;
            }

            return text[charPosition].ToString();
        }

        /// <summary>
        /// When the observation is flagged reversed (-1), the distance is measured from the other
        /// end: a length of 50 and a distance of 12 give 38, and a null in either gives null. Any
        /// other flag value, including null, returns the distance unchanged.
        /// </summary>
        private decimal? GetSectionObservationPosition(SECTION section, SECOBS observation)
        {
            if (observation.OBS_ReverseInsp.GetValueOrDefault() == -1)
            {
                var sectionLength     = section.OBJ_Length;
                var observationLength = observation.OBS_Distance;

                return sectionLength.HasValue && observationLength.HasValue ? sectionLength - observationLength : null;
            }

            return observation.OBS_Distance;
        }

        private string GetInspectionDir(int? insInspectionDir)
        {
            if (insInspectionDir.HasValue)
            {
                switch (insInspectionDir)
                {
                    case 1:
                        return "A";
                    case 2:
                        return "B";
                }
            }

            return "C";
        }

        /// <summary>
        /// Gives a per-observation direction of '1' or '2'. Inspection direction 1 gives '1', or
        /// '2' when the observation is flagged reversed (-1); direction 2 gives '2', or '1' when
        /// reversed. Any other direction, including null, gives null, unlike GetInspectionDir,
        /// which falls back to 'C'.
        /// </summary>
        private string GetObservationInspectionDir(SECINSP inspection, SECOBS observation)
        {
            if (inspection.INS_InspectionDir.GetValueOrDefault() == 1)
            {
                if (observation.OBS_ReverseInsp.GetValueOrDefault() == -1)
                {
                    return "2";
                }
            }

            if (inspection.INS_InspectionDir.GetValueOrDefault() == 1)
            {
                return "1";
            }

            if (inspection.INS_InspectionDir.GetValueOrDefault() == 2)
            {
                if (observation.OBS_ReverseInsp.GetValueOrDefault() == -1)
                {
                    return "1";
                }
            }

            if (inspection.INS_InspectionDir.GetValueOrDefault() == 2)
            {
                return "2";
            }

            return null;
        }

        /// <summary>
        /// Three measurement types map to letters; every other type, listed or not, gives null and
        /// leaves Char1 empty.
        /// </summary>
        private string GetMeasurementType(string mesType)
        {
            switch (mesType)
            {
                case "TEM":
                    return "D";
                case "PRE":
                    return "C";
                case "RAD":
                    return "E";
                case "INC":
                case "DEF":
                case "MOI":
                case "OTH":
                case "UKN":
                case "WAT":
                default:
                    return null;
            }
        }

        /// <summary>
        /// Computes an X-weighted mean of Y: points are sorted by X, each Y is weighted by the gap
        /// to the next X, and the sum is divided by the X range, so the last point's Y carries no
        /// weight. Example: (0,2), (1,4), (3,6) give (1·2 + 2·4) / 3 = 10/3.
        /// </summary>
        private decimal? GetAvarageToCalculateValue(SECMES measurement)
        {
            var points = m_model.MeasurementSectionPoints.Where(x => x.MP_Measurement_FK == measurement.MES_PK && !x.MP_Deleted.HasValue).OrderBy(t => t.MP_X_Value).ToList();

            // No points gives null, which makes every row's quantification null.
            if (points.Count == 0)
            {
                return default(decimal?);
            }

            decimal? sumXDiff = 0;

            for (int i = 0; i < points.Count - 1; i++)
            {
                var p1     = points[i].MP_Y_Value;
                var p1Xval = points[i].MP_X_Value;
                var p2Xval = points[i+ 1].MP_X_Value;


                var value = (p2Xval - p1Xval) * p1;
                // Nullable arithmetic applies: one null X or Y makes value null, and adding null
                // turns the sum null for the rest of the loop.
                sumXDiff += value;
            }

            var last  = points.Select(x => x.MP_X_Value).Last();
            var first = points.Select(x => x.MP_X_Value).First();

            var xRange = last - first;
            // A single point, or points all at the same X, gives a range of 0; the mean is then 0
            // rather than a division by zero, so each row reports its raw Y.
            if (xRange == null || xRange == 0)
            {
                return 0;
            }

            var result = sumXDiff / xRange;

            return result;
        }

        /// <summary>
        /// Node counterpart of the method above, over MeasurementNodePoints and with identical
        /// arithmetic.
        /// </summary>
        private decimal? GetAvarageToCalculateValue(NODMES measurement)
        {
            var points = m_model.MeasurementNodePoints.Where(x => x.MP_Measurement_FK == measurement.MES_PK && !x.MP_Deleted.HasValue).OrderBy(t => t.MP_X_Value).ToList();

            if (points.Count == 0)
            {
                return default(decimal?);
            }

            decimal? sumXDiff = 0;

            for (int i = 0; i < points.Count - 1; i++)
            {
                var p1     = points[i].MP_Y_Value;
                var p1Xval = points[i].MP_X_Value;
                var p2Xval = points[i + 1].MP_X_Value;


                var value = (p2Xval - p1Xval) * p1;
                sumXDiff += value;
            }

            var last  = points.Select(x => x.MP_X_Value).Last();
            var first = points.Select(x => x.MP_X_Value).First();

            var xRange = last - first;
            if (xRange == null || xRange == 0)
            {
                return 0;
            }

            var result = sumXDiff / xRange;

            return result;
        }

        /// <summary>
        /// Re-renders numeric text with a '.' separator and at most three decimals, dropping
        /// trailing zeros: '2.50000' gives '2.5' and '7' stays '7'. Parsing uses the current
        /// culture, and null, blank or unparsable text is returned unchanged.
        /// </summary>
        public string FixDecimalPoint(string value)
        {
            if (string.IsNullOrWhiteSpace(value) || !decimal.TryParse(value, out decimal val))
            {
                return value;
            }

            return val.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
