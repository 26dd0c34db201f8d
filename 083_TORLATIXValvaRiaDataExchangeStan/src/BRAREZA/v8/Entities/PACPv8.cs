/*
 * Holds the PACP and LACP tables of one v8 data set as sixteen collections, each tagged with a
 * PacpName label. The two sides use their own types for inspections, conditions, custom labels and
 * ratings. They share the types for media (PacpInspectionMedia, ConditionMedia) and for custom
 * fields (CustomFieldV8). Version rows can arrive under two labels, DB_Version and PACP_Version.
 * GetDbVersion merges both, skips rows with an empty version string and returns the highest parsed
 * version, or null when none exists.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class PACPv8
    {
        /// <summary>
        /// Every collection starts empty; GetDbVersion passes PacpVersions to AddRange,
        /// which throws if it is set to null.
        /// </summary>
        public PACPv8()
        {
            DbVersions = new List<Brareza8DbVersion>();
            PacpVersions = new List<XacpVersion>();
            Inspections = new List<Pacp8Inspection>();
            Conditions= new List<Pacp8Conditions>();
            MediaInspections= new List<PacpInspectionMedia>();
            MediaConditions= new List<ConditionMedia>();
            PacpCustomFields= new List<CustomFieldV8>();
            PacpCustomLabels= new List<PacpCustomLabel>();
            PacpRatings= new List<Pacp8Rating>();
            LacpInspections = new List<Lacp8Inspection>();
            LacpConditions = new List<Lacp8Conditions>();
            LacpMediaInspections = new List<PacpInspectionMedia>();
            LacpMediaConditions = new List<ConditionMedia>();
            LacpCustomFields = new List<CustomFieldV8>();
            LacpCustomLabels = new List<LacpCustomLabel>();
            LacpRatings = new List<Lacp8Rating>();
        }


        /// <summary>
        /// Calling this after either version collection is set to null throws, because both are
        /// used without a null check.
        /// </summary>
        public System.Version GetDbVersion()
        {

            // OfType keeps only the DbVersions entries that are XacpVersion instances, so any
            // other entries are dropped before the merge; ToList makes a new list, so the AddRange
            // below does not change DbVersions.
            var testPacp = DbVersions.OfType<XacpVersion>().ToList();
            testPacp.AddRange(PacpVersions);
            // System.Version.Parse needs at least a major and a minor part, so a non-empty string
            // such as "8" or "abc" throws instead of being skipped.
            var result = testPacp.Where(t => !string.IsNullOrEmpty(t.Version)).Select(t => System.Version.Parse(t.Version)).ToList();
            
            // This check covers both collections being empty and every Version string being null
            // or empty.
            if (!result.Any())
            {
                return null;
            }

            // System.Version compares each part as a number, so from "8.0.2" and "8.0.10" this
            // returns 8.0.10, not the larger string.
            return result.Max();
        }

        /// <summary>
        /// The same DB_Version label is used in MACP8Model.
        /// </summary>
        [PacpName("DB_Version")]
        public ICollection<Brareza8DbVersion> DbVersions { get; set; }

        [PacpName("PACP_Version")]
        public ICollection<XacpVersion> PacpVersions { get; set; }

        /// <summary>
        /// PACP inspections, conditions and both media collections are the only properties here
        /// without a Pacp prefix; their LACP counterparts have an Lacp prefix.
        /// </summary>
        [PacpName("PACP_Inspections")]
        public ICollection<Pacp8Inspection> Inspections { get; set; }

        [PacpName("PACP_Conditions")]
        public ICollection<Pacp8Conditions> Conditions { get; set; }

        [PacpName("PACP_Custom_Fields")]
        public ICollection<CustomFieldV8> PacpCustomFields { get; set; }

        [PacpName("PACP_Custom_Labels")]
        public ICollection<PacpCustomLabel> PacpCustomLabels { get; set; }

        [PacpName("PACP_Media_Conditions")]
        public ICollection<ConditionMedia> MediaConditions { get; set; }

        [PacpName("PACP_Media_Inspections")]
        public ICollection<PacpInspectionMedia> MediaInspections { get; set; }

        [PacpName("PACP_Ratings")]
        public ICollection<Pacp8Rating> PacpRatings { get; set; }

        [PacpName("LACP_Inspections")]
        public ICollection<Lacp8Inspection> LacpInspections { get; set; }

        [PacpName("LACP_Conditions")]
        public ICollection<Lacp8Conditions> LacpConditions { get; set; }

        [PacpName("LACP_Media_Conditions")]
        public ICollection<ConditionMedia> LacpMediaConditions { get; set; }

        [PacpName("LACP_Media_Inspections")]
        public ICollection<PacpInspectionMedia> LacpMediaInspections { get; set; }

        [PacpName("LACP_Custom_Fields")]
        public ICollection<CustomFieldV8> LacpCustomFields { get; set; }

        [PacpName("LACP_Custom_Labels")]
        public ICollection<LacpCustomLabel> LacpCustomLabels { get; set; }

        [PacpName("LACP_Ratings")]
        public ICollection<Lacp8Rating> LacpRatings { get; set; }
    }
}
