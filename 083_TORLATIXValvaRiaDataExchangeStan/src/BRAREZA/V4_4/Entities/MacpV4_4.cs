/*
 * Groups one manhole data set into six collections (inspections, inspection media, conditions,
 * condition media, connections and custom fields). Each collection is tagged with a PacpName
 * attribute that holds a table name from a matching constant. The class also looks up a project
 * name from the inspections.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class MacpV4_4
    {
        /// <summary>
        /// Starts every collection as an empty List, so Add and enumeration work on a new instance.
        /// The public setters can still replace these lists later.
        /// </summary>
        public MacpV4_4()
        {
            Inspections = new List<MacpInspectionsV4_4>();
            InspectionsMedias = new List<MacpInspectionMedia>();
            Conditions = new List<MacpConditionsV4_4>();
            ConditionsMedia = new List<MacpConditionMedia>();
            Connections = new List<MacpConnectionsV4_4>();
            CustomFields = new List<MacpCustomField>();
        }

        /// <summary>
        /// Declared const so the same string can be exposed and also passed as the attribute
        /// argument, which must be a compile-time constant.
        /// </summary>
        public const string INSPECTIONS_TABLE_NAME = "MH_Inspections";

        [PacpName(INSPECTIONS_TABLE_NAME)]
        public ICollection<MacpInspectionsV4_4> Inspections { get; set; }

        public const string INSPECTIONS_MEDIA_TABLE_NAME = "MH_Inspections_Media";

        [PacpName(INSPECTIONS_MEDIA_TABLE_NAME)]
        public ICollection<MacpInspectionMedia> InspectionsMedias { get; set; }

        public const string CONDITIONS_TABLE_NAME = "MH_Conditions";

        [PacpName(CONDITIONS_TABLE_NAME)]
        public ICollection<MacpConditionsV4_4> Conditions { get; set; }

        public const string CONDITIONS_MEDIA_TABLE_NAME = "MH_Conditions_Media";

        [PacpName(CONDITIONS_MEDIA_TABLE_NAME)]
        public ICollection<MacpConditionMedia> ConditionsMedia { get; set; }

        public const string CONNECTIONS_TABLE_NAME = "MH_Connections";

        [PacpName(CONNECTIONS_TABLE_NAME)]
        public ICollection<MacpConnectionsV4_4> Connections { get; set; }

        public const string CUSTOM_FIELDS_TABLE_NAME = "MH_Custom_Fields";

        [PacpName(CUSTOM_FIELDS_TABLE_NAME)]
        public ICollection<MacpCustomField> CustomFields { get; set; }

        internal string GetProjectName()
        {
            // Returns the first Project value, in enumeration order and untrimmed, that is not
            // null, empty or whitespace. For example, Projects null, "  " and "North" give
            // "North". If nothing matches, or there are no inspections, the result is null.
            return Inspections
                .Where(x => !string.IsNullOrWhiteSpace(x.Project))
                .Select(x => x.Project)
                .FirstOrDefault();
        }
    }
}
