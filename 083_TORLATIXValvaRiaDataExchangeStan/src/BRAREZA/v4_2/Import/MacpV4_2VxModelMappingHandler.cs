/*
 * Turns a parsed MACP v4.2 import into Valvaria import entities: one project and one job per call,
 * then, for every inspection record, a node, a node inspection, eight node parts, connection
 * entries, observations, media documents, and deduplicated client participants and operators.
 * HandleRequestInternal reads the standard model and any Valvaria model already on the context,
 * fills the Valvaria model through CreateProject, and writes it back. Rows from the side tables
 * (connections, conditions, condition media, inspection media, custom fields) are joined to an
 * inspection by matching InspectionId. Each created row gets a fresh Guid key, and child rows
 * point to their parents by those keys, so parents are built before their children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import
{
    /// <summary>
    /// This class contains methods to map a BRAREZA MACP import.
    /// </summary>
    public class MacpV4_2VxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Passes the successor to the base handler; this class adds no state of its own, so each
        /// call works only on the context it is given.
        /// </summary>
        public MacpV4_2VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Maps only when the context's file standard contains "macp" by ContainsCaseLess;
        /// otherwise it returns without touching the context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            if (!context.FileStandard.ContainsCaseLess("macp"))
            {
                return;
            }

            var standardModel = context.GetStandardModel<MacpV4_2>();

            // Reuses a Valvaria model placed on the context by an earlier handler, so this import
            // appends to it; only when none exists is an empty model started.
            var vxModel = context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();

            // All mapping happens in place on vxModel, and the model is then stored on the
            // context, since a newly created one is not yet there.
            CreateProject(standardModel, vxModel, context);

            context.SetValvariaModel(vxModel);
        }

        /// <summary>
        /// Adds the project first because its PRJ_PK is the foreign key every node receives;
        /// MapJobs must run before MapNodes, which takes the first job from vxModel.Jobs.
        /// </summary>
        private void CreateProject(MacpV4_2 standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            // CreateProject(context) is the base class overload; PRJ_Key is assigned afterwards,
            // so whatever key it set is replaced.
            PROJECT project = CreateProject(context);

            // The project key comes from the import configuration's ProjectName, not from the MACP
            // data.
            project.PRJ_Key = context.GetConfig<DataExchangeImportConfig>().ProjectName;

            vxModel.Projects.Add(project);

            // MapJobs ignores the standard model and adds a single job per call, so all
            // inspections of one import share one job.
            MapJobs(standardModel, vxModel, context);

            // Only the project's key is handed on; nodes keep no other reference to the project
            // entity.
            MapNodes(standardModel, vxModel, project.PRJ_PK);
        }

        private void MapJobs(MacpV4_2 standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            JOB job = CreateProjectJob(context);

            vxModel.Jobs.Add(job);
        }

        /// <summary>
        /// Processes inspections in source order; each record yields exactly one node and one
        /// inspection, so three inspection records produce three nodes even if two share a
        /// ManholeNumber.
        /// </summary>
        private void MapNodes(MacpV4_2 standardModel, ValvariaModelImport vxModel, Guid project)
        {
            foreach (MacpInspectionsV4_2 macpInspection in standardModel.Inspections)
            {
                // First throws if Jobs is empty; MapJobs has just added a job, and when the model
                // started empty that is the job returned. The lookup repeats per inspection but
                // yields the same job each time.
                JOB job = vxModel.Jobs.First();

                NODE node = CreateNode(macpInspection, project);

                // The inspection is built before participant and operator assignment because those
                // read its INS_Job_FK and set its INS_Operator_REF.
                NODINSP inspection = CreateInspection(macpInspection, node, job, standardModel, vxModel);

                AssignParticipant(macpInspection, inspection, vxModel);

                AssignOperator(macpInspection, inspection, vxModel);

                // Entries and parts need only node.OBJ_PK, which CreateNode has already set, so
                // they can be created before the node itself is added to the model.
                AssignNodeEntry(macpInspection, node, standardModel, vxModel);

                AssignNodPart(macpInspection, node, vxModel);

                // Node and inspection are added last; their child rows (parts, entries,
                // observations, documents) are already in the model by then.
                vxModel.Nodes.Add(node);

                vxModel.NodeInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Adds eight parts per inspection, one each for the type codes ACC, BEN, CHA, CHN, COV,
        /// SHA, TAP and TOP, even when the matching source fields are empty. Each part carries the
        /// inspection id as NOP_Key and the node's OBJ_PK as foreign key, so parts of different
        /// inspections on the same manhole number stay apart.
        /// </summary>
        private void AssignNodPart(MacpInspectionsV4_2 macpInspection, NODE node, ValvariaModelImport vxModel)
        {
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "ACC",
                NOP_Steps = macpInspection.StepNumber,
                NOP_StepsMaterial = ImportConverter.MapStepMaterialToValue(macpInspection.StepMaterial),
            });

            // Bench material, presence and lining each pass through their own ImportConverter
            // mapping.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "BEN",
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.BenchMaterial),
                NOP_BenchPresent = ImportConverter.MapBenchPresentToValue(macpInspection.BenchPresent),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.BenchLining),
            });

            // Size1 and Size2 take the wall diameter and the by-size dimension; interior and
            // exterior linings go to Lining and Lining2.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "CHA",
                NOP_Size1 = macpInspection.WallDiam,
                NOP_Size2 = macpInspection.WallBySize,
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.WallMaterial),
                NOP_DepthTo = macpInspection.WallDepth.ToDecimal(),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.WallLiningInterior),
                NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.WallLiningExterior)
            });

            // The boolean ChannelInstalled is stored as the text flag "Y" or "N"; false gives "N".
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "CHN",
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ChannelMaterial),
                NOP_ChannelInstalled = macpInspection.ChannelInstalled ? "Y" : "N",
                NOP_InsertType = ImportConverter.MapChannelTypeToValue(macpInspection.ChannelType),
                NOP_Exposures = ImportConverter.GetChannelExposure(macpInspection.ChannelExposure)
            });

            // The cover part also holds frame data: frame material goes to Material2, bearing
            // width to Entry, bearing depth to DepthTo, clear opening to HoleDia and frame depth
            // to InvertLevel, while the V_ condition flags are copied unchanged.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "COV",
                NOP_Shape = ImportConverter.MapCoverShapeToValue(macpInspection.CoverShape),
                NOP_Size1 = macpInspection.CoverSize,
                NOP_Size2 = macpInspection.CoverSizeWidth,
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.CoverMaterial),
                V_NOP_CoverTypeSolid = macpInspection.CoverTypeSolid,
                V_NOP_CoverTypeVented = macpInspection.CoverTypeVented,
                V_NOP_CoverTypeGasketed = macpInspection.CoverTypeGasketed,
                V_NOP_CoverTypeBolted = macpInspection.CoverTypeBolted,
                V_NOP_CoverTypeInnerCover = macpInspection.CoverTypeInnerCover,
                V_NOP_CoverTypeLocking = macpInspection.CoverTypeLocking,
                V_NOP_CoverConditionSound = macpInspection.CoverConditionSound,
                V_NOP_CoverConditionBroken = macpInspection.CoverConditionBroken,
                V_NOP_CoverConditionCorroded = macpInspection.CoverConditionCorroded,
                V_NOP_CoverConditionCracked = macpInspection.CoverConditionCracked,
                V_NOP_CoverConditionBoltsMissing = macpInspection.CoverConditionBoltsMissing,
                V_NOP_CoverConditionMissing = macpInspection.CoverConditionMissing,
                V_NOP_FrameConditionSound = macpInspection.FrameConditionSound,
                V_NOP_FrameConditionCracked = macpInspection.FrameConditionCracked,
                V_NOP_FrameConditionBroken = macpInspection.FrameConditionBroken,
                V_NOP_FrameConditionMissing = macpInspection.FrameConditionMissing,
                V_NOP_FrameConditionCorroded = macpInspection.FrameConditionCorroded,
                V_NOP_FrameConditionCoated = macpInspection.FrameConditionCoated,
                V_NOP_SealConditionSound = macpInspection.SealConditionSound,
                V_NOP_SealConditionCracked = macpInspection.SealConditionCracked,
                V_NOP_SealConditionLoose = macpInspection.SealConditionLoose,
                V_NOP_SealConditionOffset = macpInspection.SealConditionOffset,
                NOP_Number = macpInspection.HoleNumber,
                NOP_BearingDia = macpInspection.CoverBearingSurfaceDia.ToDecimal(),
                NOP_FrameFit = ImportConverter.MapFrameFitToValue(macpInspection.CoverFrameFit),
                NOP_InsertType = ImportConverter.MapCoverInsertTypeToValue(macpInspection.CoverInsertType),
                NOP_Material2 = ImportConverter.MapNodeMaterialToValue(macpInspection.FrameMaterial),
                NOP_Entry = macpInspection.FrameBearingSurfaceWidth.ToDecimal(),
                NOP_DepthTo = macpInspection.FrameBearingSurfaceDepth.ToDecimal(),
                NOP_HoleDia = macpInspection.FrameClearOpenDiam.ToDecimal(),
                NOP_Height = macpInspection.FrameOffsetDistance,
                NOP_HoleSize = ImportConverter.MapHoleDiameterToValue(macpInspection.HoleDiameter),
                NOP_Sealing = macpInspection.FrameSealInflow,
                NOP_InvertLevel = macpInspection.FrameDepth.ToDecimal()
            });

            // Insert condition flags and two chimney materials go here; ChimneyClearOpening is
            // copied into NOP_Exit without conversion.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "SHA",
                V_NOP_InsertConditionSound = macpInspection.InsertConditionSound,
                V_NOP_InsertConditionPoorlyFitting = macpInspection.InsertConditionPoorlyFitting,
                V_NOP_InsertConditionCracked = macpInspection.InsertConditionCracked,
                V_NOP_InsertConditionLeaking = macpInspection.InsertConditionLeaking,
                V_NOP_InsertConditionInsertFell = macpInspection.InsertConditionInsertFell,
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ChimneyMaterial1),
                NOP_Material2 = ImportConverter.MapNodeMaterialToValue(macpInspection.ChimneyMaterial2),
                NOP_InsertType = ImportConverter.MapChimneyIniToValue(macpInspection.ChimneyInI),
                NOP_Exit = macpInspection.ChimneyClearOpening,
                NOP_DepthTo = macpInspection.ChimneyDepth.ToDecimal(),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.ChimneyLiningInterior),
                NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.ChimneyLiningExterior)
            });

            // NOP_Key is set after the insert type here, but as on the other parts it holds the
            // inspection id.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Type = "TAP",
                NOP_InsertType = ImportConverter.MapConeTypeToValue(macpInspection.ConeType),
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ConeMaterial),
                NOP_DepthTo = macpInspection.ConeDepth.ToDecimal(),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.ConeLiningInterior),
                NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.ConeLiningExterior)
            });

            // Ring height is converted with ToDecimal, while the ring condition flags pass through
            // as they are.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "TOP",
                NOP_PartType = ImportConverter.MapAdjustmentRingTypeToValue(macpInspection.AdjustmentRingType),
                V_NOP_RingConditionSound = macpInspection.RingConditionSound,
                V_NOP_RingConditionCracked = macpInspection.RingConditionCracked,
                V_NOP_RingConditionBroken = macpInspection.RingConditionBroken,
                V_NOP_RingConditionCorroded = macpInspection.RingConditionCorroded,
                V_NOP_RingConditionLeaking = macpInspection.RingConditionLeaking,
                V_NOP_RingConditionPoorInstall = macpInspection.RingConditionPoorInstall,
                NOP_Height = macpInspection.AdjustmentRingHeight.ToDecimal()
            });
        }

        /// <summary>
        /// Copies the ten custom fields of a matching custom-field row into the inspection's spare
        /// fields. With no match the spare fields keep their defaults; with several matches each
        /// row overwrites the previous one, so two rows for inspection 7 leave only the second
        /// row's values.
        /// </summary>
        private void AssignCustomFields(NODINSP inspection, MacpV4_2 standardModel, int inspectionId)
        {
            foreach (MacpCustomField customField in standardModel.CustomFields.Where(f => f.InspectionId == inspectionId))
            {
                inspection.INS_Spare1 = customField.CustomFieldOne;
                inspection.INS_Spare2 = customField.CustomFieldTwo;
                inspection.INS_Spare3 = customField.CustomFieldThree;
                inspection.INS_Spare4 = customField.CustomFieldFour;
                inspection.INS_Spare5 = customField.CustomFieldFive;
                inspection.INS_Spare6 = customField.CustomFieldSix;
                inspection.INS_Spare7 = customField.CustomFieldSeven;
                inspection.INS_Spare8 = customField.CustomFieldEight;
                inspection.INS_Spare9 = customField.CustomFieldNine;
                inspection.INS_Spare10 = customField.CustomFieldTen;
            }
        }

        /// <summary>
        /// Creates one NODENTRY per connection row whose InspectionId equals the inspection's; zero
        /// matches add nothing. Entries are linked to the node, not to the inspection.
        /// </summary>
        private void AssignNodeEntry(MacpInspectionsV4_2 macpInspection, NODE node, MacpV4_2 standardModel,
                                     ValvariaModelImport vxModel)
        {
            foreach (MacpConnectionsV4_2 connection in
                     standardModel.Connections.Where(x => x.InspectionId == macpInspection.InspectionId))
            {
                var entry = new NODENTRY();
                entry.NOE_PK = Guid.NewGuid();
                entry.NOE_Node_FK = node.OBJ_PK;
                // PipeNumber is converted with ToInteger to give the sort order; ClockPosition,
                // Height, Width and StructureId are copied as they are.
                entry.NOE_SortOrder = connection.PipeNumber.ToInteger();
                entry.NOE_ClockPosition = connection.ClockPosition;
                entry.NOE_Drop = connection.RimToInvert.ToDecimal();
                entry.NOE_Type = ImportConverter.MapEntryDirectionToValue(connection.Direction);
                entry.NOE_Material = ImportConverter.MapNodeMaterialToValue(connection.Material);
                entry.NOE_Shape = ImportConverter.MapShapeToValue(connection.Shape);
                entry.NOE_Size1 = connection.Height;
                entry.NOE_Size2 = connection.Width;
                entry.NOE_SealCondition = ImportConverter.MapSealConditionToValue(connection.SealCondition);
                entry.NOE_SpecialCondition = ImportConverter.MapSpecialConditionToValue(connection.SpecialCondition);
                entry.NOE_StructureID = connection.StructureId;

                vxModel.NodeEntries.Add(entry);
            }
        }

        /// <summary>
        /// Builds the inspection and, before returning it, adds its custom fields, observations and
        /// media. INS_PK and INS_Key must be set before AssignObservations, which filters
        /// conditions by INS_Key and uses INS_PK as the foreign key of observations and documents.
        /// </summary>
        private NODINSP CreateInspection(MacpInspectionsV4_2 macpInspection, NODE node, JOB job, MacpV4_2 standardModel, ValvariaModelImport vxModel)
        {
            var inspection = new NODINSP();

            inspection.INS_PK = Guid.NewGuid();
            inspection.INS_Job_FK = job.JOB_PK;
            inspection.INS_Node_FK = node.OBJ_PK;
            // The source InspectionId is kept as text; later lookups convert it back with
            // ToInteger, so id 42 is stored as "42" and matched again as 42.
            inspection.INS_Key = macpInspection.InspectionId.ToString();
            inspection.INS_Type = "TVI";
            inspection.INS_Purpose = macpInspection.Purpose;
            inspection.INS_Weather = macpInspection.Weather;
            inspection.INS_CleanedMethod = ImportConverter.MapPreCleandedString(macpInspection.PreCleaning);
            inspection.INS_CleanedDate = macpInspection.DateCleaned;
            inspection.INS_VideoRef = macpInspection.MediaLabel;
            inspection.INS_IsImperial = macpInspection.IsImperial;
            inspection.INS_Memo = macpInspection.AdditionalInfo;
            inspection.INS_RunOff = macpInspection.PotentialFomRunoff;

            // Template and catalog references come from the model's defaults rather than from the
            // MACP record.
            inspection.INS_Template_REF = vxModel.DefaultNodTemplateId;
            inspection.INS_Catalog_REF = vxModel.DefaultNodCatalogId;
            inspection.INS_StartDate = macpInspection.Date;
            inspection.INS_StartTime = macpInspection.Time;
            inspection.INS_ProcessingState = macpInspection.InspectionStatus;
            // Like ChannelInstalled, the EvidenceSurcharge boolean becomes "Y" or "N".
            inspection.INS_EvidenceSurcharge = macpInspection.EvidenceSurcharge ? "Y" : "N";
            inspection.INS_SheetNumber = macpInspection.SheetNumber;
            AssignCustomFields(inspection, standardModel, macpInspection.InspectionId);
            AssignObservations(inspection, standardModel, vxModel);

            return inspection;
        }

        /// <summary>
        /// Adds one observation per condition row for this inspection, each followed by its images,
        /// then adds the inspection-level documents once, after all conditions.
        /// </summary>
        private void AssignObservations(NODINSP insp, MacpV4_2 standardModel,
                                        ValvariaModelImport vxModel)
        {
            // The predicate converts INS_Key back to an integer for every condition row it
            // compares.
            foreach (MacpConditionsV4_2 obs in standardModel.Conditions.Where(x =>
                                                                             x.InspectionId == insp.INS_Key.ToInteger()))
            {
                NODOBS nodObs = CreateNodeObs(insp, obs);
                vxModel.NodeObservations.Add(nodObs);

                AssignObservationMedia(obs, nodObs, standardModel, vxModel);
            }

            CreateInspectionMedia(insp, standardModel, vxModel);
        }

        /// <summary>
        /// Attaches condition images to the observation in source order, skipping rows whose
        /// ImageReference is null or empty. counter counts only images actually added, so a skipped
        /// row does not use up a photo type.
        /// </summary>
        private void AssignObservationMedia(MacpConditionsV4_2 obs, NODOBS secObs, MacpV4_2 standardModel,
                                            ValvariaModelImport vxModel)
        {
            int counter = 0;
            foreach (MacpConditionMedia imageMedia in standardModel.ConditionsMedia.Where(f =>
                                                                                             f.ConditionId ==
                                                                                             obs.ConditionId && !string.
                                                                                                                 IsNullOrEmpty
                                                                                                 (f.ImageReference)))
            {
                // The photo type depends on the image's position among the kept images, starting
                // at PI1 for the first.
                NODOBSMM media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), secObs.OBS_PK,
                                                         ChooseCorrectPhotoType(counter), imageMedia.ImageReference);

                // ImageReference serves both as the name passed to CreateNODOBSMM and as
                // OMM_FileName; the path comes from ImagePath.
                media.OMM_FilePath = imageMedia.ImagePath;
                media.OMM_FileName = imageMedia.ImageReference;

                vxModel.NodeObservationMedias.Add(media);
                counter++;
            }
        }

        /// <summary>
        /// Maps a zero-based image position to a photo type: 0 gives PI1 through 3 giving PI4, and
        /// every later position shares PI5, so a sixth image (counter 5) also gets PI5.
        /// </summary>
        private string ChooseCorrectPhotoType(int counter)
        {
            switch (counter)
            {
                case 0: return "PI1";
                case 1: return "PI2";
                case 2: return "PI3";
                case 3: return "PI4";
                default: return "PI5";
            }
        }

        /// <summary>
        /// Turns the inspection's media rows into documents linked to the inspection by INS_PK and
        /// the NODINSP table reference. A row with both a video name and an image name produces two
        /// documents, one of each kind; names that are null, empty or whitespace are skipped.
        /// </summary>
        private void CreateInspectionMedia(NODINSP insp, MacpV4_2 standardModel, ValvariaModelImport vxModel)
        {
            // The key is converted once here and reused by both filters.
            int? inspId = insp.INS_Key.ToInteger();
            // Both queries are deferred and run when enumerated in the loops below, so all videos
            // are added before any images.
            IEnumerable<MacpInspectionMedia> video = standardModel.InspectionsMedias.Where(x =>
                                                                                               x.InspectionId == inspId &&
                                                                                               !string.IsNullOrWhiteSpace
                                                                                                   (x.VideoName));
            IEnumerable<MacpInspectionMedia> images = standardModel.InspectionsMedias.Where(x =>
                                                                                               x.InspectionId == inspId &&
                                                                                               !string.IsNullOrWhiteSpace
                                                                                                   (x.ImageName));

            foreach (MacpInspectionMedia m in video)
            {
                // Video rows become DOC_CLI documents named by VideoName, with VideoLocation as
                // the path.
                DOCU dc = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", m.VideoName);
                dc.DOC_Record_REF = insp.INS_PK;
                dc.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                dc.DOC_FilePath = m.VideoLocation;
                vxModel.Documents.Add(dc);
            }

            foreach (MacpInspectionMedia m in images)
            {
                // Image rows become DOC_PIC documents named by ImageName, with ImageLocation as
                // the path.
                DOCU dp = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_PIC", m.ImageName);
                dp.DOC_Record_REF = insp.INS_PK;
                dp.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                dp.DOC_FilePath = m.ImageLocation;
                vxModel.Documents.Add(dp);
            }
        }

        /// <summary>
        /// Builds one observation from a condition row; the Continuous text feeds the two derived
        /// codes from GetCode1 and GetCode2, while the other fields are copied or converted
        /// directly.
        /// </summary>
        private NODOBS CreateNodeObs(NODINSP insp, MacpConditionsV4_2 ob)
        {
            // Distance, clock positions and dimension values are copied unchanged; VcrTime goes
            // through ToInteger and Counter through ToString.
            return new NODOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = insp.INS_PK,
                OBS_Depth = ob.Distance,
                OBS_OpCode = ob.MacpCode,
                OBS_VideoCtr = ob.VcrTime.ToInteger(),
                OBS_TimeCtr = ob.Counter.ToString(),
                OBS_ClockPos1 = ob.ClockAtFrom,
                OBS_ClockPos2 = ob.ClockTo,
                OBS_Q1_Value = ob.Value1StDimension,
                OBS_Q2_Value = ob.Value2NdDimension,
                OBS_Q3_Value = ob.ValuePercent,
                OBS_CD_Code1 = GetCode1(ob),
                OBS_CD_Code2 = GetCode2(ob),
                OBS_AtJoint = ob.Joint,
                OBS_Memo = ob.Remarks,
                OBS_PartType = ob.MhComponentId
            };
        }

        /// <summary>
        /// Derives a code from the one-character prefix of Continuous: "S" gives "1", "F" gives
        /// "9", and anything else, including a blank or missing value, gives "0". For "S01" the
        /// prefix "S" yields "1".
        /// </summary>
        private string GetCode2(MacpConditionsV4_2 ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
            {
                return "0";
            }
            // The prefix can still be blank after SafeSubstringAndTrim, so it is checked again
            // before the switch.
            string code = ob.Continuous.SafeSubstringAndTrim(0, 1);

            if (string.IsNullOrWhiteSpace(code))
            {
                return "0";
            }

            switch (code)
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
        /// Returns the result of SafeSubstringAndTrim(0, 3) on Continuous, or null when Continuous
        /// is null, empty or whitespace, so blank values are stored as null.
        /// </summary>
        private string GetCode1(MacpConditionsV4_2 ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
            {
                return null;
            }

            return ob.Continuous.SafeSubstringAndTrim(0, 3);
        }

        /// <summary>
        /// Registers the inspection's Customer once per model as a CLI participant and links it to
        /// the inspection's job through a JOBPX row. A blank Customer adds nothing.
        /// </summary>
        private void AssignParticipant(MacpInspectionsV4_2 macpInspection, NODINSP insp, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(macpInspection.Customer))
            {
                return;
            }

            // Lookup uses EqualsCaseLess on P_Key together with type CLI; a found participant ends
            // the method, so the participant and its JOBPX link are created only for the first
            // inspection naming that customer.
            PARTICIPANT participant =
                vxModel.Participants.FirstOrDefault(x =>
                                                        x.P_Key.EqualsCaseLess(macpInspection.Customer) &&
                                                        x.P_Type == "CLI");

            if (participant != null)
            {
                return;
            }

            // The customer text serves as both key and first name.
            participant = new PARTICIPANT();
            participant.P_PK = Guid.NewGuid();
            participant.P_Type = "CLI";
            participant.P_Key = macpInspection.Customer;
            participant.P_Name1 = macpInspection.Customer;

            vxModel.Participants.Add(participant);


            // The link row takes the job of the current inspection, which in this handler is the
            // single job added by MapJobs.
            var px = new JOBPX();
            px.JPX_PK = Guid.NewGuid();
            px.JPX_Participant_REF = participant.P_PK;
            // .Value requires INS_Job_FK to be set, which CreateInspection does before MapNodes
            // calls this method.
            px.JPX_Job_FK = insp.INS_Job_FK.Value;
            px.JPX_Type = "CLI";

            vxModel.Jobpxs.Add(px);
        }

        /// <summary>
        /// Sets the inspection's operator reference to an OPE operator for SurveyedBy, reusing one
        /// already in the model whose key matches by EqualsCaseLess; a blank SurveyedBy leaves the
        /// reference unset.
        /// </summary>
        private void AssignOperator(MacpInspectionsV4_2 macpInspection, NODINSP insp, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(macpInspection.SurveyedBy))
            {
                return;
            }

            OPERATOR operatorX = vxModel.Operators.FirstOrDefault(x =>
                                                                      x.OP_Key.EqualsCaseLess(macpInspection.SurveyedBy) &&
                                                                      x.OP_Type == "OPE");

            // A found operator is still assigned to the inspection; its certificate number stays
            // as first recorded, even if this inspection carries another.
            if (operatorX != null)
            {
                insp.INS_Operator_REF = operatorX.OP_PK;
                return;
            }

            operatorX = new OPERATOR();
            operatorX.OP_PK = Guid.NewGuid();
            operatorX.OP_Key = macpInspection.SurveyedBy;
            operatorX.OP_Type = "OPE";
            operatorX.OP_Name1 = macpInspection.SurveyedBy;
            // Only a newly created operator takes the certificate number from the current
            // inspection.
            operatorX.OP_CertificateNo = macpInspection.CertificateNumber;

            insp.INS_Operator_REF = operatorX.OP_PK;

            vxModel.Operators.Add(operatorX);
        }

        /// <summary>
        /// Creates a NOD node for one inspection record, keyed by ManholeNumber and tied to the
        /// project by its key; nodes are not deduplicated by key.
        /// </summary>
        private NODE CreateNode(MacpInspectionsV4_2 manholeInspection, Guid project)
        {
            // RimToInvert fills both OBJ_DepthToInvert and OBJ_RimToInvert; YearBuilt and
            // YearRenewed are converted with the year-only format "yyyy".
            var node = new NODE
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = project,
                OBJ_Type = "NOD",
                OBJ_Key = manholeInspection.ManholeNumber,
                OBJ_Usage = ImportConverter.MapUsageToValue(manholeInspection.MhUse),
                OBJ_Access = ImportConverter.MapAccessTypeToValue(manholeInspection.AccessType),
                OBJ_Ownership = manholeInspection.Owner,
                OBJ_Drainage = manholeInspection.DrainageArea,
                OBJ_City = manholeInspection.City,
                OBJ_CityKey = manholeInspection.PoNumber,
                OBJ_Street = manholeInspection.Street,
                OBJ_Situation = ImportConverter.MapSituationToValue(manholeInspection.LocationCode),
                OBJ_Locality = manholeInspection.LocationDetails,
                OBJ_ConstructionDate = manholeInspection.YearBuilt.ToDateTimeSafeSql("yyyy"),
                OBJ_RenewDate = manholeInspection.YearRenewed.ToDateTimeSafeSql("yyyy"),
                OBJ_DepthToInvert = manholeInspection.RimToInvert,
                OBJ_GradeToInvert = manholeInspection.GradeToInvert,
                OBJ_RimToGrade = manholeInspection.RimToGrade,
                OBJ_RimToInvert = manholeInspection.RimToInvert,
                OBJ_Geo_ProcessDescription = manholeInspection.CoordinateSystem,
                OBJ_Geo_PositionAccuracy = ImportConverter.MapGpsAccuracyToValue(manholeInspection.GpsAccuracy),
                OBJ_Importance = manholeInspection.Category,
                V_OBJ_SurfaceTypeAsphalt = manholeInspection.SurfaceTypeAsphalt,
                V_OBJ_SurfaceTypeCPavement = manholeInspection.SurfaceTypeConcretePavement,
                V_OBJ_SurfaceTypeCCollar = manholeInspection.SurfaceTypeConcreteCollar,
                V_OBJ_SurfaceTypeGrassDirt = manholeInspection.SurfaceTypeGrassDirt,
                V_OBJ_SurfaceTypeGravel = manholeInspection.SurfaceTypeGravel,
                V_OBJ_SurfaceTypeOther = manholeInspection.SurfaceTypeOther
            };

            // Northing becomes Y and Easting X; a missing coordinate or elevation becomes 0
            // through GetValueOrDefault before the cast to double, so a record without coordinates
            // gets a cover point at 0, 0, 0.
            node.UpdateCoverPoint(new Point3D
            {
                Y = (double) manholeInspection.Northing.GetValueOrDefault(),
                X = (double) manholeInspection.Easting.GetValueOrDefault(),
                Z = (double) manholeInspection.Elevation.GetValueOrDefault()
            });

            return node;
        }
    }
}
