using System;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.Helpers
{
    /// <summary>
    /// Protection rules for imported nodes whose coordinates must not be changed
    /// by any coordinate writer.
    /// </summary>
    public static class ImportedNodeProtection
    {
        // Object type markers.
        private const string NodeObjectType = "NOD";
        private const string BuildingObjectType = "BLD";
        private const string ConnectionObjectType = "CON";

        // Activity type values.
        private const int ActivityTypeNew = 1;
        private const int ActivityTypeRoundTrip = 2;
        private const int ActivityTypeUpdated = 3;
        private const int ActivityTypeNonCoordinateFieldsUpdated = 4;

        private static readonly System.Collections.Generic.HashSet<string> PhysicalConnectionTypes =
            new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase) { "SE", "BA", "ER" };

        /// <summary>
        /// Switch for the imported-node geometry protection feature.
        /// </summary>
        public static bool IsGeometryProtectionEnabled { get; set; }

        /// <summary>
        /// True when the object is a node, a building or a connection of a physical
        /// connection type.
        /// </summary>
        public static bool IsPhysicalNode(string objType, string connectionType)
        {
            // Matching is case-insensitive, so "nod" or "Bld" counts as well; a null object type
            // matches nothing and yields false.
            if (string.Equals(objType, NodeObjectType, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(objType, BuildingObjectType, StringComparison.OrdinalIgnoreCase))
                return true;

            // A connection counts only when its connection type is one of the listed physical
            // types, compared case-insensitively; a null connection type is never physical.
            return string.Equals(objType, ConnectionObjectType, StringComparison.OrdinalIgnoreCase)
                   && connectionType != null
                   && PhysicalConnectionTypes.Contains(connectionType);
        }

        /// <summary>
        /// A null object is never physical.
        /// </summary>
        public static bool IsPhysicalNode(IMainSewerObject obj)
        {
            return obj != null && IsPhysicalNode(obj.OBJ_Type, obj.OBJ_ConnectionType);
        }

        /// <summary>
        /// True when the activity type marks the node as imported (round-trip, update or
        /// non-coordinate update).
        /// </summary>
        public static bool IsImportedByActivityType(int? activityType)
        {
            // A null activity type is not imported here; activity type 1 is excluded as well.
            return activityType == ActivityTypeRoundTrip
                || activityType == ActivityTypeUpdated
                || activityType == ActivityTypeNonCoordinateFieldsUpdated;
        }

        /// <summary>
        /// True when the node is imported. Activity type 1 marks a local object and never
        /// counts as imported; otherwise an imported activity type or an imported geometry
        /// baseline marks the node as imported.
        /// </summary>
        public static bool IsImportedNode(int? activityType, bool hasImportedGeometryBaseline)
        {
            // A local object is never protected, even when an imported geometry baseline exists,
            // so this check has to run before the baseline is considered.
            if (activityType == ActivityTypeNew)
                return false;

            // Any activity type other than 1, including null or an unknown value, counts as
            // imported when a baseline exists.
            return IsImportedByActivityType(activityType) || hasImportedGeometryBaseline;
        }

        /// <summary>
        /// True when a physical node is imported and must therefore be protected from any
        /// coordinate writer.
        /// </summary>
        public static bool IsProtectedImportedNode(string objType, string connectionType, int? activityType, bool hasImportedGeometryBaseline)
        {
            // Both rules must hold: an imported non-physical object, or a local physical node,
            // stays writable.
            return IsPhysicalNode(objType, connectionType)
                && IsImportedNode(activityType, hasImportedGeometryBaseline);
        }

        public static bool IsProtectedImportedNode(IMainSewerObject obj, bool hasImportedGeometryBaseline)
        {
            // A null object is never protected.
            return obj != null && IsProtectedImportedNode(obj.OBJ_Type, obj.OBJ_ConnectionType, obj.OBJ_ActivityType, hasImportedGeometryBaseline);
        }
    }
}
