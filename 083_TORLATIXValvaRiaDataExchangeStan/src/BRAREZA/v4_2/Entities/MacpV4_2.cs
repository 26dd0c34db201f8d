/*
 * Container for one MACP v4.2 export: six collections, each mapped to a table name through
 * PacpName. Creators such as MhV4_2InspectionsMediaCreator fill these collections row by row. The
 * table-name constants are public, so other code can name the same tables the attributes use.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
	using System.Collections.Generic;
	using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
	using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    /// <summary>
    /// Defines collection of tables from an MACP export.  For setting/getting the explicit name of a table or field to be imported/exported, apply the PacpName attribute.
    /// </summary>
    public class MacpV4_2
    {
	    /// <summary>
	    /// Kept as constants because attribute arguments must be compile-time values; each one is
	    /// used by exactly one collection property below.
	    /// </summary>
	    public const string INSPECTIONS_TABLE_NAME        = "MH_Inspections";
		public const string INSPECTIONS_MEDIA_TABLE_NAME  = "MH_Inspections_Media";
	    public const string CONDITIONS_TABLE_NAME         = "MH_Conditions";
		public const string CONDITIONS_MEDIA_TABLE_NAME   = "MH_Conditions_Media";
	    public const string CONNECTIONS_TABLE_NAME        = "MH_Connections";
		public const string CUSTOM_FIELDS_TABLE_NAME      = "MH_Custom_Fields";

		/// <summary>
		/// Creates all six collections empty, so creators can add rows straight away; a caller that
		/// later assigns null through a setter undoes this.
		/// </summary>
		public MacpV4_2()
	    {
		    Inspections = new List<MacpInspectionsV4_2>();
		    InspectionsMedias = new List<MacpInspectionMedia>();
		    Conditions = new List<MacpConditionsV4_2>();
		    ConditionsMedia = new List<MacpConditionMedia>();
		    Connections = new List<MacpConnectionsV4_2>();
		    CustomFields = new List<MacpCustomField>();
		}

        [PacpName(INSPECTIONS_TABLE_NAME)]
        public ICollection<MacpInspectionsV4_2> Inspections { get; set; }

        [PacpName(INSPECTIONS_MEDIA_TABLE_NAME)]
        public ICollection<MacpInspectionMedia> InspectionsMedias { get; set; }

		[PacpName(CONDITIONS_TABLE_NAME)]
        public ICollection<MacpConditionsV4_2> Conditions { get; set; }

		[PacpName(CONDITIONS_MEDIA_TABLE_NAME)]
        public ICollection<MacpConditionMedia> ConditionsMedia { get; set; }

	    [PacpName(CONNECTIONS_TABLE_NAME)]
	    public ICollection<MacpConnectionsV4_2> Connections { get; set; }

		[PacpName(CUSTOM_FIELDS_TABLE_NAME)]
		public ICollection<MacpCustomField> CustomFields { get; set; }
	}
}
