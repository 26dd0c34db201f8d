using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders.XmlFiles
{
    internal class DwaXmlHelper : XmlBaseHelper
    {
        /// <summary>
        /// Keyed by node name; a later node with the same name overwrites an earlier one.
        /// </summary>
        private readonly Dictionary<string, NodeGeometry> _nodeGeometries = new();

        /// <summary>
        /// Always false, so the factory never selects this helper through content detection.
        /// </summary>
        public static bool CanHandle(XmlReader xmlReader)
        {
            // We currently don't have a reliable way to check file content format headers beforehand
            return false;
        }

        public DwaXmlHelper(string xmlFile) : base(xmlFile)
        {
        }

        public override IEnumerable<PipelineGeometry> GetPipelineGeometries()
        {
            // Ensure node geometries are loaded before processing pipeline geometries
            EnsureNodeGeometriesAreLoaded();

            // Process all pipeline geometries (Objektart = "1")
            foreach (var xmlDoc in GetAbwassertechnischeAnlageXml().Where(t => t.objektklasse == "1").Select(t => t.xmlDoc))
            {
                // Each pipeline element is read lazily as the caller enumerates.
                var pipelineGeometry = CreatePipelineGeometryFromXml(xmlDoc);
                if (pipelineGeometry != null)
                {
                    yield return pipelineGeometry;
                }
            }
        }

        /// <summary>
        /// Nodes must load before pipelines because the node connections look up the nodes by name.
        /// </summary>
        private void EnsureNodeGeometriesAreLoaded()
        {
            // Load node geometries once if they haven't been loaded yet
            if (_nodeGeometries.Count > 0)
            {
                // Non-empty cache is the load marker; a file with no valid nodes rescans on every
                // call.
                return;
            }

            // Iterate over all XML documents with Objektart = "2" (Node geometries)
            foreach (var xmlDoc in GetAbwassertechnischeAnlageXml().Where(t => t.objektklasse == "2").Select(t => t.xmlDoc))
            {
                // Nodes without a name are skipped since they cannot be referenced by pipelines.
                var (nodeName, nodeGeometry) = CreateNodeGeometryFromXml(xmlDoc);
                if (!string.IsNullOrEmpty(nodeName) && nodeGeometry != null)
                {
                    _nodeGeometries[nodeName] = nodeGeometry;
                }
            }
        }

        private IEnumerable<(string objektklasse, XmlDocument xmlDoc)> GetAbwassertechnischeAnlageXml()
        {
            // Streams the file so only one element is held in memory at a time; the file is
            // reopened on each enumeration.
            using var reader = new XmlTextReader(XmlFilePath);
            // Disables resolving external entities and DTDs during reading.
            reader.XmlResolver = null;
            // ReadOuterXml leaves the reader on the next node, which may already be the next entry.
            while ((reader.NodeType == XmlNodeType.Element && reader.Name == "AbwassertechnischeAnlage") || reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "AbwassertechnischeAnlage")
                {
                    // ReadOuterXml advances the reader past the element, so nested matches are not
                    // visited twice.
                    string innerXml = reader.ReadOuterXml();
                    if (!string.IsNullOrEmpty(innerXml))
                    {
                        var innerDoc = new XmlDocument();
                        innerDoc.LoadXml(innerXml);

                        var kanteKnotenElement = innerDoc.GetFirstElement("Objektart");
                        // Elements without an Objektart cannot be classified and are skipped.
                        if (kanteKnotenElement != null) //Must contain an <Objektart> element
                        {
                            var objektklasse = kanteKnotenElement.InnerText;

                            // Return the XmlDocument for each <AbwassertechnischeAnlage> element
                            yield return (objektklasse, innerDoc);
                        }
                    }
                }
            }
        }

        private PipelineGeometry CreatePipelineGeometryFromXml(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
                return null;

            // Extract attributes from XML
            string objektBezeichnung = xmlDoc.GetFirstElement("Objektbezeichnung")?.InnerText;
            // Any KantenTyp other than "1", including a missing one, becomes "SEC".
            string kantenTyp = xmlDoc.GetFirstElement("KantenTyp")?.InnerText == "1" ? "LAT" : "SEC";
            decimal? laenge = xmlDoc.GetFirstElement("Laenge")?.GetDecimalValue();
            // KnotenAblauf is stored as the upstream node and KnotenZulauf as the downstream node.
            string knotenAblauf = xmlDoc.GetFirstElement("KnotenAblauf")?.InnerText;
            string knotenZulauf = xmlDoc.GetFirstElement("KnotenZulauf")?.InnerText;

            // Create the PipelineGeometry object
            var pipelineGeometry = new PipelineGeometry
            {
                Id = objektBezeichnung,
                Name = objektBezeichnung,
                PipelineType = kantenTyp,
                Length = laenge,
                USNodeName = knotenAblauf,
                DSNodeName = knotenZulauf,
            };

            // Build US and DS node connections
            pipelineGeometry.USNodeConnection = CreateNodeConnection(pipelineGeometry.USNodeName, objektBezeichnung, xmlDoc, "SohlhoeheAblauf");
            // The invert level comes from the pipeline element, while depth uses the node's
            // highest point.
            pipelineGeometry.DSNodeConnection = CreateNodeConnection(pipelineGeometry.DSNodeName, objektBezeichnung, xmlDoc, "SohlhoeheZulauf");

            // Points come only from Geometriedaten; without Kante elements Points stays unset.
            var kanteElements = xmlDoc.GetFirstElement("Geometriedaten")?.GetElements("Kante");
            if (kanteElements?.Count > 0)
            {
                // The first edge's Start plus every edge's Ende gives a polyline; three edges give
                // four points.
                var points = new List<PointData3D> { CreatePointData3DFromXml(kanteElements[0].GetFirstElement("Start")) };
                for (int i = 0; i < kanteElements.Count; i++)
                {
                    var pointElement = kanteElements[i].GetFirstElement("Ende");
                    points.Add(CreatePointData3DFromXml(pointElement));
                }

                // Missing Start or Ende elements produce nulls that are removed here.
                points.RemoveAll(t => t == null);
                pipelineGeometry.Points = new CalveFen.Validation.Models.Geometry.PointCollection(points);
            }

            return pipelineGeometry;
        }

        private NodeConnection CreateNodeConnection(string nodeName, string pipelineId, XmlDocument xmlDoc, string invertLevelXmlElementName)
        {
            var nodeConnection = new NodeConnection
            {
                PipelineId = pipelineId
            };

            // An unknown or missing node name leaves Node, InvertLevel and Depth unset.
            if (!string.IsNullOrEmpty(nodeName) && _nodeGeometries.TryGetValue(nodeName, out var nodeGeometry))
            {
                var invertLevel = xmlDoc.GetFirstElement(invertLevelXmlElementName)?.GetDecimalValue();

                nodeConnection.Node = nodeGeometry;

                // Set invert level and calculate depth
                if (invertLevel.HasValue)
                {
                    nodeConnection.InvertLevel = invertLevel;

                    // Calculate depth based on node's highest Z point, if available
                    if (nodeGeometry?.HighestPoint?.HasValidZ == true)
                    {
                        // Example: top at 102.50 and invert at 99.80 gives a depth of 2.70.
                        nodeConnection.Depth = nodeGeometry.HighestPoint.Z.Value - nodeConnection.InvertLevel;
                    }
                }
            }

            return nodeConnection;
        }

        private static (string nodeName, NodeGeometry nodeGeometry) CreateNodeGeometryFromXml(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
                return default;

            var nodeName = xmlDoc.GetFirstElement("Objektbezeichnung")?.InnerText;
            // Any KnotenTyp other than "0", including a missing one, becomes "CON".
            var knotenTyp = xmlDoc.GetFirstElement("KnotenTyp")?.InnerText == "0" ? "NOD" : "CON";
            var depth = xmlDoc.GetFirstElement("Schachttiefe")?.GetDecimalValue();

            // Create a NodeGeometry instance with basic properties
            var nodeGeometry = new NodeGeometry
            {
                Id = nodeName,
                Name = nodeName,
                NodeType = knotenTyp,
                Depth = depth
            };

            // Extract points from the XML and set them in the node geometry
            var pointList = new List<PointData3D>();
            // Punkt is searched in all descendants, so every nested point of the node is
            // collected.
            foreach (var pointElement in xmlDoc.GetElements("Punkt"))
            {
                pointList.Add(CreatePointData3DFromXml(pointElement));
            }

            // Get the lowest and highest points and update the node geometry
            var (lowestPoint, highestPoint) = GetLowestAndHighestPoints(pointList);
            // The lowest and highest points are instances from pointList, not copies.
            nodeGeometry.SetPoints(pointList, lowestPoint, highestPoint);

            // Return the node's name and its corresponding NodeGeometry object
            return (nodeName, nodeGeometry);
        }

        /// <summary>
        /// Identifies the points with the lowest and highest Z-values.
        /// The Z-values may represent elevation or depth. Points with invalid Z-values are ignored.
        /// If no sohlPoint exists it will take the lowest PointData3D
        /// </summary>
        private static (PointData3D lowestPoint, PointData3D highestPoint) GetLowestAndHighestPoints(IEnumerable<PointData3D> points)
        {
            // An "SMP" point wins even when its Z is missing; otherwise the smallest valid Z is
            // used.
            var lowestPoint = points.FirstOrDefault(p => p.PointType == "SMP")
                ?? points
                    .Where(p => p.HasValidZ)
                    .OrderBy(p => p.Z.Value)
                    .FirstOrDefault();
            // An "DMP" point wins even when its Z is missing; otherwise the largest valid Z is
            // used.
            var highestPoint = points.FirstOrDefault(p => p.PointType == "DMP")
                ?? points
                    .Where(p => p.HasValidZ)
                    .OrderByDescending(p => p.Z.Value)
                    .FirstOrDefault();

            // Only X is checked; Y is copied along with it, overwriting whatever Y the point had.
            if (lowestPoint != null && highestPoint != null)
            {
                if (!highestPoint.X.HasValue && lowestPoint.X.HasValue)
                {
                    // These points are shared with the node's point list, so the list entries
                    // change as well.
                    highestPoint.X = lowestPoint.X;
                    highestPoint.Y = lowestPoint.Y;
                }
                else if (highestPoint.X.HasValue && !lowestPoint.X.HasValue)
                {
                    lowestPoint.X = highestPoint.X;
                    lowestPoint.Y = highestPoint.Y;
                }
            }

            return (lowestPoint, highestPoint);
        }

        /// <summary>
        /// Creates a PointData3D object from an XML element representing a point.
        /// Extracts coordinates, Z-value, point type, and confidence levels from relevant child elements.
        /// </summary>
        private static PointData3D CreatePointData3DFromXml(XmlElement pointElement)
        {
            // Null input gives null so callers can drop missing points afterwards.
            if (pointElement == null)
                return null;

            var pointType = pointElement.GetFirstElement("PunktattributAbwasser")?.InnerText;

            // Create a PointData3D object with extracted values
            var pointData = new PointData3D
            {
                X = pointElement.GetFirstElement("Rechtswert")?.GetDecimalValue(),
                Y = pointElement.GetFirstElement("Hochwert")?.GetDecimalValue(),
                Z = pointElement.GetFirstElement("Punkthoehe")?.GetDecimalValue(),
                PointType = pointType,
                ConfidenceXY = pointElement.GetFirstElement("Lagegenauigkeitsstufe")?.InnerText,
                ConfidenceZ = pointElement.GetFirstElement("Hoehengenauigkeitsstufe")?.InnerText
            };

            // Unparsable coordinates arrive as 0, not null, through GetDecimalValue.
            return pointData;
        }
    }
}
