/*
 * Holds shared reference data for validation: regex patterns for field formats, a map from table
 * name to id field, and arrays of accepted code values, grouped by PACP, LACP or MACP prefix where
 * the name has one. CustomValidation pairs a predicate over a JObject record with an error code
 * and message. ErrorCodes supplies the code strings, and InvalidValueException carries an
 * offending field name and value. Every member of Constants and ErrorCodes is const or static, so
 * each value is shared process-wide and set once by the static initializers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    public class Constants
    {

        /// <summary>
        /// A plain string, not a compiled Regex, matching 8-4-4-4-12 hex groups in either case,
        /// e.g. "0123abcd-0000-0000-0000-00000000ABCD"; it has no ^ or $, so used alone it matches
        /// a GUID anywhere inside a longer input.
        /// </summary>
        public const string GuidPattern =
            "[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}";
        
        /// <summary>
        /// As a const this value is copied into referencing assemblies at compile time, so callers
        /// see a change only after they are rebuilt.
        /// </summary>
        public const string Version = "1.15.0";

        /// <summary>
        /// Whole string must be S or F in either case plus exactly two digits: "S01" and "f99"
        /// match, "S1", "S001" and "X01" do not.
        /// </summary>
        public static readonly Regex ContinuousDefectRegex = new Regex("^[SsFf]\\d{2}$");

        /// <summary>
        /// Same shape as ContinuousDefectRegex, but group 1 captures the letter and group 2 the
        /// digits ("F07" gives "F" and "07"); the two patterns must be changed together.
        /// </summary>
        public static readonly Regex CapturingContinuousDefectRegex = new Regex("^([SsFf])(\\d{2})$");

        /// <summary>
        /// Four characters alternating a digit 0-5 and a letter or digit, e.g. "0000", "4A22",
        /// "5Z00", which is the shape Rating.QuickRatingFor produces from five grade counts.
        /// </summary>
        public static readonly Regex QuickRatingRegex = new Regex("^[0-5][0-9a-zA-Z][0-5][0-9a-zA-Z]$");

        /// <summary>
        /// Six digits read as HHMMSS on a 24-hour clock: "235959" and "000000" match, "240000",
        /// "236000" and "12:00:00" do not.
        /// </summary>
        public static readonly Regex VCRTimeRegex = new Regex("^(?:2[0-3]|[01][0-9])[0-5][0-9][0-5][0-9]$");
        
		/// <summary>
		/// Maps each table name to the field holding a row's id, e.g. "PACP_Inspections" to
		/// "InspectionID"; the default comparer is case-sensitive and the indexer throws
		/// KeyNotFoundException for an unlisted table, while TryGetValue does not.
		/// </summary>
		public static readonly Dictionary<string, string> EntityIds = new Dictionary<string, string>()
		{
			{"DB_Version", "Date"},
			{"LACP_Conditions", "ConditionID"},
			{"LACP_Custom_Fields", "CustomID"},
			{"LACP_Custom_Labels", "Field_Name"},
			{"LACP_Inspections", "InspectionID"},
			{"LACP_Media_Conditions", "MediaCondID"},
			{"MACP_Media_Connections", "ConnectionID"},
			{"LACP_Media_Inspections", "MediaID"},
			{"LACP_Ratings", "RatingID"},
			{"MACP_Conditions", "ConditionID"},
			{"MACP_Connections", "ConnectionID"},
			{"MACP_Custom_Fields", "CustomID"},
			{"MACP_Custom_Labels", "Field_Name"},
			{"MACP_Inspections", "InspectionID"},
			{"MACP_Media_Conditions", "MediaCondID"},
			{"MACP_Media_Inspections", "MediaID"},
			{"MACP_Ratings", "RatingID"},
			{"PACP_Conditions", "ConditionID"},
			{"PACP_Custom_Fields", "CustomID"},
			{"PACP_Custom_Labels", "Field_Name"},
			{"PACP_Inspections", "InspectionID"},
			{"PACP_Media_Conditions", "MediaCondID"},
			{"PACP_Media_Inspections", "MediaID"},
			{"PACP_Ratings", "RatingID"},
		};

        /// <summary>
        /// Each array from here on lists accepted values for one coded field; readonly fixes only
        /// the array reference, so any caller can still overwrite elements in the shared array.
        /// </summary>
        public static readonly string[] GPSAccuracyCodes = {
                "L", "M", "N"
        };

        /// <summary>
        /// Letters A through P plus Y and Z, eighteen codes in all.
        /// </summary>
        public static readonly string[] LocationCodes = {
            "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Y", "Z"
        };
        
        /// <summary>
        /// One list shared by PACP and LACP; MACPInspectionStatusCodes is a separate list that adds
        /// DI, SI and RI and has no CI.
        /// </summary>
        public static readonly string[] PACPLACPInspectionStatusCodes = {
            "CI", "BM", "NA", "NE", "NF", "NI", "NO", "SD", "SL"
        };
        
        /// <summary>
        /// This array, SpecialJointCodes, PipeUsesForSpecialJointCodes and
        /// CodesWithLimitedClockPositions group codes under a rule their names state rather than
        /// listing one field's values.
        /// </summary>
        public static readonly string[] CodesOnlyForPressurePipes = {
                "LK", "LKB", "LKJ", "MAD", "MAP", "MT", "MTA", "VAAR", "VAB", "VABO", "VABP", "VAC", "VAG", "VAP", "VAPG", "VAPR", "VAVB", "VAZ"
        };

        public static readonly string[] SpecialJointCodes = {
                "JAS", "JOS", "JOSD", "JSS"
        };

        /// <summary>
        /// Every entry here also appears in PipeUseCodes.
        /// </summary>
        public static readonly string[] PipeUsesForSpecialJointCodes = {
                "DP", "FM", "LG", "LP", "PP", "PN", "PS"
        };

        public static readonly string[] PipeShapeCodes = {
                "A", "B", "C", "E", "H", "O", "R", "S", "T", "U", "Z"
        };

        public static readonly string[] PipeUseCodes = {
                "CB", "DP", "FM", "LG", "LP", "PN", "PS", "PP", "PR", "SS", "SW", "XX", "ZZ"
        };

        public static readonly string[] PurposeOfSurveyCodes = {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "R", "X"
        };

        public static readonly string[] SurveyDirectionCodes = {
                "D", "U"
        };

        public static readonly string[] WeatherCodes = {
                "1", "2", "3", "4", "5"
        };

        public static readonly string[] PACPCoatingMethodCodes = {
            "CM", "CT", "EP", "PE", "PO", "PU", "PVC", "XX", "ZZ"
        };

        public static readonly string[] PACPFlowControlCodes = {
            "B", "D", "L", "N", "P", "T"
        };

        public static readonly string[] PACPLiningMethodCodes = {
            "CIP", "FF", "FP", "GP", "GRC", "N", "SC", "SE", "SL", "SN", "SP", "SW", "XX", "ZZ"
        };

        public static readonly string[] PACPMaterialCodes = {
            "ABS", "AC", "BR", "CAS", "CLC", "CMP", "CP", "CSB", "CSU", "CT", "DIP", "FRP", "OB", "PCP", "PCCP", "PE", "PP", "PSC", "PVC", "RCP", "RPM", "SB", "SP", "VCP", "WD", "XXX", "ZZZ"
        };

        public static readonly string[] PACPPreCleaningCodes = {
            "H", "L", "N", "X", "Z"
        };

        /// <summary>
        /// LACP lists are kept apart from the PACP ones: lining and material codes here are subsets
        /// of their PACP counterparts, while LACPPreCleaningCodes adds R.
        /// </summary>
        public static readonly string[] LACPLiningMethodCodes = {
            "CIP", "FF", "FP", "GP", "SC", "SE", "SL", "SW", "ZZ"
        };

        public static readonly string[] LACPMaterialCodes = {
            "ABS", "AC", "CAS", "CMP", "CP", "CT", "DIP", "OB", "PE", "PVC", "RCP", "VCP", "WD", "XXX", "ZZZ"
        };

        public static readonly string[] LACPPreCleaningCodes = {
            "H", "L", "N", "R", "X", "Z"
        };

        public static readonly string[] LACPStartManholeCodes = {
            "D", "U"
        };

        public static readonly string[] MACPAccessCodes = {
            "ACB", "ACBS", "ACOH", "ACOM", "ACOP", "AJB", "AM", "AMH", "AOC", "ASC", "AWA", "AWW"
        };

        public static readonly string[] MACPAdjustmentRingTypeCodes = {
            "A", "N", "S"
        };

        public static readonly string[] MACPARFRMaterialCodes = {
            "CAS", "CN", "CR", "DI", "FR", "PE", "PSC", "PVC", "S", "XXX", "ZZZ"
        };

        public static readonly string[] MACPBenchMaterialCodes = {
            "AC", "AL", "BR", "CM", "CN", "CR", "CT", "FR", "PE", "PP", "PSC", "PVC", "S", "VC", "XXX", "ZZZ"
        };

        public static readonly string[] MACPBenchPresentCodes = {
            "N", "P", "Y"
        };

        public static readonly string[] MACPChannelExposureCodes = {
            "C", "F", "P"
        };

        public static readonly string[] MACPChannelTypeCodes = {
            "F", "I", "P", "R", "Z"
        };

        public static readonly string[] MACPChimneyMaterialCodes = {
            "AC", "BR", "CM", "CN", "CR", "CT", "FR", "PE", "PP", "PSC", "PVC", "R", "S", "VC", "XXX", "ZZZ"
        };

        public static readonly string[] MACPChimneyPresentCodes = {
            "N", "Y"
        };

        /// <summary>
        /// Same entries as MACPChimneyMaterialCodes except R, so an edit to one list does not carry
        /// over to the other.
        /// </summary>
        public static readonly string[] MACPCNWACHMaterialCodes = {
            "AC", "BR", "CM", "CN", "CR", "CT", "FR", "PE", "PP", "PSC", "PVC", "S", "VC", "XXX", "ZZZ"
        };

        public static readonly string[] MACPComponentCodes = {
            "B", "C", "CME", "CMI", "COE", "COI", "WE", "WI"
        };

        public static readonly string[] MACPComponentConditionCodes = {
            "D", "S", "X"
        };

        public static readonly string[] MACPConeTypeCodes = {
            "CC", "CO", "FT", "N", "ZZ"
        };

        public static readonly string[] MACPCoverFrameFitCodes = {
            "G", "O", "R", "U"
        };

        public static readonly string[] MACPCoverInsertMaterialCodes = {
            "M", "N", "P", "Z"
        };

        public static readonly string[] MACPCoverMaterialCodes = {
            "AL", "CAS", "CN", "CR", "DI", "FR", "PE", "PSC", "PVC", "S", "XXX", "ZZZ"
        };

        public static readonly string[] MACPCoverShapeCodes = {
            "C", "O", "R", "S", "T", "Z"
        };

        public static readonly string[] MACPEOSCICodes = {
            "N", "Y"
        };

        public static readonly string[] MACPHoleDiaCodes = {
            "A", "B", "C", "D", "E"
        };

        public static readonly string[] MACPInflowCodes = {
            "ID", "IG", "IR", "IS", "IW", "N"
        };

        public static readonly string[] MACPInspectionLevelsCodes = {
            "1", "2"
        };

        public static readonly string[] MACPInspectionStatusCodes = {
            "DI", "SI", "RI", "BM", "NA", "NF", "NE", "NI", "NO", "SD", "SL"
        };

        public static readonly string[] MACPLiningCodes = {
            "B", "C", "CIP", "E", "F", "N", "P", "PL", "R", "XX", "ZZ"
        };

        public static readonly string[] MACPMHUseCodes = {
            "CB", "DP", "FM", "LG", "LP", "PR", "SS", "SW", "XX", "ZZ"
        };

        /// <summary>
        /// Same contents as PACPPreCleaningCodes but a separate array; editing one leaves the other
        /// unchanged.
        /// </summary>
        public static readonly string[] MACPPreCleaningCodes = {
            "H", "L", "N", "X", "Z"
        };

        public static readonly string[] MACPRunoffCodes = {
            "I", "N", "P", "S"
        };

        public static readonly string[] MACPStepMaterialCodes = {
            "B", "M", "P", "Z"
        };

        public static readonly string[] MACPPipeDirectionCodes = {
            "I", "O"
        };

        public static readonly string[] MACPPipeSealCodes = {
            "D", "S"
        };

        public static readonly string[] MACPPipeTypeCodes = {
            "FM", "GR", "IL", "IU", "LB", "OL", "OU", "XX", "ZZ"
        };

		// These codes pertain to the use of limited clock positions (e.g. 3/9, 4/10/2, 5/11/2/8)
        public static readonly string[] CodesWithLimitedClockPositions = {
                "CH2", "CH3", "CH4", "FH2", "FH3", "FH4"
        };
    }
    /// <summary>
    /// Pairs a predicate over a JObject record with an error code and message; the constructor
    /// stores all three as given, with no null checks, in public mutable fields.
    /// </summary>
    public class CustomValidation
    {
        public Func<JObject, bool> SuccessCondition;

        public string Code;

        public string Message;
        public CustomValidation(Func<JObject, bool> condition, string code, string message)
        {
            this.SuccessCondition = condition;
            this.Code = code;
            this.Message = message;
        }
    }

    /// <summary>
    /// Each value equals its constant's name, and being const each is compiled into callers.
    /// </summary>
    public class ErrorCodes
    {
        public const string MISSING_REQUIRED_KEY = "MISSING_REQUIRED_KEY";
        public const string MISSING_REQUIRED_VALUE = "MISSING_REQUIRED_VALUE";
        public const string INCORRECT_FORMAT = "INCORRECT_FORMAT";
        public const string INVALID_CODE = "INVALID_CODE";
        public const string UNKNOWN_FIELD = "UNKNOWN_FIELD";
        public const string TOO_LONG = "TOO_LONG";
        public const string CALCULATION_ERROR = "CALCULATION_ERROR";
        public const string BAD_REFERENCE = "BAD_REFERENCE";
        public const string INVALID_VALUE = "INVALID_VALUE";
        public const string DUPLICATE_ID = "DUPLICATE_ID";
    }

    /// <summary>
    /// No message is passed to the base constructor, so Message is the framework's default text and
    /// the field name and value are only in the two public fields.
    /// </summary>
    public class InvalidValueException : Exception
	{
        public string FieldName;
        public string Value;
		public InvalidValueException(string fieldName, string value)
		{
            this.FieldName = fieldName;
            this.Value = value;
		}
	}
}
