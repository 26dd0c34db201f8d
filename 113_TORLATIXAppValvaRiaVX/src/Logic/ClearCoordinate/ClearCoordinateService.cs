/*
 * Clears stored shapes for the kinds of objects named in a ClearCoordinateType flag value, and
 * reports whether any shapes of each kind remain. Execute clears sections and laterals first, then
 * nodes, then observations. Each kind goes through a freshly built handler whose constructor reads
 * the current filters and forms. Instances come only from Create, since the constructor is
 * private.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using static TORLATIX.ValvaRia.WCProject;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class ClearCoordinateService
    {
        private readonly UserDatabase _database;

        private VxFilter _filter;

        private ClearCoordinateService(UserDatabase database)
        {
            _database = database;
            _filter = VxFilterProvider.VxFilter as VxFilter;
        }

        public void Execute(ClearCoordinateType coordinateType)
        {
            // Without a database nothing is cleared and no handler is built.
            if(_database == null)
            {
                return;
            }

            HandleSections(coordinateType);
            HandleNodes(coordinateType);
            HandleObservations(coordinateType);
        }

        private void HandleSections(ClearCoordinateType coordinateType)
        {
            var sectionTypes = new List<string>();
            // Flags combine: Section plus Lateral gives two section handlers, one per type, and
            // each of them also clears its inspections.
            if (coordinateType.HasFlag(ClearCoordinateType.Section))
            {
                sectionTypes.Add("SEC");
            }
            if (coordinateType.HasFlag(ClearCoordinateType.Lateral))
            {
                sectionTypes.Add("LAT");
            }

            foreach (var type in sectionTypes)
            {
                // A new handler per type, so its condition list starts empty.
                var sectionHandler = new SectionClearCoordinateHandler(type);
                sectionHandler.ClearCoordinates();
            }
            
        }

        private void HandleNodes(ClearCoordinateType coordinateType)
        {
            if(!coordinateType.HasFlag(ClearCoordinateType.Node))
            {
                return;
            }

            var nodeHandler = new NodeClearCoordinateHandler();
            nodeHandler.ClearCoordinates();
        }

        private void HandleObservations(ClearCoordinateType coordinateType)
        {
            if (!coordinateType.HasFlag(ClearCoordinateType.Observations))
            {
                return;
            }
            // Node observations take no pipe type. Section observations are cleared once for SEC
            // and once for LAT, each limited to observations whose inspection belongs to a section
            // of that type.
            new ObsClearCoordinateHandler("NODOBS", null).ClearCoordinates();
            new ObsClearCoordinateHandler("SECOBS", "SEC").ClearCoordinates();
            new ObsClearCoordinateHandler("SECOBS", "LAT").ClearCoordinates();
        }

        public static ClearCoordinateService Create(UserDatabase database)
        {
            return new ClearCoordinateService(database);
        }

        public bool IsSectionCoordinateClearable()
        {
            return new SectionClearCoordinateHandler("SEC").IsClearable();
        }

        public bool IsLateralCoordinateClearable()
        {
            return new SectionClearCoordinateHandler("LAT").IsClearable();
        }

        public bool IsNodeCoordinateClearable()
        {
            return new NodeClearCoordinateHandler().IsClearable();
        }

        public bool IsObservationCoordinateClearable()
        {
            // The || operator stops at the first handler that finds a shape. Each check counts its
            // whole table with no filter or type condition, so the two SECOBS checks read the same
            // rows.
            return new ObsClearCoordinateHandler("NODOBS", null).IsClearable() ||
                new ObsClearCoordinateHandler("SECOBS", "SEC").IsClearable() ||
                new ObsClearCoordinateHandler("SECOBS", "LAT").IsClearable();
        }

        public bool IsAnyCoordinateClearable()
        {
            // This also short-circuits, stopping at the first kind that reports a shape.
            return IsSectionCoordinateClearable() || IsLateralCoordinateClearable() || IsNodeCoordinateClearable() || IsObservationCoordinateClearable();
        }
    }
}
