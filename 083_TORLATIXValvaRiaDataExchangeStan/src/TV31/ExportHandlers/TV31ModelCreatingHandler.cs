/*
 * Builds the TV 3.1 export model from the loaded ValvaRia data. Non-deleted sections become TvAdm
 * header rows and TvDat observation rows, and node inspections with observations become BrAdm and
 * BrDat rows. When measurements exist, sections also get ProfilAdm headers and ProfilDat
 * inclination rows. HandleRequestInternal reads the config, source model and media model from the
 * context, sets country-specific texts and encoding, fills the rows and stores the media and
 * standard models back on the context. All builders share one running inspection-number counter,
 * so an inspection keeps the same id in its header and detail rows, and node ids continue after
 * section ids with a "BR" prefix. The call order matters: section inspections must be numbered
 * before the inclination check, which only counts measurements whose inspection already has a
 * number.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31.ExportHandlers
{
    /// <summary>
    /// A handler that is given a successor handler. Its fields carry state between the builder
    /// methods: source and target models, texts and the inspection numbering. HandleRequestInternal
    /// never clears the numbering, so a second run on the same instance continues the numbers.
    /// </summary>
    public class TV31ModelCreatingHandler : ModelCreatingHandler
    {
        /// <summary>
        /// Target model. It is created as a TV31StandardModel in HandleRequestInternal, filled by
        /// the Create methods and then set as the context's standard model.
        /// </summary>
        internal TVCommonStandardModel _exportModel;
        /// <summary>
        /// Export configuration. Only its ExportFileName is read here, as the base directory for
        /// exported media folders.
        /// </summary>
        internal DataExchangeExportConfig _config;
        /// <summary>
        /// Source data read by every builder and lookup helper.
        /// </summary>
        internal ValvariaModelExport _model;
        /// <summary>
        /// Media model handed to PrepareMediaModel for each exported media item and stored back on
        /// the context at the end.
        /// </summary>
        internal MediaModel _mediaModel;

        /// <summary>
        /// Last inspection number handed out. It starts at 0, so the first inspection gets 1.
        /// </summary>
        internal int m_inspectionNumber;
        /// <summary>
        /// Maps inspection primary keys to their assigned numbers. HasInclinationData and
        /// CreateProfilDat also use its keys as the set of section inspections already exported.
        /// </summary>
        internal Dictionary<Guid, int> m_inspectionNumbers = new Dictionary<Guid, int>();

        /// <summary>
        /// Only the decimal separator is changed to a comma; the other settings keep the invariant
        /// defaults of a new NumberFormatInfo. Used for lengths, distances, coordinates and
        /// heights, so 12.5 is written with a comma instead of a point.
        /// </summary>
        internal NumberFormatInfo DecimalFormatInfo = new NumberFormatInfo() { NumberDecimalSeparator = "," };
        /// <summary>
        /// These initial yes/no and direction texts match the default branch of
        /// ConfigureExportTextAndEncoding, which overwrites all five before any row is built.
        /// </summary>
        internal String TEXT_YES = "Ja";
        internal String TEXT_NO = "Nej";
        internal String TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Medströms";
        internal String TEXT_INSPECTION_DIRECTION_UPSTREAM = "Motströms";
        internal String TEXT_INSPECTION_DIRECTION_UNKNOWN = "Okänt";

        public TV31ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// The order is fixed. _model must be set before ConfigureExportTextAndEncoding reads its
        /// project, and _exportModel must exist before that method sets its Encoding. Both steps
        /// must be done before PrepareStandardMode builds rows with those texts.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Setup def. data
            _config = context.GetConfig<DataExchangeExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
            // The standard key checked here is the same "TV_31" that every BrAdm row writes as its
            // Version.
            EnsureStandardIsValid(context, "TV_31");
            // Falls back to an empty MediaModel, so PrepareMediaModel always has a model to work
            // with and one is always stored back on the context.
            _mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            // Models
            _exportModel = new TV31StandardModel();
            // Specific text according to coutries, encoding etc.
            ConfigureExportTextAndEncoding();
            // Create model
            PrepareStandardMode();
            // Save related model
            context.SetMediaModel(_mediaModel);
            // The export model is published last, after every row has been added.
            context.SetStandardModel(_exportModel);
        }


        public override void HandleRequest(DataExchangeContext context)
        {
            base.HandleRequest(context);
        }

        /// <summary>
        /// Order matters. CreateTvAdm numbers every section inspection, and HasInclinationData and
        /// CreateProfilDat only accept measurements whose inspection is already in
        /// m_inspectionNumbers. Node rows are built last, so their numbers follow all section
        /// numbers.
        /// </summary>
        internal void PrepareStandardMode()
        {
            // Create needed entities
            CreateTvAdm();
            CreateTvDat();
            // Profile rows are written only when at least one non-deleted measurement belongs to a
            // numbered section inspection.
            if (HasInclinationData())
            {
                CreateProfilAdm();
                CreateProfilDat();
            }
            CreateBrAdm();
            CreateBrDat();
        }

        /// <summary>
        /// Writes one TvAdm header row per inspection of each non-deleted section. A section
        /// without inspections gets no row, and a section with several inspections gets one row for
        /// each.
        /// </summary>
        internal void CreateTvAdm()
        {
            foreach (var section in _model.Sections.Where(s => !s.OBJ_Deleted.HasValue).OrderBy(s => s.OBJ_SortOrder))
            {
                // Inspections are taken in collection order; only sections are sorted.
                foreach (var inspection in _model.SectionInspections.Where(i => i.INS_Section_FK == section.OBJ_PK))
                {
                    // Get all row data
                    string observationClip1 = null;
                    string observationClip2 = null;
                    string inspectionDirectionText = null;
                    // Lateral length, lateral clock and the time counter are never filled in this
                    // method, so they stay null unless ModifyMapping sets them.
                    string lateralLength = null;
                    string lateralClock = null;
                    string timeCounter = null;
                    string clientName = null;
                    string clientRef = null;
                    string contractorRef = null;

                    // Check measured section direction
                    bool inspectionDirectionFromTo;
                    // Code 1 is downstream and 2 is upstream. Any other value, including null,
                    // counts as unknown and, like upstream, makes the to-node the start node.
                    if (inspection.INS_InspectionDir == 1) // downsream direction
                    {
                        inspectionDirectionFromTo = true;
                        inspectionDirectionText = TEXT_INSPECTION_DIRECTION_DOWNSTREAM;
                    }
                    else if (inspection.INS_InspectionDir == 2) // upsream direction
                    {
                        inspectionDirectionFromTo = false;
                        inspectionDirectionText = TEXT_INSPECTION_DIRECTION_UPSTREAM;
                    }
                    else // unknown
                    {
                        inspectionDirectionFromTo = false;
                        inspectionDirectionText = TEXT_INSPECTION_DIRECTION_UNKNOWN;
                    }

                    // Observation Data
                    // Cut pictures from observations
                    var observations = _model.SectionObservations.Where(o => o.OBS_Inspection_FK == inspection.INS_PK);
                    if (observations.Count() > 0)
                    {
                        // The ordered key list only decides which media belong to this inspection;
                        // the media keep the order of SectionObservationMedias.
                        var ovservationPkList = observations.OrderBy(o => o.OBS_SortOrder).Select(o => o.OBS_PK).ToList();
                        var medias = _model.SectionObservationMedias.Where(m => ovservationPkList.Contains(m.OMM_Observation_FK) && m.OMM_Type == "CLI").ToList();
                        // Only the first two clip media become Clip1 and Clip2. Any further clips
                        // are not attached to the header row.
                        if (medias.Count > 0)
                        {
                            observationClip1 = ExportMediaFile(medias[0]);
                        }
                        if (medias.Count > 1)
                        {
                            observationClip2 = ExportMediaFile(medias[1]);
                        }
                        timeCounter = null; // Not applicable
                    }
                    // Client
                    clientName = GetParticipant(inspection, "CLI")?.P_Name1?.Replace(";", ",");
                    // Job
                    var job = GetJob(inspection);
                    // Semicolons in the job number and contract number are replaced with commas,
                    // as for the client name.
                    clientRef = job?.JOB_Number?.Replace(";", ",");
                    contractorRef = job?.JOB_ContractNumber?.Replace(";", ",");
                    // Operator
                    var op = GetOperator(inspection);

                    // Nodes
                    var fromNode = GetFromNode(section);
                    // A missing node leaves its key null in the row, and node lookups do not skip
                    // deleted nodes. In the row below, Size1 and Size2 are rounded to whole
                    // numbers by "F0" and PipeLength uses the comma separator. Cleaned is yes only
                    // for the value 1, so null gives no.
                    var toNode = GetToNode(section);

                    // Add data
                    var tvAdm = new TvAdm()
                    {
                        InspectionId = GetInspectionNumber(inspection.INS_PK),
                        FromNodeKey = fromNode?.OBJ_Key,
                        ToNodeKey = toNode?.OBJ_Key,
                        ClientReference = clientRef,
                        InspectionStartNode = inspectionDirectionFromTo ? fromNode?.OBJ_Key : toNode?.OBJ_Key,
                        LengthToLateral = lateralLength,
                        ClockOfLateral = lateralClock,
                        ClientName = clientName,
                        City = section.OBJ_City,
                        Street = section.OBJ_Street,
                        InspectionDirection = inspectionDirectionText,
                        InspectionStandard = inspection.INS_Standard,
                        InspectionStartDate = inspection.INS_StartDate?.ToString(TV31Consts.DATE_FORMAT),
                        InspectionStartTime = inspection.INS_StartTime?.ToString(TV31Consts.TIME_FORMAT),
                        OperatorName = op?.OP_Key,
                        ContractorReference = contractorRef,
                        VideoType = inspection.INS_VideoType,
                        VideoRef = inspection.INS_VideoRef,
                        Clip1 = observationClip1,
                        Clip2 = observationClip2,
                        TimeCounter = timeCounter,
                        Purpouse = inspection.INS_Purpose,
                        Shape = section.OBJ_Shape,
                        Size1 = section.OBJ_Size1.HasValue ? section.OBJ_Size1.Value.ToString("F0") : null,
                        Size2 = section.OBJ_Size2.HasValue ? section.OBJ_Size2.Value.ToString("F0") : null,
                        Material = section.OBJ_Material,
                        Lining = section.OBJ_Lining,
                        LiningType = section.OBJ_LiningType,
                        LiningMaterial = section.OBJ_LiningMaterial,
                        PipeLength = section.OBJ_PipeLength.HasValue ? section.OBJ_PipeLength.Value.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo) : null,
                        SectionType = section.OBJ_SectionType,
                        ProcesingMemo = inspection.INS_ProcessingMemo,
                        Weather = inspection.INS_Weather,
                        Temperature = inspection.INS_Temperature,
                        Drainage = inspection.INS_Drainage,
                        Cleaned = inspection.INS_Cleaned == 1 ? TEXT_YES : TEXT_NO,
                        RehabMethod = inspection.INS_RehabMethod,
                        Memo = inspection.INS_Memo
                    };
                    // Mapping modification customization
                    ModifyMapping(tvAdm, section, inspection, fromNode, toNode);
                    // The row is added after ModifyMapping, so any changes a subclass makes reach
                    // the exported row.
                    _exportModel.TvAdms.Add(tvAdm);
                }
            }
        }

        /// <summary>
        /// Extension point for subclasses to adjust a TvAdm row before it is added. The base
        /// version leaves the row unchanged.
        /// </summary>
        internal virtual void ModifyMapping(TvAdm tvAdm, SECTION section, SECINSP inspection, NODE fromNode, NODE toNode)
        {
            
        }

        /// <summary>
        /// Returns null for null media. Otherwise it returns the file name that PrepareMediaModel
        /// passes to the callback. The result stays an empty string if the media is neither
        /// SECOBSMM nor NODOBSMM, or if the callback has not been invoked by the time
        /// PrepareMediaModel returns.
        /// </summary>
        internal virtual string ExportMediaFile(IObservationMedia observationMedia)
        {
            if (observationMedia == null)
                return null;

            string mediaFileName = String.Empty;

            // The folder is chosen from the media type before the subtype test; it is null for
            // types other than clips and pictures.
            var exportEntryFolder = GetExportFolder(observationMedia);

            var observationSectionMedia = observationMedia as SECOBSMM;
            if (observationSectionMedia != null)
            {
                // The callback stores the name in the local variable, which is read only after
                // this call returns.
                PrepareMediaModel(observationSectionMedia, x => mediaFileName = x, exportEntryFolder);
            }
            else
            {
                var observationNodeMedia = observationMedia as NODOBSMM;
                if (observationNodeMedia != null)
                {
                    PrepareMediaModel(observationNodeMedia, x => mediaFileName = x, exportEntryFolder);
                }
            }

            return mediaFileName;
        }

        /// <summary>
        /// Maps a media item to a subfolder of the export file's directory. Clips ("CLI") go to
        /// Video and types starting with "PI" go to Picture, under Sec for section media and Nod
        /// for everything else. Example: for an export file in folder Out, a section clip goes to
        /// Out\Video\Sec.
        /// </summary>
        internal virtual String GetExportFolder(IObservationMedia observationMedia)
        {
            if (observationMedia == null)
                return null;

            // Any media that is not SECOBSMM takes the node branch, not only NODOBSMM.
            bool isSectionObservation = observationMedia is SECOBSMM;
            var exportFolder = Path.GetDirectoryName(_config.ExportFileName);
            string exportEntryFolder = null;
            if (isSectionObservation)
            {
                if (observationMedia.OMM_Type == "CLI")
                {
                    exportEntryFolder = Path.Combine(exportFolder, "Video\\Sec");
                }
                else if (observationMedia.OMM_Type.StartWithSafe("PI"))
                {
                    exportEntryFolder = Path.Combine(exportFolder, "Picture\\Sec");
                }
            }
            else
            {
                if (observationMedia.OMM_Type == "CLI")
                {
                    exportEntryFolder = Path.Combine(exportFolder, "Video\\Nod");
                }
                else if (observationMedia.OMM_Type.StartWithSafe("PI"))
                {
                    exportEntryFolder = Path.Combine(exportFolder, "Picture\\Nod");
                }
            }

            // Null for null media and for any type other than "CLI" or a "PI" prefix, such as
            // "SCA".
            return exportEntryFolder;
        }


        /// <summary>
        /// Writes one TvDat row per observation of each inspection of each non-deleted section, in
        /// observation sort order. For each observation it also exports the clip, the two pictures
        /// and any screen capture.
        /// </summary>
        internal void CreateTvDat()
        {
            // Base folder for screen captures, which go to their own Module path instead of the
            // folders chosen by GetExportFolder.
            var exportFolder = Path.GetDirectoryName(_config.ExportFileName);

            foreach (var section in _model.Sections.Where(s => !s.OBJ_Deleted.HasValue).OrderBy(s => s.OBJ_SortOrder))
            {
                foreach (var inspection in _model.SectionInspections.Where(i => i.INS_Section_FK == section.OBJ_PK))
                {
                    foreach (var observation in _model.SectionObservations.Where(o => o.OBS_Inspection_FK == inspection.INS_PK).OrderBy(o => o.OBS_SortOrder))
                    {
                        // In the row, TimeCounter keeps at most the first eight characters and
                        // Grade is rounded to a whole number. Character1 falls back to
                        // OBS_O1_Value when OBS_Char1 is empty, and the chosen value then goes
                        // through GetCharCode.
                        string defectCode = string.Empty;
                        string constructionCode = string.Empty;
                        string picture1FileName = string.Empty;
                        string picture2FileName = string.Empty;
                        string videoFileName = string.Empty;

                        // An op code with three characters after trimming is a defect code. Any
                        // other code except "V" is a construction code, and "V" fills neither. The
                        // code is stored untrimmed, and a null op code fails the length test and
                        // ends up as a null construction code.
                        if (observation.OBS_OpCode?.Trim().Length == 3)
                        {
                            defectCode = observation.OBS_OpCode;
                        }
                        else if (observation.OBS_OpCode != "V")
                        {
                            constructionCode = observation.OBS_OpCode;
                        }
                        // Only the first media of each type per observation is used. A missing one
                        // makes ExportMediaFile return null, so the row field becomes null, not
                        // empty.
                        var mediumClip = _model.SectionObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "CLI");
                        videoFileName = ExportMediaFile(mediumClip);
                        // Pictures
                        var mediaPicture1 = _model.SectionObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "PI1");
                        picture1FileName = ExportMediaFile(mediaPicture1);
                        var mediaPicture2 = _model.SectionObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "PI2");
                        picture2FileName = ExportMediaFile(mediaPicture2);
                        var mediaScreenCapture = _model.SectionObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "SCA");
                        if (mediaScreenCapture != null)
                        {
                            // A screen capture goes to Module\<OMM_FilePath>\Sec under the export
                            // folder. It is passed to PrepareMediaModel with a callback that
                            // ignores the name, so the row does not reference it.
                            var exportEntryFolder = Path.Combine(exportFolder, "Module", mediaScreenCapture.OMM_FilePath, "Sec");
                            PrepareMediaModel(mediaScreenCapture, x => { }, exportEntryFolder);
                        }

                        // Add entries
                        _exportModel.TvDats.Add(new TvDat
                        {
                            InspectionId = GetInspectionNumber(inspection.INS_PK),
                            Distance = observation.OBS_Distance?.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo),
                            TimeCounter = observation.OBS_TimeCtr.SubstringSafe(0, 8),
                            CDCode = GetContinuousDefectCode(observation),
                            DefectCode = defectCode,
                            Grade = observation.OBS_RateValue?.ToString("F0"),
                            ConstructionCode = constructionCode,
                            Character1 = GetCharCode(string.IsNullOrEmpty(observation.OBS_Char1) ? observation.OBS_O1_Value : observation.OBS_Char1),
                            Unit = observation.OBS_U1_Value,
                            ClockPos1 = observation.OBS_ClockPos1?.ToString(),
                            ClockPos2 = observation.OBS_ClockPos2?.ToString(),
                            WaterLevel = observation.OBS_WaterLevel?.ToString("F0"),
                            Photo1 = picture1FileName,
                            Photo2 = picture2FileName,
                            Video = videoFileName,
                            Memo = observation.OBS_Memo
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Builds the continuous-defect marker: "A" when OBS_CD_Code2 is "1" and "B" for any other
        /// non-blank value, followed by OBS_CD_Code1 without its first character, parsed as an
        /// integer so leading zeros drop. Example: Code1 "S03" with Code2 "1" gives "A3", and with
        /// Code2 "9" it gives "B3".
        /// </summary>
        internal static string GetContinuousDefectCode(IObservation observation)
        {
            // Returns null when either code is blank or Code1 has no character after the first.
            if (String.IsNullOrWhiteSpace(observation.OBS_CD_Code2) || String.IsNullOrWhiteSpace(observation.OBS_CD_Code1) || observation.OBS_CD_Code1.Length < 2)
            {
                return null;
            }

            // The remainder of Code1 must be an integer string; otherwise Int32.Parse throws a
            // FormatException.
            return (observation.OBS_CD_Code2 == "1" ? "A" : "B") + Int32.Parse(observation.OBS_CD_Code1.Substring(1)).ToString();
        }

        /// <summary>
        /// Writes one BrAdm row per node inspection that has at least one observation, for each
        /// non-deleted node in sort order. Its id is "BR" followed by the shared inspection number.
        /// </summary>
        internal void CreateBrAdm()
        {
            // Declared outside the loops but assigned again for every row before use, so no value
            // carries over from one inspection to the next.
            string clientName = null;
            string clientRef = null;
            string contractorRef = null;

            foreach (var node in _model.Nodes.Where(n => !n.OBJ_Deleted.HasValue).OrderBy(n => n.OBJ_SortOrder))
            {
                // Inspections without observations are skipped below, so they never take an
                // inspection number here.
                foreach (var inspection in _model.NodeInspections.Where(i => i.INS_Node_FK == node.OBJ_PK))
                {
                    // The outlet node directions
                    var outletNode = _model.NodeEntries.FirstOrDefault(n => n.NOE_Node_FK == node.OBJ_PK && n.NOE_Type == "OUL");

                    // Without a template reference the template is null, which leaves VideoType,
                    // Drainage, Weather and Cleaned null in the row.
                    var template = inspection.INS_Template_REF.HasValue ? TemplateCatalogProvider.GetWCTemplate(inspection.INS_Template_REF.Value) : null;

                    // Generate only if there are observations
                    if (_model.NodeInspections.Any(i => i.INS_Node_FK == node.OBJ_PK) && _model.NodeObservations.Any(o => o.OBS_Inspection_FK == inspection.INS_PK))
                    {
                        // Client
                        clientName = GetParticipant(inspection, "CLI")?.P_Name1?.Replace(";", ",");
                        // Job
                        var job = GetJob(inspection);
                        clientRef = job?.JOB_Number?.Replace(";", ",");
                        contractorRef = job?.JOB_ContractNumber?.Replace(";", ",");
                        // Operator
                        var op = GetOperator(inspection);
                        // Convert POINT WKT to 3 coordinates
                        var coords = global::TORLATIX.Data.ShapeWKTHelper.FromWKTPoint(node.OBJ_Shape_WKT);
                        // The parsed point is indexed 0 to 2 for X, Y and Z, so it must have three
                        // entries. A missing coordinate stays null in the row.
                        var coordX = coords[0]?.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo) ?? null;
                        var coordY = coords[1]?.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo) ?? null;
                        var coordZ = coords[2]?.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo) ?? null;
                        decimal? coordZGround = null;
                        // Ground level is derived only when there is a Z value and the node has an
                        // "OUL" outlet entry with a drop. It is Z minus the drop, for example 12.5
                        // - 2.0 = 10.5, written with the comma separator.
                        if (coords[2].HasValue && outletNode != null)
                        {
                            if (outletNode.NOE_Drop != null)
                            {
                                coordZGround = coords[2] - outletNode.NOE_Drop;
                            }
                        }

                        // In the row, VideoType, Drainage, Weather and Cleaned are the template's
                        // NODINSP mapping of the raw inspection values. Version is always "TV_31".
                        var brAdm = new BrAdm()
                        {
                            InspectionId = "BR" + GetInspectionNumber(inspection.INS_PK),
                            ClientName = clientName,
                            ClientReference = clientRef,
                            City = node.OBJ_City,
                            Street = node.OBJ_Street,
                            Situation = node.OBJ_Situation,
                            Lining = node.OBJ_Lining,
                            LiningType = node.OBJ_LiningType,
                            NodeType = node.OBJ_NodeType,
                            NodeId = node.OBJ_Key,
                            CoordX = coordX,
                            CoordY = coordY,
                            CoordZ = coordZ,
                            CoordZGround = coordZGround?.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo) ?? null,
                            InspectionStandard = inspection.INS_Standard,
                            ContractorReference = contractorRef,
                            InspectionStartDate = inspection.INS_StartDate?.ToString(TV31Consts.DATE_FORMAT),
                            InspectionStartTime = inspection.INS_StartTime?.ToString(TV31Consts.TIME_FORMAT),
                            OperatorName = op?.OP_Key,
                            VideoType = template?.GetTemplateValue("NODINSP", "INS_VideoType", inspection.INS_VideoType),
                            VideoRef = inspection.INS_VideoRef,
                            VerticaLReferencePoint = inspection.INS_AxialRef,
                            CircularReferencePoint = inspection.INS_RadialRef,
                            MethodOfInspection = inspection.INS_Method,
                            Purpose = inspection.INS_Purpose,
                            Version = "TV_31",
                            Drainage = template?.GetTemplateValue("NODINSP", "INS_Drainage", inspection.INS_Drainage),
                            Weather = template?.GetTemplateValue("NODINSP", "INS_Weather", inspection.INS_Weather),
                            Temperature = inspection.INS_Temperature,
                            Gas = inspection.INS_Atmosphere,
                            Cleaned = template?.GetTemplateValue("NODINSP", "INS_Cleaned", inspection.INS_Cleaned?.ToString()),
                            Comment = inspection.INS_Memo,
                            AbortReason = inspection.INS_AbortReason
                        };
                        // Mapping modification customization
                        ModifyMapping(brAdm, node, inspection);
                        // The row is added after ModifyMapping, so any changes a subclass makes
                        // are kept.
                        _exportModel.BrAdms.Add(brAdm);
                    }
                }
            }
        }

        /// <summary>
        /// Extension point for subclasses to adjust a BrAdm row before it is added. The base
        /// version does nothing.
        /// </summary>
        internal virtual void ModifyMapping(BrAdm brAdm, NODE node, NODINSP inspection)
        {
            
        }

        /// <summary>
        /// Writes one BrDat row per observation of each node inspection, in sort order. For each
        /// observation it classifies the op code, sets the sign of the depth and pairs the start of
        /// a continuous defect with its end.
        /// </summary>
        internal void CreateBrDat()
        {
            int depthMultiplyWithMinusOne = -1;
            // Codes in this set are checked first and are written as construction codes.
            HashSet<String> continuousDefectCodes = new HashSet<string> { "BET", "TBE", "FÖH", "NIV", "LOK", "KON", "STE", "BRU", "MED", "AS", "TAL", "FTL", "FAL", "RP", "BOT", "FIL", "MÄT" };
            // Codes in this set are written as defect codes. A code in neither set is a defect
            // code if it has three characters and a construction code otherwise. Example: "RP" is
            // a defect code although it has two characters, while "BET" is a construction code
            // although it has three.
            HashSet<String> pointObservationCodes = new HashSet<string> { "DEF", "SPR", "RBR", "YTS", "INH", "FEA", "FEG", "DEA", "INT", "FOG", "FÖV", "PRF", "FBD", "FBE", "FFI", "FST", "FMD", "FÖR", "ROT", "UTF", "SED", "FRF", "INL", "KAM", "VAT" };

            foreach (var node in _model.Nodes.Where(n => !n.OBJ_Deleted.HasValue).OrderBy(n => n.OBJ_SortOrder))
            {
                foreach (var inspection in _model.NodeInspections.Where(i => i.INS_Node_FK == node.OBJ_PK))
                {
                    foreach (var observation in _model.NodeObservations.Where(o => o.OBS_Inspection_FK == inspection.INS_PK).OrderBy(o => o.OBS_SortOrder))
                    {
                        string constructionCode = string.Empty;
                        string defectCode = string.Empty;
                        string imageFile1 = string.Empty;
                        string imageFile2 = string.Empty;
                        // In the row, Depth is empty, not null, when missing, and Unit is always
                        // "Meter". Metric1 and Metric2 use plain ToString, so their separator
                        // follows the current culture. A TimeCounter that parses as a date or time
                        // is rewritten as HH:mm:ss, so "1:02:03" becomes "01:02:03"; otherwise it
                        // is kept as it is.
                        string videoFile = string.Empty;

                        // The op code must not be null, because it is trimmed without a null
                        // check.
                        string obsCode = observation.OBS_OpCode.Trim();
                        if (continuousDefectCodes.Contains(obsCode))
                        {
                            constructionCode = obsCode;
                        }
                        else if (pointObservationCodes.Contains(obsCode))
                        {
                            defectCode = obsCode;
                        }
                        else if (obsCode.Length == 3)
                        {
                            defectCode = obsCode;
                        }
                        else
                        {
                            constructionCode = obsCode;
                        }

                        // Multuply ONLY constant values
                        decimal? depth = observation.OBS_Depth;
                        // Depth is negated only for the axial references "ÖVL" and "ANNAN", so 1.2
                        // becomes -1.2. The continuous-defect metrics below read the raw depths,
                        // so they are never negated.
                        if (depth != null && (inspection.INS_AxialRef == "ÖVL" || inspection.INS_AxialRef == "ANNAN"))
                        {
                            depth = depth * depthMultiplyWithMinusOne;
                        }

                        // Find length
                        decimal? length = null;
                        // Both stay null unless this observation starts a continuous defect.
                        decimal? endDepth = null;

                        // As for sections, only the first clip and the first PI1 and PI2 pictures
                        // of each observation are exported, and a missing one gives null.
                        var videoMedia = _model.NodeObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "CLI");
                        videoFile = ExportMediaFile(videoMedia);
                        var pictureMedia1 = _model.NodeObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "PI1");
                        imageFile1 = ExportMediaFile(pictureMedia1);
                        var pictureMedia2 = _model.NodeObservationMedias.FirstOrDefault(m => m.OMM_Observation_FK == observation.OBS_PK && m.OMM_Type == "PI2");
                        imageFile2 = ExportMediaFile(pictureMedia2);

                        // Setup continuous defect
                        if (observation.OBS_CD_Code2 == "1")
                        {
                            // A start observation (Code2 "1") looks for its end in the same
                            // inspection: an observation with Code2 "9" and the same Code1 after
                            // the first character. A null Code1 gives a null key, so no end is
                            // found and Metric2 stays null.
                            var continuousDefectOrderCurrent = observation.OBS_CD_Code1?.Substring(1);
                            var endObservation = _model.NodeObservations.FirstOrDefault(o => o.OBS_Inspection_FK == inspection.INS_PK && IsContinuousDefectEndObservation(o, continuousDefectOrderCurrent));
                            // Metric1 is the start observation's depth and Metric2 the end
                            // observation's depth. Without a matching end, only Metric1 is set.
                            length = observation.OBS_Depth;
                            endDepth = endObservation?.OBS_Depth;
                        }

                        // Add entry
                        _exportModel.BrDats.Add(new BrDat
                        {
                            InspectionId = "BR" + GetInspectionNumber(inspection.INS_PK),
                            Depth = depth != null ? depth.Value.ToString(TV31Consts.DECIMAL_FORMAT_FIXED_POINT, DecimalFormatInfo) : string.Empty,
                            ClockPos1 = observation.OBS_ClockPos1?.ToString(),
                            ClockPos2 = observation.OBS_ClockPos2?.ToString(),
                            DefectCode = defectCode,
                            ConstructionCode = constructionCode,
                            Grade = observation.OBS_RateValue?.ToString("F0", DecimalFormatInfo),
                            Character1 = GetCharCode(string.IsNullOrEmpty(observation.OBS_Char1) ? observation.OBS_O1_Value : observation.OBS_Char1),
                            Character2 = GetCharCode(string.IsNullOrEmpty(observation.OBS_Char2) ? observation.OBS_O2_Value : observation.OBS_Char2),
                            Metric1 = length?.ToString(),
                            Metric2 = endDepth?.ToString(),
                            Unit = "Meter",
                            TimeCounter = DateTime.TryParse(observation.OBS_TimeCtr, out DateTime timeCtrDateTime) ? timeCtrDateTime.ToString("HH:mm:ss") : observation.OBS_TimeCtr,
                            Picture1 = imageFile1,
                            Picture2 = imageFile2,
                            Video = videoFile,
                            Memo = observation.OBS_Memo
                        });
                    }
                }
            }
        }


        /// <summary>
        /// Writes one ProfilAdm header per inspection of each non-deleted section, in the same
        /// order as CreateTvAdm. The inspections already have numbers, so the ids match the TvAdm
        /// rows.
        /// </summary>
        internal void CreateProfilAdm()
        {
            foreach (var section in _model.Sections.Where(s => !s.OBJ_Deleted.HasValue).OrderBy(s => s.OBJ_SortOrder))
            {
                foreach (var inspection in _model.SectionInspections.Where(i => i.INS_Section_FK == section.OBJ_PK))
                {
                    // Check measured section direction
                    bool inspectionDirectionFromTo = inspection.INS_InspectionDir == 1; // downsream direction

                    // Client
                    string clientName = GetParticipant(inspection, "CLI")?.P_Name1?.Replace(";", ",");
                    // Job
                    var job = GetJob(inspection);
                    // Only the job number is used here; the contract number is not part of this
                    // row.
                    string clientRef = job?.JOB_Number?.Replace(";", ",");

                    // Calculate inverts from invert/or depth
                    decimal? startInvert = null;
                    decimal? endInvert = null;
                    // Node inverts are used when the from-node invert is set; otherwise both
                    // values come from the node depths. The to-side follows the from-side's
                    // choice, so a set from-invert with a missing to-invert gives a null end
                    // value.
                    if (section.OBJ_FromNodeInvert != null)
                    {
                        startInvert = section.OBJ_FromNodeInvert;
                        endInvert = section.OBJ_ToNodeInvert;
                    }
                    else
                    {
                        startInvert = section.OBJ_FromNodeDepth;
                        endInvert = section.OBJ_ToNodeDepth;
                    }

                    // Nodes
                    var fromNode = GetFromNode(section);
                    var toNode = GetToNode(section);
                    // Operator
                    var op = GetOperator(inspection);

                    // In the row, Steep is yes only when OBJ_Steep is true and Cleaned only for
                    // the value 1. Customer depths and the height difference use the general
                    // format with the comma separator.
                    _exportModel.ProfilAdms.Add(new ProfilAdm
                    {
                        InspectionId = GetInspectionNumber(inspection.INS_PK),
                        FromNodeKey = fromNode?.OBJ_Key,
                        ToNodeKey = toNode?.OBJ_Key,
                        ClientReference = clientRef,
                        InspectionStartNode = inspectionDirectionFromTo ? fromNode?.OBJ_Key : toNode?.OBJ_Key,
                        InspectionStartDate = inspection.INS_StartDate?.ToString(TV31Consts.DATE_FORMAT),
                        InspectionStartTime = inspection.INS_StartTime?.ToString(TV31Consts.TIME_FORMAT),
                        OperatorName = op?.OP_Key,
                        ClientName = clientName,
                        City = section.OBJ_City,
                        Street = section.OBJ_Street,
                        InspectionMethod = inspection.INS_Method,
                        CustomersFromNodeDepth = inspection.INS_FromNodeDepthCust?.ToString(TV31Consts.DECIMAL_FORMAT_GENERAL, DecimalFormatInfo),
                        CustomersToNodeDepth = inspection.INS_ToNodeDepthCust?.ToString(TV31Consts.DECIMAL_FORMAT_GENERAL, DecimalFormatInfo),
                        LevelFromClient = inspection.INS_HeightMeaLocationOperator,
                        StartNodeInvert = startInvert.ToString(TV31Consts.DECIMAL_FORMAT_GENERAL, DecimalFormatInfo),
                        EndNodeInvert = endInvert.ToString(TV31Consts.DECIMAL_FORMAT_GENERAL, DecimalFormatInfo),
                        LevelWhenMeasuring = inspection.INS_HeightMeaLocationClient,
                        QualiyOfMeasurmentLevel = inspection.INS_HeightQuality,
                        DeviationLevelDifference = inspection.INS_HeightDiff?.ToString(TV31Consts.DECIMAL_FORMAT_GENERAL, DecimalFormatInfo),
                        QualityClass = inspection.INS_EvalType,
                        Steep = section.OBJ_Steep == true ? TEXT_YES : TEXT_NO,
                        Drainage = inspection.INS_Drainage,
                        Cleaned = inspection.INS_Cleaned == 1 ? TEXT_YES : TEXT_NO,
                        RehabMethod = inspection.INS_RehabMethod,
                        PipeLength = section.OBJ_PipeLength.ToString(TV31Consts.DECIMAL_FORMAT_GENERAL, DecimalFormatInfo),
                        Memo = inspection.INS_Memo
                    });
                }
            }
        }

        /// <summary>
        /// Writes ProfilDat rows for each non-deleted measurement of a numbered section inspection,
        /// in measurement sort order. Each point's height change is added to a running height that
        /// starts at the start invert. The total gap to the end invert is then spread evenly over
        /// every step after the first, so the last height equals the end invert.
        /// </summary>
        internal void CreateProfilDat()
        {
            foreach (var measurement in _model.MeasurementSections.Where(m => !m.MES_Deleted.HasValue && m.MES_Inspection_FK != null && m_inspectionNumbers.Keys.Contains((Guid)m.MES_Inspection_FK))
                                                                  .OrderBy(m => m.MES_SortOrder))
            {
                // Only non-deleted points with an X value are ordered and used.
                var validPoints = measurement.SECMP.Where(t => !t.MP_Deleted.HasValue && t.MP_X_Value.HasValue).ToList();
                // Measurements without a usable point produce no rows. This also ensures that the
                // height and order helpers below find a first and a last point.
                if (validPoints.Count > 0)
                {
                    var inspection = measurement.SECINSP;

                    // Both heights are node inverts of the section, chosen by chainage direction
                    // and inspection direction. A missing invert counts as 0.
                    var heightAtStart = GetHeightAtStartOrEnd(measurement, true);
                    var heightAtEnd = GetHeightAtStartOrEnd(measurement, false);
                    var heightAccumulatedInclination = heightAtStart;

                    // Points are ordered by distance in the same direction as their sort order
                    // ran. This keeps the runs between points positive when chainage counts down.
                    var orderedPoints = IsPointsDistanceOrderAscending(measurement) ? validPoints.OrderBy(m => m.MP_X_Value.Value) : validPoints.OrderByDescending(m => m.MP_X_Value.Value);

                    // Starting at the first point's own distance makes its run 0, and with
                    // previousZ at 0 its change is 0, so the first point sits exactly at the start
                    // height.
                    decimal previousDist = orderedPoints.FirstOrDefault()?.MP_X_Value ?? 0;
                    decimal previousZ = 0;

                    List<InclinationMeasurement> inclinitionMeasurements = new List<InclinationMeasurement>();

                    foreach (var point in orderedPoints)
                    {
                        var currentDist = point.MP_X_Value ?? 0;
                        var currentZ = point.MP_Y_Value ?? 0;

                        // Run from the previous point. It is zero or positive when the points are
                        // in ascending order and zero or negative when they are in descending
                        // order.
                        var distance = currentDist - previousDist;
                        // Second-order height step per point: slope change times half the squared
                        // run plus the previous slope times the run, with both slopes scaled by
                        // 0.01. Example: previous Z of 2, current Z of 3, and a 10 unit run give
                        // 1*0.01*100*0.5 + 2*0.01*10 = 0.5 + 0.2 = 0.7.
                        var currentHeightInclination = (currentZ - previousZ) * 0.01m * distance * distance * 0.5m + previousZ * 0.01m * distance;
                        heightAccumulatedInclination = heightAccumulatedInclination + currentHeightInclination;

                        // Every point of this measurement carries the same inspection number.
                        var inclitionMeasurement = new InclinationMeasurement()
                        {
                            AtDistance = currentDist,
                            ChangeInclination = currentHeightInclination,
                            HeightAtMesuringPoint = heightAccumulatedInclination,
                            Id = GetInspectionNumber(inspection.INS_PK)
                        };

                        inclinitionMeasurements.Add(inclitionMeasurement);

                        previousDist = currentDist;
                        previousZ = currentZ;
                    }

                    // The list is not empty here, because validPoints had at least one entry.
                    decimal totalInclination = inclinitionMeasurements.LastOrDefault().HeightAtMesuringPoint;
                    // Correction per step: the gap between the end height and the accumulated last
                    // height, divided by the number of steps after the first point. A single point
                    // gets no correction. Example: start 10 and a second point with an uncorrected
                    // change of 1.1 give 11.1. With an end height of 9.9 the margin is -1.2, so
                    // the second change becomes -0.1 and its height 9.9.
                    var errorMargin = inclinitionMeasurements.Count > 1 ? (heightAtEnd - totalInclination) / (inclinitionMeasurements.Count - 1) : 0m;

                    InclinationMeasurement mbefore = null;
                    foreach (var m in inclinitionMeasurements)
                    {
                        // The first point keeps its zero change and the start height. Each later
                        // point gets the margin, and its height is rebuilt from the corrected
                        // previous height.
                        if (mbefore != null)
                        {
                            m.ChangeInclination += errorMargin;
                            m.HeightAtMesuringPoint = mbefore.HeightAtMesuringPoint + m.ChangeInclination;
                        }

                        // Values are written with up to four decimals and a comma separator, so
                        // 0.7 becomes "0,7".
                        _exportModel.ProfilDats.Add(new ProfilDat()
                        {
                            InspectionId = m.Id,
                            ChangeInMM = m.ChangeInclination.ToString("0.####", DecimalFormatInfo),
                            Distance = m.AtDistance.ToString("0.####", DecimalFormatInfo),
                            WaterLevelAtMeasurement = m.HeightAtMesuringPoint.ToString("0.####", DecimalFormatInfo)
                        });

                        mbefore = m;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a stable number per inspection key: the first call for a key assigns the next
        /// counter value, and later calls return the same one. Example: keys A, B, A give 1, 2, 1.
        /// A null key returns null and uses up no number.
        /// </summary>
        internal String GetInspectionNumber(Guid? inspectionPk)
        {
            if (!inspectionPk.HasValue)
            {
                return null;
            }

            if (m_inspectionNumbers.TryGetValue(inspectionPk.Value, out int ret))
            {
                return ret.ToString();
            }

            // The counter is incremented before use, so numbers start at 1 and continue across the
            // section and node builders.
            m_inspectionNumber++;
            m_inspectionNumbers.Add(inspectionPk.Value, m_inspectionNumber);
            return m_inspectionNumber.ToString();
        }

        /// <summary>
        /// Finds the first job-participant link of the inspection's job with the given type (here
        /// always "CLI"), then the participant that link references. Returns null if either is
        /// missing.
        /// </summary>
        internal PARTICIPANT GetParticipant(IObjectInspection inspection, string type)
        {
            var firstJob = _model.Jobpxs.FirstOrDefault(j => j.JPX_Job_FK == inspection.INS_Job_FK && j.JPX_Type == type);
            if (firstJob != null)
            {
                var firstParticipant = _model.Participants.FirstOrDefault(p => p.P_PK == firstJob.JPX_Participant_REF);
                if (firstParticipant != null)
                {
                    return firstParticipant;
                }
            }
            return null;
        }

        /// <summary>
        /// Operator referenced by the inspection, or null when no operator matches.
        /// </summary>
        internal OPERATOR GetOperator(IObjectInspection inspection)
        {
            var op = _model.Operators.FirstOrDefault(o => o.OP_PK == inspection.INS_Operator_REF);
            if (op != null)
            {
                return op;
            }
            return null;
        }

        /// <summary>
        /// Job the inspection belongs to, or null when no job matches.
        /// </summary>
        internal JOB GetJob(IObjectInspection inspection)
        {
            var job = _model.Jobs.FirstOrDefault(t => t.JOB_PK == inspection.INS_Job_FK);
            if (job != null)
            {
                return job;
            }
            return null;
        }

        /// <summary>
        /// Maps "Vertikal" to "VERTI", returns null for a null or empty text and passes everything
        /// else through unchanged.
        /// </summary>
        internal String GetCharCode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            if (text == "Vertikal")
                return "VERTI";

            return text;
        }

        /// <summary>
        /// Searches all nodes, deleted ones included. Returns null when no node matches the
        /// reference.
        /// </summary>
        internal NODE GetFromNode(SECTION section)
        {
            var node = _model.Nodes.FirstOrDefault(n => n.OBJ_PK == section.OBJ_FromNode_REF);
            if (node != null)
            {
                return node;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetFromNode, for the section's to-node reference.
        /// </summary>
        internal NODE GetToNode(SECTION section)
        {
            var node = _model.Nodes.FirstOrDefault(n => n.OBJ_PK == section.OBJ_ToNode_REF);
            if (node != null)
            {
                return node;
            }
            return null;
        }

        /// <summary>
        /// Returns the invert at the start or the end of a measurement's run. With chainage rising
        /// along sort order and an inspection that is not upstream, the start is the from-node
        /// invert and the end is the to-node invert. An upstream inspection (direction 2) or
        /// falling chainage swaps them, and both together swap them back.
        /// </summary>
        internal decimal GetHeightAtStartOrEnd(SECMES measurement, bool atStart)
        {
            // SECINSP and its SECTION must be loaded, and the measurement must have at least one
            // valid point, because firstMp and endMp are used without null checks.
            var inspection = measurement.SECINSP;
            var section = inspection.SECTION;
            var points = measurement.SECMP.Where(t => !t.MP_Deleted.HasValue && t.MP_X_Value.HasValue).OrderBy(t => t.MP_SortOrder);
            var firstMp = points.FirstOrDefault();
            var endMp = points.LastOrDefault();
            // Check direction, when driving from manhole the drive of chainage is from 0-->end, otherwise from end-->0
            if (firstMp.MP_X_Value < endMp.MP_X_Value)
            {
                return inspection.INS_InspectionDir == 2
                    ? (atStart ? section.OBJ_ToNodeInvert.GetValueOrDefault() : section.OBJ_FromNodeInvert.GetValueOrDefault())
                    : (atStart ? section.OBJ_FromNodeInvert.GetValueOrDefault() : section.OBJ_ToNodeInvert.GetValueOrDefault());
            }
            else
            {
                return inspection.INS_InspectionDir == 2
                    ? (atStart ? section.OBJ_FromNodeInvert.GetValueOrDefault() : section.OBJ_ToNodeInvert.GetValueOrDefault())
                    : (atStart ? section.OBJ_ToNodeInvert.GetValueOrDefault() : section.OBJ_FromNodeInvert.GetValueOrDefault());
            }
        }

        /// <summary>
        /// True when the first valid point in sort order has a smaller X than the last. Equal
        /// values give false, so CreateProfilDat orders the points descending. At least one valid
        /// point is needed.
        /// </summary>
        internal bool IsPointsDistanceOrderAscending(SECMES measurement)
        {
            var points = measurement.SECMP.Where(t => !t.MP_Deleted.HasValue && t.MP_X_Value.HasValue).OrderBy(t => t.MP_SortOrder);
            var firstMp = points.FirstOrDefault();
            var endMp = points.LastOrDefault();

            return firstMp.MP_X_Value < endMp.MP_X_Value;
        }

        /// <summary>
        /// Reads m_inspectionNumbers, so the answer depends on which section inspections have
        /// already been numbered.
        /// </summary>
        internal bool HasInclinationData()
        {
            return _model.MeasurementSections.Any(m => !m.MES_Deleted.HasValue && m.MES_Inspection_FK != null && m_inspectionNumbers.Keys.Contains((Guid)m.MES_Inspection_FK));
        }

        /// <summary>
        /// Marks the end of a continuous defect: Code2 is "9" and Code1 after its first character
        /// equals the start's key.
        /// </summary>
        internal bool IsContinuousDefectEndObservation(NODOBS obs, String continuousDefectOrder)
        {
            return obs.OBS_CD_Code2 == "9" && obs.OBS_CD_Code1 != null && obs.OBS_CD_Code1.Substring(1).Equals(continuousDefectOrder);
        }

        /// <summary>
        /// Reads the country of the first project, upper-cased, and sets the yes/no texts, the
        /// direction texts and the output encoding. "FIN" and "EST" get Finnish and Estonian texts
        /// with Encoding.Default, and any other value gets the Swedish texts with code page 1252.
        /// At least one project with a non-null country must exist.
        /// </summary>
        internal void ConfigureExportTextAndEncoding()
        {
            var country = _model.Projects.FirstOrDefault().PRJ_Country.ToUpperInvariant();
            switch (country)
            {
                case "FIN":
                    {
                        TEXT_YES = "Kyllä";
                        TEXT_NO = "Ei";
                        TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Myötävirtaan";
                        TEXT_INSPECTION_DIRECTION_UPSTREAM = "Vastavirtaan";
                        TEXT_INSPECTION_DIRECTION_UNKNOWN = "Tuntematon";
                        _exportModel.Encoding = Encoding.Default;
                        break;
                    }
                case "EST":
                    {
                        TEXT_YES = "Jah";
                        TEXT_NO = "Ei";
                        TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Allavoolu";
                        TEXT_INSPECTION_DIRECTION_UPSTREAM = "Vastuvoolu";
                        TEXT_INSPECTION_DIRECTION_UNKNOWN = "Tundmatu";
                        _exportModel.Encoding = Encoding.Default;
                        break;
                    }
                default:
                    {
                        TEXT_YES = "Ja";
                        TEXT_NO = "Nej";
                        TEXT_INSPECTION_DIRECTION_DOWNSTREAM = "Medströms";
                        TEXT_INSPECTION_DIRECTION_UPSTREAM = "Motströms";
                        TEXT_INSPECTION_DIRECTION_UNKNOWN = "Okänt";
                        _exportModel.Encoding = Encoding.GetEncoding(1252);
                        break;
                    }
            }
        }
    }
}
