/*
 * Recalculates pipe shapes in GisData from their 3D measurements. The constructor sets up a main
 * ShapeGenerator that carries the node-protection option. CalculateMeasurements first runs a full
 * generation and merges its results into the GisData entities. It then fills a queue with sections
 * and drains it: each dequeued section gets its preferred measurement, AP/RAP points, an offset
 * when it has none, and a new shape from a per-section generator. The resulting node and section
 * WKT is fed back into the main generator, and the section's unseen laterals are enqueued.
 * Protected nodes skipped by any generator are gathered into the optional context, and
 * GetModifiedData exposes the main generator's changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Measurement3D;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    internal class RecalculateShapesFrom3dMeasurement
    {
        private GisData _data;
        /// <summary>
        /// Work queue of sections waiting for recalculation, drained first-in first-out by
        /// CalculateMeasurements.
        /// </summary>
        private Queue<Section> _itemsToCheck = new Queue<Section>();
        private ShapeGenerator _shapeGenerator;
        /// <summary>
        /// Lateral ids already enqueued; HashSet.Add returns false for a repeat, so a lateral
        /// reached from several parents is queued only once.
        /// </summary>
        private HashSet<Guid> _checkedItems = new HashSet<Guid>();
        /// <summary>
        /// Measurements whose Method differs from this value sort ahead of it in
        /// GetMeasurementForRecalculation.
        /// </summary>
        private readonly string _measurementForward = "forward";
        private GeneratorOptions _generatorOptions;
        private RecalculationFromMeasurement3dContext _progressContext;

        public RecalculateShapesFrom3dMeasurement(GisData data, RecalculationFromMeasurement3dContext context = null)
        {
            // With no context, node protection is off.
            _generatorOptions = new GeneratorOptions { ProtectImportedNodeGeometry = context?.ProtectImportedNodeGeometry ?? false };
            _shapeGenerator = new ShapeGenerator(_generatorOptions);
            _data = data;
            _progressContext = context;
        }

        /// <summary>
        /// Reads the main generator, which InitialCalculation and every RecalculatePipeMeasurement
        /// drive, so the call belongs after CalculateMeasurements.
        /// </summary>
        public IEnumerable<MQEntity> GetModifiedData() => _shapeGenerator.GetModifiedEntities();

        public void CalculateMeasurements()
        {
            // Runs the full generation and merges its results into GisData before any
            // measurement-based step reads those entities.
            InitialCalculation();

            var pipes = _data.GetGisObjects(EntityType.Section).OfType<Section>();
            if (_progressContext != null)
            {
                // Only sections typed "LAT" count toward the progress total.
                _progressContext.MaxCount = pipes.Count(s => s.Type == "LAT");
            }
            MarkPipesForRecalculation(pipes);

            // The queue keeps growing while it drains, because each processed section enqueues its
            // unseen laterals. A lateral is therefore handled after the section it hangs off.
            while (_itemsToCheck.Count > 0)
            {
                var pipe = _itemsToCheck.Dequeue();
                RecalculatePipeMeasurement(pipe);
                MarkConnectedLateralsForRecalculation(pipe);

                _progressContext?.UpdateProgress();
            }

            // Covers the main generator only; the per-section generators are reported inside
            // RecalculatePipeMeasurement.
            ReportSkippedProtectedNodes(_shapeGenerator);
        }

        /// <summary>
        /// Forwards all protected nodes that ShapeGenerator skipped during the just-finished generation
        /// into the user-supplied context (if any).
        /// </summary>
        private void ReportSkippedProtectedNodes(ShapeGenerator shapeGenerator)
        {
            if (_progressContext == null)
            {
                return;
            }
            // Adding to an ISet ignores ids already present, so a node skipped by several
            // generators is listed once.
            foreach (var id in shapeGenerator.SkippedProtectedNodeIds)
            {
                _progressContext.SkippedProtectedNodeIds.Add(id);
            }
        }

        /// <summary>
        /// Calculates the GIS without doing the 3D calculations.
        /// Updates shape and other properties based on native ValvaRia data and related shape sources.
        /// </summary>
        private void InitialCalculation()
        {
            _shapeGenerator.Calculate(_data, true);

            var changedEntities = _shapeGenerator.GetModifiedEntities();
            UpdateCollections(changedEntities);
        }

        /// <summary>
        /// Entities with no GisData counterpart, or of a type GetEntityToUpdate does not map, are
        /// skipped without error.
        /// </summary>
        public void UpdateCollections(IEnumerable<MQEntity> changedObjects)
        {
            foreach (var entity in changedObjects)
            {
                var toUpdate = GetEntityToUpdate(entity);
                toUpdate?.Merge(entity);
            }
        }

        /// <summary>
        /// Find data entity related to the passed one and update fields that can be maintaine by the GIS part of valvaria.
        /// </summary>
        private MQEntity GetEntityToUpdate(MQEntity entity)
        {
            // Maps each DTO type to the entity type used for the m_id lookup. It returns null when
            // the found object is not the expected model class.
            switch (entity)
            {
                case WCSection wcSection:
                    return _data.GetGisObject(wcSection.m_id, EntityType.Section) is Section section ? section.Entity : null;
                case WCNode wcNode:
                    return _data.GetGisObject(wcNode.m_id, EntityType.Node) is Node node ? node.Entity : null;
                case WCSectionObservation wcSectionObservation:
                    return _data.GetGisObject(wcSectionObservation.m_id, EntityType.SectionObservation) is Observation observation ? observation.Entity : null;
                case WCSectionInspection wcSectionInspection:
                    return _data.GetGisObject(wcSectionInspection.m_id, EntityType.SectionInspection) is SectionInspection sectionInspection ? sectionInspection.Entity : null;
                case MQSectionMeasurement mqSectionMeasurement:
                    // Measurements are resolved under the measurement entity type.
                    return _data.GetGisObject(mqSectionMeasurement.m_id, EntityType.SectionMeasurement) is SectionMeasurement sectionMeasurement ? sectionMeasurement.Entity : null;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Flags pipes that can be measured.
        /// </summary>
        /// <param name="pipes">Sections that are of type a pipe</param>
        private void MarkPipesForRecalculation(IEnumerable<Section> pipes)
        {
            foreach (var pipe in pipes)
            {
                // A "SEC" section is never queued itself, only its laterals. Other sections are
                // queued only when they have no parent section.
                if (pipe.Type == "SEC")
                {
                    MarkConnectedLateralsForRecalculation(pipe);
                }
                else if (pipe.ParentSection == null)
                {
                    _itemsToCheck.Enqueue(pipe);
                }
            }
        }
        /// <summary>
        /// Checks if pipe has a measurement and recalculates its shape from it.
        /// </summary>
        /// <param name="lateral">Section that is of type a pipe</param>
        private void RecalculatePipeMeasurement(Section lateral)
        {
            // Without a measurement the section keeps its shape, but the caller still enqueues its
            // laterals.
            var measurement = GetMeasurementForRecalculation(lateral);
            if (measurement == null)
            {
                return;
            }

            var calculationData = MeasurementCalculationData.GetMeasurementCalculationData(_data, measurement, false);

            // The cast yields null when there is no shape or the shape is not a LineStringShape.
            var shape = measurement.Shape?.DeepCopy() as LineStringShape;
            var measurementApRapData = Measurement3DCalculations.CalculateApAndRapPoints(calculationData, shape);

            // An existing non-zero offset is kept; only a missing or zero offset is filled from
            // the measurement.
            if (calculationData.Section.Offset == null || calculationData.Section.Offset == 0)
            {
                UpdateSectionOffset(calculationData.Section, measurement, measurementApRapData);
            }

            // A fresh generator per section keeps this section's skipped protected nodes separate.
            // Its shape results reach the main generator only through CalculateChanges below.
            var sectionShapeGenerator = new ShapeGenerator(_generatorOptions);
            Measurement3DCalculations.Calculate3DMeasurement(
                calculationData.Section,
                (section, newWkt) => sectionShapeGenerator.ApplySectionShape(section, calculationData.StartNode, calculationData.EndNode, newWkt),
                shape,
                measurementApRapData,
                _generatorOptions);

            // Surface any protected nodes that the Section-only generator had to skip.
            ReportSkippedProtectedNodes(sectionShapeGenerator);

            // Nodes are included only when ShouldUpdate says so, but the section is always
            // included.
            var updated = GetUpdatedEntities(calculationData);

            _shapeGenerator.CalculateChanges(_data, updated);
        }

        private void UpdateSectionOffset(Section section, SectionMeasurement measurement, MeasurementApRapData measurementApRapData)
        {
            var upstreamAp = measurementApRapData.UpstreamAP ;
            var upstreamRap = measurementApRapData.UpstreamRAP ;
            var downstreamAp = measurementApRapData.DownstreamAP;
            var downstreamRap = measurementApRapData.DownstreamRAP ;

            // Explicit offsets on the measurement win. For each one left null, a forward
            // measurement takes the start from the downstream AP minus RAP and the end from the
            // upstream pair, and a reverse measurement swaps them. Example, if Length is the
            // vector's magnitude: a forward run with downstream AP (0,0,5) and RAP (0,0,2) gives
            // startOffset 3.
            var startOffset = measurement.StartOffset;
            var endOffset = measurement.EndOffset;

            if (startOffset == null)
            {
                if (measurement.IsForward)
                {
                    startOffset = (downstreamAp - downstreamRap)?.Length;
                }
                else
                {
                    startOffset = (upstreamAp - upstreamRap)?.Length;
                }
            }
            if (endOffset == null)
            {
                if (measurement.IsForward)
                {
                    endOffset = (upstreamAp - upstreamRap)?.Length;
                }
                else
                {
                    endOffset = (downstreamAp - downstreamRap)?.Length;
                }
            }

            // The start offset is preferred, and the end offset is used only when the start is
            // null. If both are null, nothing is written.
            var sectionOffset = startOffset ?? endOffset;
            if (sectionOffset == null)
            {
                return;
            }

            // The DTO carries only the key and the offset, so Merge should touch only those fields
            // of the section entity.
            var values = new Dictionary<string, object>
            {
                ["OBJ_PK"] = section.Id,
                ["OBJ_Offset"] = sectionOffset
            };
            var mqSection = DTOFactory.PrepareEntity(EntityType.Section, values);
            section.Entity.Merge(mqSection);
        }

        private void MarkConnectedLateralsForRecalculation(Section lateral)
        {
            if (lateral == null)
            {
                return;
            }

            // The Add call inside Where both filters out seen laterals and records new ones.
            _data.GetSectionLaterals(lateral.Id)
                .Where(l => _checkedItems.Add(l.Id))
                .ForEach(l => _itemsToCheck.Enqueue(l));
        }

        private SectionMeasurement GetMeasurementForRecalculation(Section pipe)
        {
            // Candidates are measurements linked through InspectionId to any of the pipe's
            // inspections.
            var inspIds = pipe.Inspections.Select(l => l.Id);
            var measurement = _data.GetGisObjects(EntityType.SectionMeasurement).OfType<SectionMeasurement>()
                .Where(m => inspIds.Contains(m.InspectionId))
                .OrderByDescending(m => m.Method != _measurementForward)
                .ThenByDescending(m => m.MeasurementDate)
                .FirstOrDefault();
            return measurement;
        }

        private IEnumerable<MQEntity> GetUpdatedEntities(MeasurementCalculationData calculationData)
        {
            var result = new List<MQEntity>();

            // One variable is reused for each DTO, and PrepareEntity is called on each dictionary
            // before the variable is reassigned.
            Dictionary<string, object> values = null;

            if (calculationData.StartNode.ShouldUpdate())
            {
                values = new Dictionary<string, object>
                {
                    ["OBJ_PK"] = calculationData.StartNode.Id,
                    ["OBJ_Shape_WKT"] = calculationData.StartNode.ShapeDirty.ToWKTString()
                };
                if (DTOFactory.PrepareEntity(EntityType.Node, values) is WCNode startNode)
                {
                    result.Add(startNode);
                }
            }

            if (calculationData.EndNode.ShouldUpdate())
            {
                values = new Dictionary<string, object>
                {
                    ["OBJ_PK"] = calculationData.EndNode.Id,
                    ["OBJ_Shape_WKT"] = calculationData.EndNode.ShapeDirty.ToWKTString()
                };
                if (DTOFactory.PrepareEntity(EntityType.Node, values) is WCNode endNode)
                {
                    result.Add(endNode);
                }
            }

            values = new Dictionary<string, object>
            {
                ["OBJ_PK"] = calculationData.Section.Id,
                ["OBJ_Shape_WKT"] = calculationData.Section.ShapeDirty.ToWKTString()
            };
            // A PrepareEntity result that is not a WCSection is dropped from the list.
            if (DTOFactory.PrepareEntity(EntityType.Section, values) is WCSection section)
            {
                result.Add(section);
            }

            return result;
        }
    }
}
