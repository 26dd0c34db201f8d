/*
 * Moves or rotates the shape of every stored GIS object and sends the changes out as modified
 * entities, one batch per operation. For each entity type named in both field maps, each object's
 * shape is deep-copied, transformed and written as WKT into an entity holding just its primary key
 * and shape field. Objects without a shape yield no entity. The in-memory objects keep their old
 * shapes; only the sent entities carry the new ones.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQ.Model.EntityAttributes;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    internal partial class ModifyAllShapes
    {
        private VxConnector _connector;
        private GisData _gisData;
        /// <summary>
        /// Primary-key field written for each entity type; nodes and sections share OBJ_PK.
        /// </summary>
        private readonly Dictionary<EntityType, string> _pkFields = new Dictionary<EntityType, string>
        {
            [EntityType.Node] = "OBJ_PK",
            [EntityType.NodeObservation] = "OBS_PK",
            [EntityType.Section] = "OBJ_PK",
            [EntityType.SectionInspection] = "INS_PK",
            [EntityType.SectionObservation] = "OBS_PK",
            [EntityType.SectionMeasurement] = "MES_PK"
        };
        /// <summary>
        /// Shape field per entity type; measurements keep their WKT in MES_TxtValues instead of a
        /// shape column.
        /// </summary>
        private readonly Dictionary<EntityType, string> _shapeField = new Dictionary<EntityType, string>
        {
            [EntityType.Node] = "OBJ_Shape_WKT",
            [EntityType.NodeObservation] = "OBS_Shape_WKT",
            [EntityType.Section] = "OBJ_Shape_WKT",
            [EntityType.SectionInspection] = "INS_Shape_WKT",
            [EntityType.SectionObservation] = "OBS_Shape_WKT",
            [EntityType.SectionMeasurement] = "MES_TxtValues"
        };
        /// <summary>
        /// The entity types whose shapes are moved: those the key and shape maps name.
        /// </summary>
        private IEnumerable<EntityType> GetEntityTypesToModify() => _pkFields.Keys.Where(_shapeField.ContainsKey);

        public ModifyAllShapes(VxConnector connector, GisData gisData)
        {
            _connector = connector;
            _gisData = gisData;
        }

        /// <summary>
        /// Return the number of nodes thich won't be translated
        /// </summary>
        /// <returns></returns>
        public int CountProtectedNodes()
        {
            // True only when generator options exist and the option is true; a null
            // GeneratorOptions counts as unprotected.
            var protectImportedNodeGeometry =
                _connector.GeneratorOptions?.ProtectImportedNodeGeometry == true;
            return _gisData.GetGisObjects(EntityType.Node)
                .OfType<Node>()
                .Count(n => n.Shape != null && n.IsCoordinatesProtected(protectImportedNodeGeometry));
        }

        public void ExecuteShift(Vector3D vector, string changeSource = null)
        {
            // Objects with no shape give a null WKT, PrepareModifiedEntity returns null for them,
            // and OfType drops those nulls from the batch.
            var modifiedEntities = GetEntityTypesToModify()
                .SelectMany(e => _gisData.GetGisObjects(e))
                .Select(g => PrepareModifiedEntity(g, GetModifiedShiftedWkt(g, vector), changeSource))
                .OfType<MQEntity>()
                .ToList();

            // All changes go out in one call after the whole list is built, so one failure while
            // building leaves nothing sent.
            _connector.SendModifiedEntities(modifiedEntities);
        }

        public void ExecuteRotate(
            Point3D rotateAround,
            Point3D rotationStart,
            Point3D rotationEnd, string changeSource = null)
        {
            var modifiedEntities = GetEntityTypesToModify()
                .SelectMany(e => _gisData.GetGisObjects(e))
                .Select(g => PrepareModifiedEntity(
                    g,
                    GetModifiedRotatedWkt(g, rotateAround, rotationStart, rotationEnd), changeSource))
                .OfType<MQEntity>()
                .ToList();

            _connector.SendModifiedEntities(modifiedEntities);
        }
        /// <summary>
        /// creates Primary key field and WKT shape
        /// </summary>
        /// <param name="gisObject"></param>
        /// <param name="modifiedWkt"></param>
        /// <param name="changeSource"></param>
        /// <returns></returns>
        private MQEntity PrepareModifiedEntity(IGisObject gisObject, string modifiedWkt, string changeSource = null)
        {
            // A type missing from either map gives a null field name, so no entity is made for it.
            var pkField = _pkFields.GetValueOrDefault(gisObject.EntityType);
            var shapeField = _shapeField.GetValueOrDefault(gisObject.EntityType);

            // Null means skip; callers filter these out before sending.
            if (modifiedWkt == null || pkField == null || shapeField == null)
            {
                return null;
            }

            var dataDict = new Dictionary<string, object> { [pkField] = gisObject.Id, [shapeField] = modifiedWkt };
            // The change source is recorded only for nodes, and only when it is non-empty.
            if (gisObject.EntityType == EntityType.Node && !string.IsNullOrEmpty(changeSource))
            {
                dataDict["ProtectedGeometryChangeSource"] = changeSource;
            }

            return DTOFactory.PrepareEntity(gisObject.EntityType, dataDict);
        }

        private string GetModifiedShiftedWkt(IGisObject gisObject, Vector3D vector)
        {
            // The copy keeps the stored object's shape unchanged; the null-conditional chain
            // returns null when there is no shape.
            var shape = gisObject.Shape?.DeepCopy();
            shape?.Move(vector);
            return shape?.ToWKTString();
        }

        private string GetModifiedRotatedWkt(
                    IGisObject gisObject,
            Point3D rotateAround,
            Point3D rotationStart,
            Point3D rotationEnd)
        {
            var shape = gisObject.Shape?.DeepCopy();
            shape?.Rotate(rotateAround, rotationStart, rotationEnd);
            return shape?.ToWKTString();
        }
    }
}
