/*
 * Groups the MACP tables of one v8 data set into typed collections, one per PacpName label, plus a
 * DB_Version collection. Every table label except DB_Version comes from a public constant, so the
 * attribute and any caller that needs the same name share a single string. The constructor fills
 * all ten collections with empty lists, so a new model can be filled by adding rows without null
 * checks. The setters are public, so a caller can still replace any collection, including with
 * null.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class MACP8Model
    {

        /// <summary>
        /// These constants are the labels the collection properties below pass to PacpName;
        /// changing one changes the label of that collection.
        /// </summary>
        public const string INSPECTIONS_TABLE_NAME = "MACP_Inspections";

        public const string INSPECTIONS_MEDIA_TABLE_NAME = "MACP_Media_Inspections";
        public const string CONNECTIONS_MEDIA_TABLE_NAME = "MACP_Media_Connections";
        public const string CONDITIONS_MEDIA_TABLE_NAME = "MACP_Media_Conditions";

        public const string CONDITIONS_TABLE_NAME = "MACP_Conditions";
        public const string CONNECTIONS_TABLE_NAME = "MACP_Connections";




        public const string CUSTOM_FIELDS_TABLE_NAME = "MACP_Custom_Fields";
        public const string CUSTOM_LABELS_TABLE_NAME = "MACP_Custom_Labels";
        public const string RATINGS_TABLE_NAME = "MACP_Ratings";

        /// <summary>
        /// Each of the ten collection properties gets its own empty List here, so none starts null.
        /// </summary>
        public MACP8Model()
        {
            Inspections = new List<Macp8Inspection>();
            InspectionsMedias = new List<MacpInspectionMedia>();

            Conditions = new List<Macp8Condition>();
            ConditionsMedias = new List<ConditionMedia>();

            Connections = new List<Macp8Connection>();
            ConnectionsMedias = new List<ConnectionMedia>();

            CustomFields = new List<CustomFieldV8>();
            CustomLabels = new List<MacpCustomLabel>();
            Ratings = new List<Macp8Rating>();
            DbVersions = new List<Brareza8DbVersion>();
        }


        /// <summary>
        /// DB_Version is written as a literal rather than a constant, and it matches the label
        /// PACPv8 uses for its own DbVersions.
        /// </summary>
        [PacpName("DB_Version")]
        public ICollection<Brareza8DbVersion> DbVersions { get; set; }
        [PacpName(INSPECTIONS_TABLE_NAME)]
        public ICollection<Macp8Inspection> Inspections { get; set; }

        [PacpName(INSPECTIONS_MEDIA_TABLE_NAME)]
        public ICollection<MacpInspectionMedia> InspectionsMedias { get; set; }

        /// <summary>
        /// Connection media and condition media use the shared ConnectionMedia and ConditionMedia
        /// types, while inspection media uses the MACP-specific MacpInspectionMedia.
        /// </summary>
        [PacpName(CONNECTIONS_MEDIA_TABLE_NAME)]
        public ICollection<ConnectionMedia> ConnectionsMedias { get; set; }

        [PacpName(CONDITIONS_TABLE_NAME)]
        public ICollection<Macp8Condition> Conditions { get; set; }

        [PacpName(CONDITIONS_MEDIA_TABLE_NAME)]
        public ICollection<ConditionMedia> ConditionsMedias { get; set; }

        [PacpName(CONNECTIONS_TABLE_NAME)]
        public ICollection<Macp8Connection> Connections { get; set; }
        [PacpName(CUSTOM_FIELDS_TABLE_NAME)]
        public ICollection<CustomFieldV8> CustomFields { get; set; }
        [PacpName(CUSTOM_LABELS_TABLE_NAME)]
        public ICollection<MacpCustomLabel> CustomLabels { get; set; }
        [PacpName(RATINGS_TABLE_NAME)]
        public ICollection<Macp8Rating> Ratings { get; set; }
    }
}
