/*
 * Builds a BEFDSS V2 standard model from the export model in the request context, filling either
 * pipeline inspections (direct or stationary) or manhole inspections, depending on the configured
 * export type. HandleRequestInternal stores the config, the model and a service wrapping that
 * model in fields, then creates one standard model and registers it in the context. It then fills
 * that model's inspection list by walking the matching source inspections. Each inspection export
 * maps its header codes through small Map helpers, positioning data and media references, then
 * appends its observations in sort order. All helpers read the per-request fields, so those must
 * be set before any export method runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export
{
    /// <summary>
    /// Converts one export request into a BEFDSS V2 standard model; the three fields below are
    /// overwritten at the start of every request and read by every helper afterwards.
    /// </summary>
    public class BEFDSSStandardModelCreatingHandlerV2 : ModelCreatingHandler
    {
        /// <summary>
        /// Source of all exported data: inspections, observations, sections, nodes, node parts,
        /// equipment, operators, participants and jobs are all looked up here.
        /// </summary>
        private ValvariaModelExport m_model;
        /// <summary>
        /// Supplies InspectionExportType, which selects the model and gates some fields, and
        /// ExportFileName, whose directory is the root of the Picture and Video media folders.
        /// </summary>
        private DataExchangeExportConfigBEFDSS m_config;
        /// <summary>
        /// Wraps m_model for media lookups, node keys and time-counter parsing; it is rebuilt per
        /// request right after m_model is read, so both describe the same model.
        /// </summary>
        private ValvariaModelStandardService valvariaModelService { get; set; }

        public BEFDSSStandardModelCreatingHandlerV2(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Validation comes first so a request for another standard fails before any field is
            // overwritten or any model is registered.
            base.EnsureStandardIsValid(context, "BEFDSS V2.0");
            m_config = context.GetConfig<DataExchangeExportConfigBEFDSS>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // The service must be created after m_model is assigned, because it is constructed
            // from that model and every later lookup goes through it.
            valvariaModelService = new ValvariaModelStandardService(m_model);

            // Exactly one of these three lists becomes non-null in the switch below, and that
            // choice decides which of the three export loops runs.
            List<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>> standardPipelineModelInspections = null;
            List<OpticalManholeInspection> standardManholeModelInspections = null;
            List<OpticalPipelineInspection_V2<StationaryOpticalPipelineObservation_V2>> standardStationaryPipelineModelInspections = null;

            // The config value is cast to BefdssFileType, so any value outside the enum reaches
            // the default branch and throws.
            switch ((BefdssFileType)m_config.InspectionExportType)
            {
                case BefdssFileType.Dp:
                    {
                        DirectInspectionStandardModel_V2 directInspectionStandardModel = new DirectInspectionStandardModel_V2();
                        standardPipelineModelInspections = directInspectionStandardModel.Pipeline.DirectOpticalPipelineInspection;
                        // The standard model is registered before it is filled; the local list was
                        // taken from this same object, so the additions made below land in the
                        // model the context now holds.
                        context.SetStandardModel<DirectInspectionStandardModel_V2>(directInspectionStandardModel);
                        break;
                    }
                case BefdssFileType.M:
                    {
                        DirectManholeInspectionStandardModel_V2 directInspectionStandardModel = new DirectManholeInspectionStandardModel_V2();
                        standardManholeModelInspections = directInspectionStandardModel.Manhole.DirectOpticalManholeInspection;
                        context.SetStandardModel<DirectManholeInspectionStandardModel_V2>(directInspectionStandardModel);
                        break;
                    }
                case BefdssFileType.S:
                    {
                        StationaryInspectionStandardModel_V2 standardInspectionModel = new StationaryInspectionStandardModel_V2();
                        standardStationaryPipelineModelInspections = standardInspectionModel.Pipeline.StationaryOpticalPipelineInspection;
                        context.SetStandardModel<StationaryInspectionStandardModel_V2>(standardInspectionModel);
                        break;
                    }
                // Ip falls through into default, so it throws ArgumentOutOfRangeException like an
                // unknown type and no standard model is registered.
                case BefdssFileType.Ip:
                    // Current not implemented.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Direct pipeline export: one standard inspection per section inspection, in the
            // model's order.
            if (standardPipelineModelInspections != null)
            {
                foreach (var inspection in m_model.SectionInspections)
                {
                    ExportSectionInspection(inspection, standardPipelineModelInspections);
                }
            }

            if (standardManholeModelInspections != null)
            {
                // Manhole export reads node inspections instead of section inspections and uses
                // the non-generic observation overload.
                foreach (NODINSP inspection in m_model.NodeInspections)
                {
                    ExportManholeInspection(inspection, standardManholeModelInspections);
                }
            }

            // Handle Stationary
            if (standardStationaryPipelineModelInspections != null)
            {
                // Stationary export walks the same section inspections as the direct case, but the
                // list's observation type makes ExportObservation use the stationary code factory.
                foreach (var inspection in m_model.SectionInspections)
                {
                    ExportStationarySectionInspection(inspection, standardStationaryPipelineModelInspections);
                }
            }
        }

        /// <summary>
        /// Builds one pipeline observation of type T from a section observation and appends it to
        /// the inspection; T must be one of the two V2 observation types for a code item to be
        /// attached.
        /// </summary>
        private void ExportObservation<T>(SECOBS observation, OpticalPipelineInspection_V2<T> dopi)
            where T : IOpticalPipelineObservation_V2, new()
        {
            var dopo = new T();
            // The observation carries its parent's identifier, so it must be built after the
            // inspection's InspectionIdnr was set.
            dopo.InspectionIdnr = dopi.InspectionIdnr;

            if (!String.IsNullOrEmpty(observation.OBS_TimeCtr))
            {
                // The parsed time counter's TimeSpan is stored as a DateTime with the same ticks,
                // so the offset shows as time of day; for example a 90-second span becomes
                // 00:01:30 on the first day DateTime can hold, and spans of a day or more spill
                // into the date part.
                var timeSpan = valvariaModelService.GetTimeCtrModel(observation.OBS_TimeCtr).TimeSpan;
                long tt = timeSpan.Ticks;
                dopo.VideoRef = new DateTime(tt);
            }

            // PI1 media is preferred; PI2 is only consulted when PI1 returns null, and if both are
            // null PrepareMediaModel receives null.
            var foto = valvariaModelService.GetSectionMediaInfo(observation.OBS_PK, "PI1") ??
                       valvariaModelService.GetSectionMediaInfo(observation.OBS_PK, "PI2");
            // Photos are prepared into a Picture folder beside the export file; for an
            // ExportFileName of out/export.xml that folder is out/Picture.
            base.PrepareMediaModel(foto, (x) => dopo.PhotoRef = x, Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture"));
            MatchContinousDefect(observation, dopo);
            MachLongitudinalLocation(observation, dopo);
            // Only an explicit true marks the joint as A; false and null both leave Joint null.
            dopo.Joint = (observation.OBS_AtJoint == true) ? DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT.A : (DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT?)null;
            // Without a sort order, ObservationIdnr stays unset rather than getting a placeholder.
            if (observation.OBS_SortOrder.HasValue)
            {
                dopo.ObservationIdnr = observation.OBS_SortOrder.Value.ToString();
            }
            ObservationCode itemCode = null;
            // The factory is picked from T: direct observations use CreateV2, stationary ones
            // CreateV2_S; any other T leaves itemCode null, so no item is attached.
            if (typeof(T) == typeof(DirectOpticalPipelineObservation_V2))
            {
                itemCode = ObservationCode.CreateV2(observation.OBS_OpCode);
            }

            if (typeof(T) == typeof(StationaryOpticalPipelineObservation_V2))
            {
                itemCode = ObservationCode.CreateV2_S(observation.OBS_OpCode);
            }

            // A null item code (unknown op code) still produces an observation with media,
            // location and joint data, just without an Item.
            if (itemCode != null)
            {
                itemCode.AtJoint = observation.OBS_AtJoint;
                itemCode.ContDefectCode = observation.OBS_CD_Code1;
                itemCode.ClockPos1 = observation.OBS_ClockPos1;
                itemCode.ClockPos2 = observation.OBS_ClockPos2;
                itemCode.Quantification1 = observation.OBS_Q1_Value;
                itemCode.Quantification2 = observation.OBS_Q2_Value;
                itemCode.Quantification3 = observation.OBS_Q3_Value;
                itemCode.QuantificationOther1 = observation.OBS_O1_Value;
                itemCode.QuantificationOther2 = observation.OBS_O2_Value;
                itemCode.Remarks = observation.OBS_Memo;

                dopo.ItemElementName = itemCode.ChoiceType;
                dopo.Item = itemCode;

                // The cast assumes the factory returns a BCD instance for op codes starting with
                // BCD (and BCE below); a different type would throw InvalidCastException here.
                if (observation.OBS_OpCode.StartWithSafe("BCD"))
                {
                    MapObservationData((BCD)itemCode, dopo, observation);
                }
                else if (observation.OBS_OpCode.StartWithSafe("BCE"))
                {
                    MapObservationData((BCE)itemCode, dopo, observation);
                }
            }
            // The observation is appended even when no code item was created, so every source
            // observation yields exactly one entry.
            dopi.DirectOpticalPipelineObservation.Add(dopo);
        }

        /// <summary>
        /// Manhole counterpart of the generic overload: same media, joint and code handling, but
        /// the location comes from depth and there is no continuous-defect or BCD/BCE handling.
        /// </summary>
        private void ExportObservation(NODOBS observation, OpticalManholeInspection dopi)
        {
            var dopo = new DirectOpticalManholeObservation_V2();
            dopo.InspectionIdnr = dopi.InspectionIdnr;

            if (!String.IsNullOrEmpty(observation.OBS_TimeCtr))
            {
                var timeSpan = valvariaModelService.GetTimeCtrModel(observation.OBS_TimeCtr).TimeSpan;
                long tt = timeSpan.Ticks;
                dopo.VideoRef = new DateTime(tt);
            }
            var foto = valvariaModelService.GetNodeMediaInfo(observation.OBS_PK, "PI1") ??
                       valvariaModelService.GetNodeMediaInfo(observation.OBS_PK, "PI2");
            base.PrepareMediaModel(foto, (x) => dopo.PhotoRef = x, Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture"));
            // A missing depth becomes 0 and the location is still flagged as specified, so every
            // manhole observation carries a longitudinal location.
            dopo.LongitudinalLocation = observation.OBS_Depth.GetValueOrDefault();
            dopo.LongitudinalLocationSpecified = true;
            dopo.Joint = (observation.OBS_AtJoint == true) ? DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT.A : (DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT?)null;
            if (observation.OBS_SortOrder.HasValue)
            {
                dopo.ObservationIdnr = observation.OBS_SortOrder.Value.ToString();
            }

            // Uses the non-V2 Create factory, unlike the pipeline overload.
            var itemCode = ObservationCode.Create(observation.OBS_OpCode);
            if (itemCode != null)
            {
                itemCode.AtJoint = observation.OBS_AtJoint;
                itemCode.ContDefectCode = observation.OBS_CD_Code1;
                itemCode.ClockPos1 = observation.OBS_ClockPos1;
                itemCode.ClockPos2 = observation.OBS_ClockPos2;
                itemCode.Quantification1 = observation.OBS_Q1_Value;
                itemCode.Quantification2 = observation.OBS_Q2_Value;
                itemCode.Quantification3 = observation.OBS_Q3_Value;
                itemCode.QuantificationOther1 = observation.OBS_O1_Value;
                itemCode.QuantificationOther2 = observation.OBS_O2_Value;
                itemCode.Remarks = observation.OBS_Memo;

                dopo.ItemElementName = itemCode.ChoiceType;
                dopo.Item = itemCode;
            }
            dopi.DirectOpticalManholeObservation.Add(dopo);
        }

        /// <summary>
        /// For BCD the node name follows the inspection direction: direction 1 takes the section's
        /// from-node key, every other value the to-node key.
        /// </summary>
        private void MapObservationData(BCD itemBCD, IOpticalPipelineObservation_V2 dopo, SECOBS observation)
        {
            if (observation.SECINSP.INS_InspectionDir == 1)
            {
                itemBCD.NodeName = valvariaModelService.GetNodeKey(observation.SECINSP.SECTION.OBJ_FromNode_REF);
            }
            else
            {
                itemBCD.NodeName = valvariaModelService.GetNodeKey(observation.SECINSP.SECTION.OBJ_ToNode_REF);
            }
        }

        /// <summary>
        /// BCE is the mirror of BCD: direction 1 takes the to-node key, every other value the
        /// from-node key.
        /// </summary>
        private void MapObservationData(BCE itemBCE, IOpticalPipelineObservation_V2 dopo, SECOBS observation)
        {
            if (observation.SECINSP.INS_InspectionDir == 1)
            {
                itemBCE.NodeName = valvariaModelService.GetNodeKey(observation.SECINSP.SECTION.OBJ_ToNode_REF);
            }
            else
            {
                itemBCE.NodeName = valvariaModelService.GetNodeKey(observation.SECINSP.SECTION.OBJ_FromNode_REF);
            }
        }

        private void MachLongitudinalLocation(SECOBS observation, IOpticalPipelineObservation_V2 dopo)
        {
            // The distance is exported only when present and the export type is not Ip; otherwise
            // the location is flagged as unspecified and the value is left at its default.
            if (observation.OBS_Distance.HasValue && m_config.InspectionExportType != BefdssFileType.Ip)
            {
                dopo.LongitudinalLocationSpecified = true;
                dopo.LongitudinalLocation = observation.OBS_Distance.Value;
            }
            else
            {
                dopo.LongitudinalLocationSpecified = false;
            }
        }

        private void MatchContinousDefect(SECOBS observation, IOpticalPipelineObservation_V2 dopo)
        {
            // An empty continuous-defect code, or an Ip export, leaves the defect unspecified.
            if (!string.IsNullOrEmpty(observation.OBS_CD_Code1) && m_config.InspectionExportType != BefdssFileType.Ip)
            {
                // Every part of the pattern is optional, so Match always succeeds at position 0;
                // for example "S01" gives text S and number 01 (parsed to 1), "12" gives empty
                // text and 12, and "-S1" gives two empty groups.
                string pattern = @"(?'text'[a-zA-Z]*)(?'number'\d*)";
                var matches = Regex.Match(observation.OBS_CD_Code1, pattern);
                // Because the match always succeeds, a non-empty code always sets
                // ContinuousDefectSpecified to true, even when neither group parses below.
                dopo.ContinuousDefectSpecified = matches.Success;
                if (matches.Success)
                {
                    dopo.ContinuousDefect = new DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT();
                    // Enum.TryParse here is case-sensitive, and an empty text group fails, leaving
                    // TYPE at its default; an empty number group likewise leaves CODE at its
                    // default.
                    if (Enum.TryParse(matches.Groups["text"].Value, out DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECTTYPE dEFECTTYPE))
                    {
                        dopo.ContinuousDefect.TYPE = dEFECTTYPE;                    
                    }
                    if (int.TryParse(matches.Groups["number"].Value, out int number))
                    {
                        dopo.ContinuousDefect.CODE = number;                        
                    }
                }
            }
            else
            {
                dopo.ContinuousDefectSpecified = false;
            }
        }

        /// <summary>
        /// Builds a BAB item from the op code's characters and the observation's quantification and
        /// clock position, and replaces dopo's Item and ItemElementName.
        /// </summary>
        private void HandleBabCode(SECOBS observation, DirectOpticalPipelineObservation_V2 dopo)
        {
            dopo.ItemElementName = ItemChoiceType.BAB;
            BAB bab = new BAB();

            // Material
            string material = observation.OBS_OpCode.SubstringSafe(3, 1);
            // Material comes from the fourth character of the op code; for op code XYZ12 it is 1
            // and the lining below is 2.
            if (!String.IsNullOrEmpty(material)) 
            {
                bab.BAB_C1_1 = material;
            }

            // Lining/Liner
            string lining = observation.OBS_OpCode.SubstringSafe(4, 1);
            // Lining comes from the fifth character; an empty result leaves BAB_C2_1 unset.
            if (!String.IsNullOrEmpty(lining))
            {
                bab.BAB_C2_1 = lining;
            }

            // Diameter
            if (!String.IsNullOrEmpty(observation.OBS_Q1_Value) && m_config.InspectionExportType != BefdssFileType.Ip)
            {
                // The quantification text is parsed with the invariant culture; a null result
                // leaves BAB_Q1_1 unset instead of failing.
                var value = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                if (value != null)
                {
                    bab.BAB_Q1_1 = new Base_ValueMMDecimal() { VALUE_MM_DECIMAL = value.Value };
                }
            }

            // Clock Position
            if (observation.OBS_ClockPos1.HasValue)
            {
                // Only the first clock position is copied; ClockPos2 is not used here.
                bab.CL1 = observation.OBS_ClockPos1.Value;
            }

            dopo.Item = bab;
        }

        /// <summary>
        /// Locality and the section memo both go into the AAL code.
        /// </summary>
        private AAL MapAAL(SECINSP inspection)
        {
            var section = inspection.SECTION;
            return new AAL(section.OBJ_Locality, section.OBJ_Memo);
        }

        /// <summary>
        /// Manhole counterparts (CAL, TALVAVAN, CCD, CBC, CBD, CCK, CBK) read the node or node
        /// inspection and take no memo.
        /// </summary>
        private CAL MapCAL(NODINSP inspection)
        {
            return new CAL(inspection.NODE.OBJ_Situation);
        }

        private ACA MapACA(SECINSP inspection)
        {
            var section = inspection.SECTION;
            return new ACA(section.OBJ_Shape, section.OBJ_Memo);
        }

        private TALVAVAN MapTALVAVAN(NODINSP inspection)
        {
            return new TALVAVAN(inspection.NODE.OBJ_Shape);
        }

        private ACD MapACD(SECINSP inspection)
        {
            return new ACD(inspection.SECTION.OBJ_Material);
        }

        private CCD MapCCD(NODINSP inspection)
        {
            return new CCD(inspection.NODE.OBJ_Material);
        }

        private ABC MapABC(SECINSP inspection)
        {
            return new ABC(inspection.INS_AxialRef, inspection.INS_Memo);
        }

        private CBC MapCBC(NODINSP inspection)
        {
            return new CBC(inspection.INS_RadialRef);
        }

        private CBD MapCBD(NODINSP inspection)
        {
            // CBD receives the axial reference with an empty remark, unlike ABC, which gets the
            // inspection memo.
            return new CBD(inspection.INS_AxialRef, "");
        }

        private ACK MapACK(SECINSP inspection)
        {
            var section = inspection.SECTION;
            return new ACK(section.OBJ_Usage, section.OBJ_Memo);
        }

        private CCK MapCCK(NODINSP inspection)
        {
            return new CCK(inspection.NODE.OBJ_Usage);
        }

        /// <summary>
        /// Inspector name comes from the operator reference; the company is the first participant
        /// of type CON found through any job in the model.
        /// </summary>
        private ABH MapABH(SECINSP inspection)
        {
            return new ABH
            {
                NAME_INSPECTOR = GetOperatorName(inspection.INS_Operator_REF),
                NAME_INSPECTORS_COMPANY = MapParticipantName("CON")
            };
        }

        /// <summary>
        /// Returns an ABH, the same type and content as MapABH, built from the node inspection's
        /// operator.
        /// </summary>
        private ABH MapCBH(NODINSP inspection)
        {
            return new ABH
            {
                NAME_INSPECTOR = GetOperatorName(inspection.INS_Operator_REF),
                NAME_INSPECTORS_COMPANY = MapParticipantName("CON")
            };
        }

        private ABK MapABK(SECINSP inspection)
        {
            return new ABK(inspection.INS_VideoType, inspection.INS_Memo);
        }

        private CBK MapCBK(NODINSP inspection)
        {
            return new CBK(inspection.INS_VideoType);
        }

        /// <summary>
        /// Direction 1 maps to A, 2 to B, and any other value, including none, to C.
        /// </summary>
        private AAK MapAAK(SECINSP inspection)
        {
            if (inspection.INS_InspectionDir == 1)
            {
                return AAK.A;
            }
            else if (inspection.INS_InspectionDir == 2)
            {
                return AAK.B;
            }
            else
            {
                return AAK.C;
            }
        }

        /// <summary>
        /// A non-empty section type is converted with ToEnum; empty or null returns the caller's
        /// default, which is dopi's current ACJ.
        /// </summary>
        private ACJ MapACJ(SECINSP inspection, ACJ defaultValue)
        {
            if (!string.IsNullOrEmpty(inspection.SECTION.OBJ_SectionType))
            {
                return inspection.SECTION.OBJ_SectionType.ToEnum<ACJ>();
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Null keeps the caller's default; 1 maps to A and any other value, such as 0 or 2, maps
        /// to B.
        /// </summary>
        private ACM MapACM(SECINSP inspection, ACM defaultValue)
        {
            if (inspection.INS_Cleaned == null)
                return defaultValue;
            if (inspection.INS_Cleaned != 1)
            {
                return ACM.B;
            }

            return ACM.A;
        }

        /// <summary>
        /// Same rule as MapACM, applied to the node inspection's cleaned flag.
        /// </summary>
        private ACM MapCCM(NODINSP inspection, ACM defaultValue)
        {
            if (inspection.INS_Cleaned == null)
                return defaultValue;

            if (inspection.INS_Cleaned != 1)
            {
                return ACM.B;
            }

            return ACM.A;
        }

        private AAQ MapAAQ(SECINSP inspection, AAQ defaultValue)
        {
            if (!string.IsNullOrEmpty(inspection.SECTION.OBJ_Ownership))
            {
                return inspection.SECTION.OBJ_Ownership.ToEnum<AAQ>();
            }
            else
            {
                return defaultValue;
            }
        }

        private AAQ MapCAQ(NODINSP inspection, AAQ defaultValue)
        {
            if (!string.IsNullOrEmpty(inspection.NODE.OBJ_Ownership))
            {
                return inspection.NODE.OBJ_Ownership.ToEnum<AAQ>();
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// A non-empty method string is converted with ToEnum; otherwise the default passed in is
        /// kept.
        /// </summary>
        private ABE MapABE(SECINSP inspection, ABE defaultValue)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Method))
                return inspection.INS_Method.ToEnum<ABE>();
            return defaultValue;
        }

        /// <summary>
        /// Always returns CBE_CODE1_1 with value A; neither the inspection nor the default
        /// influences the result.
        /// </summary>
        private CBE MapCBE(NODINSP inspection, CBE defaultValue)
        {
            return new CBE()
            {
                CBECodeElementName = CBECodeChoiceType.CBE_CODE1_1,
                Item = CBECBE_CODE1_1.A,
            };
        }

        /// <summary>
        /// A photo medium of Z is exported with the inspection memo; any other non-empty value
        /// becomes the fixed code B; empty or null returns the default.
        /// </summary>
        private ABL MapABL(SECINSP inspection, ABL defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_PhotoMedia))
            {
                if (inspection.INS_PhotoMedia == "Z")
                {
                    return new ABL(inspection.INS_PhotoMedia, inspection.INS_Memo);
                }                
                return new ABL()
                {
                    AblElementName = ABLItemsChoiceType.ABL_CODE1_1,
                    Item = ABLABL_CODE1_1.B,
                };
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Any non-empty photo medium gives B and an empty one gives A, so unlike MapABL a value is
        /// always produced and the default is not returned.
        /// </summary>
        private CBL MapCBL(NODINSP inspection, CBL defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_PhotoMedia))
            {
                return new CBL()
                {
                    CBLElementName = CBLItemsChoiceType.CBL_CODE1_1,
                    Item = CBLCBL_CODE1_1.B,
                };
            }
            else
            {
                return new CBL()
                {
                    CBLElementName = CBLItemsChoiceType.CBL_CODE1_1,
                    Item = CBLCBL_CODE1_1.A,
                };
            }
        }

        /// <summary>
        /// The purpose text is converted to ABP_CODE1_1 through ToEnum; empty keeps the default.
        /// </summary>
        private ABP MapABP(SECINSP inspection, ABP defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Purpose))
            {
                return new ABP()
                {
                    AbpElementName = ABPChoiceType.ABP_CODE1_1,
                    Item = inspection.INS_Purpose.ToEnum<ABPABP_CODE1_1>(),
                };
            }
            else
            {
                return defaultValue;
            }
        }

        private CBP MapCBP(NODINSP inspection, CBP defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Purpose))
            {
                return new CBP()
                {
                    CBPElementName = CBPChoiceType.CBP_CODE1_1,
                    Item = inspection.INS_Purpose.ToEnum<CBPCBP_CODE1_1>(),
                };
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The size is cast to int, which drops the fraction toward zero, so 300.9 becomes 300; a
        /// null size returns the default.
        /// </summary>
        private int MapACB(SECINSP inspection, int defaultValue)
        {
            if (inspection.SECTION.OBJ_Size1 == null)
                return defaultValue;
            return (int)inspection.SECTION.OBJ_Size1.Value;
        }

        /// <summary>
        /// Same rule as MapACB for the second size.
        /// </summary>
        private int MapACC(SECINSP inspection, int defaultValue)
        {
            if (inspection.SECTION.OBJ_Size2 == null)
                return defaultValue;
            return (int)inspection.SECTION.OBJ_Size2.Value;
        }

        /// <summary>
        /// ACE and ACF below follow the same pattern: non-empty text is converted to the code enum
        /// through ToEnum, empty text returns the default.
        /// </summary>
        private ACE MapACE(SECINSP inspection, ACE defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.SECTION.OBJ_Lining))
            {
                return new ACE()
                {
                    AceElementName = AceItemsChoiceType.ACE_CODE1_1,
                    Item = inspection.SECTION.OBJ_Lining.ToEnum<ACEACE_CODE1_1>(),
                };
            }
            return defaultValue;
        }

        private ACF MapACF(SECINSP inspection, ACF defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.SECTION.OBJ_LiningMaterial))
            {
                return new ACF()
                {
                    AcfItemsElementName = ACFItemsChoiceType.ACF_CODE1_1,
                    Item = inspection.SECTION.OBJ_LiningMaterial.ToEnum<C4_TABLE>()
                };
            }
            return defaultValue;
        }

        /// <summary>
        /// Null, zero or negative pipe lengths return the default (callers pass 1); positive
        /// lengths are truncated, so 2.7 becomes 2.
        /// </summary>
        private int MapACG(SECINSP inspection, int defaultValue)
        {
            if (inspection.SECTION.OBJ_PipeLength == null || inspection.SECTION.OBJ_PipeLength.Value <= 0)
                return defaultValue;
            return (int)inspection.SECTION.OBJ_PipeLength.Value;
        }

        /// <summary>
        /// Rim-to-invert is scaled by 1000 and truncated, so 2.35 becomes 2350; null, zero or
        /// negative values return the default.
        /// </summary>
        private int MapCCG(NODINSP inspection, int defaultValue)
        {
            if (inspection.NODE.OBJ_RimToInvert == null || inspection.NODE.OBJ_RimToInvert.Value <= 0)
                return defaultValue;
            
            return (int)(inspection.NODE.OBJ_RimToInvert.Value*1000);
        }

        /// <summary>
        /// From-node depth is copied unchanged; MapACI does the same for the to-node depth.
        /// </summary>
        private decimal MapACH(SECINSP inspection, decimal defaultValue)
        {
            if (inspection.SECTION.OBJ_FromNodeDepth == null)
                return defaultValue;
            return inspection.SECTION.OBJ_FromNodeDepth.Value;
        }

        private decimal MapACI(SECINSP inspection, decimal defaultValue)
        {
            if (inspection.SECTION.OBJ_ToNodeDepth == null)
                return defaultValue;
            return inspection.SECTION.OBJ_ToNodeDepth.Value;
        }

        /// <summary>
        /// Weather text converts with ToEnum for sections here and for nodes in MapCDA; empty keeps
        /// the default.
        /// </summary>
        private ADA MapADA(SECINSP inspection, ADA defaultValue)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Weather))
                return inspection.INS_Weather.ToEnum<ADA>();
            return defaultValue;
        }
        private ADA MapCDA(NODINSP inspection, ADA defaultValue)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Weather))
                return inspection.INS_Weather.ToEnum<ADA>();
            return defaultValue;
        }

        /// <summary>
        /// Temperature and drainage helpers (ADB, CDB, ADC, CDC) wrap the converted code in a
        /// CODE1_1 choice, or return the default when the text is empty.
        /// </summary>
        private ADB MapADB(SECINSP inspection, ADB defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Temperature))
                return new ADB()
                {
                    AdbItemsElementName = ADBItemsChoiceType.ADB_CODE1_1,
                    Item = inspection.INS_Temperature.ToEnum<ADBADB_CODE1_1>()
                };
            return defaultValue;
        }
        private CDB MapCDB(NODINSP inspection, CDB defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Temperature))
                return new CDB()
                {
                    CDBItemsElementName = CDBItemsChoiceType.CDB_CODE1_1,
                    Item = inspection.INS_Temperature.ToEnum<CDBCDB_CODE1_1>()
                };
            return defaultValue;
        }

        private ADC MapADC(SECINSP inspection, ADC defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Drainage))
                return new ADC()
                {
                    AdcItemsElementName = ADCItemsChoiceType.ADC_CODE1_1,
                    Item = inspection.INS_Drainage.ToEnum<ADCADC_CODE1_1>()
                };
            return defaultValue;
        }

        private CDC MapCDC(NODINSP inspection, CDC defaultValue = null)
        {
            if (!string.IsNullOrEmpty(inspection.INS_Drainage))
                return new CDC()
                {
                    CDCItemsElementName = CDCItemsChoiceType.CDC_CODE1_1,
                    Item = inspection.INS_Drainage.ToEnum<CDCCDC_CODE1_1>()
                };
            return defaultValue;
        }

        /// <summary>
        /// Empty construction year becomes the range value *UNKNOWN*; an integer parse such as 1965
        /// becomes a single year; any other text, such as 1960-1970, is passed on as a range.
        /// </summary>
        private ACN MapACN(SECINSP inspection)
        {
            if (string.IsNullOrEmpty(inspection.SECTION.OBJ_ConstructionYearText))
            {
                return new ACN()
                {
                    AcnItemsElementName = AcnItemsChoiceType.YEAR_RANGE_C_I_O,
                    Item = "*UNKNOWN*",
                };
            }

            // int.TryParse uses the current culture's integer rules, so surrounding whitespace is
            // accepted but text like 1965a falls to the range branch.
            if (int.TryParse(inspection.SECTION.OBJ_ConstructionYearText, out int crYear))
            {
                return new ACN()
                {
                    AcnItemsElementName = AcnItemsChoiceType.YEAR_C_I_O,
                    Item = crYear,
                };
            }
            else
            {
                return new ACN()
                {
                    AcnItemsElementName = AcnItemsChoiceType.YEAR_RANGE_C_I_O,
                    Item = inspection.SECTION.OBJ_ConstructionYearText,
                };
            }
        }

        /// <summary>
        /// Node version of MapACN with identical rules.
        /// </summary>
        private ACN MapCCN(NODINSP inspection)
        {
            if (string.IsNullOrEmpty(inspection.NODE.OBJ_ConstructionYearText))
            {
                return new ACN()
                {
                    AcnItemsElementName = AcnItemsChoiceType.YEAR_RANGE_C_I_O,
                    Item = "*UNKNOWN*",
                };
            }

            if (int.TryParse(inspection.NODE.OBJ_ConstructionYearText, out int crYear))
            {
                return new ACN()
                {
                    AcnItemsElementName = AcnItemsChoiceType.YEAR_C_I_O,
                    Item = crYear,
                };
            }
            else
            {
                return new ACN()
                {
                    AcnItemsElementName = AcnItemsChoiceType.YEAR_RANGE_C_I_O,
                    Item = inspection.NODE.OBJ_ConstructionYearText,
                };
            }
        }

        /// <summary>
        /// Builds one direct pipeline inspection from a section inspection, appends it, then
        /// appends its observations; the stationary variant below repeats this mapping with another
        /// observation type.
        /// </summary>
        private void ExportSectionInspection(SECINSP inspection, List<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>> standardModelInspections)
        {
            var section = inspection.SECTION;
            var job = inspection.JOB;
            // The camera is looked up only when a reference is present; a dangling reference
            // yields null just like a missing one.
            var camera = inspection.INS_Camera_REF.HasValue ? m_model.Equipments.FirstOrDefault(t => t.EQ_PK == inspection.INS_Camera_REF.Value) : null;

            var dopi = new OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>();
            dopi.InspectionIdnr = section.OBJ_Key;
            dopi.AAK = MapAAK(inspection);
            dopi.AAJ = section.OBJ_Street;
            dopi.AAL = MapAAL(inspection);
            dopi.AAM = MapParticipantName("CLI");
            dopi.AAN = section.OBJ_City;
            dopi.AAO = section.OBJ_District;
            dopi.AAP = section.OBJ_DrainageArea;
            // Passing dopi's own current value as the default keeps what the new object was
            // initialised with whenever the source field is empty.
            dopi.AAQ = MapAAQ(inspection, dopi.AAQ);

            // Standard, ABI and job key are set only when a job or a camera exists; ABI reads
            // section.PROJECT, so a section without a project would throw here.
            if (job != null || camera != null)
            {
                dopi.ABA = inspection.INS_Standard;
                dopi.ABI = ABI_V2.Create(section.PROJECT.PRJ_Key, camera?.EQ_Key);
                dopi.ABJ = job?.JOB_Key;
            }
            dopi.ABC = MapABC(inspection);
            dopi.ABE = MapABE(inspection, dopi.ABE);

            // The ?? keeps the constructor-provided date or time when the inspection has none.
            dopi.ABF = inspection.INS_StartDate ?? dopi.ABF;
            dopi.ABG = inspection.INS_StartTime ?? dopi.ABG;
            dopi.ABH = MapABH(inspection);
            dopi.ABK = MapABK(inspection);
            dopi.ABL = MapABL(inspection, dopi.ABL);
            dopi.ABM = new ABM();
            dopi.ABN = inspection.INS_PhotoRef;
            dopi.ABO = inspection.INS_VideoRef;
            dopi.ABP = MapABP(inspection, dopi.ABP);
            dopi.ABQ = BEFDSSConverter.MapABQ(inspection, dopi.ABQ);

            // The inspection's first clip is prepared into a Video folder next to the export file,
            // and its reference is written to ABS.
            var video = valvariaModelService.GetMediaInfoFirstInspectionClip(inspection, t => t);
            base.PrepareMediaModel(video, (x) => dopi.ABS = x, Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video"));
            dopi.ACA = MapACA(inspection);
            dopi.ACB = MapACB(inspection, dopi.ACB);
            dopi.ACC = MapACC(inspection, dopi.ACC);
            dopi.ACD = MapACD(inspection);
            dopi.ACE = MapACE(inspection, dopi.ACE);
            dopi.ACF = MapACF(inspection, dopi.ACF);
            // Pipe length falls back to 1, not to dopi's current value.
            dopi.ACG = MapACG(inspection, 1);
            dopi.ACH = MapACH(inspection, dopi.ACH);
            dopi.ACI = MapACI(inspection, dopi.ACI);
            dopi.ACK = MapACK(inspection);
            dopi.ACL = section.OBJ_Importance;
            dopi.ACN = MapACN(inspection);
            dopi.ACJ = MapACJ(inspection, dopi.ACJ);
            dopi.ACM = MapACM(inspection, dopi.ACM);
            dopi.ADA = MapADA(inspection, dopi.ADA);
            dopi.ADB = MapADB(inspection, dopi.ADB);
            dopi.ADC = MapADC(inspection, dopi.ADC);

            // The positioning finding must be assigned before MapLateralInformations, which writes
            // into that object.
            dopi.PositioningFinding = MapPositioningFinding(section, inspection, dopi);

            // Lateral data is added only when OBJ_Section_REF points to another section in the
            // model.
            var parentSection = m_model.Sections.FirstOrDefault(s => s.OBJ_PK == section.OBJ_Section_REF);
            if (parentSection != null)
            {
                MapLateralInformations(section, parentSection, dopi);
            }

            // The inspection is added before its observations are built; the observations are
            // appended to its list afterwards.
            standardModelInspections.Add(dopi);

            // OrderBy on a nullable sort order places observations without one first; ToList
            // materialises the set before the loop adds to the standard model.
            foreach (var observation in m_model.SectionObservations.Where(f => f.OBS_Inspection_FK == inspection.INS_PK).OrderBy(x => x.OBS_SortOrder).ToList())
            {
                ExportObservation(observation, dopi);
            }
        }

        /// <summary>
        /// Builds one manhole inspection from a node inspection, filling header codes, cover and
        /// access part data and positioning, then appends its observations.
        /// </summary>
        private void ExportManholeInspection(NODINSP inspection, List<OpticalManholeInspection> standardModelInspections)
        {
            var node = inspection.NODE;
            var job = inspection.JOB;
            var camera = inspection.INS_Camera_REF.HasValue ? m_model.Equipments.FirstOrDefault(t => t.EQ_PK == inspection.INS_Camera_REF.Value) :null;

            var dopi = new OpticalManholeInspection();
            dopi.InspectionIdnr = node.OBJ_Key;
            dopi.CAJ = node.OBJ_Street;
            dopi.CAL = MapCAL(inspection);
            dopi.CAM = MapParticipantName("CLI");
            dopi.CAN = node.OBJ_City;
            dopi.CAO = node.OBJ_District;
            dopi.CAP = node.OBJ_AssetNumber;
            dopi.CAQ = MapCAQ(inspection, dopi.CAQ);

            if (job != null || camera != null)
            {
                dopi.CBA = inspection.INS_Standard;
                dopi.CBI = ABI_V2.Create(node.PROJECT.PRJ_Key, camera?.EQ_Key);
                dopi.CBJ = job?.JOB_Key;
            }

            dopi.CBC = MapCBC(inspection);
            dopi.CBD = MapCBD(inspection);
            dopi.CBE = MapCBE(inspection, dopi.CBE);

            dopi.CBF = inspection.INS_StartDate ?? dopi.CBF;
            dopi.CBG = inspection.INS_StartTime ?? dopi.CBG;
            dopi.CBH = MapCBH(inspection);
            dopi.CBK = MapCBK(inspection);
            dopi.CBL = MapCBL(inspection, dopi.CBL);
            dopi.CBM = new CBM();
            dopi.CBN = inspection.INS_PhotoRef;
            dopi.CBO = inspection.INS_VideoRef;
            dopi.CBP = MapCBP(inspection, dopi.CBP);

            // CBR is always exported with CBR_CODE1_1 value A.
            dopi.CBR = new CBR() { CBRCodeElementName = CBRCodeChoiceType.CBR_CODE1_1, Item = CBRCBR_CODE1_1.A };

            var video = valvariaModelService.GetMediaInfoFirstInspectionClip(inspection, t => t);
            base.PrepareMediaModel(video, (x) => dopi.CBS = x, Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video"));
            // When no video reference was produced, CBS is set to "-" so the field is never empty.
            if (String.IsNullOrEmpty(dopi.CBS))
            {
                dopi.CBS = "-";
            }
            // The inspection state is converted with ToEnum into CBT_CODE1_1.
            dopi.CBT = new CBT() { CBTCodeElementName = CBTCodeChoiceType.CBT_CODE1_1, Item = inspection.INS_State.ToEnum<CBTCBT_CODE1_1>() };

            dopi.TALVAVAN = MapTALVAVAN(inspection);
            // A null size becomes 0; Convert.ToInt32 on the decimal rounds to nearest with halves
            // to even, so 2.5 becomes 2 and 3.5 becomes 4, unlike the truncating casts in MapACB.
            dopi.CCB = Base_ValueMM.Create(Convert.ToInt32(node.OBJ_Size1 ?? 0m));
            dopi.CCC = Base_ValueMM.Create(Convert.ToInt32(node.OBJ_Size2 ?? 0m));
            dopi.CCD = MapCCD(inspection);
            // Rim-to-invert goes through MapCCG with a fallback of 1, so CCG is never zero.
            dopi.CCG = Base_ValueMM.Create(MapCCG(inspection, 1));
            dopi.CCK = MapCCK(inspection);
            // A missing importance is exported as "-".
            dopi.CCL = node.OBJ_Importance ?? "-";
            dopi.CCN = MapCCN(inspection);
            dopi.CCM = MapCCM(inspection, dopi.CCM);

            // Only if we have cover
            var cover = m_model.NodeParts.FirstOrDefault(t => t.NOP_Node_FK == node.OBJ_PK && t.NOP_Type == "COV");
            // Only the first node part of each type is used; further parts of the same type are
            // ignored.
            var manHole = m_model.NodeParts.FirstOrDefault(t => t.NOP_Node_FK == node.OBJ_PK && t.NOP_Type == "ACC");
            if (cover != null)
            {
                // With a cover part, shape and material come from it, and null sizes fall back to
                // 1 before rounding.
                dopi.CCO = new CCO(cover.NOP_Shape);
                dopi.CCP = new CCP(cover.NOP_Material);
                dopi.CCQ = Base_ValueMM.Create(Convert.ToInt32(cover.NOP_Size1 ?? 1m));
                dopi.CCR = Base_ValueMM.Create(Convert.ToInt32(cover.NOP_Size2 ?? 1m));
            }
            else
            {
                // Without a cover part, fixed codes Z and AG and a size of 1 are written; CCR is
                // left unset in this branch.
                dopi.CCO = new CCO("Z");
                dopi.CCP = new CCP("AG");
                dopi.CCQ = Base_ValueMM.Create(1);
            }

            // Only if we have manhole
            if (manHole != null)
            {
                // With a manhole part, part type and material are taken from it; otherwise only
                // CCS is written, as Z.
                dopi.CCS = new CCS(manHole.NOP_PartType);
                dopi.CCT = new CCT(manHole.NOP_Material);
            }
            else
            {
                dopi.CCS = new CCS("Z");
            }

            dopi.CDA = MapCDA(inspection, dopi.CDA);
            dopi.CDB = MapCDB(inspection, dopi.CDB);
            dopi.CDC = MapCDC(inspection, dopi.CDC);
            // Atmosphere is always wrapped in a CDD, even when the inspection has none.
            dopi.CDD = new CDD(inspection.INS_Atmosphere);
            dopi.CDE = node.OBJ_Memo;

            dopi.PositioningFinding = MapPositioningFinding(node, inspection, dopi);

            standardModelInspections.Add(dopi);

            // Same ordering rule as for section observations: null sort orders come first and the
            // list is materialised before exporting.
            foreach (var observation in m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == inspection.INS_PK).OrderBy(x => x.OBS_SortOrder).ToList())
            {
                ExportObservation(observation, dopi);
            }
        }

        /// <summary>
        /// Stationary twin of ExportSectionInspection; the only difference is the observation type,
        /// which makes ExportObservation pick CreateV2_S for the codes.
        /// </summary>
        private void ExportStationarySectionInspection(SECINSP inspection, List<OpticalPipelineInspection_V2<StationaryOpticalPipelineObservation_V2>> standardModelInspections)
        {
            var section = inspection.SECTION;
            var job = inspection.JOB;
            var camera = inspection.INS_Camera_REF.HasValue ? m_model.Equipments.FirstOrDefault(t => t.EQ_PK == inspection.INS_Camera_REF.Value) : null;

            var dopi = new OpticalPipelineInspection_V2<StationaryOpticalPipelineObservation_V2>();
            dopi.InspectionIdnr = section.OBJ_Key;
            dopi.AAK = MapAAK(inspection);
            dopi.AAJ = section.OBJ_Street;
            dopi.AAL = MapAAL(inspection);
            dopi.AAM = MapParticipantName("CLI");
            dopi.AAN = section.OBJ_City;
            dopi.AAO = section.OBJ_District;
            dopi.AAP = section.OBJ_DrainageArea;
            dopi.AAQ = MapAAQ(inspection, dopi.AAQ);

            if (job != null || camera != null)
            {
                dopi.ABA = inspection.INS_Standard;
                dopi.ABI = ABI_V2.Create(section.PROJECT.PRJ_Key, camera?.EQ_Key);
                dopi.ABJ = job?.JOB_Key;
            }
            dopi.ABC = MapABC(inspection);
            dopi.ABE = MapABE(inspection, dopi.ABE);

            dopi.ABF = inspection.INS_StartDate ?? dopi.ABF;
            dopi.ABG = inspection.INS_StartTime ?? dopi.ABG;
            dopi.ABH = MapABH(inspection);
            dopi.ABK = MapABK(inspection);
            dopi.ABL = MapABL(inspection, dopi.ABL);
            dopi.ABM = new ABM();
            dopi.ABN = inspection.INS_PhotoRef;
            dopi.ABO = inspection.INS_VideoRef;
            dopi.ABP = MapABP(inspection, dopi.ABP);
            // ABQ comes from the shared BEFDSSConverter, with dopi's current value as default.
            dopi.ABQ = BEFDSSConverter.MapABQ(inspection, dopi.ABQ);

            var video = valvariaModelService.GetMediaInfoFirstInspectionClip(inspection, t => t);
            base.PrepareMediaModel(video, (x) => dopi.ABS = x, Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video"));
            dopi.ACA = MapACA(inspection);
            dopi.ACB = MapACB(inspection, dopi.ACB);
            dopi.ACC = MapACC(inspection, dopi.ACC);
            dopi.ACD = MapACD(inspection);
            dopi.ACE = MapACE(inspection, dopi.ACE);
            dopi.ACF = MapACF(inspection, dopi.ACF);
            dopi.ACG = MapACG(inspection, 1);
            dopi.ACH = MapACH(inspection, dopi.ACH);
            dopi.ACI = MapACI(inspection, dopi.ACI);
            dopi.ACK = MapACK(inspection);
            dopi.ACL = section.OBJ_Importance;
            dopi.ACN = MapACN(inspection);
            dopi.ACJ = MapACJ(inspection, dopi.ACJ);
            dopi.ACM = MapACM(inspection, dopi.ACM);
            dopi.ADA = MapADA(inspection, dopi.ADA);
            dopi.ADB = MapADB(inspection, dopi.ADB);
            dopi.ADC = MapADC(inspection, dopi.ADC);

            // Positioning is assigned before the lateral mapping below, which writes into it.
            dopi.PositioningFinding = MapPositioningFinding(section, inspection, dopi);

            var parentSection = m_model.Sections.FirstOrDefault(s => s.OBJ_PK == section.OBJ_Section_REF);
            if (parentSection != null)
            {
                MapLateralInformations(section, parentSection, dopi);
            }

            standardModelInspections.Add(dopi);

            foreach (var observation in m_model.SectionObservations.Where(f => f.OBS_Inspection_FK == inspection.INS_PK).OrderBy(x => x.OBS_SortOrder).ToList())
            {
                ExportObservation(observation, dopi);
            }
        }
        
        /// <summary>
        /// Returns null for a missing reference or an unknown operator; a blank name, or one
        /// beginning with New Operator, is replaced by the operator's key.
        /// </summary>
        private string GetOperatorName(Guid? insOperatorRef)
        {
            if (insOperatorRef == null)
                return null;
            var ret = m_model.Operators.Select(t => new { t.OP_PK, t.OP_Key, t.OP_Name1 }).FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (ret != null && (string.IsNullOrEmpty(ret.OP_Name1) || ret.OP_Name1.StartsWith("New Operator")))
            {
                return ret.OP_Key;
            }
            return ret?.OP_Name1;
        }

        /// <summary>
        /// Joins participants to job links and jobs, then returns the first participant name of the
        /// given type; the result is not limited to the inspection's own job, and null comes back
        /// when no match exists.
        /// </summary>
        private string MapParticipantName(string type)
        {
            return m_model.Participants.Join(m_model.Jobpxs, participant => participant.P_PK, jobpx => jobpx.JPX_Participant_REF, (participant, jobpx) => new
            {
                participant,
                jobpx
            })
            .Join(m_model.Jobs, a => a.jobpx.JPX_Job_FK, job => job.JOB_PK, (a, job) => new
            {
                a.jobpx,
                a.participant,
                job
            })
            .Where(a => a.participant.P_Type == type)
            .Select(x => x.participant.P_Name1)
            .FirstOrDefault();
        }
        
        /// <summary>
        /// Fills the from-node, to-node and start-node keys and coordinates of the pipeline
        /// positioning finding; a node missing from the model leaves its key and coordinates unset.
        /// </summary>
        private FullPositioningFinding_V2 MapPositioningFinding<T>(SECTION section, SECINSP inspection, OpticalPipelineInspection_V2<T> dopi)
        {
            var nodeFrom = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == section.OBJ_FromNode_REF);
            var nodeTo = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == section.OBJ_ToNode_REF);


            // Direction 1 starts at the from-node; every other direction value starts at the
            // to-node.
            NODE nodeStart = inspection.INS_InspectionDir == 1 ? nodeFrom : nodeTo;

            FullPositioningFinding_V2 fpf = new FullPositioningFinding_V2();
            fpf.AAA = section.OBJ_Key;

            if (nodeFrom != null)
            {
                fpf.AAD = nodeFrom.OBJ_Key;
                // Each coordinate is converted to double, and a missing coordinate is written as
                // 0; the AAE, AAG and AAC position objects must already exist after construction,
                // since they are assigned directly.
                fpf.AAE.XPosition = nodeFrom.V_OBJ_Shape_WKT_X != null ? Convert.ToDouble(nodeFrom.V_OBJ_Shape_WKT_X.Value) : 0;
                fpf.AAE.YPosition = nodeFrom.V_OBJ_Shape_WKT_Y != null ? Convert.ToDouble(nodeFrom.V_OBJ_Shape_WKT_Y.Value) : 0;
                fpf.AAE.ZPosition = nodeFrom.V_OBJ_Shape_WKT_Z != null ? Convert.ToDouble(nodeFrom.V_OBJ_Shape_WKT_Z.Value) : 0;
            }

            if (nodeTo != null)
            {
                fpf.AAF = nodeTo.OBJ_Key;
                fpf.AAG.XPosition = nodeTo.V_OBJ_Shape_WKT_X != null ? Convert.ToDouble(nodeTo.V_OBJ_Shape_WKT_X.Value) : 0;
                fpf.AAG.YPosition = nodeTo.V_OBJ_Shape_WKT_Y != null ? Convert.ToDouble(nodeTo.V_OBJ_Shape_WKT_Y.Value) : 0;
                fpf.AAG.ZPosition = nodeTo.V_OBJ_Shape_WKT_Z != null ? Convert.ToDouble(nodeTo.V_OBJ_Shape_WKT_Z.Value) : 0;
            }

            if (nodeStart != null)
            {
                fpf.AAB = nodeStart.OBJ_Key;
                fpf.AAC.XPosition = nodeStart.V_OBJ_Shape_WKT_X != null ? Convert.ToDouble(nodeStart.V_OBJ_Shape_WKT_X.Value) : 0;
                fpf.AAC.YPosition = nodeStart.V_OBJ_Shape_WKT_Y != null ? Convert.ToDouble(nodeStart.V_OBJ_Shape_WKT_Y.Value) : 0;
                fpf.AAC.ZPosition = nodeStart.V_OBJ_Shape_WKT_Z != null ? Convert.ToDouble(nodeStart.V_OBJ_Shape_WKT_Z.Value) : 0;
            }

            return fpf;
        }

        /// <summary>
        /// Manhole positioning holds only the node key and the node's coordinates.
        /// </summary>
        private FullPositioningFindingManhole MapPositioningFinding(NODE section, NODINSP inspection, OpticalManholeInspection dopi)
        {
            FullPositioningFindingManhole fpf = new FullPositioningFindingManhole();
            fpf.CAA = section.OBJ_Key;

            if (section != null)
            {
                // Missing coordinates are written as 0, matching the pipeline version.
                fpf.CAB.XPosition = section.V_OBJ_Shape_WKT_X != null ? Convert.ToDouble(section.V_OBJ_Shape_WKT_X.Value) : 0;
                fpf.CAB.YPosition = section.V_OBJ_Shape_WKT_Y != null ? Convert.ToDouble(section.V_OBJ_Shape_WKT_Y.Value) : 0;
                fpf.CAB.ZPosition = section.V_OBJ_Shape_WKT_Z != null ? Convert.ToDouble(section.V_OBJ_Shape_WKT_Z.Value) : 0;
            }
            return fpf;
        }

        /// <summary>
        /// Adds lateral data to the already assigned positioning finding: the lateral's distance
        /// and clock position when present, plus the parent line's from-node key and section key.
        /// </summary>
        private void MapLateralInformations<T>(SECTION lateral, SECTION parentLine, OpticalPipelineInspection_V2<T> dopi)
        {
            var fpf = dopi.PositioningFinding;
            if (lateral.OBJ_Distance.HasValue)
            {
                fpf.AAH = lateral.OBJ_Distance.Value;
            }

            if (lateral.OBJ_ClockPos.HasValue)
            {
                // The clock position is converted to int only when present; otherwise AAI keeps
                // its existing value.
                fpf.AAI = Convert.ToInt32(lateral.OBJ_ClockPos.Value);
            }
            // The parent line's from-node key is used regardless of the inspection direction.
            fpf.AAT = valvariaModelService.GetNodeKey(parentLine.OBJ_FromNode_REF);
            fpf.AAZ = parentLine.OBJ_Key;
        }
    }
}
