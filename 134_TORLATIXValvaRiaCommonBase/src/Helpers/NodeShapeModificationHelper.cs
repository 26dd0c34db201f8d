/*
 * Decides whether a set of changed fields affects a node's geometry: keys for cover or chamber
 * coordinates, depth fields or the type count as a shape change. The entity overload builds that
 * set by reflection from the object's public properties and then checks an extra WKT key. Only the
 * presence of a key matters, never its value.
 */
using TORLATIX.ValvaRia.MQData;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.CommonBase.Helpers
{
    public static class NodeShapeModificationHelper
    {
        public static bool WasShapeModified(Dictionary<string, object> fieldsModified)
        {
            return WasCoverShapeModified(fieldsModified) || WasChamberShapeModified(fieldsModified) || WasDepthToInvertModified(fieldsModified) || WasTypeChanged(fieldsModified);
        }
        public static bool WasShapeModified(MQEntity objectModified)
        {
            var fieldsModified = new Dictionary<string, object>();

            var properties = objectModified.GetType().GetProperties();
            foreach (var p in properties)
            {
                // Indexed properties are skipped because GetValue without index arguments would
                // throw for them.
                if (p.GetIndexParameters().Length == 0)
                {
                    var value = p.GetValue(objectModified);
                    // Null properties are left out, so they never count as modified; non-nullable
                    // value types are always included.
                    if (value != null)
                    {
                        fieldsModified[p.Name] = value;
                    }
                }
            }


            // OBJ_Shape_WKT is checked only here, not in the dictionary overload.
            return WasShapeModified(fieldsModified) || fieldsModified.ContainsKey("OBJ_Shape_WKT");
        }
        public static bool WasCoverShapeModified(Dictionary<string, object> fieldsModified)
        {
            return fieldsModified.ContainsKey("V_OBJ_Shape_WKT_X") ||
                fieldsModified.ContainsKey("V_OBJ_Shape_WKT_Y") ||
                fieldsModified.ContainsKey("V_OBJ_Shape_WKT_Z");
        }
        public static bool WasChamberShapeModified(Dictionary<string, object> fieldsModified)
        {
            return fieldsModified.ContainsKey("V_OBJ_Shape_WKT_SMP_X") ||
                fieldsModified.ContainsKey("V_OBJ_Shape_WKT_SMP_Y") ||
                fieldsModified.ContainsKey("V_OBJ_Shape_WKT_SMP_Z");
        }
        public static bool WasDepthToInvertModified(Dictionary<string, object> fieldsModified)
        {
            return fieldsModified.ContainsKey("OBJ_DepthToInvert") ||
                fieldsModified.ContainsKey("OBJ_FromNodeDepth") ||
                fieldsModified.ContainsKey("OBJ_ToNodeDepth");
        }
        public static bool WasTypeChanged(Dictionary<string, object> fieldsModified)
        {
            return fieldsModified.ContainsKey("OBJ_Type");
        }
    }
}
