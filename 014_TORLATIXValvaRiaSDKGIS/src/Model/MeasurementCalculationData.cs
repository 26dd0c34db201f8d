using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;


using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;


namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    /// <summary>
    /// A class that is used to pass reference data to the exporter during the calculation of the RAPs/APs for the RAP/AP model.
    /// </summary>
    public class MeasurementCalculationData
    {
        public Section Section = null;

        public SectionMeasurement Measurement = null;

        public Node? StartNode = null;

        public Node? EndNode = null;

        /// <summary>
        /// The earliest observation with the shared connection node as CON1 or CON2, i.e., a lateral point
        /// at which the measurement starts.
        /// NULL if the measurement doesn't start at a lateral node.
        /// </summary>
        public Observation UpstreamLateralConnectionObservation = null;

        /// <summary>
        /// The earliest observation with the shared connection node as CON1 or CON2, i.e., the start of the lateral point
        /// at which the measurement ends.
        /// NULL if the measurement doesn't end at a lateral node.
        /// </summary>
        public Observation DownstreamLateralConnectionObservation = null;

        /// <summary>
        /// The inspection direction of the parent inspection of the upstream lateral connecting section.
        /// NULL if it can't be determined, either because the measurement doesn't start at a lateral, or because the
        /// lateral's observations are not linked by connection nodes.
        /// </summary>
        public Vector3D? UpstreamParentInspectionDirection = null;

        /// <summary>
        /// The inspection direction of the parent inspection of the downstream lateral connecting section.
        /// NULL if it can't be determined, either because the measurement doesn't end at a lateral, or because the
        /// lateral's observations are not linked by connection nodes.
        /// </summary>
        public Vector3D? DownstreamParentInspectionDirection = null;

        /// <summary>
        /// Whether the parent inspection is abandoned or not. Needed for c35 export. NULL if not provided(default value).
        /// </summary>
        public bool? InspectionAbandoned = null;

        /// <summary>
        /// Gets an instance of MeasurementCalculationData that is needed for calculating the RAPs/APs for the RAP/AP
        /// model.
        /// </summary>
        /// <param name="data">the data source</param>
        /// <param name="measurement">the measurement under consideration, which is to be described via RAPs/APs</param>
        internal static MeasurementCalculationData GetMeasurementCalculationData(
            IGisData data,
            SectionMeasurement measurement,
            bool? inspectionAbandoned)
        {
            // Every missing link (inspection, section, either end node) returns null instead of
            // partial data, so callers must handle a null result.
            if (data == null || measurement == null) return null;
            var inspection = data.GetGisObject(measurement.InspectionId, EntityType.SectionInspection) as SectionInspection;
            if (inspection == null) return null;
            var section = data.GetGisObject(inspection.ParentId, EntityType.Section) as Section;
            if (section == null) return null;

            var upstreamNode = data.GetGisObject(section.FromNodeReference) as Node;
            var downstreamNode = data.GetGisObject(section.ToNodeReference) as Node;
            if (upstreamNode == null || downstreamNode == null) return null;

            var isOrientedUpstreamToDownstreamNode = false;
            if (measurement.StartNodeFk.HasValue)
            {
                // A stored start node decides the orientation; a start node matching neither end
                // still counts as downstream to upstream.
                isOrientedUpstreamToDownstreamNode = measurement.StartNodeFk.Value == upstreamNode.Id;
            }
            else
            {
                // Without a start node key, orientation comes from the measurement method and the
                // inspection direction: "forward" on a forward inspection, or any other method on
                // a backward inspection, runs upstream to downstream.
                isOrientedUpstreamToDownstreamNode = measurement.Method == "forward" ^ inspection.Direction == InspectionDirection.UpStream;
            }
            var startNode = isOrientedUpstreamToDownstreamNode ? upstreamNode : downstreamNode;
            var endNode = isOrientedUpstreamToDownstreamNode ? downstreamNode : upstreamNode;

            Observation upstreamLateralConnectionObservation = null;
            Observation downstreamLateralConnectionObservation = null;
            var parentSection = section.ParentSection;
            // With no parent section the section is not a lateral, and both connection
            // observations and parent directions stay null.
            if (parentSection != null)
            {
                // Only observations whose parent is an inspection of the parent section are
                // considered, so observations on this section itself never count as lateral
                // connections.
                var inspectionsPksOfCurrentSection = new HashSet<Guid>(data.GetGisObjects(EntityType.SectionInspection, parentSection.Id).Select(x => x.Id));
                // FirstOrDefault takes the first match in the order the data source returns, so a
                // node referenced by several observations yields only one of them.
                upstreamLateralConnectionObservation = data.GetGisObjects(EntityType.SectionObservation).FirstOrDefault(x => inspectionsPksOfCurrentSection.Contains(x.ParentId) && (x as Observation)?.CONNodeReference == upstreamNode.Id) as Observation;
                downstreamLateralConnectionObservation = data.GetGisObjects(EntityType.SectionObservation).FirstOrDefault(x => inspectionsPksOfCurrentSection.Contains(x.ParentId) && (x as Observation)?.CONNodeReference == downstreamNode.Id) as Observation;
            }

            return new MeasurementCalculationData
            {
                Section = section,
                Measurement = measurement,
                StartNode = startNode,
                EndNode = endNode,
                UpstreamLateralConnectionObservation = upstreamLateralConnectionObservation,
                DownstreamLateralConnectionObservation = downstreamLateralConnectionObservation,
                UpstreamParentInspectionDirection = Calculations.GetParentInspectionDirectionAtObservation(data, upstreamLateralConnectionObservation),
                DownstreamParentInspectionDirection = Calculations.GetParentInspectionDirectionAtObservation(data, downstreamLateralConnectionObservation),
                InspectionAbandoned = inspectionAbandoned,
            };
        }
    }

    /// <summary>
    /// Per-measurement results for both ends: offsets, RAP/AP points, parent inspection directions
    /// and abandoned flags.
    /// </summary>
    internal class MeasurementApRapData
    {
        public double? UpstreamOffset = null;

        public double? DownstreamOffset = null;

        public Point3D? UpstreamRAP = null;

        public Point3D? DownstreamRAP = null;

        public Point3D? UpstreamAP = null;

        public Point3D? DownstreamAP = null;

        public Vector3D? UpstreamParentInspectionDirection = null;

        public Vector3D? DownstreamParentInspectionDirection = null;

        public bool UpstreamAbandoned = false;

        public bool DownstreamAbandoned = false;
    }
}
