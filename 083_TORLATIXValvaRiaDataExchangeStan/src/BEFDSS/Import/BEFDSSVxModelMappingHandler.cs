/*
 * Turns parsed BEFDSS optical pipeline inspections into entities of a ValvaRia import model, as a
 * handler step that receives a successor. HandleRequestInternal copies the target model, config
 * and media model from the context into fields and then walks the inspections. For each inspection
 * it finds or creates a section keyed by InspectionIdnr and a job keyed by ABI, always adds a new
 * inspection, and then fills in the section, inspection, observations, node positions and
 * participants. The get-or-create helpers search the model's lists by key first, so a key repeated
 * across inspections reuses one entity. Sections and nodes need an existing project, so the
 * project is made from the import file name before anything else.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities.v2;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    /// <summary>
    /// Its helpers read the m_ fields, so HandleRequestInternal, or a caller setting them, must
    /// fill them first.
    /// </summary>
    public class BEFDSSVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Holds files queued for copying, keyed by the primary key of the media row they belong
        /// to.
        /// </summary>
        public MediaImportModel m_mediaImportModel { get; set; }
        /// <summary>
        /// Supplies the import file path, which also locates media files, and the media import
        /// mode.
        /// </summary>
        public DataExchangeImportConfig m_config { get; set; }
        public DataExchangeContext m_context { get; set; }
        /// <summary>
        /// Collections every mapped entity is added to and searched in.
        /// MapFromOpticalPipelineInspections can swap it for another model.
        /// </summary>
        protected ValvariaModelImport m_importModel { get; set; }

        /// <summary>
        /// Passes the successor to the base handler.
        /// </summary>
        public BEFDSSVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Runs before any model is read from the context.
            EnsureStandardIsValid(context, new[] { "BEFDSS" });
            var standardModel = context.GetStandardModel<DirectInspectionStandardModel>();
            var v2StandardModel = context.GetStandardModel<PipelineInventoryData>();
            m_importModel = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_mediaImportModel = context.GetMediaModel<MediaImportModel>();

            // Only the pipeline's direct optical inspections are mapped. No model is passed, so
            // the one taken from the context is filled.
            MapFromOpticalPipelineInspections(m_config.ImportFileName, standardModel.Pipeline.DirectOpticalPipelineInspection);
        }

        /// <summary>
        /// A non-null model replaces m_importModel for this call and every later one. The project
        /// is created first because the section and node helpers call Projects.First(), which
        /// throws on an empty list.
        /// </summary>
        protected void MapFromOpticalPipelineInspections(string importFileName, IEnumerable<OpticalPipelineInspection> directOpticalPipelineInspections, ValvariaModelImport model = null)
        {
            if (model is not null)
            {
                m_importModel = model;
            }

            MapProjectBaseOnFileName(importFileName);

            foreach (var directOpticalPipelineInspection in directOpticalPipelineInspections)
            {
                // Two inspections with the same InspectionIdnr share one section, but each still
                // gets its own inspection row.
                var section = GetOrCreateSection(directOpticalPipelineInspection.InspectionIdnr, "SEC");
                var job = GetOrCreateJob(directOpticalPipelineInspection);
                var inspection = CreateInspection(section, job);

                // MapSection runs before MapObservations because observations read OBJ_Length
                // through inspection.SECTION to compute the distance left.
                MapSection(section, directOpticalPipelineInspection);
                MapInspection(inspection, directOpticalPipelineInspection, job);
                MapObservations(directOpticalPipelineInspection, inspection);
                MapPositioningFinding(directOpticalPipelineInspection, section);
                // The inspection's AAM value is linked to the job as a participant of type "MAN".
                MapParticipant(directOpticalPipelineInspection.AAM, "MAN", job);
            }
        }

        /// <summary>
        /// Adds one SECOBS per source observation under the given inspection. The flag lets ABO be
        /// imported as a "CLI" media row only once, attached to the first observation.
        /// </summary>
        private void MapObservations(OpticalPipelineInspection directOpticalPipelineInspection, SECINSP inspection)
        {
            var globalOpCodesExtracted = true;
            foreach (var directObservation in directOpticalPipelineInspection.DirectOpticalPipelineObservation)
            {
                var observation = SECOBS.CreateSECOBS(Guid.NewGuid(), inspection.INS_PK);
                // An ObservationIdnr that is not an integer leaves the sort order at its default.
                if (Int32.TryParse(directObservation.ObservationIdnr, out var sortOrder))
                {
                    observation.OBS_SortOrder = sortOrder;
                }

                if (directObservation.Item is ObservationCode observationCode)
                {
                    // The parts are joined with no separator, so a ChoiceType "X" with characters
                    // a, b and c gives "Xabc". Any other item uses its element name instead.
                    observation.OBS_OpCode = $"{observationCode.ChoiceType}{observationCode.OpCodeChar4}{observationCode.OpCodeChar5}{observationCode.OpCodeChar6}";
                }
                else
                {
                    observation.OBS_OpCode = directObservation.ItemElementName.ToString();
                }

                observation.OBS_Distance = directObservation.LongitudinalLocation;
                // This is null when the section or its length is null. A length of 40 and a
                // distance of 12.5 gives 27.5.
                observation.OBS_DistanceToGo = inspection.SECTION?.OBJ_Length - observation.OBS_Distance;
                // Only the time of day is kept, in 24-hour form, for example 14:05:09.
                observation.OBS_TimeCtr = directObservation.VideoRef.ToString("HH:mm:ss", CultureInfo.InvariantCulture);

                // These run after the general op code so that a BAB item overwrites it with its
                // own code.
                MapBcdCode(directObservation, observation);
                MapBabCode(observation, directObservation);
                MapBagCode(directObservation, observation);

                if (directObservation.ContinuousDefect is not null)
                {
                    var continuousDefectLongitudinalLocationType = directObservation.ContinuousDefect.TYPE.ToString();
                    var continuousDefectCode = directObservation.ContinuousDefect.CODE;
                    // Both codes come from the converter, using the name of the continuous
                    // defect's TYPE and, for the first code, its CODE.
                    observation.OBS_CD_Code1 = BEFDSSConverter.ContinuousDefectCode1(continuousDefectLongitudinalLocationType, continuousDefectCode);
                    observation.OBS_CD_Code2 = BEFDSSConverter.ContinuousDefectCode2(continuousDefectLongitudinalLocationType);
                }

                m_importModel.SectionObservations.Add(observation);
                // Each observation's own photo is recorded as "PI1".
                ImportMedia(observation, directObservation.PhotoRef, "PI1");
                if (globalOpCodesExtracted)
                {
                    globalOpCodesExtracted = false;
                    ImportMedia(observation, directOpticalPipelineInspection.ABO, "CLI");
                }
            }
        }

        /// <summary>
        /// Returns without doing anything when the mode is None or the file name is empty.
        /// Otherwise the media row is added even if the file is not found. A file found anywhere
        /// under the import file's folder is also queued for copying.
        /// </summary>
        protected void ImportMedia(SECOBS obs, string mediaFile, string ommType)
        {
            var isImportAllowed = m_config.ImportingMediaFilesType != ImportingMediaFilesType.None && !String.IsNullOrEmpty(mediaFile);
            var isEmbeddedAllowed = m_config.ImportingMediaFilesType == ImportingMediaFilesType.OriginalAndEmbedded;

            if (!isImportAllowed)
            {
                return;
            }

            var newMedia = new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Type = ommType, OMM_Key = Path.GetFileNameWithoutExtension(mediaFile), OMM_FileName = mediaFile, OMM_Observation_FK = obs.OBS_PK };

            m_importModel.SectionMedias.Add(newMedia);
            // mediaFile is used as the search pattern and the first match wins. A missing import
            // folder gives null, so nothing is queued.
            var inputFile = Directory.Exists(Path.GetDirectoryName(m_config.ImportFileName)) ? Directory.GetFiles(Path.GetDirectoryName(m_config.ImportFileName), mediaFile, SearchOption.AllDirectories)?.FirstOrDefault() : null;
            if (!String.IsNullOrEmpty(inputFile))
            {
                m_mediaImportModel.SectionMedias.Add(newMedia.OMM_PK, new MediaImportFileModel { InputFile = inputFile, Type = newMedia.OMM_Type });
            }
        }

        private static void MapBcdCode(DirectOpticalPipelineObservation directObservation, SECOBS secobs)
        {
        }

        /// <summary>
        /// Replaces OBS_OpCode with the BAB element name followed by its C1 and C2 characteristics.
        /// The millimetre value is written with the invariant culture, so its decimal separator is
        /// always a dot.
        /// </summary>
        private static void MapBabCode(SECOBS secobs, DirectOpticalPipelineObservation directObservation)
        {
            if (directObservation.Item is BAB bab)
            {
                secobs.OBS_OpCode = $"{BAB.ElementName}{bab.BAB_C1_1}{bab.BAB_C2_1}";
                if (bab.BAB_Q1_1 != null)
                    secobs.OBS_Q1_Value = bab.BAB_Q1_1.VALUE_MM_DECIMAL.ToString(CultureInfo.InvariantCulture);
                secobs.OBS_ClockPos1 = bab.CL1;
            }
        }

        /// <summary>
        /// Only a BAG item with a Q1 value sets OBS_Q1_Value, from its percentage.
        /// </summary>
        private static void MapBagCode(DirectOpticalPipelineObservation directObservation, SECOBS secobs)
        {
            if (directObservation.Item is BAG bag && bag.BAG_Q1_1 != null)
            {
                secobs.OBS_Q1_Value = bag.BAG_Q1_1.VALUE_PERCENTAGE.ToString();
            }
        }

        /// <summary>
        /// Copies the inspection's header fields onto the section. Flow direction is always set to
        /// 1. A coded field holding a general remark becomes "Z" and moves its remarks into
        /// OBJ_Memo. ACA, AAL and ACK all write that memo in this order, so the last remark wins.
        /// </summary>
        private static void MapSection(SECTION section, OpticalPipelineInspection directOpticalPipelineInspection)
        {
            section.OBJ_FlowDir = 1;
            section.OBJ_Street = directOpticalPipelineInspection.AAJ;
            section.OBJ_City = directOpticalPipelineInspection.AAN;
            section.OBJ_District = directOpticalPipelineInspection.AAO;
            section.OBJ_DrainageArea = directOpticalPipelineInspection.AAP;
            section.OBJ_Ownership = directOpticalPipelineInspection.AAQ.ToString();
            section.OBJ_Length = directOpticalPipelineInspection.ABQ;

            if (directOpticalPipelineInspection.ACA.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Memo = directOpticalPipelineInspection.ACA.Remarks;
                section.OBJ_Shape = "Z";
            }
            else
            {
                section.OBJ_Shape = directOpticalPipelineInspection.ACA.Item.ToString();
            }

            // Text that is null or not an integer gives null, so "300" becomes 300 and "300.5"
            // becomes null.
            section.OBJ_Size1 = Int32.TryParse(directOpticalPipelineInspection.ACB ?? string.Empty, out var sz1) ? sz1 : default(int?);
            section.OBJ_Size2 = Int32.TryParse(directOpticalPipelineInspection.ACC ?? string.Empty, out var sz2) ? sz2 : default(int?);
            section.OBJ_Material = directOpticalPipelineInspection.ACD.Item.ToString();

            // A prefixed code is used as the locality text as it stands.
            if (directOpticalPipelineInspection.AAL.Item is Base_CodeWithPrefix codeWithPrefix)
            {
                section.OBJ_Locality = $"{codeWithPrefix.CODE_WITH_PREFIX}";
            }
            else if (directOpticalPipelineInspection.AAL.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Locality = "Z";
                section.OBJ_Memo = directOpticalPipelineInspection.AAL.Remarks;
            }
            else
            {
                section.OBJ_Locality = directOpticalPipelineInspection.AAL.Item.ToString();
            }

            // These are set only for the listed code types. For any other item the existing value
            // stays.
            if (directOpticalPipelineInspection.ACE.Item is ACEACE_CODE1_1 lining) section.OBJ_Lining = lining.ToString();
            if (directOpticalPipelineInspection.ACF.Item is C4_TABLE liningMaterial) section.OBJ_LiningMaterial = liningMaterial.ToString();

            section.OBJ_PipeLength = (decimal?)directOpticalPipelineInspection.ACG;
            section.OBJ_FromNodeDepth = directOpticalPipelineInspection.ACH;
            section.OBJ_ToNodeDepth = directOpticalPipelineInspection.ACI;
            section.OBJ_SectionType = directOpticalPipelineInspection.ACJ.ToString();

            if (directOpticalPipelineInspection.ACK.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Memo = directOpticalPipelineInspection.ACK.Remarks;
                section.OBJ_Usage = "Z";
            }
            else
            {
                section.OBJ_Usage = directOpticalPipelineInspection.ACK.Item.ToString();
            }

            section.OBJ_Importance = directOpticalPipelineInspection.ACL;

            // The "*UNKNOWN*" marker is stored as null rather than as text.
            section.OBJ_ConstructionYearText = Convert.ToString(directOpticalPipelineInspection.ACN.Item);
            if (section.OBJ_ConstructionYearText == "*UNKNOWN*")
            {
                section.OBJ_ConstructionYearText = null;
            }
        }

        /// <summary>
        /// Fills the inspection from the header fields, using the same "Z" and memo rule as
        /// MapSection. ABK, ABL and ABC write INS_Memo in that order, so the last remark wins. The
        /// catalog and template come from the import model's defaults.
        /// </summary>
        private void MapInspection(SECINSP inspection, OpticalPipelineInspection directOpticalPipelineInspection, JOB job)
        {
            inspection.INS_Standard = directOpticalPipelineInspection.ABA;
            inspection.INS_Method = directOpticalPipelineInspection.ABE.ToString();
            inspection.INS_StartDate = directOpticalPipelineInspection.ABF;
            inspection.INS_StartTime = directOpticalPipelineInspection.ABG;
            if (directOpticalPipelineInspection.ABK.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_Memo = directOpticalPipelineInspection.ABK.Remarks;
                inspection.INS_VideoType = "Z";
            }
            else
            {
                inspection.INS_VideoType = directOpticalPipelineInspection.ABK.Item.ToString();
            }

            if (directOpticalPipelineInspection.ABL.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_Memo = directOpticalPipelineInspection.ABL.Remarks;
                inspection.INS_PhotoMedia = "Z";
            }
            else
            {
                inspection.INS_PhotoMedia = directOpticalPipelineInspection.ABL.Item.ToString();
            }

            inspection.INS_PhotoRef = directOpticalPipelineInspection.ABN;
            inspection.INS_Catalog_REF = m_importModel.DefaultSecCatalogId;
            inspection.INS_Template_REF = m_importModel.DefaultSecTemplateId;
            // The inspection direction comes from the converter's translation of AAK.
            inspection.INS_InspectionDir = BEFDSSConverter.MapFromAAK(directOpticalPipelineInspection.AAK);

            if (directOpticalPipelineInspection.ABC.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_AxialRef = "Z";
                inspection.INS_Memo = directOpticalPipelineInspection.ABC.Remarks;
            }
            else
            {
                inspection.INS_AxialRef = directOpticalPipelineInspection.ABC.Item.ToString();
            }

            // The inspector is stored as an operator, and the inspector's company is linked to the
            // job as a "CON" participant.
            inspection.INS_Operator_REF = MapOperator(directOpticalPipelineInspection.ABH.NAME_INSPECTOR);
            MapParticipant(directOpticalPipelineInspection.ABH.NAME_INSPECTORS_COMPANY, "CON", job);
            inspection.INS_PhotoRef = directOpticalPipelineInspection.ABN;
            inspection.INS_VideoRef = directOpticalPipelineInspection.ABO;
            if (directOpticalPipelineInspection.ABP.Item is ABPABP_CODE1_1 abpABP) inspection.INS_Purpose = abpABP.ToString();
            // INS_Cleaned is 1 when ACM equals its type's default value and 0 otherwise.
            inspection.INS_Cleaned = directOpticalPipelineInspection.ACM == default ? 1 : 0;
            inspection.INS_Weather = directOpticalPipelineInspection.ADA.ToString();
            if (directOpticalPipelineInspection.ADB.Item is ADBADB_CODE1_1 adbADB) inspection.INS_Temperature = adbADB.ToString();
            if (directOpticalPipelineInspection.ADC.Item is ADCADC_CODE1_1 adcADC) inspection.INS_Drainage = adcADC.ToString();
        }

        /// <summary>
        /// Returns null for an empty name. Otherwise it reuses the first operator whose OP_Name1
        /// matches exactly and case-sensitively, or adds one using the name as both its name and
        /// key, so each distinct name gives one operator.
        /// </summary>
        protected Guid? MapOperator(string nameInspector)
        {
            if (String.IsNullOrEmpty(nameInspector))
            {
                return null;
            }

            var opr = m_importModel.Operators.FirstOrDefault(f => f.OP_Name1 == nameInspector);
            if (opr != null)
            {
                return opr.OP_PK;
            }

            opr = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", nameInspector);
            opr.OP_Key = nameInspector;
            m_importModel.Operators.Add(opr);

            return opr.OP_PK;
        }

        /// <summary>
        /// Always adds a new "TVI" inspection. It sets both the foreign keys and the SECTION
        /// navigation so that observations can read the section length.
        /// </summary>
        protected SECINSP CreateInspection(SECTION section, JOB job)
        {
            var inspection = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
            inspection.INS_Job_FK = job.JOB_PK;
            inspection.INS_Section_FK = section.OBJ_PK;
            inspection.SECTION = section;
            m_importModel.SectionInspections.Add(inspection);

            return inspection;
        }

        /// <summary>
        /// Jobs are keyed by ABI. Only the first inspection with a given ABI sets YourReference and
        /// DefStandard, and later ones reuse that job unchanged.
        /// </summary>
        private JOB GetOrCreateJob(OpticalPipelineInspection inspection)
        {
            var job = m_importModel.Jobs.FirstOrDefault(f => f.JOB_Key == inspection.ABI);
            if (job != null)
            {
                return job;
            }

            job = CreateProjectJob(m_context);
            job.JOB_Key = inspection.ABI;
            job.JOB_YourReference = inspection.ABJ;
            job.JOB_DefStandard = inspection.ABA;
            m_importModel.Jobs.Add(job);

            return job;
        }

        /// <summary>
        /// Does nothing for an empty key. A participant is unique per type and name, and the job
        /// link is unique per participant and job, so repeated calls add no duplicates. One name
        /// used with two types gives two participants.
        /// </summary>
        protected void MapParticipant(string key, string type, JOB job)
        {
            if (String.IsNullOrEmpty(key))
            {
                return;
            }

            var participant = m_importModel.Participants.FirstOrDefault(x => x.P_Type == type && x.P_Name1 == key);
            if (participant == null)
            {
                participant = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), type);
                participant.P_Name1 = key;
                m_importModel.Participants.Add(participant);
            }

            var jobpx = m_importModel.Jobpxs.FirstOrDefault(x => x.JPX_Participant_REF == participant.P_PK && x.JPX_Job_FK == job.JOB_PK);
            if (jobpx == null)
            {
                jobpx = new JOBPX
                {
                    JPX_PK = Guid.NewGuid(),
                    JPX_Participant_REF = participant.P_PK,
                    JPX_Job_FK = job.JOB_PK,
                    JPX_Type = type
                };

                m_importModel.Jobpxs.Add(jobpx);
            }
        }

        /// <summary>
        /// Creates at most one project per import model, keyed by the file name without its
        /// extension. A trailing "_DP" or "_IP" is removed case-sensitively, so "Area12_DP.xml"
        /// becomes "Area12" but "Area12_dp.xml" stays "Area12_dp".
        /// </summary>
        protected void MapProjectBaseOnFileName(string importFileName)
        {
            var project = m_importModel.Projects.FirstOrDefault();
            if (project != null)
            {
                return;
            }

            var baseKey = Path.GetFileNameWithoutExtension(importFileName) ?? string.Empty;
            //Hack for auto generated fileName
            if (baseKey.EndsWith("_DP", StringComparison.InvariantCulture) || baseKey.EndsWith("_IP", StringComparison.InvariantCulture))
            {
                baseKey = baseKey.Substring(0, baseKey.Length - 3);
            }

            project = CreateProject(m_context);
            project.PRJ_Key = baseKey;
            m_importModel.Projects.Add(project);
        }

        /// <summary>
        /// Sets the section's from and to node references from AAD and AAF. Their positions come
        /// from AAE and AAG. Without a positioning block the section keeps its current node
        /// references.
        /// </summary>
        private void MapPositioningFinding(OpticalPipelineInspection directOpticalPipelineInspection, SECTION section)
        {
            var findings = directOpticalPipelineInspection.PositioningFinding;
            if (findings != null)
            {
                //from node
                if (!String.IsNullOrEmpty(findings.AAD))
                {
                    // Nodes are keyed by the AAD or AAF text, so sections naming the same manhole
                    // key share one node.
                    var node = GetOrCreateNode(findings.AAD, "NOD");
                    if (node != null)
                    {
                        section.OBJ_FromNode_REF = node.OBJ_PK;
                        // Only X and Y are replaced and the existing Z is kept. A missing position
                        // keeps the current coordinates. A node shared by several sections takes the
                        // coordinates of the last section mapped.
                        node.UpdateCoverPoint(p => new Point3D { X = findings.AAE?.XPosition ?? p.X, Y = findings.AAE?.YPosition ?? p.Y, Z = p.Z });
                    }
                }

                //to node
                if (!String.IsNullOrEmpty(findings.AAF))
                {
                    var node = GetOrCreateNode(findings.AAF, "NOD");
                    if (node != null)
                    {
                        // This follows the same coordinate rule as the from node, using AAG.
                        section.OBJ_ToNode_REF = node.OBJ_PK;
                        node.UpdateCoverPoint(p => new Point3D { X = findings.AAG?.XPosition ?? p.X, Y = findings.AAG?.YPosition ?? p.Y, Z = p.Z });
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an empty key. Otherwise it reuses the node whose key matches exactly,
        /// or adds one of the given type under the first project.
        /// </summary>
        protected NODE GetOrCreateNode(string key, string type)
        {
            if (String.IsNullOrEmpty(key))
            {
                return null;
            }

            var obj = m_importModel.Nodes.FirstOrDefault(f => f.OBJ_Key.Equals(key));
            if (obj != null)
            {
                return obj;
            }

            // This throws if no project exists yet, which is why the project is mapped first.
            var project = m_importModel.Projects.First();
            var node = NODE.CreateNODE(Guid.NewGuid(), project.PRJ_PK, type);
            node.OBJ_Key = key;
            m_importModel.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// Same lookup as GetOrCreateNode but for sections: null for an empty key, an exact key
        /// match reused, otherwise a new section under the first project.
        /// </summary>
        protected SECTION GetOrCreateSection(string key, string type)
        {
            if (String.IsNullOrEmpty(key))
            {
                return null;
            }

            var obj = m_importModel.Sections.FirstOrDefault(f => f.OBJ_Key.Equals(key));
            if (obj != null)
            {
                return obj;
            }

            var project = m_importModel.Projects.First();
            var section = SECTION.CreateSECTION(Guid.NewGuid(), project.PRJ_PK, type);
            section.OBJ_Key = key;
            m_importModel.Sections.Add(section);

            return section;
        }
    }
}
