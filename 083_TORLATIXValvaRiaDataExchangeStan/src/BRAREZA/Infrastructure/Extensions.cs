/*
 * Holds lookup helpers for the Infor valid-value tables, the rule for which inspections have their
 * ratings exported, and the round trip of inspection coordinates through metadata. The Store
 * methods write easting, northing and elevation into the section's or node's metadata record,
 * creating it if needed. The keys are the prefix plus "_" plus the axis, such as "Up_Easting", or
 * just the axis when there is no prefix. The Set methods read the same keys back, do not create a
 * record, and leave the inspection unchanged when no record exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    public static class Extensions
    {
        /// <summary>
        /// Finds the first entry whose Value matches ignoring case and returns its Abbreviation;
        /// with no match, returns the input unchanged. A call with two arguments binds to this
        /// overload, because C# prefers the candidate that needs no default parameter.
        /// </summary>
        public static string GetAbbreviationValue(this List<InforValidTable> items, string value)
        {
            var match = items.FirstOrDefault(t => t.Value.Equals(value, StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                return match.Abbreviation;
            }

            return value;
        }

        /// <summary>
        /// Same match as the overload above, but with no match it returns defaultValue, which is
        /// empty unless a third argument is passed.
        /// </summary>
        public static string GetAbbreviationValue(this List<InforValidTable> items, string value, string defaultValue = "")
        {
            var match = items.FirstOrDefault(t => t.Value.Equals(value, StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                return match.Abbreviation;
            }

            return defaultValue;
        }

        /// <summary>
        /// Ratings are exported only for completed ("CI") inspections, as the PACP/LACP export
        /// takes its ratings.
        /// </summary>
        public static bool ShouldInspectionRatingBeExported(this ValvariaModelExport model, string inspectionStatus)
        {
            // The comparison is exact and case-sensitive: "ci" or null gives false.
            return inspectionStatus == "CI";
        }
            /// <summary>
        /// An import keeps the coordinates it could not place on a node in the section's (or
        /// node's) metadata under their column names; the export reads them back from there.
        /// </summary>
        public static void StoreUpPointToMetadata(Pacp8Inspection inspection, SECTION section)
        {
            // Writes the keys Up_Easting, Up_Northing and Up_Elevation, creating the metadata
            // record if the section has none.
            StorePoint(SectionMetadata(section, true), "Up", inspection.UpEasting, inspection.UpNorthing, inspection.UpElevation);
        }

        public static void StoreDownPointToMetadata(Pacp8Inspection inspection, SECTION section)
        {
            StorePoint(SectionMetadata(section, true), "Down", inspection.DownEasting, inspection.DownNorthing, inspection.DownElevation);
        }

        public static void StoreAccessPointToMetadata(Lacp8Inspection inspection, SECTION lateral)
        {
            // The prefix "Access_Point" gives keys such as Access_Point_Easting, the same keys
            // SetAccessPointFromMetadata reads.
            StorePoint(SectionMetadata(lateral, true), "Access_Point", inspection.AccessPointEasting, inspection.AccessPointNorthing, inspection.AccessPointElevation);
        }

        public static void StorePointToMetadata(this Macp8Inspection inspection, NODE node)
        {
            // A null prefix stores the node's point under the bare keys Easting, Northing and
            // Elevation.
            StorePoint(NodeMetadata(node, true), null, inspection.Easting, inspection.Northing, inspection.Elevation);
        }

        /// <summary>
        /// Reads with create set to false, so the export never adds an empty metadata record to a
        /// section.
        /// </summary>
        public static void SetUpPointFromMetadata(this Pacp8Inspection inspection, SECTION section)
        {
            var md = SectionMetadata(section, false);
            if (md == null) return;
            inspection.UpEasting = md.GetValue<string>("Up_Easting");
            inspection.UpNorthing = md.GetValue<string>("Up_Northing");
            inspection.UpElevation = md.GetValue<string>("Up_Elevation");
        }

        public static void SetDownPointFromMetadata(this Pacp8Inspection inspection, SECTION section)
        {
            var md = SectionMetadata(section, false);
            if (md == null) return;
            inspection.DownEasting = md.GetValue<string>("Down_Easting");
            inspection.DownNorthing = md.GetValue<string>("Down_Northing");
            inspection.DownElevation = md.GetValue<string>("Down_Elevation");
        }

        public static void SetAccessPointFromMetadata(this Lacp8Inspection inspection, SECTION lateral)
        {
            var md = SectionMetadata(lateral, false);
            if (md == null) return;
            inspection.AccessPointEasting = md.GetValue<string>("Access_Point_Easting");
            inspection.AccessPointNorthing = md.GetValue<string>("Access_Point_Northing");
            inspection.AccessPointElevation = md.GetValue<string>("Access_Point_Elevation");
        }

        public static void SetPointFromMetadata(this Macp8Inspection inspection, NODE node)
        {
            var md = NodeMetadata(node, false);
            if (md == null) return;
            inspection.Easting = md.GetValue<string>("Easting");
            inspection.Northing = md.GetValue<string>("Northing");
            inspection.Elevation = md.GetValue<string>("Elevation");
        }

        /// <summary>
        /// A null prefix becomes empty; any other prefix gets "_" appended, so "Down" gives the key
        /// Down_Northing.
        /// </summary>
        private static void StorePoint(IMetadata md, string prefix, string easting, string northing, string elevation)
        {
            prefix = prefix == null ? string.Empty : prefix + "_";
            md.SetValue(easting, prefix + "Easting");
            md.SetValue(northing, prefix + "Northing");
            md.SetValue(elevation, prefix + "Elevation");
        }

        /// <summary>
        /// Takes the first SECTION_MD whose MD_Type equals Metadata.MDTYPE. When none exists and
        /// create is set, it adds a new one with a fresh key linked to the section's OBJ_PK. A null
        /// section gives null.
        /// </summary>
        private static IMetadata SectionMetadata(SECTION section, bool create)
        {
            var md = section?.SECTION_MD.FirstOrDefault(m => m.MD_Type == Metadata.MDTYPE);
            if (md == null && create && section != null)
            {
                md = new SECTION_MD { MD_PK = Guid.NewGuid(), MD_Object_FK = section.OBJ_PK, MD_Type = Metadata.MDTYPE };
                section.SECTION_MD.Add(md);
            }
            return md;
        }

        /// <summary>
        /// The node counterpart of SectionMetadata, working on NODE_MD records.
        /// </summary>
        private static IMetadata NodeMetadata(NODE node, bool create)
        {
            var md = node?.NODE_MD.FirstOrDefault(m => m.MD_Type == Metadata.MDTYPE);
            if (md == null && create && node != null)
            {
                md = new NODE_MD { MD_PK = Guid.NewGuid(), MD_Object_FK = node.OBJ_PK, MD_Type = Metadata.MDTYPE };
                node.NODE_MD.Add(md);
            }
            return md;
        }
    }
}
