/*
 * Reads pipeline geometries from a file whose first element is Identifikation, loading each
 * AbwassertechnischeAnlage entry into its own small XmlDocument. Entries with Objektart 2 become
 * node geometries and are cached by Objektbezeichnung before any pipeline is built. Entries with
 * Objektart 1 become pipelines, whose two node connections look up those cached nodes by name.
 * Each pass over the entries reopens the file, so nodes and pipelines are read in two separate
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders.XmlFiles;

#region IsybauXmlHelper

internal class IsybauXmlHelper : XmlBaseHelper
{
    /// <summary>
    /// Returns true only when the first element is named Identifikation. Any other first element,
    /// or no element at all, gives false. The reader passed in is advanced.
    /// </summary>
    public static bool CanHandle(XmlReader xmlReader)
    {
        while (xmlReader.Read())
        {
            if (xmlReader.NodeType == XmlNodeType.Element)
            {
                return xmlReader.Name == "Identifikation";
            }
        }

        return false;
    }

    /// <summary>
    /// Filled once per instance by EnsureNodeGeometriesAreLoaded. A later node with the same name
    /// overwrites an earlier one.
    /// </summary>
    private readonly Dictionary<string, NodeGeometry> _nodeGeometries = new Dictionary<string, NodeGeometry>();

    public IsybauXmlHelper(string xmlFile) : base(xmlFile)
    {
    }

    /// <summary>
    /// Runs lazily. The node cache is filled when enumeration starts, and each pipeline is parsed
    /// only as the caller iterates.
    /// </summary>
    public override IEnumerable<PipelineGeometry> GetPipelineGeometries()
    {
        EnsureNodeGeometriesAreLoaded();

        foreach (var xmlDoc in GetAbwassertechnischeAnlageXml()
                     .Where(t => t.objectType == "1")
                     .Select(t => t.xmlDoc))
        {
            var pipelineGeometry = CreatePipelineGeometryFromXml(xmlDoc);
            if (pipelineGeometry != null)
            {
                yield return pipelineGeometry;
            }
        }
    }


    private void EnsureNodeGeometriesAreLoaded()
    {
        // A non-empty cache means the nodes are already loaded. If the file yields no usable node,
        // the cache stays empty and the scan runs again on every call.
        if (_nodeGeometries.Count > 0)
            return;

        foreach (var xmlDoc in GetAbwassertechnischeAnlageXml()
                     .Where(t => t.objectType == "2")
                     .Select(t => t.xmlDoc))
        {
            var (nodeName, nodeGeometry) = CreateNodeGeometryFromXml(xmlDoc);
            if (!string.IsNullOrEmpty(nodeName) && nodeGeometry != null)
            {
                _nodeGeometries[nodeName] = nodeGeometry;
            }
        }
    }

    private IEnumerable<(string objectType, XmlDocument xmlDoc)> GetAbwassertechnischeAnlageXml()
    {
        // The reader lives only while the caller enumerates and is disposed when enumeration
        // finishes or stops early.
        using (var reader = new XmlTextReader(XmlFilePath))
        {
            reader.XmlResolver = null;

            // ReadOuterXml leaves the reader on the next node, which may already be the next entry.
            while ((reader.NodeType == XmlNodeType.Element && reader.Name == "AbwassertechnischeAnlage") || reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "AbwassertechnischeAnlage")
                {
                    var outerXml = reader.ReadOuterXml();
                    if (string.IsNullOrEmpty(outerXml)) continue;

                    var xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(outerXml);

                    var objectType = xmlDoc.GetFirstElement("Objektart");
                    if (objectType != null)
                    {
                        var type = objectType.InnerText;

                        yield return (type, xmlDoc);
                    }
                }
            }
        }
    }

    private PipelineGeometry? CreatePipelineGeometryFromXml(XmlDocument xmlDoc)
    {
        if (xmlDoc == null)
            return null;

        var objectName = xmlDoc.GetFirstElement("Objektbezeichnung")?.InnerText;
        var type = xmlDoc.GetFirstElement("KantenTyp")?.InnerText;
        // KantenTyp 1 gives LAT. Any other value, or a missing element, gives SEC.
        var pipelineType = type == "1" ? "LAT" : "SEC";
        var pipelineLength = xmlDoc.GetFirstElement("Laenge")?.GetDecimalValue();
        var width = xmlDoc.GetFirstElement("Profilbreite")?.GetDecimalValue() ;
        var height = xmlDoc.GetFirstElement("Profilhoehe")?.GetDecimalValue();

        // The larger profile dimension is the diameter, and a missing one counts as 0. Width 300
        // and height 450 give 450. If both are missing the result is 0, which is stored as null.
        var diameter = Math.Max(width ?? 0, height ?? 0);
        var pipeline = new PipelineGeometry()
        {
            Id = objectName,
            Name = objectName,
            Diameter = (diameter == 0) ? null : diameter,
            PipelineType = pipelineType,
            Length = pipelineLength,
            USNodeName = xmlDoc.GetFirstElement("KnotenAblauf")?.InnerText,
            DSNodeName = xmlDoc.GetFirstElement("KnotenZulauf")?.InnerText,
        };
        // Needs the node cache that GetPipelineGeometries fills first. The US side reads
        // SohlhoeheAblauf and the DS side reads SohlhoeheZulauf.
        pipeline.USNodeConnection = CreateNodeConnection(pipeline.USNodeName, objectName, xmlDoc, "SohlhoeheAblauf");
        pipeline.DSNodeConnection = CreateNodeConnection(pipeline.DSNodeName, objectName, xmlDoc, "SohlhoeheZulauf");
        var geometryData = xmlDoc.GetFirstElement("Geometriedaten");

        var pipelineLineElements = geometryData?.GetElements("Kante");
        if (pipelineLineElements?.Count > 0)
        {
            // punkten aus Start und ende kanten rausnehmen.
            var pointList = new List<PointData3D>
            {
                CreatePointData3DFromXml(pipelineLineElements[0].GetFirstElement("Start"))
            };

            // The points are the first edge's Start followed by every edge's Ende, so three edges
            // give up to four points; Start elements after the first are never read. Without any
            // Kante, Points stays unset.
            for (int index = 0; index < pipelineLineElements.Count; index++)
            {
                var endPointElement = pipelineLineElements[index].GetFirstElement("Ende");

                pointList.Add(CreatePointData3DFromXml(endPointElement));
            }

            // A missing Start or Ende element produces a null entry, which is removed here.
            pointList.RemoveAll((t) => t == null);
            pipeline.Points = new PointCollection(pointList);
        }

        return pipeline;
    }

    /// <summary>
    /// Always returns a connection that carries the pipeline id. Node is set only when the name is
    /// cached, InvertLevel only when the element parses, and Depth only when the node's highest
    /// point also has a Z.
    /// </summary>
    private NodeConnection CreateNodeConnection(string nodeName, string pipelineId, XmlDocument xmlDoc, string invertLevelXmlElementName)
    {
        var nodeConnection = new NodeConnection()
        {
            PipelineId = pipelineId,
        };

        if (!string.IsNullOrEmpty(nodeName) && _nodeGeometries.TryGetValue(nodeName, out var nodeGeometry))
        {
            var invertLevelText = xmlDoc.GetFirstElement(invertLevelXmlElementName)?.GetDecimalValue();

            nodeConnection.Node = nodeGeometry;
            if (invertLevelText.HasValue)
            {
                nodeConnection.InvertLevel = invertLevelText;

                if (nodeGeometry != null && nodeGeometry.HighestPoint?.HasValidZ == true)
                {
                    // Highest Z 105.20 and invert level 102.70 give a depth of 2.50.
                    nodeConnection.Depth = nodeGeometry.HighestPoint.Z!.Value - nodeConnection.InvertLevel;
                }
            }
        }

        return nodeConnection;
    }

    private static (string? name, NodeGeometry? nodeGeometrie) CreateNodeGeometryFromXml(XmlDocument xmlDoc)
    {
        if (xmlDoc == null)
            return (null, null);

        var objectName = xmlDoc.GetFirstElement("Objektbezeichnung")?.InnerText;
        var type = xmlDoc.GetFirstElement("KnotenTyp")?.InnerText;
        var nodeType = type != "0" ? "CON" : "NOD";
        var depth = xmlDoc.GetFirstElement("Schachttiefe")?.GetDecimalValue();

        var nodeGeometrie = new NodeGeometry()
        {
            Id = objectName,
            Name = objectName,
            NodeType = nodeType,
            Depth = depth,
        };

        var allPoints = new List<PointData3D>();

        var elements = xmlDoc.GetElements("Punkt");
        // Points without a Z are kept, because SetPoints receives the full list together with the
        // chosen extremes.
        foreach (var element in elements)
        {
            var pointData3d = CreatePointData3DFromXml(element);

            allPoints.Add(pointData3d);
        }

        var (lowestPoint, highestPoint) = GetLowestAndHighestPoints(allPoints);

        nodeGeometrie.SetPoints(allPoints, lowestPoint, highestPoint);

        return (objectName, nodeGeometrie);
    }

    private static (PointData3D? lowest, PointData3D? highest) GetLowestAndHighestPoints(IEnumerable<PointData3D> points)
    {
        // A point marked SMP wins as lowest and one marked DMP wins as highest. Otherwise the
        // smallest or largest valid Z is chosen, so a single point with a Z can be both. If
        // neither applies, the result is null.
        var lowest = points.FirstOrDefault(p => p.PointType == "SMP")
            ?? points.Where(p => p.HasValidZ).OrderBy(p => p.Z!.Value).FirstOrDefault();

        var highest = points.FirstOrDefault(p => p.PointType == "DMP")
             ?? points.Where(p => p.HasValidZ).OrderByDescending(p => p.Z!.Value).FirstOrDefault();

        // manchmal sind die x/y werte eines Punktes nicht gesetzt, dann vom anderen Punkt holen

        if (lowest != null && highest != null)
        {
            // Only X decides whether a position is missing, and Y is copied along with it. The
            // points are changed in place, so allPoints sees the copied values.
            if (!highest.X.HasValue && lowest.X.HasValue)
            {
                highest.X = lowest.X;
                highest.Y = lowest.Y;
            }
            else if (highest.X.HasValue && !lowest.X.HasValue)
            {
                lowest.X = highest.X;
                lowest.Y = highest.Y;
            }
        }

        return (lowest, highest);
    }

    private static PointData3D CreatePointData3DFromXml(XmlElement pointElement)
    {
        // The pipeline code removes such nulls afterwards.
        if (pointElement == null)
            return null;

        var pointType = pointElement.GetFirstElement("PunktattributAbwasser")?.InnerText;
        var pointData3D = new PointData3D
        {
            X = pointElement.GetFirstElement("Rechtswert")?.GetDecimalValue(),
            Y = pointElement.GetFirstElement("Hochwert")?.GetDecimalValue(),
            Z = pointElement.GetFirstElement("Punkthoehe")?.GetDecimalValue(),
            PointType = pointType,
            ConfidenceXY = pointElement.GetFirstElement("Lagegenauigkeitsstufe")?.InnerText,
            ConfidenceZ = pointElement.GetFirstElement("Hoehengenauigkeitsstufe")?.InnerText,
        };

        return pointData3D;
    }
}

#endregion
