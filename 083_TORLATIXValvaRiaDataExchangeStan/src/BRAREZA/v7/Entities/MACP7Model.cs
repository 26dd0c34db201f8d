/*
 * Defines the in-memory shape of a MACP 7 export: a root object with one collection per output
 * table, plus the row types for the conditions and connections tables. Each collection and
 * property carries a PacpName attribute, and that text gives the table or column name it maps to,
 * so the C# names may differ from the stored names. Export creators fill the collections of one
 * shared root instance; for example, the ratings creator appends one row per inspection to
 * Ratings.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities
{
	public class MACP7Model
	{
		/// <summary>
		/// Table names are constants because attribute arguments must be compile-time constants,
		/// and the same text can then serve both the attributes below and any code that looks a
		/// table up by name.
		/// </summary>
		public const string INSPECTIONS_TABLE_NAME = "MH_Inspections";
		public const string INSPECTIONS_MEDIA_TABLE_NAME = "MH_Inspections_Media";
		public const string CONDITIONS_TABLE_NAME = "MH_Conditions";
		public const string CONDITIONS_MEDIA_TABLE_NAME = "MH_Conditions_Media";
		public const string CONNECTIONS_TABLE_NAME = "MH_Connections";
		public const string CUSTOM_FIELDS_TABLE_NAME = "MH_Custom_Fields";
		public const string CUSTOM_LABELS_TABLE_NAME = "MH_Custom_Labels";
		public const string RATINGS_TABLE_NAME = "MACP_Ratings";
		/// <summary>
		/// Every collection starts as an empty List, so creators can add rows at once without null
		/// checks. A table that gets no rows stays an empty collection unless a caller replaces it
		/// through the public setter.
		/// </summary>
		public MACP7Model()
		{
			Inspections = new List<MacpInspection>();
			InspectionsMedias = new List<MacpInspectionMedia>();
			Conditions = new List<MacpCondition>();
			ConditionsMedia = new List<MacpConditionMedia>();
			Connections = new List<MacpConnection>();
			CustomFields = new List<MacpCustomField>();
			CustomLabels = new List<MacpCustomLabel>();
			Ratings = new List<MacpRating>();
		}

		[PacpName(INSPECTIONS_TABLE_NAME)]
		public ICollection<MacpInspection> Inspections { get; set; }

		[PacpName(INSPECTIONS_MEDIA_TABLE_NAME)]
		public ICollection<MacpInspectionMedia> InspectionsMedias { get; set; }

		[PacpName(CONDITIONS_TABLE_NAME)]
		public ICollection<MacpCondition> Conditions { get; set; }

		[PacpName(CONDITIONS_MEDIA_TABLE_NAME)]
		public ICollection<MacpConditionMedia> ConditionsMedia { get; set; }

		[PacpName(CONNECTIONS_TABLE_NAME)]
		public ICollection<MacpConnection> Connections { get; set; }

		[PacpName(CUSTOM_FIELDS_TABLE_NAME)]
		public ICollection<MacpCustomField> CustomFields { get; set; }

		[PacpName(CUSTOM_LABELS_TABLE_NAME)]
		public ICollection<MacpCustomLabel> CustomLabels { get; set; }

		[PacpName(RATINGS_TABLE_NAME)]
		public ICollection<MacpRating> Ratings { get; set; }
	}

	/// <summary>
	/// One row of the conditions table; the int InspectionId ties each condition to an inspection
	/// row.
	/// </summary>
	public class MacpCondition
	{
		[PacpName("ConditionID")]
		public int ConditionId { get; set; }

		[PacpName("InspectionID")]
		public int InspectionId { get; set; }

		[PacpName("Distance")]
		public string Distance { get; set; }

		[PacpName("Counter")]
		public double Counter { get; set; }

		[PacpName("MACP_Code")]
		public string MacpCode { get; set; }

		[PacpName("Continuous")]
		public string Continuous { get; set; }

		[PacpName("Value_1st_Dimension")]
		public string Value1StDimension { get; set; }

		[PacpName("Value_2nd_Dimension")]
		public string Value2NdDimension { get; set; }

		[PacpName("Value_Percent")]
		public string ValuePercent { get; set; }

		/// <summary>
		/// Joint, Step, the clock positions and Grade are nullable, so a value that was not
		/// recorded can stay null instead of becoming false or zero.
		/// </summary>
		[PacpName("Joint")]
		public bool? Joint { get; set; }

		[PacpName("Step")]
		public bool? Step { get; set; }

		[PacpName("Clock_At_From")]
		public int? ClockAtFrom { get; set; }

		[PacpName("Clock_To")]
		public int? ClockTo { get; set; }

		[PacpName("Remarks")]
		public string Remarks { get; set; }

		[PacpName("VCR_Time")]
		public string VcrTime { get; set; }

		[PacpName("MH_Component_ID")]
		public string MhComponentId { get; set; }

		[PacpName("Grade")]
		public int? Grade { get; set; }
	}

	/// <summary>
	/// One row of the connections table, linked to its inspection through InspectionId in the same
	/// way as a condition row.
	/// </summary>
	public class MacpConnection
	{
		[PacpName("ConnectionID")]
		public int ConnectionId { get; set; }

		[PacpName("InspectionID")]
		public int InspectionId { get; set; }

		[PacpName("Pipe_Number")]
		public string PipeNumber { get; set; }

		[PacpName("Clock_Position")]
		public int? ClockPosition { get; set; }

		[PacpName("Rim_To_Invert")]
		public string RimToInvert { get; set; }

		[PacpName("Direction")]
		public string Direction { get; set; }

		[PacpName("Material")]
		public string Material { get; set; }

		[PacpName("Shape")]
		public string Shape { get; set; }

		/// <summary>
		/// Height and Width are nullable ints, so an unknown size stays null rather than 0, while
		/// RimToInvert is kept as text.
		/// </summary>
		[PacpName("Height")]
		public int? Height { get; set; }

		[PacpName("Width")]
		public int? Width { get; set; }

		[PacpName("Pipe_Condition")]
		public string PipeCondition { get; set; }

		/// <summary>
		/// Several property names here drop the Pipe_ prefix of their columns; the PacpName text is
		/// the column name that maps.
		/// </summary>
		[PacpName("Pipe_Seal_Condition")]
		public string SealCondition { get; set; }

		[PacpName("Pipe_Type")]
		public string PipeType { get; set; }

		[PacpName("Pipe_Comments")]
		public string Comments { get; set; }

		[PacpName("Structure_ID")]
		public string StructureId { get; set; }
	}
}
