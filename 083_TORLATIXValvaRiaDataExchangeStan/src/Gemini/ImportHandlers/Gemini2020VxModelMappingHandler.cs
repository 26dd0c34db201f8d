/*
 * Maps GEMINI 252/2020 manhole inspection records into the import model, creating one project per
 * run. For each node inspection it finds or creates a job keyed by order and archive reference,
 * and finds or creates the node by PointID. It then adds the node's parts, its inlet and outlet
 * entries, a new inspection, and that inspection's observations with their photos. The
 * find-or-create helpers search lists already in the model, so a repeated PointID or order reuses
 * earlier rows instead of duplicating them. m_config and m_context are set at the start of each
 * run and read later by job creation and media mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ImportHandlers
{
    /// <summary>
    /// Overrides the request step and job lookup, and relies on inherited members such as
    /// CreateProject, MapParticipants, MapOperator, ParseClockPositions and AddMediaToImport.
    /// </summary>
    public class Gemini2020VxModelMappingHandler : Gemini2018VxModelMappingHandler
    {
        public Gemini2020VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard is checked against GEMINI 252/2020 before any mapping starts.
            this.EnsureStandardIsValid(context, new[] { "GEMINI 252/2020" });
            var model = context.GetStandardModel<GeminiStandardModel>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

            // These are stored in fields because GetOrCreateJob and MapMedia read them later, so
            // both must be set before the loop below.
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_context = context;

            var mediaModel = context.GetMediaModel<MediaImportModel>();

            // One project is made per run, and every new node created below is attached to it
            // through its primary key.
            PROJECT project = CreateProject(context);
            valvariaModel.Projects.Add(project);

            foreach (InspectionData nodeInspection in model.NodeInspections)
            {
                // Records that share an order ID and archive reference share one job.
                JOB job = this.GetOrCreateJob(valvariaModel, nodeInspection);
                this.MapParticipants(job, nodeInspection, valvariaModel);
                // A repeated PointID returns the node already in the model, which is then not
                // added to Nodes again.
                NODE section = this.MapNode(project, nodeInspection, valvariaModel);
                if (!valvariaModel.Nodes.Contains(section))
                {
                    valvariaModel.Nodes.Add(section);
                }
               
                // For a reused node, MapNodeParts returns the parts already in the model, and the
                // Contains filter keeps them from being added a second time.
                var sectionParts = this.MapNodeParts(section.OBJ_PK, nodeInspection, valvariaModel);
                valvariaModel.NodeParts.AddRange(sectionParts.Where(p => !valvariaModel.NodeParts.Contains(p)).ToArray());

                // The same filtering applies to entries, because existing inlet and outlet entries
                // are returned as they are.
                var entries = this.MapNodeEntries(section, nodeInspection, valvariaModel);
                valvariaModel.NodeEntries.AddRange(entries.Where(e => !valvariaModel.NodeEntries.Contains(e)).ToArray());

                // A new inspection is created for every record, even when the node is reused, so
                // one node can carry several inspections.
                NODINSP inspection = this.MapInspection(section, job, nodeInspection, valvariaModel);
                this.MapObservations(nodeInspection.Observations, section.OBJ_DepthToInvert, inspection.INS_PK, valvariaModel, mediaModel);

                valvariaModel.NodeInspections.Add(inspection);
            }
        }

        protected override JOB GetOrCreateJob(ValvariaModelImport model, InspectionData inspectionData)
        {
            // Empty strings are turned into null so that blank values compare as null against the
            // job key and description.
            string orderId = inspectionData["OrderID"] == string.Empty ? null : inspectionData["OrderID"];
            string archiveRef = inspectionData["ArchiveRef"] == string.Empty ? null : inspectionData["ArchiveRef"];
            string memo = inspectionData["EmployerComment"] == string.Empty ? null : inspectionData["EmployerComment"];

            // A job matches on order ID and archive reference together; the memo is not part of
            // the match, so the first record's comment is the one kept.
            JOB job = model.Jobs.FirstOrDefault(f => f.JOB_Key == orderId && f.JOB_Description == archiveRef);
            if (job != null)
            {
                return job;
            }

            // The new job is built from the context stored at the start of the run.
            job = CreateProjectJob(m_context, 0);
            job.JOB_Key = orderId;
            job.JOB_Description = archiveRef;
            job.JOB_Memo = memo;
            model.Jobs.Add(job);

            return job;
        }

        /// <summary>
        /// Returns any inlet entries already recorded for the node; otherwise it builds one or two.
        /// If the channel-side and water-pipe-side values differ, two inlets are made, each with
        /// drop |top cover − value|. For example, top 0 with values 1.20 and 0.80 gives drops 1.20
        /// and 0.80. Equal values give a single inlet. heightTopCover and both values are read with
        /// .Value, so they must be non-null.
        /// </summary>
        private NODENTRY[] GetInletNodeEntries(Guid parentId, decimal? heightTopCover, decimal? parameterChannelSideValue, decimal? parameterWaterPipeSideValue, ValvariaModelImport model)
        {
            var entries = model.NodeEntries.Where(s => s.NOE_Node_FK == parentId && s.NOE_Type == "INL");
            if (entries.Any())
            {
                return entries.ToArray();
            }

            if (parameterChannelSideValue != parameterWaterPipeSideValue)
            {
                NODENTRY entryChannelSide = NODENTRY.CreateNODENTRY(Guid.NewGuid(), parentId, "INL");
                entryChannelSide.NOE_Drop = Math.Abs(heightTopCover.Value - parameterChannelSideValue.Value);

                NODENTRY entryWaterPipeSide = NODENTRY.CreateNODENTRY(Guid.NewGuid(), parentId, "INL");
                entryWaterPipeSide.NOE_Drop = Math.Abs(heightTopCover.Value - parameterWaterPipeSideValue.Value);

                return new[] {entryChannelSide, entryWaterPipeSide};
            }
            else
            {
                NODENTRY entry = NODENTRY.CreateNODENTRY(Guid.NewGuid(), parentId, "INL");
                entry.NOE_Drop = Math.Abs(heightTopCover.Value - parameterChannelSideValue.Value);
                return new[] {entry};
            }
        }

        /// <summary>
        /// Returns the node's existing outlet entry, or a new one whose drop is the absolute gap
        /// between top cover and the outside water pipe height.
        /// </summary>
        private NODENTRY GetOutletNodeEntry(Guid parentId, decimal? heightTopCover, decimal? parameterOutsideWaterPipeValue, ValvariaModelImport model)
        {
            var entries = model.NodeEntries.FirstOrDefault(s => s.NOE_Node_FK == parentId && s.NOE_Type == "OUL");
            if (entries != null)
            {
                return entries;
            }

            NODENTRY entry = NODENTRY.CreateNODENTRY(Guid.NewGuid(), parentId, "OUL");
            entry.NOE_Drop = Math.Abs(heightTopCover.Value - parameterOutsideWaterPipeValue.Value);

            return entry;
        }

        /// <summary>
        /// Null gives false. The helpers above always assign NOE_Drop, so any entry they build
        /// passes this check.
        /// </summary>
        internal bool HasNodeEntryNonEmptyProperty(NODENTRY entry)
        {
            if (entry == null)
            {
                return false;
            }
            return entry.NOE_Drop != null ||
                   string.IsNullOrEmpty(entry.NOE_Type) == false ||
                   string.IsNullOrEmpty(entry.NOE_Material) == false;
        }

        /// <summary>
        /// True when at least one of the three height fields is non-empty; MapNodeEntries uses this
        /// to drop all entries when none of the heights was supplied.
        /// </summary>
        private Boolean AreNodeEntrySourceDataNonEmpty(InspectionData sectionInspectionData)
        {
            return string.IsNullOrEmpty(sectionInspectionData["Height_BottomChannelSideStream"]) == false ||
                   string.IsNullOrEmpty(sectionInspectionData["Height_TopOutsideWaterPipeSideStream"]) == false ||
                   string.IsNullOrEmpty(sectionInspectionData["Height_TopOutsideWaterPipe"]) == false;
        }

        /// <summary>
        /// Missing heights read as 0, and top cover is passed as 0, so each drop equals the
        /// absolute height value itself. When all three source heights are blank, the final filter
        /// returns an empty array. The outlet entry comes first in the result, followed by the
        /// inlets.
        /// </summary>
        private NODENTRY[] MapNodeEntries(NODE node, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            decimal heightBottomChannelSideStream = sectionInspectionData["Height_BottomChannelSideStream"].ToDecimal() ?? 0m;
            decimal heightTopOutsideWaterPipeSideStream = sectionInspectionData["Height_TopOutsideWaterPipeSideStream"].ToDecimal() ?? 0m;
            decimal heightTopOutsideWaterPipe = sectionInspectionData["Height_TopOutsideWaterPipe"].ToDecimal() ?? 0m;

            NODENTRY[] inletNodeEntries = this.GetInletNodeEntries(node.OBJ_PK, 0, heightBottomChannelSideStream, heightTopOutsideWaterPipeSideStream, model);
            NODENTRY outletNodeEntry = this.GetOutletNodeEntry(node.OBJ_PK, 0, heightTopOutsideWaterPipe, model);

            return new[] { outletNodeEntry }.Concat(inletNodeEntries)
                                      .Where(part => part != null && this.HasNodeEntryNonEmptyProperty(part) && this.AreNodeEntrySourceDataNonEmpty(sectionInspectionData))
                                      .ToArray();
        }

        /// <summary>
        /// Builds or reuses the channel, cover and access-way parts of a node. Each creation lambda
        /// runs only when no part of that type exists yet for parentId, and the final filter drops
        /// any part whose checked fields are all empty.
        /// </summary>
        private NODPART[] MapNodeParts(Guid parentId, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            NODPART channel = GetOrCreateNodePart("CHN", () =>
            {
                NODPART part = NODPART.CreateNODPART(Guid.NewGuid(), parentId, "CHN");
                part.NOP_Height = sectionInspectionData["Height_BottomChannel"].ToDecimal();

                return part;
            });
            NODPART cover = GetOrCreateNodePart("COV", () =>
            {
                NODPART part = NODPART.CreateNODPART(Guid.NewGuid(), parentId, "COV");
                part.NOP_PartType = sectionInspectionData["ManholeCoverType"];
                part.NOP_Shape = sectionInspectionData["ManholeCoverShape"];
                part.NOP_Material = sectionInspectionData["ManholeCoverMaterial"];
                part.NOP_CoverLock = sectionInspectionData["ManholeCoverLockable"];
                part.NOP_Size1 = sectionInspectionData["ManholeCoverLength"].ToDecimal();
                part.NOP_Size2 = sectionInspectionData["ManholeCoverWidth"].ToDecimal();

                return part;
            });
            NODPART accessWay = GetOrCreateNodePart("ACC", () =>
            {
                NODPART part = NODPART.CreateNODPART(Guid.NewGuid(), parentId, "ACC");
                part.NOP_PartType = sectionInspectionData["AccessWayType"];
                part.NOP_Material = sectionInspectionData["AccessWayMaterial"];

                return part;
            });

            return new[] { channel, cover, accessWay }
                .Where(part => part != null && HasNodePartNonEmptyProperty(part))
                .ToArray();

            // Searches the model for a part of this type on the node before calling the factory,
            // so a reused node keeps the parts from its first record.
            NODPART GetOrCreateNodePart(string partType, Func<NODPART> createPart)
            {
                return model.NodeParts.FirstOrDefault(s => s.NOP_Node_FK == parentId && s.NOP_Type == partType) ?? createPart();
            }
        }

        /// <summary>
        /// A part counts as filled when any of type, height, material, lock or either size is set.
        /// </summary>
        private Boolean HasNodePartNonEmptyProperty(NODPART part)
        {
            return string.IsNullOrEmpty(part.NOP_PartType) == false ||
                   part.NOP_Height != null ||
                   string.IsNullOrEmpty(part.NOP_Material) == false ||
                   string.IsNullOrEmpty(part.NOP_CoverLock) == false ||
                   part.NOP_Size1 != null ||
                   part.NOP_Size2 != null;
        }

        /// <summary>
        /// Nodes are looked up by PointID across all records in this run. The first record with
        /// that ID fills the node's fields, and later records reuse the node without changing it.
        /// </summary>
        private NODE MapNode(PROJECT project, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            string pointId = sectionInspectionData["PointID"];
            NODE section = model.Nodes.FirstOrDefault(s => s.OBJ_Key == pointId);
            if (section != null)
            {
                return section;
            }

            section = NODE.CreateNODE(Guid.NewGuid(), project.PRJ_PK, "SEC");
            section.OBJ_Key = pointId;

            section.OBJ_City = sectionInspectionData["Town"];
            section.OBJ_Street = sectionInspectionData["Address"];
            section.OBJ_Street = sectionInspectionData["Street"];
            section.OBJ_Situation = sectionInspectionData["LocationSurfaceRelatedConditions"];
            section.OBJ_Type = sectionInspectionData["FeatureTypeSpecific1"];
            section.OBJ_NodeType = sectionInspectionData["FeatureTypeSpecific2"];
            section.OBJ_Shape = sectionInspectionData["ManholeShape"];
            section.OBJ_Material = sectionInspectionData["ManholeMaterial"];
            section.OBJ_LiningType = sectionInspectionData["RenovateMethod"];
            section.OBJ_LiningMaterial = sectionInspectionData["LiningMaterial"];
            section.OBJ_WasteWaterType = sectionInspectionData["ManholeFunction"];
            section.OBJ_ConstructionStyle = sectionInspectionData["ManholeBuildStyle"];
            section.OBJ_ConstructionDate = sectionInspectionData["YearBuilt"].ToDateTimeSafeSql("yyyy");
            section.OBJ_Drainage = sectionInspectionData["ManholeDrainage"];
            section.OBJ_Size1 = sectionInspectionData["ManholeWidth"].ToDecimal();
            section.OBJ_Size2 = sectionInspectionData["ManholeLength"].ToDecimal();
            section.OBJ_DepthToInvert = sectionInspectionData["MeasuredDepth_TopCoverBottomManhole"].ToDecimal();

            // The X and Y lookup keys are taken from the Name of the Gemini2020ExportOptions
            // attribute on Gemini2020NodeInspection's coordinate properties, so renaming that
            // attribute's Name changes which fields are read.
            section.OBJ_Shape_WKT = MapCoordinatesToWktShape(
                sectionInspectionData[typeof(Gemini2020NodeInspection).GetProperty(nameof(Gemini2020NodeInspection.X_Coord))
                      .GetCustomAttributes(false).OfType<Gemini2020ExportOptions>().FirstOrDefault()?.Name].ToDouble(),
                sectionInspectionData[typeof(Gemini2020NodeInspection).GetProperty(nameof(Gemini2020NodeInspection.Y_Coord))
                      .GetCustomAttributes(false).OfType<Gemini2020ExportOptions>().FirstOrDefault()?.Name].ToDouble(),
                sectionInspectionData["Height_TopCover"].ToDouble(),
                sectionInspectionData["Height_BottomManhole"].ToDouble(),
                sectionInspectionData["MeasuredDepth_TopCoverBottomManhole"].ToDouble());

            return section;
        }

        /// <summary>
        /// Returns null when X or Y is missing. The first point sits at top-cover height, or 0 if
        /// that height is missing. The bottom point uses the bottom height, or top cover minus
        /// depth when only those two are known; for example, top 12.5 and depth 2.3 give 10.2. If
        /// neither source gives a bottom height, the shape holds just one point.
        /// </summary>
        private static string MapCoordinatesToWktShape(double? x, double? y, double? dmpZ, double? smpZ, double? depth)
        {
            if (x == null || y == null)
            {
                return null;
            }

            var coor = new Point3D(x.Value, y.Value, dmpZ ?? default(double));
            smpZ = smpZ ?? (dmpZ != null && depth != null ? dmpZ - depth : default(double?));

            List<Point3D> coordinates = new List<Point3D> { coor };
            if (smpZ != null)
            {
                coordinates.Add(new Point3D(x.Value, y.Value, smpZ.Value));
            }

            ShapeWKT shape = new MultiPointShape(coordinates);

            return shape.ToWKTString();
        }

        /// <summary>
        /// Creates a new inspection for the node, links it to the job, and copies the header
        /// fields. Date and time are parsed with the same patterns Gemini2020FormatHelper writes,
        /// yyyy.MM.dd and HH:mm:ss. Catalog and template come from the model's default section ids.
        /// </summary>
        private NODINSP MapInspection(NODE section, JOB job, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            NODINSP inspection = NODINSP.CreateNODINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
            inspection.INS_Job_FK = job.JOB_PK;

            inspection.INS_Standard = sectionInspectionData["ReportingStandard"];
            inspection.INS_StandardVersion = sectionInspectionData["CodeSystem"];
            inspection.INS_AxialRef = sectionInspectionData["VerticalReferencePoint"];
            inspection.INS_RadialRef = sectionInspectionData["CrossSectionClockPosReferencePoint"];
            inspection.INS_Method = sectionInspectionData["InspectionMethod"];
            inspection.INS_StartDate = sectionInspectionData["InspectedDate"].ToDateTime("yyyy.MM.dd");
            inspection.INS_StartTime = sectionInspectionData["InspectedTime"].ToDateTime("HH:mm:ss");
            inspection.INS_Operator_REF = MapOperator(sectionInspectionData["OperatorName"], model);
            inspection.INS_Observer = sectionInspectionData["OperatorWorkorder"];
            inspection.INS_ContractNumber = sectionInspectionData["Workorder"];
            inspection.INS_VideoType = sectionInspectionData["StorageMediumForVideo"];
            inspection.INS_PhotoMedia = sectionInspectionData["StorageMediumForPhotos"];
            inspection.INS_VideoRef = sectionInspectionData["StorageMediumReference"];
            inspection.INS_VideoMedia = sectionInspectionData["StorageMediumCountingMechanism"];
            inspection.INS_Purpose = sectionInspectionData["Purpose"];
            inspection.INS_Cleaned = sectionInspectionData["PreWashed"].ToInteger();
            inspection.INS_Weather = sectionInspectionData["Precipitation"];
            inspection.INS_Temperature = sectionInspectionData["Temperature"];
            inspection.INS_Drainage = sectionInspectionData["FlowControlAction"];
            inspection.INS_Operating = sectionInspectionData["OperationalStatus"];
            inspection.INS_Atmosphere = sectionInspectionData["MaintenanceAtmosphere"];
            inspection.INS_Memo = sectionInspectionData["Comment"];
            inspection.INS_Catalog_REF = model.DefaultSecCatalogId;
            inspection.INS_Template_REF = model.DefaultSecTemplateId;

            return inspection;
        }

        /// <summary>
        /// Each observation record becomes one observation tied to the inspection key, and
        /// observations are added in input order.
        /// </summary>
        private void MapObservations(List<ObservationsData> observations, decimal? nodeDepth, Guid inspectionPk, ValvariaModelImport model, MediaImportModel mediaModel)
        {
            foreach (ObservationsData observationsData in observations)
            {
                NODOBS observation = NODOBS.CreateNODOBS(Guid.NewGuid(), inspectionPk);
                observation.OBS_Depth = observationsData["Distance"].ToDecimal();
                observation.OBS_PartType = observationsData["Placement"];
                observation.OBS_OpCode = observationsData["Observation"];
                observation.OBS_Q1_Value = observationsData["MeasuredValue"];
                observation.OBS_O3_Value = observationsData["MeasuredAccuracy"];
                observation.OBS_O2_Value = observationsData["MeasuredValue2"];
                observation.OBS_Char1 = observationsData["Characterization"];
                // The clock position text is split into two nullable positions; either one may
                // stay null.
                ParseClockPositions(observationsData["ClockPos"],
                                    out int? clock1,
                                    out int? clock2);
                observation.OBS_ClockPos1 = clock1;
                observation.OBS_ClockPos2 = clock2;
                observation.OBS_TimeCtr = observationsData["VideoPos"];
                observation.OBS_Memo = observationsData["Comment"];

                // Media is mapped using the key of the observation created above, so any photo row
                // refers to that observation.
                this.MapMedia(model, observationsData, observation.OBS_PK, mediaModel);
                model.NodeObservations.Add(observation);
            }
        }

        /// <summary>
        /// Only observations with a Photo value get a media row. The photo path is the configured
        /// optional photo path with every "Picture" replaced by "Photo", case-sensitively; for
        /// example, "Pictures/2020" becomes "Photos/2020".
        /// </summary>
        private void MapMedia(ValvariaModelImport model, ObservationsData observation, Guid obsPk, MediaImportModel mediaModel)
        {
            if (string.IsNullOrEmpty(observation["Photo"]))
            {
                return;
            }

            var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), obsPk, "PI1", observation["Photo"]);
            model.NodeObservationMedias.Add(media);
            this.AddMediaToImport(mediaModel, Path.Combine(m_config.OptionalPhotoPath.Replace("Picture", "Photo")), media);
        }
    }
}
