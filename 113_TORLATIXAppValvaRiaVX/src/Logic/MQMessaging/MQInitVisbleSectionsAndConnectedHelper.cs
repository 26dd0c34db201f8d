/*
 * Streams the entities needed to initialise the MQ server for the visible project sections as one
 * lazy sequence of MQEntity objects. SendVisibleSections runs the readers in a fixed order and
 * threads two shared id sets through them. Sections and laterals fill the section and node id
 * sets, and the node, inspection, observation, document and statistic readers then query by those
 * ids. Because everything is yielded, no query runs until the caller enumerates, and each stage
 * starts only after the previous one is exhausted. Most lookups go through ReadInPackages, which
 * queries ids 200 at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// Inits the MQ server in VX with Sections that are represented by <see cref="SectionModel"/>
    /// And also Nodes / Sections that are connected to that Sections.
    /// 
    /// This Approach is due to maximize the loading speed of the VCServer and VXGisServer.
    /// </summary>
    internal class MQInitVisbleSectionsAndConnectedHelper
    {
        /// <summary>
        /// nodeIds and sectionsIds are created here and filled by the earlier readers, so each
        /// later reader sees every id collected before it. Moving a loop ahead of the readers that
        /// fill its set would make it query with an incomplete set.
        /// </summary>
        public static IEnumerable<MQEntity> SendVisibleSections(WCUSEREntities context, List<TemplateColumn> secStatColumns)
        {
            var nodeIds = new HashSet<Guid>();
            var sectionsIds = new HashSet<Guid>();
            // The cast requires the current project's model to be a ProjectModel. It runs only
            // when enumeration starts, so a failing cast surfaces at that point.
            var projectModel = (ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel;
            foreach (var mqEntity in ReadSections(context, nodeIds, sectionsIds, projectModel))
                yield return mqEntity;

            // Laterals come after the main sections because their lookup takes the section ids
            // already collected. They add their own section and node ids before the nodes are
            // read.
            foreach (var mqEntity in ReadLaterals(nodeIds, sectionsIds, context))
                yield return mqEntity;

            foreach (var mqEntity in ReadNodes(nodeIds, context))
                yield return mqEntity;

            foreach (var mqEntity in ReadSectionInspections(sectionsIds, context, secStatColumns))
                yield return mqEntity;

            // Receives the node id set as its node-id argument.
            foreach (var mqEntity in ReadNodeInspections(nodeIds, context))
                yield return mqEntity;
        }

        /// <summary>
        /// Yes, laterals are very similar to sections, but they are not included in <see cref="ProjectModel"/>!
        /// That means we need to get these separately.
        /// </summary>
        /// <param name="nodeIds"></param>
        /// <param name="sectionsIds"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private static IEnumerable<MQEntity> ReadLaterals(HashSet<Guid> nodeIds, HashSet<Guid> sectionsIds,
            WCUSEREntities context)
        {
            // Each lateral found for the current section ids is added to the shared sets. That way
            // its end nodes are loaded by ReadNodes and its inspections by ReadSectionInspections.
            foreach (WCSection mqSection in MQInitHelper.GetSectionMqEntities(context, sectionsIds))
            {
                sectionsIds.Add(mqSection.OBJ_PK);
                if (mqSection.OBJ_FromNode_REF.HasValue)
                    nodeIds.Add(mqSection.OBJ_FromNode_REF.Value);
                if (mqSection.OBJ_ToNode_REF.HasValue)
                    nodeIds.Add(mqSection.OBJ_ToNode_REF.Value);
                yield return mqSection;
            }
        }

        private static IEnumerable<MQEntity> ReadSections(WCUSEREntities context, HashSet<Guid> nodeIds,
            HashSet<Guid> sectionsIds, ProjectModel model)
        {
            var sectionModel = model.SectionModel;
            // With a section model loaded, its sections are used directly. Without one, the first
            // PageSize non-deleted sections whose type is not LAT are read from the database, so a
            // PageSize of 50 yields at most 50 sections.
            var mainProjSections = sectionModel?.Sections.Select(x => (SECTION)x.DataObject).ToList() ??
                                   context.SECTION.Where(x => x.OBJ_Deleted == null && x.OBJ_Type != "LAT")
                                       .Take(model.PageSize).AsEnumerable();

            foreach (var mainProjSection in mainProjSections)
            {
                // Each section registers its own id and whichever end nodes are set. Nodes shared
                // between sections are absorbed by the set.
                sectionsIds.Add(mainProjSection.OBJ_PK);
                if (mainProjSection.OBJ_FromNode_REF.HasValue)
                    nodeIds.Add(mainProjSection.OBJ_FromNode_REF.Value);
                if (mainProjSection.OBJ_ToNode_REF.HasValue)
                    nodeIds.Add(mainProjSection.OBJ_ToNode_REF.Value);
                // Copies the row into a new message entity field by field. A missing project key
                // becomes its type's default value, and every section sent is flagged for
                // recalculation.
                var mqSection = new WCSection()
                {
                    OBJ_PK = mainProjSection.OBJ_PK,
                    OBJ_Project_FK = mainProjSection.OBJ_Project_FK.GetValueOrDefault(),
                    OBJ_Key = mainProjSection.OBJ_Key,
                    OBJ_Type = mainProjSection.OBJ_Type,
                    OBJ_Shape = mainProjSection.OBJ_Shape,
                    OBJ_Size1 = mainProjSection.OBJ_Size1,
                    OBJ_Size2 = mainProjSection.OBJ_Size2,
                    OBJ_Unit = mainProjSection.OBJ_Unit,
                    OBJ_Material = mainProjSection.OBJ_Material,
                    OBJ_Length = mainProjSection.OBJ_Length,
                    OBJ_FromNode_REF = mainProjSection.OBJ_FromNode_REF,
                    OBJ_ToNode_REF = mainProjSection.OBJ_ToNode_REF,
                    OBJ_Section_REF = mainProjSection.OBJ_Section_REF,
                    OBJ_FlowDir = mainProjSection.OBJ_FlowDir,
                    OBJ_Shape_WKT = mainProjSection.OBJ_Shape_WKT,
                    OBJ_SortOrder = mainProjSection.OBJ_SortOrder,
                    OBJ_City = mainProjSection.OBJ_City,
                    OBJ_Street = mainProjSection.OBJ_Street,
                    OBJ_District = mainProjSection.OBJ_District,
                    OBJ_FromNodeDepth = mainProjSection.OBJ_FromNodeDepth,
                    OBJ_ToNodeDepth = mainProjSection.OBJ_ToNodeDepth,
                    OBJ_FromNodeInvert = mainProjSection.OBJ_FromNodeInvert,
                    OBJ_ToNodeInvert = mainProjSection.OBJ_ToNodeInvert,
                    OBJ_Profile = mainProjSection.OBJ_Profile,
                    OBJ_WasteWaterType = mainProjSection.OBJ_WasteWaterType,
                    OBJ_Drainage = mainProjSection.OBJ_Drainage,
                    OBJ_ConstructionDate = mainProjSection.OBJ_ConstructionDate,
                    OBJ_Criticality = mainProjSection.OBJ_Criticality,
                    OBJ_Surface = mainProjSection.OBJ_Surface,
                    OBJ_Usage = mainProjSection.OBJ_Usage,
                    OBJ_Ownership = mainProjSection.OBJ_Ownership,
                    OBJ_PipeLength = mainProjSection.OBJ_PipeLength,
                    OBJ_Group = mainProjSection.OBJ_Group,
                    OBJ_AssetNumber = mainProjSection.OBJ_AssetNumber,
                    OBJ_Spare1 = mainProjSection.OBJ_Spare1,
                    OBJ_Spare2 = mainProjSection.OBJ_Spare2,
                    OBJ_Spare3 = mainProjSection.OBJ_Spare3,
                    OBJ_Spare4 = mainProjSection.OBJ_Spare4,
                    OBJ_Spare5 = mainProjSection.OBJ_Spare5,
                    OBJ_Spare6 = mainProjSection.OBJ_Spare6,
                    OBJ_Spare7 = mainProjSection.OBJ_Spare7,
                    OBJ_Spare8 = mainProjSection.OBJ_Spare8,
                    OBJ_Spare9 = mainProjSection.OBJ_Spare9,
                    OBJ_Spare10 = mainProjSection.OBJ_Spare10,
                    OBJ_Spare14 = mainProjSection.OBJ_Spare14,
                    OBJ_Memo = mainProjSection.OBJ_Memo,
                    OBJ_Locality = mainProjSection.OBJ_Locality,
                    OBJ_PLRSuffix = mainProjSection.OBJ_PLRSuffix,
                    OBJ_GroupNo = mainProjSection.OBJ_GroupNo,
                    OBJ_RealLength = mainProjSection.OBJ_RealLength,
                    OBJ_CMPLength = mainProjSection.OBJ_CMPLength,
                    OBJ_RenewDate = mainProjSection.OBJ_RenewDate,
                    OBJ_Number = mainProjSection.OBJ_Number,
                    OBJ_Offset = mainProjSection.OBJ_Offset,
                    OBJ_ToHorizontalOffset = mainProjSection.OBJ_ToHorizontalOffset,
                    OBJ_FromHorizontalOffset = mainProjSection.OBJ_FromHorizontalOffset,
                    RecalculationNeeded = true
                };
                yield return mqSection;
            }
        }

        private static IEnumerable<MQEntity> ReadSectionInspections(HashSet<Guid> sectionsIds, WCUSEREntities context,
            List<TemplateColumn> secStatColumns)
        {
            var inspIds = new HashSet<Guid>();
            var obsIds = new HashSet<Guid>();
            // Inspection ids are collected because observations, inspection documents and
            // statistics are all looked up by inspection id. Those stages start only after this
            // loop finishes, so inspIds is complete by then.
            foreach (WCSectionInspection mqInsp in ReadInPackages(context, sectionsIds, MQInitHelper.GetSectionInspectionMqEntities))
            {
                inspIds.Add(mqInsp.INS_PK);
                yield return mqInsp;
            }

            // Observation ids are gathered the same way so observation media can be looked up
            // next.
            foreach (WCSectionObservation mqObsv in ReadInPackages(context, inspIds, MQInitHelper.GetSectionObservationsMqEntities))
            {
                obsIds.Add(mqObsv.OBS_PK);
                yield return mqObsv;
            }

            foreach (var mqObsvMedia in ReadInPackages(context, obsIds,
                MQInitHelper.GetSectionObservationsMediaMqEntities))
            {
                yield return mqObsvMedia;
            }

            foreach (var mqDoc in ReadInPackages(context, sectionsIds, MQInitHelper.GetSectionDocumentMqEntities))
            {
                yield return mqDoc;
            }

            foreach (var mqInspDoc in ReadInPackages(context, inspIds, MQInitHelper.GetInspectionDocumentMqEntities))
            {
                yield return mqInspDoc;
            }

            // Unlike the packaged stages, statistics are queried in a single call.
            foreach (var mqSecstat in GetSectionStatistics(context, inspIds, secStatColumns))
                yield return mqSecstat;
        }

        private static IEnumerable<MQEntity> GetSectionStatistics(WCUSEREntities context, IEnumerable<Guid> inspIds,
            List<TemplateColumn> secStatColumns)
        {
            typeof(SECSTAT).GetProperties();
            // Only non-deleted statistic rows belonging to a collected inspection are read.
            foreach (var secstatInDb in context.SECSTAT.Where(x =>
                x.STA_Deleted == null && inspIds.Contains(x.STA_Inspection_FK)))
            {
                // Each row's properties are copied into a new MQSecStat. A fresh dictionary is
                // then filled once per template column, so every statistic gets its own value map;
                // an empty column list gives an empty map.
                var mqSecstat = new MQSecStat();
                mqSecstat.CopyPropertiesFrom(secstatInDb);
                var dict = new Dictionary<string, string>();
                foreach (var column in secStatColumns)
                {
                    MQInitHelper.PrepareStatisticFiedData(secstatInDb, dict, column);
                }

                mqSecstat.StatValues = dict;
                yield return mqSecstat;
            }
        }

        private static IEnumerable<MQEntity> ReadNodes(HashSet<Guid> nodeIds, WCUSEREntities context)
        {
            // Only jobs with at least one zero point set are loaded. They are keyed by primary key
            // so that node inspections can reach their job.
            var dictJobs = context.JOB.Where(job =>
                    job.JOB_Deleted == null && (job.JOB_NodeEntryZeroPoint != null || job.JOB_NodeObsZeroPoint != null))
                .Select(job => new MQJob()
                {
                    JOB_PK = job.JOB_PK,
                    JOB_NodeEntryZeroPoint = job.JOB_NodeEntryZeroPoint,
                    JOB_NodeObsZeroPoint = job.JOB_NodeObsZeroPoint
                })
                .ToDictionary(job => job.JOB_PK);


            var dictNodinsp = new Dictionary<Guid, MQNodInsp>();
            // When no job has a zero point, node inspections are not queried, since every node
            // then takes the default bottoms.
            if (dictJobs.Count > 0)
            {
                foreach (var insp in context.NODINSP.Where(insp => insp.INS_Deleted == null && nodeIds.Contains(insp.INS_Node_FK))
                    .Select(insp => new MQNodInsp()
                    {
                        INS_PK = insp.INS_PK,
                        INS_Job_FK = insp.INS_Job_FK,
                        INS_Node_FK = insp.INS_Node_FK
                    }))
                {
                    // Indexing by node id keeps one inspection per node. When a node has several,
                    // the last one the query returns wins.
                    dictNodinsp[insp.INS_Node_FK] = insp;
                }
            }

            foreach (MQNode mqNode in ReadInPackages(context, nodeIds, MQInitHelper.GetNodeMqEntities))
            {
               
                // A node falls back to the default zero-point bottoms when no job has zero points
                // or when it has no inspection in the map. Otherwise both bottoms are computed
                // from its inspection and the job dictionary.
                if (dictJobs.Count == 0 || !dictNodinsp.TryGetValue(mqNode.OBJ_PK, out var nodeinsp))
                {
                    mqNode.NodeEntryZeroPointBottom = ManholeDraw.ZeroPointBottom_Default(null);
                    mqNode.NodeObsZeroPointBottom = ManholeDraw.ZeroPointBottom_Default(null);
                }
                else
                {
                    mqNode.NodeEntryZeroPointBottom = nodeinsp.NodeEntryZeroPointBottom(dictJobs);
                    mqNode.NodeObsZeroPointBottom = nodeinsp.NodeObsZeroPointBottom(dictJobs);
                }


                yield return mqNode;
            }

            foreach (var mqNodeEntry in ReadInPackages(context, nodeIds, MQInitHelper.GetNodeEntryMqEntities))
            {
                yield return mqNodeEntry;
            }

            foreach (var mqNodePart in ReadInPackages(context, nodeIds, MQInitHelper.GetNodePartMqEntities))
            {
                yield return mqNodePart;
            }
        }

        private static IEnumerable<MQEntity> ReadNodeInspections(HashSet<Guid> nodeIds, WCUSEREntities context)
        {
            var inspIds = new HashSet<Guid>();
            // Node inspections come from a single unpackaged call, and their ids are collected for
            // the observation lookup below.
            foreach (WCSectionInspection mqNodinsp in MQInitHelper.GetNodeInspectionMqEntities(context, nodeIds))
            {
                inspIds.Add(mqNodinsp.INS_PK);
                yield return mqNodinsp;
            }

            foreach (var mqObsvMedia in ReadInPackages(context, inspIds, MQInitHelper.GetNodeObservationsMqEntities))
            {
                yield return mqObsvMedia;
            }
        }

        private static IEnumerable<MQEntity> ReadInPackages(WCUSEREntities context, HashSet<Guid> ids,
            Func<WCUSEREntities, IEnumerable<Guid>, IEnumerable<MQEntity>> func)
        {
            // Splits the id set into consecutive slices of up to 200 and calls func once per
            // slice, yielding its results in order. The count is read once at the start. With 450
            // ids the slices are 200, 200 and 50, starting at positions 0, 200 and 400. An empty
            // set never calls func.
            const int packageSize = 200;
            var allIds = ids.Count;
            var lastIdPosition = 0;
            while (lastIdPosition < allIds)
            {
                var newList = new List<Guid>(packageSize);
                // Skip restarts the set's enumeration from the beginning for each slice. Copying
                // the slice into a new list hands func a fixed group of ids.
                newList.AddRange(ids.Skip(lastIdPosition).Take(packageSize));
                foreach (var mqEntity in func.Invoke(context, newList))
                {
                    yield return mqEntity;
                }

                lastIdPosition += packageSize;
            }
        }
    }
}
