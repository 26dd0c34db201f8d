/*
 * Turns a parsed PACP/LACP 7 inspection model into ValvaRia entities and appends them to the
 * import model's lists: project, job, nodes, sections, operators, inspections, observations,
 * observation media and documents. HandleRequestInternal stores the config, the standard model,
 * the target model and the context in fields, then calls the mappers in a fixed order. Project and
 * job come first, then main-pipe inspections, conditions and media, then the same four steps for
 * laterals. That order carries dependencies: sections take the first project, media look up
 * observations already added, and laterals find their main-pipe section among sections created
 * before them. Nodes, sections, jobs and operators are looked up by key in those shared lists
 * before a new one is created.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Import
{
    /// <summary>
    /// Maps a parsed PACP/LACP 7 model into the ValvaRia import model. KeyMappingSection and
    /// KeyMappingLateral turn the file's inspection and condition ids into GUID keys. Media are
    /// linked later through these keys, so the same type and id must always give the same key. Main
    /// pipes and laterals keep separate mappings, so equal ids in the two files do not collide.
    /// </summary>
    public class PipelineAssessmentVxModelMappingHandler :
        VxModelMappingHandler
    {
        #region Constants
        /// <summary>
        /// DirectionValue compares this case-insensitively and maps it to 1. GetOrCreateFromNode
        /// compares it exactly, and a match decides whether the upstream node takes the
        /// inspection's easting, northing and elevation.
        /// </summary>
        private const string DirectionDownstream = "D";

        /// <summary>
        /// DirectionValue maps this to 2. GetOrCreateToNode compares it exactly, and on a match
        /// gives a new downstream main-pipe node the inspection's coordinates.
        /// </summary>
        private const string DirectionUpstream = "U";

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.v7.Import.PipelineAssessmentVxModelMappingHandler";
        #endregion Constants

        #region Fields
        /// <summary>
        /// These three fields and m_context are overwritten at the start of each
        /// HandleRequestInternal call and read by the mapping methods, so no mapper may run before
        /// that assignment.
        /// </summary>
        private ValvariaModelImport m_model;
        private PACP m_standardModel;
        private DataExchangeImportConfig m_config;

        /// <summary>
        /// Created once in the constructor and never cleared in HandleRequestInternal, so they live
        /// as long as the handler. The entity type is part of each lookup, so one inspection id
        /// serves both for its SECINSP key and for the key of the SECTION created with it.
        /// </summary>
        readonly PublicKeyMapping KeyMappingSection;
        readonly PublicKeyMapping KeyMappingLateral;

        private DataExchangeContext m_context;

        /// <summary>
        /// An observation receives OBS_GradeS from the file's grade only when its op code is in
        /// this list. The Contains check is exact and case-sensitive, so a lower-case or padded
        /// code gets no grade. A code found in neither this list nor OpCodesGradeO loses its grade.
        /// </summary>
        private static string[] OpCodesGradeS = new[] { "B"
            , "BSV"
            , "BVV"
            , "CC"
            , "CH2"
            , "CH3"
            , "CH4"
            , "CL"
            , "CM"
            , "CS"
            , "DB"
            , "DFBI"
            , "DFBR"
            , "DFC"
            , "DFE"
            , "DI"
            , "DR"
            , "DTBI"
            , "DTBR"
            , "FC"
            , "FH2"
            , "FH3"
            , "FH4"
            , "FL"
            , "FM"
            , "FS"
            , "H"
            , "HSV"
            , "HVV"
            , "JAL"
            , "JAM"
            , "JAS"
            , "JOL"
            , "JOLD"
            , "JOM"
            , "JOMD"
            , "JOS"
            , "JOSD"
            , "JSL"
            , "JSM"
            , "JSS"
            , "LFAS"
            , "LFB"
            , "LFCS"
            , "LFD"
            , "LFDC"
            , "LFDE"
            , "LFDL"
            , "LFOC"
            , "LFRS"
            , "LFUC"
            , "LFW"
            , "MB"
            , "MML"
            , "MMM"
            , "MMS"
            , "MWLS"
            , "RPLD"
            , "RPP"
            , "RPPD"
            , "RPR"
            , "RPRD"
            , "RPZ"
            , "RPZD"
            , "SAM"
            , "SAP"
            , "SAV"
            , "SCP"
            , "SMW"
            , "SRC"
            , "SRI"
            , "SRP"
            , "SRV"
            , "SSC"
            , "SSS"
            , "WFC"
            , "WFL"
            , "WFM"
            , "WFS"
            , "X"
        };

        /// <summary>
        /// Counterpart of OpCodesGradeS for OBS_GradeO. Both lists are checked independently in
        /// MapConditions and MapLacpConditions, so a code present in both would receive both
        /// grades.
        /// </summary>
        private static string[] OpCodesGradeO = new[] { "DAE"
            , "DAGS"
            , "DAR"
            , "DAZ"
            , "DNF"
            , "DNGV"
            , "DNZ"
            , "DSC"
            , "DSF"
            , "DSGV"
            , "DSZ"
            , "ID"
            , "IDB"
            , "IDC"
            , "IDJ"
            , "IDL"
            , "IG"
            , "IGB"
            , "IGC"
            , "IGJ"
            , "IGL"
            , "IR"
            , "IRB"
            , "IRC"
            , "IRJ"
            , "IRL"
            , "IS"
            , "ISB"
            , "ISC"
            , "ISGT"
            , "ISJ"
            , "ISL"
            , "ISSR"
            , "ISSRB"
            , "ISSRH"
            , "ISSRL"
            , "ISZ"
            , "IW"
            , "IWB"
            , "IWC"
            , "IWJ"
            , "IWL"
            , "LD"
            , "LL"
            , "LLD"
            , "LLU"
            , "LR"
            , "LRD"
            , "LRU"
            , "LU"
            , "MCU"
            , "MSA"
            , "OBB"
            , "OBC"
            , "OBI"
            , "OBJ"
            , "OBM"
            , "OBN"
            , "OBP"
            , "OBR"
            , "OBS"
            , "OBZ"
            , "RBB"
            , "RBC"
            , "RBJ"
            , "RBL"
            , "RFB"
            , "RFC"
            , "RFJ"
            , "RFL"
            , "RMB"
            , "RMC"
            , "RMJ"
            , "RML"
            , "RTB"
            , "RTC"
            , "RTJ"
            , "RTL"
            , "TBD"
            , "TBI"
            , "TFD"
            , "TFI"
            , "TRD"
            , "TRI"
            , "TSD"
            , "TSI"
            , "VC"
            , "VR"
            , "VZ"
        };

        /// <summary>
        /// GetAtJoinValue returns true for these codes whatever the file's joint flag says. This
        /// list is checked before codesWithJointNotAllowed, so it wins for a code found in both.
        /// </summary>
        string[] codesWithJointRequired = { "RMJ"
            , "RFJ"
            , "RTJ"
            , "RBJ"
            , "OBJ"
        };
        /// <summary>
        /// GetAtJoinValue returns null for these codes and discards any joint flag from the file. A
        /// null or empty code is treated the same way.
        /// </summary>
        string[] codesWithJointNotAllowed = { "ACB"
            , "ACOH"
            , "ACOM"
            , "ACOP"
            , "ADP"
            , "AEP"
            , "AJB"
            , "AM"
            , "AMH"
            , "AOC"
            , "ATC"
            , "AWA"
            , "AWW"
            , "D"
            , "DB"
            , "DH"
            , "DI"
            , "DV"
            , "GRT"
            , "GTFJ"
            , "GTFL"
            , "GTPJ"
            , "GTPL"
            , "GTUJ"
            , "GTUL"
            , "ISGT"
            , "ISSR"
            , "ISSRB"
            , "ISSRH"
            , "ISSRL"
            , "ISZ"
            , "JAL"
            , "JAM"
            , "JOL"
            , "JOM"
            , "JSL"
            , "JSM"
            , "KW"
            , "KD"
            , "KI"
            , "LD"
            , "LL"
            , "LLD"
            , "LLU"
            , "LR"
            , "LRD"
            , "LRU"
            , "LU"
            , "MB"
            , "MCU"
            , "MGO"
            , "MGP"
            , "MJL"
            , "MLC"
            , "MMC"
            , "MML"
            , "MMM"
            , "MMS"
            , "MSA"
            , "MSC"
            , "MWL"
            , "MWLS"
            , "MWM"
            , "MYN"
            , "MYV"
            , "OBB"
            , "OBC"
            , "OBI"
            , "OBM"
            , "OBN"
            , "OBP"
            , "OBR"
            , "OBS"
            , "OBZ"
            , "RBB"
            , "RBC"
            , "RBL"
            , "RFB"
            , "RFC"
            , "RFL"
            , "RMB"
            , "RMC"
            , "RML"
            , "RTB"
            , "RTC"
            , "RTL"
            , "XB"
            , "XP"
        };
        #endregion

        #region Constructors
        /// <summary>
        /// Passes the successor to the base handler and creates the two key mappings the mappers
        /// share. The model fields stay null until HandleRequestInternal runs.
        /// </summary>
        public PipelineAssessmentVxModelMappingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            KeyMappingSection = new PublicKeyMapping();
            KeyMappingLateral = new PublicKeyMapping();
        }
        #endregion Constructors

        #region Internal members

        /// <summary>
        /// Entry point of this chain step. It validates the declared standard, stops when the
        /// standard names neither PACP nor LACP, and otherwise fills the ValvaRia model from the
        /// parsed file. Main-pipe and lateral data run through separate mappers but land in the
        /// same SectionInspections, SectionObservations and SectionMedias lists.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 7.0" });
            // A standard string that mentions neither pacp nor lacp returns here before any field
            // is set, so nothing is mapped.
            if (!context.FileStandard.ContainsCaseLess("pacp") &&
                !context.FileStandard.ContainsCaseLess("lacp")
                )
            {
                return;
            }

            m_config = context.GetConfig<DataExchangeImportConfig>();
            // When the context holds no parsed model, a new PACPv7 is used in its place.
            m_standardModel = context.GetStandardModel<PACPv7>() ?? new PACPv7();
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;
            // Called with the stored config and context before any mapper, since
            // GetOrCreateFromNode and GetOrCreateToNode create nodes through ObjectCreator.
            PrepareObjectCreator(m_config, m_context);
            // The call order matters. GetOrCreateSection takes m_model.Projects.First(), so
            // MapProject comes first. Media mappers resolve inspections through observations
            // already in the model, so they follow MapConditions, and MapMediaInspections skips a
            // main clip that MapMediaConditions already added. MapLacpInspections looks up
            // main-pipe sections by key, so it follows MapInspections.
            MapProject();
            MapJob();
            MapInspections();
            MapConditions();
            MapMediaConditions();
            MapMediaInspections();
            MapLacpInspections();
            MapLacpConditions();
            MapLacpMediaConditions();
            MapLacpMediaInspections();
        }

        /// <summary>
        /// Adds one TVI job. Its description and number come from the first main-pipe inspection
        /// with a non-empty Project or WorkOrder, falling back to the first lateral one. The two
        /// lookups are independent, so description and number may come from different inspections.
        /// No JOB_Key is set here, unlike the jobs made in GetJob.
        /// </summary>
        private void MapJob()
        {
            var job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
            job.JOB_Description = m_standardModel.Inspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.Project))?.Project
                                  ?? m_standardModel.LacpInspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.Project))?.Project;

            job.JOB_Number = m_standardModel.Inspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.WorkOrder))?.WorkOrder
                             ?? m_standardModel.LacpInspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.WorkOrder))?.WorkOrder;

            job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
            job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
            job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
            job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
            job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
            job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;

            m_model.Jobs.Add(job);
        }

        /// <summary>
        /// Runs two passes over the main-pipe media conditions. First, every row with an image
        /// becomes a photo on its observation. Then every row with a video becomes either the main
        /// clip of its inspection's first observation or an inspection document. A row with both
        /// fields set takes part in both passes.
        /// </summary>
        private void MapMediaConditions()
        {
            var jpegSortOrder = 1;
            foreach (var mediaConditionEntity in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                //map the missing media
                var relatedObsId = KeyMappingSection[typeof(SECOBS), mediaConditionEntity.ConditionId];
                // The condition id resolves through KeyMappingSection to the key MapConditions
                // gave that observation. The photo type depends on media already attached there,
                // so an observation's first photo is PI1 when nothing else is attached, and each
                // later one is PI2.
                var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), relatedObsId, ChooseCorrectPhotoType(relatedObsId), mediaConditionEntity.ImageReference);
                // Leading and trailing slashes and backslashes are stripped, so /Photos/A.jpg
                // becomes Photos/A.jpg.
                mm.OMM_FilePath = mediaConditionEntity.ImagePath.Trim(new[] { '\\', '/' });
                // One counter runs across all observations and both passes. Three photos on
                // different observations get 1, 2 and 3, and a clip added afterwards gets 4.
                mm.OMM_SortOrder = jpegSortOrder++;
                m_model.SectionMedias.Add(mm);
            }

            // The video pass starts after all photos exist, so a clip never changes the PI1/PI2
            // choice made above.
            foreach (var mediaEntity in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                var obsPk = KeyMappingSection[typeof(SECOBS), mediaEntity.ConditionId];
                // The inspection is found through the observation, so MapConditions must already
                // have added it. If the condition id matches no observation, insPk is null.
                var insPk = m_model.SectionObservations.FirstOrDefault(x => x.OBS_PK.Equals(obsPk))?.OBS_Inspection_FK;

                // This is the first observation of that inspection in insertion order, which is
                // the order of its conditions in the file; the main clip goes on it.
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));

                //5.30
                //check if mainclip already exists, sometimes the pacp is not sorted very well
                bool hasMainClip = false;
                if (firstObs != null)
                {
                    // A main clip counts as present when the first observation already carries
                    // media of type CLI. A second video row for the same inspection therefore
                    // falls through to a document.
                    hasMainClip = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                if (firstObs != null && !hasMainClip)
                {
                    var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK,
                        "CLI", mediaEntity.VideoFile);
                    mm.OMM_FilePath = mediaEntity.VideoFilePath.Trim(new[] { '\\', '/' });
                    mm.OMM_SortOrder = jpegSortOrder++;
                    m_model.SectionMedias.Add(mm);
                }
                else
                {
                    // The fallback document points at the inspection record through SECINSPPk,
                    // with insPk null when the observation was not found. Unlike the clip path,
                    // DOC_FilePath keeps the video path untrimmed.
                    var d = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", mediaEntity.VideoFile);
                    d.DOC_Record_REF = insPk;
                    d.DOC_TableDir_REF = TableCacheHelper.SECINSPPk; 
                    d.DOC_FilePath = mediaEntity.VideoFilePath;
                    m_model.Documents.Add(d);
                }
            }
        }

        /// <summary>
        /// Copies the ten custom fields of each row whose InspectionId matches into INS_Spare1 to
        /// INS_Spare10. With several matching rows the last one wins; with none, the spares stay as
        /// created.
        /// </summary>
        private void MapCustomFields(PacpInspection pacpInspection, SECINSP inspection)
        {
            foreach (var customFieldEntity in m_standardModel.PacpCustomFields.Where(f => f.InspectionId == pacpInspection.InspectionId))
            {
                inspection.INS_Spare1 = customFieldEntity.CustomFieldOne;
                inspection.INS_Spare2 = customFieldEntity.CustomFieldTwo;
                inspection.INS_Spare3 = customFieldEntity.CustomFieldThree;
                inspection.INS_Spare4 = customFieldEntity.CustomFieldFour;
                inspection.INS_Spare5 = customFieldEntity.CustomFieldFive;
                inspection.INS_Spare6 = customFieldEntity.CustomFieldSix;
                inspection.INS_Spare7 = customFieldEntity.CustomFieldSeven;
                inspection.INS_Spare8 = customFieldEntity.CustomFieldEight;
                inspection.INS_Spare9 = customFieldEntity.CustomFieldNine;
                inspection.INS_Spare10 = customFieldEntity.CustomFieldTen;
            }
        }

        /// <summary>
        /// Lateral counterpart reading LacpCustomFields, where the last matching row also wins.
        /// </summary>
        private void MapCustomFields(LacpInspection lacpInspection, SECINSP inspection)
        {
            foreach (var customFieldEntity in m_standardModel.LacpCustomFields.Where(f => f.InspectionId == lacpInspection.InspectionId))
            {
                inspection.INS_Spare1 = customFieldEntity.CustomFieldOne;
                inspection.INS_Spare2 = customFieldEntity.CustomFieldTwo;
                inspection.INS_Spare3 = customFieldEntity.CustomFieldThree;
                inspection.INS_Spare4 = customFieldEntity.CustomFieldFour;
                inspection.INS_Spare5 = customFieldEntity.CustomFieldFive;
                inspection.INS_Spare6 = customFieldEntity.CustomFieldSix;
                inspection.INS_Spare7 = customFieldEntity.CustomFieldSeven;
                inspection.INS_Spare8 = customFieldEntity.CustomFieldEight;
                inspection.INS_Spare9 = customFieldEntity.CustomFieldNine;
                inspection.INS_Spare10 = customFieldEntity.CustomFieldTen;
            }
        }

        /// <summary>
        /// Runs the same two passes as MapMediaConditions, but condition ids go through
        /// KeyMappingLateral. Its sort counter restarts at 1, while ChooseCorrectPhotoType still
        /// sees every media item already in the shared list.
        /// </summary>
        private void MapLacpMediaConditions()
        {
            var jpegSortOrder = 1;
            foreach (var mediaConditionEntity in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                //map the missing media
                var relatedObsId = KeyMappingLateral[typeof(SECOBS), mediaConditionEntity.ConditionId];
                var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), relatedObsId, ChooseCorrectPhotoType(relatedObsId), mediaConditionEntity.ImageReference);
                mm.OMM_FilePath = mediaConditionEntity.ImagePath.Trim(new[] { '\\', '/' });
                mm.OMM_SortOrder = jpegSortOrder++;
                m_model.SectionMedias.Add(mm);
            }

            foreach (var mediaEntity in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                var obsPk = KeyMappingLateral[typeof(SECOBS), mediaEntity.ConditionId];
                var insPk = m_model.SectionObservations.FirstOrDefault(x => x.OBS_PK.Equals(obsPk))?.OBS_Inspection_FK;

                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));

                bool hasMainClip = false;
                if (firstObs != null)
                {
                    hasMainClip = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                if (firstObs != null && !hasMainClip)
                {
                    var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK,
                        "CLI", mediaEntity.VideoFile);
                    mm.OMM_FilePath = mediaEntity.VideoFilePath.Trim(new[] { '\\', '/' });
                    mm.OMM_SortOrder = jpegSortOrder++;
                    m_model.SectionMedias.Add(mm);
                }
                else
                {
                    var d = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", mediaEntity.VideoFile);
                    d.DOC_Record_REF = insPk;
                    d.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    d.DOC_FilePath = mediaEntity.VideoFilePath;
                    m_model.Documents.Add(d);
                }
            }
        }

        /// <summary>
        /// Returns PI1 while no media of any type is attached to the observation, and PI2
        /// otherwise. An observation that already holds a clip therefore gets PI2 for its first
        /// photo.
        /// </summary>
        private string ChooseCorrectPhotoType(Guid secObs)
        {
            return m_model.SectionMedias.Any(f => f.OMM_Observation_FK == secObs)
                ? "PI2"
                : "PI1";
        }

        /// <summary>
        /// Sends each main-pipe media inspection row to one of three targets: a scan file on the
        /// inspection's first observation, the inspection's main clip, or an inspection document.
        /// Rows are keyed by inspection id, so several rows for one inspection all attach to the
        /// same first observation.
        /// </summary>
        private void MapMediaInspections()
        {
            foreach (var pacpMediaInspection in m_standardModel.MediaInspections)
            {
                var videoName = pacpMediaInspection.VideoName;
                var videoExtension = Path.GetExtension(videoName);
                var secinspPk = KeyMappingSection[typeof(SECINSP), pacpMediaInspection.InspectionId];
                // The first observation comes from conditions mapped earlier. An inspection
                // without conditions has none, which rules out both observation-media branches
                // below.
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(secinspPk));

                //5.30
                //check if mainclip already exists, sometimes the pacp is not sorted very well
                bool hasMainClip = false;
                if (firstObs != null)
                {
                    hasMainClip = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                // DocumentHelpers derives the document type from the file extension. DOC_CLI
                // selects the main-clip branch, and any other value is carried into the fallback
                // document.
                var docType = DocumentHelpers.GetDocumentTypeFromExtension(pacpMediaInspection.VideoName);

                //DOCU mapper Issue #5.15
                //some media are not linked within AVS (bug), but should be better hangled as observation medias within ValvaRia
                //special handling for types IPF, TXT with HEADER in the name, create observation attached document
                if (videoExtension.EqualsCaseLess(".IPF") ||
                    (videoExtension.EqualsCaseLess(".txt") && videoName.ContainsCaseLess("HEADER"))
                    )
                {
                    // Files ending in .IPF, and .txt files with HEADER in their name, become SCA
                    // media on the first observation regardless of docType. Without a first
                    // observation such a row adds nothing to the model, not even a document.
                    if (firstObs != null)
                    {
                        var videoFile = string.Empty;
                        if (!Path.IsPathRooted(pacpMediaInspection.VideoLocation))
                        {
                            //relative media keep their relative path, rooted media are linked by name only
                            videoFile = pacpMediaInspection.VideoLocation;
                        }

                        var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "SCA", videoName);
                        // Flags the observation as having scan data, alongside the SCA media that
                        // carries the file.
                        firstObs.V_OBS_Scan = true;
                        mm.OMM_FilePath = videoFile;
                        m_model.SectionMedias.Add(mm);
                    }
                }
                else if (docType == "DOC_CLI" && firstObs != null && !hasMainClip)
                {
                    var videoFile = pacpMediaInspection.VideoLocation;
                    var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", pacpMediaInspection.VideoName);
                    mm.OMM_FilePath = videoFile;
                    // The sort order follows the observation's own media count, so with two media
                    // already on it the clip gets 3. Unlike MapMediaConditions, the path is taken
                    // as is, without trimming slashes.
                    mm.OMM_SortOrder = firstObs.SECOBSMM.Count() + 1;
                    m_model.SectionMedias.Add(mm);
                }
                else
                {
                    var d = DOCU.CreateDOCU(Guid.NewGuid(), docType, pacpMediaInspection.VideoName);
                    d.DOC_Record_REF = secinspPk;
                    d.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    d.DOC_FilePath = pacpMediaInspection.VideoLocation;
                    m_model.Documents.Add(d);
                }
            }
        }

        /// <summary>
        /// Lateral version of MapMediaInspections, keyed through KeyMappingLateral. It has no .IPF
        /// or HEADER branch, so such files become inspection documents of whatever type
        /// DocumentHelpers returns.
        /// </summary>
        private void MapLacpMediaInspections()
        {
            foreach (var pacpMediaInspection in m_standardModel.LacpMediaInspections)
            {
                var secinspPk = KeyMappingLateral[typeof(SECINSP), pacpMediaInspection.InspectionId];
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(secinspPk));

                //5.30
                //check if mainclip already exists, sometimes the pacp is not sorted very well
                bool hasMainClip = false;
                if (firstObs != null)
                {
                    hasMainClip = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }
                var docType = DocumentHelpers.GetDocumentTypeFromExtension(pacpMediaInspection.VideoName);

                if (docType == "DOC_CLI" &&
                    firstObs != null &&
                    !hasMainClip)
                {
                    var videoFile = pacpMediaInspection.VideoLocation;
                    var mm = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", pacpMediaInspection.VideoName);
                    mm.OMM_FilePath = videoFile;
                    mm.OMM_SortOrder = firstObs.SECOBSMM.Count() + 1;
                    m_model.SectionMedias.Add(mm);
                }
                else
                {
                    var d = DOCU.CreateDOCU(Guid.NewGuid(), docType, pacpMediaInspection.VideoName);
                    d.DOC_Record_REF = secinspPk;
                    d.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    d.DOC_FilePath = pacpMediaInspection.VideoLocation;
                    m_model.Documents.Add(d);
                }
            }
        }

        /// <summary>
        /// Creates one SECOBS per main-pipe condition, keyed by condition id and linked to its
        /// inspection's key. It copies position, clock, quantities and remarks, and derives the
        /// continuous-defect codes, joint flag, grades and time counter.
        /// </summary>
        private void MapConditions()
        {
            foreach (var pacpCondition in m_standardModel.Conditions)
            {
                var consId = KeyMappingSection[typeof(SECOBS), pacpCondition.ConditionId];
                var insId = KeyMappingSection[typeof(SECINSP), pacpCondition.InspectionId];
                var obs = SECOBS.CreateSECOBS(consId, insId);
                obs.OBS_Distance = pacpCondition.Distance;
                obs.OBS_OpCode = pacpCondition.PacpCode;
                obs.OBS_ClockPos1 = pacpCondition.ClockAtFrom;
                obs.OBS_ClockPos2 = pacpCondition.ClockTo;
                obs.OBS_Q1_Value = pacpCondition.Value1StDimension;
                obs.OBS_Q2_Value = pacpCondition.Value2NdDimension;
                obs.OBS_Q3_Value = pacpCondition.ValuePercent;
                // Both continuous-defect codes come from the Continuous text. For example, S03
                // gives code 1 S03 and code 2 1, and F03 gives F03 and 9.
                obs.OBS_CD_Code1 = ContinuousDefectCode1(pacpCondition.Continuous);
                obs.OBS_CD_Code2 = ContinuousDefectCode2(pacpCondition.Continuous);

                // The code lists force or clear the joint flag before the file's own flag is used.
                obs.OBS_AtJoint = GetAtJoinValue(pacpCondition.PacpCode, pacpCondition.Joint);

                obs.OBS_Memo = pacpCondition.Remarks;
                // A grade is kept only for codes listed in OpCodesGradeS or OpCodesGradeO. A code
                // in neither loses it, and a missing grade leaves both fields unset.
                if (pacpCondition.Grade.HasValue)
                {
                    if (OpCodesGradeS.Contains(obs.OBS_OpCode))
                    {
                        obs.OBS_GradeS = (decimal)pacpCondition.Grade.Value;
                    }

                    if (OpCodesGradeO.Contains(obs.OBS_OpCode))
                    {
                        obs.OBS_GradeO = (decimal)pacpCondition.Grade.Value;
                    }
                }

                // A VcrTime that parses as HHmmss wins, so 013045 becomes 01:30:45. An empty or
                // unparsable value such as 1:30 falls back to Counter, and with neither, the time
                // counter stays unset.
                if (!string.IsNullOrWhiteSpace(pacpCondition.VcrTime) &&
                    DateTime.TryParseExact(pacpCondition.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedTime))
                {
                    obs.OBS_TimeCtr = parsedTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (pacpCondition.Counter != null)
                {
                    if (pacpCondition.Counter > 0)
                    {
                        // Counter is read as seconds and formatted through a DateTime built from
                        // its ticks, so 3725 gives 01:02:05. Only the time of day is printed, so
                        // 90000 seconds, which is 25 hours, gives 01:00:00.
                        var timeInTicks = TimeSpan.FromSeconds((double)pacpCondition.Counter).Ticks;
                        var counter = new DateTime(timeInTicks);

                        obs.OBS_TimeCtr = counter.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // A zero or negative counter is written as midnight rather than left
                        // empty.
                        obs.OBS_TimeCtr = "00:00:00";
                    }
                }

                m_model.SectionObservations.Add(obs);
            }
        }

        /// <summary>
        /// Lateral twin of MapConditions. Keys come from KeyMappingLateral and the op code from
        /// LacpCode, while the grade lists, joint lists and time-counter rules are the same.
        /// </summary>
        private void MapLacpConditions()
        {
            foreach (var lacpCondition in m_standardModel.LacpConditions)
            {
                var consId = KeyMappingLateral[typeof(SECOBS), lacpCondition.ConditionId];
                var insId = KeyMappingLateral[typeof(SECINSP), lacpCondition.InspectionId];
                var obs = SECOBS.CreateSECOBS(consId, insId);
                obs.OBS_Distance = lacpCondition.Distance;
                obs.OBS_OpCode = lacpCondition.LacpCode;
                obs.OBS_ClockPos1 = lacpCondition.ClockAtFrom;
                obs.OBS_ClockPos2 = lacpCondition.ClockTo;
                obs.OBS_Q1_Value = lacpCondition.Value1StDimension;
                obs.OBS_Q2_Value = lacpCondition.Value2NdDimension;
                obs.OBS_Q3_Value = lacpCondition.ValuePercent;
                obs.OBS_CD_Code1 = ContinuousDefectCode1(lacpCondition.Continuous);
                obs.OBS_CD_Code2 = ContinuousDefectCode2(lacpCondition.Continuous);
                obs.OBS_AtJoint = GetAtJoinValue(lacpCondition.LacpCode, lacpCondition.Joint);
                obs.OBS_Memo = lacpCondition.Remarks;
                if (lacpCondition.Grade.HasValue)
                {
                    if (OpCodesGradeS.Contains(obs.OBS_OpCode))
                    {
                        obs.OBS_GradeS = (decimal)lacpCondition.Grade.Value;
                    }

                    if (OpCodesGradeO.Contains(obs.OBS_OpCode))
                    {
                        obs.OBS_GradeO = (decimal)lacpCondition.Grade.Value;
                    }
                }

                if (!string.IsNullOrWhiteSpace(lacpCondition.VcrTime) &&
                    DateTime.TryParseExact(lacpCondition.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedTime))
                {
                    obs.OBS_TimeCtr = parsedTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (lacpCondition.Counter != null)
                {
                    if (lacpCondition.Counter > 0)
                    {
                        var timeInTicks = TimeSpan.FromSeconds((double)lacpCondition.Counter).Ticks;
                        var counter = new DateTime(timeInTicks);

                        obs.OBS_TimeCtr = counter.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        obs.OBS_TimeCtr = "00:00:00";
                    }
                }

                m_model.SectionObservations.Add(obs);
            }
        }

        /// <summary>
        /// Returns true for codes that require a joint, and null for codes that forbid one or for
        /// an empty code. Otherwise it returns the file's flag unchanged, which may itself be null.
        /// For example, RMJ with joint false gives true, and OBB with joint true gives null.
        /// </summary>
        private bool? GetAtJoinValue(string pacpCode, bool? joint)
        {
            if (codesWithJointRequired.Contains(pacpCode))
            {
                return true;
            }

            if (codesWithJointNotAllowed.Contains(pacpCode) || string.IsNullOrEmpty(pacpCode))
            {
                return null;
            }
            
            return joint;
        }

        /// <summary>
        /// Reads only the first character: S gives 1, F gives 9, and anything else gives 0,
        /// including null or empty input. S12 gives 1.
        /// </summary>
        private string ContinuousDefectCode2(string continuous)
        {
            switch (string.IsNullOrEmpty(continuous) ? string.Empty : continuous.Substring(0, 1))
            {
                case "S":
                    return "1";
                case "F":
                    return "9";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Joins the first character with the rest of the text read as a number and padded to two
        /// digits, so S1 gives S01 and F12 gives F12. A number of 100 or more keeps all its digits,
        /// so S100 gives S100. Null or empty input gives an empty string.
        /// </summary>
        private string ContinuousDefectCode1(string continuous)
        {
            if (string.IsNullOrEmpty(continuous))
            {
                return string.Empty;
            }

            var firstTwoLetters = continuous.Substring(0, 1);
            var digits = continuous.Substring(1).ToInteger();
            return string.Format("{0}{1:00}", firstTwoLetters, digits);
        }

        /// <summary>
        /// Finds the first TVI job matching the predicate BrarezaHelper builds from work order and
        /// project. If none matches, it creates one with the model's default catalogs and templates
        /// and adds it, so later inspections with the same values can reuse it. The predicate
        /// receives the untrimmed project, while a new job stores the trimmed one.
        /// </summary>
        private JOB GetJob(string workorder, string project)
        {
            var searchedJobProject = project?.Trim();
            var job = m_model.Jobs.Where(BrarezaHelper.GetJobPredicate(workorder, project)).FirstOrDefault(f => f.JOB_Type == "TVI");
            if (job == null)
            {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                job.JOB_Number = workorder;
                job.JOB_Description = searchedJobProject;
                job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
                job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
                // Empty parts become a dash in JOB_Key only. Work order WO1 with no project gives
                // WO1 -, and both empty give - -, while JOB_Number and JOB_Description keep the
                // values set above.
                workorder = string.IsNullOrEmpty(workorder) ? "-" : workorder;
                searchedJobProject = string.IsNullOrEmpty(searchedJobProject) ? "-" : searchedJobProject;
                job.JOB_Key = (workorder + " " + searchedJobProject).Trim();
                m_model.Jobs.Add(job);
            }

            return job;
        }

        private JOB GetJob(PacpInspection pacpInspection)
        {
            
            return GetJob(pacpInspection.WorkOrder, pacpInspection.Project);
            
        }

        private JOB GetJob(LacpInspection lacpInspection)
        {
            return GetJob(lacpInspection.WorkOrder, lacpInspection.Project);
        }

        /// <summary>
        /// For each main-pipe inspection, it resolves or creates both manholes and the pipe
        /// section, and takes the inspection key from KeyMappingSection. It then finds or creates
        /// the job and operator and adds a SECINSP carrying the file's survey data. Nodes and
        /// sections are looked up by key first, so repeated surveys of one pipe share them.
        /// </summary>
        private void MapInspections()
        {
            foreach (var pacpInspection in m_standardModel.Inspections)
            {
                var fromNode = GetOrCreateFromNode(pacpInspection);
                var toNode = GetOrCreateToNode(pacpInspection);
                // The section is reused when one with the same PipeSegmentReference exists. Only a
                // new section gets node references and cover points from this inspection.
                var sectionPk = GetOrCreateSection(pacpInspection, fromNode, toNode);
                var selectionInspectionEntityPK = KeyMappingSection[typeof(SECINSP), pacpInspection.InspectionId];
                var job = GetJob(pacpInspection);
                var selinspEntity = SECINSP.CreateSECINSP(selectionInspectionEntityPK, sectionPk, "TVI");

                selinspEntity.INS_Job_FK = job.JOB_PK;
                selinspEntity.INS_Key = $"{pacpInspection.InspectionId}";
                selinspEntity.INS_StartDate = pacpInspection.InspectionDate;
                selinspEntity.INS_StartTime = pacpInspection.InspectionTime;
                selinspEntity.INS_InspectionDir = DirectionValue(pacpInspection.Direction);
                selinspEntity.INS_InspectedLength = pacpInspection.LengthSurveyed.ToDecimal();
                selinspEntity.INS_Purpose = pacpInspection.Purpose;
                selinspEntity.INS_Drainage = pacpInspection.FlowControl;
                selinspEntity.INS_Operator_REF = GetOrCreateOperator(pacpInspection.SurveyedBy, pacpInspection.CertificateNumber);
                selinspEntity.INS_Weather = pacpInspection.Weather;

                // An empty cleaning method is stored as X; lateral inspections store theirs as
                // given.
                selinspEntity.INS_CleanedMethod = string.IsNullOrEmpty(pacpInspection.PreCleaning2) ? "X" : pacpInspection.PreCleaning2;
                selinspEntity.INS_CleanedDate = pacpInspection.DateCleaned;
                selinspEntity.INS_SheetNumber = pacpInspection.SheetNumber;
                selinspEntity.INS_VideoRef = pacpInspection.MediaLabel;
                selinspEntity.INS_ReverseSetup = pacpInspection.ReverseSetup;
                selinspEntity.INS_Memo = pacpInspection.AdditionalInfo;
                // The inspection's own easting, northing and elevation become a WKT point. The
                // same values also go to the upstream or downstream node, depending on Direction.
                selinspEntity.INS_Shape_WKT = ShapeWKTHelper.ToWKTPoint(
                    pacpInspection.Easting,
                    pacpInspection.Northing,
                    pacpInspection.Elevation,
                    null);

                selinspEntity.INS_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
                selinspEntity.INS_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
                selinspEntity.INS_ReviewedBy = pacpInspection.ReviewedBy;
                selinspEntity.INS_ReviewerCertificateNumber = pacpInspection.ReviewerCertificateNumber;

                // Each technology flag is copied only when the file states it, so an absent flag
                // leaves the entity's default in place.
                if (pacpInspection.InspectionTechnologyUsedCctv != null)
                {
                    selinspEntity.V_INS_CCTV = pacpInspection.InspectionTechnologyUsedCctv.Value;
                }

                if (pacpInspection.InspectionTechnologyUsedLaser != null)
                {
                    selinspEntity.V_INS_Laser = pacpInspection.InspectionTechnologyUsedLaser.Value;
                }

                if (pacpInspection.InspectionTechnologyUsedSonar != null)
                {
                    selinspEntity.V_INS_Sonar = pacpInspection.InspectionTechnologyUsedSonar.Value;
                }

                if (pacpInspection.InspectionTechnologyUsedSidewall != null)
                {
                    selinspEntity.V_INS_Sidewall = pacpInspection.InspectionTechnologyUsedSidewall.Value;
                }

                if (pacpInspection.InspectionTechnologyUsedZoom != null)
                {
                    selinspEntity.V_INS_Zoom = pacpInspection.InspectionTechnologyUsedZoom.Value;
                }

                if (pacpInspection.InspectionTechnologyUsedOther != null)
                {
                    selinspEntity.V_INS_Other = pacpInspection.InspectionTechnologyUsedOther.Value;
                }

                selinspEntity.INS_State = pacpInspection.InspectionStatus;

                selinspEntity.INS_ConsequenceOfFailure = pacpInspection.ConsequenceOfFailure;
                selinspEntity.INS_Pressure = pacpInspection.PressureValue2;
                selinspEntity.INS_IsImperial = pacpInspection.IsImperial;

                // Catalog and template start from the model's section defaults.
                selinspEntity.INS_Template_REF = m_model.DefaultSecTemplateId;
                selinspEntity.INS_Catalog_REF = m_model.DefaultSecCatalogId;

                // For an inspection not marked imperial, one specific default catalog id and one
                // specific default template id are each replaced by a fixed alternative. Any other
                // default is kept.
                if (!pacpInspection.IsImperial)
                {
                    if (m_model.DefaultSecCatalogId == Guid.Parse("3F418A8C-05C5-46A2-A844-AC3754757F43"))
                    {
                        selinspEntity.INS_Catalog_REF = Guid.Parse("091E6689-E9A4-4BB9-962C-DC716582D0B1");
                    }

                    if (m_model.DefaultSecTemplateId == Guid.Parse("B111FEDC-EF3E-422D-B8FD-BE60381C3869"))
                    {
                        selinspEntity.INS_Template_REF = Guid.Parse("90343C5A-D0D5-442E-A684-86F652C69CAF");
                    }
                }

                // Custom fields are applied last, just before the entity is added.
                MapCustomFields(pacpInspection, selinspEntity);

                m_model.SectionInspections.Add(selinspEntity);
            }
        }

        /// <summary>
        /// Lateral counterpart of MapInspections. It also looks up the main-pipe section the
        /// lateral belongs to by matching PipeSegmentReference against section keys already in the
        /// model, which is why it runs after MapInspections. It records the start manhole, uses the
        /// lateral catalog and template defaults, and reads CoordinateSystem instead of
        /// MHCoordinateSystem.
        /// </summary>
        private void MapLacpInspections()
        {
            foreach (var lacpInspection in m_standardModel.LacpInspections)
            {
                var fromNode = GetOrCreateFromNode(lacpInspection);
                var toNode = GetOrCreateToNode(lacpInspection);

                SECTION mainLine = null;

                // With no PipeSegmentReference, or no section with that key, mainLine stays null
                // and the lateral has no parent section.
                if (!string.IsNullOrEmpty(lacpInspection.PipeSegmentReference))
                {
                    mainLine = m_model.Sections.FirstOrDefault(t => t.OBJ_Key == lacpInspection.PipeSegmentReference);
                }

                var sectionPk = GetOrCreateSection(lacpInspection, fromNode, toNode, mainLine);
                var selectionInspectionEntityPK = KeyMappingLateral[typeof(SECINSP), lacpInspection.InspectionId];
                var job = GetJob(lacpInspection);
                var selinspEntity = SECINSP.CreateSECINSP(selectionInspectionEntityPK, sectionPk, "TVI");

                selinspEntity.INS_Job_FK = job.JOB_PK;
                selinspEntity.INS_Key = $"{lacpInspection.InspectionId}";
                selinspEntity.INS_StartDate = lacpInspection.InspectionDate;
                selinspEntity.INS_StartTime = lacpInspection.InspectionTime;
                selinspEntity.INS_InspectionDir = DirectionValue(lacpInspection.Direction);
                selinspEntity.INS_InspectedLength = lacpInspection.LengthSurveyed.ToDecimal();
                selinspEntity.INS_Purpose = lacpInspection.Purpose;
                selinspEntity.INS_Operator_REF = GetOrCreateOperator(lacpInspection.SurveyedBy, lacpInspection.CertificateNumber);
                selinspEntity.INS_Weather = lacpInspection.Weather;

                selinspEntity.INS_CleanedMethod = lacpInspection.PreCleaning2;
                selinspEntity.INS_CleanedDate = lacpInspection.DateCleaned;
                selinspEntity.INS_SheetNumber = lacpInspection.SheetNumber;
                selinspEntity.INS_VideoRef = lacpInspection.MediaLabel;
                selinspEntity.INS_ReverseSetup = lacpInspection.ReverseSetup;
                selinspEntity.INS_Memo = lacpInspection.AdditionalInfo;
                selinspEntity.INS_Shape_WKT = ShapeWKTHelper.ToWKTPoint(
                    lacpInspection.Easting,
                    lacpInspection.Northing,
                    lacpInspection.Elevation,
                    null);

                selinspEntity.INS_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
                selinspEntity.INS_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
                selinspEntity.INS_ReviewedBy = lacpInspection.ReviewedBy;
                selinspEntity.INS_ReviewerCertificateNumber = lacpInspection.ReviewerCertificateNumber;

                if (lacpInspection.InspectionTechnologyUsedCctv != null)
                {
                    selinspEntity.V_INS_CCTV = lacpInspection.InspectionTechnologyUsedCctv.Value;
                }

                if (lacpInspection.InspectionTechnologyUsedLaser != null)
                {
                    selinspEntity.V_INS_Laser = lacpInspection.InspectionTechnologyUsedLaser.Value;
                }

                if (lacpInspection.InspectionTechnologyUsedSonar != null)
                {
                    selinspEntity.V_INS_Sonar = lacpInspection.InspectionTechnologyUsedSonar.Value;
                }

                if (lacpInspection.InspectionTechnologyUsedSidewall != null)
                {
                    selinspEntity.V_INS_Sidewall = lacpInspection.InspectionTechnologyUsedSidewall.Value;
                }

                if (lacpInspection.InspectionTechnologyUsedZoom != null)
                {
                    selinspEntity.V_INS_Zoom = lacpInspection.InspectionTechnologyUsedZoom.Value;
                }

                if (lacpInspection.InspectionTechnologyUsedOther != null)
                {
                    selinspEntity.V_INS_Other = lacpInspection.InspectionTechnologyUsedOther.Value;
                }

                selinspEntity.INS_State = lacpInspection.InspectionStatus;
                selinspEntity.INS_ConsequenceOfFailure = lacpInspection.ConsequenceOfFailure;
                selinspEntity.INS_Pressure = lacpInspection.PressureValue2;
                selinspEntity.INS_StartManhole = lacpInspection.StartManhole;
                selinspEntity.INS_IsImperial = lacpInspection.IsImperial;
                selinspEntity.INS_Template_REF = m_model.DefaultLatTemplateId;
                selinspEntity.INS_Catalog_REF = m_model.DefaultLatCatalogId;

                // Applies the same kind of swap as for main pipes, using the lateral default
                // catalog and template ids.
                if (!lacpInspection.IsImperial)
                {
                    if (m_model.DefaultLatCatalogId == Guid.Parse("B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B"))
                    {
                        selinspEntity.INS_Catalog_REF = Guid.Parse("3A41E936-4D60-4A75-830C-8FCF8634E346");
                    }

                    if (m_model.DefaultLatTemplateId == Guid.Parse("891DBA03-B82E-4A00-867A-044843317350"))
                    {
                        selinspEntity.INS_Template_REF = Guid.Parse("41A0EBFD-2678-4BB2-BFA7-E99272B1AD79");
                    }
                }

                MapCustomFields(lacpInspection, selinspEntity);

                m_model.SectionInspections.Add(selinspEntity);
            }
        }

        /// <summary>
        /// Upper-cases the text before comparing, so u and d are accepted as well. Null, empty or
        /// any other text gives null.
        /// </summary>
        private int? DirectionValue(string direction)
        {
            if (string.IsNullOrEmpty(direction))
            {
                return null;
            }

            if (direction.ToUpper() == DirectionUpstream)
            {
                return 2;
            }

            if (direction.ToUpper() == DirectionDownstream)
            {
                return 1;
            }

            return null;
        }

        /// <summary>
        /// Operators are matched on the exact surveyor name. The first inspection naming a surveyor
        /// creates the operator with type UKN, and later certificate numbers for the same name are
        /// ignored. An empty name means no operator reference.
        /// </summary>
        private Guid? GetOrCreateOperator(string surveyedBy, string certificateNumber)
        {
            if (string.IsNullOrEmpty(surveyedBy))
            {
                return null;
            }

            var oprt = m_model.Operators.FirstOrDefault(f => f.OP_Key == surveyedBy);
            if (oprt != null)
            {
                return oprt.OP_PK;
            }

            oprt = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", surveyedBy);
            oprt.OP_Key = surveyedBy;
            // A missing certificate number is stored as 000-000.
            oprt.OP_CertificateNo = string.IsNullOrEmpty(certificateNumber) ? "000-000" : certificateNumber;
            m_model.Operators.Add(oprt);
            return oprt.OP_PK;
        }

        /// <summary>
        /// Returns null when the inspection names no upstream manhole, which leaves the section's
        /// from-node reference unset. An existing node with that key is returned unchanged; only a
        /// new one gets depths, street and city from this inspection.
        /// </summary>
        private NODE GetOrCreateFromNode(PacpInspection pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.UpstreamMh))
            {
                return null;
            }

            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.UpstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var newNode = ObjectCreator.NewNode("NOD", false, false);
            newNode.OBJ_Key = pacpInspection.UpstreamMh;
            newNode.OBJ_DepthToInvert = pacpInspection.UpRimToInvert.ToDecimal();
            newNode.OBJ_GradeToInvert = pacpInspection.UpGradeToInvert.ToDecimal();
            newNode.OBJ_RimToGrade = pacpInspection.UpRimToGrade.ToDecimal();
            newNode.OBJ_Street = pacpInspection.Street;
            newNode.OBJ_City = pacpInspection.City;
            // The upstream node takes the inspection's coordinates, accuracy and coordinate system
            // only when the direction is exactly D.
            if (pacpInspection.Direction == DirectionDownstream)
            {
                newNode.OBJ_Shape_WKT = ShapeWKTHelper.ToWKTPoint(
                    pacpInspection.Easting,
                    pacpInspection.Northing,
                    pacpInspection.Elevation,
                    null);

                newNode.OBJ_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
                newNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            m_model.Nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Creates the lateral's start node as LNO, without depths. It takes the access point
        /// coordinates when the lateral was inspected downstream. The key lookup covers every node,
        /// so an UpstreamMh equal to a manhole key returns that manhole node.
        /// </summary>
        private NODE GetOrCreateFromNode(LacpInspection lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.UpstreamMh))
            {
                return null;
            }

            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.UpstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var newNode = ObjectCreator.NewNode("LNO", false, false);
            newNode.OBJ_Key = lacpInspection.UpstreamMh;
            newNode.OBJ_Street = lacpInspection.Street;
            newNode.OBJ_City = lacpInspection.City;
            if (lacpInspection.Direction == DirectionDownstream)
            {
                newNode.OBJ_Shape_WKT = ShapeWKTHelper.ToWKTPoint(
                    lacpInspection.AccessPointEasting,
                    lacpInspection.AccessPointNorthing,
                    lacpInspection.AccessPointElevation,
                    null);

                newNode.OBJ_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
                newNode.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
            }
            
            m_model.Nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Mirrors the upstream lookup, using DownstreamMh. A new node takes the inspection's
        /// coordinates only when the direction is exactly U.
        /// </summary>
        private NODE GetOrCreateToNode(PacpInspection pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.DownstreamMh))
            {
                return null;
            }

            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.DownstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var newNode = ObjectCreator.NewNode("NOD", false, false);
            newNode.OBJ_Key = pacpInspection.DownstreamMh;
            newNode.OBJ_DepthToInvert = pacpInspection.DownRimToInvert.ToDecimal();
            newNode.OBJ_GradeToInvert = pacpInspection.DownGradeToInvert.ToDecimal();
            newNode.OBJ_RimToGrade = pacpInspection.DownRimToGrade.ToDecimal();
            newNode.OBJ_Street = pacpInspection.Street;
            newNode.OBJ_City = pacpInspection.City;
            if (pacpInspection.Direction == DirectionUpstream)
            {
                newNode.OBJ_Shape_WKT = ShapeWKTHelper.ToWKTPoint(
                    pacpInspection.Easting,
                    pacpInspection.Northing,
                    pacpInspection.Elevation,
                    null);

                newNode.OBJ_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
                newNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            m_model.Nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// A new lateral end node is typed CON and gets only key, street and city. No coordinates
        /// are set here or in GetOrCreateSection.
        /// </summary>
        private NODE GetOrCreateToNode(LacpInspection lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.DownstreamMh))
            {
                return null;
            }

            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.DownstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var newNode = ObjectCreator.NewNode("CON", false, false);
            newNode.OBJ_Key = lacpInspection.DownstreamMh;
            newNode.OBJ_Street = lacpInspection.Street;
            newNode.OBJ_City = lacpInspection.City;
            m_model.Nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Returns the PK of the section whose key equals PipeSegmentReference, or creates one from
        /// the inspection's pipe data. Because string equality treats two nulls as equal, all
        /// inspections without a reference share the first such section.
        /// </summary>
        private Guid GetOrCreateSection(
            PacpInspection pacpInspection,
            NODE fromNode,
            NODE toNode)
        {
            var existingEntity = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == pacpInspection.PipeSegmentReference);
            if (existingEntity != null)
            {
                return existingEntity.OBJ_PK;
            }

            // First throws when the model holds no project; MapProject adds one before any
            // inspection is mapped.
            var project = m_model.Projects.First();

            //create new one
            var selsecPk = KeyMappingSection[typeof(SECTION), pacpInspection.InspectionId];

            existingEntity = SECTION.CreateSECTION(selsecPk, project.PRJ_PK, "SEC");
            existingEntity.OBJ_Key = pacpInspection.PipeSegmentReference;
            existingEntity.OBJ_Length = pacpInspection.TotalLength.ToDecimal();
            existingEntity.OBJ_Shape = pacpInspection.Shape;
            existingEntity.OBJ_Size1 = pacpInspection.Height.ToDecimal();
            existingEntity.OBJ_Size2 = pacpInspection.Width.ToDecimal();
            existingEntity.OBJ_DrainageArea = pacpInspection.DrainageArea;
            existingEntity.OBJ_Situation = pacpInspection.LocationCode;
            existingEntity.OBJ_Locality = pacpInspection.LocationDetails;
            existingEntity.OBJ_Usage = pacpInspection.SewerUse;
            existingEntity.OBJ_Ownership = pacpInspection.Owner;
            // Every new section gets flow direction 1, whatever the inspection direction.
            existingEntity.OBJ_FlowDir = 1;
            existingEntity.OBJ_PipeJointLength = pacpInspection.PipeJointLength;
            existingEntity.OBJ_Material = pacpInspection.Material;
            existingEntity.OBJ_LiningType = pacpInspection.LiningMethod;
            // ToDateTimeSafeSql turns the year text into a date using the yyyy pattern.
            existingEntity.OBJ_ConstructionDate = pacpInspection.YearConstructed.ToDateTimeSafeSql("yyyy");
            existingEntity.OBJ_RenewDate = pacpInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            existingEntity.OBJ_Importance = pacpInspection.SewerCategory;
            existingEntity.OBJ_CityKey = pacpInspection.PoNumber;
            existingEntity.OBJ_Street = pacpInspection.Street;
            existingEntity.OBJ_City = pacpInspection.City;
            existingEntity.OBJ_CoatingMethod = pacpInspection.CoatingMethod;
            existingEntity.OBJ_Usage = pacpInspection.PipeUse;
            existingEntity.OBJ_VerticalDatum = pacpInspection.VerticalDatum;
            existingEntity.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;

            // Cover points come from the Up values, with a missing coordinate becoming 0 through
            // GetValueOrDefault. This happens only while creating a section, so an inspection that
            // reuses an existing section does not touch its nodes.
            if (fromNode != null)
            {
                existingEntity.OBJ_FromNode_REF = fromNode.OBJ_PK;
                fromNode.UpdateCoverPoint(new Point3D { Y = (double)pacpInspection.UpNorthing.GetValueOrDefault(), X = (double)pacpInspection.UpEasting.GetValueOrDefault(), Z = (double)pacpInspection.UpElevation.GetValueOrDefault() });
                fromNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            if (toNode != null)
            {
                existingEntity.OBJ_ToNode_REF = toNode.OBJ_PK;
                toNode.UpdateCoverPoint(new Point3D { Y = (double)pacpInspection.DownNorthing.GetValueOrDefault(), X = (double)pacpInspection.DownEasting.GetValueOrDefault(), Z = (double)pacpInspection.DownElevation.GetValueOrDefault() });
                toNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            m_model.Sections.Add(existingEntity);
            return selsecPk;
        }

        /// <summary>
        /// Returns the lateral section whose key equals LateralSegmentReference, or creates a LAT
        /// section linked to its main pipe. The lookup runs over every section in the model, main
        /// pipes included.
        /// </summary>
        private Guid GetOrCreateSection(
            LacpInspection lacpInspection,
            NODE fromNode,
            NODE toNode,
            SECTION mainLine)
        {
            var existingEntity = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == lacpInspection.LateralSegmentReference);
            if (existingEntity != null)
            {
                //don't forget to map mainline.
                if (!existingEntity.OBJ_Section_REF.HasValue && mainLine != null)
                {
                    // A parent found later is filled in only when the lateral has none; an
                    // existing parent is never replaced.
                    existingEntity.OBJ_Section_REF = mainLine.OBJ_PK;
                }
                return existingEntity.OBJ_PK;
            }

            var project = m_model.Projects.First();

            //create new one
            var selsecPk = KeyMappingLateral[typeof(SECTION), lacpInspection.InspectionId];

            existingEntity = SECTION.CreateSECTION(selsecPk, project.PRJ_PK, "LAT");
            existingEntity.OBJ_Key = lacpInspection.LateralSegmentReference;
            // OBJ_Number keeps the main-pipe reference as text, even when no such section exists
            // and OBJ_Section_REF stays empty.
            existingEntity.OBJ_Number = lacpInspection.PipeSegmentReference;
            if (mainLine != null)
            {
                existingEntity.OBJ_Section_REF = mainLine.OBJ_PK;
            }

            existingEntity.OBJ_Length = lacpInspection.TotalLength.ToDecimal();
            existingEntity.OBJ_Size1 = lacpInspection.Size.ToDecimal();
            existingEntity.OBJ_DrainageArea = lacpInspection.DrainageArea;
            existingEntity.OBJ_Situation = lacpInspection.LocationCode;
            existingEntity.OBJ_Locality = lacpInspection.LocationDetails;
            existingEntity.OBJ_Usage = lacpInspection.SewerUse;
            existingEntity.OBJ_Ownership = lacpInspection.Owner;
            existingEntity.OBJ_FlowDir = 1;
            existingEntity.OBJ_Material = lacpInspection.Material;
            existingEntity.OBJ_LiningType = lacpInspection.LiningMethod;
            existingEntity.OBJ_ConstructionDate = lacpInspection.YearConstructed.ToDateTimeSafeSql("yyyy");
            existingEntity.OBJ_RenewDate = lacpInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            existingEntity.OBJ_Importance = lacpInspection.SewerCategory;
            existingEntity.OBJ_CityKey = lacpInspection.PoNumber;
            existingEntity.OBJ_Street = lacpInspection.Street;
            existingEntity.OBJ_City = lacpInspection.City;
            existingEntity.OBJ_Usage = lacpInspection.PipeUse;
            existingEntity.OBJ_PropertyLine = lacpInspection.PropertyLine;
            existingEntity.OBJ_AccessPoint = lacpInspection.AccessPoint;
            existingEntity.OBJ_TapLocation = lacpInspection.TapLocation;
            existingEntity.OBJ_CleanOutRimInvert = lacpInspection.RimInvert;
            existingEntity.OBJ_VerticalDatum = lacpInspection.VerticalDatum;

            // The start node takes the access point as its cover point, with missing values
            // becoming 0, plus the GPS accuracy and coordinate system.
            if (fromNode != null)
            {
                existingEntity.OBJ_FromNode_REF = fromNode.OBJ_PK;
                fromNode.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
                fromNode.OBJ_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
                fromNode.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
                fromNode.UpdateCoverPoint(new Point3D { Y = (double)lacpInspection.AccessPointNorthing.GetValueOrDefault(), X = (double)lacpInspection.AccessPointEasting.GetValueOrDefault(), Z = (double)lacpInspection.AccessPointElevation.GetValueOrDefault() });
            }

            // The end node is only referenced; its position is not set.
            if (toNode != null)
            {
                existingEntity.OBJ_ToNode_REF = toNode.OBJ_PK;
            }

            m_model.Sections.Add(existingEntity);
            return selsecPk;
        }



        /// <summary>
        /// Creates the import's project, keyed by the first non-empty Project of any main-pipe
        /// inspection, then of any lateral one, else the configured project name. CreateProject
        /// from the base handler builds the entity from the context.
        /// </summary>
        private void MapProject()
        {
            var projectCandidates = new List<string>();
            projectCandidates.AddRange(m_standardModel.Inspections.Select(t => t.Project));
            projectCandidates.AddRange(m_standardModel.LacpInspections.Select(t => t.Project));

            var projectName = projectCandidates.FirstOrDefault(f => !string.IsNullOrEmpty(f)) ?? m_config.ProjectName;

            var project = this.CreateProject(m_context);

            project.PRJ_Key = projectName;
            m_model.Projects.Add(project);
        }
        #endregion
    }
}
