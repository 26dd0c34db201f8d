/*
 * Builds Gemini 2020 node-inspection data from a Valvaria export model, as one handler in a chain
 * of data-exchange handlers. HandleRequestInternal reads the export model, media model and export
 * config from the context. For each inspection not marked deleted it resolves the operator,
 * customer, contractor, job, node entries and node parts, then builds the header through
 * GetInspection and the observation list through GetObservationData. Inspections whose node
 * reference is missing are logged and left out. The media model is passed to each observation's
 * photo attachment and written back to the context together with the new standard model.
 */
using System;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ExportHandlers
{
    public class Gemini2020NodeModelCreatingExportHandler: ModelCreatingHandler
    {
        /// <summary>
        /// Only forwards the successor to ModelCreatingHandler; the class has no fields, so all
        /// per-request data comes from the context.
        /// </summary>
        public Gemini2020NodeModelCreatingExportHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var logger = context.ProcessLogger;
            var exportModel = context.GetValvariaModel<ValvariaModelExport>();
            // A new MediaModel is used when the context holds none, so the photo attachment calls
            // and the SetMediaModel call below always get a non-null model.
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            var config = context.GetConfig<DataExchangeExportConfig>();

            var standardModel = new GeminiStandardModel();
            // Operators are indexed by primary key for the per-inspection lookup; a duplicate
            // OP_PK makes ToDictionary throw an ArgumentException before any inspection is
            // processed.
            var operatorsDict = exportModel.Operators.ToDictionary(x => x.OP_PK, x => x);
       
            // An inspection counts as deleted as soon as INS_Deleted has any value, whatever that
            // value is.
            foreach (var nodinsp in exportModel.NodeInspections.Where(x => !x.INS_Deleted.HasValue))
            {
                // Stays null when the inspection has no operator reference or when the referenced
                // key is not among the exported operators, which leaves OperatorName empty.
                OPERATOR inspOperator = null;
                if (nodinsp.INS_Operator_REF.HasValue)
                    operatorsDict.TryGetValue(nodinsp.INS_Operator_REF.Value, out inspOperator);
         

                // Customer and contractor are the first participants whose P_PK matches, or null.
                // Entries and parts are picked by the inspection's INS_Node_FK rather than by the
                // loaded NODE object.
                var inspectionData = GetInspection(nodinsp.NODE, nodinsp, inspOperator,
                    exportModel.Participants.FirstOrDefault(x => x.P_PK == nodinsp.V_INS_Customer),
                    exportModel.Participants.FirstOrDefault(x => x.P_PK == nodinsp.V_INS_Contractor),
                    nodinsp.JOB,
                    exportModel.NodeEntries.Where(x => x.NOE_Node_FK == nodinsp.INS_Node_FK).ToArray(),
                    exportModel.NodeParts.Where(x=>x.NOP_Node_FK == nodinsp.INS_Node_FK).ToArray(),
                logger
                );

                // GetInspection returns null only when the inspection has no NODE, so that
                // inspection and its observations are dropped after the error is logged.
                if (inspectionData != null)
                {
                    // Deleted observations are removed, the rest are sorted by OBS_SortOrder
                    // (stable, so ties keep their source order), and OfType keeps only NODOBS
                    // items and drops nulls before mapping.
                    inspectionData.Observations = nodinsp.Observations.Where(x => !x.OBS_Deleted.HasValue)
                        .OrderBy(x => x.OBS_SortOrder).OfType<NODOBS>()
                        .Select(obs =>
                            GetObservationData(mediaModel, exportModel, config, obs))
                        .ToList();
                    standardModel.NodeInspections.Add(inspectionData);
                }
            }

            // Stored back after the loop because GetObservationData may have added photo media to
            // this model.
            context.SetMediaModel(mediaModel);
            context.SetStandardModel(standardModel);
         
        }

        /// <summary>
        /// Maps one inspection and its node onto a Gemini2020NodeInspection and converts it.
        /// Missing customer, contractor, job, operator, cover part or access part just leave the
        /// related fields null.
        /// </summary>
        private static InspectionData GetInspection(NODE node, NODINSP nodinsp, OPERATOR inspOperator, PARTICIPANT customer,
            PARTICIPANT contractor, JOB job, NODENTRY[] entries, NODPART[] parts, IExchangeLogger processLogger)
        {
            if (node == null)
            {
                processLogger?.WriteErrorLine($"node ref not set for nodinsp:{nodinsp.INS_PK}");
                return null;
            }

            int? temperature = null;
            // The text is parsed with the current culture. Only values strictly between -1000 and
            // 1000 are kept. Convert.ToInt32 rounds to nearest with ties to even, so "21.5" gives
            // 22 and "22.5" gives 22.
            if (double.TryParse(nodinsp.INS_Temperature, out double temp) && temp> -1000 && temp < 1000)
            {
                temperature = Convert.ToInt32(temp);
            }
            else if (!string.IsNullOrEmpty(nodinsp.INS_Temperature))
            {
                // Reached for unparseable text and also for a parsed value outside the range. An
                // empty or null temperature is left null without a log line.
                processLogger?.WriteTextLine($"Cannot parse temperature of node:{node.OBJ_Key}, nodinsp:{nodinsp.INS_PK}, temperature:{nodinsp.INS_Temperature.ToString()}");
            }

            // The first part of type "COV" feeds all six ManholeCover fields. With no such part
            // they stay null.
            var coverPart = parts.FirstOrDefault(x => x.NOP_Type == "COV");
            
            // Height_BottomChannelSideStream takes the largest NOE_Drop of the "INL" entries,
            // while Height_TopOutsideWaterPipeSideStream takes the smallest of the same entries.
            // Height_TopOutsideWaterPipe takes the smallest drop of the "OUL" entries. CodeSystem
            // falls back to "252" when no standard version is set, and PreWashed falls back to "0"
            // when INS_Cleaned is null.
            var inspection = new Gemini2020NodeInspection
            {

                // Aufnahmebedingungen
                PointID = node.OBJ_Key,

                Employer = customer?.P_Name1,

                // Gemini 3.26:  Feld 211 (Freie Bemerkung)
                EmployerComment = job?.JOB_Memo,
                
                // Gemini 3.26:  Feld 39 (Aktenzeichen)
                ArchiveRef = job?.JOB_Description,

                // Gemini 3.26:  Feld  140, DIBt.47; Stadt; Leitsystem; Strassenverzeichnis
                Town = node.OBJ_City,
                                
                // Gemini 3.26:  // Feld Nr. 6; Gemini 3.26: Straße, Feld  6
                Address = node.OBJ_Street,

                // Gemini 3.26: Feld 30; Schachttyp; VSA 3.26
                LocationSurfaceRelatedConditions = node.OBJ_Situation,

                // Koordinaten ü.N.N.
                // Gemini 3.26: Feld 16; TV 4.60; VSA 3.26
                X_Coord = (double?)node.V_OBJ_Shape_WKT_X,
                // Gemini 3.26:  Feld  17; TV 4.60; VSA 3.26
                Y_Coord = (double?)node.V_OBJ_Shape_WKT_Y,

                // Feld 52; Bauwerksart
                FeatureTypeSpecific1 = node.OBJ_Type,

                // nicht gefunden
                FeatureTypeSpecific2 = node.OBJ_NodeType,

                // Deckelhöhe
                Height_TopCover = (double?)node.V_OBJ_Shape_WKT_Z,

                // Boden Schacht/Bauwerk
                Height_BottomManhole = (double?)node.V_OBJ_Shape_WKT_SMP_Z,

                // Gerinne
                Height_BottomChannel = (double?) (parts.FirstOrDefault(nop=>nop.NOP_Type =="CHN")?.NOP_Height), 

                // Höhenunterkante Anschluss seitlicher Zufluss
                // UK Zulauf
                Height_BottomChannelSideStream = (double?)entries.Where(entry => entry.NOE_Type == "INL").Select(x => x.NOE_Drop).Max(),


                // Höhenoberkante Seitenzulauf
                // UK Ablauf
                Height_TopOutsideWaterPipe = (double?)entries.Where(entry => entry.NOE_Type == "OUL").Select(x => x.NOE_Drop).Min(),

                // OK Zulauf, Höhenoberkante Nutz- oder Mischwasserkanal
                Height_TopOutsideWaterPipeSideStream = (double?)entries.Where(entry => entry.NOE_Type == "INL").Select(x=>x.NOE_Drop).Min(),
                
                // Schachttiefe
                MeasuredDepth_TopCoverBottomManhole = (double?)node.OBJ_DepthToInvert,

                ReportingStandard =nodinsp.INS_Standard,
                CodeSystem = nodinsp.INS_StandardVersion ?? "252",
                VerticalReferencePoint = nodinsp.INS_AxialRef,
                CrossSectionClockPosReferencePoint = nodinsp.INS_RadialRef,
                InspectionMethod = nodinsp.INS_Method,
                InspectedDate = nodinsp.V_INS_DateOfStart,
                InspectedTime = nodinsp.V_INS_TimeOfStart,
                OperatorName = inspOperator?.OP_Key,
                InspectionCompany = contractor?.P_Name1,
                OperatorWorkorder = nodinsp.INS_Observer,
                Workorder = nodinsp.INS_ContractNumber,
                OrderID = job?.JOB_Key,
                // Gemini 2025.Beta: Feld 63; Strasse
                // Gemini 3.26:  Straße, Feld  63
                Street = node.OBJ_Street,
                StorageMediumForVideo = nodinsp.INS_VideoType,
                StorageMediumForPhotos = nodinsp.INS_PhotoMedia,

                // Gemini 3.26:  Feld 54; Bandzaehlwerks-Nr.
                StorageMediumReference = nodinsp.INS_VideoRef,

                // Gemini 3.26:  Feld 53; Band-Nr.
                StorageMediumCountingMechanism = nodinsp.INS_VideoMedia,

                // Begründung; Gemini 2025.Beta: Aufnahmegrund
                Purpose = nodinsp.INS_Purpose,
                ManholeShape = node.OBJ_Shape,
                ManholeMaterial = node.OBJ_Material,
                RenovateMethod = node.OBJ_LiningType,
                LiningMaterial = node.OBJ_LiningMaterial,
                ManholeFunction = node.OBJ_WasteWaterType,
                ManholeBuildStyle = node.OBJ_ConstructionStyle,
                YearBuilt = node.OBJ_ConstructionDate?.Year,
                ManholeDrainage = node.OBJ_Drainage,
                ManholeWidth = (int?)node.OBJ_Size1,
                ManholeLength = (int?)node.OBJ_Size2,

                ManholeCoverShape= coverPart?.NOP_Shape,
                ManholeCoverMaterial = coverPart?.NOP_Material,
                ManholeCoverType = coverPart?.NOP_PartType,
                ManholeCoverLockable = coverPart?.NOP_CoverLock,
                ManholeCoverWidth = (int?)coverPart?.NOP_Size2,
                ManholeCoverLength = (int?)coverPart?.NOP_Size1,

                AccessWayType = parts.FirstOrDefault(x => x.NOP_Type == "ACC")?.NOP_PartType,
                AccessWayMaterial = parts.FirstOrDefault(x => x.NOP_Type == "ACC")?.NOP_Material,
                PreWashed = nodinsp.INS_Cleaned?.ToString() ?? "0",
                Precipitation = nodinsp.INS_Weather,
                Temperature = temperature,
                FlowControlAction = nodinsp.INS_Drainage,
                OperationalStatus = nodinsp.INS_Operating,
                MaintenanceAtmosphere = nodinsp.INS_Atmosphere,
                
                // Gemini 3.26: Feld 210; TV 6.00; VSA 3.26
                Comment = nodinsp.INS_Memo,

                DamageScore = (int?)nodinsp.INS_HighestGrade,
            };

            // "Deckeltiefe'
            inspection.MeasuredDepth_TopCoverBottomChannel = (double?)node.V_OBJ_Shape_WKT_Z - inspection.Height_BottomChannel;

            // Deckeltiefe Seitenzufluss Unterkante Zulauf
            // DECKEL HÖHE (12.56) MINUS BOOT UK ZULAUF (12.62)
            inspection.MeasuredDepth_TopCoverBottomChannelSideStream = (double?)node.V_OBJ_Shape_WKT_Z - inspection.Height_BottomChannelSideStream;

            // Deckeltiefe Seitenzulauf Oberkante Wasserkanal
            // Gemini 3.26: Feld 150: Höhenabstand zum Vergleichspunkt (Höhe äußeres Gewässer: höchster Wasserspiegel)
            // Gemini 3.26: Formel: Feld 2 – Feld 4
            // DECKEL HÖHE (12.56) MINUS BOOT/KANAL-OK 12.59
            inspection.MeasuredDepth_TopCoverTopOutsideWaterPipe = (double?)node.V_OBJ_Shape_WKT_Z - inspection.Height_TopOutsideWaterPipe;

            // Deckeltiefe Seitenzulauf Oberkante Rohr seitlicher Zulauf
            // DECKEL HÖHE (12.56) MINUS OK ZUFLUSS 11.94
            inspection.MeasuredDepth_TopCoverTopOutsideWaterPipeSideStream = (double?)node.V_OBJ_Shape_WKT_Z - inspection.Height_TopOutsideWaterPipeSideStream;
            
            // The four depth fields set above subtract each derived height from the cover height
            // V_OBJ_Shape_WKT_Z using nullable arithmetic. If either side is null the depth is
            // null. For example, a cover at 12.56 and a channel bottom at 10.06 give a depth of
            // 2.50.
            return inspection.ToInspectionData();
        }

        /// <summary>
        /// Maps one node observation to Gemini observation fields. Unparseable numeric or time text
        /// becomes null instead of failing the export.
        /// </summary>
        private static ObservationsData GetObservationData(MediaModel mediaModel, 
            ValvariaModelExport exportModel, DataExchangeExportConfig config, 
            NODOBS nodobs)
        {
            // Any text DateTime.TryParse accepts is reduced to its time of day, so "00:12:34"
            // stays "00:12:34" and a full date-time keeps only its clock part. Empty or
            // unparseable text gives null.
            var time = !string.IsNullOrEmpty(nodobs.OBS_TimeCtr) && DateTime.TryParse(nodobs.OBS_TimeCtr, out DateTime videoPos) ? videoPos.ToString("HH:mm:ss", CultureInfo.InvariantCulture) : null;
            // Both measured values are parsed with the current culture, so the decimal separator
            // has to match that culture. Otherwise the value is exported as null.
            double? measuredValue = double.TryParse(nodobs.OBS_Q1_Value, out double v) ? v : (double?) null;
            double? measuredValue2 = double.TryParse(nodobs.OBS_Q2_Value, out double w) ? w : (double?) null;
            // MeasuredAccuracy is copied as raw text, while the two measured values are parsed
            // numbers. ClockPos and Photo come from the helper classes, and Photo receives the
            // shared media model.
            var observation = new Gemini2020NodeObservation
            {
                Distance = (double?)nodobs.V_OBS_Distance,
                Placement = nodobs.OBS_PartType,
                Observation = nodobs.OBS_OpCode,
                MeasuredValue = measuredValue,
                MeasuredAccuracy = nodobs.OBS_O3_Value,
                MeasuredValue2 = measuredValue2,
                Characterization = nodobs.OBS_Char1,
                ClockPos = GeminiIniHelper.GetObsClockString(nodobs),
                Rank = (int?)nodobs.OBS_RateValue,
                
                Photo = GeminiHelpers.AttachPhotoMedia(mediaModel, exportModel, config, nodobs),
                VideoPos = time,
                Comment = nodobs.OBS_Memo,
            };

           
            // The typed observation is converted into ObservationsData, the same conversion
            // pattern GetInspection uses for the header.
            return observation.ToInspectionData();
           
        }

    }
}
