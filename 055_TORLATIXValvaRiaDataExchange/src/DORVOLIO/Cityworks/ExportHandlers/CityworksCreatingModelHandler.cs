/*
 * Builds a Cityworks standard model from the exported ValvaRia model. Each TVI job that has a
 * foreign reference becomes a work order, and each of its exportable inspections becomes a TV
 * inspection with its observations plus a work-order entity for its section. HandleRequestInternal
 * loads the config and both models from the context into fields, then CreateWorkOrdersMapping
 * passes each job to MapJob. MapJob calls GetInspectionsForExport, MapInspection, MapObservations
 * and MapEntity in turn. Every private method reads the fields set at the start of a request, so
 * they must be filled before any mapping runs. The filled standard model is stored back on the
 * context.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers
{
    /// <summary>
    /// Mapping state lives in instance fields that each request overwrites, so overlapping calls on
    /// one instance would share the same config, model and media path.
    /// </summary>
    public class CityworksCreatingModelHandler : DataExchangeHandler
    {
        /// <summary>
        /// Scope key handed to Translation.Txt so this handler's message keys are looked up under
        /// its own name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers.CityworksCreatingModelHandler";

        private CityworksExportConfig _config;
        private ValvariaModelExport _model;
        /// <summary>
        /// Base folder or HTTP root for media links; null when the config gives a blank path, which
        /// switches off all media mapping in MapObservations.
        /// </summary>
        private string _mediaExportPath;

        public CityworksCreatingModelHandler(DataExchangeHandler successor) : base(successor)
        {
        }


        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Runs before any field is assigned, so the standard check happens before config or
            // models are read.
            EnsureStandardIsValid(context, "CITYWORKS");

            _context = context;
            _config = context.GetConfig<CityworksExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
            // Reuses a standard model already on the context if there is one, so work orders added
            // here join any existing content instead of replacing it.
            var standardModel = context.GetStandardModel<CityworksStandardModel>() ?? new CityworksStandardModel();
            _mediaExportPath = _config.PathToMedia;

            // A whitespace-only path counts as missing; it is logged as an error but the export
            // continues without media.
            if (string.IsNullOrWhiteSpace(_mediaExportPath))
            {
                var errorMsg = Translation.Txt(CLASS_NAME, "MissingMediaExportPath", "Media export path is missing. Media information data will not be set");
                _context.Logger.WriteErrorLine(errorMsg);

                // Normalised to null so MapObservations and SetMediaPaths only need a null test.
                _mediaExportPath = null;
            }

            CreateWorkOrdersMapping(standardModel);
            // Stores the model back, which matters when a new one was created above.
            context.SetStandardModel(standardModel);
        }


        private void CreateWorkOrdersMapping(CityworksStandardModel standardModel)
        {
            // Only TVI jobs are exported, and a job with no foreign reference is skipped because
            // that reference becomes the WorkOrderId.
            var jobTvis = _model.Jobs.Where(x => x.JOB_Type == "TVI" && x.JOB_Foreign_REF != null).ToList();

            foreach (var job in jobTvis)
            {
                MapJob(standardModel, job);
            }
        }

        /// <summary>
        /// Produces one work order per job, but only when at least one section's inspections are
        /// all ready; the Priority, cycle and stage values are fixed for every work order, while
        /// template and entity type come from the config.
        /// </summary>
        private void MapJob(CityworksStandardModel standardModel, JOB job)
        {
            var inspections = GetInspectionsForExport(job);

            if (inspections.Count == 0)
            {
                return;
            }

            var workOrder = new WorkOrderBase
            {
                WorkOrderId = job.JOB_Foreign_REF,
                Description = "Video Pipe Insp",
                ProjStartDate = job.JOB_Date,
                ActualStartDate = job.JOB_ExecutionDate,
                ActualFinishDate = job.JOB_EndDate,

                Priority = "3",
                NumDaysBefore = 2,
                WOMapScale = 2,
                WOOutput = CityworksEnums.WOOutputType.WorkOrder,
                CycleType = CityworksEnums.RepeatType.ONCE,
                CycleIntervalNum = 6,
                CycleIntervalUnit = CityworksEnums.RepeatIntervalUnit.M,
                WOTemplateId = _config.DefaultWorkOrderTemplate,
                ApplyToEntity = _config.DefaultEntityType,
                Stage = CityworksEnums.WOStage.ACTUAL,
                ExpenseType = CityworksEnums.WOExpenseType.MAINT,
                VxJob = job,
            };

            standardModel.WorkOrders.Add(workOrder);

            var tvInspections = new List<TvInspection>();
            var entities = new List<WorkOrderEntity>();

            // Both lists are registered under the work order before they are filled; the loop
            // below adds to these same list objects, so the dictionaries see the results.
            standardModel.WorkOrdersEntities.Add(workOrder, entities);
            standardModel.WorkorderInspections.Add(workOrder, tvInspections);


            foreach (var vxInspection in inspections)
            {
                var tvInspection = MapInspection(workOrder, vxInspection);
                // Must exist before MapObservations, which appends to it instead of creating it.
                tvInspection.TvObservations = new List<TvObservation>();

                MapObservations(tvInspection, vxInspection);

                tvInspections.Add(tvInspection);
                // One entity per inspection, so a section inspected twice yields two entities for
                // the same pipe.
                entities.Add(MapEntity(workOrder, vxInspection, job));
            }
        }

        /// <summary>
        /// Groups the job's inspections by section and keeps a section only if every inspection in
        /// it is ready. For example, a section with three inspections, one still in progress,
        /// contributes none of the three and is logged by its key.
        /// </summary>
        private List<SECINSP> GetInspectionsForExport(JOB job)
        {
            var result = new List<SECINSP>();

            var inspections = _model.SectionInspections.Where(x => x.INS_Job_FK == job.JOB_PK).GroupBy(x => x.SECTION, x => x);

            foreach (var byPipeGroup in inspections)
            {
                var notCompletedInspection = byPipeGroup.Any(x => !IsInspectionReadyForExport(x));
                if (notCompletedInspection)
                {
                    var text = Translation.Txt(CLASS_NAME, "NotCompletedInspectionsForSection",
                        "Section {0} is not send because of not completed inspection(s)", byPipeGroup.Key.OBJ_Key);

                    _context.Logger.WriteTextLine(text);
                    continue;
                }

                result.AddRange(byPipeGroup);
            }

            return result;
        }

        private bool IsInspectionReadyForExport(SECINSP inspection)
        {
            // Ready means completed, abandoned or combined; any one flag is enough.
            return inspection.V_INS_Completed || inspection.V_INS_Abandoned || inspection.V_INS_Combined;
        }

        private void MapObservations(TvInspection tvInspection, SECINSP inspection)
        {
            // Observations are ordered by sort order, with distance breaking ties, which also
            // decides which tape counters become start and stop below.
            var sectionObservations = _model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK)
                .OrderBy(x => x.OBS_SortOrder).ThenBy(x => x.OBS_Distance).ToList();

            Dictionary<Guid, List<SECOBSMM>> observationMediaLookup = null;
            // The media lookup is built only when a media path exists; otherwise it stays null and
            // SetMediaPaths returns at once.
            if (_mediaExportPath != null)
            {
                var observationIds = new HashSet<Guid>(sectionObservations.Select(x => x.OBS_PK));

                // Keeps only CLI (video) and PI1 (image) media of this inspection's observations,
                // keyed by observation id; observations without such media have no entry.
                observationMediaLookup = _model.SectionObservationMedias
                    .Where(x => observationIds.Contains(x.OMM_Observation_FK))
                    .Where(x => x.OMM_Type == "CLI" || x.OMM_Type == "PI1")
                    .GroupBy(x => x.OMM_Observation_FK, x => x)
                    .ToDictionary(x => x.Key, x => x.ToList());
            }

            // Direction 2 marks a reversed setup, which makes MapObservation swap the upstream and
            // downstream distances.
            var reverseSetup = inspection.INS_InspectionDir == 2;
            var catalogHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty);
            string firstTapeCounter = null;
            string lastTapeCounter = null;

            foreach (var obs in sectionObservations)
            {
                var observationVx = MapObservation(tvInspection, obs, reverseSetup, catalogHelper);
                tvInspection.TvObservations.Add(observationVx);
                
                SetMediaPaths(obs.OBS_PK, tvInspection, observationVx, observationMediaLookup);

                // The first non-blank counter becomes the start, and each later non-blank one
                // overwrites the stop. With only one counter the stop stays null, and both are cut
                // to at most 8 characters.
                if (!string.IsNullOrWhiteSpace(obs.OBS_TimeCtr))
                {
                    if (firstTapeCounter == null)
                    {
                        firstTapeCounter = obs.OBS_TimeCtr.SubstringSafe(0, 8);
                    }
                    else
                    {
                        lastTapeCounter = obs.OBS_TimeCtr.SubstringSafe(0, 8);
                    }
                }
            }
            
            tvInspection.CounterStart = firstTapeCounter;
            tvInspection.CounterStop = lastTapeCounter;
        }

        /// <summary>
        /// Sets media on the inspection and observation from the prebuilt lookup; a null lookup or
        /// an observation with no entry leaves both untouched.
        /// </summary>
        private void SetMediaPaths(Guid observationId, TvInspection tvInspection, TvObservation tvObservation, Dictionary<Guid, List<SECOBSMM>> inspectionMedias)
        {
            List<SECOBSMM> medias;
            if (inspectionMedias == null || !inspectionMedias.TryGetValue(observationId, out medias))
            {
                return;
            }

            foreach (var media in medias)
            {
                if (media.OMM_Type == "CLI")
                {
                    // The video location is per inspection, so the first CLI media found across
                    // all observations wins and later ones are ignored.
                    if (tvInspection.VideoLocation == null)
                    {
                        tvInspection.VideoLocation = PrepareVideoPath(media);
                    }
                }
                else if (media.OMM_Type == "PI1")
                {
                    // One image per observation; if several PI1 entries exist, the last one in the
                    // list wins.
                    tvObservation.TvImage = PrepareImagePath(media);
                }
            }
        }

        /// <summary>
        /// Only reached when _mediaExportPath is non-null. A path starting with "http" in any case
        /// is joined with forward slashes, and any other is joined with backslashes, e.g. D:\Media
        /// gives D:\Media\Picture\Sec\ plus the file name.
        /// </summary>
        private string PrepareImagePath(SECOBSMM media)
        {
         
            if (_mediaExportPath.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
            {
                return _mediaExportPath + "/Picture/Sec/" + media.OMM_FileName;
            }

            return _mediaExportPath + "\\Picture\\Sec\\" + media.OMM_FileName;
        }

        /// <summary>
        /// Same joining rule as PrepareImagePath, but under the Video\Sec subfolder.
        /// </summary>
        private string PrepareVideoPath(SECOBSMM media)
        {
            if (_mediaExportPath.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
            {
                return _mediaExportPath + "/Video/Sec/" + media.OMM_FileName;
            }

            return _mediaExportPath + "\\Video\\Sec\\" + media.OMM_FileName;
        }

        /// <summary>
        /// The usInspection argument receives the reversed-setup flag. For example, Distance 12.5
        /// and DistanceToGo 37.5 give DistFromUp 12.5 and DistFromDown 37.5 normally, and the
        /// swapped values when reversed.
        /// </summary>
        private TvObservation MapObservation(TvInspection tvInspection, SECOBS observation, bool usInspection, CatalogHelper catalogHelper)
        {
            var result = new TvObservation
            {
                VxObservation = observation,
                TvId = tvInspection.TvId,
                ObservationId = observation.OBS_Foreign_REF
            };

            result.DistFromUp = usInspection ? observation.OBS_DistanceToGo : observation.OBS_Distance;
            result.DistFromDown = usInspection ? observation.OBS_Distance : observation.OBS_DistanceToGo;
            result.CctvCode = observation.OBS_OpCode;
            result.ValueDimension1 = observation.OBS_Q1_Value.ToDouble(CultureInfo.InvariantCulture);
            result.ValueDimension2 = observation.OBS_Q2_Value.ToDouble(CultureInfo.InvariantCulture);
            result.ValuePercent = observation.OBS_Q3_Value.ToDouble(CultureInfo.InvariantCulture);
            // A null or false joint flag both map to "No".
            result.Joint = observation.OBS_AtJoint == true ? "Yes" : "No";

            // The description is limited to 100 characters.
            result.ObservDesc = observation.OBS_Observation.Truncate(100);

            // ObservPos is the text form of the first clock position and stays null when that
            // position is null.
            result.ObservPos = observation.OBS_ClockPos1?.ToString();
            result.ClockAtOrFrom = observation.OBS_ClockPos1;
            result.ClockTo = observation.OBS_ClockPos2;
            result.Continuous = observation.OBS_CD_Code1;
            result.ObservRemarks = observation.OBS_Memo;
            result.Cause = GetObservationCause(observation, catalogHelper);
            result.ObservDescScore = GetObservationScore(observation);

            // The grade is the text of the score and is left unset when the observation has no
            // grade at all.
            if (result.ObservDescScore != null)
            {
                result.Grade = result.ObservDescScore.ToString();
            }

            // Colons are removed, and the first 6 characters are trimmed and parsed, e.g.
            // "01:23:45" becomes "012345" and then 12345. The leading zero is therefore lost, and
            // a non-numeric counter leaves both fields unset.
            if (observation.OBS_TimeCtr != null && int.TryParse(observation.OBS_TimeCtr.Replace(":", "").SafeSubstringAndTrim(0, 6), out int tapeRead))
            {
                result.TapeRead = tapeRead.ToString();
                result.VCR_Time = tapeRead.ToString();
            }

            return result;
        }

        /// <summary>
        /// Maps to O when the observation's code class has the operational or miscellaneous icon,
        /// and to S otherwise, including when there is no class reference or the catalog has no
        /// such class.
        /// </summary>
        private CityworksEnums.TvObservationCause GetObservationCause(SECOBS observation, CatalogHelper catalogHelper)
        {
            var codeClass = observation.OBS_Class_REF == null ? null : catalogHelper.Catalog.CodeClassByKey(observation.OBS_Class_REF ?? Guid.Empty);
            if (codeClass == null)
            {
                return CityworksEnums.TvObservationCause.S;
            }

            return codeClass.Icon_ID == "CLS_ICO_OPER" || codeClass.Icon_ID == "CLS_ICO_MISC" ? CityworksEnums.TvObservationCause.O : CityworksEnums.TvObservationCause.S;
        }

        /// <summary>
        /// Takes the higher of the two grades when both exist, otherwise whichever one is present,
        /// and null when neither is. For example, GradeO 3 and GradeS 4 give 4.0.
        /// </summary>
        private double? GetObservationScore(SECOBS observation)
        {
            decimal? result = null;
            if (observation.OBS_GradeO != null && observation.OBS_GradeS != null)
            {
                result = observation.OBS_GradeO > observation.OBS_GradeS ? observation.OBS_GradeO : observation.OBS_GradeS;
            }
            else
            {
                result = observation.OBS_GradeS ?? observation.OBS_GradeO;
            }

            return result == null ? null : (double?)result.Value;
        }

        /// <summary>
        /// Describes the inspected section as a GIS asset of the type named in the service
        /// credentials.
        /// </summary>
        private WorkOrderEntity MapEntity(WorkOrderBase workOrder, SECINSP inspection, JOB job)
        {
            var section = inspection.SECTION;

            var entity = new WorkOrderEntity
            {
                WorkOrderId = workOrder.WorkOrderId,
                EntityUid = section.OBJ_Key,
                Location = section.OBJ_Locality,
                EntityType = _config.CityworksService.Credentials.GISAssetType
            };

            // Feature and entity ids are set only when the asset number is an integer; otherwise
            // they keep their defaults.
            if (int.TryParse(section.OBJ_AssetNumber, out int result))
            {
                entity.FeatureId = result;
                entity.EntitySid = result;
            }

            if (section.OBJ_Shape_WKT != null)
            {
                // Assumes the WKT holds a point; the first two values become X and Y.
                var location = ShapeWKTHelper.FromWKTPoint(section.OBJ_Shape_WKT);
                entity.X = location[0];
                entity.Y = location[1];
            }

            return entity;
        }

        /// <summary>
        /// Resolves the section's end nodes, the operator and the customer from the model by key;
        /// any of them may be missing, and missing ones leave their fields null or unset.
        /// </summary>
        private TvInspection MapInspection(WorkOrderBase workOrder, SECINSP inspection)
        {
            var section = inspection.SECTION;
            var upstreamManhole = _model.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_FromNode_REF);
            var downstreamManhole = _model.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_ToNode_REF);
            var operatorVx = _model.Operators.FirstOrDefault(x => x.OP_PK == inspection.INS_Operator_REF);
            var customerVx = _model.Participants.FirstOrDefault(x => x.P_PK == inspection.V_INS_Customer);

            // The inspection's own unit flag wins; when it is absent, any section unit other than
            // "m", including null, counts as imperial.
            var isImperial = inspection.INS_IsImperial ?? section.OBJ_Unit != "m";
            // Sets a value on the shared work order, so with several inspections the operator of
            // the last mapped one wins, and may be null.
            workOrder.SubmitTo = operatorVx?.OP_Key;
            var tvInspection = new TvInspection
            {
                VxInspection = inspection,
                TvId = inspection.INS_Foreign_REF,
                WorkOrderId = workOrder.WorkOrderId,
                InspectedBy = operatorVx?.OP_Name1,
                PipeId = section.OBJ_Key,
                PipeType = _config.DefaultEntityType,
                TvDate = inspection.INS_StartDate,
                Location = section.OBJ_Locality,
                Street = section.OBJ_Street,
                City = section.OBJ_City,
                PoNumber = inspection.JOB.JOB_ContractNumber,
                Customer = customerVx?.P_Key,
                ReverseSetup = inspection.INS_InspectionDir == 2,

                Shape = section.OBJ_Shape,
                Diameter = section.OBJ_Size1,
                Width = section.OBJ_Size2,

                YearLaid = section.OBJ_ConstructionDate?.Year,
                YearRenewed = section.OBJ_RenewDate?.Year,
                Material = section.OBJ_Material,

                PipeLength = section.OBJ_Length,
                TotalLength = ExportConverter.RoundDecimal2(inspection.INS_InspectedLength, isImperial),

                MasterTapeNum = inspection.INS_VideoRef,

                TvReason = inspection.INS_Purpose,
                PrecipType = inspection.INS_Weather,
                PreCleaning = inspection.INS_CleanedMethod,
                DateCleaned = inspection.INS_CleanedDate,
                FlowControl = inspection.INS_Drainage,
                ObservationSum = inspection.INS_Memo,

                Spot = section.OBJ_Situation,

                Owner = section.OBJ_Ownership,
                DrainageArea = section.OBJ_DrainageArea,
                CertificateNumber = operatorVx?.OP_CertificateNo,
                LiningMethod = section.OBJ_LiningType,
                SewerUse = section.OBJ_Usage,
                Coating_Method = section.OBJ_CoatingMethod,
                Consequence_Of_Failure = section.OBJ_CoF.ToString(),
                DwnDepth = section.OBJ_ToOffset,
                Inspection_Status = inspection.INS_State,
                IsImperial = isImperial,
                Location_Code = section.OBJ_Situation,
                Location_Details = section.OBJ_Locality,
                MH_Coordinate_System = section.OBJ_Geo_ProcessDescription,
                Pressure_Value = inspection.INS_Pressure,
                Project = inspection.JOB.JOB_Description,
                Reviewer_Certificate_Number = inspection.INS_ReviewerCertificateNumber,
                Vertical_Datum = section.OBJ_VerticalDatum,
                Weather = inspection.INS_Weather,
            };

            // Upstream depths and coordinates are filled only when the from-node was found in the
            // model.
            if (upstreamManhole != null)
            {
                tvInspection.GPS_Accuracy = upstreamManhole.OBJ_Geo_PositionAccuracy;
                tvInspection.UpMh = upstreamManhole.OBJ_Key;
                tvInspection.UpType = upstreamManhole.OBJ_Access;
                tvInspection.UpLocation = upstreamManhole.OBJ_Locality;
                tvInspection.RimToInvertU = ExportConverter.RoundDecimal2(section.OBJ_FromNodeDepth, isImperial);
                tvInspection.RimToGradeU = ExportConverter.RoundDecimal2(upstreamManhole.OBJ_RimToGrade, isImperial);

                tvInspection.UpDepth = ExportConverter.RoundDecimal2(section.OBJ_FromOffset, isImperial);
                
                tvInspection.Up_Easting = upstreamManhole.V_OBJ_Shape_WKT_X.ToString();
                tvInspection.Up_Elevation = upstreamManhole.V_OBJ_Shape_WKT_Z.ToString();
                tvInspection.Up_Northing = upstreamManhole.V_OBJ_Shape_WKT_Y.ToString();
            }

            if (downstreamManhole != null)
            {
                tvInspection.DownMh = downstreamManhole.OBJ_Key;
                tvInspection.DownType = downstreamManhole.OBJ_Access;
                tvInspection.DownLocation = downstreamManhole.OBJ_Locality;
                tvInspection.RimToInvertD = ExportConverter.RoundDecimal2(section.OBJ_ToNodeDepth, isImperial);
                tvInspection.RimToGradeD = ExportConverter.RoundDecimal2(downstreamManhole.OBJ_RimToGrade, isImperial);

                // Replaces the unrounded DwnDepth set in the initializer; without a downstream
                // node the raw offset remains.
                tvInspection.DwnDepth = ExportConverter.RoundDecimal2(section.OBJ_ToOffset, isImperial);

                tvInspection.Down_Easting = downstreamManhole.V_OBJ_Shape_WKT_X.ToString();
                tvInspection.Down_Elevation = downstreamManhole.V_OBJ_Shape_WKT_Z.ToString();
                tvInspection.Down_Northing = downstreamManhole.V_OBJ_Shape_WKT_Y.ToString();
            }

            // Parsed with the current culture because none is given; a value that does not parse
            // leaves JointLength unset.
            if (double.TryParse(section.OBJ_PipeJointLength, out double joints))
            {
                tvInspection.JointLength = joints;
            }
            return tvInspection;
        }
    }
}
