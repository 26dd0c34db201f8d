/*
 * Maps a parsed TV 3.1 standard model into the import model. The result is one project holding
 * nodes with node inspections and observations, sections with section inspections and
 * observations, and profile measurements with their points. Jobs, clients and operators are found
 * or created on demand. HandleRequestInternal pulls the standard, target, config and media models
 * from the context, creates the project and picks localized answer texts from its country. It then
 * runs the node, section and measurement passes in that order and finally renumbers observations.
 * Data rows reach their header rows by inspection number through dictionaries filled in earlier
 * passes, so the call order matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers
{
    /// <summary>
    /// The ModifyMapping hooks are empty here, so a derived class can adjust each mapped node or
    /// section after its standard fields are set.
    /// </summary>
    public class TV31ImportVxModelMappingHandler : VxModelMappingHandler
    {

        /// <summary>
        /// Read from the context as a TV31StandardModel and only used through its BrAdms, BrDats,
        /// TvAdms, TvDats, ProfilAdms and ProfilDats collections.
        /// </summary>
        internal TVCommonStandardModel _standardModel;
        internal DataExchangeImportConfig _config;
        internal IExchangeLogger _logger;
        internal ValvariaModelImport _model;
        internal MediaImportModel _media;
        /// <summary>
        /// Nodes by their key from the file, filled by HandleNodes and extended by GetNodeId, so
        /// that sections can point at nodes created earlier.
        /// </summary>
        internal Dictionary<string, NODE> _nodesByKey;
        /// <summary>
        /// Sections by inspection number, filled by HandleSections only for rows naming at least
        /// one node, so HandleSectionMeasurements can reuse them instead of creating a new section.
        /// </summary>
        internal Dictionary<string, SECTION> _sectionsByExternalId;
        internal Guid _projectId;
        /// <summary>
        /// Default answer and direction texts, used when the project country is neither FIN nor
        /// EST. ConfigureConstTexts overwrites all three before any row is mapped.
        /// </summary>
        internal string TEXT_YES = "Ja";
        internal string TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Medströms";
        internal string TEXT_INSPECTION_DIRECTION_UPSTREAM = "Motströms";

        public TV31ImportVxModelMappingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Rejects the context unless its standard is TV_31, before any model is touched.
            EnsureStandardIsValid(context, new[] { "TV_31" });
            _logger = context.Logger;
            _standardModel = context.GetStandardModel<TV31StandardModel>();
            _model = context.GetValvariaModel<ValvariaModelImport>();
            _config = context.GetConfig<DataExchangeImportConfig>();
            _media = context.GetMediaModel<MediaImportModel>();
            // The project must exist in _model before ConfigureConstTexts, which reads the country
            // from the first project, and before any node or section, which all carry _projectId.
            var proj = CreateProject(context);
            _model.Projects.Add(proj);
            _projectId = proj.PRJ_PK;

            // Must run before HandleSections and HandleSectionMeasurements, whose "cleaned",
            // "steep" and direction values are exact string matches against these texts.
            ConfigureConstTexts();

            // Both lookups are reset on each request, so keys from a previous run cannot leak into
            // this one.
            _nodesByKey = new Dictionary<string, NODE>();
            _sectionsByExternalId = new Dictionary<string, SECTION>();
            // Nodes come first so that GetNodeId, called for section endpoints, finds them instead
            // of creating bare placeholder nodes. Sections come before measurements so
            // _sectionsByExternalId is filled. UpdateDistanceToGo runs last so it sees every
            // observation.
            HandleNodes();
            HandleSections();
            HandleSectionMeasurements();
            UpdateDistanceToGo();
        }

        internal void ConfigureConstTexts()
        {
            // The country code is upper-cased, so "fin" and "FIN" give the same texts. Any other
            // code keeps the default set.
            var project = _model.Projects.FirstOrDefault();
            var country = project.PRJ_Country.ToUpperInvariant();
            switch (country)
            {
                case "FIN":
                    TEXT_YES = "Kyllä";
                    TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Myötävirtaan";
                    TEXT_INSPECTION_DIRECTION_UPSTREAM = "Vastavirtaan";
                    break;
                case "EST":
                    TEXT_YES = "Jah";
                    TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Allavoolu";
                    TEXT_INSPECTION_DIRECTION_UPSTREAM = "Vastuvoolu";
                    break;
                default:
                    TEXT_YES = "Ja";
                    TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Medströms";
                    TEXT_INSPECTION_DIRECTION_UPSTREAM = "Motströms";
                    break;
            }
        }

        /// <summary>
        /// Two passes: the first turns each BrAdm row into a node plus one node inspection, and the
        /// second attaches each BrDat row as an observation to the inspection with the same
        /// inspection number. The closing loop then flags each inspection from its observations.
        /// </summary>
        internal void HandleNodes()
        {
            var inspectionsByKey = new Dictionary<string, NODINSP>();
            foreach (var brAdm in _standardModel.BrAdms)
            {
                var node = NODE.CreateNODE(Guid.NewGuid(), _projectId, "NOD");
                _model.Nodes.Add(node);
                // A later BrAdm with the same NodeId replaces the earlier entry here, so sections
                // link to the last node with that key while both nodes stay in the model.
                _nodesByKey[brAdm.NodeId] = node;
                node.OBJ_Key = brAdm.NodeId;
                node.OBJ_City = brAdm.City;
                node.OBJ_Street = brAdm.Street;
                node.OBJ_NodeType = brAdm.NodeType;
                SetCoordinateData(node, brAdm);
                var inspection = NODINSP.CreateNODINSP(Guid.NewGuid(), node.OBJ_PK, "TVI");
                inspection.INS_Catalog_REF = _model.DefaultNodCatalogId;
                inspection.INS_Template_REF = _model.DefaultNodTemplateId;
                // Keyed by the file's inspection number, which is how the BrDat rows below find
                // their inspection.
                inspectionsByKey[brAdm.InspectionId] = inspection;
                _model.NodeInspections.Add(inspection);
                inspection.INS_Standard = brAdm.InspectionStandard;
                // Jobs are shared: rows with the same client and references resolve to one job
                // through GetJobId.
                inspection.INS_Job_FK = GetJobId(brAdm.ClientName, brAdm.ClientReference, brAdm.ContractorReference);
                inspection.INS_Operator_REF = GetOperatorId(brAdm.OperatorName);
                ModifyMapping(brAdm, node, inspection);
            }

            NODINSP curInspection = null;
            var curInspectionId = string.Empty;
            // BrDat rows are processed as runs of equal InspectionId. The dictionary lookup
            // happens only when the number changes. A number with no BrAdm row logs an error and
            // skips that row; curInspectionId is not updated, so each row of the run is logged.
            foreach (var brDat in _standardModel.BrDats)
            {
                if (brDat.InspectionId != curInspectionId)
                {
                    if (!inspectionsByKey.TryGetValue(brDat.InspectionId, out curInspection))
                    {
                        _logger.WriteErrorLine("Missing BRADM inspection for inspection number " + brDat.InspectionId);
                        continue;
                    }
                    curInspectionId = brDat.InspectionId;
                }
                var observation = NODOBS.CreateNODOBS(Guid.NewGuid(), curInspection.INS_PK);
                curInspection.NODOBS.Add(observation);
                _model.NodeObservations.Add(observation);
                observation.OBS_Depth = brDat.Depth.ToDecimal();
                // A construction code wins over a defect code. For example, an empty construction
                // code with defect code "XYZ" stores "XYZ".
                observation.OBS_OpCode = string.IsNullOrWhiteSpace(brDat.ConstructionCode) ? brDat.DefectCode : brDat.ConstructionCode;
                observation.OBS_RateValue = brDat.Grade.ToDecimal();
                observation.OBS_ClockPos1 = brDat.ClockPos1.ToInteger();
                observation.OBS_ClockPos2 = brDat.ClockPos2.ToInteger();
                observation.OBS_Char1 = brDat.Character1;
                observation.OBS_Char2 = brDat.Character2;
                observation.OBS_U1_Value = brDat.Unit;
                observation.OBS_TimeCtr = brDat.TimeCounter;
                observation.OBS_Memo = brDat.Memo;
                // Each non-blank media column becomes its own media row: CLI for the video, PI1
                // and PI2 for the pictures. Each file is queued for import relative to the folder
                // of the import file.
                if (!string.IsNullOrWhiteSpace(brDat.Video))
                {
                    var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", brDat.Video);
                    _model.NodeObservationMedias.Add(media);
                    AddMediaToImport(_media, Path.GetDirectoryName(_config.ImportFileName), media);
                }
                if (!string.IsNullOrWhiteSpace(brDat.Picture1))
                {
                    var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI1", brDat.Picture1);
                    _model.NodeObservationMedias.Add(media);
                    AddMediaToImport(_media, Path.GetDirectoryName(_config.ImportFileName), media);
                }
                if (!string.IsNullOrWhiteSpace(brDat.Picture2))
                {
                    var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI2", brDat.Picture2);
                    _model.NodeObservationMedias.Add(media);
                    AddMediaToImport(_media, Path.GetDirectoryName(_config.ImportFileName), media);
                }
            }
            // Any observation coded "KAM" marks the inspection abandoned. Otherwise at least one
            // observation marks it completed, and an inspection with none gets neither flag.
            // Placeholder inspections that GetNodeId adds later are not part of this loop.
            foreach (var inspection in _model.NodeInspections)
            {
                if (inspection.Observations.Any(t => t.OBS_OpCode == "KAM"))
                {
                    inspection.V_INS_Abandoned = true;
                }
                else if (inspection.Observations.Count() > 0)
                {
                    inspection.V_INS_Completed = true;
                }
            }
        }

        internal virtual void ModifyMapping(BrAdm brAdm, NODE node, NODINSP inspection)
        {

        }

        /// <summary>
        /// Counts the other sections with the same from and to nodes and adds one. For example, the
        /// third section between nodes A and B gets suffix "3" and key "A-B-3". A missing node
        /// gives an empty part, such as "-B-1".
        /// </summary>
        internal void SetPLRSuffixAndKey(SECTION section)
        {
            var startKey = _model.Nodes.FirstOrDefault(t => t.OBJ_PK == section.OBJ_FromNode_REF)?.OBJ_Key;
            var endKey = _model.Nodes.FirstOrDefault(t => t.OBJ_PK == section.OBJ_ToNode_REF)?.OBJ_Key;
            // The count covers sections already in _model.Sections, so the section must be added
            // before this call, and suffixes follow the order in which sections are created.
            section.OBJ_PLRSuffix = Convert.ToString(_model.Sections.Count(t => t.OBJ_PK != section.OBJ_PK && t.OBJ_FromNode_REF == section.OBJ_FromNode_REF && t.OBJ_ToNode_REF == section.OBJ_ToNode_REF) + 1);
            section.OBJ_Key = startKey + "-" + endKey + "-" + section.OBJ_PLRSuffix;
        }

        /// <summary>
        /// Like HandleNodes: TvAdm rows become sections with one inspection each, and TvDat rows
        /// become observations grouped by inspection number. The observations also extend the
        /// inspected length and section length and receive the header's two clip files.
        /// </summary>
        internal void HandleSections()
        {
            var section = default(SECTION);
            var clipsByInsNum = new Dictionary<string, string>();
            var clip2ByInsNum = new Dictionary<string, string>();
            var inspectionsByExternalId = new Dictionary<string, SECINSP>();
            foreach (var tvAdm in _standardModel.TvAdms)
            {
                section = SECTION.CreateSECTION(Guid.NewGuid(), _projectId, "SEC");
                _model.Sections.Add(section);
                // Endpoint keys not seen in BrAdm make GetNodeId create a new bare node, and a
                // blank key leaves the reference null.
                section.OBJ_FromNode_REF = GetNodeId(tvAdm.FromNodeKey);
                section.OBJ_ToNode_REF = GetNodeId(tvAdm.ToNodeKey);
                SetPLRSuffixAndKey(section);
                section.OBJ_City = tvAdm.City;
                section.OBJ_Street = tvAdm.Street;
                section.OBJ_Shape = tvAdm.Shape;
                section.OBJ_Size1 = tvAdm.Size1.ToDecimal();
                section.OBJ_Size2 = tvAdm.Size2.ToDecimal();
                section.OBJ_Material = tvAdm.Material;
                section.OBJ_LiningType = tvAdm.LiningType;
                section.OBJ_LiningMaterial = tvAdm.LiningMaterial;
                section.OBJ_Length = tvAdm.PipeLength.ToDecimal();
                section.OBJ_SectionType = tvAdm.SectionType;
                var inspection = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
                section.SECINSP.Add(inspection);
                inspection.INS_Catalog_REF = _model.DefaultSecCatalogId;
                inspection.INS_Template_REF = _model.DefaultSecTemplateId;
                inspection.INS_Job_FK = GetJobId(tvAdm.ClientName, tvAdm.ClientReference, tvAdm.ContractorReference);
                inspection.INS_Operator_REF = GetOperatorId(tvAdm.OperatorName);
                _model.SectionInspections.Add(inspection);
                inspectionsByExternalId[tvAdm.InspectionId] = inspection;
                inspection.INS_InspectionDir = GetInspectionDirection(tvAdm.InspectionDirection);
                // Unparseable or blank dates and times are ignored, leaving the inspection fields
                // unset rather than failing the import.
                if (DateTime.TryParseExact(tvAdm.InspectionStartDate, TV31Consts.DATE_FORMAT, null, DateTimeStyles.None, out var startDate))
                {
                    inspection.INS_StartDate = startDate;
                }
                if (DateTime.TryParseExact(tvAdm.InspectionStartTime, TV31Consts.TIME_FORMAT, null, DateTimeStyles.None, out var startTime))
                {
                    inspection.INS_StartTime = startTime;
                }
                inspection.INS_VideoType = tvAdm.VideoType;
                inspection.INS_VideoRef = tvAdm.VideoRef;
                inspection.INS_Purpose = tvAdm.Purpouse;
                inspection.INS_ProcessingMemo = tvAdm.ProcesingMemo;
                inspection.INS_Weather = tvAdm.Weather;
                inspection.INS_Temperature = tvAdm.Temperature;
                inspection.INS_Drainage = tvAdm.Drainage;
                // Only an exact match with the localized yes text counts. Any other value,
                // including a blank one, stores null rather than 0.
                inspection.INS_Cleaned = tvAdm.Cleaned == TEXT_YES ? (int?)1 : null;
                inspection.INS_RehabMethod = tvAdm.RehabMethod;
                inspection.INS_Memo = tvAdm.Memo;
                if (!string.IsNullOrWhiteSpace(tvAdm.Clip1))
                {
                    // Dictionary.Add throws on a repeated key, so two TvAdm rows with the same
                    // inspection number and a clip would stop the import here.
                    clipsByInsNum.Add(tvAdm.InspectionId, tvAdm.Clip1);
                }
                if (!string.IsNullOrWhiteSpace(tvAdm.Clip2))
                {
                    clip2ByInsNum.Add(tvAdm.InspectionId, tvAdm.Clip2);
                }
                // Null keys concatenate as empty, so the condition is false only when both node
                // keys are empty or null. Only sections tied to a node are offered to the
                // measurement pass.
                if (tvAdm.FromNodeKey + "||" + tvAdm.ToNodeKey != "||")
                {
                    _sectionsByExternalId[tvAdm.InspectionId] = section;
                }

                ModifyMapping(tvAdm, section, inspection);
            }

            SECINSP curInspection = null;
            section = null;
            string curSectionKey = string.Empty;
            // The same run-by-inspection-number pattern as the BrDat loop. The section is looked
            // up once per run through the inspection's section reference.
            foreach (var tvDat in _standardModel.TvDats)
            {
                if (tvDat.InspectionId != curSectionKey)
                {
                    if (!inspectionsByExternalId.TryGetValue(tvDat.InspectionId, out curInspection))
                    {
                        _logger.WriteErrorLine("Missing TVADM inspection for inspection number " + tvDat.InspectionId);
                        continue;
                    }
                    curSectionKey = tvDat.InspectionId;
                    section = _model.Sections.FirstOrDefault(t => t.OBJ_PK == curInspection.INS_Section_FK);
                }
                var observation = SECOBS.CreateSECOBS(Guid.NewGuid(), curInspection.INS_PK);
                curInspection.SECOBS.Add(observation);
                _model.SectionObservations.Add(observation);
                observation.OBS_Distance = tvDat.Distance.ToDecimal();
                observation.OBS_OpCode = string.IsNullOrWhiteSpace(tvDat.ConstructionCode) ? tvDat.DefectCode : tvDat.ConstructionCode;
                observation.OBS_RateValue = tvDat.Grade.ToDecimal();
                observation.OBS_ClockPos1 = tvDat.ClockPos1.ToInteger();
                observation.OBS_ClockPos2 = tvDat.ClockPos2.ToInteger();
                observation.OBS_Char1 = tvDat.Character1;
                observation.OBS_WaterLevel = tvDat.WaterLevel.ToDecimal();
                observation.OBS_U1_Value = tvDat.Unit;
                observation.OBS_TimeCtr = tvDat.TimeCounter;
                observation.OBS_Memo = tvDat.Memo;
                // The inspected length and the section length only grow. For example, a TvAdm
                // length of 40 and observations at 0, 25 and 43.2 end with 43.2 for both.
                if (curInspection.INS_InspectedLength == null || observation.OBS_Distance > curInspection.INS_InspectedLength)
                {
                    curInspection.INS_InspectedLength = observation.OBS_Distance;
                }
                if (section.OBJ_Length == null || observation.OBS_Distance > section.OBJ_Length)
                {
                    section.OBJ_Length = observation.OBS_Distance;
                }
                // The header's first clip goes on the first observation of the inspection and the
                // second clip on the second. An inspection with one observation never gets its
                // second clip.
                if (curInspection.SECOBS.Count == 1 && clipsByInsNum.TryGetValue(curSectionKey, out var sectionMediaFile))
                {
                    var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", sectionMediaFile);
                    _model.SectionMedias.Add(media);
                    AddMediaToImport(_context, Path.GetDirectoryName(_config.ImportFileName), media);
                }
                if (curInspection.SECOBS.Count == 2 && clip2ByInsNum.TryGetValue(curSectionKey, out var section2MediaFile))
                {
                    var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", section2MediaFile);
                    _model.SectionMedias.Add(media);
                    AddMediaToImport(_context, Path.GetDirectoryName(_config.ImportFileName), media);
                }
                if (!string.IsNullOrWhiteSpace(tvDat.Photo1))
                {
                    var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI1", tvDat.Photo1);
                    _model.SectionMedias.Add(media);
                    AddMediaToImport(_context, Path.GetDirectoryName(_config.ImportFileName), media);
                }
                if (!string.IsNullOrWhiteSpace(tvDat.Photo2))
                {
                    var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI2", tvDat.Photo2);
                    _model.SectionMedias.Add(media);
                    AddMediaToImport(_context, Path.GetDirectoryName(_config.ImportFileName), media);
                }
            }
            // The same flags as for nodes, except that completion needs more than one observation;
            // an inspection whose only observation is a start entry stays unflagged.
            foreach (var inspection in _model.SectionInspections)
            {
                if (inspection.Observations.Any(t => t.OBS_OpCode == "KAM"))
                {
                    inspection.V_INS_Abandoned = true;
                }
                else if (inspection.Observations.Count() > 1)
                {
                    inspection.V_INS_Completed = true;
                }
            }
        }

        internal virtual void ModifyMapping(TvAdm tvAdm, SECTION section, SECINSP inspection)
        {
        }

        /// <summary>
        /// Maps profile headers to sections and inspections, reusing a section from HandleSections
        /// by inspection number or creating one. Each header adds one measurement, and each profile
        /// data row becomes a point on the first measurement of its inspection.
        /// </summary>
        internal void HandleSectionMeasurements()
        {
            var inspectionByExternalId = new Dictionary<string, SECINSP>();
            foreach (var dmlAdm in _standardModel.ProfilAdms)
            {
                if (!_sectionsByExternalId.TryGetValue(dmlAdm.InspectionId, out var section))
                {
                    section = SECTION.CreateSECTION(Guid.NewGuid(), _projectId, "SEC");
                    _model.Sections.Add(section);
                    section.OBJ_FromNode_REF = GetNodeId(dmlAdm.FromNodeKey);
                    section.OBJ_ToNode_REF = GetNodeId(dmlAdm.ToNodeKey);
                    SetPLRSuffixAndKey(section);
                    section.OBJ_City = dmlAdm.City;
                    section.OBJ_Street = dmlAdm.Street;
                }
                // The file's inverts are given in inspection order. When the inspection started at
                // the from node, or no start node is given, they map straight; otherwise they are
                // swapped. For example, with from node "A" and start node "B", the start invert
                // becomes the to-node invert.
                bool IsTrueDirection = dmlAdm.FromNodeKey == dmlAdm.InspectionStartNode || string.IsNullOrEmpty(dmlAdm.InspectionStartNode);
                section.OBJ_FromNodeInvert = IsTrueDirection ? dmlAdm.StartNodeInvert.ToDecimal() : dmlAdm.EndNodeInvert.ToDecimal();
                section.OBJ_ToNodeInvert = IsTrueDirection ? dmlAdm.EndNodeInvert.ToDecimal() : dmlAdm.StartNodeInvert.ToDecimal();
                section.OBJ_Steep = dmlAdm.Steep == TEXT_YES;
                // Overwrites any length set by HandleSections with the profile's pipe length,
                // including with null when it does not parse.
                section.OBJ_Length = dmlAdm.PipeLength.ToDecimal();
                // A reused section keeps its existing first inspection. The fields below then
                // overwrite that inspection's job, operator, direction, dates and other values
                // with the profile header's values.
                var inspection = section.SECINSP.FirstOrDefault();
                if (inspection == null)
                {
                    inspection = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
                    section.SECINSP.Add(inspection);
                    _model.SectionInspections.Add(inspection);
                }
                inspectionByExternalId[dmlAdm.InspectionId] = inspection;
                inspection.INS_Catalog_REF = _model.DefaultSecCatalogId;
                inspection.INS_Template_REF = _model.DefaultSecTemplateId;
                inspection.INS_Job_FK = GetJobId(dmlAdm.ClientName, dmlAdm.ClientReference, dmlAdm.ReferenceNumber);
                inspection.INS_Operator_REF = GetOperatorId(dmlAdm.OperatorName);
                // Direction comes from the start-node comparison above rather than from a
                // direction text, so it is never null here: 1 or 2.
                inspection.INS_InspectionDir = GetInspectionDirection(IsTrueDirection);
                if (DateTime.TryParseExact(dmlAdm.InspectionStartDate, TV31Consts.DATE_FORMAT, null, DateTimeStyles.None, out var startDate))
                {
                    inspection.INS_StartDate = startDate;
                }
                if (DateTime.TryParseExact(dmlAdm.InspectionStartTime, TV31Consts.TIME_FORMAT, null, DateTimeStyles.None, out var startTime))
                {
                    inspection.INS_StartTime = startTime;
                }
                inspection.INS_Method = dmlAdm.InspectionMethod;
                inspection.INS_FromNodeDepthCust = dmlAdm.CustomersFromNodeDepth.ToDecimal();
                inspection.INS_ToNodeDepthCust = dmlAdm.CustomersToNodeDepth.ToDecimal();
                inspection.INS_HeightMeaLocationClient = dmlAdm.LevelFromClient;
                inspection.INS_HeightMeaLocationOperator = dmlAdm.LevelWhenMeasuring;
                inspection.INS_HeightQuality = dmlAdm.QualityClass;
                inspection.INS_HeightDiff = dmlAdm.DeviationLevelDifference.ToDecimal();
                inspection.INS_EvalType = dmlAdm.QualityClass;
                inspection.INS_Drainage = dmlAdm.Drainage;
                inspection.INS_RehabMethod = dmlAdm.RehabMethod;
                inspection.INS_Cleaned = dmlAdm.Cleaned == TEXT_YES ? (int?)1 : null;
                inspection.INS_Memo = dmlAdm.Memo;

                // Date and start time are copied from the inspection after parsing, so they are
                // null when the header's date or time did not parse.
                var measurement = new SECMES
                {
                    MES_PK = Guid.NewGuid(),
                    MES_Inspection_FK = inspection.INS_PK,
                    MES_Date = inspection.INS_StartDate,
                    MES_TimeStart = inspection.INS_StartTime,
                    MES_Method = "VALVARIA",
                    MES_Type = "INC",
                };
                _model.MeasurementSections.Add(measurement);
                inspection.SECMES.Add(measurement);
            }

            SECINSP curInspection = null;
            var curInspectionId = string.Empty;
            SECMES curMeasurement = null;
            // Rows are grouped by inspection number as in the other data loops. Points always go
            // on the first measurement of the inspection, even when several profile headers share
            // one inspection.
            foreach (var dmlDat in _standardModel.ProfilDats)
            {
                if (dmlDat.InspectionId != curInspectionId)
                {
                    if (!inspectionByExternalId.TryGetValue(dmlDat.InspectionId, out curInspection))
                    {
                        _logger.WriteErrorLine("Missing PROFILADM inspection for inspection number " + dmlDat.InspectionId);
                        continue;
                    }
                    curInspectionId = dmlDat.InspectionId;
                    curMeasurement = curInspection.SECMES.First();
                }

                var point = new SECMP
                {
                    MP_PK = Guid.NewGuid(),
                    MP_Measurement_FK = curMeasurement.MES_PK,
                    MP_X_Value = dmlDat.Distance.ToDecimal(),
                    MP_Y_Value = dmlDat.ChangeInMM.ToDecimal(),
                };
                curMeasurement.SECMP.Add(point);
                // The sort order is taken after the point is added to the measurement, so it
                // depends on how many points the measurement already holds.
                point.MP_SortOrder = curMeasurement.SECMP.Count + 1;
                _model.MeasurementSectionPoints.Add(point);
            }
        }

        /// <summary>
        /// Renumbers the observations of every section and node inspection. Each inspection is
        /// sorted by distance or depth, given sort orders from 1, and given the remaining distance
        /// to its farthest observation. The inspected length is raised to that farthest value when
        /// it is shorter.
        /// </summary>
        internal void UpdateDistanceToGo()
        {
            foreach (var inspection in _model.SectionInspections)
            {
                // Worked example: distances 12, 0 and 3.5 sort to 0, 3.5 and 12, get sort orders
                // 1, 2 and 3, and get distances-to-go of 12, 8.5 and 0.
                var observations = inspection.SECOBS.OrderBy(x => x.OBS_Distance).ToList();
                if (observations.Count == 0)
                {
                    continue;
                }
                var inspectedLength = observations.Last().OBS_Distance;
                var sortOrder = 1;
                foreach (var observation in observations)
                {
                    observation.OBS_SortOrder = sortOrder++;
                    observation.OBS_DistanceToGo = (inspectedLength - observation.OBS_Distance);
                }
                if (inspection.INS_InspectedLength == null || inspection.INS_InspectedLength < inspectedLength)
                {
                    inspection.INS_InspectedLength = inspectedLength;
                }
            }
            // The same rule applied to node observations by depth, so a node's inspected length
            // becomes its deepest observation.
            foreach (var inspection in _model.NodeInspections)
            {
                var observations = inspection.NODOBS.OrderBy(x => x.OBS_Depth).ToList();
                if (observations.Count == 0)
                {
                    continue;
                }
                var inspectedLength = observations.Last().OBS_Depth;
                var sortOrder = 1;
                foreach (var observation in observations)
                {
                    observation.OBS_SortOrder = sortOrder++;
                    observation.OBS_DepthToGo = (inspectedLength - observation.OBS_Depth);
                }
                if (inspection.INS_InspectedLength == null || inspection.INS_InspectedLength < inspectedLength)
                {
                    inspection.INS_InspectedLength = inspectedLength;
                }
            }
        }

        /// <summary>
        /// Finds or creates the job for a client name and a pair of job and contract numbers. Reuse
        /// requires both numbers to match exactly, with nulls matching nulls, and the client link
        /// to agree as described below.
        /// </summary>
        internal Guid GetJobId(string clientName, string clientRef, string contractorRef)
        {
            // An empty name leaves the client empty, which both excludes it from job linking and
            // prevents an unnamed participant from being created.
            var clientPk = Guid.Empty;
            if (!string.IsNullOrEmpty(clientName))
            {
                clientPk = GetClientId(clientName);
            }

            foreach (var job in _model.Jobs.Where(t => t.JOB_Number == clientRef && t.JOB_ContractNumber == contractorRef))
            {
                if (clientPk == Guid.Empty && !_model.Jobpxs.Any(t => t.JPX_Job_FK == job.JOB_PK && t.JPX_Type == "CLI"))
                {
                    return job.JOB_PK; // we already have a same job, just no client
                }
                // When a client is given, this returns a matching job only if that client is
                // already linked to it as CLI.
                if (clientPk != Guid.Empty && _model.Jobpxs.Any(t => t.JPX_Job_FK == job.JOB_PK && t.JPX_Participant_REF == clientPk && t.JPX_Type == "CLI"))
                {
                    return job.JOB_PK;
                }
            }

            // CreateJob sets the number to the sequence value, and the lines below replace it with
            // the client reference while the key keeps the sequence value.
            var newJob = CreateJob();
            newJob.JOB_Number = clientRef;
            newJob.JOB_ContractNumber = contractorRef;
            if (clientPk != Guid.Empty)
            { // only assign client if we have some text
                var jobpx = JOBPX.CreateJOBPX(Guid.NewGuid(), newJob.JOB_PK, "CLI");
                jobpx.JPX_Job_FK = newJob.JOB_PK;
                jobpx.JPX_Participant_REF = clientPk;
                _model.Jobpxs.Add(jobpx);
            }


            return newJob.JOB_PK;
        }

        /// <summary>
        /// Clients are matched by exact, case-sensitive name. An unknown name adds a new CLI
        /// participant, so later calls with that name reuse it.
        /// </summary>
        internal Guid GetClientId(string clientName)
        {
            var businessPartner = _model.Participants.FirstOrDefault(p => p.P_Name1 == clientName);
            if (businessPartner == null)
            {
                businessPartner = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), "CLI");
                businessPartner.P_Name1 = clientName;
                _model.Participants.Add(businessPartner);
            }
            return businessPartner.P_PK;
        }

        /// <summary>
        /// The job key is the number of jobs that existed before this one, formatted with at least
        /// two digits. For example, 0 gives "00" and 7 gives "07".
        /// </summary>
        internal JOB CreateJob()
        {
            var job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
            // The flag is set from whether any job-participant links exist when this job is
            // created, not from anything about this job.
            job.JOB_IsDefault = (_model.Jobpxs.Count > 0);
            _model.Jobs.Add(job);
            job.JOB_Number = job.JOB_Key = (_model.Jobs.Count - 1).ToString("#00");
            job.JOB_DefSectionTpl_REF = _model.DefaultSecTemplateId;
            job.JOB_DefLateralTpl_REF = _model.DefaultLatTemplateId;
            job.JOB_DefNodeTpl_REF = _model.DefaultNodTemplateId;
            job.JOB_DefSectionCat_REF = _model.DefaultSecCatalogId;
            job.JOB_DefLateralCat_REF = _model.DefaultLatCatalogId;
            job.JOB_DefNodeCat_REF = _model.DefaultNodCatalogId;
            return job;
        }


        /// <summary>
        /// Returns null for a blank operator. Otherwise matches by key, and an unknown key adds an
        /// operator of type "UKN" so repeated names share one record.
        /// </summary>
        internal Guid? GetOperatorId(string opKey)
        {
            if (string.IsNullOrEmpty(opKey))
            {
                return null;
            }
            var result = _model.Operators.FirstOrDefault(x => x.OP_Key == opKey);
            if (result == null)
            {
                result = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", opKey);
                result.OP_Key = opKey;
                _model.Operators.Add(result);
            }
            return result.OP_PK;
        }

        /// <summary>
        /// The depth to invert is set whenever both Z values parse, even without X and Y. For
        /// example, Z 12.5 and ZGround 10 give 2.5. The WKT point needs both X and Y and carries Z
        /// only when Z parsed. decimal.TryParse uses the current culture here.
        /// </summary>
        internal void SetCoordinateData(NODE node, BrAdm nodeData)
        {
            var epsg = 2;
            var isValidX = decimal.TryParse(nodeData.CoordX, out var X);
            var isValidY = decimal.TryParse(nodeData.CoordY, out var Y);
            var isValidZ = decimal.TryParse(nodeData.CoordZ, out var Z);
            var isValidZGround = decimal.TryParse(nodeData.CoordZGround, out var ZGround);
            if (isValidZ && isValidZGround)
            {
                node.OBJ_DepthToInvert = Z - ZGround;
            }
            if (!isValidX || !isValidY)
            {
                return;
            }
            node.OBJ_Shape_WKT = ShapeWKTHelper.ToWKTPoint(X, Y, isValidZ ? Z : (decimal?)null, epsg, false);
        }

        /// <summary>
        /// Returns null for a blank key. An unknown key creates a node with only its key and an
        /// empty node inspection with default catalog and template, registered so later sections
        /// reuse it.
        /// </summary>
        internal Guid? GetNodeId(string nodeKey)
        {
            if (string.IsNullOrWhiteSpace(nodeKey))
            {
                return null;
            }
            if (_nodesByKey.TryGetValue(nodeKey, out var node))
            {
                return node.OBJ_PK;
            }
            node = NODE.CreateNODE(Guid.NewGuid(), _projectId, "NOD");
            _model.Nodes.Add(node);
            _nodesByKey[nodeKey] = node;
            node.OBJ_Key = nodeKey;
            var inspection = NODINSP.CreateNODINSP(Guid.NewGuid(), node.OBJ_PK, "TVI");
            inspection.INS_Catalog_REF = _model.DefaultNodCatalogId;
            inspection.INS_Template_REF = _model.DefaultNodTemplateId;
            _model.NodeInspections.Add(inspection);
            return node.OBJ_PK;
        }

        /// <summary>
        /// 1 when the inspection starts at the from node, otherwise 2.
        /// </summary>
        internal int? GetInspectionDirection(bool startsFromFromNode)
        {
            return startsFromFromNode ? 1 : 2;
        }

        /// <summary>
        /// Exact, case-sensitive match against the localized texts chosen by ConfigureConstTexts:
        /// downstream gives 1, upstream gives 2, and anything else gives null.
        /// </summary>
        internal int? GetInspectionDirection(string directionText)
        {
            if (directionText == TEXT_INSPECTION_DIRECTION_DOWNSTREAM)
            {
                return 1;
            }
            if (directionText == TEXT_INSPECTION_DIRECTION_UPSTREAM)
            {
                return 2;
            }
            return null;
        }
    }


}
