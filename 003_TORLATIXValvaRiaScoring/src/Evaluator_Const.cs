/*
 * Declares the shared vocabulary of the scoring engine: the score classes a result can belong to,
 * the scoring standards a rating can follow, the callback delegates used for logging, progress and
 * calculated results, and internal string keys. Nothing here runs on its own; other scoring code
 * refers to these types and constants.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.Interfaces;


namespace TORLATIX.ValvaRia.Scoring
{
	#region ** General

	/// <summary>
	/// Score class type
	/// </summary>
	public enum ScoreClassType
	{
		/// <summary>
		/// Undefined score class.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Default score class.
		/// </summary>
		Default = 1,

		/// <summary>
		/// Hydraulic integrity
		/// </summary>
		Hydraulics = 1,

		/// <summary>
		/// Structural integrity
		/// </summary>
		Structural = 2,

		/// <summary>
		///  Operating integrity
		/// </summary>
		Operating = 3
	}
	#endregion

	/// <summary>
	/// Unknown has to stay 0 so that an unset field of this type reads as Unknown.
	/// </summary>
	public enum ScoringStandardMethod
	{
		/// <summary>
		/// Standard method is not defined.
		/// </summary>
		Unknown = 0,         // must be 0 !

		Simple = 1,

		Custom = 2,
		DanDas = 3,
		DAS = 4,
		DIN31051 = 5,
		DIN31051_ATV143 = 6,
		EN13508 = 7,
		EN13508_DWA = 8,
		EN13508_QuickView = 9,
		EN13508_QuickView_NEN = 10,
		EN13508_NEN = 11,
		EN13508_NRW = 12,
		HADDMS = 13,
		JSWA = 14,
		MACP7Component = 15,
		Medellin = 16,
		NZPIM = 17,
		PACP = 18,
		Rapport145 = 19,
		WRC = 20,
		WRCDomestic = 21,
		WSA = 22,
	}

	#region ** EventArgs
	/// <summary>
	/// Logging and progress callbacks; the progress form also passes a count.
	/// </summary>
	public delegate void AutoScoring_OnLogging(object sender, string logWhat, string text);
	public delegate void AutoScoring_OnProgress(object sender, string showWhat, string text, int count);
	#endregion

	#region ** EnumerationsAndConstants

	/// <summary>
	/// Enumerations and Constants for AutoScoring
	/// </summary>
	internal static class EnumerationsAndConstants
	{
		/// <summary>
		/// Single-letter codes that tell a score apart from a grade.
		/// </summary>
		internal const string SCORE_TYPE = "S";
		internal const string GRADE_TYPE = "G";
		internal const string BC_DRAIN_TYPE = "LC_ID_DRAIN_TYPE";
		internal const string BC_WW_TYPE = "LC_ID_WW_TYPE";
		internal const string BC_PROT_AREA = "LC_ID_PROT_AREA";
		internal const string BC_SOIL_TYPE = "LC_ID_SOIL_TYPE";
        internal const string BC_GROUND_WATER = "LC_ID_GROUND_WATER";
        /// <summary>
        /// The constant's name does not match its value, so search by the value "LC_ID_RATING_CLK"
        /// when tracing where it is used.
        /// </summary>
        internal const string BC_RADIAL_EXTENT = "LC_ID_RATING_CLK";

		/// <summary>
		/// Like BC_RADIAL_EXTENT, the value ends in a rating suffix rather than the constant's
		/// name.
		/// </summary>
		internal const string BC_AT_JOINT = "LC_ID_RATING_AJ";
	}

	#endregion

	/// <summary>
	/// Unlike the calculation callbacks below, this one takes no sender, only the record.
	/// </summary>
	public delegate void Evaluator_BkgndUpdater(RatingRecord record);

	// Event handlers
	public delegate void Evaluator_DefectCalculated(object sender, DefectRecord record);
	/// <summary>
	/// These take the same sender and record pair as Evaluator_DefectCalculated, one level up for
	/// objects and systems.
	/// </summary>
	public delegate void Evaluator_ObjectCalculated(object sender, ObjectRecord record);
	public delegate void Evaluator_SystemCalculated(object sender, SystemRecord record);
}
