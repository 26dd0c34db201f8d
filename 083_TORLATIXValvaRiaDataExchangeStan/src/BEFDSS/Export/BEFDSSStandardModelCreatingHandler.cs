/*
 * Builds a BEFDSS v1 direct-inspection model from the ValvaRia export model and stores it in the
 * context for later handlers. For each section inspection it creates an OpticalPipelineInspection
 * and fills its coded fields from the section, the job and converter mappings. It then adds a
 * positioning finding and appends that inspection's observations in sort order. Each observation
 * gets a video time, a photo reference, a continuous defect, a distance, a joint flag and a typed
 * observation code. m_model, m_config and valvariaModelService are set at the start of each
 * request and read by every helper, so the helpers depend on HandleRequestInternal running first.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NODE = TORLATIX.ValvaRia.Data.EF.NODE;
using SECOBS = TORLATIX.ValvaRia.Data.EF.SECOBS;
using SECOBSMM = TORLATIX.ValvaRia.Data.EF.SECOBSMM;
using SECTION = TORLATIX.ValvaRia.Data.EF.SECTION;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Export
{
    public class BEFDSSStandardModelCreatingHandler : ModelCreatingHandler
    {
        private ValvariaModelExport m_model;
        private DataExchangeExportConfigBEFDSS m_config;
        private readonly DataExchangeHandler m_successor;

        /// <summary>
        /// Recreated for each request over the current m_model. It resolves time counters, media
        /// info and node keys.
        /// </summary>
        private ValvariaModelStandardService valvariaModelService { get; set; }
        public BEFDSSStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_successor = successor;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "BEFDSS");

            m_config = context.GetConfig<DataExchangeExportConfigBEFDSS>();

            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // valvaria model service is required for getting access for ValvariaModelExport
            valvariaModelService = new ValvariaModelStandardService(m_model);

            List<OpticalPipelineInspection> standardModelInspections;
            // Only the default BefdssFileType is handled; any other type throws before anything is
            // exported. The model is stored in the context before it is filled. Inspections added
            // later to this list still end up in that model, because the list is the model's own.
            if (m_config.InspectionExportType == default(BefdssFileType))
            {
                var model = new DirectInspectionStandardModel();
                standardModelInspections = model.Pipeline.DirectOpticalPipelineInspection;
                context.SetStandardModel(model);
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }

            foreach (var inspection in m_model.SectionInspections)
            {
                ExportSectionInspection(inspection, standardModelInspections);
            }
        }

        private void ExportObservation(SECOBS observation, OpticalPipelineInspection dopi)
        {
            var dopo = new DirectOpticalPipelineObservation();
            // The observation takes its parent's identifier, which comes from the section key.
            dopo.InspectionIdnr = dopi.InspectionIdnr;

            if (!string.IsNullOrEmpty(observation.OBS_TimeCtr))
            {
                var timeCtrModel = valvariaModelService.GetTimeCtrModel(observation.OBS_TimeCtr);
                // Despite the name, this is the tick count. A counter of one minute thirty seconds
                // becomes a DateTime whose time of day is 00:01:30.
                var seconds = timeCtrModel.TimeSpan.Ticks;
                dopo.VideoRef = new DateTime(seconds);
            }

            // The PI1 media entry is preferred. PI2 is used only when PI1 returns null.
            var observationMedia = valvariaModelService.GetSectionMediaInfo(observation.OBS_PK, "PI1") ??
                valvariaModelService.GetSectionMediaInfo(observation.OBS_PK, "PI2");

            // The setter lets the media helper assign PhotoRef. Files go to a "Picture" folder
            // next to the export file.
            PrepareMediaModel(observationMedia, x => dopo.PhotoRef = x,
                Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture"));

            MatchContinousDefect(observation, dopo);

            MachLongitudinalLocation(observation, dopo);

            // Joint is A only when OBS_AtJoint is exactly true. Both false and null leave Joint
            // null.
            dopo.Joint = observation.OBS_AtJoint == true
                ? DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT.A
                : (DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT?)null;

            // A null sort order leaves ObservationIdnr unset.
            if (observation.OBS_SortOrder != null) dopo.ObservationIdnr = observation.OBS_SortOrder.Value.ToString();

            // When Create returns null, the observation is still added, but without an Item.
            var observationCode = ObservationCode.Create(observation.OBS_OpCode);
            if (observationCode != null)
            {
                observationCode.AtJoint = observation.OBS_AtJoint;
                observationCode.ContDefectCode = observation.OBS_CD_Code1;
                observationCode.ClockPos1 = observation.OBS_ClockPos1;
                observationCode.ClockPos2 = observation.OBS_ClockPos2;
                observationCode.Quantification1 = observation.OBS_Q1_Value;
                observationCode.Quantification2 = observation.OBS_Q2_Value;
                observationCode.Quantification3 = observation.OBS_Q3_Value;
                observationCode.QuantificationOther1 = observation.OBS_O1_Value;
                observationCode.QuantificationOther2 = observation.OBS_O2_Value;
                observationCode.Remarks = observation.OBS_Memo;

                dopo.ItemElementName = observationCode.ChoiceType;
                dopo.Item = observationCode;

                // The cast goes through object because observationCode is typed as
                // ObservationCode. It assumes Create returned a BCD for "BCD" codes and a BCE for
                // "BCE" codes; otherwise the cast throws.
                if (observation.OBS_OpCode.StartWithSafe("BCD"))
                {
                    MapObservationData((BCD)(object)observationCode, dopo, observation);
                }
                else if (observation.OBS_OpCode.StartWithSafe("BCE"))
                {
                    MapObservationData((BCE)(object)observationCode, dopo, observation);
                }
            }

            dopi.DirectOpticalPipelineObservation.Add(dopo);
        }

        /// <summary>
        /// Inspection direction 1 takes the section's from-node key. Any other direction, including
        /// null, takes the to-node key.
        /// </summary>
        private void MapObservationData(BCD itemBCD, DirectOpticalPipelineObservation dopo, SECOBS observation)
        {
            // regarding inspection direction, farther nod is used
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
        /// Mirrors the BCD mapping: direction 1 takes the to-node key, and anything else takes the
        /// from-node key.
        /// </summary>
        private void MapObservationData(BCE itemBCE, DirectOpticalPipelineObservation dopo, SECOBS observation)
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

        private void MachLongitudinalLocation(SECOBS observation, DirectOpticalPipelineObservation dopo)
        {
            // The distance is written only when it is present and the export type is not Ip. The
            // Specified flag controls whether the value appears in the output.
            if (observation.OBS_Distance != null && m_config.InspectionExportType != BefdssFileType.Ip)
            {
                dopo.LongitudinalLocationSpecified = true;
                dopo.LongitudinalLocation = observation.OBS_Distance.Value;
            }
            else
            {
                dopo.LongitudinalLocationSpecified = false;
            }
        }

        private void MatchContinousDefect(SECOBS observation, DirectOpticalPipelineObservation dopo)
        {
            if (!String.IsNullOrEmpty(observation.OBS_CD_Code1) && m_config.InspectionExportType != BefdssFileType.Ip)
            {
                // The pattern can match an empty string, so Success is true for any input. For
                // "S01", text is "S" and number is "01", giving CODE 1. Input starting with a
                // space or digit matches empty text at position 0. Empty text fails Enum.TryParse,
                // which leaves TYPE at its default, and empty number leaves CODE at its default.
                const string pattern = @"(?'text'[a-zA-Z]*)(?'number'\d*)";
                var match = Regex.Match(observation.OBS_CD_Code1, pattern);

                dopo.ContinuousDefectSpecified = match.Success;
                if (match.Success)
                {
                    dopo.ContinuousDefect = new DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT();

                    if (Enum.TryParse(match.Groups["text"].Value,
                            out DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECTTYPE type))
                        dopo.ContinuousDefect.TYPE = type;

                    if (int.TryParse(match.Groups["number"].Value, out int codeValue))
                        dopo.ContinuousDefect.CODE = codeValue;
                }
            }
            else
            {
                dopo.ContinuousDefectSpecified = false;
            }
        }

        /// <summary>
        /// Builds one inspection record, adds it to the list, and then appends its observations.
        /// </summary>
        private void ExportSectionInspection(SECINSP inspection, List<OpticalPipelineInspection> standardModelInspections)
        {
            var section = inspection.SECTION;
            var job = inspection.JOB;

            var dopi = new OpticalPipelineInspection();
            // Observations copy this identifier, which links them to the inspection.
            dopi.InspectionIdnr = section.OBJ_Key;

            dopi.AAK = BEFDSSConverter.MapAAK(inspection);

            dopi.AAJ = section.OBJ_Street;
            dopi.AAL = BEFDSSConverter.MapAAL(inspection);
            dopi.AAM = BEFDSSConverter.MapParticipantName("MAN", m_model);
            dopi.AAN = section.OBJ_City;
            dopi.AAO = section.OBJ_District;
            dopi.AAP = section.OBJ_DrainageArea;
            // Converter calls that receive dopi's own field are passed that field's current value;
            // on a new object this is its initial value.
            dopi.AAQ = BEFDSSConverter.MapAAQ(inspection, dopi.AAQ);
            // When there is no job, ABI and ABJ stay unset, and ABA is set only if the inspection
            // has its own standard.
            if (job != null)
            {
                dopi.ABA = job.JOB_DefStandard;
                dopi.ABI = job.JOB_Key;
                dopi.ABJ = job.JOB_YourReference;
            }

            // The inspection's own standard overrides the job's default standard; when the
            // inspection has none, ABA from the job is kept.
            dopi.ABA = inspection.INS_Standard ?? dopi.ABA;
            dopi.ABC = BEFDSSConverter.MapABC(inspection);
            dopi.ABE = BEFDSSConverter.MapABE(inspection, dopi.ABE);
            // Start date and time overwrite the field only when they are present.
            dopi.ABF = inspection.INS_StartDate ?? dopi.ABF;
            dopi.ABG = inspection.INS_StartTime ?? dopi.ABG;
            dopi.ABH = BEFDSSConverter.MapABH(inspection, m_model);
            dopi.ABK = BEFDSSConverter.MapABK(inspection);
            dopi.ABL = BEFDSSConverter.MapABL(inspection, dopi.ABL);
            dopi.ABM = new ABM();

            dopi.ABN = inspection.INS_PhotoRef;

            // Uses the media of the first inspection clip. Its files go to a "Video" folder next
            // to the export file.
            var videoMedia = valvariaModelService.GetMediaInfoFirstInspectionClip<SECOBSMM>(inspection, t => t);
            PrepareMediaModel(videoMedia, x => dopi.ABO = x,
                Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video"));

            dopi.ABP = BEFDSSConverter.MapABP(inspection, dopi.ABP);
            dopi.ABQ = BEFDSSConverter.MapABQ(inspection, dopi.ABQ);
            dopi.ACA = BEFDSSConverter.MapACA(inspection);

            // ACB and ACC are mapped to values and stored as strings.
            dopi.ACB = Convert.ToString(BEFDSSConverter.MapACB(inspection, 0));
            dopi.ACC = Convert.ToString(BEFDSSConverter.MapACC(inspection, 0));

            dopi.ACD = BEFDSSConverter.MapACD(inspection);
            dopi.ACE = BEFDSSConverter.MapACE(inspection, dopi.ACE);
            dopi.ACF = BEFDSSConverter.MapACF(inspection, dopi.ACF);
            dopi.ACG = BEFDSSConverter.MapACG(inspection, 1);
            dopi.ACH = BEFDSSConverter.MapACH(inspection, dopi.ACH);
            dopi.ACI = BEFDSSConverter.MapACI(inspection, dopi.ACI);
            dopi.ACK = BEFDSSConverter.MapACK(inspection);
            dopi.ACL = section.OBJ_Importance;
            dopi.ACN = BEFDSSConverter.MapACN(inspection);

            dopi.ACJ = BEFDSSConverter.MapACJ(inspection, dopi.ACJ);
            dopi.ACM = BEFDSSConverter.MapACM(inspection, dopi.ACM);

            dopi.ADA = BEFDSSConverter.MapADA(inspection, dopi.ADA);
            dopi.ADB = BEFDSSConverter.MapADB(inspection, dopi.ADB);
            dopi.ADC = BEFDSSConverter.MapADC(inspection, dopi.ADC);

            // v2.0 properties
            dopi.PositioningFinding = MapPositioningFinding(section, dopi);

            // The inspection is added before its observations are exported. The output order of
            // inspections therefore follows m_model.SectionInspections.
            standardModelInspections.Add(dopi);


            // Observations

            var observations = m_model.SectionObservations
                .Where(f => f.OBS_Inspection_FK == inspection.INS_PK)
                .OrderBy(t => t.OBS_SortOrder);

            // The query is materialized once before the loop.
            foreach (var observation in observations.ToList())
            {
                ExportObservation(observation, dopi);
            }
        }

        private FullPositioningFinding MapPositioningFinding(SECTION section, OpticalPipelineInspection dopi)
        {
            // Nodes are looked up by primary key. If either end is missing, the whole positioning
            // finding is null.
            var nodeFrom = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == section.OBJ_FromNode_REF);
            var nodeTo = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == section.OBJ_ToNode_REF);

            if (nodeFrom == null || nodeTo == null)
            {
                return null;
            }

            var positioningFinding = new FullPositioningFinding();
            // Both AAB and AAD are taken from the from-node key.
            positioningFinding.AAA = section.OBJ_Key;
            if (nodeFrom != null)
            {
                positioningFinding.AAB = nodeFrom.OBJ_Key;
                positioningFinding.AAD = nodeFrom.OBJ_Key;
                // AAE and AAG are used directly, so a new FullPositioningFinding must already hold
                // them. A missing coordinate is written as 0.
                positioningFinding.AAE.XPosition =
                    nodeFrom.V_OBJ_Shape_WKT_X.HasValue ? Convert.ToDouble(nodeFrom.V_OBJ_Shape_WKT_X.Value) : 0;
                positioningFinding.AAE.YPosition =
                    nodeFrom.V_OBJ_Shape_WKT_Y.HasValue ? Convert.ToDouble(nodeFrom.V_OBJ_Shape_WKT_Y.Value) : 0;
            }

            if (nodeTo != null)
            {
                positioningFinding.AAF = nodeTo.OBJ_Key;
                positioningFinding.AAG.XPosition =
                    nodeTo.V_OBJ_Shape_WKT_X.HasValue ? Convert.ToDouble(nodeTo.V_OBJ_Shape_WKT_X.Value) : 0;
                positioningFinding.AAG.YPosition =
                    nodeTo.V_OBJ_Shape_WKT_Y.HasValue ? Convert.ToDouble(nodeTo.V_OBJ_Shape_WKT_Y.Value) : 0;
            }

            return positioningFinding;
        }
    }
}
