/*
 * Shared viewport helpers for the renderers. ClearOldMesh removes what was drawn for a GIS object:
 * every entity in its GisObjectEntites holder and, for a node, in the holder of its imported item.
 * It disposes those entities and empties the holder's shape, ground-line and flow-arrow lists. It
 * removes the 3D label from the layer that matches the object's entity type. It returns whether
 * any removed entity was selected. GetPipeDrawPlane builds the profile plane at the start of a
 * pipe rail.
 */
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    /// <summary>
    /// Common functionality to be used by rendering classes.
    /// </summary>
    internal class RenderHelper
    {
        /// <summary>
        /// Remove the previous mesh from the viewport.
        /// </summary>
        public static bool ClearOldMesh(VX.MyViewportLayout viewportLayout, IGisObject gisObject)
        {
            bool wasSelected = false;
            // A null object is logged as an error and reports not selected.
            if (gisObject == null)
            {
                Logger.Get<RenderHelper>(VXComponent.Visualization).Error("Trying to clear mesh for null object");
                return wasSelected;
            }

            GisObjectEntites entities = gisObject.ExternalItem as GisObjectEntites;
            if (entities != null)
            {
                ClearEntities(viewportLayout, entities, ref wasSelected);
                ClearLabel3D(viewportLayout, entities, gisObject);
            }

            Node node = gisObject as Node;
            // A node may have a second holder for imported geometry. It is cleared the same way,
            // and its label is removed from the node layer, because the layer comes from the
            // node's type.
            if (node != null && node.ExternalImportedItem is GisObjectEntites)
            {
                entities = node.ExternalImportedItem as GisObjectEntites;
                ClearEntities(viewportLayout, entities, ref wasSelected);
                ClearLabel3D(viewportLayout, entities, gisObject);
            }

            return wasSelected;
        }

        /// <summary>
        /// Remove entities from the viewport.
        /// </summary>
        private static void ClearEntities(VX.MyViewportLayout viewportLayout, GisObjectEntites entities, ref bool wasSelected)
        {
            bool isSelected = true;
            foreach (var item in entities.Entites)
            {
                viewportLayout.Entities.Remove(item);
                // isSelected is always true, so this sets wasSelected once any removed item was
                // selected; the flag is shared by ref across both holders.
                if (item.Selected == isSelected) wasSelected |= isSelected;
                item.Dispose();
            }

            // Only these three lists are emptied; Label3D stays set after ClearLabel3D removes it
            // from its layer.
            entities.Shapes3D.Clear();
            entities.GroundLines.Clear();
            entities.FlowArrows.Clear();
        }

        /// <summary>
        /// Clear the labels from the viewport.
        /// </summary>
        private static void ClearLabel3D(VX.MyViewportLayout viewportLayout, GisObjectEntites entities, IGisObject gisObject)
        {
            if (entities.Label3D != null)
            {
                string layername = GetLayerName(gisObject);
                viewportLayout.LayersEx.RemoveLabel(entities.Label3D, layername);
            }
        }

        /// <summary>
        /// Returns the sketch plane where the shape lays on.
        /// </summary>
        public static Plane GetPipeDrawPlane(CompositeCurve rail)
        {
            Point3D point = rail.CurveList[0].StartPoint;
            Vector3D tangent = rail.CurveList[0].StartTangent;
            Vector3D globalZ = new Vector3D(0, 0, 1);

            Vector3D vectorX; Vector3D vectorY;
            // An exactly vertical tangent has no horizontal perpendicular from a cross with up, so
            // the world X axis is used.
            if (tangent == new Vector3D(0, 0, 1) || tangent == new Vector3D(0, 0, -1))
            {
                /// Vertical pipe. 
                vectorX = new Vector3D(1, 0, 0);
            }
            else if (System.Math.Round(tangent.Z, 3) >= 0.99)
            {
                // Near-vertical tangents (Z rounded to at least 0.99) use tangent × up, or tangent
                // × down in the branch below, which is the reverse order of the general case.
                vectorX = devDept.Geometry.Vector3D.Cross(tangent, globalZ);
            }
            else if (System.Math.Round(tangent.Z, 3) <= -0.99)
            {
                globalZ.Negate();
                vectorX = devDept.Geometry.Vector3D.Cross(tangent, globalZ);
            }
            else
            {
                // In the general case the X axis is up × tangent, which is horizontal and
                // perpendicular to the pipe; for example, tangent (1,0,0) gives (0,1,0).
                vectorX = devDept.Geometry.Vector3D.Cross(new Vector3D(0, 0, 1), tangent);
            }

            // Y is X × tangent; continuing the example, (0,1,0) × (1,0,0) gives (0,0,-1).
            vectorY = devDept.Geometry.Vector3D.Cross(vectorX, tangent);

            // vectorY is passed as the plane's first axis and vectorX as its second, so the
            // plane's axes are swapped relative to the variable names.
            var plane = new Plane(point, vectorY, vectorX);
            return plane;
        }

        /// <summary>
        /// Returns the name of the layer to be used for the given entity type.
        /// </summary>
        private static string GetLayerName(IGisObject gisObject)
        {
            // Nodes, section observations and section inspections each have their own label layer;
            // any other type uses the section layer.
            switch (gisObject.EntityType)
            {
                case TORLATIX.ValvaRia.MQ.EntityType.Node:
                    return VxLayerName.Node;
                case TORLATIX.ValvaRia.MQ.EntityType.SectionObservation:
                    return VxLayerName.ObservationCode;
                case TORLATIX.ValvaRia.MQ.EntityType.SectionInspection:
                    return VxLayerName.SectionInspection;
                default:
                    return VxLayerName.Section;
            }
        }
    }
}
