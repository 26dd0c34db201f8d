/*
 * Holds one MACP version 6 import as seven lists of manhole entities, one per source table. The
 * PacpName attributes tie each list to its table through the public name constants, so the names
 * can be used both here and wherever the constants are referenced. The constructor fills every
 * list with an empty one, so a new model has no null lists and GetProjectName works on it at once.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using MacpCondition = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.MacpConditionMedia;
using MacpCustomField = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.MacpCustomField;
using MacpCustomLabel = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.MacpCustomLabel;
using MacpInspection = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.MacpInspectionMedia;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities
{
    public class MacpV6
	{
		/// <summary>
		/// Two names share a width while the media names run one character longer, so the shown
		/// spacing does not align all seven values.
		/// </summary>
		public const string INSPECTIONS_TABLE_NAME      = "MH_Inspections";
		public const string INSPECTIONS_MEDIA_TABLE_NAME = "MH_Inspections_Media";
		public const string CONDITIONS_TABLE_NAME       = "MH_Conditions";
		public const string CONDITIONS_MEDIA_TABLE_NAME  = "MH_Conditions_Media";
		public const string CONNECTIONS_TABLE_NAME      = "MH_Connections";
		public const string CUSTOM_FIELDS_TABLE_NAME    = "MH_Custom_Fields";
		public const string CUSTOM_LABELS_TABLE_NAME    = "MH_Custom_Labels";

		/// <summary>
		/// Every list starts empty rather than null, so code that enumerates or adds to a fresh
		/// model needs no null checks.
		/// </summary>
		public MacpV6 ()
		{
			Inspections = new List<MacpInspectionsV6> ();
			InspectionsMedias = new List<MacpInspection> ();
			Conditions = new List<MacpConditionsV6> ();
			ConditionsMedia = new List<MacpCondition> ();
			Connections = new List<MacpConnectionsV6> ();
			CustomFields = new List<MacpCustomField> ();
			CustomLabels = new List<MacpCustomLabel> ();
		}

		[PacpName (INSPECTIONS_TABLE_NAME)]
		public ICollection<MacpInspectionsV6> Inspections {get;set;}
		[PacpName (INSPECTIONS_MEDIA_TABLE_NAME)]
		public ICollection<MacpInspection> InspectionsMedias {get;set;}
		[PacpName (CONDITIONS_TABLE_NAME)]
		public ICollection<MacpConditionsV6> Conditions {get;set;}
		[PacpName (CONDITIONS_MEDIA_TABLE_NAME)]
		public ICollection<MacpCondition> ConditionsMedia {get;set;}
		[PacpName (CONNECTIONS_TABLE_NAME)]
		public ICollection<MacpConnectionsV6> Connections {get;set;}
		[PacpName (CUSTOM_FIELDS_TABLE_NAME)]
		public ICollection<MacpCustomField> CustomFields {get;set;}
		[PacpName (CUSTOM_LABELS_TABLE_NAME)]
		public ICollection<MacpCustomLabel> CustomLabels {get;set;}

		/// <summary>
		/// Scans inspections in collection order and returns the Project of the first one whose
		/// Project is not null, empty or whitespace; for projects " " then "North" this gives
		/// "North", and with no such inspection, including an empty list, it gives null.
		/// </summary>
		internal string GetProjectName()
		{
			return Inspections.FirstOrDefault (x => !string.IsNullOrWhiteSpace (x.Project))?.Project;
		}
	}
}
