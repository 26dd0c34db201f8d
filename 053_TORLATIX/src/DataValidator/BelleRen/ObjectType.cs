/*
 * Holds the inspections collected for one object, in insertion order, and whether they belong to a
 * section or a node.
 */
using System.Collections.Generic;

namespace DataValidator.BelleRen
{
    public class ObjectType
    {
        public ObjectType(bool isSection)
        {
            Section = isSection;
        }

        public readonly bool Section;
        public readonly List<InspectionJobItem> Items = new List<InspectionJobItem>();
    }
}
