/*
 * Holds the tables of a version 4.4 import as collections: PACP inspections, conditions, media and
 * custom fields, and a matching set of LACP ones. The constructor starts every collection as an
 * empty list, and GetProjectName reads a project name from the PACP inspections, then the LACP
 * ones. The PacpName attributes attach names such as Media_Inspections or LACP_Conditions that
 * differ from the property names. PacpVersions, Inspections and Conditions carry no such
 * attribute.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class PacpV4_4
    {
        /// <summary>
        /// Each list starts empty, so a new instance can be filled or read without null checks, as
        /// long as no setter later assigns null.
        /// </summary>
        public PacpV4_4()
        {
            PacpVersions = new List<XacpVersion>();
            Inspections = new List<InspectionsV4_4>();
            MediaConditions = new List<PacpMediaConditions>();
            Conditions = new List<ConditionsV4_4>();
            MediaInspections = new List<PacpMediaInspections>();
            PacpCustomFields = new List<PacpCustomField>();
            LacpInspections = new List<LacpInspectionsV4_4>();
            LacpMediaConditions = new List<LacpMediaConditions>();
            LacpConditions = new List<LacpConditionsV4_4>();
            LacpMediaInspections = new List<LacpMediaInspections>();
            LacpCustomFields = new List<LacpCustomField>();
        }

        /// <summary>
        /// Takes the first inspection whose Project is not null, empty or whitespace, looking at
        /// the PACP inspections first. For example, if the PACP projects are "", " " and "Main St",
        /// the result is "Main St".
        /// </summary>
        internal string GetProjectName()
        {
            var projectName = Inspections.Where(x => !string.IsNullOrWhiteSpace(x.Project))
                .Select(x => x.Project)
                .FirstOrDefault();
            // The value is null only when no PACP inspection had a usable Project, because blank
            // values were already filtered out. Only then are the LACP inspections searched.
            if (projectName == null)
            {
                projectName = LacpInspections.Where(x => !string.IsNullOrWhiteSpace(x.Project))
                    .Select(x => x.Project)
                    .FirstOrDefault();
            }

            // The result is null when neither list has a non-blank project, so callers must handle
            // null.
            return projectName;
        }

        public ICollection<XacpVersion> PacpVersions { get; set; }
        public ICollection<InspectionsV4_4> Inspections { get; set; }

        [PacpName("Media_Inspections")] public ICollection<PacpMediaInspections> MediaInspections { get; set; }
        public ICollection<ConditionsV4_4> Conditions { get; set; }

        [PacpName("Media_Conditions")] public ICollection<PacpMediaConditions> MediaConditions { get; set; }

        [PacpName("Custom_Fields")] public ICollection<PacpCustomField> PacpCustomFields { get; set; }

        [PacpName("LACP_Inspections")] public ICollection<LacpInspectionsV4_4> LacpInspections { get; set; }

        [PacpName("LACP_Conditions")] public ICollection<LacpConditionsV4_4> LacpConditions { get; set; }

        [PacpName("LACP_Media_Conditions")] public ICollection<LacpMediaConditions> LacpMediaConditions { get; set; }

        [PacpName("LACP_Media_Inspections")] public ICollection<LacpMediaInspections> LacpMediaInspections { get; set; }

        [PacpName("LACP_Custom_Fields")] public ICollection<LacpCustomField> LacpCustomFields { get; set; }
    }
}
