/*
 * Bundles the records of one data load (sections, nodes, their inspections, observations,
 * measurements, parts, entries, job positions and geo areas) into hash sets, with at most one
 * project. The constructor creates every set empty, so the emptiness checks and the merge never
 * meet a null set unless a settable set is later replaced with null. The + operator folds a second
 * package into the first, and the sets drop items that their element types consider equal.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public class DataPackage
{
    public HashSet<Section> Sections { get; }
    public HashSet<SectionMeasurement> SectionMeasurements { get; }
    public HashSet<Node> Nodes { get; }
    public HashSet<Observation> Observations { get; }
    public HashSet<SectionInspection> Inspections { get; }
    public Project? Project { get; set; }
    public HashSet<NodePart> NodeParts { get;}
    public HashSet<NodeEntry> NodeEntries { get; set; }
    public HashSet<NodeObservation> NodeObservations { get; set; }
    public HashSet<NodeInspection> NodeInspections { get; set; }

    public HashSet<JobPosition> JobPositions { get; set; }

    public HashSet<GeoArea> GeoAreas { get; }

    /// <summary>
    /// True only when every set is empty and no project is attached.
    /// </summary>
    public bool IsEmpty => Sections.Count == 0 && Nodes.Count == 0 && Observations.Count == 0 && Inspections.Count == 0 && NodeParts.Count == 0 && NodeEntries.Count==0 && JobPositions.Count == 0 && GeoAreas.Count ==0 && NodeInspections.Count == 0 && NodeObservations.Count == 0 && SectionMeasurements.Count == 0 && this.Project == null;

    /// <summary>
    /// Same set checks as IsEmpty but ignores Project, so a package holding only a project has no
    /// data yet is not empty.
    /// </summary>
    public bool NoData => Sections.Count == 0 && Nodes.Count == 0 && Observations.Count == 0 && Inspections.Count == 0 && NodeParts.Count == 0 && NodeEntries.Count==0 && JobPositions.Count == 0 && GeoAreas.Count ==0 && NodeInspections.Count == 0 && NodeObservations.Count == 0 && SectionMeasurements.Count == 0;

    public DataPackage()
    {
        Sections = [];
        Nodes = [];
        NodeInspections = [];
        NodeObservations = [];
        Observations = [];
        Inspections = [];
        NodeParts = [];
        NodeEntries = [];
        JobPositions = [];
        GeoAreas = [];
        SectionMeasurements = [];
    }
    /// <summary>
    /// Mutates and returns package1 itself rather than building a new package, so package2 is left
    /// unchanged. The Project of package2 is not carried over.
    /// </summary>
    public static DataPackage operator +(DataPackage package1, DataPackage package2)
    {
        foreach (Section section in package2.Sections)
        {
            package1.Sections.Add(section);
        }
        foreach (Node node in package2.Nodes)
        {
            package1.Nodes.Add(node);
        }
        foreach (Observation observation in package2.Observations)
        {
            package1.Observations.Add(observation);
        }
        foreach (SectionInspection inspection in package2.Inspections)
        {
            package1.Inspections.Add(inspection);
        }
        foreach (NodePart nodePart in package2.NodeParts)
        {
            package1.NodeParts.Add(nodePart);
        }
        foreach (NodeEntry nodeEntry in package2.NodeEntries)
        {
            package1.NodeEntries.Add(nodeEntry);
        }
        foreach (JobPosition jobPosition in package2.JobPositions)
        {
            package1.JobPositions.Add(jobPosition);
        }
        foreach (var geoArea in package2.GeoAreas)
        {
            package1.GeoAreas.Add(geoArea);
        }
        foreach (var nodeInspection in package2.NodeInspections)
        {
            package1.NodeInspections.Add(nodeInspection);
        }
        foreach (var nodeObservation in package2.NodeObservations)
        {
            package1.NodeObservations.Add(nodeObservation);
        }
        foreach (var sectionMeasurement in package2.SectionMeasurements)
        {
            package1.SectionMeasurements.Add(sectionMeasurement);
        }
        // Returning the left operand lets "a = a + b" and "a += b" keep the same instance.
        return package1;
    }

}
