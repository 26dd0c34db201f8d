/*
 * Keeps an in-memory store of GIS entities keyed by Guid: sections, nodes, section and node
 * inspections, observations, node parts and entries, section measurements, job positions, geo
 * areas and template captions. Entities arrive from the message queue in batches through
 * UpdateCollections and UpdateDeletedCollections, in no fixed order, so besides the primary
 * dictionaries it keeps parent-to-children index lists that either side may create first and the
 * other later joins. Each add or update sets the entity's Updated flag; GetPackage and its two
 * wrappers later collect the flagged entities and clear the flags, while deletions pile up in a
 * pending list that GetDeletedAndForget hands over and resets. Section inspection visibility is
 * recomputed from the visible date range and the selected filter, and bulk recomputations raise
 * VisibilityUpdated.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Models.Generated;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    // the message-queue project record, not TORLATIX.ValvaRia's project of the same name
    using WCProject = TORLATIX.ValvaRia.MQData.WCProject;

    /// <summary>
    /// A single instance owns every dictionary below. Index lists hold the same object instances as
    /// the primary dictionaries, so updates are done in place with UpdateEntity rather than by
    /// replacing objects; a replacement would leave stale copies in the index lists.
    /// </summary>
    class GisData : IGisData
    {
        /// <summary>
        /// Primary stores, one per entity kind, keyed by the entity id; every lookup by id and
        /// every package category reads from these.
        /// </summary>
        Dictionary<Guid, Section> _sections;
        Dictionary<Guid, Node> _nodes;
        Dictionary<Guid, Observation> _observations;
        Dictionary<Guid, SectionInspection> _sectionInspections;

        /// <summary>
        /// Node-side primary stores, plus job positions, geo areas and section measurements, which
        /// have no parent index except job positions.
        /// </summary>
        Dictionary<Guid, NodeObservation> _nodeObservations;
        Dictionary<Guid, NodeInspection> _nodeInspections;
        Dictionary<Guid, JobPosition> _jobPositions;
        Dictionary<Guid, GeoArea> _geoAreas;
        Dictionary<Guid, SectionMeasurement> _sectionMeasurements;

        /// <summary>
        /// Job positions grouped by POS_Object_REF. A HashSet keeps one entry per JobPosition
        /// instance, so re-adding the same object on each update does not duplicate it.
        /// </summary>
        Dictionary<Guid, HashSet<JobPosition>> _sectionJobPositions;
        /// <summary>
        /// Node id to the sections whose From or To reference is that node; filled by
        /// UpdateNodeSectionLink and trimmed by DeleteSection.
        /// </summary>
        Dictionary<Guid, List<Section>> _nodeSectionLink;

        /// <summary>
        /// Parent section id to the laterals whose SectionReference points at it; a main section
        /// gets an empty list on load. The two lists below map section id to inspections and
        /// inspection id to observations, and both may be created before the parent itself arrives.
        /// </summary>
        Dictionary<Guid, List<Section>> _sectionLaterals;
        Dictionary<Guid, List<SectionInspection>> _sectionInspectionsList;
        Dictionary<Guid, List<Observation>> _inspectionObservations;

        /// <summary>
        /// Node id (NOP_Node_FK or NOE_Node_FK) to its parts or entries. There is no by-id
        /// dictionary for these, so updates and deletes search the list linearly.
        /// </summary>
        Dictionary<Guid, List<NodePart>> _nodeParts;
        Dictionary<Guid, List<NodeEntry>> _nodeEntries;

        /// <summary>
        /// Node id to node inspections, and node inspection id to its observations, mirroring the
        /// section-side indexes.
        /// </summary>
        Dictionary<Guid, List<NodeInspection>> _nodeInspectionsList;
        Dictionary<Guid, List<NodeObservation>> _nodeInspectionObservations;

        /// <summary>
        /// Captions keyed by the caption's ObjectType; a later caption for the same type replaces
        /// the earlier one.
        /// </summary>
        Dictionary<string, TemplateCaption> _templateCaptions;

        /// <summary>
        /// Pending deletions, null when none are pending. The delete helpers and the visibility
        /// updates append to it, and GetDeletedAndForget takes it over and resets it to null.
        /// </summary>
        List<IGisObject> _deletedEntities;

        /// <summary>
        /// Set only by UpdateProject, and only when the project has both a template and a catalog
        /// id.
        /// </summary>
        Guid _templateId;
        Guid _catalogId;

        public Project? Project { get; private set; }
        /// <summary>
        /// Assigned from outside. UpdateSectionInspection and SetDocumentPath call it directly, so
        /// it has to be set before stat or document entities are passed to UpdateCollections.
        /// </summary>
        public LayerFieldsProvider LayerFieldsProvider { get; internal set; }
        /// <summary>
        /// Created once in the constructor; a change to its MinDate or MaxDate recomputes
        /// visibility of all section inspections.
        /// </summary>
        public DateRangeModel VisibleInspectionDateRange { get; private set; }

        private FilterOptions _selectedInspectionFilter;
        public FilterOptions SelectedInspectionFilter
        {
            get => _selectedInspectionFilter;
            // Every assignment, even of the value already set, reruns visibility for all section
            // inspections and raises VisibilityUpdated, unless no section inspection is loaded.
            internal set
            {
                _selectedInspectionFilter = value;
                OnInspectionFilterChanged();
            }
        }

        /// <summary>
        /// Becomes false again after ClearRemediationData or Clear empties the job positions.
        /// </summary>
        public bool HasRemediationData => _jobPositions.Count > 0;

        /// <summary>
        /// Geo areas are emptied only by ClearGeoareas; neither Clear mode touches them.
        /// </summary>
        public bool HasWorkOrderData => _geoAreas.Count > 0;

        /// <summary>
        /// Raised once after a bulk recomputation from a date range or filter change, not for
        /// visibility changes caused by single inspection updates.
        /// </summary>
        public event EventHandler VisibilityUpdated;

        public GisData()
        {
            // The range must exist before the handler is attached, and attaching it here means
            // every later MinDate or MaxDate change flows into OnVisibleDateRangePropertyChanged.
            VisibleInspectionDateRange = new();
            VisibleInspectionDateRange.PropertyChanged += OnVisibleDateRangePropertyChanged;

            _sections = new Dictionary<Guid, Section>();
            _nodes = new Dictionary<Guid, Node>();

            _nodeInspections = new Dictionary<Guid, NodeInspection>();
            _nodeInspectionsList = new Dictionary<Guid, List<NodeInspection>>();

            _nodeObservations = new Dictionary<Guid, NodeObservation>();
            _nodeInspectionObservations = new Dictionary<Guid, List<NodeObservation>>();

            _observations = new Dictionary<Guid, Observation>();
            _sectionInspections = new Dictionary<Guid, SectionInspection>();
            _sectionInspectionsList = new Dictionary<Guid, List<SectionInspection>>();
            _nodeSectionLink = new Dictionary<Guid, List<Section>>();

            _inspectionObservations = new Dictionary<Guid, List<Observation>>();

            _sectionLaterals = new Dictionary<Guid, List<Section>>();

            _nodeParts = new Dictionary<Guid, List<NodePart>>();
            _nodeEntries = new Dictionary<Guid, List<NodeEntry>>();

            _jobPositions = new Dictionary<Guid, JobPosition>();
            _geoAreas = new Dictionary<Guid, GeoArea>();
            _sectionJobPositions = new Dictionary<Guid, HashSet<JobPosition>>();
            _templateCaptions = new Dictionary<string, TemplateCaption>();
            _sectionMeasurements = new Dictionary<Guid, SectionMeasurement>();
        }

        /// <summary>
        /// Seeds only the primary section and node dictionaries; no index lists are built and no
        /// Updated flags are set. A null section is skipped, while a duplicate node id makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public GisData(Section section, List<Node> nodes) : this()
        {
            if(section != null)
            {
                _sections.Add(section.Id, section);
            }
            
            foreach (var node in nodes)
            {
                _nodes.Add(node.Id, node);
            }
        }

        /// <summary>
        /// Returns list of entities without shape of the specified entityType.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<IGisObject> GetObjectsWithoutShape(EntityType type)
        {
            // Starts from the zero-shape set and keeps only null shapes or shapes with no points,
            // so shapes whose points all lie at the origin are dropped.
            return GetObjectsWithoutOrZeroShape(type).Where(
                g => g.Shape == null || !g.Shape.Points.Any()).ToList();
        }
        /// <summary>
        /// Returns list of entities with shape consisting of all 0 points.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<IGisObject> GetObjectsWithoutOrZeroShape(EntityType type)
        {
            // All returns true on an empty sequence, so a shape with no points also counts as
            // zero. For example, points (0,0,0) and (0,0,0) match, while (0,0,0) and (5,2,0) do
            // not.
            Func<IGisObject, bool> zeroShapeSelector = gisObj => gisObj.Shape == null || gisObj.Shape.Points.All(p => p.X == 0 && p.Y == 0 && p.Z == 0);

            // Only sections and nodes are checked; every other type yields an empty list.
            return type switch
            {
                EntityType.Section => _sections.Values.Where(zeroShapeSelector).ToList(),
                EntityType.Node => _nodes.Values.Where(zeroShapeSelector).ToList(),
                _ => new()
            };
        }

        /// <summary>
        /// Creates DataPackage object containing data marked with Updated flag.
        /// The flags are cleared afterwards (flag is unset).
        /// </summary>
        /// <returns></returns>
        public DataPackage GetUpdatePackageAndUnmarkFlag()
        {
            // Flags are cleared during collection, so a second call with no updates in between
            // returns a package with no entities.
            return GetPackage(gisObject => gisObject.Updated, gisObject => gisObject.Updated = false);
        }

        /// <summary>
        /// Creates DataPackage object containing data marked with RecalculatioNeeded flag.
        /// The flags are cleared afterwards (flag is unset)
        /// </summary>
        /// <returns></returns>
        public DataPackage GetRecalculationPackageAndUnmarkFlag()
        {
            // Same pattern as the update package but for RecalculationNeeded, which deletions of
            // observations and stat updates set on inspections.
            return GetPackage(gisObject => gisObject.RecalculationNeeded, gisObject => gisObject.RecalculationNeeded = false);
        }

        /// <summary>
        /// Prepares a list of shape-reset change-command entities for the specified GIS object.
        /// For sections and inspections (which carry shapes), the corresponding entity is added.
        /// For other types an empty list is returned.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<MQEntity> PrepareShapesResetForObject(EntityType type, Guid id)
        {
            var entitiesToReset = new List<MQEntity>();
            // A wrong id or type gives null, which matches neither case below, and the method
            // returns an empty list.
            var entity = GetGisObject(id, type);

            switch(entity)
            {
                // For a section, the list holds the section, then each of its inspections, each
                // followed by that inspection's observations.
                case Section section:
                    entitiesToReset.Add(section.PrepareShapeResetChanges());
                    foreach (var inspection in section.Inspections)
                    {
                        entitiesToReset.Add(inspection.PrepareShapeResetChanges());
                        // GetObservations by id includes, for an abandoned inspection,
                        // observations inverted from the matching inspection on the other side, so
                        // those also get reset entries.
                        GetObservations(inspection.Id).ForEach(obs => entitiesToReset.Add(obs.PrepareShapeResetChanges()));
                    }
                    break;

                case SectionInspection inspection:
                    entitiesToReset.Add(inspection.PrepareShapeResetChanges());
                    GetObservations(inspection.Id).ForEach(obs => entitiesToReset.Add(obs.PrepareShapeResetChanges()));
                    break;
            }
            return entitiesToReset;
        }

        /// <summary>
        /// Creates DataPackage object containing data for the specific package of data (update/recalculating) by applying packageFilter.
        /// Optional onEachObject action is executed on each package element.
        /// </summary>
        /// <param name="packageFilter"></param>
        /// <param name="onEachObject"></param>
        /// <returns></returns>
        public DataPackage GetPackage(Predicate<IGisObject> packageFilter, Action<IGisObject> onEachObject = null)
        {
            // The package collects, in this order, the project, sections, section measurements,
            // nodes, section inspections, section observations, node inspections, node
            // observations, job positions and geo areas, each in dictionary enumeration order.
            DataPackage package = new DataPackage();

            // The project is a single value, so it is tested on its own and only when one is
            // loaded.
            if(Project != null && packageFilter(Project))
            {
                if (onEachObject != null)
                {
                    onEachObject(Project);
                }

                package.Project = Project;
            }

            // filter sections
            foreach (var section in _sections.Values.Where(section => packageFilter(section)))
            {
                // Where evaluates the filter on each item before yielding it, so an action that
                // clears the very flag the filter tests does not change which items are taken.
                if (onEachObject != null)
                {
                    onEachObject(section);
                }

                package.Sections.Add(section);
            }

            foreach(var sectionMeasurement in _sectionMeasurements.Values.Where(sectionMeasurement => packageFilter(sectionMeasurement)))
            {
                if (onEachObject != null)
                {
                    onEachObject(sectionMeasurement);
                }
                package.SectionMeasurements.Add(sectionMeasurement);
            }

            // filter nodes
            foreach (var node in _nodes.Values.Where(node => packageFilter(node)))
            {
                if (onEachObject != null)
                {
                    onEachObject(node);
                }

                package.Nodes.Add(node);
            }

            foreach (var inspection in _sectionInspections.Values.Where(inspection => packageFilter(inspection)))
            {
                if (onEachObject != null)
                {
                    onEachObject(inspection);
                }

                package.Inspections.Add(inspection);
            }

            foreach (var observation in _observations.Values.Where(observation => packageFilter(observation)))
            {
                if (onEachObject != null)
                {
                    onEachObject(observation);
                }

                package.Observations.Add(observation);
            }

            foreach (var inspection in _nodeInspections.Values.Where(inspection => packageFilter(inspection)))
            {
                if (onEachObject != null)
                {
                    onEachObject(inspection);
                }

                package.NodeInspections.Add(inspection);
            }

            foreach (var observation in _nodeObservations.Values.Where(observation => packageFilter(observation)))
            {
                if (onEachObject != null)
                {
                    onEachObject(observation);
                }

                package.NodeObservations.Add(observation);
            }

            foreach (var job in _jobPositions.Values.Where(job => packageFilter(job)))
            {
                if (onEachObject != null)
                {
                    onEachObject(job);
                }

                package.JobPositions.Add(job);
            }

            foreach (var job in _geoAreas.Values.Where(job => packageFilter(job)))
            {
                if (onEachObject != null)
                {
                    onEachObject(job);
                }

                package.GeoAreas.Add(job);
            }

            return package;
        }

        /// <summary>
        /// Either out value is null when the referenced node is not loaded, including an empty
        /// reference.
        /// </summary>
        public void GetPipeNodes(Section pipe, out Node fromNode, out Node toNode)
        {
            _nodes.TryGetValue(pipe.FromNodeReference, out fromNode);
            _nodes.TryGetValue(pipe.ToNodeReference, out toNode);
        }

        /// <summary>
        /// Returns list of all sorted section observations
        /// </summary>
        /// <param name="inspectionId"></param>
        /// <returns></returns>
        public List<Observation> GetObservations(Guid inspectionId)
        {
            // An unknown inspection id returns a new empty list and, unlike the overload below,
            // nothing is cached.
            if (_sectionInspections.TryGetValue(inspectionId, out SectionInspection inspection))
            {
                return GetObservations(inspection);
            }

            return new List<Observation>();
        }
        /// <summary>
        /// Returns a freshly sorted list, so callers can change the result without touching the
        /// stored index list.
        /// </summary>
        public List<Observation> GetObservations(SectionInspection inspection, bool forAbandonedIncludeFromOtherSide = true)
        {
            List<Observation> observations;
            // A read of an unknown inspection stores an empty list for it, the same list later
            // observations for that id will join.
            if (!_inspectionObservations.TryGetValue(inspection.Id, out observations))
            {
                observations = new List<Observation>();
                _inspectionObservations.Add(inspection.Id, observations);
            }

            if (forAbandonedIncludeFromOtherSide && inspection.IsAbandoned)
            {
                // Copied before adding other-side observations, so the inverted ones never enter
                // the stored index list.
                observations = new List<Observation>(observations);
                // This side's farthest observation distance, or 0 when this side has none; it
                // tells how far this side's inspection got.
                double oppositeInspectionMaxDistance = 0;
                if (observations.Count > 0)
                {
                    oppositeInspectionMaxDistance = observations.Max(x => x.Distance);
                }

                observations.AddRange(GetAbandonedInspectionObservationsFromOtherSide(inspection, oppositeInspectionMaxDistance));
            }

            // OrderBy is a stable sort, so observations at the same distance keep their list
            // order.
            return observations.OrderBy(x => x.Distance).ToList();
        }

        /// <summary>
        /// Only geo areas are removed; the other dictionaries are left as they are.
        /// </summary>
        public void ClearGeoareas()
        {
            _geoAreas.Clear();
        }

        /// <summary>
        /// Builds the other side's observations in this inspection's distance frame. With section
        /// length 100 and this side reaching 30, the overlap limit is 70, so other-side
        /// observations at distance 20 are kept and those at 80 are dropped before inversion
        /// against 100.
        /// </summary>
        private IEnumerable<Observation> GetAbandonedInspectionObservationsFromOtherSide(SectionInspection inspection, double oppositeInspectionDistance)
        {
            // get observations of the abandoned inspection from the other side, that we have to reverse
            if (!_sections.TryGetValue(inspection.SectionId, out Section section))
            {
                // Without the section there is no list of sibling inspections to search.
                return new List<Observation>();
            }

            var abandonedInspectionFromOtherSide = GetAbandonedInspectionFromOtherSide(section, inspection);
            if (abandonedInspectionFromOtherSide == null)
            {
                return new List<Observation>();
            }

            // Passing false stops the other side's lookup from coming back to this inspection,
            // which would recurse between the two without end.
            var abandonedInspectionObservations = GetObservations(abandonedInspectionFromOtherSide, forAbandonedIncludeFromOtherSide: false);
            // The empty list itself is returned; Max would throw on an empty sequence.
            if (abandonedInspectionObservations.Count == 0)
            {
                return abandonedInspectionObservations;
            }

            double abandonedInspectionMaxDistance = abandonedInspectionObservations.Max(x => x.Distance);
            double maxDistance;
            // A known section length is the distance between the two ends, used both as the
            // inversion base and to find the overlap.
            if (section.Length > 0)
            {
                maxDistance = section.Length;
            }
            else
            {
                // unknown length, possible when abandoned on other type of pipeline (e.g sewer in case of drainside)
                maxDistance = abandonedInspectionMaxDistance + oppositeInspectionDistance;
            }

            // Other-side observations at or beyond this distance lie within the stretch this side
            // already covered.
            var overlapDistance = maxDistance - oppositeInspectionDistance;
            // Lazy query: filtering and GetInvertedObservation run only when the caller
            // enumerates, here inside AddRange.
            var observationsFromOtherSide = abandonedInspectionObservations
                .Where(x => x.Distance < overlapDistance)
                .Select(observation => observation.GetInvertedObservation(maxDistance));

            return observationsFromOtherSide;
        }

        /// <summary>
        /// Get Corresponding abandoned inspection form another side (not returned the same).
        /// </summary>
        /// <param name="section"></param>
        /// <param name="inspection"></param>
        /// <returns></returns>
        private SectionInspection GetAbandonedInspectionFromOtherSide(Section section, SectionInspection inspection)
        {
            // Without a date the 48-hour comparison below cannot be made, so no partner is
            // searched.
            if (inspection.InspectionDate == null)
            {
                return null;
            }

            // The window is 48 hours despite the variable name. The difference is checked in both
            // directions, so another inspection dated much later than this one does not pass.
            var _12h = new TimeSpan(48, 0, 0);

            // get abandoned inspections on the other side, where inspection happened within 48hrs
            var corresponingAbandonedInspections = section.Inspections.Where(
                i => i.IsAbandoned && i.InspectionDate != null &&
                inspection.InspectionDate - i.InspectionDate < _12h &&
                i.InspectionDate - inspection.InspectionDate < _12h)
                .Where(i => i.Direction != inspection.Direction);

            // The direction test excludes this inspection itself; among several matches the first
            // in section.Inspections order is taken. This method does not check that the given
            // inspection is abandoned; the caller does.
            return corresponingAbandonedInspections.FirstOrDefault();
        }

        /// <summary>
        /// Returns list of laterals connected to the section.
        /// </summary>
        /// <param name="sectionId"></param>
        /// <returns></returns>
        public List<Section> GetSectionLaterals(Guid sectionId)
        {
            // Returns the stored list itself, so a caller that changes it changes the lateral
            // index.
            if (_sectionLaterals.TryGetValue(sectionId, out List<Section> laterals))
            {
                return laterals;
            }

            return new List<Section>();
        }

        /// <summary>
        /// Searches for GIS object based on it's id.
        /// Note: might be inefficient, when using with large data sets.
        /// </summary>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public IGisObject GetGisObject(Guid entityId)
        {
            // Tries each EntityType in declaration order through the typed overload and returns
            // the first hit. Types without a case there, such as JobPosition, NodePart and
            // NodeEntry, are never found by this search.
            var types = Enum.GetValues(typeof(EntityType));
            foreach (EntityType type in types)
            {
                var gisObject = GetGisObject(entityId, type);
                if (gisObject != null)
                {
                    return gisObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns GIS object of specified type (based on Id).
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public IGisObject GetGisObject(Guid entityId, EntityType entityType)
        {
            // Each case uses TryGetValue, which leaves the out variable null when the id is
            // absent.
            switch (entityType)
            {
                case EntityType.Section:
                    _sections.TryGetValue(entityId, out Section section);
                    return section;
                case EntityType.Node:
                    _nodes.TryGetValue(entityId, out Node node);
                    return node;
                case EntityType.SectionInspection:
                    _sectionInspections.TryGetValue(entityId, out SectionInspection inspection);
                    return inspection;
                case EntityType.SectionObservation:
                    _observations.TryGetValue(entityId, out Observation observation);
                    return observation;
                case EntityType.NodeInspection:
                    _nodeInspections.TryGetValue(entityId, out NodeInspection nodeInspection);
                    return nodeInspection;
                case EntityType.NodeObservation:
                    _nodeObservations.TryGetValue(entityId, out NodeObservation nodeObservation);
                    return nodeObservation;
                case EntityType.GeoArea:
                    _geoAreas.TryGetValue(entityId, out GeoArea geoArea);
                    return geoArea;
                case EntityType.SectionMeasurement:
                    _sectionMeasurements.TryGetValue(entityId, out SectionMeasurement sectionMeasurement);
                    return sectionMeasurement;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Linear scan by Key over all sections or nodes; when several share a key the first in
        /// enumeration order wins.
        /// </summary>
        public IGisObject GetGisObject(string key, EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.Section:
                    return _sections.Values.FirstOrDefault(x => x.Key == key);
                case EntityType.Node:
                    return _nodes.Values.FirstOrDefault(x => x.Key == key);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns live views of the dictionaries, so enumerating while UpdateCollections changes
        /// them throws InvalidOperationException. Unsupported types return null here, not an empty
        /// sequence.
        /// </summary>
        public IEnumerable<IGisObject> GetGisObjects(EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.Section:
                    return _sections.Values;
                case EntityType.Node:
                    return _nodes.Values;
                case EntityType.SectionInspection:
                    return _sectionInspections.Values;
                case EntityType.SectionObservation:
                    return _observations.Values;
                case EntityType.SectionMeasurement:
                    return _sectionMeasurements.Values;
                case EntityType.NodeInspection:
                    return _nodeInspections.Values;
                case EntityType.NodeObservation:
                    return _nodeObservations.Values;
                case EntityType.NodePart:
                    // Node parts have no by-id dictionary, so all per-node lists are flattened on
                    // each enumeration.
                    return _nodeParts.SelectMany(x => x.Value);
                case EntityType.JobPosition:
                    return _jobPositions.Values;
                case EntityType.GeoArea:
                    return _geoAreas.Values;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each case copies and sorts, so the result is a snapshot unaffected by later updates; an
        /// unknown parent or unsupported type returns an empty list.
        /// </summary>
        public IEnumerable<IGisObject> GetGisObjects(EntityType entityType, Guid parentId)
        {
            switch (entityType)
            {
                // children are returned ordered by their sort order
                case EntityType.NodeEntry:
                    _nodeEntries.TryGetValue(parentId, out List<NodeEntry> nodeEntries);
                    return (nodeEntries ?? new List<NodeEntry>()).OrderBy(x => x.SortOrder).ToList();
                case EntityType.NodePart:
                    _nodeParts.TryGetValue(parentId, out List<NodePart> nodeParts);
                    return (nodeParts ?? new List<NodePart>()).OrderBy(x => x.SortOrder).ToList();
                case EntityType.SectionInspection:
                    _sectionInspectionsList.TryGetValue(parentId, out List<SectionInspection> sectionInspections);
                    return (sectionInspections ?? new List<SectionInspection>()).OrderBy(x => x.SortOrder).ToList();
                case EntityType.SectionObservation:
                    _inspectionObservations.TryGetValue(parentId, out List<Observation> inspectionObservations);
                    return (inspectionObservations ?? new List<Observation>()).OrderBy(x => x.SortOrder).ToList();
                case EntityType.NodeInspection:
                    _nodeInspectionsList.TryGetValue(parentId, out List<NodeInspection> nodeInspections);
                    return (nodeInspections ?? new List<NodeInspection>()).OrderBy(x => x.SortOrder).ToList();
                case EntityType.NodeObservation:
                    _nodeInspectionObservations.TryGetValue(parentId, out List<NodeObservation> nodeInspectionObservations);
                    return (nodeInspectionObservations ?? new List<NodeObservation>()).OrderBy(x => x.SortOrder).ToList();
                case EntityType.JobPosition:
                    _sectionJobPositions.TryGetValue(parentId, out HashSet<JobPosition> sectionJobPositions);
                    // A HashSet has no defined order, so sorting by SortOrder gives callers a
                    // repeatable order.
                    return (sectionJobPositions == null ? new List<JobPosition>() : sectionJobPositions.ToList()).OrderBy(x => x.SortOrder).ToList();
                default:
                    return new List<IGisObject>();
            }
        }

        /// <summary>
        /// Entities are applied one at a time in sequence order; a type that matches no case is
        /// ignored. Cross-references that arrive out of order are joined through the index lists,
        /// but values copied at add time, such as a section's node keys, are set only if the target
        /// was already loaded.
        /// </summary>
        public void UpdateCollections(IEnumerable<WCEntity> newObjects)
        {
            foreach (var obj in newObjects)
            {
                switch (obj)
                {
                    // update regular objects
                    case WCSection sectionEntity:
                        AddOrUpdateSection(sectionEntity);
                        break;
                    case WCNode nodeEntity:
                        AddOrUpdateNode(nodeEntity);
                        break;
                    case WCSectionObservation observationEntity:
                        AddOrUpdateObservation(observationEntity);
                        break;
                    case WCSectionInspection inspectionEntity:
                        AddOrUpdateSectionInspection(inspectionEntity);
                        break;

                    case MQNodeObservation nodeObservationEntity:
                        AddOrUpdateNodeObservation(nodeObservationEntity);
                        break;
                    case MQNodeInspection nodeInspectionEntity:
                        AddOrUpdateNodeInspection(nodeInspectionEntity);
                        break;
                    case WCNodePart nodePartEntity:
                        AddOrUpdateNodePart(nodePartEntity);
                        break;
                    case WCNodeEntry nodeEntryEntitiy:
                        AddOrUpdateNodeEntry(nodeEntryEntitiy);
                        break;

                    // update inner data
                    case WCProject projectEntity:
                        // Replaces the whole project object rather than updating the current one.
                        UpdateProject(projectEntity);
                        break;
                    case WCSecStat inspectionEntity:
                        // Stat records update an existing inspection's dynamic fields, or create a
                        // bare placeholder inspection.
                        UpdateSectionInspection(inspectionEntity);
                        break;
                    case MQSectionObservationMedia observationEntity:
                        UpdateObservationMediaPath(observationEntity);
                        break;

                    case MQJobPosition jobPositionEntry:
                        AddOrUpdateJobPositionEntry(jobPositionEntry);
                        break;

                    case MQDocu docuEntity:
                        SetDocumentPath(docuEntity);
                        break;
                    case MQGeoarea geoAreaEntity:
                        AddOrUpdateGeoAreaEntry(geoAreaEntity);
                        break;
                    case TemplateCaption templateCaptionEntity:
                        AddOrUpdateTemplateCaption(templateCaptionEntity);
                        break;
                    case MQSectionMeasurement sectionMeasurementEntity:
                        AddOrUpdateSectionMeasurement(sectionMeasurementEntity);
                        break;
                }
            }
        }

        /// <summary>
        /// Updating in place keeps the same object that earlier packages and callers hold; a new
        /// measurement is created only for an unseen id.
        /// </summary>
        private void AddOrUpdateSectionMeasurement(MQSectionMeasurement entity)
        {
            if (_sectionMeasurements.TryGetValue(entity.m_id, out SectionMeasurement sectionMeasurement))
            {
                sectionMeasurement.UpdateEntity(entity);
            }
            else
            {
                sectionMeasurement = new SectionMeasurement(entity);
                _sectionMeasurements.Add(entity.m_id, sectionMeasurement);
            }
            sectionMeasurement.Updated = true;
        }

        /// <summary>
        /// The indexer adds or overwrites, so repeated captions for one object type do not throw.
        /// </summary>
        private void AddOrUpdateTemplateCaption(TemplateCaption templateCaptionEntity)
        {
            _templateCaptions[templateCaptionEntity.ObjectType] = templateCaptionEntity;
        }

        /// <summary>
        /// Returns the live HashSet, not a copy.
        /// </summary>
        internal IEnumerable<JobPosition> GetSectionJobPositions(Guid id)
        {
            if (_sectionJobPositions.TryGetValue(id, out HashSet<JobPosition> jobPositions))
            {
                return jobPositions;
            }

            return new List<JobPosition>();
        }

        /// <summary>
        /// Swap and null: the caller takes ownership of the list, and the next deletion starts a
        /// new one. With nothing pending, a new empty list is returned.
        /// </summary>
        internal List<IGisObject> GetDeletedAndForget()
        {
            var deletedEntities = _deletedEntities;
            _deletedEntities = null;

            if(deletedEntities == null)
            {
                return new List<IGisObject>();
            }

            return deletedEntities;
        }

        public void UpdateDeletedCollections(List<WCEntity> deletedObjects)
        {
            // An empty batch leaves the current pending list in place. A non-empty batch creates
            // it when none is pending, keeping deletions that GetDeletedAndForget has not yet
            // collected. The delete helpers below add to this list without checking it for null.
            if (deletedObjects.Count > 0 && _deletedEntities == null)
            {
                _deletedEntities = new List<IGisObject>();
            }

            // Only sections, nodes, section observations, section inspections, node parts, node
            // entries, job positions and section measurements are handled; other deleted entity
            // types are ignored.
            foreach (var obj in deletedObjects)
            {
                switch (obj)
                {
                    // update regular objects
                    case WCSection sectionEntity:
                        DeleteSection(sectionEntity.m_id);
                        break;
                    case WCNode nodeEntity:
                        DeleteNode(nodeEntity.m_id);
                        break;
                    case WCSectionObservation observationEntity:
                        DeleteObservation(observationEntity.m_id);
                        break;
                    case WCSectionInspection inspectionEntity:
                        DeleteSectionInspection(inspectionEntity.m_id);
                        break;

                    case WCNodePart nodePartEntity:
                        DeleteNodePart(nodePartEntity);
                        break;
                    case WCNodeEntry nodeEntryEntitiy:
                        DeleteNodeEntry(nodeEntryEntitiy);
                        break;
                    case MQJobPosition jobPositionEntry:
                        DeleteJobPosition(jobPositionEntry.m_id);
                        break;
                    case MQSectionMeasurement sectionMeasurementEntity:
                        DeleteSectionMeasurement(sectionMeasurementEntity.m_id);
                        break;
                }

            }

        }

        /// <summary>
        /// Returns (cached) loaded Node.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public Node GetNode(Guid nodeId)
        {
            // IsConnector is recomputed on every call by scanning all section observations for one
            // whose CONNodeReference is this node, so the cost grows with the number of
            // observations.
            _nodes.TryGetValue(nodeId, out Node node);
            node.IsConnector = _observations.Where(
                ob => ob.Value.CONNodeReference == node.Id).Any();

            return node;
        }

        public NodeEntry GetNodeEntry(Guid nodeId, Guid pipeId)
        {
            _nodeEntries.TryGetValue(nodeId, out List<NodeEntry> entries);
            // Returns null when the node has no entries or none references the given pipe.
            return entries?.Where(entry => entry.SectionReference == pipeId).FirstOrDefault();
        }

        public SectionInspection GetInspection(Guid inspectionId)
        {
            // Returns null for an unknown id.
            _sectionInspections.TryGetValue(inspectionId, out SectionInspection inspection);
            return inspection;
        }

        /// <summary>
        /// Returns the connection point of lateral to to the parent section, which is not the end of the lateral.
        /// </summary>
        /// <param name="lateral"></param>
        /// <returns></returns>
        public Observation GetLateralConnectionObservation(Section lateral)
        {
            // Stays null when the parent section is unknown or no connection observation for this
            // lateral is found.
            Observation result = null;

            //get parent section
            if (lateral.ParentSection == null)
            {
                return null;
            }

            //get latest inspection of the parent section
            var observations = GetObservations(lateral.ParentSection.LatestInspection, true);
            // The list is sorted by distance, so the first match is the connection nearest the
            // parent's start.
            foreach (var observation in observations)
            {
                if (observation.LateralReference == lateral.Id && observation.IsConnection)
                {
                    result = observation;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the end point of lateral
        /// </summary>
        /// <param name="lateral"></param>
        /// <returns></returns>
        public Observation GetLateralEndObservation(Section lateral)
        {
            if (lateral == null || lateral.LatestInspection == null)
            {
                return null;
            }

            //get latest inspection of the lateral
            var observations = GetObservations(lateral.LatestInspection, false);

            // Takes the nearest observation flagged as an inspection end or an abandonment; null
            // when the latest inspection has neither.
            return observations.Where(o => o.CodeTypeFlags.HasFlag(CodeTypeFlag.InspectionEndType)
                || o.CodeTypeFlags.HasFlag(CodeTypeFlag.AbandonedType)).OrderBy(o => o.Distance).FirstOrDefault();
        }

        /// <summary>
        /// Clears all data
        /// </summary>
        /// <param name="assetsDataOnly">Clears laterals and assets data only. Keeps the project, node shapes and template information.</param>
        public void Clear(bool assetsDataOnly)
        {
            // With assetsDataOnly set, Project and the date range survive; in both modes geo
            // areas, template captions, template ids and the pending deletion list are kept.
            if(!assetsDataOnly)
            {
                Project = null;
                VisibleInspectionDateRange.Clear();
            }
            
            _sections.Clear();
            _nodes.Clear();
            _observations.Clear();
            _sectionInspections.Clear();
            _sectionInspectionsList.Clear();
            _sectionLaterals.Clear();
            _inspectionObservations.Clear();
            _nodeSectionLink.Clear();
            _nodeParts.Clear();
            _nodeEntries.Clear();
            _nodeInspectionObservations.Clear();
            _nodeObservations.Clear();
            _nodeInspections.Clear();
            _nodeInspectionsList.Clear();
            _jobPositions.Clear();
            _sectionJobPositions.Clear();
            _sectionMeasurements.Clear();
        }

        /// <summary>
        /// Empties both the job positions and their per-object grouping, so no stale group still
        /// holds a removed position.
        /// </summary>
        public void ClearRemediationData()
        {
            _jobPositions.Clear();
            _sectionJobPositions.Clear();
        }

        /// <summary>
        /// Get sorted list of sections
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public IEnumerable<Section> GetNodeSections(Guid? nodeId)
        {
            // A null node id or an unknown node gives an empty list; otherwise the live stored
            // list is returned.
            if (nodeId.HasValue && _nodeSectionLink.TryGetValue(nodeId.Value, out List<Section> sections))
            {
                return sections;
            }

            return new List<Section>();
        }

        private void UpdateProject(WCProject projectEntity)
        {
            // Marked Updated so the next update package carries the new project.
            Project = new Project(projectEntity);
            Project.Updated = true;

            // The template is loaded only when both ids are set; with either empty, the earlier
            // template ids and LayerFieldsProvider.Template stay as they were.
            if (Project.CatalogId != Guid.Empty && Project.TemplateId != Guid.Empty)
            {
                _templateId = Project.TemplateId;
                _catalogId = Project.CatalogId;

                try
                {
                    // If the load throws, the exception is swallowed and the previous template
                    // stays on the provider.
                    LayerFieldsProvider.Template = TemplateCatalogProvider.GetWCTemplate(_templateId);
                }
                catch
                {
                    // don't add custom columns if the template was not found
                }
            }
        }

        private void AddOrUpdateSection(WCSection sectionEntity)
        {
            // Node key and number are written onto the incoming entity before the section is built
            // from it, so they are filled only when the node was loaded earlier.
            if (sectionEntity.OBJ_FromNode_REF.HasValue && _nodes.TryGetValue(sectionEntity.OBJ_FromNode_REF.Value, out Node nodeFrom))
            {
                sectionEntity.nodeFromKey = nodeFrom?.Key;
                sectionEntity.upstream_ddms_node = nodeFrom?.GetValue("OBJ_Number")?.ToString();
            }

            if (sectionEntity.OBJ_ToNode_REF.HasValue && _nodes.TryGetValue(sectionEntity.OBJ_ToNode_REF.Value, out Node nodeTo))
            {
                sectionEntity.nodeToKey = nodeTo?.Key;
                sectionEntity.downstream_ddms_node = nodeTo?.GetValue("OBJ_Number")?.ToString();
            }

            //note: _sections.TryAdd(sectionEntity.m_id, section) does not update exiting element, therefore this hack.
            if (_sections.TryGetValue(sectionEntity.m_id, out Section section))
            {
                // important: update lateral generation on every new section update
                section.UpdateEntity(sectionEntity);
            }
            else
            {
                section = new Section(sectionEntity);
                _sections.Add(sectionEntity.m_id, section);

                if (Project != null && !string.IsNullOrWhiteSpace(Project.WebLink))
                {
                    // The link is built only when the section is first created and a project with
                    // a web link is already loaded; the section Key becomes the filter value.
                    section.ValvaRiaWebLink = Project.WebLink + "?type=SECTION_VIEW&filter=" + section.Key;
                }
            }

            // An empty LatestInspection id means no inspection is attached yet; inspections that
            // arrived before this section are then attached from the per-section list.
            if ((section.LatestInspection.Id == Guid.Empty) && _sectionInspectionsList.TryGetValue(section.Id, out var inspections))
            {
                // add inspections which were loaded earlier
                foreach (var inspection in inspections)
                {
                    section.AddInspection(inspection);
                }
            }

            // lateral type
            UpdateSectionLateralsReference(section);
            UpdateNodeSectionLink(section);

            section.Updated = true;
        }

        private void UpdateNodeSectionLink(Section section)
        {
            UpdateNodeSectionLink(section, section.FromNodeReference);
            UpdateNodeSectionLink(section, section.ToNodeReference);
        }

        private void UpdateNodeSectionLink(Section section, Guid nodeId)
        {
            // An empty reference means the section has no node at that end, and no link list is
            // made for Guid.Empty.
            if (nodeId == Guid.Empty)
            {
                return;
            }

            if (!_nodeSectionLink.TryGetValue(nodeId, out List<Section> sections))
            {
                sections = new List<Section>();
                _nodeSectionLink.Add(nodeId, sections);
            }

            // Contains compares against the stored instances, and because sections are updated in
            // place the same instance is found again on later updates.
            if (!sections.Contains(section))
            {
                sections.Add(section);
            }
        }

        /// <summary>
        ///  Go through all section laterals, and changes the lateral generation.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="startingSection"></param>
        private void RecursivelySetParentSection(Section section, Section startingSection)
        {
            // Walks the lateral tree depth first. With a main section at generation 0, its lateral
            // L1 gets 1 and L1's lateral L2 gets 2. Parent and generation are assigned before the
            // cycle test, and the walk ends when it returns to the starting section, logging the
            // error.
            if (_sectionLaterals.TryGetValue(section.Id, out List<Section> laterals))
            {
                foreach (var lateral in laterals)
                {
                    lateral.ParentSection = section;
                    lateral.LateralGeneration = section.LateralGeneration + 1;
                    if (lateral == startingSection)
                    {
                        Logger.Get<GisData>().Error($"Circular reference detected in laterals. Pk of one of sections in cycle: {startingSection.Id}");
                        return;
                    }
                    RecursivelySetParentSection(lateral, startingSection);
                }
            }
        }

        /// <summary>
        /// Updates lateral connections between parent section and it's laterals
        /// </summary>
        /// <param name="section"></param>
        public void UpdateSectionLateralsReference(Section section)
        {
            // A main section is the root of its lateral tree, so its generation is 0 and it gets
            // its own, possibly empty, lateral list.
            if (section.IsSectionType)
            {
                section.LateralGeneration = 0;
                if (!_sectionLaterals.TryGetValue(section.Id, out List<Section> sectionList))
                {
                    _sectionLaterals.Add(section.Id, new List<Section>());
                }
                else
                {
                    //If this is not the first reading of this section, the lateral generation information may have
                    //been wrongly updated when the laterals were added, if they were loaded before the main section.
                    //Therefore, the lateral generations need to redone in this case.
                    RecursivelySetParentSection(section, section);
                }
                // Main sections are never added to another section's lateral list.
                return;
            }

            // When the parent is not loaded yet, generation is left as it was; the parent's later
            // load reruns the walk from the main-section branch and sets it.
            if (_sections.TryGetValue(section.SectionReference, out var parentSection))
            {
                section.ParentSection = parentSection;
                section.LateralGeneration = parentSection.LateralGeneration + 1;
            }

            // The list is created under the parent id even before the parent exists, which is what
            // that later walk reads.
            if (!_sectionLaterals.TryGetValue(section.SectionReference, out List<Section> laterals))
            {
                laterals = new List<Section>();
                _sectionLaterals.Add(section.SectionReference, laterals);
            }

            if (!laterals.Contains(section))
            {
                laterals.Add(section);
            }

            // Laterals of this lateral that loaded earlier get their parent and generations
            // refreshed from this section's new generation.
            if (_sectionLaterals.TryGetValue(section.Id, out laterals))
            {
                RecursivelySetParentSection(section, section);
            }
        }

        /// <summary>
        /// Needs _deletedEntities to exist, which UpdateDeletedCollections ensures for a non-empty
        /// batch. An unknown id returns without recording anything.
        /// </summary>
        private void DeleteSection(Guid id)
        {
            if (!_sections.TryGetValue(id, out Section section))
            {
                return;
            }

            _sections.Remove(id);
            _deletedEntities.Add(section);

            // The section is removed from both node link lists and from its parent's lateral list,
            // so the index lookups no longer return it.
            if (_nodeSectionLink.TryGetValue(section.FromNodeReference, out List<Section> fromSections))
            {
                fromSections.Remove(section);
            }

            if (_nodeSectionLink.TryGetValue(section.ToNodeReference, out List<Section> toSections))
            {
                toSections.Remove(section);
            }

            if (_sectionLaterals.TryGetValue(section.SectionReference, out List<Section> laterals))
            {
                laterals.Remove(section);
            }

            // remove section inspections
            var inspections = _sectionInspections.Values.Where(x => x.SectionId == section.Id).ToList();
            foreach (var inspection in inspections)
            {
                DeleteSectionInspection(inspection);
            }
        }

        private void AddOrUpdateNode(WCNode nodeEntity)
        {
            // Updated in place for a known id so the node's inspections and other state are kept;
            // otherwise a new node is stored.
            if (_nodes.TryGetValue(nodeEntity.m_id, out Node node))
            {
                node.UpdateEntity(nodeEntity);
            }
            else
            {
                node = new Node(nodeEntity);
                _nodes.Add(nodeEntity.m_id, node);
            }

            node.Updated = true;
        }

        /// <summary>
        /// Apply node shape from an entity without overwriting the rest of the node data.
        /// Applying the shape doesn't set the node's Updated flag.
        /// </summary>
        internal void ApplyNodeShape(WCNode nodeEntity)
        {
            // A null entity or empty id is ignored, and so is an id of a node that is not loaded.
            if (nodeEntity == null || nodeEntity.m_id == Guid.Empty)
                return;

            if (_nodes.TryGetValue(nodeEntity.m_id, out Node node))
            {
                node.ApplyShape(nodeEntity.OBJ_Shape_WKT);
            }
        }

        /// <summary>
        /// Remove the shape of a node.
        /// </summary>
        internal void ClearNodeShape(Guid nodeId)
        {
            if (_nodes.TryGetValue(nodeId, out Node node))
            {
                // Passing null to ApplyShape removes the shape while the rest of the node data
                // stays.
                node.ApplyShape(null);
            }
        }

        /// <summary>
        /// Needs _deletedEntities to exist, like the other delete helpers.
        /// </summary>
        private void DeleteNode(Guid id)
        {
            if (_nodes.TryGetValue(id, out Node node))
            {
                _nodes.Remove(id);
                _deletedEntities.Add(node);
            }

            // nodes children removal
            if (_nodeParts.TryGetValue(id, out var nodeParts))
            {
                _deletedEntities.AddRange(nodeParts);
                nodeParts.Clear();
            }
        }

        private void AddOrUpdateNodePart(WCNodePart nodePartEntity)
        {
            // create nodeparts list if not already created
            if (!_nodeParts.TryGetValue(nodePartEntity.NOP_Node_FK, out var nodePartList))
            {
                nodePartList = new List<NodePart>();
                _nodeParts.Add(nodePartEntity.NOP_Node_FK, nodePartList);
            }

            // Linear search by id within that node's parts; a match is updated in place.
            var nodePart = nodePartList.FirstOrDefault(x => x.Id == nodePartEntity.m_id);
            if (nodePart != null)
            {
                nodePart.UpdateEntity(nodePartEntity);
            }
            else
            {
                nodePart = new NodePart(nodePartEntity);
                nodePartList.Add(nodePart);
            }

            nodePart.Updated = true;
        }

        private void DeleteNodePart(WCNodePart nodePartEntity)
        {
            // Nothing is recorded when the node has no parts list.
            if (!_nodeParts.TryGetValue(nodePartEntity.NOP_Node_FK, out var nodeParts))
            {
                return;
            }
            var nodePart = nodeParts.FirstOrDefault(x => x.Id == nodePartEntity.NOP_PK);
            _deletedEntities.Add(nodePart);
            nodeParts.Remove(nodePart);
        }

        private void AddOrUpdateNodeEntry(WCNodeEntry nodeEntryEntitiy)
        {
            // create nodeentry list if not already created
            if (!_nodeEntries.TryGetValue(nodeEntryEntitiy.NOE_Node_FK, out var nodeEntryList))
            {
                nodeEntryList = new List<NodeEntry>();
                _nodeEntries.Add(nodeEntryEntitiy.NOE_Node_FK, nodeEntryList);
            }

            var nodeEntry = nodeEntryList.FirstOrDefault(x => x.Id == nodeEntryEntitiy.m_id);
            if (nodeEntry != null)
            {
                nodeEntry.UpdateEntity(nodeEntryEntitiy);
            }
            else
            {
                nodeEntry = new NodeEntry(nodeEntryEntitiy);
                nodeEntryList.Add(nodeEntry);
            }

            nodeEntry.Updated = true;
        }

        private void DeleteNodeEntry(WCNodeEntry nodeEntryEntity)
        {
            // Nothing changes when the node has no entries list.
            if (!_nodeEntries.TryGetValue(nodeEntryEntity.NOE_Node_FK, out var nodeEntries))
            {
                return;
            }
            var nodeEntry = nodeEntries.FirstOrDefault(x => x.Id == nodeEntryEntity.NOE_PK);
            nodeEntries.Remove(nodeEntry);
        }

        private void AddOrUpdateObservation(WCSectionObservation observationEntity)
        {
            // Known observations are updated in place so the instance already in the inspection
            // list stays valid.
            if (_observations.TryGetValue(observationEntity.m_id, out Observation observation))
            {
                observation.UpdateEntity(observationEntity);
            }
            else
            {
                observation = new Observation(observationEntity);
                _observations.Add(observationEntity.m_id, observation);
            }

            //inspection may not exist yet, so even if it is not updated here, keep track
            if (!_inspectionObservations.ContainsKey(observation.InspectionId))
            {
                _inspectionObservations.Add(observation.InspectionId, new List<Observation>());
            }

            _inspectionObservations.TryGetValue(observation.InspectionId, out var observations);
            // Contains prevents the same instance being listed twice when an observation is
            // updated repeatedly.
            if (!observations.Contains(observation))
            {
                observations.Add(observation);
            }

            if (_sectionInspections.TryGetValue(observation.InspectionId, out SectionInspection inspection))
            {
                // An observation that arrives after its inspection takes on the inspection's
                // current visibility.
                observation.Visible = inspection.Visible;
            }

            observation.Updated = true;
        }

        private void DeleteObservation(Guid id)
        {
            if (_observations.TryGetValue(id, out Observation observation))
            {
                DeleteObservation(observation);
            }
        }

        /// <summary>
        /// Called with updateInspectionData false from the inspection cascade, which removes the
        /// whole list afterwards and deletes the inspection too.
        /// </summary>
        private void DeleteObservation(Observation observation, bool updateInspectionData = true)
        {
            _observations.Remove(observation.Id);
            _deletedEntities.Add(observation);

            if (!updateInspectionData)
            {
                return;
            }

            if (_inspectionObservations.TryGetValue(observation.InspectionId, out var observations))
            {
                observations.Remove(observation);
            }

            if (_sectionInspections.TryGetValue(observation.InspectionId, out var inspection))
            {
                // The remaining inspection is flagged so the next recalculation package picks it
                // up.
                inspection.RecalculationNeeded = true;
            }
        }

        private void AddOrUpdateSectionInspection(WCSectionInspection inspectionEntity)
        {
            if (_sectionInspections.TryGetValue(inspectionEntity.m_id, out SectionInspection inspection))
            {
                // Known inspections are updated in place so the instances in section lists and the
                // section itself stay valid.
                inspection.UpdateEntity(inspectionEntity);
            }
            else
            {
                inspection = new SectionInspection(inspectionEntity);
                _sectionInspections.Add(inspectionEntity.m_id, inspection);
            }

            //update inspection list of a section
            if (!_sectionInspectionsList.TryGetValue(inspectionEntity.INS_Section_FK, out var inspections))
            {
                inspections = new List<SectionInspection>();
                _sectionInspectionsList.Add(inspectionEntity.INS_Section_FK, inspections);

                inspections.Add(inspection);
            }
            else
            {
                // Compared by Id, so the same inspection is listed under a section only once.
                if (inspections.All(x => x.Id != inspection.Id))
                {
                    inspections.Add(inspection);
                }
            }

            // When the section is not loaded yet, it picks this inspection up later from the
            // per-section list in AddOrUpdateSection.
            if (_sections.TryGetValue(inspection.SectionId, out Section section))
            {
                section.AddInspection(inspection);
            }

            //note: inspection may be added before the observations, so even if it is not updated here, keep track
            if (!_inspectionObservations.ContainsKey(inspection.Id))
            {
                _inspectionObservations.Add(inspection.Id, new List<Observation>());
            }

            // Visibility is evaluated after the inspection is attached to its section and index
            // lists.
            UpdateInspectionVisibility(inspection);
            // Set even when visibility did not change, so any upsert reaches the next update
            // package.
            inspection.Updated = true;
        }

        /// <summary>
        /// Widens the date range with this inspection, then shows it only if inside the range and
        /// passing the filter. Showing marks it and its observations Updated; hiding clears its
        /// observations' Updated flags and queues items already written to the external store for
        /// deletion.
        /// </summary>
        private void UpdateInspectionVisibility(SectionInspection inspection)
        {
            // inspections without date are not shown
            try
            {
                // Hidden items are queued here outside deletion batches too, so the list is
                // created on demand.
                if (_deletedEntities == null)
                {
                    _deletedEntities = new List<IGisObject>();
                }

                VisibleInspectionDateRange.UpdateMinMaxRange(inspection);
                bool visible = VisibleInspectionDateRange.IsInRange(inspection);
                visible = visible && ApplyInspectionFilter(inspection);

                // Unchanged visibility returns early, leaving all flags and the deletion list
                // untouched.
                if (inspection.Visible == visible)
                {
                    return;
                }

                // Observations may be missing when none have arrived yet; the loops below check
                // for null.
                _inspectionObservations.TryGetValue(inspection.Id, out var observations);

                if (visible)
                {
                    inspection.Visible = visible;
                    inspection.Updated = true;
                    if (observations != null)
                    {
                        foreach (var observation in observations)
                        {
                            observation.Visible = visible;
                            observation.Updated = true;
                        }
                    }
                }
                else
                {
                    inspection.Visible = false;

                    //To delete single entity from shapefile, non-zero zitem id must be provided
                    if ((inspection.ExternalItem != null) || (inspection.ExternalItemId > 0))
                    {
                        _deletedEntities.Add(inspection);
                    }

                    if (observations != null)
                    {
                        foreach (var observation in observations)
                        {
                            observation.Visible = visible;
                            // Cleared so a hidden observation is not written again by the next
                            // update package.
                            observation.Updated = false;

                            //To delete single entity from shapefile, non-zero zitem id must be provided
                            if ((observation.ExternalItem != null) || (observation.ExternalItemId > 0))
                            {
                                _deletedEntities.Add(observation);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private bool ApplyInspectionFilter(SectionInspection inspection)
        {
            // Values other than the five listed hide the inspection.
            switch (SelectedInspectionFilter)
            {
                case FilterOptions.MostRecentAndCompleted:
                    return inspection.IsLastCompleted;
                case FilterOptions.MostRecent:
                    return inspection.IsLatest;
                case FilterOptions.Abandoned:
                    return inspection.IsAbandoned;
                case FilterOptions.Completed:
                    return inspection.IsCompleted;
                case FilterOptions.All:
                    return true;
                default:
                    return false;
            }
        }

        private void DeleteSectionInspection(Guid id)
        {
            // An unknown id returns without recording anything.
            if (_sectionInspections.TryGetValue(id, out SectionInspection inspection))
            {
                DeleteSectionInspection(inspection);
            }
        }

        private void DeleteSectionInspection(SectionInspection inspection, bool updateSectionData = true)
        {
            // Observations go first without per-observation inspection updates, then their list is
            // removed and the inspection is recorded as deleted.
            _sectionInspections.Remove(inspection.Id);

            // delete observation data
            _inspectionObservations.TryGetValue(inspection.Id, out var inspectionObservations);
            // Coalescing to an empty list covers an inspection that never had observations
            // registered.
            foreach (var observation in inspectionObservations ?? new List<Observation>())
            {
                DeleteObservation(observation, updateInspectionData: false);
            }

            _inspectionObservations.Remove(inspection.Id);
            _deletedEntities.Add(inspection);

            if (!updateSectionData)
            {
                return;
            }

            // The section is changed only when this was its latest inspection; other inspections
            // are removed from the stores only.
            if (_sections.TryGetValue(inspection.SectionId, out var section) && (section.LatestInspection == inspection))
            {
                section.RemoveInspection(inspection);
                section.Updated = true;
            }
        }

        private void AddOrUpdateNodeObservation(MQNodeObservation observationEntity)
        {
            // Same upsert as section observations, kept in the node-side dictionaries.
            if (_nodeObservations.TryGetValue(observationEntity.m_id, out NodeObservation observation))
            {
                observation.UpdateEntity(observationEntity);
            }
            else
            {
                observation = new NodeObservation(observationEntity);
                _nodeObservations.Add(observationEntity.m_id, observation);
            }

            //inspection may not exist yet, so even if it is not updated here, keep track
            if (!_nodeInspectionObservations.ContainsKey(observation.InspectionId))
            {
                _nodeInspectionObservations.Add(observation.InspectionId, new List<NodeObservation>());
            }

            _nodeInspectionObservations.TryGetValue(observation.InspectionId, out var observations);
            if (!observations.Contains(observation))
            {
                observations.Add(observation);
            }

            if (_nodeInspections.TryGetValue(observation.InspectionId, out NodeInspection inspection))
            {
                // Takes the node inspection's visibility when the inspection is already loaded.
                observation.Visible = inspection.Visible;
            }

            observation.Updated = true;
        }

        private void DeleteNodeObservation(Guid id)
        {
            if (_nodeObservations.TryGetValue(id, out NodeObservation observation))
            {
                DeleteNodeObservation(observation);
            }
        }

        /// <summary>
        /// updateInspectionData false is for the inspection cascade, which handles the list itself.
        /// </summary>
        private void DeleteNodeObservation(NodeObservation observation, bool updateInspectionData = true)
        {
            _nodeObservations.Remove(observation.Id);
            _deletedEntities.Add(observation);

            if (!updateInspectionData)
            {
                return;
            }

            if (_nodeInspectionObservations.TryGetValue(observation.InspectionId, out var observations))
            {
                observations.Remove(observation);
            }

            if (_nodeInspections.TryGetValue(observation.InspectionId, out var inspection))
            {
                // The surviving node inspection is flagged for the next recalculation package.
                inspection.RecalculationNeeded = true;
            }
        }

        private void AddOrUpdateNodeInspection(MQNodeInspection inspectionEntity)
        {
            // Known node inspections are updated in place so index lists keep the same instance.
            if (_nodeInspections.TryGetValue(inspectionEntity.m_id, out NodeInspection inspection))
            {
                inspection.UpdateEntity(inspectionEntity);
            }
            else
            {
                inspection = new NodeInspection(inspectionEntity);
                _nodeInspections.Add(inspectionEntity.m_id, inspection);
            }

            //update inspection list of a node
            if (!_nodeInspectionsList.TryGetValue(inspectionEntity.INS_Node_FK, out var inspections))
            {
                inspections = new List<NodeInspection>();
                _nodeInspectionsList.Add(inspectionEntity.INS_Node_FK, inspections);

                inspections.Add(inspection);
            }
            else
            {
                // Compared by Id, so a node inspection is listed under its node only once.
                if (inspections.All(x => x.Id != inspection.Id))
                {
                    inspections.Add(inspection);
                }
            }

            // When the node is not loaded yet, the inspection stays in the per-node list only.
            if (_nodes.TryGetValue(inspection.NodeId, out Node node))
            {
                node.AddInspection(inspection);
            }

            //note: inspection may be added before the observations, so even if it is not updated here, keep track
            if (!_nodeInspectionObservations.ContainsKey(inspection.Id))
            {
                _nodeInspectionObservations.Add(inspection.Id, new List<NodeObservation>());
            }

            // Node visibility uses only the date range; the inspection filter is not applied here.
            UpdateNodeInspectionVisibility(inspection);
            inspection.Updated = true;
        }

        /// <summary>
        /// Same show and hide steps as the section version: shown items become Updated, hidden
        /// items with an external id or item are queued for deletion.
        /// </summary>
        private void UpdateNodeInspectionVisibility(NodeInspection inspection)
        {
            // inspections without date are not shown
            try
            {
                if (_deletedEntities == null)
                {
                    _deletedEntities = new List<IGisObject>();
                }

                VisibleInspectionDateRange.UpdateMinMaxRange(inspection);
                bool visible = VisibleInspectionDateRange.IsInRange(inspection);

                // No change in visibility leaves flags and the deletion list untouched.
                if (inspection.Visible == visible)
                {
                    return;
                }

                _nodeInspectionObservations.TryGetValue(inspection.Id, out var observations);

                if (visible)
                {
                    inspection.Visible = visible;
                    inspection.Updated = true;
                    if (observations != null)
                    {
                        foreach (var observation in observations)
                        {
                            observation.Visible = visible;
                            observation.Updated = true;
                        }
                    }
                }
                else
                {
                    inspection.Visible = false;

                    //To delete single entity from shapefile, non-zero zitem id must be provided
                    if ((inspection.ExternalItem != null) || (inspection.ExternalItemId > 0))
                    {
                        _deletedEntities.Add(inspection);
                    }

                    if (observations != null)
                    {
                        foreach (var observation in observations)
                        {
                            observation.Visible = visible;
                            observation.Updated = false;

                            //To delete single entity from shapefile, non-zero zitem id must be provided
                            if ((observation.ExternalItem != null) || (observation.ExternalItemId > 0))
                            {
                                _deletedEntities.Add(observation);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void DeleteNodeInspection(Guid id)
        {
            if (_nodeInspections.TryGetValue(id, out NodeInspection inspection))
            {
                DeleteNodeInspection(inspection);
            }
        }

        private void DeleteNodeInspection(NodeInspection inspection, bool updateSectionData = true)
        {
            _nodeInspections.Remove(inspection.Id);

            // delete observation data
            foreach (var observation in _nodeInspectionObservations[inspection.Id])
            {
                DeleteNodeObservation(observation, updateInspectionData: false);
            }

            _nodeObservations.Remove(inspection.Id);
            _deletedEntities.Add(inspection);

            if (!updateSectionData)
            {
                return;
            }

            if (_nodes.TryGetValue(inspection.Id, out var node) && (node.LatestInspection == inspection))
            {
                node.RemoveInspection(inspection);
                node.Updated = true;
            }
        }

        internal Section GetPipe(Guid referencedObjectId)
        {
            // Returns null when no section has that id.
            _sections.TryGetValue(referencedObjectId, out Section section);
            return section;
        }

        private void UpdateSectionInspection(WCSecStat secStatEntity)
        {
            // For an inspection not yet loaded, a placeholder holding only the id is stored; it is
            // not in any section list, and a later AddOrUpdateSectionInspection finds it by id and
            // fills it through UpdateEntity.
            if (!_sectionInspections.TryGetValue(secStatEntity.STA_Inspection_FK, out SectionInspection inspectionToUpdate))
            {
                var tempEntity = new WCSectionInspection
                {
                    m_id = secStatEntity.STA_Inspection_FK
                };

                inspectionToUpdate = new SectionInspection(tempEntity);
                _sectionInspections.Add(secStatEntity.STA_Inspection_FK, inspectionToUpdate);
            }

            foreach (var dynamicField in secStatEntity.StatValues)
            {
                // Each stat value registers, or reuses, a dynamic field definition for its name
                // and STA_Type, and the value is stored under that definition's key.
                var definition = LayerFieldsProvider.AddDynamicInspectionField(dynamicField.Key, secStatEntity.STA_Type);
                inspectionToUpdate.SetDynamicField(definition.Key, dynamicField.Value);
            }

            // Only RecalculationNeeded is set, not Updated, so these values travel in the
            // recalculation package.
            inspectionToUpdate.RecalculationNeeded = true;
        }

        private void SetDocumentPath(MQDocu document)
        {
            // Only SECTION and SECINSP parents are handled; other tables return without change.
            var parentType = string.Empty;
            switch (document.ParentTable)
            {
                case "SECTION":
                    {
                        if (!_sections.TryGetValue(document.ParentRef, out var parentSection))
                        {
                            return;
                        }

                        parentType = "Section_PDF";
                        // A section-level document is stored on the section's last completed
                        // inspection; without one, nothing is stored.
                        var lastCompleted = parentSection.LastCompleted;
                        
                        if (lastCompleted == null)
                        {
                            return;
                        }

                        //rules: Misc\Docu\Section_PDF\3339.pdf
                        var path = document.DOC_FilePath;
                        // The stored file path wins; otherwise the path is built under the project
                        // folder, which requires a loaded Project.
                        if (string.IsNullOrWhiteSpace(path))
                        {
                            if (parentType == string.Empty)
                            {
                                _sections.TryGetValue(lastCompleted.SectionId, out var section);
                                if (section != null)
                                {
                                    parentType = section.Key;
                                }
                            }
                            // Example: FileName 3339.pdf gives
                            // Project.Path\Misc\Docu\Section_PDF\3339.pdf.
                            path = Path.Combine(Project.Path, "Misc", "Docu", parentType, document.FileName);
                        }

                        // The path is stored as the dynamic inspection field Report.
                        var attribute = LayerFieldsProvider.AddDynamicInspectionField("Report");
                        lastCompleted.SetDynamicField(attribute.Key, path);

                        break;
                    }

                case "SECINSP":
                    {
                        // Here ParentRef names the inspection directly; an unknown id leaves the
                        // variable null and the method returns.
                        _sectionInspections.TryGetValue(document.ParentRef, out var lastCompleted);
                        
                        if (lastCompleted == null)
                        {
                            return;
                        }

                        //rules: Misc\Docu\3339.pdf
                        var path = document.DOC_FilePath;
                        if (string.IsNullOrWhiteSpace(path))
                        {
                            if (parentType == string.Empty
                                && _sections.TryGetValue(lastCompleted.SectionId, out var section))
                            {
                                // The folder becomes the section Key; if the section is not
                                // loaded, Path.Combine skips the empty segment, giving
                                // Misc\Docu\3339.pdf.
                                parentType = section.Key;
                            }

                            path = Path.Combine(Project.Path, "Misc", "Docu", parentType, document.FileName);
                        }

                        var attribute = LayerFieldsProvider.AddDynamicInspectionField("Report");
                        lastCompleted.SetDynamicField(attribute.Key, path);

                        break;
                    }
            }

        }

        private void UpdateObservationMediaPath(MQSectionObservationMedia observationMediaEntity)
        {
            // A blank name, or an observation that is not loaded, leaves everything unchanged.
            if (string.IsNullOrWhiteSpace(observationMediaEntity.OMM_FileName))
            {
                return;
            }

            if (!_observations.TryGetValue(observationMediaEntity.OMM_Observation_FK, out Observation observation))
            {
                return;
            }

            // Only the codes PI1, PI2 and CLI are mapped; any other type is ignored.
            switch (observationMediaEntity.OMM_Type)
            {
                // image 1 
                case "PI1":
                    {
                        // Pictures go under the project's Picture\Sec folder, which requires a
                        // loaded Project.
                        observation.Picture1 = Path.Combine(Project.Path, "Picture\\Sec", observationMediaEntity.FileName);
                        break;
                    }
                // image 2
                case "PI2":
                    {
                        observation.Picture2 = Path.Combine(Project.Path, "Picture\\Sec", observationMediaEntity.FileName);
                        break;
                    }
                // video
                case "CLI":
                    {
                        // A video also updates the owning inspection's Video field so it shows in
                        // the inspection list.
                        observation.Video = Path.Combine(Project.Path, "Video\\Sec", observationMediaEntity.FileName);
                        UpdateSectionInspectionMedia(observation);
                        break;
                    }
                default:
                    return;
            }
            
        }

        private void AddOrUpdateJobPositionEntry(MQJobPosition jobPositionEntry)
        {
            // A job position without an object reference is dropped, because it can only be
            // grouped by that reference.
            if (!jobPositionEntry.POS_Object_REF.HasValue)
            {
                return;
            }

            // Keyed by POS_PK; a known position is updated in place so its group HashSet keeps the
            // same instance.
            if (_jobPositions.TryGetValue(jobPositionEntry.POS_PK, out JobPosition jopPosition))
            {
                jopPosition.UpdateEntity(jobPositionEntry);
            }
            else
            {
                jopPosition = new JobPosition(jobPositionEntry);
                _jobPositions.Add(jobPositionEntry.POS_PK, jopPosition);
            }


            if (!_sectionJobPositions.TryGetValue(jobPositionEntry.POS_Object_REF.Value, out var jobPositions))
            {
                jobPositions = new HashSet<JobPosition>();
                // The group is created on first use for each referenced object.
                _sectionJobPositions[jobPositionEntry.POS_Object_REF.Value] = jobPositions;
            }

            jobPositions.Add(jopPosition);

            jopPosition.Updated = true;
        }

        private void DeleteJobPosition(Guid jobPositionId)
        {
            // An unknown id returns without recording anything; otherwise the position leaves both
            // the store and its group.
            if (_jobPositions.TryGetValue(jobPositionId, out JobPosition jopPosition))
            {
                _jobPositions.Remove(jobPositionId);
                _deletedEntities.Add(jopPosition);

                if (_sectionJobPositions.TryGetValue(jopPosition.ReferencedObjectId, out HashSet<JobPosition> jobPositions))
                {
                    jobPositions.Remove(jopPosition);
                }
            }
        }

        private void DeleteSectionMeasurement(Guid measurementId)
        {
            // An unknown id returns without recording anything.
            if(_sectionMeasurements.TryGetValue(measurementId, out SectionMeasurement sectionMeasurement))
            {
                _sectionMeasurements.Remove(measurementId);
                _deletedEntities.Add(sectionMeasurement);
            }
        }

        private void AddOrUpdateGeoAreaEntry(MQGeoarea geoAreaEntry)
        {
            // Keyed by GEA_PK; known areas are updated in place.
            if (_geoAreas.TryGetValue(geoAreaEntry.GEA_PK, out GeoArea geoArea))
            {
                geoArea.UpdateEntity(geoAreaEntry);
            }
            else
            {
                geoArea = new GeoArea(geoAreaEntry);
                _geoAreas.Add(geoAreaEntry.GEA_PK, geoArea);
            }

            geoArea.Updated = true;
        }

        private void UpdateSectionInspectionMedia(Observation observation)
        {
            //Video field is shortcut to observation with Video, to make it visible in section inspection list.
            if (!_sectionInspections.TryGetValue(observation.InspectionId, out SectionInspection inspection))
            {
                return;
            }

            // Copies the observation's video path onto the inspection; an unknown inspection is
            // skipped.
            inspection.SetDynamicField("Video", observation.Video);
        }

        private void OnVisibleDateRangePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // With no section inspections loaded there is nothing to recompute, and the event is
            // not raised.
            if (_sectionInspections.Count == 0)
                return;

            // Only MinDate and MaxDate changes trigger recomputation; other property changes of
            // the range are ignored. Node inspections are not recomputed here.
            if (e.PropertyName == nameof(VisibleInspectionDateRange.MaxDate)
                || e.PropertyName == nameof(VisibleInspectionDateRange.MinDate))
            {
                foreach (var inspection in _sectionInspections.Values)
                {
                    UpdateInspectionVisibility(inspection);
                }

                // Raised once after every section inspection has been re-evaluated.
                VisibilityUpdated?.Invoke(this, new EventArgs());
            }
        }

        private void OnInspectionFilterChanged()
        {
            // Skipped with no section inspections loaded, so the event is not raised either.
            if (_sectionInspections.Count == 0)
                return;

            foreach (var inspection in _sectionInspections.Values)
            {
                UpdateInspectionVisibility(inspection);
            }

            VisibilityUpdated?.Invoke(this, new EventArgs());
        }

        public string GetTemplateCaption(string table, string field)
        {
            // Returns null when either the table or the field has no caption.
            if (_templateCaptions.TryGetValue(table, out var templateCaption))
            {
                if (templateCaption.TryGet(field, out string value))
                {
                    return value;
                }
            }

            return null;
        }
    }
}
