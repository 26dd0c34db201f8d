/*
 * Builds Tyler work order updates from the ValvaRia export model, as one step in a chain of data
 * exchange handlers. HandleRequestInternal reads the config, model and Tyler service from the
 * context, then hands them to the mapping methods through fields, so these must be set before any
 * mapping runs. For each TVI job with a foreign reference, MapJob gathers the node and pipe
 * inspections that are ready for export and asks the Tyler service whether each asset belongs to
 * the job's work order. The job's grades, lengths and comments are then folded into one
 * WorkOrderUpdate, which is added to the standard model. The standard model is written back to the
 * context for the next handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers
{
    public class TylerCreatingModelHandler : DataExchangeHandler
    {
        /// <summary>
        /// Used as the translation scope for every log message this handler writes.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers.TylerCreatingModelHandler";
        /// <summary>
        /// Set on each request by HandleRequestInternal; the private methods read these fields
        /// instead of taking parameters, so they are only valid after that call.
        /// </summary>
        private TylerExportConfig _config;
        private TylerService _service;
        private ValvariaModelExport _model;

        public TylerCreatingModelHandler(DataExchangeHandler successor) : base(successor)
        { 
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "TYLER");

            _context = context;
            _config = context.GetConfig<TylerExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
            _service = _config.TylerService;
            // The service is connected before any mapping, because IsAssetLinkedToWorkOrder
            // queries it once for every inspection it checks.
            _service.Connect();

            // A standard model left by an earlier handler is extended instead of replaced, so its
            // existing work order updates are kept.
            var standardModel = context.GetStandardModel<TylerStandardModel>() ?? new TylerStandardModel();
            CreateWorkOrdersMapping(standardModel);
            context.SetStandardModel(standardModel);
        }

        private void CreateWorkOrdersMapping(TylerStandardModel standardModel)
        {
            // Only jobs with a Tyler reference are mapped, so every job reaching MapJob has a
            // non-null JOB_Foreign_REF.
            var tviJobs = _model.Jobs.Where(x => x.JOB_Type == "TVI" && x.JOB_Foreign_REF != null).ToList();
            // The try wraps the whole loop, so one TylerServiceException stops all later jobs.
            // Updates already added for earlier jobs stay in the standard model.
            try
            {
                foreach (var job in tviJobs)
                {
                    MapJob(standardModel, job);
                }
            }
            catch (TylerServiceException ex)
            {
                TylerExportHandler.HandleTylerServiceException(_context.Logger, ex);
            }
        }

        private void MapJob(TylerStandardModel standardModel, JOB job)
        {
            var inspectionsForExport = GetInspectionsForExport(job);
            var nodeInspectionsForExport = GetNodeInspectionsForExport(job);
            // A job with nothing ready to export adds no update at all. A job whose inspections
            // all fail the asset check still adds an update, with no comments.
            if (inspectionsForExport.Count == 0 && nodeInspectionsForExport.Count == 0)
            {
                return;
            }

            // One update is shared by all of the job's inspections: grades hold the highest value
            // seen, length is a running sum, and status starts as OnHold. For example,
            // JOB_Foreign_REF "1234" gives WorkOrderId 1234.
            WorkOrderUpdate woupd = new WorkOrderUpdate { WorkOrderId = job.JOB_Foreign_REF?.ToInteger() ?? 0, HighestOPE=0,HighestSTR=0,LengthSurveyed = 0, workOrderStatus=TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model.TylerEnums.WorkOrderStatus.OnHold };

            foreach (var inspection in nodeInspectionsForExport)
            {
                if (!IsAssetLinkedToWorkOrder(woupd.WorkOrderId, inspection.NODE.OBJ_Key))
                {
                    // A mismatch skips only this node inspection. The rest of this job's node
                    // inspections are still processed, and the update is added below.
                    continue;
                }

                List<String> opcodeList = new List<String>();

                // Only the first status record is read. A missing record or a null score leaves
                // the QOR text empty.
                var nodestat = inspection.NODSTAT.FirstOrDefault();
                String qor = "";
                if(nodestat != null)
                {
                    qor = nodestat.STA_FinalQuickScore != null ? nodestat.STA_FinalQuickScore : "";
                }

                foreach (var observation in inspection.Observations)
                {


                    // The highest grades are taken over every observation of every inspection in
                    // the job. For example, structural grades 3 and 5 in one inspection and 4 in
                    // another leave HighestSTR at 5.
                    if (observation.OBS_GradeS != null &&  observation.OBS_GradeS > woupd.HighestSTR)
                    {
                        woupd.HighestSTR = (int)observation.OBS_GradeS.Value;
                    }
                    if (observation.OBS_GradeO != null && observation.OBS_GradeO > woupd.HighestOPE)
                    {
                        woupd.HighestOPE = (int)observation.OBS_GradeO.Value;
                    }

                    // Observations with neither grade still go through the checks above, which do
                    // nothing for them, but their op codes are left out of the comment.
                    if (observation.OBS_GradeO == null && observation.OBS_GradeS == null)
                    {
                        continue;
                    }

                    opcodeList.Add(observation.OBS_OpCode);
                }

                // For example, QOR "4321" with codes "DEF" and "JOI" gives "QOR: 4321 Codes: DEF,
                // JOI".
                WorkOrderComment comment = new WorkOrderComment() { Message = "QOR: " + qor +" Codes: " + String.Join(", ", opcodeList) };
                comment.VxNodInspection = inspection;
                if (inspection.INS_Foreign_REF != null)
                {
                    comment.CommentId = inspection.INS_Foreign_REF.ToInteger();
                }
                woupd.Comments.Add(comment);

                if (inspection.INS_InspectedLength!= null)
                {
                    // Lengths add up across node and pipe inspections alike; an inspection with no
                    // length adds nothing.
                    woupd.LengthSurveyed = woupd.LengthSurveyed + inspection.INS_InspectedLength.Value;
                }
                if (inspection.INS_StartDate.HasValue)
                {
                    // Each later inspection that has a start date overwrites the earlier one, so
                    // the date of the last one processed is kept.
                    woupd.InspectionDateAndTime = inspection.INS_StartDate;
                }

                // IsNode is set again by every inspection that passes the asset check. Pipe
                // inspections run after nodes and set it to false, so it stays true only when no
                // pipe inspection passed.
                woupd.IsNode = true;
            }

            foreach (var inspection in inspectionsForExport)
            {
                if (!IsAssetLinkedToWorkOrder(woupd.WorkOrderId, inspection.SECTION.OBJ_Key))
                {
                    // A mismatch skips only this pipe inspection; the rest are still processed.
                    continue;
                }

                List<String> opcodeList = new List<String>();

                var sectionstat = inspection.SECSTAT.FirstOrDefault();
                String qor = "";
                if (sectionstat != null)
                {
                    qor = sectionstat.STA_FinalQuickScore != null ? sectionstat.STA_FinalQuickScore : "";
                }


                String pipeDirectionAsString = "";

                // Direction 1 maps to "Downstream" and 2 to "Upstream"; a null or any other value
                // gives an empty direction.
                if (inspection.INS_InspectionDir != null)
                {
                    if (inspection.INS_InspectionDir == 1)
                    {
                        pipeDirectionAsString = "Downstream";
                    } else if(inspection.INS_InspectionDir == 2)
                    {
                        pipeDirectionAsString = "Upstream";
                    }
                }
                 

                foreach (var observation in inspection.Observations)
                {
                    // There is no null check here: a lifted comparison with a null grade is false,
                    // so null grades never replace the highest value.
                    if (observation.OBS_GradeS > woupd.HighestSTR)
                    {
                        woupd.HighestSTR = (int)observation.OBS_GradeS.Value;
                    }
                    if (observation.OBS_GradeO > woupd.HighestOPE)
                    {
                        woupd.HighestOPE = (int)observation.OBS_GradeO.Value;
                    }

                    if (observation.OBS_GradeO == null && observation.OBS_GradeS == null)
                    {
                        continue;
                    }

                    opcodeList.Add(observation.OBS_OpCode);
                }

                // The message has two spaces before QOR. For example: "Direction: Upstream  QOR:
                // 4321 Codes: DEF".
                WorkOrderComment comment = new WorkOrderComment() { Message = "Direction: "+ pipeDirectionAsString+"  QOR: " + qor + " Codes: " + String.Join(", ", opcodeList) };
                comment.VxInspection = inspection;
                if (inspection.INS_Foreign_REF != null)
                {
                    comment.CommentId = inspection.INS_Foreign_REF.ToInteger();
                }
                woupd.Comments.Add(comment);

                if (inspection.INS_InspectedLength != null)
                {
                    woupd.LengthSurveyed = woupd.LengthSurveyed + inspection.INS_InspectedLength.Value;
                }
                if (inspection.INS_StartDate.HasValue)
                {
                    woupd.InspectionDateAndTime = inspection.INS_StartDate;
                }


                woupd.IsNode = false;
            }

            standardModel.WorkOrderUpdates.Add(woupd);
        }

        /// <summary>
        /// Get only inspections in a pipes in current job, that are completed, combined or abandoned
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        private List<SECINSP> GetInspectionsForExport(JOB job)
        {
            List<SECINSP> list = new List<SECINSP>();
            var inspectionGroups = _model.SectionInspections
                .Where(x => x.INS_Job_FK == job.JOB_PK) // take only inspections for this job
                .GroupBy(x => x.SECTION, x => x); // seperate by sections

            foreach (var inspectionGroup in inspectionGroups)
            {
                if (inspectionGroup.Any(x => !IsInspectionReadyForExport(x))) // are all inspections completed, combined or abandoned? at least one of them is not?
                {
                    var logMessage = Translation.Txt(CLASS_NAME, "NotCompletedInspectionsForSection", "Section {0} is not send because inspection is not completed",  inspectionGroup.Key.OBJ_Key);
                    _context.Logger.WriteTextLine(logMessage);
                    continue;
                }

                list.AddRange(inspectionGroup);
            }

            return list;
        }

        /// <summary>
        /// Works like GetInspectionsForExport, but for node inspections grouped by node: a node is
        /// exported only when every one of its inspections in the job is completed, abandoned or
        /// combined.
        /// </summary>
        private List<NODINSP> GetNodeInspectionsForExport(JOB job)
        {
            var list = new List<NODINSP>();
            var inspectionGroups = _model.NodeInspections
                .Where(x => x.INS_Job_FK == job.JOB_PK) // take only inspections for this job
                .GroupBy(x => x.NODE, x => x); // seperate by nodes

            foreach (var inspectionGroup in inspectionGroups)
            {
                if (inspectionGroup.Any(x => !IsInspectionReadyForExport(x))) // are all inspections completed, combined or abandoned? at least one of them is not?
                {
                    var logMessage = Translation.Txt(CLASS_NAME, "NotCompletedInspectionsForNode", "Node {0} is not sent because inspection is not completed", inspectionGroup.Key.OBJ_Key);
                    _context.Logger.WriteTextLine(logMessage);
                    continue;
                }

                list.AddRange(inspectionGroup);
            }

            return list;
        }

        /// <summary>
        /// Check, that valvaria asset is linked to this tyler workorder 
        /// </summary>
        /// <param name="workOrderId"></param>
        /// <param name="obj_Key"></param>
        /// <returns></returns>
        private bool IsAssetLinkedToWorkOrder(int workOrderId, string obj_Key)
        {
            // Each call makes a new work order lookup, so a job with many inspections queries the
            // service once per inspection.
            var workOrder = _service.GetWorkOrderById(workOrderId);
            var asset = workOrder.Asset;
            if (workOrder.Asset == null)
            {
                var logMessage = Translation.Txt(CLASS_NAME, "AssetNotFound", "Asset not found for workorder number {0}", workOrder.Number);
                _context.Logger.WriteTextLine(logMessage);
                return false;
            }

            // This is a plain string equality, so the asset code must match the object key
            // exactly, including case.
            if (obj_Key != asset.AssetCode)
            {
                var logMessage = Translation.Txt(CLASS_NAME, "AssetDoesNotMatchWorkOrder", "Asset {0} does not match the workorder number {1}", obj_Key, workOrder.Number);
                _context.Logger.WriteTextLine(logMessage);
                return false;
            }

            return true;
        }

        private bool IsInspectionReadyForExport(IObjectInspection inspection)
        {
            // Any one of the three flags is enough for an inspection to count as ready.
            return inspection.V_INS_Completed || inspection.V_INS_Abandoned || inspection.V_INS_Combined;
        }
    }
}
