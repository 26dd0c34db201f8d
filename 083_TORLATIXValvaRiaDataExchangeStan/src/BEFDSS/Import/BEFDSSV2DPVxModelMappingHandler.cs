/*
 * Maps a deserialized BEFDSS V2.0 DP direct optical inspection model into the Valvaria import
 * model. ProceedWithRequest copies the standard model, import model, config and media model from
 * the context into fields, and all the mapping methods read those fields, so it must run before
 * any of them. For each inspection it finds or creates a section and a job, and then creates an
 * inspection record linking the two. It then fills the section, the inspection, the observations,
 * the start and end nodes and the participants. Jobs are shared by key across inspections, and a
 * counter supplies a key when the file gives none.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Import
{
    using Entities;


    /// <inheritdoc />
    public class BEFDSSV2DPVxModelMappingHandler : BEFDSSVxModelMappingHandler
    {
        /// <summary>
        /// Replaced on every ProceedWithRequest call, so it holds only the model of the current
        /// request.
        /// </summary>
        private DirectInspectionStandardModel_V2 _standardModel;

        /// <summary>
        /// Supplies fallback job keys formatted with "{0:00}", so 1 gives "01", 9 gives "09" and
        /// 123 gives "123". It starts at 1 and is never reset here, so a handler instance that
        /// processes several requests keeps counting.
        /// </summary>
        private int _jobKeyCounter = 1;

        public BEFDSSV2DPVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Builds a handler with no successor in the chain.
        /// </summary>
        internal BEFDSSV2DPVxModelMappingHandler() : base(null)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ProceedWithRequest(context);
        }

        internal void ProceedWithRequest(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS V2.0 DP");
            _standardModel = context.GetStandardModel<DirectInspectionStandardModel_V2>();
            // Each `??` keeps the value already in the field when the context does not supply one,
            // so fields set before the call survive as defaults.
            m_importModel = context.GetValvariaModel<ValvariaModelImport>() ?? m_importModel;
            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>() ?? m_config;
            m_mediaImportModel = context.GetMediaModel<MediaImportModel>() ?? m_mediaImportModel;

            // The null-conditional chain makes a missing model, a missing pipeline or a missing
            // inspection list all end in the same "no data" error.
            if (_standardModel?.Pipeline?.DirectOpticalPipelineInspection == null)
                throw new ArgumentException(Translation.Msg(CLASS_NAME, "NoDataToImport", "No data to import."));

            // The file name is required because project mapping below is built from it.
            if (string.IsNullOrEmpty(m_config?.ImportFileName))
                throw new ArgumentException(Translation.Msg(CLASS_NAME, "NoFileSpecifiedToImport", "No file specified to import."));

            MapFromOpticalPipelineInspections_V2(m_config?.ImportFileName, 
                _standardModel?.Pipeline?.DirectOpticalPipelineInspection);
        }

        private void MapFromOpticalPipelineInspections_V2(string importFileName,
            IEnumerable<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>>
                directOpticalPipelineInspections)
        {
            // Called once, before any inspection is mapped.
            MapProjectBaseOnFileName(importFileName);

            foreach (var inspection in directOpticalPipelineInspections)
            {
                // InspectionIdnr is the fallback section key when the positioning finding has no
                // AAA, so it must be present.
                if (inspection.InspectionIdnr == null)
                    throw new ArgumentException(Translation.Msg(CLASS_NAME, "TagIsMissing",
                        "'INSPECTION_IDNR' tag is missing"));

                //using identificaiton NR as a key to find a section
                SECTION section = GetOrCreateSection(inspection.PositioningFinding?.AAA ?? inspection.InspectionIdnr, 
                     EntityT.SEC.ToString());
                // The section and the job must both exist before CreateInspection, which receives
                // both of them.
                var job = GetOrCreateJob_V2(inspection);
                var secInspection = CreateInspection(section, job);
                // MapObservations_V2 reads OBJ_Length through inspection.SECTION, so mapping the
                // section first lets that length be present when DistanceToGo is computed,
                // provided SECTION refers to this section.
                MapSection_V2(section, inspection);
                MapInspection_V2(secInspection, inspection, job);
                MapObservations_V2(inspection, secInspection);
                MapPositioningFindingV2(inspection, section);
                MapParticipant(inspection.AAM, "MAN", job);
            }
        }

        private JOB GetOrCreateJob_V2(OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2> inspection)
        {
            // Key precedence is ABJ, then the ABI job reference, then ABA. Because `??` only skips
            // null, an empty ABJ still wins here and then falls through to the counter key below.
            var jobKey = inspection.ABJ ?? inspection.ABI?.INSPECTORS_JOB_REFERENCE ?? inspection.ABA;

            // Example: if ABJ is "" and the counter is 1, the key becomes "01" and the counter
            // moves to 2.
            if (string.IsNullOrWhiteSpace(jobKey))
                jobKey = string.Format("{0:00}", _jobKeyCounter++);

            // A linear search lets later inspections with the same key reuse one job instead of
            // adding duplicates.
            JOB job = m_importModel.Jobs.FirstOrDefault(f => f.JOB_Key == jobKey);
            if (job == null)
            {
                job = CreateProjectJob(m_context, 0);
                job.JOB_Key = jobKey;
                // YourReference takes only ABJ, not the fallback key, so jobs keyed by ABA or by
                // the counter get a null or empty reference.
                job.JOB_YourReference = inspection.ABJ;
                job.JOB_DefStandard = inspection.ABA;
                m_importModel.Jobs.Add(job);
            }

            return job;
        }

        /// <summary>
        /// Writes only fields on the section. ACA, AAL and ACK each write OBJ_Memo when they carry
        /// a general remark, so if all three carry one, only ACK's remark remains.
        /// </summary>
        private static void MapSection_V2(SECTION section, OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2> directOpticalPipelineInspection)
        {
            section.OBJ_FlowDir = 1;
            section.OBJ_Street = directOpticalPipelineInspection.AAJ;
            section.OBJ_City = directOpticalPipelineInspection.AAN;
            section.OBJ_District = directOpticalPipelineInspection.AAO;
            section.OBJ_DrainageArea = directOpticalPipelineInspection.AAP;
            section.OBJ_Ownership = directOpticalPipelineInspection.AAQ.ToString();
            section.OBJ_Length = directOpticalPipelineInspection.ABQ;

            // A general-remark item has no code of its own, so the shape becomes Z and the remark
            // text moves to the memo.
            if (directOpticalPipelineInspection.ACA.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Memo = directOpticalPipelineInspection.ACA.Remarks;
                section.OBJ_Shape = PipeShape.Z.ToString();
            }
            else
            {
                section.OBJ_Shape = directOpticalPipelineInspection.ACA.Item.ToString();
            }
            // The explicit casts convert the standard's sizes to the nullable decimal columns.
            section.OBJ_Size1 = (decimal?)directOpticalPipelineInspection.ACB;
            section.OBJ_Size2 = (decimal?)directOpticalPipelineInspection.ACC;

            // A comment-type material maps to code Z, and the comment text itself is not stored.
            if (directOpticalPipelineInspection.ACD.Item is Base_CodeWithComment)
            {
                section.OBJ_Material = PipeMaterialCode.Z.ToString();
            }
            else
            {
                section.OBJ_Material = directOpticalPipelineInspection.ACD.Item.ToString();
            }

            // Locality has three cases: a prefixed code stores its CODE_WITH_PREFIX, a general
            // remark stores Z plus the remark, and any other item stores its own text.
            var codeWithprefix = directOpticalPipelineInspection.AAL.Item as Base_CodeWithPrefix;
            if (codeWithprefix != null)
                section.OBJ_Locality = codeWithprefix.CODE_WITH_PREFIX.ToString();
            else if (directOpticalPipelineInspection.AAL.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Locality = LocalityCode.Z.ToString();
                section.OBJ_Memo = directOpticalPipelineInspection.AAL.Remarks;
            }
            else
            {
                section.OBJ_Locality = directOpticalPipelineInspection.AAL.Item.ToString();
            }

            // Lining and lining material are set only when the item is the expected code type.
            // Otherwise, or when ACE or ACF is null, the section keeps its current values.
            if (directOpticalPipelineInspection.ACE?.Item is ACEACE_CODE1_1 aceCode)
                section.OBJ_Lining = aceCode.ToString();

            if (directOpticalPipelineInspection.ACF?.Item is C4_TABLE c4Code)
                section.OBJ_LiningMaterial = c4Code.ToString();

            section.OBJ_PipeLength = (decimal?)directOpticalPipelineInspection.ACG;
            section.OBJ_FromNodeDepth = directOpticalPipelineInspection.ACH;
            section.OBJ_ToNodeDepth = directOpticalPipelineInspection.ACI;
            section.OBJ_SectionType = directOpticalPipelineInspection.ACJ.ToString();

            if (directOpticalPipelineInspection.ACK.Item is Base_CodeWithGeneralRemark)
            {
                section.OBJ_Memo = directOpticalPipelineInspection.ACK.Remarks;
                section.OBJ_Usage = PipeusageCode.Z.ToString();
            }
            else
            {
                section.OBJ_Usage = directOpticalPipelineInspection.ACK.Item.ToString();
            }

            section.OBJ_Importance = directOpticalPipelineInspection.ACL;
            // Convert.ToString turns a null item into an empty string, not null.
            section.OBJ_ConstructionYearText = Convert.ToString(directOpticalPipelineInspection.ACN.Item);

            // The "*UNKNOWN*" marker is cleared so that no construction year text is stored for
            // it.
            if (section.OBJ_ConstructionYearText == "*UNKNOWN*")
                section.OBJ_ConstructionYearText = null;
        }

        /// <summary>
        /// ABK, ABL and ABC can each write INS_Memo from a general remark, so if several carry one,
        /// the last of them (ABC) wins.
        /// </summary>
        private void MapInspection_V2(SECINSP inspection,
            OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2> directOpticalPipelineInspection, JOB job)
        {
            inspection.INS_Standard = directOpticalPipelineInspection.ABA;
            inspection.INS_Method = directOpticalPipelineInspection.ABE.ToString();
            inspection.INS_StartDate = directOpticalPipelineInspection.ABF;

            inspection.INS_StartTime = directOpticalPipelineInspection.ABG;
            if (directOpticalPipelineInspection.ABK.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_Memo = directOpticalPipelineInspection.ABK.Remarks;
                inspection.INS_VideoType = CameraCode.Z.ToString();
            }
            else
            {
                inspection.INS_VideoType = directOpticalPipelineInspection.ABK.Item.ToString();
            }

            if (directOpticalPipelineInspection.ABL.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_Memo = directOpticalPipelineInspection.ABL.Remarks;
                inspection.INS_PhotoMedia = CameraCode.Z.ToString();
            }
            else
            {
                inspection.INS_PhotoMedia = directOpticalPipelineInspection.ABL.Item.ToString();
            }
            inspection.INS_PhotoRef = directOpticalPipelineInspection.ABN;
            // Catalog and template come from the import model defaults, not from the file.
            inspection.INS_Catalog_REF = m_importModel.DefaultSecCatalogId;
            inspection.INS_Template_REF = m_importModel.DefaultSecTemplateId;
            inspection.INS_InspectionDir = BEFDSSConverter.MapFromAAK(directOpticalPipelineInspection.AAK);

            if (directOpticalPipelineInspection.ABC.Item is Base_CodeWithGeneralRemark)
            {
                inspection.INS_AxialRef = AxialLocation.Z.ToString();
                inspection.INS_Memo = directOpticalPipelineInspection.ABC.Remarks;
            }
            else
            {
                inspection.INS_AxialRef = directOpticalPipelineInspection.ABC.Item.ToString();
            }

            // The inspector name becomes the operator reference, and the inspector's company is
            // recorded on the job as a participant with role "CON".
            inspection.INS_Operator_REF = MapOperator(directOpticalPipelineInspection.ABH.NAME_INSPECTOR);
            MapParticipant(directOpticalPipelineInspection.ABH.NAME_INSPECTORS_COMPANY, "CON", job);

            inspection.INS_PhotoRef = directOpticalPipelineInspection.ABN;
            inspection.INS_VideoRef = directOpticalPipelineInspection.ABO;

            if (directOpticalPipelineInspection.ABP.Item is ABPABP_CODE1_1 abpAbP_Code1_1)
                inspection.INS_Purpose = abpAbP_Code1_1.ToString();

            // Only ACM.A counts as cleaned; every other value, including other codes, gives 0.
            inspection.INS_Cleaned =
                directOpticalPipelineInspection.ACM == ACM.A ? 1 : 0; //1 = Cleaned ; 0 = Not cleaned
            inspection.INS_Weather = directOpticalPipelineInspection.ADA.ToString();

            // Temperature and drainage are set only when the item is the code type. Otherwise the
            // fields are left as they were.
            if (directOpticalPipelineInspection.ADB.Item is ADBADB_CODE1_1 adbAdB_Code1_1)
                inspection.INS_Temperature = adbAdB_Code1_1.ToString();

            if (directOpticalPipelineInspection.ADC.Item is ADCADC_CODE1_1 adCadC_Code1_1)
                inspection.INS_Drainage = adCadC_Code1_1.ToString();
        }

        /// <summary>
        /// Builds one new SECOBS per observation, with a fresh Guid, attached to the inspection's
        /// INS_PK, and adds it to the import model.
        /// </summary>
        private void MapObservations_V2(
            OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2> directOpticalPipelineInspection,
            SECINSP inspection)
        {
            // Lets the inspection video ABO be attached, as "CLI", only to the first observation
            // of this inspection.
            var mediaPossible = true;
            foreach (var observation in directOpticalPipelineInspection.DirectOpticalPipelineObservation)
            {
                var obs = SECOBS.CreateSECOBS(Guid.NewGuid(), inspection.INS_PK);

                // A numeric ID such as "12" sets sort order 12. A non-numeric ID such as "A1"
                // leaves the sort order unset.
                if (int.TryParse(observation.ObservationIdnr, out int val))
                {
                    obs.OBS_SortOrder = val;
                }

                // An ObservationCode op code joins the choice type with characters 4 to 6. Any
                // other item uses its element name, and MapBabCode_V2 below may replace that name.
                if (observation.Item is ObservationCode)
                {
                    var obsItem = (ObservationCode)observation.Item;
                    obs.OBS_OpCode = string.Format("{0}{1}{2}{3}", obsItem.ChoiceType, obsItem.OpCodeChar4, obsItem.OpCodeChar5, obsItem.OpCodeChar6);
                }
                else
                {
                    obs.OBS_OpCode = observation.ItemElementName.ToString();
                }

                // Example: with a section length of 50 and a distance of 12.5, DistanceToGo is
                // 37.5. A missing section or a null length makes it null.
                obs.OBS_Distance = observation.LongitudinalLocation;
                //related to BEFDSS spec (counter distance to the manhole)
                obs.OBS_DistanceToGo = inspection.SECTION?.OBJ_Length - obs.OBS_Distance;

                // The "HH:mm:ss" format keeps only the 24-hour time of day, in the invariant
                // culture, for example "00:03:15".
                obs.OBS_TimeCtr = observation.VideoRef.ToString("HH:mm:ss", CultureInfo.InvariantCulture);

                // Order matters because MapBabCode_V2 overwrites OBS_OpCode set above when the
                // item is BAB.
                MapBcdCode_V2(observation, obs);
                MapBabCode_V2(obs, observation);
                MapBagCode_V2(observation, obs);

                // Both continuous-defect codes are derived by BEFDSSConverter from the defect
                // type, and the first one also uses the defect code.
                if (observation.ContinuousDefect != null)
                {
                    var type = observation.ContinuousDefect.TYPE.ToString();
                    var code = observation.ContinuousDefect.CODE;
                    obs.OBS_CD_Code1 = BEFDSSConverter.ContinuousDefectCode1(type, code); 
                    obs.OBS_CD_Code2 = BEFDSSConverter.ContinuousDefectCode2(type);
                }

                // The observation is added to the model before its media is imported.
                m_importModel.SectionObservations.Add(obs);

                // Each observation's own photo is linked under "PI1".
                ImportMedia(obs, observation.PhotoRef, "PI1");

                //related to may be the same photo for each observation, observation photo priorits
                if (mediaPossible)
                {
                    mediaPossible = false;
                    ImportMedia(obs, directOpticalPipelineInspection.ABO, "CLI");
                }
            }
        }

        private void MapPositioningFindingV2(
            OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2> directOpticalPipelineInspection,
            SECTION section)
        {
            var positioningFinding = directOpticalPipelineInspection.PositioningFinding;
            // Without a positioning finding, the section's node references and the node points are
            // left untouched.
            if (positioningFinding != null)
            {
                if (!string.IsNullOrEmpty(positioningFinding.AAD))
                {
                    // Node keys AAD and AAF set the start and end nodes; a node with no
                    // coordinates keeps its X, Y and Z.
                    var node1 = GetOrCreateNode(positioningFinding.AAD, EntityT.NOD.ToString());
                    // A null node is skipped, leaving the section's from-node reference unchanged.
                    if (node1 != null)
                    {
                        section.OBJ_FromNode_REF = node1.OBJ_PK;
                        node1.UpdateCoverPoint(point=> new ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D()
                        {
                            X = positioningFinding.AAE?.XPosition ?? point.X,
                            Y = positioningFinding.AAE?.YPosition ?? point.Y,
                            Z = point.Z
                        });
                    }
                }

                // Same steps for the end node, taking its coordinates from AAG.
                if (!string.IsNullOrEmpty(positioningFinding.AAF))
                {
                    var node2 = GetOrCreateNode(positioningFinding.AAF, EntityT.NOD.ToString());
                    if (node2 != null)
                    {
                        section.OBJ_ToNode_REF = node2.OBJ_PK;
                        node2.UpdateCoverPoint(point=> new ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D()
                        {
                            X = positioningFinding.AAG?.XPosition ?? point.X,
                            Y = positioningFinding.AAG?.YPosition ?? point.Y,
                            Z = point.Z
                        });
                    }
                }
            }
        }

        private static void MapBcdCode_V2(DirectOpticalPipelineObservation_V2 directObservation, SECOBS secobs)
        {
        }

        /// <summary>
        /// For a BAB item, this replaces the op code with the element name plus its two characters,
        /// for example the element name followed by the C1 and C2 values.
        /// </summary>
        private static void MapBabCode_V2(SECOBS secobs, DirectOpticalPipelineObservation_V2 directObservation)
        {
            if (directObservation.Item is BAB b)
            {
                secobs.OBS_OpCode = string.Format("{0}{1}{2}", BAB.ElementName, b.BAB_C1_1, b.BAB_C2_1);
                
                if (b.BAB_Q1_1 != null)
                {
                    // The invariant culture keeps a decimal point, so 12.5 is written as "12.5"
                    // whatever the machine culture is.
                    secobs.OBS_Q1_Value = b.BAB_Q1_1.VALUE_MM_DECIMAL.ToString(CultureInfo.InvariantCulture);
                }

                // The clock position is cast to a nullable int, so a null CL1 stays null.
                secobs.OBS_ClockPos1 = (int?)b.CL1;
            }
        }

        private static void MapBagCode_V2(DirectOpticalPipelineObservation_V2 directObservation, SECOBS secobs)
        {
            // Any item that is not BAG leaves the observation unchanged.
            if (directObservation.Item is BAG g)
            {
                if (g.BAG_Q1_1 != null)
                {
                    // A BAG quantity is stored as a percentage and formatted in the invariant
                    // culture.
                    secobs.OBS_Q1_Value = g.BAG_Q1_1.VALUE_PERCENTAGE.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
