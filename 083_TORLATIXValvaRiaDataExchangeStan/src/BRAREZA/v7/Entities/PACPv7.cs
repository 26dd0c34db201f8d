/*
 * Holds PACP 7 and LACP 7 data, with each collection tied to its database table through a PacpName
 * attribute, such as "PACP_Inspections" or "LACP_Ratings". The table names on these properties
 * match the parser's constants except the ratings tables, which the parser spells "Rartings".
 * GetDbVersion reads the two version collections to report the newest version recorded in the
 * file.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities
{
    /// <summary>
    /// Represents data from PACP 7 standard model.
    /// </summary>
    /// <inheritdoc />
    public class PACPv7 : PACP
    {
        /// <summary>
        /// Try to get version from PACP_Versions
        /// </summary>
        /// <returns></returns>
        public Version GetDbVersion()
        {
            // ToList copies DbVersions, so adding PacpVersions does not change the model's own
            // collection. Both collections must be non-null before this runs.
            var versions = DbVersions.ToList();
            versions.AddRange(PacpVersions);

            // Null and empty strings are skipped, and every other value goes to Version.Parse. A
            // string with only a major part, such as "7", or any non-numeric text makes
            // Version.Parse throw rather than be skipped.
            var parsed = versions.Where(t => !string.IsNullOrEmpty(t.Version)).Select(t => Version.Parse(t.Version));
            // Returns null when no usable version exists; otherwise it returns the highest. For
            // example, "6.0.3" and "7.0.1" give 7.0.1, since Version compares by major part, then
            // minor, then build.
            return !parsed.Any() ? null : parsed.Max();
        }

        /// <inheritdoc />
        [PacpName("DB_Version")]
        public override ICollection<XacpVersion> DbVersions { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Version")]
        public override ICollection<XacpVersion> PacpVersions { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Inspections")]
        public override ICollection<PacpInspection> Inspections { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Conditions")]
        public override ICollection<PacpConditions> Conditions { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Custom_Fields")]
        public override ICollection<PacpCustomField> PacpCustomFields { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Custom_Labels")]
        public override ICollection<PacpCustomLabel> PacpCustomLabels { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Media_Conditions")]
        public override ICollection<PacpMediaConditions> MediaConditions { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Media_Inspections")]
        public override ICollection<PacpMediaInspections> MediaInspections { get; set; }
        /// <inheritdoc />
        [PacpName("PACP_Ratings")]
        public override ICollection<PacpRating> PacpRatings { get; set; }

        /// <inheritdoc />
        [PacpName("LACP_Inspections")]
        public override ICollection<LacpInspection> LacpInspections { get; set; }
        /// <inheritdoc />
        [PacpName("LACP_Conditions")]
        public override ICollection<LacpConditions> LacpConditions { get; set; }
        /// <inheritdoc />
        [PacpName("LACP_Media_Conditions")]
        public override ICollection<LacpMediaConditions> LacpMediaConditions { get; set; }
        /// <inheritdoc />
        [PacpName("LACP_Media_Inspections")]
        public override ICollection<LacpMediaInspections> LacpMediaInspections { get; set; }
        /// <inheritdoc />
        [PacpName("LACP_Custom_Fields")]
        public override ICollection<LacpCustomField> LacpCustomFields { get; set; }
        /// <inheritdoc />
        [PacpName("LACP_Custom_Labels")]
        public override ICollection<LacpCustomLabel> LacpCustomLabels { get; set; }
        /// <inheritdoc />
        [PacpName("LACP_Ratings")]
        public override ICollection<LacpRating> LacpRatings { get; set; }
    }
}
