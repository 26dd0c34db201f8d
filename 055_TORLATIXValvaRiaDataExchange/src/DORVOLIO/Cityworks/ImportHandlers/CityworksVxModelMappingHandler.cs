/*
 * Fills the ValvaRia import model from the Cityworks standard model and import config held in the
 * exchange context. First it adds one project and one job per work order. Then it adds a section
 * with a placeholder inspection for each work order entity and applies bulk GIS attribute mapping
 * to all sections. Last, it merges the TV inspection data onto those sections and creates
 * manholes, operators and participants the first time each is seen. The steps run in that order
 * because inspections look up jobs by work order id and look up sections by pipe number. The
 * context objects are kept in instance fields that are set at the start of each request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Helpers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Helpers;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers
{
    /// <summary>
    /// Maps Cityworks work orders, their pipe assets and TV inspections into the ValvaRia import
    /// model. This creates jobs, sections, inspections, manholes, operators and customers, and
    /// applies GIS attribute mapping to the sections.
    /// </summary>
    public class CityworksVxModelMappingHandler : DORVOLIOVxModelMappingHandler
    {
        /// <summary>
        /// Used as the scope key for every Translation.Txt lookup in this handler.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers.CityworksVxModelMappingHandler";

        /// <summary>
        /// These four fields are reassigned on every call to HandleRequestInternal and are then
        /// read by all the mapping methods below.
        /// </summary>
        private CityworksStandardModel _standardModel;
        private ValvariaModelImport _model;
        private CityworksImportConfig _config;
        protected IGISService _gisService;

        protected override string StatusText
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "CityworksVxModelMappingHandler_StatusText", "Mapping values");
            }
        }

        /// <summary>
        /// Holds the GIS attribute mappings used by the bulk section mapping; PerformMapping
        /// replaces it on each run.
        /// </summary>
        private List<MappingItem> _mapping = new List<MappingItem>();

        public CityworksVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Checks that config, standard model and import model are present, then runs the mapping.
        /// GisApiException is rethrown as is, while any other exception is wrapped with a
        /// translated message.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            this._standardModel = context.GetStandardModel<CityworksStandardModel>();
            this._model = context.GetValvariaModel<ValvariaModelImport>();
            this._config = context.GetConfig<CityworksImportConfig>();
            // The null-conditional read lets this assignment run before the config null check
            // below without throwing.
            this._gisService = this._config?.GISService;

            if (this._config == null)
            {
                throw new ArgumentNullException("_config", "CityworksImportConfig is not initialized");
            }

            if (this._standardModel == null)
            {
                throw new ArgumentNullException("_standardModel", "CityworksStandardModel is not initialized");
            }

            if (this._model == null)
            {
                throw new ArgumentNullException("_model", "ValvariaModelImport is not initialized");
            }

            try
            {
                this.PerformMapping(context);
            }
            catch (GisApiException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception(Translation.Txt(CLASS_NAME, "CityworksVxMapping", "Error occurred while importing data from Cityworks."), ex);
            }
        }

        private void PerformMapping(DataExchangeContext context)
        {
            // Mappings supplied in the config take precedence; otherwise the CITYWORKS mapping
            // file is read.
            if (this._config.Mappings != null)
            {
                this._mapping = this._config.Mappings;
            }
            else
            {
                this._mapping = GisMappingHelper.ReadMappingFile(DORVOLIOMappingFileProvider.GetMappingFilePath("CITYWORKS"));
            }

            if (this._model.Projects == null)
            {
                this._model.Projects = new List<PROJECT>();
            }

            // Sections and nodes created later are linked to the first project in the list through
            // Projects[0].
            var project = CreateProject(context, "ValvaRia Import from CityWorks");
            this._model.Projects.Add(project);

            // This returns after the project was already added, so a run without work orders still
            // yields a project but no jobs or sections.
            if (this._standardModel.WorkOrders == null)
            {
                context.LogWarning("No work orders found in the standard model.");
                return;
            }

            foreach (var wo in this._standardModel.WorkOrders)
            {
                this.MapWorkOrder(wo);
            }

            // Runs only after every job exists, because CreateInspection finds the job for each
            // new section by its work order id.
            foreach (var kvp in this._standardModel.WorkOrdersEntities)
            {
                var wo = kvp.Key;
                var entities = kvp.Value;
                foreach (var entity in entities)
                {
                    this.MapAsset(entity, wo.WorkOrderId);
                }
            }

            // A GIS failure is logged as a warning, with its details serialized as JSON, and the
            // import then continues with unmapped section attributes.
            if (this._model.Sections.Count > 0)
            {
                context.LogInfo(Translation.Txt(CLASS_NAME, "ApplyingBulkGisMapping", "Applying GIS mapping to {0} sections...", this._model.Sections.Count));
                try
                {
                    GisMappingHelper.ApplyBulkGisMappingToSections(this._gisService, this._mapping, this._model.Sections, this._context, this._model);
                }
                catch (GisApiException ex)
                {
                    var errorMsg = "GIS mapping for sections failed: " + ex.Message + Environment.NewLine + JsonConvert.SerializeObject(ex.Details, Formatting.Indented);
                    context.LogWarning(errorMsg);
                    context.ProcessLogger?.WriteErrorLine(ex.ToString() + " " + JsonConvert.SerializeObject(ex.Details));
                }
            }

            // Runs after the GIS mapping, so where both steps set the same section property, the
            // inspection value is the one that remains.
            foreach (var kvp in this._standardModel.WorkorderInspections)
            {
                var wo = kvp.Key;
                var inspections = kvp.Value;
                foreach (var inspection in inspections)
                {
                    this.MapInspection(inspection, wo);
                }
            }
        }

        /// <summary>
        /// Creates one TVI job per work order and uses the work order id as key, number and foreign
        /// reference. DateTime.MinValue marks a missing date and is stored as null. Catalog and
        /// template defaults come from the import model.
        /// </summary>
        private void MapWorkOrder(WorkOrderBase workOrder)
        {
            var newJob = new JOB
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Type = "TVI",
                JOB_Key = workOrder.WorkOrderId,
                JOB_Number = workOrder.WorkOrderId,
                JOB_Foreign_REF = workOrder.WorkOrderId,
                JOB_Date = workOrder.ProjStartDate == DateTime.MinValue ? (DateTime?)null : workOrder.ProjStartDate,
                JOB_ExecutionDate = workOrder.ActualStartDate == DateTime.MinValue ? (DateTime?)null : workOrder.ActualStartDate,
                JOB_EndDate = workOrder.ActualFinishDate == DateTime.MinValue ? (DateTime?)null : workOrder.ActualFinishDate,
                JOB_DefSectionCat_REF = this._model.DefaultSecCatalogId,
                JOB_DefSectionTpl_REF = this._model.DefaultSecTemplateId,
                JOB_DefLateralCat_REF = this._model.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = this._model.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = this._model.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = this._model.DefaultNodTemplateId
            };
            this._model.Jobs.Add(newJob);
        }

        private void MapAsset(WorkOrderEntity asset, string workOrderId)
        {
            var projectPk = this._model.Projects[0].PRJ_PK;
            var section = new SECTION
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = projectPk,
                OBJ_Type = "SEC",
                OBJ_Locality = asset.Location,
                OBJ_Key = asset.EntityUid,
                OBJ_Number = asset.EntitySid?.ToString() ?? "",
                OBJ_AssetNumber = asset.FeatureId?.ToString() ?? asset.EntitySid?.ToString()
            };

            // This placeholder inspection has no foreign reference yet, so MapInspection can claim
            // it for the first TV inspection on the section.
            var insp = this.CreateInspection(workOrderId, section);
            section.SECINSP.Add(insp);
            _model.SectionInspections.Add(insp);
            this._model.Sections.Add(section);
        }

        private SECINSP CreateInspection(string workOrderId, SECTION section)
        {
            // Matches on the foreign reference that MapWorkOrder set to the work order id; if no
            // job matches, INS_Job_FK stays null.
            var job = this._model.Jobs.FirstOrDefault(j => j.JOB_Foreign_REF == workOrderId);
            return new SECINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Type = "TVI",
                INS_Section_FK = section.OBJ_PK,
                INS_Template_REF = this._model.DefaultSecTemplateId,
                INS_Catalog_REF = this._model.DefaultSecCatalogId,
                INS_Job_FK = job?.JOB_PK
            };
        }

        private void MapInspection(TvInspection cwInspection, WorkOrderBase workOrder)
        {
            // Takes the first section whose number equals the pipe id; if several entities share a
            // number, only the first one receives inspection data.
            var section = this._model.Sections.FirstOrDefault(sec => sec.OBJ_Number == cwInspection.PipeId);
            if (section == null)
            {
                // valvaria validation will find inspections without a valid reference to a section
                // so we don't need to log a warning here
                return;
            }

            // JOB_Number holds the same work order id as JOB_Foreign_REF, so this finds the same
            // job as CreateInspection.
            var job = this._model.Jobs.FirstOrDefault(j => j.JOB_Number == workOrder.WorkOrderId);
            // Reuses an unclaimed placeholder or an inspection already tagged with this TvId.
            // Example: a section has one placeholder; TV inspection T1 claims it and sets its
            // reference to T1; a later T2 finds no match and gets a new inspection.
            var inspection = section.SECINSP.FirstOrDefault(x => x.INS_Foreign_REF == null || x.INS_Foreign_REF == cwInspection.TvId);
            if (inspection == null)
            {
                inspection = this.CreateInspection(workOrder.WorkOrderId, section);
                section.SECINSP.Add(inspection);
                _model.SectionInspections.Add(inspection);
            }

            if (job != null)
            {
                inspection.INS_Job_FK = job.JOB_PK;
            }
            inspection.INS_Foreign_REF = cwInspection.TvId;
            inspection.INS_StartDate = cwInspection.TvDate;

            // A true ReverseSetup gives 2; false or null gives 1.
            inspection.INS_InspectionDir = (cwInspection.ReverseSetup ?? false) ? 2 : 1;
            inspection.INS_InspectedLength = cwInspection.TotalLength;
            inspection.INS_VideoRef = cwInspection.MasterTapeNum;
            inspection.INS_Purpose = cwInspection.TvReason;
            inspection.INS_Weather = ImportConverter.MapWeatherToValue(cwInspection.PrecipType);
            inspection.INS_Cleaned = ImportConverter.MapPreCleanded(cwInspection.PreCleaning);
            inspection.INS_CleanedDate = cwInspection.DateCleaned;
            inspection.INS_Drainage = ImportConverter.MapFlowControlToValue(cwInspection.FlowControl);
            inspection.INS_Memo = cwInspection.ObservationSum;

            section.OBJ_Street = cwInspection.Street;
            section.OBJ_City = cwInspection.City;
            section.OBJ_CityKey = cwInspection.PoNumber;
            section.OBJ_Shape = cwInspection.Shape;
            section.OBJ_Size1 = cwInspection.Diameter;
            section.OBJ_Size2 = cwInspection.Width;
            // Only the year is known, so it becomes 1 January of that year; a YearLaid of 1985
            // gives 1985-01-01.
            section.OBJ_ConstructionDate = cwInspection.YearLaid != null ? new DateTime((int)cwInspection.YearLaid.Value, 1, 1) : (DateTime?)null;
            section.OBJ_RenewDate = cwInspection.YearRenewed != null ? new DateTime((int)cwInspection.YearRenewed.Value, 1, 1) : (DateTime?)null;
            section.OBJ_Material = cwInspection.Material;
            // The length only ever grows: after inspections with 120 and then 95, the section
            // keeps 120.
            if (cwInspection.PipeLength > section.OBJ_Length)
            {
                section.OBJ_Length = cwInspection.PipeLength;
            }
            section.OBJ_Situation = cwInspection.Spot;
            section.OBJ_Ownership = cwInspection.Owner;
            section.OBJ_DrainageArea = cwInspection.DrainageArea;
            section.OBJ_LiningType = cwInspection.LiningMethod;
            section.OBJ_Usage = ImportConverter.MapUsageToValue(cwInspection.SewerUse);

            // Operators are deduplicated on both name and certificate number, so the same name
            // with a different certificate adds a second operator.
            if (!string.IsNullOrEmpty(cwInspection.InspectedBy))
            {
                if (!_model.Operators.Any(op => op.OP_Name1 == cwInspection.InspectedBy && op.OP_CertificateNo == cwInspection.CertificateNumber))
                    _model.Operators.Add(new OPERATOR { OP_PK = Guid.NewGuid(), OP_Name1 = cwInspection.InspectedBy, OP_CertificateNo = cwInspection.CertificateNumber });
            }

            if (!string.IsNullOrEmpty(cwInspection.Customer))
            {
                // Participants are deduplicated on the customer key alone.
                if (!_model.Participants.Any(pa => pa.P_Key == cwInspection.Customer))
                    _model.Participants.Add(new PARTICIPANT { P_PK = Guid.NewGuid(), P_Key = cwInspection.Customer });
            }

            if (!String.IsNullOrEmpty(cwInspection.UpMh))
            {
                // Manholes are shared across sections by key. A node is created only on first
                // sight, but each later inspection overwrites its attributes, so the last
                // inspection's values win.
                NODE upNode = _model.Nodes.FirstOrDefault(nod => nod.OBJ_Key == cwInspection.UpMh);
                if (upNode == null)
                {
                    upNode = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = _model.Projects[0].PRJ_PK, OBJ_Type = "NOD", OBJ_Key = cwInspection.UpMh };
                    ValvaRiaModelHelper.AddNodeToModel(_model, upNode);
                }
                upNode.OBJ_Access = cwInspection.UpType;
                upNode.OBJ_Locality = cwInspection.UpLocation;
                upNode.OBJ_DepthToInvert = cwInspection.RimToInvertU;
                upNode.OBJ_RimToGrade = cwInspection.RimToGradeU;
                upNode.OBJ_GradeToInvert = cwInspection.UpDepth;

                // Links the section to its upstream manhole by the node's primary key.
                section.OBJ_FromNode_REF = upNode.OBJ_PK;
            }

            if (!String.IsNullOrEmpty(cwInspection.DownMh))
            {
                // Works like the upstream block, using the downstream fields and setting the
                // section's to-node reference.
                NODE downNode = _model.Nodes.FirstOrDefault(nod => nod.OBJ_Key == cwInspection.DownMh);
                if (downNode == null)
                {
                    downNode = new NODE { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = _model.Projects[0].PRJ_PK, OBJ_Type = "NOD", OBJ_Key = cwInspection.DownMh };
                    ValvaRiaModelHelper.AddNodeToModel(_model, downNode);
                }
                downNode.OBJ_Access = cwInspection.DownType;
                downNode.OBJ_Locality = cwInspection.DownLocation;
                downNode.OBJ_DepthToInvert = cwInspection.RimToInvertD;
                downNode.OBJ_RimToGrade = cwInspection.RimToGradeD;
                downNode.OBJ_GradeToInvert = cwInspection.DwnDepth;

                section.OBJ_ToNode_REF = downNode.OBJ_PK;
            }
        }
    }
}
