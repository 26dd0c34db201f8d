/*
 * Builds message-queue entity objects from the Entity Framework context, covering nodes and their
 * parts, entries, inspections, observations and measurements, sections and their inspections,
 * observations, measurements and media, report documents, job positions and the project record.
 * Each Get method starts from one table, keeps rows whose deleted marker is null, optionally
 * narrows them by a set of parent ids, and projects each row into an MQ entity, many of them with
 * RecalculationNeeded set to true. Most methods return deferred queries, so the database is read
 * only when the caller enumerates, and the context must still be open at that time.
 * GetSectionMqEntities and GetReportDocumentMediaMqEntities load lists instead, because they fill
 * extra fields in memory after the query. GetMqEntitiesWithShape chains several getters into one
 * sequence, and the remaining helpers write template field values, zero-point values and an
 * approval flag onto objects they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.DataV2;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.Template;
using CalveFen.Data.Model.MetaData.Geometry;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    /// <summary>
    /// The class has no fields, so its methods can be called in any order. The only thing they
    /// share is the WCUSEREntities context, which each caller passes in and owns.
    /// </summary>
    public static class MQInitHelper
    {
        /// <summary>
        /// This is an iterator method (yield return), so none of its body runs until the caller
        /// starts enumerating, not even the geometry and imported-id lookups. Each new enumeration
        /// repeats every query. A null nodeIds means every undeleted node. An empty collection
        /// yields no nodes, because Contains never matches.
        /// </summary>
        public static IEnumerable<MQNode> GetNodeMqEntities(
            WCUSEREntities context, IEnumerable<Guid> nodeIds = null)
        {
            // Imported geometry (the nodes' imported baselines) is loaded once into a dictionary
            // keyed by node id, so the per-node lookup below costs no extra query. Rows with a null
            // or empty WKT are dropped first, so such nodes get a null ImportedShapeWkt.
            var nodeGeometries = ImportedGeometryMetadataStore.GetBaselines(context, ImportedGeometryMetadataStore.GetImportedNodeIds(context, nodeIds)).Values
                .Where(t => !string.IsNullOrEmpty(t.ShapeWkt))
                .ToDictionary(t => t.Id, t => t.ShapeWkt);
            // These imported node ids feed IsImported below. They are looked up with the same
            // nodeIds filter as the baselines above, so both lookups cover the same set of nodes.
            var importedNodeIds = ImportedGeometryMetadataStore.GetImportedNodeIds(context, nodeIds);

            // A row whose OBJ_Deleted is not null counts as deleted and is skipped. Each Get
            // method in this class applies the same rule to its own deleted column.
            var query = context.NODE.Where(x => x.OBJ_Deleted == null);

            if (nodeIds != null)
            {
                // The filter is added to the IQueryable, so it becomes part of the SQL and does
                // not run in memory. Contains on the id collection is sent to the database as an
                // IN list.
                query = query.Where(x => nodeIds.Contains(x.OBJ_PK));
            }

            // Rows are streamed from the open query. Because the yield sits inside this loop, the
            // query stays open until the caller finishes or disposes the enumeration.
            foreach (var item in query)
            {
                // The object is built as a WCNode and handed out as an MQNode. A null project FK
                // becomes Guid.Empty through GetValueOrDefault, and a null sort order becomes 0.
                // ImportedShapeWkt comes from the baseline dictionary, or is null when there is no
                // baseline. Every node is marked RecalculationNeeded.
                yield return new WCNode
                {
                    OBJ_PK = item.OBJ_PK,
                    OBJ_Project_FK = item.OBJ_Project_FK.GetValueOrDefault(),
                    OBJ_Key = item.OBJ_Key,
                    OBJ_Type = item.OBJ_Type,
                    OBJ_DepthToInvert = item.OBJ_DepthToInvert,
                    OBJ_Size1 = item.OBJ_Size1,
                    OBJ_Shape_WKT = item.OBJ_Shape_WKT,
                    ImportedShapeWkt = nodeGeometries.TryGetValue(item.OBJ_PK, out var importedShapeWkt) ? importedShapeWkt : null,
                    OBJ_Material = item.OBJ_Material,
                    OBJ_System = item.OBJ_System,
                    OBJ_Ownership = item.OBJ_Ownership,
                    OBJ_Usage = item.OBJ_Usage,

                    OBJ_NodeType = item.OBJ_NodeType,
                    OBJ_Number = item.OBJ_Number,
                    OBJ_Spare1 = item.OBJ_Spare1,
                    OBJ_Spare2 = item.OBJ_Spare2,
                    OBJ_Spare3 = item.OBJ_Spare3,
                    OBJ_Spare4 = item.OBJ_Spare4,
                    OBJ_Spare5 = item.OBJ_Spare5,
                    OBJ_Spare6 = item.OBJ_Spare6,
                    OBJ_Spare7 = item.OBJ_Spare7,
                    OBJ_Spare8 = item.OBJ_Spare8,
                    OBJ_Spare9 = item.OBJ_Spare9,
                    OBJ_Spare10 = item.OBJ_Spare10,
                    OBJ_Memo = item.OBJ_Memo,
                    OBJ_Locality = item.OBJ_Locality,
                    OBJ_Group = item.OBJ_Group,
                    OBJ_AssetNumber = item.OBJ_AssetNumber,
                    OBJ_GroupNo = item.OBJ_GroupNo,
                    OBJ_Street = item.OBJ_Street,
                    OBJ_City = item.OBJ_City,
                    OBJ_District = item.OBJ_District,
                    OBJ_SortOrder = item.OBJ_SortOrder ?? 0,
                    OBJ_NodeID = item.OBJ_NodeID,
                    OBJ_ProfileState = item.OBJ_ProfileState,
                    OBJ_DataState = item.OBJ_DataState,
                    OBJ_NodeInvert = item.OBJ_NodeInvert,
                    OBJ_RouteNumber = item.OBJ_RouteNumber,
                    OBJ_Situation = item.OBJ_Situation,
                    OBJ_Shape = item.OBJ_Shape,
                    OBJ_StepsExist = item.OBJ_StepsExist,
                    OBJ_LaddersExist = item.OBJ_LaddersExist,
                    OBJ_Headwall = item.OBJ_Headwall,
                    OBJ_Screens = item.OBJ_Screens,
                    OBJ_Sign = item.OBJ_Sign,
                    OBJ_Guardrail = item.OBJ_Guardrail,
                    OBJ_SafetyChain = item.OBJ_SafetyChain,
                    OBJ_SafetyBar = item.OBJ_SafetyBar,
                    OBJ_Vortex = item.OBJ_Vortex,
                    OBJ_Vent = item.OBJ_Vent,
                    OBJ_Benching = item.OBJ_Benching,
                    OBJ_Channel = item.OBJ_Channel,
                    OBJ_Trapped = item.OBJ_Trapped,
                    OBJ_SideEntry = item.OBJ_SideEntry,
                    OBJ_Sump = item.OBJ_Sump,
                    OBJ_FlowControl = item.OBJ_FlowControl,
                    OBJ_FlapValue = item.OBJ_FlapValue,
                    OBJ_Penstock = item.OBJ_Penstock,
                    OBJ_HandStop = item.OBJ_HandStop,
                    OBJ_SluiceGate = item.OBJ_SluiceGate,
                    OBJ_Weir = item.OBJ_Weir,
                    OBJ_Flume = item.OBJ_Flume,
                    OBJ_Orifice = item.OBJ_Orifice,
                    OBJ_Throttle = item.OBJ_Throttle,
                    OBJ_Baffle = item.OBJ_Baffle,
                    OBJ_HangWall = item.OBJ_HangWall,
                    OBJ_LandingCount = item.OBJ_LandingCount,
                    OBJ_ConstructionDate = item.OBJ_ConstructionDate,
                    OBJ_ConstructionStyle = item.OBJ_ConstructionStyle,
                    OBJ_Lining = item.OBJ_Lining,
                    OBJ_LiningMaterial = item.OBJ_LiningMaterial,
                    OBJ_LiningType = item.OBJ_LiningType,
                    OBJ_Importance = item.OBJ_Importance,
                    OBJ_Map = item.OBJ_Map,
                    OBJ_SubZone = item.OBJ_SubZone,
                    OBJ_Size3 = item.OBJ_Size3,
                    OBJ_Size4 = item.OBJ_Size4,
                    OBJ_SurfaceInflow = item.OBJ_SurfaceInflow,
                    OBJ_Protection = item.OBJ_Protection,
                    OBJ_OldKey = item.OBJ_OldKey,
                    OBJ_PriorityRegister = item.OBJ_PriorityRegister,
                    OBJ_LandOwner = item.OBJ_LandOwner,
                    OBJ_ConnectionType = item.OBJ_ConnectionType,
                    OBJ_Drainage = item.OBJ_Drainage,
                    OBJ_State = item.OBJ_State,
                    OBJ_ProtectionArea = item.OBJ_ProtectionArea,
                    OBJ_WasteWaterType = item.OBJ_WasteWaterType,
                    OBJ_Geo_PositionAccuracy = item.OBJ_Geo_PositionAccuracy,
                    OBJ_Geo_HeightAccuracy = item.OBJ_Geo_HeightAccuracy,
                    IsImported = ImportedNodeProtection.IsImportedNode(item.OBJ_ActivityType, importedNodeIds.Contains(item.OBJ_PK)),
                    RecalculationNeeded = true
                };
            }
        }

        /// <summary>
        /// Returns a deferred query of undeleted node parts. When nodeIds is given, it keeps only
        /// parts whose NOP_Node_FK is in that set. Nothing is read until the caller enumerates.
        /// </summary>
        public static IEnumerable<MQEntity> GetNodePartMqEntities(WCUSEREntities context, IEnumerable<Guid> nodeIds = null)
        {
            var query = context.NODPART.Where(x =>
                x.NOP_Deleted == null
            );
            if (nodeIds != null)
            {
                query = query.Where(x => nodeIds.Contains(x.NOP_Node_FK));
            }

            // The projection stays on the IQueryable, so only the listed columns are fetched.
            // Every part is marked RecalculationNeeded. Unlike nodes, parts get no geometry or
            // imported-state lookup.
            return query
                .Select(part => new WCNodePart
                {
                    NOP_PK = part.NOP_PK,
                    NOP_Node_FK = part.NOP_Node_FK,
                    NOP_Type = part.NOP_Type,
                    NOP_Shape = part.NOP_Shape,
                    NOP_Material = part.NOP_Material,
                    NOP_Size1 = part.NOP_Size1,
                    NOP_Size2 = part.NOP_Size2,
                    NOP_Height = part.NOP_Height,
                    NOP_RingCount = part.NOP_RingCount,
                    NOP_SortOrder = part.NOP_SortOrder,
                    NOP_Concentricity = part.NOP_Concentricity,
                    NOP_HoleShape = part.NOP_HoleShape,
                    NOP_HoleDia = part.NOP_HoleDia,
                    NOP_HoleWidth = part.NOP_HoleWidth,
                    NOP_ClockPosition = part.NOP_ClockPosition,
                    NOP_Shape_WKT = part.NOP_Shape_WKT,
                    NOP_DepthTo = part.NOP_DepthTo,
                    RecalculationNeeded = true,
                });
        }

        /// <summary>
        /// Works the same way as the node parts getter, but for node entries matched on
        /// NOE_Node_FK. A null nodeIds returns every undeleted entry.
        /// </summary>
        public static IEnumerable<MQEntity> GetNodeEntryMqEntities(
            WCUSEREntities context, IEnumerable<Guid> nodeIds = null)
        {
            var query = context.NODENTRY.Where(x => x.NOE_Deleted == null);
            if (nodeIds != null)
            {
                query = query.Where(x => nodeIds.Contains(x.NOE_Node_FK));
            }

            // NOE_Section_REF is copied as it is. No check is made here that the section it points
            // to exists or is undeleted.
            return query.Select(entry => new WCNodeEntry
            {
                NOE_PK = entry.NOE_PK,
                NOE_Node_FK = entry.NOE_Node_FK,
                NOE_Key = entry.NOE_Key,
                NOE_Type = entry.NOE_Type,
                NOE_Shape = entry.NOE_Shape,
                NOE_ClockPosition = entry.NOE_ClockPosition,
                NOE_Size1 = entry.NOE_Size1,
                NOE_Size2 = entry.NOE_Size2,
                NOE_Height = entry.NOE_Height,
                NOE_Drop = entry.NOE_Drop,
                NOE_BendClkH = entry.NOE_BendClkH,
                NOE_JointAngle = entry.NOE_JointAngle,
                NOE_TangentAngle = entry.NOE_TangentAngle,
                NOE_Section_REF = entry.NOE_Section_REF,
                NOE_Shape_WKT = entry.NOE_Shape_WKT,
                RecalculationNeeded = true,
            });
        }

        /// <summary>
        /// Returns every NODMES row whose MES_Deleted is null, projected to MQNodeMeasurement. The
        /// deleted check is the only filter applied. RecalculationNeeded is not set here, so it
        /// keeps whatever value MQNodeMeasurement starts with.
        /// </summary>
        public static IEnumerable<MQEntity> GetNodeMeasurementsMqEntities(WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            var query = context.NODMES.Where(mes => mes.MES_Deleted == null)
                .Select(mes =>
                    new MQNodeMeasurement
                    {
                        MES_PK = mes.MES_PK,
                        MES_Inspection_FK = mes.MES_Inspection_FK,
                        MES_Type = mes.MES_Type,
                        MES_Name = mes.MES_Name,
                        MES_Method = mes.MES_Method,
                        MES_Date = mes.MES_Date,
                        MES_TxtValues = mes.MES_TxtValues,
                    });

            return query;
        }

        /// <summary>
        /// Returns node inspections that are undeleted and whose INS_Type is not "CLN". When
        /// parentIds is given, they are narrowed to inspections whose INS_Node_FK is among those
        /// node ids.
        /// </summary>
        public static IEnumerable<MQEntity> GetNodeInspectionMqEntities(WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            // The "CLN" exclusion also appears in GetSectionInspectionMqEntities. Keep both
            // filters matching so node and section inspections follow the same rule.
            var query = context.NODINSP.Where(x => x.INS_Deleted == null && x.INS_Type != "CLN");

            if (parentIds != null)
            {
                query = query.Where(x => parentIds.Contains(x.INS_Node_FK));
            }

            return query.Select(insp => new MQNodeInspection
                {
                    INS_PK = insp.INS_PK,
                    INS_Node_FK = insp.INS_Node_FK,
                    INS_Key = insp.INS_Key,
                    INS_Control = insp.INS_Control,
                    INS_Shape_WKT = insp.INS_Shape_WKT,
                    INS_StartDate = insp.INS_StartDate,
                    INS_HighestGrade = insp.INS_HighestGrade,
                    INS_TransformMatrix = insp.INS_TransformMatrix,
                    INS_SortOrder = insp.INS_SortOrder,
                    INS_Cleaned = insp.INS_Cleaned,
                    INS_InspectedLength = insp.INS_InspectedLength,
                    INS_RadialRef = insp.INS_RadialRef,
                    INS_NorthRef = insp.INS_NorthRef,
                    INS_InspectionDir = insp.INS_InspectionDir,
                    RecalculationNeeded = true,
                });
        }

        /// <summary>
        /// Here parentIds are inspection ids, not node ids, because observations are matched on
        /// OBS_Inspection_FK. Callers pass the ids of the node inspections they have already
        /// selected.
        /// </summary>
        public static IEnumerable<MQEntity> GetNodeObservationsMqEntities(WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            var query = context.NODOBS.Where(x => x.OBS_Deleted == null);

            if (parentIds != null)
            {
                query = query.Where(x => parentIds.Contains(x.OBS_Inspection_FK));
            }

            // A null OBS_SortOrder becomes 0. Every observation is marked RecalculationNeeded. The
            // query stays deferred until it is enumerated.
            return query
                .Select(obs => new MQNodeObservation
                {
                    OBS_PK = obs.OBS_PK,
                    OBS_Inspection_FK = obs.OBS_Inspection_FK,
                    OBS_Depth = obs.OBS_Depth,
                    OBS_OpCode = obs.OBS_OpCode,
                    OBS_Observation = obs.OBS_Observation,
                    OBS_ClockPos1 = obs.OBS_ClockPos1,
                    OBS_ClockPos2 = obs.OBS_ClockPos2,
                    OBS_CodeTypeFlags = obs.OBS_CodeTypeFlags,
                    OBS_BendClkH = obs.OBS_BendClkH,
                    OBS_JointAngle = obs.OBS_JointAngle,
                    OBS_Q1_Value = obs.OBS_Q1_Value,
                    OBS_Q2_Value = obs.OBS_Q2_Value,
                    OBS_U1_Value = obs.OBS_U1_Value,
                    OBS_U2_Value = obs.OBS_U2_Value,
                    OBS_Shape_WKT = obs.OBS_Shape_WKT,
                    OBS_GradeH = obs.OBS_GradeH,
                    OBS_GradeS = obs.OBS_GradeS,
                    OBS_GradeO = obs.OBS_GradeO,
                    OBS_ScoreO = obs.OBS_ScoreO,
                    OBS_RateValue = obs.OBS_RateValue,
                    OBS_Memo = obs.OBS_Memo,
                    OBS_SortOrder = obs.OBS_SortOrder ?? 0,
                    RecalculationNeeded = true,
                });
        }

        /// <summary>
        /// Returns sections, narrowed when parentIds is given to those whose OBJ_Section_REF is
        /// among those ids. Each section is then enriched with the key and number of its to-node
        /// and from-node. The result is a list that has already been loaded.
        /// </summary>
        public static IEnumerable<MQEntity> GetSectionMqEntities(
            WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            var query = context.SECTION.Where(x => x.OBJ_Deleted == null);

            if (parentIds != null)
            {
                // When parentIds is given, a section with a null OBJ_Section_REF cannot match, so
                // only sections that reference one of the given parents remain.
                query = query.Where(x => parentIds.Contains((Guid)x.OBJ_Section_REF));
            }

            // ToList is required because node keys are written onto these objects afterwards. A
            // deferred query would build new objects on each enumeration and lose those values. A
            // null OBJ_Project_FK becomes Guid.Empty.
            var sections = query
                .Select(sec => new WCSection
                {
                    OBJ_PK = sec.OBJ_PK,
                    OBJ_Project_FK = sec.OBJ_Project_FK ?? Guid.Empty,
                    OBJ_Key = sec.OBJ_Key,
                    OBJ_Type = sec.OBJ_Type,
                    OBJ_System = sec.OBJ_System,
                    OBJ_SectionType = sec.OBJ_SectionType,
                    OBJ_Shape = sec.OBJ_Shape,
                    OBJ_Size1 = sec.OBJ_Size1,
                    OBJ_Size2 = sec.OBJ_Size2,
                    OBJ_Unit = sec.OBJ_Unit,
                    OBJ_Material = sec.OBJ_Material,
                    OBJ_Length = sec.OBJ_Length,
                    OBJ_FromNode_REF = sec.OBJ_FromNode_REF,
                    OBJ_ToNode_REF = sec.OBJ_ToNode_REF,
                    OBJ_Section_REF = sec.OBJ_Section_REF,
                    OBJ_FlowDir = sec.OBJ_FlowDir,
                    OBJ_Shape_WKT = sec.OBJ_Shape_WKT,
                    OBJ_SortOrder = sec.OBJ_SortOrder,
                    OBJ_City = sec.OBJ_City,
                    OBJ_Street = sec.OBJ_Street,
                    OBJ_District = sec.OBJ_District,
                    OBJ_FromNodeDepth = sec.OBJ_FromNodeDepth,
                    OBJ_ToNodeDepth = sec.OBJ_ToNodeDepth,
                    OBJ_FromNodeInvert = sec.OBJ_FromNodeInvert,
                    OBJ_ToNodeInvert = sec.OBJ_ToNodeInvert,
                    OBJ_Profile = sec.OBJ_Profile,
                    OBJ_WasteWaterType = sec.OBJ_WasteWaterType,
                    OBJ_Drainage = sec.OBJ_Drainage,
                    OBJ_ConstructionDate = sec.OBJ_ConstructionDate,
                    OBJ_Criticality = sec.OBJ_Criticality,
                    OBJ_Surface = sec.OBJ_Surface,
                    OBJ_Usage = sec.OBJ_Usage,
                    OBJ_Ownership = sec.OBJ_Ownership,
                    OBJ_PipeLength = sec.OBJ_PipeLength,

                    OBJ_Group = sec.OBJ_Group,
                    OBJ_AssetNumber = sec.OBJ_AssetNumber,
                    OBJ_Spare1 = sec.OBJ_Spare1,
                    OBJ_Spare2 = sec.OBJ_Spare2,
                    OBJ_Spare3 = sec.OBJ_Spare3,
                    OBJ_Spare4 = sec.OBJ_Spare4,
                    OBJ_Spare5 = sec.OBJ_Spare5,
                    OBJ_Spare6 = sec.OBJ_Spare6,
                    OBJ_Spare7 = sec.OBJ_Spare7,
                    OBJ_Spare8 = sec.OBJ_Spare8,
                    OBJ_Spare9 = sec.OBJ_Spare9,
                    OBJ_Spare10 = sec.OBJ_Spare10,
                    OBJ_Spare14 = sec.OBJ_Spare14,
                    OBJ_Memo = sec.OBJ_Memo,
                    OBJ_Locality = sec.OBJ_Locality,
                    OBJ_PLRSuffix = sec.OBJ_PLRSuffix,
                    OBJ_GroupNo = sec.OBJ_GroupNo,
                    OBJ_RealLength =  sec.OBJ_RealLength,
                    OBJ_CMPLength = sec.OBJ_CMPLength,
                    OBJ_RenewDate = sec.OBJ_RenewDate,
                    OBJ_Number = sec.OBJ_Number,
                    OBJ_Offset = sec.OBJ_Offset,
                    RecalculationNeeded = true,
                    OBJ_DataState = sec.OBJ_DataState,
                    OBJ_SectionID = sec.OBJ_SectionID,
                    OBJ_Situation = sec.OBJ_Situation,
                    OBJ_ConnectionCertainty = sec.OBJ_ConnectionCertainty,
                    OBJ_FlowCertainty = sec.OBJ_FlowCertainty,
                    OBJ_Porous = sec.OBJ_Porous,
                    OBJ_Perforated = sec.OBJ_Perforated,
                    OBJ_Size3 = sec.OBJ_Size3,
                    OBJ_Lining = sec.OBJ_Lining,
                    OBJ_LiningMaterial = sec.OBJ_LiningMaterial,
                    OBJ_LiningType = sec.OBJ_LiningType,
                    OBJ_Importance = sec.OBJ_Importance,
                    OBJ_Outfall = sec.OBJ_Outfall,
                    OBJ_OldKey = sec.OBJ_OldKey,
                    OBJ_ProtectionArea = sec.OBJ_ProtectionArea,
                    OBJ_State = sec.OBJ_State,
                    OBJ_DrainageArea = sec.OBJ_DrainageArea,
                    OBJ_Geo_PositionAccuracy = sec.OBJ_Geo_PositionAccuracy,
                    OBJ_Geo_HeightAccuracy = sec.OBJ_Geo_HeightAccuracy,
                    OBJ_FromHorizontalOffset = sec.OBJ_FromHorizontalOffset,
                    OBJ_ToHorizontalOffset = sec.OBJ_ToHorizontalOffset,
                })
                .ToList();

            // Collects both endpoint ids of every section, then drops nulls and duplicates. For
            // example, section A (from N1 to N2) and section B (from N2 to N3) give N2, N1, N3,
            // N2, which Distinct reduces to N2, N1, N3. The sequence stays deferred until the node
            // query below uses it.
            var nodeIds = sections
                .SelectMany(i => new Guid?[] {i.OBJ_ToNode_REF, i.OBJ_FromNode_REF})
                .Where(i => i.HasValue)
                .Cast<Guid>()
                .Distinct();

            // All referenced undeleted nodes are loaded in one query and grouped by OBJ_PK. A node
            // that is deleted or missing is absent from the lookup. Indexing the lookup with such
            // a key returns an empty sequence, so FirstOrDefault yields null.
            var nodes = context.NODE
                .Where(i => nodeIds.Contains(i.OBJ_PK) && i.OBJ_Deleted == null)
                .ToLookup(x => x.OBJ_PK);

            // List<T>.ForEach changes each loaded section in place, which is why the list was
            // built first.
            sections.ForEach(
                section =>
                {
                    // The to-node fills nodeToKey and upstream_ddms_node. If OBJ_ToNode_REF points
                    // to a deleted node, nodeTo is null and the ?. operators set both fields to
                    // null.
                    if (section.OBJ_ToNode_REF.HasValue)
                    {
                        var nodeTo = nodes[section.OBJ_ToNode_REF.Value]
                            .FirstOrDefault();

                        section.nodeToKey = nodeTo?.OBJ_Key;
                        section.upstream_ddms_node = nodeTo?.OBJ_Number;
                    }

                    // The from-node fills nodeFromKey and downstream_ddms_node in the same way. A
                    // section with no OBJ_FromNode_REF keeps the default values of those two
                    // fields.
                    if (section.OBJ_FromNode_REF.HasValue)
                    {
                        var nodeFrom = nodes[section.OBJ_FromNode_REF.Value].FirstOrDefault();
                        section.nodeFromKey = nodeFrom?.OBJ_Key;
                        section.downstream_ddms_node = nodeFrom?.OBJ_Number;
                    }
                });

            // The caller receives the loaded list, so it can be enumerated repeatedly without
            // another database query.
            return sections;
        }

        /// <summary>
        /// Returns undeleted section observations. When parentIds is given, these are inspection
        /// ids, matched against OBS_Inspection_FK.
        /// </summary>
        public static IEnumerable<MQEntity> GetSectionObservationsMqEntities(
            WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            var query = context.SECOBS.Where(x => x.OBS_Deleted == null);

            if (parentIds != null)
            {
                query = query.Where(x => parentIds.Contains(x.OBS_Inspection_FK));
            }

            // Unlike node observations, these also carry the lateral-section and entry references,
            // the water level and the S and H scores. A null sort order becomes 0, and every row
            // is marked RecalculationNeeded.
            return query
                .Select(obs => new WCSectionObservation
                {
                    OBS_PK = obs.OBS_PK,
                    OBS_Inspection_FK = obs.OBS_Inspection_FK,
                    OBS_LateralSection_REF = obs.OBS_LateralSection_REF,
                    OBS_Distance = obs.OBS_Distance,
                    OBS_OpCode = obs.OBS_OpCode,
                    OBS_Observation = obs.OBS_Observation,
                    OBS_ClockPos1 = obs.OBS_ClockPos1,
                    OBS_ClockPos2 = obs.OBS_ClockPos2,
                    OBS_CodeTypeFlags = obs.OBS_CodeTypeFlags,
                    OBS_BendClkH = obs.OBS_BendClkH,
                    OBS_JointAngle = obs.OBS_JointAngle,
                    OBS_Q1_Value = obs.OBS_Q1_Value,
                    OBS_Q2_Value = obs.OBS_Q2_Value,
                    OBS_U1_Value = obs.OBS_U1_Value,
                    OBS_U2_Value = obs.OBS_U2_Value,
                    OBS_Shape_WKT = obs.OBS_Shape_WKT,
                    OBS_GradeH = obs.OBS_GradeH,
                    OBS_GradeS = obs.OBS_GradeS,
                    OBS_GradeO = obs.OBS_GradeO,
                    OBS_ScoreO = obs.OBS_ScoreO,
                    OBS_ScoreS = obs.OBS_ScoreS,
                    OBS_ScoreH = obs.OBS_ScoreH,
                    OBS_RateValue = obs.OBS_RateValue,
                    OBS_WaterLevel = obs.OBS_WaterLevel,
                    OBS_Memo = obs.OBS_Memo,
                    OBS_SortOrder = obs.OBS_SortOrder ?? 0,
                    OBS_Entry_REF = obs.OBS_Entry_REF,
                    RecalculationNeeded = true,
                });
        }

        /// <summary>
        /// Returns undeleted section inspections except those of type "CLN". When parentIds is
        /// given, they are narrowed by INS_Section_FK. GetMqEntitiesWithShape calls this without
        /// ids to load all of them.
        /// </summary>
        public static IEnumerable<MQEntity> GetSectionInspectionMqEntities(
            WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            var query = context.SECINSP.Where(x => x.INS_Deleted == null && x.INS_Type != "CLN");

            if (parentIds != null)
            {
                query = query.Where(x => parentIds.Contains(x.INS_Section_FK));
            }

            // The result is a deferred query, and every inspection is marked RecalculationNeeded.
            return query
                .Select(insp => new WCSectionInspection()
                {
                    INS_PK = insp.INS_PK,
                    INS_Section_FK = insp.INS_Section_FK,
                    INS_Key = insp.INS_Key,
                    INS_InspectionDir = insp.INS_InspectionDir,
                    INS_Control = insp.INS_Control,
                    INS_Shape_WKT = insp.INS_Shape_WKT,
                    INS_StartDate = insp.INS_StartDate,
                    INS_HighestGrade = insp.INS_HighestGrade,
                    INS_TransformMatrix = insp.INS_TransformMatrix,
                    INS_SortOrder = insp.INS_SortOrder,
                    INS_Cleaned = insp.INS_Cleaned,
                    INS_InspectedLength = insp.INS_InspectedLength,
                    RecalculationNeeded = true,
                });
        }

        /// <summary>
        /// Returns every SECMES row whose MES_Deleted is null. MES_StartPoint is stored as text and
        /// is turned into a nullable Guid reference on the result.
        /// </summary>
        public static IEnumerable<MQEntity> GetSectionMeasurementsMqEntities(WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            // The projection runs in two stages. The anonymous-type Select runs in SQL and fetches
            // only the needed columns. AsEnumerable then moves the rest to LINQ to Objects, so
            // Guid.TryParse runs in memory. If MES_StartPoint is null, empty or not in Guid form,
            // V_MES_StartNode_REF is null; a valid Guid string yields that Guid.
            return context.SECMES.Where(mes => mes.MES_Deleted == null)
                .Select(mes =>
                    new
                    {
                        mes.MES_PK,
                        mes.MES_Inspection_FK,
                        mes.MES_Type,
                        mes.MES_Name,
                        mes.MES_Method,
                        mes.MES_Date,
                        mes.MES_TxtValues,
                        mes.MES_X_Dim,
                        mes.MES_Y_Dim,
                        mes.MES_TimeEnd,
                        mes.MES_StartPoint
                    })
                .AsEnumerable()
                .Select(
                    mes => new MQSectionMeasurement
                    {
                        MES_PK = mes.MES_PK,
                        MES_Inspection_FK = mes.MES_Inspection_FK,
                        MES_Type = mes.MES_Type,
                        MES_Name = mes.MES_Name,
                        MES_Method = mes.MES_Method,
                        MES_Date = mes.MES_Date,
                        MES_TxtValues = mes.MES_TxtValues,
                        MES_X_Dim = mes.MES_X_Dim,
                        MES_Y_Dim = mes.MES_Y_Dim,
                        MES_TimeEnd = mes.MES_TimeEnd,
                        V_MES_StartNode_REF = Guid.TryParse(mes.MES_StartPoint, out var guid) ? guid : (Guid?)null
                    });
        }

        /// <summary>
        /// Returns undeleted observation media of the three listed types only. When obsIds is
        /// given, it keeps only media whose OMM_Observation_FK is among them.
        /// </summary>
        public static IEnumerable<MQEntity> GetSectionObservationsMediaMqEntities(WCUSEREntities context,
            IEnumerable<Guid> obsIds = null)
        {
            // Contains sends this local array to SQL as an IN list. To include another media type,
            // add its code to the array.
            string[] mediaTypes = {"PI1", "PI2", "CLI"};
            
            var query = context.SECOBSMM.Where(x => x.OMM_Deleted == null && mediaTypes.Contains(x.OMM_Type));

            if (obsIds != null)
            {
                query = query.Where(x => obsIds.Contains(x.OMM_Observation_FK));
            }

            return query.Select(media => new MQSectionObservationMedia
            {
                OMM_PK = media.OMM_PK,
                OMM_Observation_FK = media.OMM_Observation_FK,
                OMM_Type = media.OMM_Type,
                OMM_FileName = media.OMM_FileName
            });
        }


        /// <summary>
        /// Returns undeleted "REP" documents attached to section or section-inspection records. It
        /// loads them into a list and then labels each one with its parent table name.
        /// </summary>
        public static IEnumerable<MQEntity> GetReportDocumentMediaMqEntities(WCUSEREntities context, IEnumerable<Guid> parentIds = null)
        {
            // These two table-directory ids decide which DOC_TableDir_REF values count as section
            // and section-inspection documents. The same literals appear again in
            // GetSectionDocumentMqEntities and GetInspectionDocumentMqEntities and must stay
            // identical there.
            Guid sectionTableId = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB");
            Guid sectionInspectionTableId = new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09");

            // The array holds Guid? values so that Contains can be compared against the nullable
            // DOC_TableDir_REF column.
            var allowedReports = new Guid?[]
            {
                sectionInspectionTableId,
                sectionTableId
            };

            // DOC_Record_REF is checked for null, and DOC_TableDir_REF must equal one of two
            // non-null ids. Because of that, both .Value reads in the projection always find a
            // value.
            var documents = context.DOCU.Where(docu =>
                docu.DOC_Deleted == null && docu.DOC_Type == "REP" && docu.DOC_Record_REF != null
                && allowedReports.Contains(docu.DOC_TableDir_REF)
            ).Select(docu => new MQDocu
            {
                DOC_PK = docu.DOC_PK,
                DOC_Type = docu.DOC_Type,
                DOC_FileName = docu.DOC_FileName,
                DOC_FilePath = docu.DOC_FilePath,
                DOC_TableDir_REF = docu.DOC_TableDir_REF.Value,
                ParentRef = docu.DOC_Record_REF.Value
            }).ToList();

            // ParentTable is filled in memory after ToList. The filter only lets in the two
            // allowed ids, so every document ends up with either "SECTION" or "SECINSP".
            documents.ForEach(x =>
            {
                if (x.DOC_TableDir_REF == sectionTableId)
                {
                    x.ParentTable = "SECTION";
                }
                else if (x.DOC_TableDir_REF == sectionInspectionTableId)
                {
                    x.ParentTable = "SECINSP";
                }
            });

            // The caller receives the loaded list with ParentTable already set.
            return documents;
        }

        /// <summary>
        /// Returns "REP" documents for the given section ids, with ParentTable fixed to "SECTION".
        /// parentIds has no default value and is used directly in the query.
        /// </summary>
        public static IEnumerable<MQEntity> GetSectionDocumentMqEntities(WCUSEREntities context,
            IEnumerable<Guid> parentIds)
        {
            var sectionTableId = new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB");
            // DOC_Record_REF.Value sits inside the expression tree and is translated to the
            // column, so no null check happens in memory. A document with a null record reference
            // simply matches none of the ids.
            var query = context.DOCU.Where(docu =>
                docu.DOC_Deleted == null && docu.DOC_Type == "REP" && parentIds.Contains(docu.DOC_Record_REF.Value) &&
                docu.DOC_TableDir_REF == sectionTableId
            );

            return query.Select(docu => new MQDocu
            {
                DOC_PK = docu.DOC_PK,
                DOC_Type = docu.DOC_Type,
                DOC_FileName = docu.DOC_FileName,
                DOC_FilePath = docu.DOC_FilePath,
                DOC_TableDir_REF = docu.DOC_TableDir_REF.Value,
                ParentRef = docu.DOC_Record_REF.Value,
                ParentTable = "SECTION"
            });
        }

        /// <summary>
        /// Works like GetSectionDocumentMqEntities, but for section inspections. The only
        /// differences are the table-directory id it matches and the ParentTable value "SECINSP".
        /// </summary>
        public static IEnumerable<MQEntity> GetInspectionDocumentMqEntities(WCUSEREntities context,
            IEnumerable<Guid> parentIds)
        {
            var sectionInspectionTableId = new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09");
            var query = context.DOCU.Where(docu =>
                docu.DOC_Deleted == null && docu.DOC_Type == "REP" &&
                parentIds.Contains(docu.DOC_Record_REF.Value) &&
                docu.DOC_TableDir_REF == sectionInspectionTableId
            );

            return query.Select(docu => new MQDocu
            {
                DOC_PK = docu.DOC_PK,
                DOC_Type = docu.DOC_Type,
                DOC_FileName = docu.DOC_FileName,
                DOC_FilePath = docu.DOC_FilePath,
                DOC_TableDir_REF = docu.DOC_TableDir_REF.Value,
                ParentRef = docu.DOC_Record_REF.Value,
                ParentTable = "SECINSP",
            });
        }

        /// <summary>
        /// Returns undeleted job positions, each paired with the key of its variant as
        /// RehabVariants. Both Select projections stay on the IQueryable, so the whole chain runs
        /// as one SQL query when enumerated. A null POS_SortOrder becomes 0.
        /// </summary>
        public static IEnumerable<MQEntity> GetJobPositionsMqEntities(WCUSEREntities context,
            List<Guid> sectionIds = null)
        {
            // A null or empty sectionIds both mean all undeleted positions, because ids.Count == 0
            // turns the filter off. This differs from the other getters, where an empty collection
            // matches nothing. For example, [S1] keeps only positions whose POS_Object_REF is S1,
            // while [] keeps every position, including those with a null object reference.
            var ids = sectionIds != null ? new List<Guid>(sectionIds) : new List<Guid>();

            // The group join with DefaultIfEmpty keeps positions whose variant is missing;
            // RehabVariants is then null for those rows.
            return context.JOBPOS.GroupJoin(context.JOBVAR,
                    jobPos => jobPos.POS_JobVariant_FK,
                    jobVar => jobVar.JV_PK,
                    (jobPos, jobVars) => new { jobPos, jobVars })
                .SelectMany(g => g.jobVars.DefaultIfEmpty(), (g, jobVar) => new { g.jobPos, jobVar })
                .Where(h => h.jobPos.POS_Deleted == null && (ids.Count == 0 || ids.Contains(h.jobPos.POS_Object_REF.Value)))
                .Select(entry => new
                {
                    POS_PK = entry.jobPos.POS_PK,
                    POS_Type = entry.jobPos.POS_Type,
                    POS_ItemNo = entry.jobPos.POS_ItemNo,
                    POS_Text1 = entry.jobPos.POS_Text1,
                    POS_Text2 = entry.jobPos.POS_Text2,
                    POS_Text3 = entry.jobPos.POS_Text3,
                    POS_ObjectType = entry.jobPos.POS_ObjectType,
                    POS_Object_REF = entry.jobPos.POS_Object_REF,
                    POS_Material = entry.jobPos.POS_Material,
                    POS_Priority = entry.jobPos.POS_Priority,
                    POS_Length = entry.jobPos.POS_Length,
                    POS_Distance = entry.jobPos.POS_Distance,
                    POS_ClockPos1 = entry.jobPos.POS_ClockPos1,
                    POS_ClockPos2 = entry.jobPos.POS_ClockPos2,
                    POS_Color = entry.jobPos.POS_Color,
                    POS_Shape_WKT = entry.jobPos.POS_Shape_WKT,
                    POS_JobVariant_FK = entry.jobPos.POS_JobVariant_FK,
                    POS_SortOrder = entry.jobPos.POS_SortOrder ?? 0,
                    POS_Inspection_REF = entry.jobPos.POS_Inspection_REF,
                    //cache fields
                    RehabVariants = entry.jobVar.JV_Key,
                    RecalculationNeeded = true,
                })
                .Select(i => new TORLATIX.ValvaRia.MQ.MQData.MQJobPosition
                {
                    POS_PK = i.POS_PK,
                    POS_Type = i.POS_Type,
                    POS_ItemNo = i.POS_ItemNo,
                    POS_Text1 = i.POS_Text1,
                    POS_Text2 = i.POS_Text2,
                    POS_Text3 = i.POS_Text3,
                    POS_ObjectType = i.POS_ObjectType,
                    POS_Object_REF = i.POS_Object_REF,
                    POS_Material = i.POS_Material,
                    POS_Priority = i.POS_Priority,
                    POS_Length = i.POS_Length,
                    POS_Distance = i.POS_Distance,
                    POS_ClockPos1 = i.POS_ClockPos1,
                    POS_ClockPos2 = i.POS_ClockPos2,
                    POS_Color = i.POS_Color,
                    POS_Shape_WKT = i.POS_Shape_WKT,
                    POS_JobVariant_FK = i.POS_JobVariant_FK,
                    POS_SortOrder = i.POS_SortOrder,
                    POS_Inspection_REF = i.POS_Inspection_REF,
                    //cache fields
                    RehabVariants = i.RehabVariants,
                    RecalculationNeeded = i.RecalculationNeeded,
                });
        }

        /// <summary>
        /// Reads the first undeleted PROJECT row and copies its columns. It then fills the template
        /// id, catalog id and IsStrang from WCProject.CurrentProject. There is no ordering, so if
        /// several undeleted rows exist, the database decides which one is returned.
        /// RecalculationNeeded is false for the project.
        /// </summary>
        public static MQProject GetProjectEntity(WCUSEREntities context)
        {
            var item = context.PROJECT.Where(proj => proj.PRJ_Deleted == null)
                .Select(proj => new MQProject
                {
                    PRJ_PK = proj.PRJ_PK,
                    PRJ_Key = proj.PRJ_Key,
                    PRJ_Path = proj.PRJ_Path,
                    PRJ_SystemCoordinate = proj.PRJ_SystemCoordinate,
                    PRJ_Country = proj.PRJ_Country,
                    PRJ_WebLink = proj.PRJ_WebLink,
                    AutonamingFormat = (int)TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingAutoNameFormat,
                    RecalculationNeeded = false
                }).FirstOrDefault();
            // These assignments expect the query above to have found a project row. They read the
            // in-process current project, not the database.
            var currentProject = TORLATIX.ValvaRia.WCProject.CurrentProject;
            item.TemplateId = currentProject.CurrentTemplateSection.Id();
            // If there is no default catalog section, CatalogId is Guid.Empty.
            item.CatalogId = currentProject.DefaultCatalogSection?.Id ?? Guid.Empty;
            item.IsStrang = currentProject.IsStrang;

            return item;
        }

        /// <summary>
        /// Writes one value from secStat into templateFields under a key made from the column name
        /// and a type tag: "|DAT", "|INT", "|DEC" or "|TXT". If the key already exists, the indexer
        /// overwrites it, so the last write wins.
        /// </summary>
        public static void PrepareStatisticFiedData(SECSTAT secStat, Dictionary<string, string> templateFields,
            TemplateColumn col)
        {
            // The first caption item wins over the property name. For example, if there are no
            // caption items and the bound property is "OBJ_Length", a Double column is written
            // under "OBJ_Length|DEC".
            var propName = col.Caption.Items.Count > 0 ? col.Caption.Items[0].Value : col.BoundProperty.PropertyName;

            switch (col.DataType)
            {
                // A value that is null or is not a DateTime gives an empty string. Any other date
                // is written with invariant-culture default formatting, which is month/day/year
                // with 24-hour time.
                case TemplateColumnDataType.Date:
                    var dateValue = secStat.GetValue(col.BoundProperty.PropertyName) as DateTime?;
                    templateFields[propName + "|DAT"] = dateValue.HasValue
                        ? dateValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)
                        : String.Empty;
                    break;

                case TemplateColumnDataType.Integer:
                    double intValue;
                    // Convert.ToString and double.TryParse here both use the current culture, so
                    // the value reads back as it was written. Only the output below switches to
                    // the invariant culture.
                    double.TryParse(
                        Convert.ToString(secStat.GetValue(col.BoundProperty.PropertyName)),
                        out intValue);
                    // The cast truncates toward zero: "3.9" gives "3" and "-2.7" gives "-2". A
                    // null or unparsable value leaves intValue at 0, which gives "0".
                    templateFields[propName + "|INT"] =
                        ((int)intValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;

                case TemplateColumnDataType.Double:
                    double doubleValue;
                    double.TryParse(
                        Convert.ToString(secStat.GetValue(col.BoundProperty.PropertyName)),
                        out doubleValue);
                    // With the invariant culture, the decimal separator is always ".". For
                    // example, 12.5 is written as "12.5", and an unparsable value is written as
                    // "0".
                    templateFields[
                            propName + "|DEC"] =
                        doubleValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // Any other column type is treated as text. A null value becomes an empty string
                // through Convert.ToString.
                default: // String
                    templateFields[propName + "|TXT"] =
                        Convert.ToString(secStat.GetValue(col.BoundProperty.PropertyName));
                    break;
            }
        }


        /// <summary>
        /// Sets both zero-point-bottom values on node. If dictNodinsp holds a record under the
        /// node's OBJ_PK, both values are worked out from that record with dictJobs. Otherwise both
        /// get the helper's default. The caller builds both dictionaries.
        /// </summary>
        public static void UpdateZeroPointBottom(MQNode node, Dictionary<Guid, MQNodInsp> dictNodinsp,
            Dictionary<Guid, MQJob> dictJobs)
        {
            if (dictNodinsp.TryGetValue(node.OBJ_PK, out var nodInspRecord))
            {
                node.NodeEntryZeroPointBottom = nodInspRecord.NodeEntryZeroPointBottom(dictJobs);
                node.NodeObsZeroPointBottom = nodInspRecord.NodeObsZeroPointBottom(dictJobs);
            }
            else
            {
                // A node with no inspection record gets the same default for both entry and
                // observation values, computed by calling the helper with null.
                node.NodeEntryZeroPointBottom = ZeroPointBottomHelper.ZeroPointBottom_Default(null);
                node.NodeObsZeroPointBottom = ZeroPointBottomHelper.ZeroPointBottom_Default(null);
            }
        }

        /// <summary>
        /// Builds one lazy sequence of sections, section inspections, section observations, section
        /// measurements and nodes, all unfiltered. Only sections (a list) and inspections (a
        /// dictionary) are loaded at once. The observation, measurement and node queries run only
        /// when enumeration reaches them, so the context must stay open until then.
        /// </summary>
        public static IEnumerable<MQEntity> GetMqEntitiesWithShape(WCUSEREntities context)
        {
            // Inspections are keyed by m_id. ToDictionary throws if two inspections share the same
            // m_id.
            var secinsps = GetSectionInspectionMqEntities(context)
                .OfType<WCSectionInspection>()
                .ToDictionary(x => x.m_id, x => x);

            // All undeleted section observations are fetched. After AsEnumerable, they are
            // filtered in memory to those whose OBS_Inspection_FK is a key in secinsps. The order
            // of the Concat calls fixes the order in which consumers meet the entity types.
            var mqEntities = GetSectionMqEntities(context)
                .Concat(secinsps.Values)
                .Concat(GetSectionObservationsMqEntities(context).AsEnumerable()
                    .OfType<WCSectionObservation>().Where(obs => secinsps.ContainsKey(obs.OBS_Inspection_FK)))
                .Concat(GetSectionMeasurementsMqEntities(context))
                .Concat(GetNodeMqEntities(context));

            return mqEntities;
        }

        /// <summary>
        /// Only WCSectionInspection entities are handled; any other entity falls through the switch
        /// unchanged. For a section inspection, the row is read again by INS_PK with one query per
        /// call, and its approval flag is copied. If the row is not found, the flag keeps its
        /// current value.
        /// </summary>
        public static void UpdateInspDirApprovedFlag(MQEntity entity, WCUSEREntities context)
        {
            switch (entity)
            {
                case WCSectionInspection secInspEntity:
                {
                    var dbSecInsp = context.SECINSP.FirstOrDefault(x => x.INS_PK == secInspEntity.INS_PK);

                    if (dbSecInsp != null)
                    {
                        secInspEntity.V_INS_InspDir_Approved = dbSecInsp.V_INS_InspDir_Approved;
                    }
                    break;
                }
            }
        }
    }
}
