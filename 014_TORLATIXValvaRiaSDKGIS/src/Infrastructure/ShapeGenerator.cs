/*
 * Recalculates the WKT geometry of nodes, pipe sections, their inspections and observations, node
 * inspections and observations, and job positions held in a GisData model, and collects the
 * changed geometry as MQ entity DTOs. Calculate takes GisData's recalculation package, widens it
 * to parents and related objects, drops sections that cannot be rebuilt, and then handles nodes,
 * sections in ascending LateralGeneration order, and job positions. Sections found to be affected
 * along the way go into a FIFO queue, with a set of already-checked ids to limit repeats, and the
 * queue is drained until empty. CalculateChanges and SetEntitesModifiedExternally feed externally
 * edited entities into the same queue. Every write goes through the Modify*Shape helpers into a
 * dictionary keyed by entity id, which GetModifiedEntities returns. Nodes with protected imported
 * coordinates are not moved; the pipe end is snapped onto them instead, and their ids are
 * recorded.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Measurement3D;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static System.Math;
using DTOFactory = TORLATIX.ValvaRia.MQ.MQData.DTOFactory;


namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

/// <summary>
/// Holds state for one run that outlives each call: the GisData reference, the output DTOs, the
/// queue and the checked-id set. None of these is cleared by any method, so a reused instance keeps
/// earlier results and remembers sections it has already checked.
/// </summary>
internal class ShapeGenerator
{
    /// <summary>
    /// Set by Calculate and CalculateChanges, or by ApplySectionShape when still null. Every other
    /// method reads it, so SetEntitesModifiedExternally only works after one of these has run.
    /// </summary>
    private GisData _data;

    /// <summary>
    /// When true, ShouldConnectSectionToNode always returns true, so an abandoned latest inspection
    /// never detaches a section end from its node.
    /// </summary>
    public bool IgnoreInspectionAbandonment { get; set; } = false;

    /// <summary>
    /// Output DTOs keyed by entity id. Each Modify*Shape call that creates a DTO replaces any
    /// earlier entry for the same id, so the last write for an entity wins.
    /// </summary>
    private Dictionary<Guid, TORLATIX.ValvaRia.MQData.MQEntity> _modifiedData = [];

    /// <summary>
    /// FIFO of sections still to process. ProcessPipe can add to it while the queue is being
    /// drained, through the MarkConnectedForRecalculation overloads and CalculateSingleObservation,
    /// so the drain loops run until nothing new is added.
    /// </summary>
    private Queue<Section> _itemsToCheck = [];

    /// <summary>
    /// Ids already queued, or inspections already propagated. HashSet.Add returns false for a
    /// repeat, so each MarkConnectedForRecalculation overload queues an id at most once per
    /// instance. Ids of both sections and section inspections are stored here.
    /// </summary>
    private HashSet<Guid> _checkedItems = [];

    // Restricted overrides for protected nodes
    private readonly HashSet<Guid> _nodesAllowedToChange = [];


    /// <summary>
    /// IDs of protected nodes whose automatic relink/recalculation was skipped.
    /// </summary>
    private readonly HashSet<Guid> _skippedProtectedNodeIds = [];

    /// <summary>
    /// Leaves _options at the field initializer's default GeneratorOptions.
    /// </summary>
    public ShapeGenerator()
    {
    }

    /// <summary>
    /// Copies only these four settings. Every other GeneratorOptions property keeps its default,
    /// including RecalculateOnInitialization and FixReversedPipeShape.
    /// </summary>
    public ShapeGenerator(I3dMeasurementOptions options)
    {
        _options = new GeneratorOptions
        {
            DisconnectNodeFromSectionForAbandonedInspection = options.DisconnectNodeFromSectionForAbandonedInspection,
            DoNotModifyZWhenRecalculating = options.DoNotModifyZWhenRecalculating,
            Smooth3DMeasurementShapes = options.Smooth3DMeasurementShapes,
            ProtectImportedNodeGeometry = options.ProtectImportedNodeGeometry
        };
    }

    /// <summary>
    /// A null argument is replaced by a default GeneratorOptions, so _options is never null after
    /// construction.
    /// </summary>
    public ShapeGenerator(GeneratorOptions options) => _options = options ?? new GeneratorOptions();

    private GeneratorOptions _options = new();

    /// <summary>
    /// Most call sites use logger?. while a few call logger directly.
    /// </summary>
    private ILogger logger = Logger.Get<ShapeGenerator>();

    public void Calculate(GisData data, bool initialCalculation = false)
    {
        _data = data;
        // The package is fetched before the early return below, so the call runs even when the
        // initial calculation is skipped.
        DataPackage recalculationPackage = _data.GetRecalculationPackageAndUnmarkFlag();
        // Returns early only when this is the initial calculation and the option compares equal to
        // false. An unset option does not count as false, so the calculation goes ahead.
        if (_options.RecalculateOnInitialization == false && initialCalculation)
        {
            return;
        }
        // Related objects of modified objects are marked for recalculation as well.
        if (!initialCalculation)
        {
            // Pulls parents and related sections into the package. This is skipped for the initial
            // calculation, which works only on what the package already holds.
            ProcessChildObjects(recalculationPackage);
        }

        // Incomplete Section or SectionInspection data cannot be used for recalculation.
        RemoveIncompleteData(recalculationPackage);

        // Nodes go first, and they use only their stored cover position. Sections are sorted by
        // ascending LateralGeneration. A lateral's shape starts at its connection observation's
        // dirty point, which is set while the section carrying that observation is processed.
        // OrderBy is stable, so sections with the same generation keep package order. ToArray
        // takes a snapshot before any section is processed.
        ProcessNodes(recalculationPackage.Nodes);
        ProcessPipes(recalculationPackage.Sections.OrderBy((x) => x.LateralGeneration).ToArray());
        // Job positions come after sections because they are cut from their inspection's shape,
        // which section processing may have just rewritten.
        ProcessJobPositions(recalculationPackage.JobPositions);

        // Drains sections queued during the passes above. A section that is in the package and
        // also queued is processed twice.
        while (_itemsToCheck.Count > 0)
        {
            ProcessPipe(_itemsToCheck.Dequeue());
        }
    }

    public void CalculateChanges(GisData data, IEnumerable<MQEntity> modifiedEntities)
    {
        _data = data;
        foreach (MQEntity entity in modifiedEntities)
        {
            // A later entity with the same id overwrites an earlier one in the output.
            // Recalculation may then replace it with a DTO that holds only the shape.
            _modifiedData[entity.m_id] = entity;
            MarkForRecalculation(entity);
        }

        // Only queued sections are handled here. A modified node only queues its sections, and no
        // node-inspection or job-position pass runs.
        while (_itemsToCheck.Count > 0)
        {
            ProcessPipe(_itemsToCheck.Dequeue());
        }
    }

    /// <summary>
    /// Means that the entities were modified externally and a shape recalculation is necessary
    /// </summary>
    /// <param name="modifiedExternally">Entities that were changed and no longer possess the shapes calculated for the current Node/Section/Inspection position</param>
    public void SetEntitesModifiedExternally(List<MQEntity> modifiedExternally)
    {
        // The queue is not drained here. Sections marked by this call wait until the next
        // Calculate or CalculateChanges. An id already in _modifiedData is ignored, including one
        // written by an earlier recalculation.
        foreach (var entity in modifiedExternally)
        {
            // An entity can be changed externally only once
            if (!_modifiedData.ContainsKey(entity.m_id))
            {
                _modifiedData.Add(entity.m_id, entity);
                MarkForRecalculation(entity);
            }
        }
    }

    /// <summary>
    /// Gets new or modified entities. 
    /// The existing entities with no changes to geo shapes due to recalculation are not returned.
    /// </summary>
    /// <returns>New or modified entities</returns>
    public IEnumerable<MQEntity> GetModifiedEntities() => _modifiedData.Values;

    /// <summary>
    /// Allows the recalculation of the given protected node even if
    /// <see cref="GeneratorOptions.ProtectImportedNodeGeometry"/> is enabled.
    /// </summary>
    /// <param name="nodeId">PK_ID of the node to unlock.</param>
    public void AllowProtectedNodeChange(Guid nodeId)
    {
        // Ids are never removed, so the unlock lasts for the life of this instance.
        _nodesAllowedToChange.Add(nodeId);
    }

    /// <summary>
    /// IDs of protected nodes whose automatic relink/recalculation was skipped.
    /// </summary>
    public IReadOnlyCollection<Guid> SkippedProtectedNodeIds => _skippedProtectedNodeIds;

    /// <summary>
    /// Determines whether a node must keep its externally imported geometry unchanged.
    /// Protected nodes are skipped during automatic node relink/recalculation.
    /// </summary>
    private bool IsProtected(Node node) =>
        node != null
        && node.IsCoordinatesProtected(_options.ProtectImportedNodeGeometry ?? false)
        && !_nodesAllowedToChange.Contains(node.Id);

    /// <summary>
    /// Writes a section's dirty shape as WKT, using the dirty shape's own measurement type, and
    /// then queues the section's laterals.
    /// </summary>
    private void UpdateSectionIfRequired(Section section)
    {
        // The null-conditional makes a null section produce null, and `is not true` turns that
        // into an early return.
        if (section?.ShouldUpdate() is not true)
        {
            return;
        }

        // A null dirty shape gives null WKT, so nothing is written. The laterals are still queued
        // below.
        string wkt = section.ShapeDirty?.ToWKTString(section.ShapeDirty?.Measurement);
        if (wkt is not null)
        {
            ModifySectionShape(section, wkt);
        }
        // Runs even when no WKT was written, because laterals hang off this section's geometry.
        MarkConnectedForRecalculation(section);
    }

    /// <summary>
    /// Ids not found in _data are ignored. Entity types other than the four cases are ignored too.
    /// Each cast expects the DTO class to match the found object's entity type.
    /// </summary>
    private void MarkForRecalculation(MQEntity entity)
    {
        var gisObj = _data.GetGisObject(entity.m_id);
        if (gisObj is null)
        {
            return;
        }

        switch (gisObj.EntityType)
        {
            case EntityType.Section:
                var section = (gisObj as Section);
                section.SetDirty((WCSection)entity);
                // The section is queued directly, without checking _checkedItems, so an explicitly
                // modified section is queued even if it was checked before. Adding it to the set
                // only stops the MarkConnectedForRecalculation overloads from queuing it again.
                _checkedItems.Add(section.Id);
                _itemsToCheck.Enqueue(section);
                MarkConnectedForRecalculation(section);
                break;
            // An inspection change queues its section. A node change queues every section attached
            // to it. An observation change goes through its inspection to that section.
            case EntityType.SectionInspection:
                var inspection = (gisObj as SectionInspection);
                inspection.SetDirty((WCSectionInspection)entity);
                MarkConnectedForRecalculation(inspection);
                break;
            case EntityType.Node:
                var node = (gisObj as Node);
                node.SetDirty((WCNode)entity);
                MarkConnectedForRecalculation(node);
                break;
            case EntityType.SectionObservation:
                var observation = (gisObj as Observation);
                observation.SetDirty((WCSectionObservation)entity);
                MarkConnectedForRecalculation(observation);
                break;
        }
    }

    /// <summary>
    /// Follows observation, then inspection, then section. The inspection id is added to
    /// _checkedItems, so a second observation of the same inspection stops here.
    /// </summary>
    private void MarkConnectedForRecalculation(Observation observation)
    {
        Guid inspectionId = observation.InspectionId;
        SectionInspection inspection = _data.GetGisObject(inspectionId, EntityType.SectionInspection) as SectionInspection;
        if (_checkedItems.Add(inspection.Id))
        {
            MarkConnectedForRecalculation(inspection);
        }
    }

    /// <summary>
    /// Queues every section that GetNodeSections returns for the node, skipping ids already
    /// checked.
    /// </summary>
    private void MarkConnectedForRecalculation(Node node)
    {
        foreach (Section s in _data.GetNodeSections(node.Id))
        {
            if (_checkedItems.Add(s.Id))
            {
                _itemsToCheck.Enqueue(s);
            }
        }
    }

    /// <summary>
    /// Queues the single section that owns the inspection, unless its id was already checked.
    /// </summary>
    private void MarkConnectedForRecalculation(SectionInspection sectionInspection)
    {
        Section section = _data.GetGisObject(sectionInspection.SectionId) as Section;
        if (_checkedItems.Add(section.Id))
        {
            _itemsToCheck.Enqueue(section);
        }
    }

    /// <summary>
    /// Queues only the laterals of the section, not the section itself.
    /// </summary>
    private void MarkConnectedForRecalculation(Section section)
    {
        foreach (Section s in _data.GetSectionLaterals(section.Id))
        {
            if (_checkedItems.Add(s.Id))
            {
                _itemsToCheck.Enqueue(s);
            }
        }
    }

    /// <summary>
    /// Decides whether a protected node should be reported as skipped. Ordinal equal text means no
    /// change. Otherwise both shapes are parsed, and text that differs but gives similar vertices
    /// also counts as no change.
    /// </summary>
    private static bool WouldChangeShape(Node node, string shape)
    {
        if (string.Equals(shape, node.ShapeWKT, StringComparison.Ordinal))
        {
            return false;
        }

        // A null or whitespace target parses to null. That counts as a change, as does a node
        // without a parsed shape.
        var desired = string.IsNullOrWhiteSpace(shape) ? null : ShapeWKT.Parse(shape);
        return node.Shape is null || desired is null || !node.Shape.AreVerticesSimilar(desired);
    }

    /// <summary>
    /// Records a node shape change as a WCNode DTO holding only the id and WKT. The node's dirty
    /// state is then pointed at that DTO.
    /// </summary>
    private void ModifyNodeShape(Node node, string shape)
    {
        // Imported-data guard: skip automatic shape changes when protection is enabled.
        if (IsProtected(node))
        {
            // Protected nodes never get a DTO. They are listed as skipped only when the requested
            // shape would really differ, and their recalculation state is cleared either way so
            // the node no longer counts as pending.
            if (WouldChangeShape(node, shape))
            {
                _skippedProtectedNodeIds.Add(node.Id);
                logger.Debug($"Node {node.Id} with key {node.Key} is protected (imported). Automatic shape change to {shape} skipped.");
            }
            node.ClearAutomaticRecalculationState();
            return;
        }

        WCNode mqNode;
        // The C# string == is ordinal. Unlike WouldChangeShape, text that differs only in
        // formatting counts as a change and produces a new DTO.
        if (shape != node.ShapeWKT)
        {
            mqNode = DTOFactory.PrepareEntity(EntityType.Node, null) as WCNode;
            mqNode.m_id = node.Id;
            mqNode.OBJ_Shape_WKT = shape;
            // Replaces any DTO already stored for this node, including one supplied by
            // CalculateChanges, with this shape-only DTO.
            _modifiedData[node.Id] = mqNode;
            node.SetDirty(mqNode);
        }
        else
        {
            // When the text is unchanged, no DTO is created. An existing WCNode entry is only
            // brought in line, and a node without one stays out of the output.
            if (_modifiedData.GetValueOrDefault(node.Id) is WCNode mqNodeEntity)
            {
                mqNodeEntity.OBJ_Shape_WKT = shape;
            }
        }
    }

    /// <summary>
    /// Same pattern as ModifyNodeShape, with no protection check. OBJ_Type is also copied into the
    /// new DTO.
    /// </summary>
    private void ModifySectionShape(Section section, string shape)
    {
        WCSection mqSection;
        if (shape != section.ShapeWKT)
        {
            mqSection = DTOFactory.PrepareEntity(EntityType.Section, null) as WCSection;
            mqSection.m_id = section.Id;
            mqSection.OBJ_Shape_WKT = shape;
            mqSection.OBJ_Type = section.Type;
            _modifiedData[section.Id] = mqSection;
            section.SetDirty(mqSection);
        }
        else
        {
            if (_modifiedData.GetValueOrDefault(section.Id) is WCSection mqSectionDTO)
            {
                mqSectionDTO.OBJ_Shape_WKT = shape;
            }
        }
    }

    /// <summary>
    /// Same create-or-refresh pattern for section observations. Passing null WKT clears the shape
    /// when the observation currently has one.
    /// </summary>
    private void ModifyObservationShape(Observation observation, string shape)
    {
        WCSectionObservation mqObs;
        if (shape != observation.ShapeWKT)
        {
            mqObs = DTOFactory.PrepareEntity(EntityType.SectionObservation, null) as WCSectionObservation;
            mqObs.m_id = observation.Id;
            mqObs.OBS_Shape_WKT = shape;
            _modifiedData[observation.Id] = mqObs;
            observation.SetDirty(mqObs);
        }
        else
        {
            if (_modifiedData.GetValueOrDefault(observation.Id) is WCSectionObservation mqObsDTO)
            {
                mqObsDTO.OBS_Shape_WKT = shape;
            }
        }
    }

    /// <summary>
    /// Always creates and stores a DTO without comparing to the current shape. Every processed job
    /// position therefore ends up in the output, even with null WKT.
    /// </summary>
    private void ModifyJosPositionShape(JobPosition jobPosition, string shape)
    {
        WCJobPosition mqJobPos = DTOFactory.PrepareEntity(EntityType.JobPosition, null) as WCJobPosition;
        mqJobPos.m_id = jobPosition.Id;
        mqJobPos.POS_Shape_WKT = shape;
        _modifiedData[jobPosition.Id] = mqJobPos;
        jobPosition.SetDirty(mqJobPos);
    }

    /// <summary>
    /// Node observations also skip the comparison, so every call produces a DTO.
    /// </summary>
    private void ModifyObservationShape(NodeObservation observation, string shape)
    {
        MQNodeObservation mqObs = DTOFactory.PrepareEntity(EntityType.NodeObservation, null) as MQNodeObservation;
        mqObs.m_id = observation.Id;
        mqObs.OBS_Shape_WKT = shape;
        _modifiedData[observation.Id] = mqObs;
        observation.SetDirty(mqObs);
    }

    /// <summary>
    /// Same create-or-refresh pattern as sections. Null WKT, used when an inspection has no
    /// observations or no cover, clears a stored shape.
    /// </summary>
    private void ModifyInspectionShape(SectionInspection inspection, string shape)
    {
        WCSectionInspection mqInspection;
        if (shape != inspection.ShapeWKT)
        {
            mqInspection = DTOFactory.PrepareEntity(EntityType.SectionInspection, null) as WCSectionInspection;
            mqInspection.m_id = inspection.Id;
            mqInspection.INS_Shape_WKT = shape;
            _modifiedData[inspection.Id] = mqInspection;
            inspection.SetDirty(mqInspection);
        }
        else if (_modifiedData.GetValueOrDefault(inspection.Id) is WCSectionInspection mqInspectionDTO)
        {
            mqInspectionDTO.INS_Shape_WKT = shape;
        }
    }

    /// <summary>
    /// Node inspections always produce a DTO, with no comparison.
    /// </summary>
    private void ModifyInspectionShape(NodeInspection inspection, string shape)
    {
        MQNodeInspection mqNodeInspection = DTOFactory.PrepareEntity(EntityType.NodeInspection, null) as MQNodeInspection;
        mqNodeInspection.m_id = inspection.Id;
        mqNodeInspection.INS_Shape_WKT = shape;
        _modifiedData[inspection.Id] = mqNodeInspection;
        inspection.SetDirty(mqNodeInspection);
    }

    private void RemoveIncompleteData(DataPackage recalculationPackage)
    {
        // Iterates over a ToList snapshot so that Remove on the package collection does not break
        // the enumeration.
        foreach (Section section in recalculationPackage.Sections.ToList())
        {
            _data.GetPipeNodes(section, out Node usNode, out Node dsNode);

            // We just have to try our best to recalculate and remain faithful to the DB. 
            // If not possible, then remove for future recalculation attempts.
            if (section.IsSectionType)
            {
                // Only section-type entries are checked. A section is dropped when an end node is
                // missing or has empty or "null" shape text, and the section's own stored shape is
                // not Valid. If either end can be resolved, or the stored shape is valid, it
                // stays.
                if (usNode is null || !IsShapeValid(usNode.ShapeWKT) ||
                    dsNode is null || !IsShapeValid(dsNode.ShapeWKT))
                {
                    // If there is no shape in database and cannot create one then remove it
                    if (section.Shape?.ShapeState != ShapeState.Valid)
                    {
                        recalculationPackage.Sections.Remove(section);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks text only, without parsing. Null, empty and the literal "null" in any letter case are
    /// invalid. For example "NULL" is invalid, while "   " counts as valid.
    /// </summary>
    private bool IsShapeValid(string wkt)
    {
        bool valid = true;
        if (string.IsNullOrEmpty(wkt))
        {
            valid = false;
        }
        else if (wkt.Equals("null", StringComparison.InvariantCultureIgnoreCase))
        {
            valid = false;
        }
        return valid;
    }


    /// <summary>
    /// The order matters because each step can add to collections that later steps visit. For
    /// example, an observation's parent inspection is added in the first step, and the second step
    /// then adds that inspection's section and the section's job positions.
    /// </summary>
    private void ProcessChildObjects(DataPackage package)
    {
        MarkRelatedObjectsForUpdate(package.Observations, package);
        MarkRelatedObjectsForUpdate(package.Inspections, package);
        MarkRelatedObjectsForUpdate(package.NodeParts, package);
        MarkRelatedObjectsForUpdate(package.NodeObservations, package);
        MarkRelatedObjectsForUpdate(package.NodeInspections, package);
        MarkRelatedObjectsForUpdate(package.NodeEntries, package);
        MarkRelatedObjectsForUpdate(package.Nodes, package);
        MarkRelatedObjectsForUpdate(package.Sections.Where(gisObj => gisObj.IsSectionType), package);
    }

    private void MarkRelatedObjectsForUpdate(IEnumerable<IGisObject> gisCollection, DataPackage package)
    {
        // The count is taken once and ElementAt re-enumerates the sequence on each pass. Items
        // added during this call beyond the starting count are not visited here, and the Where
        // filter for sections is evaluated again on each access.
        for (int i = gisCollection.Count(), j = 0; j < i; j++)
        {
            var gisObject = gisCollection.ElementAt(j);
            MarkParent(package, gisObject);
            MarkRelated(package, gisObject);
        }
    }

    private void MarkRelated(DataPackage package, IGisObject gisObject)
    {
        switch (gisObject)
        {
            case Observation obs:
                // Only connection observations link to a lateral. The lateral's lateral references
                // are refreshed before it joins the package, so its own laterals are up to date.
                if (obs.IsConnection)
                {
                    Section lateral = _data.GetGisObject(obs.LateralReference, EntityType.Section) as Section;
                    if (lateral is not null && !package.Sections.Contains(lateral))
                    {
                        _data.UpdateSectionLateralsReference(lateral);
                        if (!package.Sections.Contains(lateral))
                        {
                            package.Sections.Add(lateral);
                        }
                    }
                }
                break;
            // A section pulls in all of its laterals, because their start points sit on its
            // geometry.
            case Section pipe:
                foreach (Section lateral in _data.GetSectionLaterals(pipe.Id))
                {
                    if (!package.Sections.Contains(lateral))
                    {
                        package.Sections.Add(lateral);
                    }
                }
                break;
            // A node pulls in every attached section with no Contains check first.
            case Node manhole:
                foreach (Section pipe in _data.GetNodeSections(manhole.Id))
                {
                    package.Sections.Add(pipe);
                }
                break;
        }

    }

    private void MarkParent(DataPackage package, IGisObject gisObject)
    {
        // A parent that cannot be found gives a null entity type, which matches no case, so
        // nothing is added.
        IGisObject parent = _data.GetGisObject(gisObject.ParentId, gisObject.ParentType);
        switch (parent?.EntityType)
        {
            case EntityType.SectionObservation:
            case EntityType.JobPosition:
                // Cannot add ConnectionPointPart or latter left part correctly without full refresh
                return;
            case EntityType.Section:
                // If geosensor shape then parent doesn't need to be recalculated
                if (gisObject.EntityType == EntityType.SectionInspection && gisObject.Shape?.Measurement == MeasurementType.Geosensor)
                {
                    // An inspection measured by geosensor carries its own shape, so its section is
                    // not added.
                    break;
                }

                Section section = (Section)parent;
                // If the section is already in the package, its job positions are not added again
                // here either.
                if (package.Sections.Contains(parent))
                {
                    break;
                }

                package.Sections.Add(section);
                // Job positions are cut from inspection shapes, so they follow their section into
                // the package.
                foreach (JobPosition jobPos in _data.GetSectionJobPositions(section.Id))
                {
                    package.JobPositions.Add(jobPos);
                }
                break;
            case EntityType.SectionInspection:
                if (package.Inspections.Contains(parent))
                {
                    break;
                }

                package.Inspections.Add((SectionInspection)parent);
                break;
            case EntityType.Node:
                if (package.Nodes.Contains(parent))
                {
                    break;
                }

                package.Nodes.Add((Node)parent);
                break;
            // A node inspection is added and then followed up to its own parent, so a node
            // observation also pulls in the node it belongs to.
            case EntityType.NodeInspection:
                if (package.NodeInspections.Contains(parent))
                {
                    break;
                }

                package.NodeInspections.Add((NodeInspection)parent);
                MarkParent(package, parent);
                break;
        }
    }

    private void ProcessNodes(HashSet<Node> nodes)
    {
        foreach (Node node in nodes)
        {
            // Each node is isolated, so an exception is logged with the node's key and id and the
            // remaining nodes are still processed.
            try
            {
                CalculateNodeInspectionsAndObservationsShapePoints(node);
            }
            catch (Exception ex)
            {
                logger?.Exception(ex, $"Error while processing node. Key={node?.Key}, Pk={node?.Id}");
            }
        }
    }

    /// <summary>
    /// Places node inspections at the node's stored cover point and their observations relative to
    /// it. When no cover point exists, all of them are cleared.
    /// </summary>
    private void CalculateNodeInspectionsAndObservationsShapePoints(Node node)
    {
        // Uses the stored chamber position, not the dirty one, so node moves made later in this
        // run are not reflected here.
        Point3D? topOfWellAltitude = node.ChamberAtCoverLevel;
        foreach (var nodeInsp in node.Inspections)
        {
            List<NodeObservation> observations = _data.GetGisObjects(EntityType.NodeObservation, nodeInsp.Id) as List<NodeObservation>;
            // If inspection shape is null, it means there is no cover altitude and defect depths
            if (topOfWellAltitude.HasValue)
            {
                Point3D cover = topOfWellAltitude.Value;
                nodeInsp.ShapeDirty = new PointShape(topOfWellAltitude.Value);
                // The inspection point is written only when it is not similar to the stored one.
                // This keeps tiny differences from producing DTOs.
                if (nodeInsp.Shape?.AreVerticesSimilar(nodeInsp.ShapeDirty) != true)
                {
                    string wktInsp = nodeInsp.ShapeDirty.ToWKTString(nodeInsp.Shape?.Measurement);
                    ModifyInspectionShape(nodeInsp, wktInsp);
                }

                // Calculate where the observations are located
                foreach (var observation in observations)
                {
                    if (observation.Shape != null)
                    {
                        // Changes the measurement type on the stored shape object itself, before
                        // any comparison.
                        observation.Shape.Measurement = MeasurementType.Observations;
                    }
                    // For a polygon node the observation goes to the closest point on the polygon
                    // to its current shape, with Z set to the raw Depth value. The point is
                    // written whenever a closest point exists, and ModifyObservationShape drops it
                    // when the text is unchanged.
                    if (node.Shape is PolygonShape polyShape)
                    {
                        //If the node is a polygon then calculate the position of the observation on the edge of the polygon shape of the node,
                        //Also, there may be rotation of the node cover. At the moment not supported automatically

                        Point3D? shapeOfObservation = Calculations.ClosestPointOnShape(observation.Shape, polyShape);
                        if (shapeOfObservation != null)
                        {
                            string wktObs = new PointShape(new Point3D(shapeOfObservation.Value.X, shapeOfObservation.Value.Y, observation.Depth)).ToWKTString();
                            ModifyObservationShape(observation, wktObs);
                        }
                    }
                    else
                    {
                        // For other node shapes the point sits at the cover X and Y, with Z equal
                        // to cover Z minus depth. For example, a cover at (100, 200, 50) with
                        // depth 2.5 gives (100, 200, 47.5).
                        observation.ShapeDirty = new PointShape(new Point3D(cover.X, cover.Y, cover.Z - observation.Depth));
                        // at first inspection insert it does not meet condition
                        if (observation.Shape == null || !observation.Shape.AreVerticesSimilar(observation.ShapeDirty))
                        {
                            string wktObs = observation.ShapeDirty.ToWKTString(MeasurementType.Observations);
                            ModifyObservationShape(observation, wktObs);
                        }
                    }
                }
            }
            else
            {
                // any other inspection does not have cover and depth of observations
                if (!string.IsNullOrWhiteSpace(nodeInsp.ShapeWKT))
                {
                    // Only inspections that currently have shape text are cleared, so ones already
                    // empty produce no DTO.
                    nodeInsp.ShapeDirty = null;
                    ModifyInspectionShape(nodeInsp, null);
                }
                // any other inspection's observations has to be removed
                foreach (var observation in observations)
                {
                    // Observations are cleared only when they have shape text. Their stored
                    // measurement is reset to Unknown first.
                    if (!string.IsNullOrWhiteSpace(observation.ShapeWKT))
                    {
                        if (observation.Shape != null)
                        {
                            observation.Shape.Measurement = MeasurementType.Unknown;
                        }

                        observation.ShapeDirty = null;
                        ModifyObservationShape(observation, null);
                    }
                }
            }
        }
    }

    private void ProcessPipes(IEnumerable<Section> sections)
    {
        foreach (Section pipe in sections)
        {
            ProcessPipe(pipe);
        }
    }

    /// <summary>
    /// Chooses how a section's geometry is rebuilt. A section flagged for recalculation without any
    /// 3D measurement is rebuilt from its nodes and observations. Otherwise the existing shape is
    /// kept: the nodes are applied, then inspections and observations are placed along it, and
    /// finally the end nodes are moved to it.
    /// </summary>
    private void ProcessPipe(Section section)
    {
        try
        {
            // An unset option counts as false.
            if (_options.FixReversedPipeShape.GetValueOrDefault())
            {
                FixReversedPipe(section);
            }

            // A section that has a 3D measurement never has its shape recomputed from
            // observations. It always takes the second path below.
            if (section.ShouldRecalculate && !SectionHas3DMeasurement(section))
            {
                // When exactly one end node has geometry, only the inspection and observations are
                // recalculated and the section shape is not written.
                if (ShouldCalculateSectionShapeFromObservations(section))
                {
                    HandleSectionShapeFromObservations(section);
                    return;
                }
                RecalculateSingleSection(section);
                return;
            }

            // The order matters. Nodes first create or rotate the section shape, inspections and
            // observations then use that shape, and the end nodes are moved last.
            HandleSectionNodesModified(section);
            CalculateInspectionsAndObservationsShapePoints(section);
            RecalculateSectionNodesShapes(section);
        }
        catch (Exception ex)
        {
            // Any exception for this section is logged with its key and id, and processing of
            // other sections continues.
            logger?.Exception(ex, $"Error while processing pipe. Key={section?.Key}, Pk={section?.Id}");
        }
    }

    /// <summary>
    /// Section shapes here run from the downstream node to the upstream node. A shape whose first
    /// point matches the upstream chamber and whose last point matches the downstream chamber is
    /// treated as reversed.
    /// </summary>
    private void FixReversedPipe(Section section)
    {
        _data.GetPipeNodes(section, out Node usNode, out Node dsNode);
        // Needs dirty shapes on both nodes and the section, plus at least two points, or there is
        // nothing to compare.
        if (usNode?.ShapeDirty is null || dsNode?.ShapeDirty is null || section?.ShapeDirty is null || section.ShapeDirty.Points.Count() < 2)
        {
            return;
        }

        Point3D? startPoint = usNode.ChamberAtCoverLevelDirty;
        Point3D? endPoint = dsNode.ChamberAtCoverLevelDirty;
        Point3D pipeEndPoint = section.ShapeDirty.Points.Last();
        Point3D pipeStartPoint = section.ShapeDirty.Points.First();

        // X and Y must each match within 0.01; Z is ignored. For example, upstream (10, 0),
        // downstream (20, 0) and shape (10, 0)→(20, 0) becomes (20, 0)→(10, 0).
        if (Abs(startPoint.Value.X - pipeStartPoint.X) < 0.01 &&
            Abs(startPoint.Value.Y - pipeStartPoint.Y) < 0.01 &&
            Abs(endPoint.Value.X - pipeEndPoint.X) < 0.01 &&
            Abs(endPoint.Value.Y - pipeEndPoint.Y) < 0.01)
        {
            // Reverses a copy, so the shape object the section referenced before is not changed.
            section.ShapeDirty = section.ShapeDirty.DeepCopy();
            section.ShapeDirty.ReverseShape();
            UpdateSectionIfRequired(section);
            logger.Info($"Section's shape is reversed. Fixing. OBJ_KEY={section.Key}, PK={section.Id}");
        }
    }

    private bool ShouldCalculateSectionShapeFromObservations(Section section)
    {
        _data.GetPipeNodes(section, out Node usNode, out Node dsNode);
        // XOR, so this is true only when exactly one end has a dirty shape. If both or neither do,
        // it is false.
        bool hasUsOrDsManhole = usNode?.ShapeDirty is not null ^ dsNode?.ShapeDirty is not null;
        bool isLateralWithEndObservation =
            _data.GetLateralEndObservation(section) is not null;
        return !isLateralWithEndObservation && hasUsOrDsManhole;
    }

    /// <summary>
    /// Only the latest inspection and its observations are updated on this path. The section's own
    /// shape stays as it is.
    /// </summary>
    private void HandleSectionShapeFromObservations(Section section)
    {
        RecalculateInspectionShapeFromObservations(section);
    }

    private bool SectionHas3DMeasurement(Section section)
    {
        // Scans all section inspections to collect this section's ids, then all section
        // measurements for a reference to any of them. Each call is linear in the total number of
        // both.
        HashSet<Guid> secinsps = new(_data.GetGisObjects(EntityType.SectionInspection).Where(secinsp => (secinsp as SectionInspection)?.SectionId == section.Id).Select(x => x.Id));
        return _data.GetGisObjects(EntityType.SectionMeasurement).OfType<SectionMeasurement>().Where(secmes => secinsps.Contains(secmes?.InspectionId ?? Guid.Empty)).Any();
    }

    /// <summary>
    /// Calculates applicable section shape and nodes shapes from observations
    /// </summary>
    /// <param name="section">Section to calculate</param>
    private void CalculateSectionShapeFromObservations(Section section, Observation endObs)
    {
        // Sets the section shape from its latest inspection and then fills in end nodes that have
        // no geometry.
        if (section == null || endObs == null)
        {
            return;
        }

        // With an abandoned end observation, the inspection shape is extended to the full pipe
        // length. Otherwise a copy of the inspection shape is used.
        section.ShapeDirty = endObs.CodeTypeFlags.HasFlag(CodeTypeFlag.AbandonedType) ?
                        CalculateSectionShapefromAbandonObs(section) : // Abandoned pipe calculation
                        section.LatestInspection.ShapeDirty?.DeepCopy(); // Normal pipe calculation

        // Inspection shapes run opposite to section shapes for upstream inspections, so those are
        // reversed to section orientation.
        if (section.ShapeDirty?.Points.Count() > 0 && !section.IsDownstreamInspection)
        {
            section.ShapeDirty.ReverseShape();
        }

        UpdateSectionIfRequired(section);

        if (section.ShapeDirty is null || section.ShapeDirty.Points?.Count() == 0)
        {
            return;
        }


        _data.GetPipeNodes(section, out Node usNode, out Node dsNode);

        // The upstream node is placed at the shape's last point and the downstream node at the
        // first. This matches the downstream-to-upstream orientation of section shapes.
        if (usNode != null && usNode.ShapeDirty is null)
        {
            // Assume the first point as top of wells
            var firstPoint = section.ShapeDirty.Points.Last();
            RecalculateSectionNode(usNode, firstPoint, section.FromNodeDepth);
        }


        if (dsNode != null && dsNode.ShapeDirty is null)
        {
            // Assume the last point as top of wells
            var lastPoint = section.ShapeDirty.Points.First();
            RecalculateSectionNode(dsNode, lastPoint, section.ToNodeDepth);
        }
    }

    private ShapeWKT CalculateSectionShapefromAbandonObs(Section pipe)
    {
        ShapeWKT shape = null;
        // Returns null unless the latest inspection's dirty shape is a line.
        if (pipe?.LatestInspection?.ShapeDirty is ILineShape abandonedInspectionShape)
        {
            _data.GetPipeNodes(pipe, out Node usNode, out Node dsNode);
            // Assume that the pipe is connected to the manhole "in the wrong direction" 
            // if the inspection is downstream or the upstream node's shape is missing
            bool isDownstream = pipe.IsDownstreamInspection || usNode?.ShapeDirty is null;
            // Extends from the downstream side when the inspection is downstream or the upstream
            // node has no geometry. The result is marked as derived from observations.
            shape = abandonedInspectionShape.ExtendShapeToLength(pipe.Length, isDownstream);
            if (shape != null)
            {
                shape.Measurement = MeasurementType.Observations;
            }
        }
        return shape;
    }

    private ShapeWKT GetRecalculatedSectionShape(Section section)
    {
        // Inspection shapes are not relevant here and only 2D points are used to determine the shape
        LineStringShape shape = CalculateSectionShapePoints(section);
        // Marks the rebuilt shape as derived from observations so later writes carry that
        // measurement type.
        if (shape != null)
        {
            shape.Measurement = MeasurementType.Observations;
        }
        return shape;
    }

    /// <summary>
    /// This method calculates shape from the determined points.
    /// </summary>
    private LineStringShape CalculateSectionShapePoints(Section section)
    {
        _data.GetPipeNodes(section, out Node usNode, out Node dsNode);
        // Uses node chambers lowered by pipe end depths, oriented by inspection direction. Without
        // a start point no shape can be built and null is returned.
        AdjustPipeToNodeDepth(section, usNode, dsNode, out Point3D? startPoint, out Point3D? endPoint);

        // The end point may be null, in which case the points come from the start point and the
        // observations alone. An unset disconnect option counts as true.
        if (startPoint is not null)
        {
            // p holds the inspection altitude shape points, having now X,Y and it's Z altitude values when viewd as 3D, yet not existing in real space
            List<Point3D> p = Calculations.CalcualteSectionShapePoints(startPoint.Value,
                    endPoint,
                    _data.GetObservations(section.LatestInspection, true),
                    null,
                    _options.DisconnectNodeFromSectionForAbandonedInspection ?? true)
                .ToList();
            return LineStringShape.Create(p.ToList());
        }
        return null;
    }

    /// <summary>
    /// Calculates the shape and observations in real 3D space.
    /// These values are the values to get the same values as user will see in the ValvaRia GUI
    /// </summary>
    private void CalculateInspectionsAndObservationsShapePoints(Section pipe)
    {
        // Places every inspection of the section along the section's dirty shape, or along its own
        // geosensor shape, and then places its observations.
        foreach (SectionInspection sInspection in pipe.Inspections)
        {
            List<Observation> observations = _data.GetObservations(sInspection);
            // An inspection without observations gets its shape cleared, if it had any text, and
            // is skipped.
            if (observations.Count == 0)
            {
                if (sInspection.ShapeWKT is not null) ModifyInspectionShape(sInspection, null);
                continue;
            }

            // The distance of the last observation in the list is used as the inspected length.
            double totalLength = observations.Last().Distance;
            // Geosensor
            ShapeWKT fullShape = (sInspection.Shape?.Measurement == MeasurementType.Geosensor && sInspection.ShapeDirty?.Points?.Count() > 0) ? sInspection.ShapeDirty : pipe.ShapeDirty;

            // Downstream inspections measure from the opposite end, so a reversed copy is used,
            // leaving the section's shape untouched.
            if (sInspection.Direction == InspectionDirection.DownStream)
            {
                fullShape = fullShape?.DeepCopy();
                fullShape?.ReverseShape();
            }

            try
            {
                if (fullShape is ILineShape shape)
                {
                    // Downstream inspections use FromOffset and others use ToOffset, falling back
                    // to the general Offset when that is null.
                    double? offset = (double?)(sInspection.Direction == InspectionDirection.DownStream ? pipe.FromOffset : pipe.ToOffset);
                    offset = offset.HasValue ? offset : pipe.Offset;
                    // A sub shape is cut only when the offset is positive. For example, a null
                    // ToOffset and an Offset of 0.5 give CreateSubShape(0.5, totalLength).
                    // Otherwise the full shape is used.
                    var longInspection = offset > 0 && totalLength >= 0 ? shape.CreateSubShape(offset.Value, totalLength) : fullShape as ShapeWKT;
                    if (longInspection is ILineShape longInspectionShape)
                    {
                        // A negative inspected length is trimmed as 0.
                        longInspection = longInspectionShape.TrimShapeToGivenDistance(totalLength > 0 ? totalLength : 0);
                    }
                    sInspection.ShapeDirty = longInspection;
                }

                // Stored inspection shapes are reversed relative to the direction used for
                // measuring. CalculateObservations reverses them back before placing observations.
                if (sInspection.ShapeDirty?.Points.Count() > 0)
                {
                    sInspection.ShapeDirty.ReverseShape();
                }

                if (sInspection.ShouldUpdate())
                {
                    string wktInsp = sInspection.ShapeDirty?.ToWKTString(MeasurementType.Unknown);
                    ModifyInspectionShape(sInspection, wktInsp);
                    sInspection.Updated = true;
                }

                // The geosensor flag comes from the stored shape's measurement type. Connection
                // observations on such shapes do not update laterals or connection nodes.
                CalculateObservations(sInspection, observations, sInspection.Shape?.Measurement == MeasurementType.Geosensor);
            }
            catch
            {
                //If the end point is outside the section, dnd section inspection is too short and we cannot extrapolate the shape
                //location is not relevant anymore
                sInspection.ValidationResult.Add(new GisObjectValidationItem(Model.Severity.Error, ValidationFlag.InvalidLength));
            }
        }
    }



    /// <summary>
    /// Calculates lateral connection point positions and CON Node positions if the shape does exist.
    /// </summary>
    /// <param name="inspection">Inspection that observations belong to</param>
    /// <param name="observations">Observations to calcualte</param>
    private void CalculateObservations(SectionInspection inspection, List<Observation> observations, bool isShapeA3DMeasurement = false)
    {
        // Returns without action for a null inspection.
        if (inspection == null)
        {
            return;
        }
        // Undoes the reversal applied when the inspection shape was stored, so observation
        // distances are measured from the inspection's start.
        var lineShape = inspection.ShapeDirty?.GetReversedCopy() as ILineShape;

        // Without an inspection shape, a copy of the section shape is used instead, reversed for
        // downstream inspections just as above.
        if (lineShape == null)
        {
            lineShape = (_data.GetGisObject(inspection.SectionId) as Section)?.ShapeDirty?.DeepCopy() as ILineShape;
            if (inspection.Direction == InspectionDirection.DownStream)
            {
                lineShape.ReverseShape();
            }
        }
        CalculateObservations(inspection, observations, lineShape, isShapeA3DMeasurement);
    }

    /// <summary>
    /// Calculates lateral connection point positions and CON Node positions if the shape does exist.
    /// </summary>
    /// <param name="inspection">Inspection that observations belong to</param>
    /// <param name="observations">Observations to calcualte</param>
    /// <param name="shape">Shape of the section having the required inspection aplied</param>
    /// <param name="isShapeA3DMeasurement">Is shape a Geosensor or 3DMeasurement</param>
    private double CalculateObservations(SectionInspection inspection, List<Observation> observations, ILineShape shape, bool isShapeA3DMeasurement = false)
    {
        // Returns the distance of the last observation handled, or 0 for an empty list.
        double distance = 0;
        foreach (Observation observation in observations)
        {
            distance = observation.Distance;
            CalculateSingleObservation(shape, observation, isShapeA3DMeasurement);

            // Connection validation runs after positioning, so it sees the new point and
            // directions.
            observation.ValidationResult.ValidateConnection(inspection, observation);
        }

        return distance;
    }

    /// <summary>
    /// Moves each end node to the matching end of the section shape. Protected nodes stay put and
    /// the pipe end is snapped onto them instead.
    /// </summary>
    private void RecalculateSectionNodesShapes(Section pipe)
    {
        if (pipe.ShapeDirty is null || pipe.ShapeDirty.Points.Count() == 0)
        {
            return;
        }

        //_data.GetGisObject returns null if object has been removed
        _data.GetPipeNodes(pipe, out Node usNode, out Node dsNode);
        // A missing node counts as dirty, so nothing moves unless both ends exist and neither has
        // pending changes.
        if ((usNode?.IsDirty ?? true) || (dsNode?.IsDirty ?? true))
        {
            return;
        }

        // Both end points are captured before either end changes. Snapping replaces only one end
        // index, so the captured value for the other end stays valid.
        Point3D usPointOfPipe = pipe.ShapeDirty.Points.First();
        Point3D dsPointOfPipe = pipe.ShapeDirty.Points.Last();

        // The upstream node uses the last point and FromNodeDepth. The downstream node below uses
        // the first point and ToNodeDepth.
        if (ShouldConnectSectionToNode(usNode, pipe))
        {
            if (IsProtected(usNode))
            {
                SnapSectionEndToProtectedNode(pipe, usNode, isFirstPoint: false);
            }
            else
            {
                RecalculateSectionNode(usNode, dsPointOfPipe, pipe.FromNodeDepth);
            }
        }

        if (ShouldConnectSectionToNode(dsNode, pipe))
        {
            if (IsProtected(dsNode))
            {
                SnapSectionEndToProtectedNode(pipe, dsNode, isFirstPoint: true);
            }
            else
            {
                RecalculateSectionNode(dsNode, usPointOfPipe, pipe.ToNodeDepth);
            }
        }
    }

    /// <summary>
    /// Moves the end point of a pipe onto the chamber of a protected node, which itself is not moved,
    /// and recalculates the related inspections and observations.
    /// </summary>
    /// <param name="pipe">The pipe to adjust</param>
    /// <param name="node">The protected node</param>
    /// <param name="isFirstPoint">Whether the first or the last point of the pipe is snapped</param>
    private void SnapSectionEndToProtectedNode(Section pipe, Node node, bool isFirstPoint)
    {
        // Uses the node's stored chamber, since a protected node's geometry is not recalculated.
        Point3D? top = node.ChamberAtCoverLevel;
        var shape = pipe.ShapeDirty;
        // Works only on line strings with at least two points. Other shapes leave the pipe
        // untouched, but the node's state is still cleared.
        if (top.HasValue && shape is LineStringShape && shape.Points.Count() >= 2)
        {
            int endIndex = isFirstPoint ? 0 : shape.Points.Count() - 1;
            Point3D current = shape.Points.ElementAt(endIndex);
            // Takes X and Y from the chamber and keeps the pipe's own Z. For example, end (5.00,
            // 3.00, 12.4) and chamber (5.20, 3.10, 15.0) give (5.20, 3.10, 12.4).
            Point3D target = new(top.Value.X, top.Value.Y, current.Z);
            if (!Calculations.ArePointsSimilar(current, target))
            {
                var corrected = shape.DeepCopy();
                corrected.ReplacePoint(endIndex, target);
                string wkt = corrected.ToWKTString(shape.Measurement);
                ModifySectionShape(pipe, wkt);
                pipe.ShapeDirty = corrected;
                // Inspections and observations are recalculated on the corrected shape, and
                // laterals are queued because their connection points may have moved.
                CalculateInspectionsAndObservationsShapePoints(pipe);
                MarkConnectedForRecalculation(pipe);
                _skippedProtectedNodeIds.Add(node.Id);
                logger?.Debug($"Section {pipe.Id} with key {pipe.Key} - end snapped to protected node {node.Id} with key {node.Key}. Shape updated to {wkt}");
            }
        }
        // Runs whether or not the pipe moved, so the protected node is never left pending.
        node.ClearAutomaticRecalculationState();
    }

    /// <summary>
    /// Moves or creates a node so that its chamber meets a pipe end, with the cover altitude
    /// derived from the pipe end altitude and depths.
    /// </summary>
    private void RecalculateSectionNode(Node node, Point3D pointToConnect, decimal? sectionDepthFromNodeCoverLevel)
    {
        if (node == null)
        {
            return;
        }

        // The dirty cover Z is used first, then the stored one.
        double? nodeCoverDirtyZ = node.CoverDirty?.Z ?? node.Cover?.Z;
        var totalShift = new Vector3D(0, 0, 0);


        // A height or invert altitude of 0 is treated as unknown. CON nodes have zero
        // cover-to-pipe depth, and other nodes default to a depth of 1 when the section gives
        // none.
        var nodeAltitudes = new SectionNodeAltitudes()
        {
            NodeHeight = node.Height == 0 ? null : (decimal?)node.Height,
            NodeCoverToPipeDepth = node.Type != "CON" ? sectionDepthFromNodeCoverLevel ?? 1 : 0,
            NodeInvertAltitude = node.InvertAltitude == 0 ? null : (decimal?)node.InvertAltitude,
            SectionAltitude = (decimal?)pointToConnect.Z
        };

        // Falls back to the current dirty chamber Z, or 0. This value is replaced only when
        // CalculateAltitudes succeeds and fills in a cover altitude.
        double pipeEndAltitude = node.ChamberAtCoverLevelDirty?.Z ?? 0;

        // However sometimes node cover altitute is of measurement '9999' and no nodes are connected. 
        //   When inspection was amended from  CSO File.
        // The method calculates the pipeEndAltitude only if less parameters are missing
        if (Tools.CalculateAltitudes(nodeAltitudes) && nodeAltitudes?.NodeCoverAltitude != null)
        {
            pipeEndAltitude = (double?)nodeAltitudes.NodeCoverAltitude ?? pipeEndAltitude;
        }

        pointToConnect = new Point3D(pointToConnect.X, pointToConnect.Y, pipeEndAltitude);

        // When a chamber already exists, the whole node shape is shifted by the difference between
        // the target and the chamber. For example, chamber (10, 10, 50) and target (10.3, 9.8,
        // 50.4) give a shift of (0.3, -0.2, 0.4).
        if (node.ChamberAtCoverLevelDirty is not null)
        {
            // This should cover X, Y because pipe first point is moved when node moves
            // First point of the section is then on the grid of manhole
            totalShift += pointToConnect - node.ChamberAtCoverLevelDirty.Value;
            // With this option the shift is horizontal only, so the example becomes (0.3, -0.2,
            // 0).
            if (_options.DoNotModifyZWhenRecalculating ?? false)
            {
                totalShift.Z = 0.0;
            }

            // Moves a copy so the previously referenced shape object is not changed.
            node.ShapeDirty = node.ShapeDirty.DeepCopy();
            node.ShapeDirty.Move(totalShift);
            if (node.ShapeDirty is MultiPointShape mShape)
            {
                // Multipoint chambers get their Z levels recomputed from the node height, or from
                // the cover-to-pipe depth. CON nodes use 0.
                node.ShapeDirty = ChamberService.GetShapeWithUpdatedZOfChamber(mShape, node.Type == "CON" ? 0 : (double)(nodeAltitudes.NodeHeight ?? nodeAltitudes.NodeCoverToPipeDepth ?? 0));
            }
        }
        else
        {
            //Position associated with cover altitude which is B-altitude
            Point3D positionOnPipe = pointToConnect + totalShift;

            // Just CON node's shape will  be calculated by this code
            if (nodeCoverDirtyZ.HasValue)
            {
                // With this option a new node keeps the existing cover Z instead of the pipe end
                // altitude.
                if (_options.DoNotModifyZWhenRecalculating ?? false)
                {
                    positionOnPipe.Z = nodeCoverDirtyZ.Value;
                }
            }
            node.ShapeDirty = NodeShapePointHelper.Cover.CreateNewShape(positionOnPipe, Tools.GetPipeEndDepth(node.Height != 0 ? (double?)node.Height : null, node.Type));
        }

        // A written change queues all sections on the node and returns. Otherwise the node's dirty
        // state is cleared.
        if (node.ShouldUpdate())
        {
            string wktNode = node.ShapeDirty?.ToWKTString(node.Shape?.Measurement ?? MeasurementType.Unknown);
            if (wktNode is not null)
            {
                ModifyNodeShape(node, wktNode);
                logger?.Debug($"Node {node.Id} with key {node.Key} - shape updated to {wktNode}");
                MarkConnectedForRecalculation(node);
                return;
            }
        }
        node.ClearDirty();
    }

    private void HandleSectionNodesModified(Section section)
    {
        // Reconciles the section with end nodes that were created or moved: it builds a missing
        // shape between them, then rotates each end that needs it.
        _data.GetPipeNodes(section, out Node usNode, out Node dsNode);

        // A section with no points gets a new shape only when both end nodes have a dirty chamber.
        if (section.ShapeDirty?.Points?.Any() != true && usNode is not null && usNode.ChamberAtCoverLevelDirty.HasValue && dsNode is not null && dsNode.ChamberAtCoverLevelDirty.HasValue)
        {
            // The altitude might change, request the AltitudeOfLowestPoint properties again...
            AdjustPipeToNodeDepth(section, usNode, dsNode, out Point3D? startPoint, out Point3D? endPoint, true);
            // With forceUpstream the start point is the downstream node's lowered chamber.
            Point3D p = startPoint.Value;
            Point3D? p2 = endPoint;

            var observations = _data.GetObservations(section.LatestInspection, true);
            var shapeStr = ShapeWKT.ToWKTString(Calculations.CalcualteSectionShapePoints(p, p2, observations, null, _options.DisconnectNodeFromSectionForAbandonedInspection ?? true).ToList(), WKTType.LINESTRING, MeasurementType.Unknown);
            ModifySectionShape(section, shapeStr);
        }

        // The upstream node rotates the section around its first point, moving the last point. The
        // downstream node does the reverse.
        if (ShouldRotateSectionToConnectedNode(usNode, section))
        {
            RotateSectionToConnectedNode(section, usNode, dsNode, true);
        }
        if (ShouldRotateSectionToConnectedNode(dsNode, section))
        {
            RotateSectionToConnectedNode(section, dsNode, usNode, false);
        }

    }

    private bool ShouldRotateSectionToConnectedNode(Node node, Section section)
    {
        // A null node, or one that is neither dirty nor updated on a section that was not updated,
        // needs no rotation.
        if (node is null || (node.IsDirty == false && node.Updated == false && section.Updated == false))
        {
            return false;
        }

        return ShouldConnectSectionToNode(node, section);
    }

    private bool ShouldConnectSectionToNode(Node node, Section section)
    {
        // When the disconnect option is explicitly false, every end connects. An unset option
        // falls through to the abandonment check. For example, an abandoned latest upstream
        // inspection detaches the From node.
        if (_options.DisconnectNodeFromSectionForAbandonedInspection == false)
        {
            return true;
        }
        if (IgnoreInspectionAbandonment)
        {
            return true;
        }
        return !IsSectionRefNodeDisconnected(section, node);
    }

    /// <summary>
    /// Does nothing unless the node, the depth and the altitude are all given.
    /// </summary>
    private void AdjustNodeCoordinates(Node node,
        double? minimumPipeDepth,
        double? altitudeOfSectionWithMinimumPipeDepth)
    {
        if (node is null || !minimumPipeDepth.HasValue || !altitudeOfSectionWithMinimumPipeDepth.HasValue)
        {
            return;
        }
        SectionNodeAltitudes nodeAltitudes;
        // A non-CON node whose shape has several points that are all equal is rebuilt at the
        // computed cover altitude. A node height of 0 is replaced by the default height for the
        // calculation.
        if (node.Type != "CON" && node.ShapeDirty?.Points.Count() > 1 && node.ShapeDirty.Points.Distinct().Count() == 1)
        {
            nodeAltitudes = new SectionNodeAltitudes()
            {
                NodeCoverToPipeDepth = (decimal?)minimumPipeDepth,
                SectionAltitude = (decimal?)altitudeOfSectionWithMinimumPipeDepth,
                NodeHeight = (decimal?)(node.Height == 0 ? Calculations.DefaultNodeHeight : node.Height),
            };
            Calculations.CalculateAltitudes(nodeAltitudes);
            if (nodeAltitudes.NodeCoverAltitude != null)
            {
                var center = new Point3D(node.ShapeDirty.Points.First().X, node.ShapeDirty.Points.First().Y, (double)nodeAltitudes.NodeCoverAltitude.Value);
                ModifyNodeShape(node, NodeShapePointHelper.Cover.CreateNewShape(center, node.Height).ToWKTString());
            }
        }
        // CON nodes are rebuilt as a zero-height cover at the altitude computed with zero depth.
        if (node.Type == "CON")
        {
            nodeAltitudes = new SectionNodeAltitudes()
            {
                NodeCoverToPipeDepth = 0,
                SectionAltitude = (decimal?)altitudeOfSectionWithMinimumPipeDepth
            };
            Calculations.CalculateAltitudes(nodeAltitudes);
            if (nodeAltitudes.NodeCoverAltitude != null)
            {
                var center = new Point3D(node.ShapeDirty.Points.First().X, node.ShapeDirty.Points.First().Y, (double)nodeAltitudes.NodeCoverAltitude.Value);
                ModifyNodeShape(node, NodeShapePointHelper.Cover.CreateNewShape(center, 0.0).ToWKTString());
            }
        }
    }

    /// <summary>
    /// Rotates and scales the section so its free end meets nodeToRotateTo. The other node's end
    /// acts as the pivot, and vertical parts are taken out and put back so they keep their heights.
    /// </summary>
    private void RotateSectionToConnectedNode(Section section, Node nodeToRotateTo, Node theOtherNode, bool rotateAroundFirst)
    {
        Point3D? final = nodeToRotateTo?.ChamberAtCoverLevelDirty;
        // A CON node is first moved onto the point of the first section observation that
        // references it. That point then becomes the target.
        if (nodeToRotateTo.Type == "CON")
        {
            // Scans every section observation, and only the first match is used.
            var obs = _data.GetGisObjects(EntityType.SectionObservation).OfType<Observation>().FirstOrDefault(x => x.CONNodeReference == nodeToRotateTo.Id);
            var obsLocation = obs?.ShapeDirty?.Points?.First();
            if (obsLocation.HasValue && nodeToRotateTo.ShapeDirty is not null && !Calculations.ArePointsSimilar(nodeToRotateTo.ShapeDirty?.Points?.First() ?? new Point3D(), obsLocation.Value))
            {
                ModifyNodeShape(nodeToRotateTo, new PointShape(obsLocation.Value).ToWKTString());
                final = obs.ShapeDirty?.Points?.FirstOrDefault();
            }
        }
        // Without a target point there is nothing to rotate to. A CON node move made above is
        // kept.
        if (!final.HasValue)
        {
            return;
        }
        Point3D target = final.Value;

        // NOTE that using manhole height from the DB gives better results
        // target.Z will hold value of new depth in altitude
        // nodeToRotateTo.Height is the height of manhole where it will be connected

        // When moving NCD to manhole the altitude must not decrease more than the depth of the manhole.
        var p2 = Tools.GetPipeEndDepth(
            rotateAroundFirst
                ? section?.FromNodeDepth != null ? (double?)section?.FromNodeDepth : null
                : section?.ToNodeDepth != null
                    ? (double?)section?.ToNodeDepth
                    : null, nodeToRotateTo.Type);


        double newDepth = p2 ?? 0;

        // Lowers the target from chamber level to pipe level by the pipe end depth, using
        // FromNodeDepth when rotating around the first point and ToNodeDepth otherwise.
        target.Z -= newDepth;

        // Returns after any CON node move, since only the section shape is missing.
        if (section.ShapeDirty is null)
        {
            return;
        }


        // Works on a copy so the shape object referenced before is not changed.
        section.ShapeDirty = section.ShapeDirty.DeepCopy();
        var verticalParts = new List<LineStringShape.VerticalPart>();
        if (section.ShapeDirty is LineStringShape currentlyChangingShapeL)
        {
            verticalParts = currentlyChangingShapeL.CutOutVerticalParts();
        }

        // Recalculate nodes shapes, X,Y shape of node is calculated from section's shape X,Y
        // We need the other one
        var rotationPointXY = GetPointToRotateAround(section, theOtherNode);
        // No pivot is found when theOtherNode is null or is not an end of this section.
        if (!rotationPointXY.HasValue)
        {
            return;
        }
        section.ShapeDirty.Rotate(rotationPointXY.Value,
            rotateAroundFirst,
            target);
        section.ShapeDirty.ScaleXYToPoint(!rotateAroundFirst, target);

        // When rotating to the From node, the target is lowered further by the total height of the
        // removed vertical parts. Putting those parts back restores that height.
        if (nodeToRotateTo.Id == section.FromNodeReference)
        {
            target.Z -= verticalParts.Sum(x => x.Height);
        }

        // A second rotate-and-scale runs only when the moved end's Z still differs from the
        // target. The option controls whether Z may change.
        if (target.Z != (rotateAroundFirst ? section.ShapeDirty.Points.LastOrDefault().Z : section.ShapeDirty.Points.FirstOrDefault().Z))
        {
            section.ShapeDirty.RotateAndScale(rotateAroundFirst, target, _options.DoNotModifyZWhenRecalculating ?? false);
        }

        if (verticalParts != null && verticalParts.Any())
        {
            var changedShape = section.ShapeDirty as LineStringShape;
            changedShape?.PutVerticalPartsBack(verticalParts);
        }

        if (section.ShouldUpdate())
        {
            string wktNodes = section.ShapeDirty.ToWKTString();
            ModifySectionShape(section, wktNodes);
        }
    }

    /// <summary>
    /// Finds the pivot for rotation at rotationNode's end of the section. Returns null when the
    /// node is null or is not an end of the section.
    /// </summary>
    internal static Point3D? GetPointToRotateAround(Section section, Node rotationNode)
    {
        Point3D? manholeLevelOfSectionEndPoint = rotationNode?.ChamberAtCoverLevelDirty ?? rotationNode?.ChamberAtCoverLevel;
        var dir = rotationNode is not null ? GetSectionRefNodeDirection(section, rotationNode) : null;
        if (!dir.HasValue)
        {
            return null;
        }

        // The To node's end is the first point and the From node's end is the last.
        Point3D actualNodeEndPointOnSection = dir == InspectionDirection.DownStream ? section.ShapeDirty.Points.First() : section.ShapeDirty.Points.Last();
        // A detached end pivots on the section's own end point rather than on the node chamber.
        if (IsSectionRefNodeDisconnected(section, dir.Value))
        {
            return actualNodeEndPointOnSection;
        }

        // Prefers the node's dirty chamber, then the stored chamber, then the section end point.
        return manholeLevelOfSectionEndPoint ?? actualNodeEndPointOnSection;
    }

    /// <summary>
    /// A null section or node, or a node that is not an end of the section, counts as disconnected.
    /// </summary>
    private static bool IsSectionRefNodeDisconnected(Section section, Node node)
    {
        if (section is null || node is null)
        {
            return true;
        }

        var dir = GetSectionRefNodeDirection(section, node);
        if (!dir.HasValue)
        {
            return true;
        }

        return IsSectionRefNodeDisconnected(section, dir.Value);
    }

    private static InspectionDirection? GetSectionRefNodeDirection(Section section, Node node)
    {
        if (node != null)
        {
            // The From node maps to UpStream and the To node to DownStream. If both references are
            // the same node, UpStream wins because FirstOrDefault takes the first.
            return new[] {
                    new { Direction = InspectionDirection.UpStream, NodeId = section.FromNodeReference },
                    new { Direction = InspectionDirection.DownStream, NodeId = section.ToNodeReference }
                }.FirstOrDefault(x => x.NodeId == node.Id)?.Direction;
        }

        return default;
    }

    private static bool IsSectionRefNodeDisconnected(Section section, InspectionDirection direction)
    {
        // The latest inspection is taken by date. Nullable keys sort null lowest, so undated
        // inspections come after dated ones here. A section with no inspections is never
        // disconnected.
        SectionInspection inspection = section.Inspections.OrderByDescending(x => x?.InspectionDate).FirstOrDefault();
        return inspection?.IsAbandoned == true && inspection.Direction == direction;
    }

    /// <summary>
    /// Calculates single observation from shape point
    /// </summary>
    /// <param name="lineStringShape">Shape of the section</param>
    private void CalculateSingleObservation(ILineShape lineStringShape, Observation observation, bool isShapeA3DMeasurement = false)
    {
        // With a null line shape the observation's dirty shape is cleared, and the stored
        // measurement is still reset.
        if (lineStringShape != null)
        {
            //!!!IMPORTANT: if the observation's distance is equal or larger than the shape length supplied, then
            //we would get the end point of the shape.
            var obsPoint = lineStringShape.GetPointOnShape(observation.Distance, true);
            // Connection observations update their directions, possibly queue their lateral, and
            // position the connection node. On 3D measurement shapes none of this happens and only
            // the point is set.
            if (observation.IsConnection && !isShapeA3DMeasurement)
            {
                var pipeDir = ((ShapeWKT)lineStringShape).GetShapeDirectionAtGivenDistance(observation.Distance);
                var currentDir = observation.LateralDirection;

                observation.ParentPipeDirection = pipeDir;
                // Turns the pipe direction to the clock position by 180 minus the joint angle,
                // around the Z axis. For example, a joint angle of 45 gives 135.
                observation.LateralDirection = pipeDir.TransitionTo(observation.ClockPosition, 180 - observation.JointAngle, new Vector3D(0, 0, 1));

                var cnnLateral = _data.GetPipe(observation.LateralReference);
                if (cnnLateral != null)
                {
                    // The lateral's start is its last point when its From node is the
                    // observation's connection node, and its first point otherwise.
                    Point3D? startPointOfLateral = cnnLateral.FromNodeReference == observation.CONNodeReference ? cnnLateral.ShapeDirty?.Points.LastOrDefault() : cnnLateral.ShapeDirty?.Points.FirstOrDefault();
                    bool pointChanged = startPointOfLateral.HasValue ? !Calculations.ArePointsSimilar(obsPoint, startPointOfLateral.Value) : true;
                    // The lateral is queued directly, without checking _checkedItems, whenever its
                    // direction or start point changed or it has no shape yet. It can therefore be
                    // processed again within one drain.
                    if ((currentDir != observation.LateralDirection) || pointChanged)
                    {
                        _itemsToCheck.Enqueue(cnnLateral);
                    }
                }

                SetCONPositionIfPossible(observation, obsPoint);
            }
            observation.ShapeDirty = new PointShape(obsPoint);
        }
        else
        {
            observation.ShapeDirty = null;
        }

        // The stored measurement is set to Unknown before the WKT is built, so observation WKT is
        // always written with Unknown.
        if (observation.Shape != null)
        {
            observation.Shape.Measurement = MeasurementType.Unknown;
        }

        if (observation.ShouldUpdate())
        {
            string wkt = observation.ShapeDirty?.ToWKTString(observation.Shape?.Measurement);
            ModifyObservationShape(observation, wkt);
        }
    }
    /// <summary>
    /// Resolves the connection node of a connection observation. The explicit reference is used
    /// only when it points to a CON node; otherwise the lateral's end nodes are searched.
    /// </summary>
    private Node GetObservationConnectionNode(Observation observation)
    {
        Node node = null;
        // Prefer ConnectionNode reference
        if (observation.CONNodeReference != Guid.Empty)
        {
            Node r = _data.GetGisObject(observation.CONNodeReference, EntityType.Node) as Node;
            node = r?.Type == "CON" ? r : null;
        }

        if (node == null)
        {
            Section connectedLateral = _data.GetGisObject(observation.LateralReference, EntityType.Section) as Section;
            if (connectedLateral == null)
            {
                return null;
            }

            // Looks up both end nodes of the lateral and drops the ones not found.
            var nodes = new[] {
                    connectedLateral.FromNodeReference,
                    connectedLateral.ToNodeReference
                }.Select(nodeId => _data.GetGisObject(nodeId, EntityType.Node) as Node).Where(node => node != null).ToArray();

            if (nodes.Any())
            {
                // Exactly one CON end is taken as the connection node. Otherwise the lateral's To
                // node is used, which covers two CON ends, none, or a To node that was not found
                // (giving null).
                var cons = nodes.Where(node => node.Type == "CON");
                if (cons.Count() == 1)
                {
                    node = cons.First();
                }
                else
                {
                    node = nodes.FirstOrDefault(node => node.Id == connectedLateral.ToNodeReference);
                }
            }
            else
            {
                return null;
            }
        }

        return node;
    }

    private void SetCONPositionIfPossible(Observation observation, Point3D obsPoint)
    {
        // Returns early when no connection node can be resolved.
        Node conNode = GetObservationConnectionNode(observation);

        // No connection node, so there is no need to update it
        if (conNode == null)
        {
            return;
        }


        if (conNode != null)
        {
            // The CON node is placed exactly on the observation point. A protected CON node is not
            // moved by ModifyNodeShape.
            conNode.ShapeDirty = new PointShape(obsPoint);
            string wkt = conNode.ShapeDirty?.ToWKTString(conNode.Shape?.Measurement ?? MeasurementType.Unknown);
            if (wkt is not null && conNode.ShouldUpdate())
            {
                ModifyNodeShape(conNode, wkt);
                logger?.Debug($"Node {conNode.Id} with key {conNode.Key} - shape updated to {wkt}");
                return;
            }
        }
        conNode.ClearDirty();
    }

    private void RecalculateSingleSection(Section section)
    {
        // Laterals start from their connection observation or a node entry direction. Other
        // sections are built from their end nodes and observations.
        section.ShapeDirty = section.IsLateralType ? GetRecalculatedLateralShape(section) : CalculateSectionShapePoints(section);
        _data.GetPipeNodes(section, out Node usNode, out Node dsNode);
        // A null result leaves the section untouched for this pass.
        if (section.ShapeDirty is not null)
        {
            // LateralEndWithAbandonedInspection_CalculatedFromSectionMinorShift_PropertyShapeWrongLength test bug
            if ((_data.GetLateralEndObservation(section)?.CodeTypeFlags.HasFlag(CodeTypeFlag.AbandonedType) == true && dsNode?.ShapeDirty is null || usNode?.ShapeDirty is null))
            {
                // This parses as (abandoned end observation and no downstream node geometry) or no
                // upstream node geometry. In either case the shape is extended to the section
                // length from the non-downstream side.
                var shape = (section.ShapeDirty as LineStringShape)?.ExtendShapeToLength(section.Length, false);
                section.ShapeDirty = shape ?? section.ShapeDirty;
            }

            // Shapes built in inspection order are reversed for downstream inspections to get
            // section orientation.
            if (section.ShapeDirty.Points.Count() > 0 && section.IsDownstreamInspection)
            {
                section.ShapeDirty.ReverseShape();
            }

            // Recalculate nodes shapes, X,Y shape of node is calculated from section's shape X,Y
            section.ShapeDirty.Measurement = MeasurementType.Observations;
            CalculateInspectionsAndObservationsShapePoints(section);
            // Inspections are placed on the new dirty shape before it is written. Writing it also
            // queues the section's laterals.
            UpdateSectionIfRequired(section);
        }
    }


    private void RecalculateInspectionShapeFromObservations(Section pipe)
    {
        // Only the latest inspection is recalculated on this path.
        SectionInspection inspection = pipe.LatestInspection;
        ShapeWKT wkt = pipe.IsLateralType ? GetRecalculatedLateralShape(pipe) : GetRecalculatedSectionShape(pipe);

        if (pipe.IsLateralType && _data.GetLateralConnectionObservation(pipe) is not null)
        {
            if (pipe.ToOffset > 0)
            {
                // When ToOffset is positive, CalculateUpstreamLateralPoints puts the connection
                // point first. Dropping it makes the inspection start at the offset start point.
                wkt = LineStringShape.Create(wkt.Points.Skip(1));
            }
        }
        // The inspection gets a reversed copy, while observations are placed along the unreversed
        // shape below.
        inspection.ShapeDirty = wkt?.DeepCopy();
        if (inspection.ShapeDirty?.Points.Count() > 0)
        {
            inspection.ShapeDirty.ReverseShape();
        }

        if (inspection.ShouldUpdate())
        {
            string wktInsp = inspection.ShapeDirty?.ToWKTString(MeasurementType.Observations);
            ModifyInspectionShape(inspection, wktInsp);
            inspection.Updated = true;
        }

        List<Observation> observations = _data.GetObservations(inspection, false);
        CalculateObservations(inspection, observations, wkt as ILineShape);
    }

    private ShapeWKT GetRecalculatedLateralShape(Section lateral)
    {
        // Downstream lateral inspections are tried directly. If that yields nothing, the
        // observations are inverted to upstream order, calculated as upstream, and the result is
        // reversed back.
        if (lateral.IsDownstreamInspection)
        {
            ShapeWKT shape = CalculateDownstreamLateralPoints(lateral);
            if (shape is null)
            {
                // Sometimes reordering observation to work as if it was upstream is the only way
                List<Observation> observationsCopyInvertedToUpstream = CreateObservationsCopyInvertedToUpstream(lateral.LatestInspection.Id);
                shape = CalculateUpstreamLateralPoints(lateral, observationsCopyInvertedToUpstream);
                shape?.ReverseShape();
            }
            return shape;
        }
        return CalculateUpstreamLateralPoints(lateral, _data.GetObservations(lateral.LatestInspection, true));
    }

    private List<Observation> CreateObservationsCopyInvertedToUpstream(Guid inspectionId)
    {
        List<Observation> observationsCopyInvertedToUpstream = [];
        // Sorted by descending distance, so the first entry gives the total length used for every
        // inversion.
        List<Observation> observations = _data.GetObservations(inspectionId).OrderByDescending(obs => obs.Distance).ToList();

        if (observations.Count == 0)
        {
            return observationsCopyInvertedToUpstream;
        }
        // An empty list returns early, so observations[0] is only read when something exists.
        double totalLength = observations[0].Distance;

        foreach (Observation observation in observations)
        {
            observationsCopyInvertedToUpstream.Add(observation.GetInvertedObservation(totalLength));
        }

        return observationsCopyInvertedToUpstream;
    }

    private LineStringShape CalculateDownstreamLateralPoints(Section lateral)
    {
        _data.GetPipeNodes(lateral, out Node usNode, out Node dsNode);
        AdjustPipeToNodeDepth(lateral, usNode, dsNode, out Point3D? startPoint, out Point3D? endPoint);

        // The start direction comes from the upstream node's entry bend clock. Without a start
        // point, and with neither an end point nor a direction, no shape can be built.
        Vector3D? direction = usNode is not null ? GetPipeDirectionFromNodeEntry(usNode, lateral.Id) : null;
        //Not possible to create lateral shape
        if (!startPoint.HasValue || (!endPoint.HasValue && !direction.HasValue))
        {
            return null;
        }
        var listP2 = Calculations.CalcualteSectionShapePoints(
           startPoint.Value,
           endPoint,
           _data.GetObservations(lateral.LatestInspection, true),
           direction, _options.DisconnectNodeFromSectionForAbandonedInspection ?? true)
            .ToList();

        return LineStringShape.Create(listP2);
    }

    private LineStringShape CalculateUpstreamLateralPoints(Section lateral, List<Observation> observations)
    {
        _data.GetPipeNodes(lateral, out Node usNode, out Node dsNode);
        // Forced upstream, the start is the downstream node's lowered chamber and the end is the
        // upstream node's. The connection observation below can replace the start.
        AdjustPipeToNodeDepth(lateral, usNode, dsNode, out Point3D? startPoint, out Point3D? endPoint, true);

        Vector3D? direction = null;
        Observation connectionObservation = _data.GetLateralConnectionObservation(lateral);
        List<Point3D> connectionObservationPoints = [];

        if (connectionObservation?.ShapeDirty?.Points.Count() > 0)
        {
            // The observation's lateral direction is used unless its joint angle was defaulted and
            // an end point exists. A zero-length direction counts as none.
            if (!connectionObservation.JointAngleDefaulted || !endPoint.HasValue)
            {
                direction = connectionObservation.LateralDirection.GetValueOrDefault().Length > 0 ? connectionObservation.LateralDirection : null;
            }
            startPoint = connectionObservation.ShapeDirty?.Points.First();
            // added point from to distance to connection point
            if (lateral.ToOffset > 0)
            {
                // With a positive ToOffset, the connection point is put first and the start moves
                // to the point returned by GetRap, keeping the connection point when that returns
                // null.
                connectionObservationPoints.Add(connectionObservation.ShapeDirty.Points.First());
                Vector3D parentInspectionDir = Calculations.GetParentInspectionDirectionAtObservation(_data, connectionObservation);
                startPoint = Measurement3DCalculations.GetRap(lateral, connectionObservation, parentInspectionDir) ?? startPoint;
            }
        }
        else
        {
            // Without a connection point and without both end points, the direction comes from the
            // downstream node's entry. Downstream inspections then shift the start along it.
            if (!startPoint.HasValue || !endPoint.HasValue)
            {
                direction = dsNode is not null ? GetPipeDirectionFromNodeEntry(dsNode, lateral.Id) : null;

                if (lateral.IsDownstreamInspection && lateral.Length > 0 && startPoint.HasValue)
                {
                    startPoint = GetStartPointFromObservation(lateral, direction, startPoint.Value) ?? startPoint;
                }
            }
            // This warning is added whenever no connection point exists, even when both end points
            // are known.
            lateral.ValidationResult.Add(new GisObjectValidationItem(Model.Severity.Warning, ValidationFlag.LateralMissingStartObservation));
        }
        if (!direction.HasValue)
        {
            lateral.ValidationResult.Add(new GisObjectValidationItem(Model.Severity.Warning, ValidationFlag.LateralMissingStartDirection));
        }

        // Same minimum as the downstream case: a start point plus either an end point or a
        // direction.
        if (!startPoint.HasValue || (!endPoint.HasValue && !direction.HasValue))
        {
            return null;
        }

        var listP2 = connectionObservationPoints
            .Concat(Calculations.CalcualteSectionShapePoints(
                startPoint.Value,
                endPoint,
                observations,
                direction,
                _options.DisconnectNodeFromSectionForAbandonedInspection ?? true))
            .ToList();

        return LineStringShape.Create(listP2);
    }

    /// <summary>
    /// Adjust pipe start and end point by pipe's depth
    /// </summary>
    /// <param name="pipe">Pipe to adjust</param>
    /// <param name="usNode">Upstream node</param>
    /// <param name="dsNode">Downstream node</param>
    /// <param name="startPoint">Start point of pipe</param>
    /// <param name="endPoint">End point of pipe</param>
    /// <param name="forceUpstream">Treat the pipe as inspected upstream</param>
    internal static void AdjustPipeToNodeDepth(Section pipe, Node usNode, Node dsNode, out Point3D? startPoint, out Point3D? endPoint, bool forceUpstream = false)
    {
        // A node with an empty dirty shape is treated as having no chamber.
        Point3D? usNodeChamberAltitude = usNode?.ShapeDirty?.Points?.Count() == 0 ? null : usNode?.ChamberAtCoverLevelDirty;
        Point3D? dsNodeChamberAltitude = dsNode?.ShapeDirty?.Points?.Count() == 0 ? null : dsNode?.ChamberAtCoverLevelDirty;

        // Downstream inspections, unless forced upstream, run from the upstream chamber to the
        // downstream one; otherwise the order is reversed.
        startPoint = pipe?.IsDownstreamInspection == true && forceUpstream == false ? usNodeChamberAltitude : dsNodeChamberAltitude;
        endPoint = pipe?.IsDownstreamInspection == true && forceUpstream == false ? dsNodeChamberAltitude : usNodeChamberAltitude;

        // IF a section1 has both nodes and a section2 has just one node, then section1 should have wider depth
        double fromNodeDepth = Tools.GetPipeEndDepth(pipe?.FromNodeDepth != null ? (double?)pipe.FromNodeDepth : null, usNode?.Type) ?? Tools.GetNodeHeight(usNode);
        // Missing pipe end depths fall back to the node height. Each point is then lowered by the
        // depth of its own node. For example, forced upstream with a downstream chamber at (0, 0,
        // 50) and a To depth of 2.5 gives a start of (0, 0, 47.5).
        double toNodeDepth = Tools.GetPipeEndDepth(pipe?.ToNodeDepth != null ? (double?)pipe.ToNodeDepth : null, dsNode?.Type) ?? Tools.GetNodeHeight(dsNode);

        if (startPoint != null)
        {
            startPoint = new Point3D(startPoint.Value.X, startPoint.Value.Y, startPoint.Value.Z - (pipe?.IsDownstreamInspection == true && forceUpstream == false ? fromNodeDepth : toNodeDepth));
        }
        if (endPoint != null)
        {
            endPoint = new Point3D(endPoint.Value.X, endPoint.Value.Y, endPoint.Value.Z - (pipe?.IsDownstreamInspection == true && forceUpstream == false ? toNodeDepth : fromNodeDepth));
        }
    }

    /// <summary>
    /// Return altitued point on border of the node connected to its side
    /// </summary>
    /// <param name="pipe">The pipe that is connected to the node</param>
    /// <param name="node">The node</param>
    /// <returns>Position of pipe's start/end point</returns>
    internal static Point3D? GetNodePositionFromPipe(Section pipe, Node node)
    {
        // Returns null without a dirty shape, and also when the node is not an end of the pipe.
        if (pipe.ShapeDirty == null)
        {
            return null;
        }
        double depthFromNode;
        Point3D p3inPipe;

        // The reverse of AdjustPipeToNodeDepth: the From node's end is the last point, raised by
        // FromNodeDepth or the node height. For example, (3, 4, 47) with depth 3 gives (3, 4, 50).
        if (pipe.FromNodeReference == node.Id)
        {
            p3inPipe = pipe.ShapeDirty.Points.Last();
            depthFromNode = pipe.FromNodeDepth is not null ? (double)pipe.FromNodeDepth.Value : Tools.GetNodeHeight(node);
        }
        else if (pipe.ToNodeReference == node.Id)
        {
            p3inPipe = pipe.ShapeDirty.Points.First();
            depthFromNode = pipe.ToNodeDepth is not null ? (double)pipe.ToNodeDepth.Value : Tools.GetNodeHeight(node);
        }
        else
        {
            return null;
        }

        return new Point3D(p3inPipe.X, p3inPipe.Y, p3inPipe.Z + depthFromNode);
    }

    private Vector3D? GetPipeDirectionFromNodeEntry(Node node, Guid pipeId)
    {
        // Only an entry with a bend clock can give a direction; otherwise null is returned.
        NodeEntry nodeEntry = _data.GetNodeEntry(node.Id, pipeId);
        if (nodeEntry is not { BendClock: not null })
        {
            return null;
        }

        NodeInspection nodeInspection = node.LatestInspection;
        // Clock hours are turned into degrees at 30 per hour around the Z axis, starting from +Y.
        Vector3D nullDir = new(0.0, 1.0, 0.0);
        // With a north reference the angle is (BendClock - NorthRef) × 30. For example, 3 and 12
        // give -270.
        if (nodeInspection.NorthRef is not null)
        {
            return Vector3DExtensions.Rotate(nullDir, (nodeEntry.BendClock.Value - nodeInspection.NorthRef.Value) * 30, new Vector3D(0, 0, 1));
        }

        // Checking referenced pipe, starting by the highest pipe drop
        NodeEntry lowestNode = _data.GetGisObjects(EntityType.NodeEntry, node.Id).Cast<NodeEntry>().Where(x => x.IsOutlet).Aggregate(
            (NodeEntry)null,
            (lowestNode, x) => lowestNode == null || x.Drop > lowestNode.Drop ? x : lowestNode);

        // Without a usable reference outlet, the bend clock alone is applied to +Y.
        if (lowestNode is null || lowestNode.BendClock is null || lowestNode.SectionReference == Guid.Empty)
        {
            return Vector3DExtensions.Rotate(nullDir, nodeEntry.BendClock.Value * 30, new Vector3D(0, 0, 1));
        }

        // The outlet with the largest Drop serves as reference, with ties keeping the first. Its
        // stored shape needs at least two points, otherwise +Y is used again.
        Section pipe = _data.GetPipe(lowestNode.SectionReference);
        if (pipe?.Shape is null || pipe.Shape.Points.Count() < 2)
        {
            return Vector3DExtensions.Rotate(nullDir, nodeEntry.BendClock.Value * 30, new Vector3D(0, 0, 1));
        }

        // The reference pipe's direction is turned by the clock difference. For example, BendClock
        // 6 and an outlet at 3 give 90.
        Vector3D direction = GetPipeFromUpstreamNodeStartDirectionXY(pipe.Shape?.Points);
        return Vector3DExtensions.Rotate(direction, (nodeEntry.BendClock.Value - lowestNode.BendClock.Value) * 30, new Vector3D(0, 0, 1));
    }

    private Vector3D GetPipeFromUpstreamNodeStartDirectionXY(IEnumerable<Point3D> vertices)
    {
        if (vertices == null || vertices.Count() == 0)
        {
            return new Vector3D(0, 0, 0);
        }

        // Points from the last vertex toward the one before it, in XY only. That is the direction
        // leaving the upstream node, which sits at the last point. The caller checks for at least
        // two points.
        var index = vertices.Count() - 1;
        var lastPoint = vertices.ElementAt(index);
        var nextPoint = vertices.ElementAt(index - 1);

        return new Vector3D(nextPoint.X - lastPoint.X, nextPoint.Y - lastPoint.Y, 0);
    }

    private Point3D? GetStartPointFromObservation(Section lateral, Vector3D? startDirection, Point3D currentStartPoint)
    {
        // Needs both the lateral end observation and a direction, otherwise null.
        Observation lowestObservation = _data.GetLateralEndObservation(lateral);
        if (lowestObservation is null || !startDirection.HasValue)
        {
            return null;
        }

        Vector3D dir = startDirection.Value;
        // Only vectors longer than 1 are normalized. Shorter ones scale the distance, so a
        // 0.5-length vector moves the start half as far.
        if (dir.Length > 1)
        {
            dir = startDirection.Value;
            dir.Normalize();
        }

        Point3D newStartPoint = currentStartPoint;
        // The remaining length beyond the end observation. For example, length 12 and an
        // observation at 9.5 move the start 2.5 along a unit direction.
        double lengthToStartPoint = lateral.Length - lowestObservation.Distance;
        Vector3D? vector3D = lengthToStartPoint * dir;
        Vector3D? directedDistance = vector3D;
        if (directedDistance is null)
        {
            return null;
        }

        return newStartPoint + directedDistance.Value;
    }

    /// <summary>
    /// Unlike nodes and pipes, job positions have no exception handling per item, so an exception
    /// propagates out of Calculate.
    /// </summary>
    private void ProcessJobPositions(HashSet<JobPosition> jobPositions)
    {
        foreach (JobPosition jobPosition in jobPositions)
        {
            ProcessSingleJobPosition(jobPosition);
        }
    }

    private void ProcessSingleJobPosition(JobPosition jobPosition)
    {
        SectionInspection inspection = _data.GetInspection(jobPosition.InspectionId);

        // A null inspection passes the first test because both null-conditional reads give null.
        // The job position's shape text is then cleared directly and no DTO is recorded.
        if ((inspection?.Shape == null && inspection?.ShapeDirty == null) ||
            ((inspection.Shape == null || inspection.Shape.Points.Count() == 0) && (inspection.ShapeDirty == null || inspection.ShapeDirty.Points.Count() == 0)))
        {
            jobPosition.ShapeWKT = null;
            return;
        }

        // Prefers the job position's own line shape, then a reversed copy of the stored inspection
        // shape, then of the dirty one.
        ILineShape shape = null;
        if (jobPosition.Shape is ILineShape)
        {
            shape = jobPosition.Shape as ILineShape;
        }
        else if (inspection.Shape is ILineShape)
        {
            shape = inspection.Shape.GetReversedCopy() as ILineShape;
        }
        else if (inspection.ShapeDirty is ILineShape)
        {
            shape = inspection.ShapeDirty.GetReversedCopy() as ILineShape;
        }

        // Cuts Length from Distance along the chosen line. A DTO is always written, even with null
        // WKT.
        jobPosition.Shape = shape?.CreateSubShape(jobPosition.Distance, jobPosition.Length);
        string wktPos = jobPosition.Shape?.ToWKTString(MeasurementType.Unknown);
        ModifyJosPositionShape(jobPosition, wktPos);
    }
    /// <summary>
    /// Builds GisData around the section and its two nodes only when none is loaded yet, and
    /// otherwise uses the existing data. It then writes the given WKT, places inspections and
    /// observations, and fits the end nodes. Laterals queued here are not drained until the next
    /// Calculate or CalculateChanges.
    /// </summary>
    public void ApplySectionShape(Section section, Node inspectionStartNode, Node inspectionEndNode, string wkt)
    {
        //In case of importing...
        _data ??= new GisData(section, [inspectionStartNode, inspectionEndNode]);
        ModifySectionShape(section, wkt);
        CalculateInspectionsAndObservationsShapePoints(section);
        RecalculateSectionNodesShapes(section);
    }
}
