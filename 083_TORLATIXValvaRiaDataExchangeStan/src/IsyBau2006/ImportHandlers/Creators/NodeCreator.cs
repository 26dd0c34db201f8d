/*
 * Builds NODE records from IsyBau 2006 import data. Edge records (StammKanteType, RGrunddatenType)
 * yield their inflow and outflow nodes by name and type only. Master node records and inspected
 * node records also copy attributes from the plant, location, environment and geometry sections.
 * Every path goes through the private CreateNode, which maps the type code, builds the key,
 * obtains the node via CreateNodeByKey and calls CreateInspection. Most copied fields follow the
 * pattern "incoming value, else the node's existing value", so a missing value in the file never
 * clears data already on the node.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    internal class NodeCreator : IsyBau2006BaseCreator
    {

        #region Private fields

        private readonly LocationCreator m_locationCreator;
        private readonly LegCreator m_legCreator;
        private readonly ValvariaModelImport m_valvariaModel;
        private readonly Identifikation m_standardModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves the shared import context once into helper creators and the target and source
        /// models.
        /// </summary>
        public NodeCreator(DataExchangeContext context) : base(context)
        {
            m_locationCreator = new LocationCreator(context);
            m_legCreator = new LegCreator(context);
            m_valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
            m_standardModel = context.GetStandardModel<Identifikation>();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns null when CreateNodeByKey yields no node. In a strand project the key is
        /// prefixed with the strand, and the plain name becomes the asset number: strang "S1" and
        /// knotenName "K10" give key "S1__K10" and OBJ_AssetNumber "K10". The group is filled only
        /// when the node has none and a strand is given, so an existing group is never replaced.
        /// </summary>
        private NODE CreateNode(string knotenName, string knotenType, string strang, bool isStrangProject)
        {
            var nodeType = GetNodeType(knotenType, knotenName);
            var nodeName = isStrangProject ? $"{strang}__{knotenName}" : knotenName;
            var node = CreateNodeByKey(nodeName, nodeType);

            if (node == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(node.OBJ_Group) && !string.IsNullOrEmpty(strang))
            {
                node.OBJ_Group = strang;
            }

            if (isStrangProject)
            {
                node.OBJ_AssetNumber = knotenName;
            }

            CreateInspection(node);
            return node;
        }

        internal NODE CreateFromNode(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject)
        {
            // Inflow node of an edge; when the edge carries no strand of its own, the plant's
            // strand is used for the key and group.
            return CreateNode(kante.KnotenZulauf, kante.KnotenZulaufTyp, kante.KnotenZulaufStrang ?? anlage.Strang, isStrangProject);
        }

        internal NODE CreateToNode(AbwassertechnischeAnlageType anlage, StammKanteType kante, bool isStrangProject)
        {
            // Outflow counterpart of CreateFromNode, with the same strand fallback.
            return CreateNode(kante.KnotenAblauf, kante.KnotenAblaufTyp, kante.KnotenAblaufStrang ?? anlage.Strang, isStrangProject);
        }

        internal NODE CreateNode(AbwassertechnischeAnlageType anlage, StammKnotenType knoten, bool isStrangProject)
        {
            // The node name comes from the plant's object designation; the knoten record supplies
            // only the type code and strand.
            var node = CreateNode(anlage.Objektbezeichnung, knoten.KnotenTyp, knoten.Strang ?? anlage.Strang, isStrangProject);
            // A non-empty LISAGUID overrides the asset number, including the plain name CreateNode
            // sets in strand projects.
            if (!string.IsNullOrEmpty(anlage.LISAGUID))
            {
                node.OBJ_AssetNumber = anlage.LISAGUID;
            }
            node.OBJ_State = anlage.Status ?? node.OBJ_State;
            node.OBJ_OldKey = anlage.AlteObjektbezeichnung ?? node.OBJ_OldKey;
            node.OBJ_Drainage = anlage.Entwaesserungsart ?? node.OBJ_Drainage;
            node.OBJ_ConstructionDate = anlage.Baujahr.ToIsyBauDateTime() ?? node.OBJ_ConstructionDate;
            node.OBJ_Memo = anlage.Kommentar ?? node.OBJ_Memo;
            // Reversed fallback: the sort order from the file is applied only when the node has
            // none yet.
            node.OBJ_SortOrder = node.OBJ_SortOrder ?? anlage.ReihenfolgeID.ToInteger();
            // Unlike its neighbours, ownership is overwritten unconditionally, so a null in the
            // file clears it.
            node.OBJ_Ownership = anlage.Eigentum;

            if (knoten.Anschlusspunkt != null)
            {
                // When the connection point has no Punktkennung, the existing connection type is
                // kept.
                node.OBJ_ConnectionType = knoten.Anschlusspunkt.Punktkennung ?? node.OBJ_ConnectionType;
            }
            if (knoten.Schacht != null)
            {
                // The depth counts only when its Specified flag is set. Otherwise the existing
                // depth stays, which SetGeoData later uses to build the shaft shape.
                node.OBJ_DepthToInvert = knoten.Schacht.Schachttiefe.ToValueWhenSpecified(knoten.Schacht.SchachttiefeSpecified) ?? node.OBJ_DepthToInvert;
                node.OBJ_NodeType = knoten.Schacht.SchachtFunktion ?? node.OBJ_NodeType;
                node.OBJ_Protection = knoten.Schacht.Innenschutz ?? node.OBJ_Protection;
                // The transfer-shaft flag is read only when UebergabeschachtSpecified is set,
                // because an unset bool would read as false.
                node.OBJ_Transfer = knoten.Schacht.UebergabeschachtSpecified ? knoten.Schacht.Uebergabeschacht.ToBoolean() : node.OBJ_Transfer;
                node.OBJ_EntryCount = knoten.Schacht.AnzahlAnschluesse.ToInteger() ?? node.OBJ_EntryCount;
                node.OBJ_AccessCount = knoten.Schacht.AnzahlDeckel.ToInteger() ?? node.OBJ_AccessCount;
            }
            if (anlage.Lage != null)
            {
                node.OBJ_Locality = anlage.Lage.LageOberflaeche ?? node.OBJ_Locality;
                // Flood area follows the same Specified-flag rule. The four key and name fields
                // below are overwritten even with null, unlike the inspection path.
                node.OBJ_FloodArea = anlage.Lage.UeberschwemmungsgebietSpecified ? anlage.Lage.Ueberschwemmungsgebiet : node.OBJ_FloodArea;
                node.OBJ_CityKey = anlage.Lage.Ortsteilschluessel;
                node.OBJ_City = anlage.Lage.Ortsteilname;
                node.OBJ_StreetKey = anlage.Lage.Strassenschluessel;
                node.OBJ_Street = anlage.Lage.Strassenname;
            }
            if (anlage.Umweltparameter != null)
            {
                node.OBJ_WasteWaterType = anlage.Umweltparameter.Abwasserart ?? node.OBJ_WasteWaterType;
                node.OBJ_GroundWater = anlage.Umweltparameter.GWabstand ?? node.OBJ_GroundWater;
                node.OBJ_ProtectionArea = anlage.Umweltparameter.Wasserschutzzone ?? node.OBJ_ProtectionArea;
                node.OBJ_SoilType = anlage.Umweltparameter.Bodenart ?? node.OBJ_SoilType;
            }

            // Must run after the Schacht block, because a single-point geometry uses
            // OBJ_DepthToInvert to derive the second point.
            SetGeoData(node, anlage);

            if (anlage.Geometrie != null)
            {
                // The complex shape is built from the whole geometry section, independent of the
                // point-based WKT set in SetGeoData.
                node.OBJ_Complex_Shape = IsyBauShapeWktCreator.CreateComplexShape(anlage);
            }

            return node;
        }

        internal NODE CreateFromNode(InspizierteAbwassertechnischeAnlageType anlage, RGrunddatenType rGrunddaten, bool isStrangProject)
        {
            return CreateNode(rGrunddaten.KnotenZulauf, rGrunddaten.KnotenZulaufTyp, rGrunddaten.KnotenZulaufStrang ?? anlage.Strang, isStrangProject);
        }

        internal NODE CreateToNode(InspizierteAbwassertechnischeAnlageType anlage, RGrunddatenType rGrunddaten, bool isStrangProject)
        {
            return CreateNode(rGrunddaten.KnotenAblauf, rGrunddaten.KnotenAblaufTyp, rGrunddaten.KnotenAblaufStrang ?? anlage.Strang, isStrangProject);
        }

        internal NODE CreateNode(InspizierteAbwassertechnischeAnlageType anlage, KnotenType knoten, bool isStrangProject)
        {
            // Inspection records carry no node type, so code "0" is passed, which GetNodeType maps
            // to "NOD"; OBJ_Type is then set to the same value explicitly.
            var node = CreateNode(anlage.Objektbezeichnung, "0", anlage.Strang, isStrangProject);
            node.OBJ_Type = "NOD";
            node.OBJ_ProtectionMaterial = knoten.KGrunddaten?.ArtAuskleidung ?? node.OBJ_ProtectionMaterial;
            node.OBJ_Protection = knoten.KGrunddaten?.Innenschutz ?? node.OBJ_Protection;

            // Here a missing location value keeps the node's existing one, in contrast to the
            // master-data path.
            node.OBJ_CityKey = anlage.Lage?.Ortsteilschluessel ?? node.OBJ_CityKey;
            node.OBJ_City = anlage.Lage?.Ortsteilname ?? node.OBJ_City;
            node.OBJ_StreetKey = anlage.Lage?.Strassenschluessel ?? node.OBJ_StreetKey;
            node.OBJ_Street = anlage.Lage?.Strassenname ?? node.OBJ_Street;
            return node;
        }

        private void SetGeoData(NODE node, AbwassertechnischeAnlageType anlage)
        {
            // Geometry is applied only when the node has no point reference yet and the file
            // supplies a point list, so existing point geometry is not replaced.
            if (!node.OBJ_Point_REF.HasValue
                && anlage.Geometrie != null
                && anlage.Geometrie.Geometriedaten != null
                && anlage.Geometrie.Geometriedaten.Knoten != null)
            {
                node.OBJ_Geo_Comment = anlage.Geometrie.Kommentar;
                node.OBJ_Geo_ProcessDescription = anlage.Geometrie.Datenherkunft;
                node.OBJ_Geo_ObjArt = anlage.Geometrie.GeoObjektart.ToInteger();
                node.OBJ_Geo_ObjectType = anlage.Geometrie.GeoObjekttyp;
                List<PunktType> punkte = anlage.Geometrie.Geometriedaten.Knoten;
                var polygone = anlage.Geometrie.Geometriedaten.Polygone;
                // One point with a known depth becomes a two-point shape via
                // EvaluateAndCreateShapeWkt. One point without a depth stays a single point, and
                // several points become a multipoint.
                if (punkte.Count == 1)
                {
                    if (node.OBJ_DepthToInvert.HasValue)
                    {
                        node.OBJ_Shape_WKT = EvaluateAndCreateShapeWkt(punkte[0], node.OBJ_DepthToInvert.Value);
                    }
                    else
                    {
                        node.OBJ_Shape_WKT = GetSinglePoint(punkte[0]);
                    }
                }
                else if (punkte.Count > 0)
                {
                    node.OBJ_Shape_WKT = GetMultiPoint(punkte);
                }
                // Assigned last, so the first polygon wins over any point shape built above.
                if (polygone != null && polygone.Count > 0)
                {
                    node.OBJ_Shape_WKT = GetPolygon(polygone.First());
                }
                // Among points with a height accuracy, ascending order by height makes
                // LastOrDefault pick the highest point, which supplies both accuracy levels.
                var position = punkte.Where(t => !string.IsNullOrWhiteSpace(t.Hoehengenauigkeitsstufe)).OrderBy(x => x.Punkthoehe).LastOrDefault();
                if (position != null)
                {
                    node.OBJ_Geo_PositionAccuracy = position.Lagegenauigkeitsstufe;
                    node.OBJ_Geo_HeightAccuracy = position.Hoehengenauigkeitsstufe;
                }
                // Fallback: when the highest point with a height accuracy had no position
                // accuracy, the highest point that has one fills it.
                position = punkte.Where(t => !string.IsNullOrWhiteSpace(t.Lagegenauigkeitsstufe)).OrderBy(x => x.Punkthoehe).LastOrDefault();
                if (position != null && string.IsNullOrWhiteSpace(node.OBJ_Geo_PositionAccuracy))
                {
                    node.OBJ_Geo_PositionAccuracy = position.Lagegenauigkeitsstufe;
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Z is always copied, even when Punkthoehe is not flagged as specified.
        /// </summary>
        private ShapeWKTHelper.WktPoint GetWktPoint(PunktType punkt)
        {
            return new ShapeWKTHelper.WktPoint()
            {
                X = punkt.Rechtswert,
                Y = punkt.Hochwert,
                Z = punkt.Punkthoehe
            };
        }

        /// <summary>
        /// Produces a 2D point when no height is specified and a 3D point otherwise.
        /// </summary>
        private string GetSinglePoint(PunktType punkt)
        {
            if (!punkt.PunkthoeheSpecified)
            {
                return ShapeWKTHelper.ToWKTPoint(punkt.Rechtswert, punkt.Hochwert);
            }
            return ShapeWKTHelper.ToWKTPoint(punkt.Rechtswert, punkt.Hochwert, punkt.Punkthoehe);
        }

        private Point3D GetPoint3D(PunktType punkt)
        {
            return new Point3D((double)punkt.Rechtswert, (double)punkt.Hochwert, (double)punkt.Punkthoehe);
        }

        /// <summary>
        /// Ring order: the start of the first edge, then the end of each edge, skipping null ends.
        /// Edges A→B, B→C, C→A give A, B, C, A.
        /// </summary>
        private string GetPolygon(GeometrieTypeGeometriedatenPolygon polygone)
        {
            var wktListPunkts = new List<ShapeWKTHelper.WktPoint>();
            if(polygone.Kante.Count > 0)
            {
                wktListPunkts.Add(GetWktPoint(polygone.Kante[0].Start));
            }
            foreach (var kante in polygone.Kante)
            {
                if(kante.Ende != null)
                {
                    wktListPunkts.Add(GetWktPoint(kante.Ende));
                }
            }
            return ShapeWKTHelper.ToPolygon(new List<ShapeWKTHelper.WktPoint>[] { wktListPunkts });
        }

        /// <summary>
        /// Without a specified height or a positive depth, this falls back to a single point.
        /// Otherwise it adds a twin point offset by the depth with the opposite attribute. An "SMP"
        /// point at 100.0 with depth 2.5 gets a "DMP" twin at 102.5; any other point at 100.0 gets
        /// an "SMP" twin at 97.5.
        /// </summary>
        private string EvaluateAndCreateShapeWkt(PunktType point, decimal nodeDepth)
        {
            if (!point.PunkthoeheSpecified || nodeDepth <= 0)
            {
                return GetSinglePoint(point);
            }
            var heightValue = point.PunktattributAbwasser == "SMP" ? point.Punkthoehe + nodeDepth : point.Punkthoehe - nodeDepth;
            var cloneElement = new PunktType()
            {
                Hochwert = point.Hochwert,
                Rechtswert = point.Rechtswert,
                Punkthoehe = heightValue,
                PunktattributAbwasser = point.PunktattributAbwasser == "SMP" ? "DMP" : "SMP"
            };
            var punkts = new List<PunktType>
            {
                point, cloneElement
            };
            return GetMultiPoint(punkts);
        }

        /// <summary>
        /// Callers pass at least one point. Only the first "SMP" point becomes the specific point
        /// placed at the chamber index, while every other point, including later "SMP" ones, goes
        /// into the ordinary list. Zero easting or northing is replaced by the first point's value,
        /// which changes the PunktType objects passed in.
        /// </summary>
        private string GetMultiPoint(IEnumerable<PunktType> punkts)
        {
            var listPoint3d = new List<Point3D>();
            var specificPoint = new Point3D();
            var firstPunkt = punkts.First();
            var isSpecificPunkt = false;
            foreach (var punkt in punkts)
            {
                if (punkt.PunktattributAbwasser == "SMP" && !isSpecificPunkt)
                {
                    specificPoint = GetPoint3D(punkt);
                    isSpecificPunkt = true;
                }
                else
                {
                    punkt.Rechtswert = punkt.Rechtswert == 0 ? firstPunkt.Rechtswert : punkt.Rechtswert;
                    punkt.Hochwert = punkt.Hochwert == 0 ? firstPunkt.Hochwert : punkt.Hochwert;
                    listPoint3d.Add(GetPoint3D(punkt));
                }
            }
            // Without any "SMP" point, a plain multipoint is built from the list.
            ShapeWKT shapeWKT = isSpecificPunkt
                ? MultiPointShape.CreateWithSpecificPoint(listPoint3d, specificPoint, NodeShapePointHelper.Chamber.PointIndex)
                : new MultiPointShape(listPoint3d);
            return shapeWKT.ToWKTString();
        }

        /// <summary>
        /// "0", "1" and "2" map to NOD, CON and BLD, codes already in that form pass through, and
        /// anything else, including null, becomes "UKN".
        /// </summary>
        private string GetNodeType(string knotenType, string knoten)
        {
            if (knotenType == "0")
            {
                return "NOD";
            }
            if (knotenType == "2")
            {
                return "BLD";
            }
            if (knotenType == "1")
            {
                return "CON";
            }
            if (knotenType == "NOD" || knotenType == "BLD" || knotenType == "CON")
            {
                return knotenType;
            }
            return "UKN";
        }

        #endregion

    }
}
