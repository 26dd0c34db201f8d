/*
 * Evaluates validation rules read from XML against data records one record at a time. A Rule holds
 * condition entries and check entries, each a CheckField built from one XML element. Proceed
 * requires every condition to pass on its chosen record, then evaluates the checks under an AND or
 * OR operator and reports a failure to the shared Scope when they fail. CheckField parses its
 * expected value lazily from the first data value it is given, picks numeric, date, Guid, boolean
 * or text comparison from that value's type, and keeps that cached state across records.
 * Variables, data-record field offsets and failures all live in the Scope, and rule variables are
 * recalculated after the checks of every record whose conditions passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

using TORLATIX.Core;
using TORLATIX.Data;

using TORLATIX.ValvaRia.DataValidator.Properties;
using DataValidator;

using static TORLATIX.Core.CoreLib;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    /// <summary>
    /// Holds one validation rule: the condition entries that decide whether the rule applies to a
    /// record, the check entries that decide whether it fails, the failure text and level, and
    /// variables that are updated after the checks of each applicable record.
    /// </summary>
    public class Rule    
    {
        #region computing and string comparison
        private static readonly DataTable m_TblCompute = new DataTable();
        /// <summary>
        /// Maps "TABLE.~NAME" keys, stored upper case, to bit numbers that GetBitFlagNumber hands
        /// to BitTest for the BITON compare. The table name is part of the key, so one symbolic
        /// name can carry different numbers: "~DOMILLCUT" is 13 under JV_CONTROL but 1 under
        /// COST_CONTROL.
        /// </summary>
        private static Dictionary<string, int> m_bitFlagConstants = new Dictionary<string, int>();
        static Rule()
        {
            // Returns early when the table already holds entries, so no key is added twice;
            // Dictionary.Add would throw on a duplicate key.
            if (m_bitFlagConstants.Count > 0)
            {
                return;
            }
            // Each key is the field name, a dot, then the symbolic name with its leading "~",
            // matching the form GetBitFlagNumber builds from a rule's field and value text.
            m_bitFlagConstants.Add("PRJ_CONTROL.~GROUP", 1);
            m_bitFlagConstants.Add("JOB_CONDITION.~CLEAN", 1);
            m_bitFlagConstants.Add("JOB_CONDITION.~FLUSH", 2);
            m_bitFlagConstants.Add("JOB_CONDITION.~SUCTION", 3);
            m_bitFlagConstants.Add("JOB_CONDITION.~REHAB", 4);
            m_bitFlagConstants.Add("JOB_CONDITION.~VERIFY", 5);
            m_bitFlagConstants.Add("JOB_CONDITION.~COMPLETE", 6);
            m_bitFlagConstants.Add("JOB_INVOICE.~ISSUBSCRIPTION", 1);
            m_bitFlagConstants.Add("JOB_INVOICE.~FIXATION", 2);
            m_bitFlagConstants.Add("JOB_INVOICE.~SEPARATEINVOICE", 3);
            m_bitFlagConstants.Add("JV_CONTROL.~KATE_EDS", 1);
            m_bitFlagConstants.Add("JV_CONTROL.~SHORTLINER", 2);
            m_bitFlagConstants.Add("JV_CONTROL.~SATROBO", 3);
            m_bitFlagConstants.Add("JV_CONTROL.~QUICKLOCK", 4);
            m_bitFlagConstants.Add("JV_CONTROL.~ATMOSPHERE", 5);
            m_bitFlagConstants.Add("JV_CONTROL.~DRAINAGE", 6);
            m_bitFlagConstants.Add("JV_CONTROL.~CLEANINGBEFORE", 7);
            m_bitFlagConstants.Add("JV_CONTROL.~CLEANINGAFTER", 8);
            m_bitFlagConstants.Add("JV_CONTROL.~GWENTRY", 9);
            m_bitFlagConstants.Add("JV_CONTROL.~TVINSPECTION", 10);
            m_bitFlagConstants.Add("JV_CONTROL.~CALIBARATION", 11);
            m_bitFlagConstants.Add("JV_CONTROL.~WASTEWATERLIBERTY", 12);
            m_bitFlagConstants.Add("JV_CONTROL.~DOMILLCUT", 13);
            m_bitFlagConstants.Add("JV_CONTROL.~PRESEALING", 14);
            m_bitFlagConstants.Add("JV_CONTROL.~TVACCEPTANCE", 15);
            m_bitFlagConstants.Add("JV_CONTROL.~DOLEAKTEST", 16);
            m_bitFlagConstants.Add("JV_CONTROL.~PUTBACKPROBE", 17);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE1", 1);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE2", 2);
            m_bitFlagConstants.Add("POS_CONTROL.~CLIP", 3);
            m_bitFlagConstants.Add("POS_CONTROL.~CLIP2", 4);
            m_bitFlagConstants.Add("POS_CONTROL.~CLIP3", 5);
            // POS_CONTROL assigns no numbers 6 or 7; PICTURE3 continues at 8.
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE3", 8);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE4", 9);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE5", 10);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE6", 11);
            m_bitFlagConstants.Add("POS_CONTROL.~INSTALLPROTOCOL", 12);
            m_bitFlagConstants.Add("POS_CONTROL.~TYPE", 13);
            m_bitFlagConstants.Add("POS_CONTROL.~ISFROMMASSPLANNING", 14);
            m_bitFlagConstants.Add("POS_CONTROL.~HASPROTOCOLS", 15);
            m_bitFlagConstants.Add("COST_CONTROL.~DOMILLCUT", 1);
            m_bitFlagConstants.Add("COST_CONTROL.~GWENTRY", 2);
            m_bitFlagConstants.Add("COST_CONTROL.~PACKINGOK", 3);
            m_bitFlagConstants.Add("COST_CONTROL.~PREPARESOIL", 4);
            m_bitFlagConstants.Add("COST_CONTROL.~MANUFACTURERRESIN", 5);
            m_bitFlagConstants.Add("COST_CONTROL.~DOUVCHECK", 6);
            m_bitFlagConstants.Add("COST_CONTROL.~CALIBRATION", 7);
            m_bitFlagConstants.Add("COST_CONTROL.~DISPOSECONDENSATE", 8);
            m_bitFlagConstants.Add("COST_CONTROL.~VISUALINSPECTION", 9);
            m_bitFlagConstants.Add("COST_CONTROL.~FIXPOINTS", 10);
            m_bitFlagConstants.Add("COST_CONTROL.~PACKAGEINTACT", 11);
            m_bitFlagConstants.Add("COST_CONTROL.~REPAIRDEFECTS", 12);
            m_bitFlagConstants.Add("COST_CONTROL.~REPAIRCORROSION", 13);
            m_bitFlagConstants.Add("COST_CONTROL.~WATERSATURATION", 14);
            m_bitFlagConstants.Add("COST_CONTROL.~BONDINGBRIDGE", 15);
            m_bitFlagConstants.Add("COST_CONTROL.~LIGHTBACKGND", 16);
            m_bitFlagConstants.Add("COST_CONTROL.~DOAFTERCARE", 17);
            m_bitFlagConstants.Add("COST_CONTROL.~TENSILESTRENGTH", 18);
            m_bitFlagConstants.Add("COST_CONTROL.~DOGRINDING", 19);
            m_bitFlagConstants.Add("JR_CONTROL.~KATE_EDS", 1);
            m_bitFlagConstants.Add("JR_CONTROL.~SHORTLINER", 2);
            m_bitFlagConstants.Add("JR_CONTROL.~SATROBO", 3);
            m_bitFlagConstants.Add("JR_CONTROL.~QUICKLOCK", 4);
            m_bitFlagConstants.Add("JR_CONTROL.~ATMOSPHERE", 5);
            m_bitFlagConstants.Add("JR_CONTROL.~DRAINAGE", 6);
            m_bitFlagConstants.Add("JR_CONTROL.~CLEANINGBEFORE", 7);
            m_bitFlagConstants.Add("JR_CONTROL.~CLEANINGAFTER", 8);
            m_bitFlagConstants.Add("JR_CONTROL.~GWENTRY", 9);
            m_bitFlagConstants.Add("JR_CONTROL.~TVINSPECTION", 10);
            m_bitFlagConstants.Add("JR_CONTROL.~CALIBARATION", 11);
            m_bitFlagConstants.Add("JR_CONTROL.~WASTEWATERLIBERTY", 12);
            m_bitFlagConstants.Add("JR_CONTROL.~DOMILLCUT", 13);
            m_bitFlagConstants.Add("JR_CONTROL.~PRESEALING", 14);
            m_bitFlagConstants.Add("JR_CONTROL.~TVACCEPTANCE", 15);
            m_bitFlagConstants.Add("JR_CONTROL.~DOLEAKTEST", 16);
            m_bitFlagConstants.Add("JR_CONTROL.~PUTBACKPROBE", 17);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASSCANS", 1);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASVIDEO", 2);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASMEASUREMENT", 3);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASSAT", 4);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASMHPROTOCOL", 5);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASCOMBINEDORABANDONED", 6);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASMULTIINSPECTIONS", 7);
            m_bitFlagConstants.Add("OBJ_CONTROL.~TOBEINSPECTED", 8);
            m_bitFlagConstants.Add("INS_CONTROL.~ABANDONED", 1);
            m_bitFlagConstants.Add("INS_CONTROL.~COMPLETED", 2);
            m_bitFlagConstants.Add("INS_CONTROL.~COMBINED", 3);
            m_bitFlagConstants.Add("INS_CONTROL.~UNKNOWNLENGTH", 4);
            m_bitFlagConstants.Add("INS_CONTROL.~CCTV", 5);
            m_bitFlagConstants.Add("INS_CONTROL.~LASER", 6);
            m_bitFlagConstants.Add("INS_CONTROL.~SONAR", 7);
            m_bitFlagConstants.Add("INS_CONTROL.~SIDEWALL", 8);
            m_bitFlagConstants.Add("INS_CONTROL.~ZOOM", 9);
            m_bitFlagConstants.Add("INS_CONTROL.~OTHER", 10);
            m_bitFlagConstants.Add("INS_CONTROL.~OLD", 11);
            m_bitFlagConstants.Add("INS_CONTROL.~STARTED", 12);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE1", 1);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE2", 2);
            m_bitFlagConstants.Add("OBS_CONTROL.~CLIP", 3);
            m_bitFlagConstants.Add("OBS_CONTROL.~OPENCONTDEFECT", 4);
            m_bitFlagConstants.Add("OBS_CONTROL.~SCAN", 5);
            m_bitFlagConstants.Add("OBS_CONTROL.~LASERSCAN", 6);
            m_bitFlagConstants.Add("OBS_CONTROL.~TALLADOR", 7);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE3", 8);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE4", 9);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE5", 10);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE6", 11);
            m_bitFlagConstants.Add("OBS_CONTROL.~SONARSCAN", 12);
            m_bitFlagConstants.Add("OBS_CONTROL.~CLIP2", 13);
            m_bitFlagConstants.Add("OBS_CONTROL.~CLIP3", 14);
            m_bitFlagConstants.Add("MES_CONTROL.~INITIALIZED", 1);
            m_bitFlagConstants.Add("MES_CONTROL.~EXECUTED", 2);
            m_bitFlagConstants.Add("MES_CONTROL.~CANCELLED", 3);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEASPHALT", 1);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPECPAVEMENT", 2);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPECCOLLAR", 3);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEGRASSDIRT", 4);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEGRAVEL", 5);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEOTHER", 6);
            m_bitFlagConstants.Add("NOP_CONDITION.~CONDITION", 1);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASCONE", 2);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASPLATE", 3);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASLANDING", 4);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASMUDFLAP", 5);
            m_bitFlagConstants.Add("NOP_CONDITION.~SCREWED", 6);
            // NOP_CONDITION assigns no numbers 7 or 8; the cover types continue at 9.
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPESOLID", 9);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEVENTED", 10);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEGASKETED", 11);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEBOLTED", 12);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEINNERCOVER", 13);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPELOCKING", 14);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEHATCHSINGLE", 15);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEHATCHDOUBLE", 16);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPELAMPHOLE", 17);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONSOUND", 18);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONCRACKED", 19);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONBROKEN", 20);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONCORRODED", 21);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONBOLTSMISSING", 22);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONMISSING", 23);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONRESTRAINTMISSING", 24);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONRESTRAINTDEFECTIVE", 25);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONSOUND", 26);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONPOORLYFITTING", 27);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONCRACKED", 28);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONLEAKING", 29);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONINSERTFELL", 30);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONCORRODED", 31);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONSOUND", 32);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONCRACKED", 33);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONBROKEN", 34);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONCORRODED", 35);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONLEAKING", 36);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONPOORINSTALL", 37);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONSOUND", 38);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCRACKED", 39);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONBROKEN", 40);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONMISSING", 41);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCORRODED", 42);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCOATED", 43);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONSOUND", 44);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONCRACKED", 45);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONLOOSE", 46);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONOFFSET", 47);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONMISSING", 48);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEREMOVABLECENTER", 49);
        }
        /// <summary>
        /// Turns a value text into a bit number for BITON. Short numeric texts are taken as numbers
        /// at once, symbolic names are looked up under their field, longer numeric texts are
        /// parsed, and anything else yields 0.
        /// </summary>
        private static int GetBitFlagNumber(string field, string value)
        {
            int r;
            // Texts of one or two characters that parse as an integer are returned directly, so
            // "5" gives 5 and "12" gives 12 without a lookup.
            if (value.Length < 3 && int.TryParse(value, out r))
            {
                return r;
            }
            // The key is upper-cased, so a value "~flush" on field "JOB_CONDITION" finds
            // "JOB_CONDITION.~FLUSH" and returns 2.
            string key = $"{field}.{value}".ToUpperInvariant();
            if (m_bitFlagConstants.TryGetValue(key, out r))
            {
                return r;
            }
            // Numeric texts of three or more characters end up here after the lookup misses, so
            // "123" returns 123.
            if (int.TryParse(value, out r))
            {
                return r;
            }
            // An unknown symbolic name such as "~NOSUCHFLAG" returns 0.
            return 0;
        }
        #endregion

        /// <summary>
        /// One comparison taken from a condition or check element: which field or variable to read,
        /// how to compare it, what to compare it against, and on which record (current, prev, next,
        /// first or last).
        /// </summary>
        public class CheckField
        {
            #region vars
            /// <summary>
            /// Set after the first exception in Evaluate; from then on Evaluate returns false at
            /// once for this entry, so a broken rule reports its error only once.
            /// </summary>
            private bool m_evaluateExceptionRaisedAlready;
            private Rule m_Rule; //Parent
            private string m_Field = "";
            private int m_FieldId = -1;
            /// <summary>
            /// Expected value, parsed from m_ValueText or a variable, or set directly by
            /// SetValueToTest. While it is null, SetValueFromValueText parses it again on the next
            /// call.
            /// </summary>
            private object m_Value;
            /// <summary>
            /// Numeric form of the expected value; when set, the numeric comparisons use it instead
            /// of m_Value.
            /// </summary>
            private float? m_ValueSingle;
            private DateTime? m_ValueDateTime;
            /// <summary>
            /// Type taken from the first data value seen (or from the value given to
            /// SetValueToTest); it decides how m_ValueText is parsed and which comparison branch
            /// Evaluate takes.
            /// </summary>
            private Type m_ValueType;
            /// <summary>
            /// True only on the clones created by AddOrValue; it stops a clone from walking the OR
            /// list again.
            /// </summary>
            private bool m_IsOrValue;
            private string m_CompareText = "";
            private CompareTypes m_CompareType;
            /// <summary>
            /// Inclusive bounds for RANGE and LEN, fixed in the constructor or, for RANGE,
            /// refreshed from variables in SetCurrentRange.
            /// </summary>
            private decimal m_RangeFrom;
            private decimal m_RangeTo;
            /// <summary>
            /// Step width for RANGE; zero means any value inside the bounds passes.
            /// </summary>
            private decimal m_RangeSteps;
            private string m_RangeFromVariableName;
            private string m_RangeToVariableName;
            private bool m_Negate;
            private bool m_CaseSensitive;
            private string m_ValueText = "";
            private string m_convertTo = "";
            private Guid m_ValueGuid = Guid.Empty;
            private string m_ValueField = "";
            private int m_ValueFieldId = -1;
            private string m_projectSubFolder = "";

            /// <summary>
            /// Alternative expected values merged into this entry by Rule's constructor; Evaluate
            /// tries them when this entry itself fails.
            /// </summary>
            private List<CheckField> m_OrValues = new List<CheckField>();

            /// <summary>
            /// Text items of a comma-separated expected value, used by IN, NOTIN and the
            /// multi-value forms of STARTSWITH, CONTAINS and ENDSWITH.
            /// </summary>
            private IEnumerable<string> m_InValues = new List<string>();
            /// <summary>
            /// Numeric items of a comma-separated expected value, filled when the data value is of
            /// a numeric type; BITON also reads it.
            /// </summary>
            private List<float> m_InValuesSingle = new List<float>();

            /// <summary>
            /// Which record Proceed reads for this entry: "current", "prev", "next", "first" or
            /// "last".
            /// </summary>
            private string m_Record = "current";
            private StringComparison m_stringComparison = StringComparison.CurrentCultureIgnoreCase;
            private string m_DataRecordName = string.Empty;
            /// <summary>
            /// Sentinel meaning the data record's start index has not been fetched yet; FieldId and
            /// ValueFieldId fetch it on first use and cache it.
            /// </summary>
            private int m_DataRecordFieldStartIndex = int.MinValue;
            #endregion

            /// <summary>
            /// Reads every attribute of the element once. The field id is reserved in the Scope
            /// here, and the compare type and any fixed range bounds are set, so Evaluate only has
            /// to parse the expected value later.
            /// </summary>
            public CheckField(Rule rule, XmlElement ele)
            {
                m_Rule = rule;

                // An absent datarecord attribute comes back as an empty string, so the
                // IsNullOrEmpty branch only normalises it to string.Empty, the marker FieldId
                // tests for.
                m_DataRecordName = ele.GetAttribute("datarecord");
                if (string.IsNullOrEmpty(m_DataRecordName))
                {
                    m_DataRecordName = string.Empty;
                }

                m_Field = ele.GetAttribute("field");

                // If Field is still empty, if no field but datarecord is reference
                // take the key field from the datarecord
                if (m_DataRecordName != string.Empty && string.IsNullOrEmpty(m_Field))
                {
                    // An element that names a data record but no field falls back to that record's
                    // KeyConnect; if the record or its KeyConnect is missing, the field stays
                    // empty.
                    m_Field = m_Rule.m_Scope.GetDataRecord(m_DataRecordName)?.KeyConnect ?? m_Field;
                }

                // The conversion name is stored trimmed and upper case, or null when absent, so
                // EvaluateConvertValue can skip conversion with a single null test.
                m_convertTo = ele.GetAttribute("convert");
                if (string.IsNullOrEmpty(m_convertTo))
                {
                    m_convertTo = null;
                }
                else
                {
                    m_convertTo = m_convertTo.ToUpperInvariant().Trim();
                }

                // Variables get no field id and keep -1, which Proceed reads as "take the value
                // from the Scope variable named by Field".
                if (!m_Rule.m_Scope.IsVariable(m_Field))
                {
                    m_FieldId = rule.m_Scope.GetOrCreateField(m_Field, m_DataRecordName);
                }

                // if the value is a $prevvalue or $nextvalue, this will be set in the different rule.Proceed methods
                m_ValueText = ele.GetAttribute("value");
                IsCheckPrevValue = false;
                IsCheckNextValue = false;
                // These flags make Proceed feed the same field of the previous or next record into
                // SetValueToTest before Evaluate runs.
                if (m_ValueText == "$prevvalue")
                {
                    IsCheckPrevValue = true;
                }
                if (m_ValueText == "$nextvalue")
                {
                    IsCheckNextValue = true;
                }

                // Any text other than "true" in any case, for example "yes", leaves Negate false.
                if (ele.GetAttribute("negate") != "")
                {
                    m_Negate = ele.GetAttribute("negate").ToUpperInvariant().Trim() == "TRUE";
                }

                // The scope's case setting is the default; an explicit attribute overrides it, and
                // the property setter also picks the StringComparison used later.
                CaseSensitive = m_Rule.m_Scope.CaseSensitive;
                if (ele.GetAttribute("casesensitive") != "")
                {
                    CaseSensitive = ele.GetAttribute("casesensitive").ToUpperInvariant().Trim() == "TRUE";
                }

                // Only upper-cased here, not trimmed, so " EQUALS" would not match any case in
                // SetCompareType.
                m_CompareText = ele.GetAttribute("compare").ToUpperInvariant();

                m_ValueField = ele.GetAttribute("valuefield");
                m_projectSubFolder = ele.GetAttribute("projectsubfolder");

                // A valuefield makes the entry compare against another field of the same record;
                // its id is reserved in the same data record as the field.
                if (m_ValueField!="")
                {
                    m_ValueFieldId = rule.m_Scope.GetOrCreateField(m_ValueField, m_DataRecordName);
                }

                // An empty record attribute keeps the default "current".
                string rec = ele.GetAttribute("record");
                if (rec!="")
                {
                    m_Record = rec;
                }

                // Must run before the range setup below, which depends on m_CompareType.
                SetCompareType();

                string fromVal = ele.GetAttribute("from");
                string toVal = ele.GetAttribute("to");

                // A from or to text that names a variable is kept by name and resolved on each
                // evaluation, so the bound can change between records.
                if (m_Rule.m_Scope.IsVariable(fromVal))
                {
                    m_RangeFromVariableName = fromVal;
                }
                if (m_Rule.m_Scope.IsVariable(toVal))
                {
                    m_RangeToVariableName = toVal;
                }

                if (m_CompareType == CompareTypes.RANGE)
                {
                    // Defaults for missing or unparsable bounds: a RANGE with only from="5" checks
                    // 5 through 1000000.
                    m_RangeFrom = -1000000;
                    m_RangeTo = 1000000;

                    if (m_RangeFromVariableName == null)
                    {
                        m_RangeFrom = GetDecimalValue(fromVal) ?? m_RangeFrom;
                    }

                    if (m_RangeToVariableName == null)
                    {
                        m_RangeTo = GetDecimalValue(toVal) ?? m_RangeTo;
                    }

                    // A missing or unparsable steps attribute leaves the step at zero, which
                    // disables the step test.
                    m_RangeSteps = GetDecimalValue(ele.GetAttribute("steps")) ?? m_RangeSteps;
                }
                else if (m_CompareType == CompareTypes.LEN)
                {
                    // LEN bounds are read only as fixed numbers; variable names are not resolved
                    // for LEN, so such a bound falls back to 0 or 1000000.
                    m_RangeFrom = 0;
                    m_RangeTo = 1000000;

                    m_RangeFrom = GetDecimalValue(fromVal) ?? m_RangeFrom;
                    m_RangeTo = GetDecimalValue(toVal) ?? m_RangeTo;
                }
            }

            /// <summary>
            /// Set by Rule's constructor for checks whose field is "$CODESEQUENCE";
            /// SetValueFromValueText then takes the value text as a plain string on every call.
            /// </summary>
            public bool IsCodeSequenceProperty { get; set; }

            /// <summary>
            /// Maps the upper-cased compare text to CompareTypes. An unmatched text leaves
            /// m_CompareType at its default, the enum's first member STARTSWITH.
            /// </summary>
            private void SetCompareType()
            {
                string c = m_CompareText;
                switch (c)
                {
                    case "STARTSWITH":
                        m_CompareType = CompareTypes.STARTSWITH;
                        break;
                    case "ENDSWITH":
                        m_CompareType = CompareTypes.ENDSWITH;
                        break;
                    case "CONTAINS":
                        m_CompareType = CompareTypes.CONTAINS;
                        break;
                    case "EMPTY":
                        m_CompareType = CompareTypes.EMPTY;
                        break;
                    case "NOTEMPTY":
                        m_CompareType = CompareTypes.NOTEMPTY;
                        break;
                    case "EQUALS":
                        m_CompareType = CompareTypes.EQUALS;
                        break;
                    case "NOT":
                        m_CompareType = CompareTypes.NOT;
                        break;
                    case ">":
                        m_CompareType = CompareTypes.GRATER;
                        break;
                    case ">=":
                        m_CompareType = CompareTypes.GRATEREQUALS;
                        break;
                    case "<":
                        m_CompareType = CompareTypes.LOWER;
                        break;
                    case "<=":
                        m_CompareType = CompareTypes.LOWEREQUALS;
                        break;
                    case "RANGE":
                        m_CompareType = CompareTypes.RANGE;
                        break;
                    case "IN":
                        m_CompareType = CompareTypes.IN;
                        break;
                    case "NOTIN":
                        m_CompareType = CompareTypes.NOTIN;
                        break;
                    case "LEN":
                        m_CompareType = CompareTypes.LEN;
                        break;
                    case "FILEEXISTS":
                        m_CompareType = CompareTypes.FILEEXISTS;
                        break;
                    case "BITON":
                        m_CompareType = CompareTypes.BITON;
                        break;
                }
            }

            /// <summary>
            /// Parses a value to decimal, returning null for null, DBNull, blank text or anything
            /// that cannot be converted, so callers can fall back to a default with ??.
            /// </summary>
            public decimal? GetDecimalValue(object val)
            {
                if (val == null || val == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(val)))
                {
                    return null;
                }

                decimal? ret = null;

                if (val.GetType() == typeof(string))
                {
                    // for string values, we try to parse with both "." and "," as decimal delimiter
                    string delim = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    decimal dtry;
                    // The separator that is not the current culture's is replaced by it: with a
                    // "," culture, "3.5" becomes "3,5" and parses as 3.5; with a "." culture,
                    // "3,5" becomes "3.5".
                    if (decimal.TryParse(delim.Equals(",") ? val.ToString().Replace(".", delim) : val.ToString().Replace(",", delim), out dtry))
                    {
                        ret = dtry;
                    }
                }
                else
                {
                    // Non-string values go through Convert.ToDecimal, and a conversion failure
                    // simply leaves the result null.
                    try { ret = Convert.ToDecimal(val); }
                    catch (Exception) { }

                }

                return ret;
            }

            /// <summary>
            /// Adds an alternative expected value as a shallow clone of this entry, so field,
            /// compare type, negation, case setting and record are shared, and only the value text
            /// differs.
            /// </summary>
            public void AddOrValue(string valueText)
            {
                var newField = (CheckField)MemberwiseClone();
                newField.m_IsOrValue = true;
                newField.m_ValueText = valueText;
                // Clearing m_Value makes the clone parse its own value text on first use instead
                // of reusing the parent's parsed value.
                newField.m_Value = null;
                // SetValueFromValueText appends to this list, so the clone gets its own list
                // instead of adding items to the parent's.
                newField.m_InValuesSingle = new List<float>();

                m_OrValues.Add(newField);
            }

            public string Field
            {
                get
                {
                    return m_Field;
                }
            }
            /// <summary>
            /// Index of the field inside a record array. For a field of a data record it is offset
            /// by that record's start index in the result values, for example start 40 and field id
            /// 3 give 43.
            /// </summary>
            public int FieldId
            {
                get
                {
                    if (m_DataRecordName == string.Empty)
                    {
                        return m_FieldId;
                    }

                    if (m_DataRecordFieldStartIndex == int.MinValue)
                    {
                        m_DataRecordFieldStartIndex = m_Rule.m_Scope.GetDataRecord(m_DataRecordName).ResultValueStartIndex;
                    }

                    return m_DataRecordFieldStartIndex + m_FieldId;
                }
            }
            public string ValueField
            {
                get
                {
                    return m_ValueField;
                }
            }
            /// <summary>
            /// Same offset rule as FieldId, but a missing value field keeps its negative id, which
            /// Proceed reads as "no value field".
            /// </summary>
            public int ValueFieldId
            {
                get
                {
                    if (m_DataRecordName == string.Empty || m_ValueFieldId < 0)
                    {
                        return m_ValueFieldId;
                    }

                    if (m_DataRecordFieldStartIndex == int.MinValue)
                    {
                        m_DataRecordFieldStartIndex = m_Rule.m_Scope.GetDataRecord(m_DataRecordName).ResultValueStartIndex;
                    }

                    return m_DataRecordFieldStartIndex + m_ValueFieldId;
                }
            }
            public string Compare
            {
                get
                {
                    return m_CompareText;
                }
            }
            public string ValueText
            {
                get
                {
                    return m_ValueText;
                }
            }
            public bool Negate
            {
                get
                {
                    return m_Negate;
                }
            }
            /// <summary>
            /// Setting this also chooses the invariant-culture comparison, with or without ignoring
            /// case, that the string compares use.
            /// </summary>
            public bool CaseSensitive
            {
                get { return m_CaseSensitive; }
                set
                {
                    m_CaseSensitive = value;
                    if (m_CaseSensitive)
                    {
                        m_stringComparison = StringComparison.InvariantCulture;
                    }
                    else
                    {
                        m_stringComparison = StringComparison.InvariantCultureIgnoreCase;
                    }
                }
            }

            /// <summary>
            /// Applies the optional convert attribute (year, month, day, date, time, hour, minute
            /// or numeric value of the data) before comparing; an unknown conversion name returns
            /// the value unchanged.
            /// </summary>
            private object EvaluateConvertValue(object originalValue)
            {
                if (m_convertTo == null)    // No conversion wanted
                {
                    return originalValue;
                }

                switch (m_convertTo)
                {
                    case "YEAROF":
                        return Scope.Calculate_YearOf(originalValue);
                    case "MONTHOF":
                        return Scope.Calculate_MonthOf(originalValue);
                    case "DAYOF":
                        return Scope.Calculate_DayOf(originalValue);
                    case "DATEOF":
                        return Scope.Calculate_DateOf(originalValue);
                    case "TIMEOF":
                        return Scope.Calculate_TimeOf(originalValue);
                    case "HOUROF":
                        return Scope.Calculate_HourOf(originalValue);
                    case "MINUTEOF":
                        return Scope.Calculate_MinuteOf(originalValue);
                    case "NUMERICVALUEOF":
                        return Scope.Calculate_NumericValueOf(originalValue);
                    default:
                        return originalValue;
                }
            }

            /// <summary>
            /// Refreshes variable-based RANGE bounds from the Scope before each comparison. It runs
            /// before Evaluate's try block, so a variable value that Convert.ToDecimal rejects
            /// throws to the caller.
            /// </summary>
            private void SetCurrentRange()
            {
                if (m_CompareType == CompareTypes.RANGE)
                {
                    if (m_RangeFromVariableName != null)
                    {
                        m_RangeFrom = Convert.ToDecimal(m_Rule.m_Scope.GetVariableValue(m_RangeFromVariableName));
                    }
                    if (m_RangeToVariableName != null)
                    {
                        m_RangeTo = Convert.ToDecimal(m_Rule.m_Scope.GetVariableValue(m_RangeToVariableName));
                    }
                }
            }

            /// <summary>
            /// Compares one data value against this entry and returns whether it passes, after
            /// conversion, negation and the OR alternatives are applied. Exceptions inside the
            /// comparison are reported once and then the entry yields false.
            /// </summary>
            public bool Evaluate(object val)
            {
                bool ret = false;

                if (m_evaluateExceptionRaisedAlready)
                {
                    return ret;
                }

                // Override: A variable configured with no data has to be evaluated as true.
                // Thus these variables shall be ignored.
                if (m_Rule.m_Scope.IsVariableWithoutData(m_ValueText))
                {
                    // This early return skips both Negate and the OR alternatives.
                    return true;
                }

                // Evaluate to convert original value, if wanted
                val = EvaluateConvertValue(val);

                // Evaluate variable values
                SetCurrentRange();

                try
                {
                    switch (m_CompareType)
                    {
                        #region BitOn
                        // Passes when at least one listed bit is set in the integer form of the
                        // data value; an empty value fails before Negate.
                        case CompareTypes.BITON:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                Int64 valInt64 = Convert.ToInt64(val);
                                if (m_InValuesSingle != null && m_InValuesSingle.Count > 0)
                                {
                                    // For a comma list such as "~CLEAN,~FLUSH" on JOB_CONDITION
                                    // the text has become "1,2" and, with an integer data value,
                                    // the list holds 1 and 2; each item is turned back into text
                                    // and its bit number tested.
                                    ret = m_InValuesSingle.Any(t => BitTest(valInt64, GetBitFlagNumber(Field, Convert.ToString(t))));
                                }
                                else
                                {
                                    // A single value uses the value text directly, symbolic or
                                    // numeric, through the same lookup.
                                    ret = BitTest(valInt64, GetBitFlagNumber(Field, m_ValueText));
                                }
                            }
                            break;
                        #endregion

                        #region FileExists
                        case CompareTypes.FILEEXISTS:
                            // A missing value counts as existing, so an unset file reference does
                            // not fail the rule.
                            if (val == null)
                            {
                                ret = true;
                                break;
                            }
                            {
                                // The path is built from the project root of the scope's
                                // definition, the entry's projectsubfolder attribute and the value
                                // as text, and the storage provider decides whether the file
                                // exists.
                                string projectRootFolder = m_Rule.m_Scope.Definition.CurrentProjectRootFolder;
                                bool fileExists = ValidationEnvironment.StorageProvider.FileExists(projectRootFolder, m_projectSubFolder, val.ToString());
                                ret = fileExists;
                            }
                            break;
                        #endregion

                        #region Len
                        // Compares the text length of the value with the inclusive bounds; null
                        // becomes "" and so has length 0. With from="2" and to="5", "abc" (length
                        // 3) passes and "abcdef" (length 6) fails.
                        case CompareTypes.LEN:
                            {
                                string retLen = Convert.ToString(val);
                                if (Convert.ToDecimal(retLen.Length) >= m_RangeFrom && Convert.ToDecimal(retLen.Length) <= m_RangeTo)
                                {
                                    ret = true;
                                }
                                else
                                {
                                    ret = false;
                                }
                            }
                            break;
                        #endregion

                        #region In
                        // An empty value fails IN. With value text "1,2,3" and an int data value
                        // 2, the list holds 1f, 2f and 3f and 2f is found; with text data the
                        // items are matched exactly as split, without trimming.
                        case CompareTypes.IN:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_InValuesSingle.Count > 0)
                                {
                                    ret = m_InValuesSingle.Contains(Convert.ToSingle(val));
                                }
                                else
                                {
                                    ret = m_InValues.Contains(Convert.ToString(val));
                                }
                            }
                            break;
                        #endregion

                        #region Notin
                        // An empty value passes NOTIN, since it is not one of the listed values.
                        case CompareTypes.NOTIN:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = true;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_InValuesSingle.Count > 0)
                                {
                                    ret = !(m_InValuesSingle.Contains(Convert.ToSingle(val)));
                                }
                                else
                                {
                                    // A non-string value is compared by its text when the list is
                                    // textual.
                                    ret = !(m_InValues.Contains(Convert.ToString(val)));
                                }
                            }
                            break;
                        #endregion

                        #region Range
                        // A value that does not parse as decimal fails. With from=0, to=10 and
                        // steps=2.5, 7.5 passes because 7.5 mod 2.5 is 0, while 8 fails because
                        // the remainder is 0.5.
                        case CompareTypes.RANGE:
                            {
                                decimal? dec = GetDecimalValue(val);
                                if (dec == null)
                                {
                                    ret = false;
                                }
                                else
                                {
                                    decimal myDec = (decimal)dec;
                                    if (myDec >= m_RangeFrom && myDec <= m_RangeTo)
                                    {
                                        if (m_RangeSteps == decimal.Zero)
                                        {
                                            ret = true;
                                        }
                                        else
                                        {
                                            // The step is measured from zero, not from the lower
                                            // bound: with from=1 and steps=2, the value 1 fails
                                            // and 2 passes.
                                            ret = decimal.Remainder(myDec, m_RangeSteps) == decimal.Zero;
                                        }
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region Startswith
                        // With a comma list the value passes if it starts with any item; otherwise
                        // it is tested against the single expected value, using the case setting
                        // chosen in CaseSensitive.
                        case CompareTypes.STARTSWITH:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_InValues != null && m_InValues.Count() > 0)
                                {
                                    ret = m_InValues.Any(t => val.ToString().StartsWith(t, m_stringComparison));
                                }
                                else
                                {
                                    if (val.ToString().StartsWith(m_Value.ToString(), m_stringComparison))
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region Contains
                        // The case-insensitive setting uses ContainsCaseLess; the case-sensitive
                        // setting uses string.Contains. A comma list passes if any item is
                        // contained.
                        case CompareTypes.CONTAINS:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_InValues != null && m_InValues.Count() > 0)
                                {
                                    if (m_stringComparison == StringComparison.InvariantCultureIgnoreCase)
                                    {
                                        ret = m_InValues.Any(t => val.ToString().ContainsCaseLess(t));
                                    }
                                    else
                                    {
                                        ret = m_InValues.Any(t => val.ToString().Contains(t));
                                    }
                                }
                                else
                                {
                                    if (m_stringComparison == StringComparison.InvariantCultureIgnoreCase)
                                    {
                                        ret = val.ToString().ContainsCaseLess(m_Value.ToString());
                                    }
                                    else
                                    {
                                        ret = val.ToString().Contains(m_Value.ToString());
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region Endswith
                        // Mirrors STARTSWITH: any list item, or the single expected value, must
                        // end the value text.
                        case CompareTypes.ENDSWITH:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_InValues != null && m_InValues.Count() > 0)
                                {
                                    ret = m_InValues.Any(t => val.ToString().EndsWith(t, m_stringComparison));
                                }
                                else
                                {
                                    if (val.ToString().EndsWith(m_Value.ToString(), m_stringComparison))
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region Empty
                        // Null, DBNull and values whose text is "" count as empty; a text of
                        // spaces does not.
                        case CompareTypes.EMPTY:
                            if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            {
                                ret = true;
                            }
                            break;
                        #endregion

                        #region NotEmpty
                        case CompareTypes.NOTEMPTY:
                            if (val != null && val != DBNull.Value && Convert.ToString(val) != "")
                            {
                                ret = true;
                            }
                            break;
                        #endregion

                        #region Equals
                        // Null and DBNull fail. The branches below are tried in order, and a data
                        // type none of them handles falls through with false.
                        case CompareTypes.EQUALS:
                            if (val == null || val == DBNull.Value)
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                // When no expected value could be set, for example when a
                                // variable's value is null, any non-null data value passes.
                                if (m_Value == null)
                                {
                                    ret = true;
                                }
                                else if (m_ValueType == typeof(string))
                                {
                                    if (val.ToString().Equals(m_Value.ToString(), m_stringComparison))
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueType == typeof(bool))
                                {
                                    if (val.ToString().Equals(m_Value.ToString(), m_stringComparison))
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueType == typeof(Int16) && m_Value is bool)
                                {
                                    bool bval = Convert.ToBoolean(val);
                                    if (bval.Equals(m_Value))
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueSingle != null)
                                {
                                    float? myVal = Convert.ToSingle(val);
                                    if (myVal == m_ValueSingle)
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueDateTime != null)
                                {
                                    DateTime? myVal = Convert.ToDateTime(val);
                                    if (myVal == m_ValueDateTime)
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueGuid != Guid.Empty)
                                {
                                    if (Guid.Parse(Convert.ToString(val)) == m_ValueGuid)
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region Not
                        case CompareTypes.NOT:
                            // An empty value on a text field counts as not equal to the expected
                            // text.
                            SetValueFromValueText(val);
                            if (m_ValueType == typeof(string))
                            {
                                if (val == null || val == DBNull.Value || !val.ToString().Equals(m_Value.ToString(), m_stringComparison))
                                {
                                    ret = true;
                                }
                            }
                            else if (m_ValueSingle != null)
                            {
                                float? myVal = Convert.ToSingle(val);
                                if (myVal != m_ValueSingle)
                                {
                                    ret = true;
                                }
                            }
                            else if (m_ValueDateTime != null)
                            {
                                DateTime? myVal = Convert.ToDateTime(val);
                                if (myVal != m_ValueDateTime)
                                {
                                    ret = true;
                                }
                            }
                            else if (m_ValueGuid != Guid.Empty)
                            {
                                if (Guid.Parse(Convert.ToString(val)) != m_ValueGuid)
                                {
                                    ret = true;
                                }
                            }
                            break;
                        #endregion

                        #region Grater
                        // Numeric data is compared as float: with value text "10", a data value of
                        // 12 passes and 10 fails. Types other than numeric and DateTime fail.
                        case CompareTypes.GRATER:
                            if (val == null || val == DBNull.Value)
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_ValueSingle != null)
                                {
                                    float? myVal = Convert.ToSingle(val);
                                    if (myVal > m_ValueSingle)
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueDateTime != null)
                                {
                                    // Dates compare by DateTime ordering against the value parsed
                                    // in SetValueFromValueText.
                                    DateTime? myVal = Convert.ToDateTime(val);
                                    if (myVal > m_ValueDateTime)
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region GraterEquals
                        case CompareTypes.GRATEREQUALS:
                            if (val == null || val == DBNull.Value)
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);
                                if (m_ValueSingle != null)
                                {
                                    float? myVal = Convert.ToSingle(val);
                                    if (myVal >= m_ValueSingle)
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueDateTime != null)
                                {
                                    DateTime? myVal = Convert.ToDateTime(val);
                                    if (myVal >= m_ValueDateTime)
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region Lower
                        // Same handling as GRATER with the comparison reversed; null and DBNull
                        // fail before Negate.
                        case CompareTypes.LOWER:
                            if (val == null || val == DBNull.Value)
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);

                                if (m_ValueSingle != null)
                                {
                                    float? myVal = Convert.ToSingle(val);
                                    if (myVal < m_ValueSingle)
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueDateTime != null)
                                {
                                    DateTime? myVal = Convert.ToDateTime(val);
                                    if (myVal < m_ValueDateTime)
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region LowerEquals
                        case CompareTypes.LOWEREQUALS:
                            if (val == null || val == DBNull.Value)
                            {
                                ret = false;
                            }
                            else
                            {
                                SetValueFromValueText(val);

                                if (m_ValueSingle != null)
                                {
                                    float? myVal = Convert.ToSingle(val);
                                    if (myVal <= m_ValueSingle)
                                    {
                                        ret = true;
                                    }
                                }
                                else if (m_ValueDateTime != null )
                                {
                                    DateTime? myVal = Convert.ToDateTime(val);
                                    if (myVal <= m_ValueDateTime )
                                    {
                                        ret = true;
                                    }
                                }
                            }
                            break;
                            #endregion
                    }

                    // Negation applies to this entry's own result before the OR alternatives are
                    // tried, so a negated entry that ends up false still lets an alternative pass
                    // it.
                    if (Negate)
                    {
                        ret = !ret;
                    }

                    // Check of OR entries only if not currently INSIDE an OR-entry
                    if (!ret && !m_IsOrValue && m_OrValues.Count > 0)
                    {
                        // Each clone runs its own full Evaluate on the value, including its copied
                        // Negate flag and conversion, and the first clone that passes makes the
                        // whole entry pass.
                        foreach (CheckField ocf in m_OrValues)
                        {
                            if (ocf.Evaluate(val))
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    // NOTE: Since this method is potentially called a LOT, the error is to be handled here.
                    // If the method is exited because of an exception the output text may be corrupted because of too many
                    // error dialogs opening.
                    if (!m_evaluateExceptionRaisedAlready)
                    {
                        // From here on this entry returns false without evaluating, so one
                        // misconfigured rule produces a single error notification.
                        m_evaluateExceptionRaisedAlready = true;
                        string errorMessage = $"Exception when testing field '{m_Field}' against value '{val}' for validation rule #{m_Rule.Id}.\r\nThis is most likely because of a misconfiguration of the validation ruleset file.\r\nSee inner exception for more details";
                        var e = ExceptionHandling.CreateException("TORLATIX.ValvaRia.DataValidator.BelleRen.Rule.CheckField", nameof(Evaluate) + @"(object val)", -1, errorMessage, error);
                        ProgressNotification.ProgressException(this, e);
                    }
                }

                return ret;
            }

            /// <summary>
            /// Fills the expected value from m_ValueText or a variable. Parsing from text happens
            /// once, on the first value given here, and the type of that value decides whether the
            /// text is read as a list, a number, a date, a Guid, a bool or text.
            /// </summary>
            private void SetValueFromValueText(object val)
            {
                // DBNull clears the expected value so the next real value parses the text again.
                if (val is DBNull)
                {
                    m_Value = null;
                    m_ValueSingle = null;
                    return;
                }

                // Evaluate, if this is a bitfield and the passed in Values are symbolic constants
                if (m_CompareType == CompareTypes.BITON && m_ValueText.StartsWith("~"))
                {
                    string[] symbolicBitFielts = m_ValueText.Split(',');
                    for (int i=0; i<symbolicBitFielts.Length; i++)
                    {
                        symbolicBitFielts[i] = Convert.ToString(GetBitFlagNumber(Field, symbolicBitFielts[i]));
                    }
                    m_ValueText = string.Join(",", symbolicBitFielts);
                }

                // A value text that names a variable is resolved on every call, so the entry
                // follows the variable's current value from record to record.
                if (m_Rule.m_Scope.IsVariable(m_ValueText))
                {
                    // The target type is taken from the data value only while none is known, and
                    // the variable's value is converted to it; a conversion that fails throws into
                    // Evaluate's catch.
                    if (m_ValueType == null || m_ValueType == typeof(DBNull))
                    {
                        m_ValueType = val.GetType();
                    }

                    // A null variable value leaves m_Value as it was, which for EQUALS can mean
                    // any value passes.
                    object v = m_Rule.m_Scope.GetVariableValue(m_ValueText);
                    if (v != null)
                    {
                        m_Value = Convert.ChangeType(v, m_ValueType);
                        if (m_ValueType == typeof(float) || m_ValueType == typeof(Single) || m_ValueType == typeof(double) || 
                            m_ValueType == typeof(decimal) || m_ValueType == typeof(int) | m_ValueType == typeof(long))
                        {
                            m_ValueSingle = Convert.ToSingle(m_Value.ToString());
                        }
                        else if (m_ValueType == typeof(DateTime))
                        {
                            m_ValueDateTime = Convert.ToDateTime(m_Value);
                        }
                    }
                }
                else
                {
                    // Code sequence checks always compare with the raw value text as a string,
                    // whatever the data type.
                    if (IsCodeSequenceProperty)
                    {
                        m_Value = Convert.ChangeType(m_ValueText, typeof(string));
                        return;
                    }

                    // The expected value is parsed only while m_Value is null, so later records of
                    // a different type still compare against the form parsed for the first one.
                    if (m_Value == null)
                    {
                        m_ValueType = val.GetType();
                        // IN and NOTIN always split the text on commas; STARTSWITH, CONTAINS,
                        // ENDSWITH and BITON split only when the text contains a comma.
                        if (m_CompareType == CompareTypes.IN || 
                            m_CompareType == CompareTypes.NOTIN ||
                            (m_ValueText.Contains(",") && (m_CompareType == CompareTypes.STARTSWITH || 
                                                            m_CompareType == CompareTypes.CONTAINS || 
                                                            m_CompareType == CompareTypes.ENDSWITH || 
                                                            m_CompareType == CompareTypes.BITON)))
                        {
                            // Numeric data gives float items and anything else gives string items;
                            // the method returns without setting m_Value, so the split is repeated
                            // on the next call.
                            string[] splitresult = m_ValueText.Split(',');
                            if (m_ValueType == typeof(float) || m_ValueType == typeof(Single) || m_ValueType == typeof(double) || m_ValueType == typeof(decimal) ||
                                m_ValueType == typeof(int) | m_ValueType == typeof(long))
                            {
                                foreach (string s in splitresult)
                                {
                                    m_InValuesSingle.Add(Convert.ToSingle(s));
                                }
                            }
                            else
                            {
                                m_InValues = splitresult.ToList<string>();
                            }
                            return;
                        }
                        // Text data keeps the value text as the expected string.
                        if (m_ValueType == typeof(string) || m_ValueType == typeof(StringBuilder))
                        {
                            m_Value = Convert.ChangeType(m_ValueText, typeof(string));
                        }
                        else if (m_ValueType == typeof(Int16))
                        {
                            bool b_Value = false;
                            if (bool.TryParse(m_ValueText, out b_Value))
                            {
                                m_Value = b_Value;
                            }
                            else
                            {
                                m_Value = Convert.ChangeType(m_ValueText, m_ValueType);
                            }
                        }
                        else
                        {
                            // Other types are parsed with the invariant culture, so "1.5" reads as
                            // one and a half whatever the current culture is.
                            m_Value = Convert.ChangeType(m_ValueText, m_ValueType, CultureInfo.InvariantCulture);
                        }
                        // Numeric data also gets a float form, which the comparison branches of
                        // Evaluate test first.
                        if (m_ValueType == typeof(float) || m_ValueType == typeof(Single) || m_ValueType == typeof(double) || m_ValueType == typeof(decimal) ||
                            m_ValueType == typeof(int) | m_ValueType == typeof(long))
                        {
                            m_ValueSingle = Convert.ToSingle(m_ValueText, CultureInfo.InvariantCulture);
                        }
                        else if (m_ValueType == typeof(DateTime))
                        {
                            // Date texts are parsed with the current culture, unlike the numbers
                            // above.
                            m_ValueDateTime = Convert.ToDateTime(m_ValueText);
                        }
                        else if (m_ValueType == typeof(Guid))
                        {
                            // A text that is not a Guid leaves m_ValueGuid empty, which disables
                            // the Guid branches.
                            Guid.TryParse(m_ValueText, out m_ValueGuid);
                        }
                    }
                }
            }

            /// <summary>
            /// Sets the expected value directly from another record or field (valuefield,
            /// $prevvalue, $nextvalue) and bypasses m_ValueText. It is called before Evaluate on
            /// each record. int and long are mapped to m_ValueSingle here too, as in
            /// SetValueFromValueText.
            /// </summary>
            public void SetValueToTest(object val)
            {
                m_Value = val;
                // As in SetValueFromValueText, the type is fixed by the first value seen and kept
                // afterwards.
                if (m_ValueType == null || m_ValueType == typeof(DBNull))
                {
                    m_ValueType = val.GetType();
                }
                // DBNull clears all typed forms so that none of the typed comparison branches
                // match a stale value from an earlier record.
                if (val == DBNull.Value)
                {
                    m_ValueSingle = null;
                    m_ValueDateTime = null;
                    m_ValueGuid = Guid.Empty;
                }
                else if (m_ValueType == typeof(float) || m_ValueType == typeof(Single) || m_ValueType == typeof(double) || m_ValueType == typeof(decimal) ||
                    m_ValueType == typeof(int) || m_ValueType == typeof(long))
                {
                    m_ValueSingle = Convert.ToSingle(val);
                }
                else if (m_ValueType == typeof(DateTime))
                {
                    m_ValueDateTime = Convert.ToDateTime(val);
                }
                else if (m_ValueType == typeof(Guid))
                {
                    Guid.TryParse(Convert.ToString(val), out m_ValueGuid);
                }
            }

            /// <summary>
            /// Read by Proceed to choose which record array this entry is evaluated against.
            /// </summary>
            public string Record
            {
                get
                {
                    return m_Record;
                }
            }

            /// <summary>
            /// Set by the constructor when the value text is "$prevvalue"; Proceed then compares
            /// the field with the same field of the previous record.
            /// </summary>
            public bool IsCheckPrevValue { get; set; }
            public bool IsCheckNextValue { get; set; }
        }

        /// <summary>
        /// Comparison kinds selected from the compare attribute by SetCompareType; the names are
        /// used as they stand, including GRATER and GRATEREQUALS for "&gt;" and "&gt;=".
        /// </summary>
        private enum CompareTypes
        {
            STARTSWITH,
            ENDSWITH,
            EMPTY,
            NOTEMPTY,
            EQUALS,
            NOT,
            GRATER,
            GRATEREQUALS,
            LOWER,
            LOWEREQUALS,
            RANGE,
            IN,
            NOTIN,
            LEN,
            FILEEXISTS,
            BITON,
            CONTAINS,
        }

        /// <summary>
        /// Unknown, the default when the attribute is missing or not "or" or "and", makes the
        /// constructor merge entries on the same field and compare into one entry with OR
        /// alternatives.
        /// </summary>
        private enum RuleRelationOperator
        {
            Unknown,
            OR,
            AND
        }

        /// <summary>
        /// Shared state for all rules of a validation run: variables, field ids, data records and
        /// the failure list.
        /// </summary>
        private Scope m_Scope;
        /// <summary>
        /// Every entry here must pass on its record before the checks are evaluated.
        /// </summary>
        private List<CheckField> m_ConditionFields = new List<CheckField>();
        /// <summary>
        /// Combined with AND unless the check operator is OR.
        /// </summary>
        private List<CheckField> m_CheckFields = new List<CheckField>();
        private int m_Id = -1;
        private string m_Description = "";
        private string m_FailureText = "";
        private string m_validatePropertyName = "";
        /// <summary>
        /// Rules built from XML overwrite this when a fail element exists: only level "ERROR" keeps
        /// it true, any other or missing level makes the failure non-error.
        /// </summary>
        private bool m_IsFailureError = true;
        private RuleRelationOperator m_checkOperator;
        private RuleRelationOperator m_conditionOperator;
        /// <summary>
        /// Set from a condition element that has neither field nor datarecord; Proceed itself uses
        /// each entry's own Record.
        /// </summary>
        private string m_Record = "current";
        /// <summary>
        /// Variables defined inside the rule, recalculated by Proceed after the checks of each
        /// record whose conditions passed.
        /// </summary>
        private List<Scope.Variable> m_ruleVariables = new List<Scope.Variable>();

        /// <summary>
        /// Builds a rule without conditions or checks from given values; the validated property
        /// name defaults to an empty string.
        /// </summary>
        public Rule(Scope scope, int ruleId, string description, string failureText, bool isFailureError, string validatedPropertyName = null)
        {
            m_Scope = scope;
            m_Id = ruleId;
            m_Description = description;
            m_FailureText = failureText;
            m_IsFailureError = isFailureError;
            m_validatePropertyName = validatedPropertyName ?? string.Empty;
        }

        /// <summary>
        /// Builds a rule from its XML element: id, description, operators, failure text and level,
        /// conditions, variables and checks, and joins the checked field names into
        /// ValidatePropertyName.
        /// </summary>
        public Rule(Scope scope, XmlElement ele)
        {
            IsDeactivated = false;

            m_Scope = scope;
            // XmlConvert.ToInt32 throws on a missing or non-integer id, so every rule element
            // needs a numeric id.
            m_Id = XmlConvert.ToInt32(ele.GetAttribute("id"));
            m_Description = ele.GetAttribute("description");
            XmlNodeList xl;

            // The operators are read trimmed and case-insensitive; missing or other texts leave
            // them Unknown.
            string bit = ele.GetAttribute("checkoperator")?.Trim().ToLowerInvariant();
            switch (bit)
            {
                case "or":
                    m_checkOperator = RuleRelationOperator.OR;
                    break;
                case "and":
                    m_checkOperator = RuleRelationOperator.AND;
                    break;
            }
            bit = ele.GetAttribute("conditionoperator")?.Trim().ToLowerInvariant();
            switch (bit)
            {
                case "or":
                    m_conditionOperator = RuleRelationOperator.OR;
                    break;
                case "and":
                    m_conditionOperator = RuleRelationOperator.AND;
                    break;
            }

            // GetElementsByTagName searches all descendants, so only the first fail element in
            // document order supplies the text and level.
            xl = ele.GetElementsByTagName("fail");
            if (xl.Count > 0)
            {
                m_FailureText = xl[0].InnerText;
                m_IsFailureError = ((XmlElement)xl[0]).GetAttribute("level").ToUpperInvariant().Trim() == "ERROR";
            }

            foreach (XmlElement cond in ele.GetElementsByTagName("condition"))
            {
                // An element with neither field nor datarecord carries only a record setting for
                // the rule and creates no entry.
                if (cond.GetAttribute("field") == "" && cond.GetAttribute("datarecord") == "")
                {
                    string recs = cond.GetAttribute("record");
                    if (recs != "")
                    {
                        m_Record = recs;
                    }
                    continue;
                }
                var newField = new CheckField(this, cond);
                // With the condition operator Unknown, a second condition on the same field with
                // the same compare becomes an OR alternative of the first: two EQUALS conditions
                // on field "A" with values "1" and "2" pass for either. Proceed still requires
                // every entry in m_ConditionFields to pass, whatever m_conditionOperator holds.
                var prevField = m_ConditionFields.Where(item => item.Field == newField.Field && item.Compare == newField.Compare).FirstOrDefault();
                if (prevField == null || m_conditionOperator != RuleRelationOperator.Unknown)
                {
                    m_ConditionFields.Add(newField);
                }
                else
                {
                    prevField.AddOrValue(newField.ValueText);
                }
            }

            // Each variable element is parsed into a Scope.Variable bound to this rule's scope.
            xl = ele.GetElementsByTagName("variable");
            if (xl.Count > 0)
            {
                foreach (XmlElement xe in xl)
                {
                    m_ruleVariables.Add(new Scope.Variable(m_Scope, xe));
                }
            }

            // check the applied check fields 
            // and store all fields, which should be checked to be empty or however in a capsuled single useable string
            List<string> checkfieldNames = new List<string>();
            // Check elements are merged like conditions when the check operator is Unknown, and
            // each distinct field name is collected for ValidatePropertyName.
            foreach (XmlElement chk in ele.GetElementsByTagName("check"))
            {
                var newField = new CheckField(this, chk);
                // The field name is compared upper-cased, so "$codesequence" also turns on the
                // code sequence handling.
                newField.IsCodeSequenceProperty = newField.Field?.ToUpper() == "$CODESEQUENCE";
                // Merging also needs the same compare, as for conditions, so checks with different
                // compares on one field stay separate.
                var prevField = m_CheckFields.Where(item => item.Field == newField.Field && item.Compare == newField.Compare).FirstOrDefault();
                if (prevField == null || m_checkOperator != RuleRelationOperator.Unknown)
                {
                    m_CheckFields.Add(newField);
                }
                else
                {
                    prevField.AddOrValue(newField.ValueText);
                }

                // if the same property is checked twice, only store once
                if (checkfieldNames.Where(t => t.ToUpperInvariant() == newField.Field.ToUpperInvariant()).Count() == 0)
                {
                    checkfieldNames.Add(newField.Field);
                }
            }

            // store all property names, which should be checked to the rule
            ValidatePropertyName = string.Join(",", checkfieldNames);
        }
        public int Id
        {
            get
            {
                return m_Id;
            }
        }
        public string Description
        {
            get
            {
                return m_Description;
            }
        }
        /// <summary>
        /// Evaluates the rule for one record. values is the current record; valuesPrev and
        /// valuesNext may be null at the ends, and isFirst and isLast mark the first and last
        /// record. A failure is added to the Scope, and rule variables are updated only when the
        /// conditions passed.
        /// </summary>
        public void Proceed(object[] values, bool isFirst = false, bool isLast = false, object[] valuesNext = null, object[] valuesPrev = null)
        {
            object val;
            bool conditionOk = true;
            object[] requiredRecord = null;
            bool nullPassed = false;

            #region eval Condition
            // Every condition must pass; the first failing one, or one whose record is
            // unavailable, stops the loop and the rule does nothing for this record.
            foreach (CheckField cf in m_ConditionFields)
            {
                requiredRecord = null;
                switch (cf.Record)
                {
                    case "current":
                        requiredRecord = values;
                        break;
                    case "next":
                        requiredRecord = valuesNext;
                        break;
                    case "prev":
                        requiredRecord = valuesPrev;
                        break;
                    case "first":
                        // A "first" condition reads the current record only on the first record;
                        // on any other record requiredRecord stays null and the condition fails,
                        // and "last" works the same way on the last record.
                        if (!isFirst)
                        {
                            break;
                        }
                        requiredRecord = values;
                        break;
                    case "last":
                        if (isLast)
                        {
                            requiredRecord = values;
                        }
                        break;
                }
                // A value field is read from the same record the condition reads, then set as the
                // expected value before comparing.
                if (cf.ValueFieldId >= 0 && requiredRecord != null)
                {
                    cf.SetValueToTest(requiredRecord[cf.ValueFieldId]);
                }

                if (requiredRecord != null)
                {
                    // A negative field id means the field names a variable, whose current Scope
                    // value is compared instead of a record column.
                    if (cf.FieldId < 0)
                    {
                        val = m_Scope.GetVariableValue(cf.Field);
                    }
                    else
                    {
                        val = requiredRecord[cf.FieldId];
                    }

                    if (cf.Evaluate(val))
                    {
                        continue;
                    }
                    else
                    {
                        conditionOk = false;
                        break;
                    }
                }
                else
                {
                    // An unknown record name or a missing prev or next record also counts as a
                    // failed condition.
                    conditionOk = false;
                    break;
                }
            }
            #endregion

            if (conditionOk)
            {
                #region eval Check
                // Under OR the checks start as failed and one passing check clears them; under AND
                // or Unknown they start as passed and one failing check fails the rule.
                bool checkFailed = m_checkOperator == RuleRelationOperator.OR;
                foreach (CheckField cf in m_CheckFields)
                {
                    nullPassed = true;
                    requiredRecord = null;
                    // Unlike conditions, a check whose record is unavailable is not skipped:
                    // "current", unknown names, a missing prev or next record, and "first" or
                    // "last" on other records all fall back to the current record below.
                    switch (cf.Record)
                    {
                        case "next":
                            requiredRecord = valuesNext;
                            break;
                        case "prev":
                            requiredRecord = valuesPrev;
                            break;
                        case "first":
                            if (!isFirst)
                            {
                                break;
                            }
                            requiredRecord = values;
                            break;
                        case "last":
                            if (isLast)
                            {
                                requiredRecord = values;
                            }
                            break;
                    }
                    if (requiredRecord == null)
                    {
                        requiredRecord = values;
                    }
                    // "$prevvalue" and "$nextvalue" compare the field with the same field of the
                    // neighbouring record. Without that record the check is skipped: it counts as
                    // passed under AND but cannot clear the failure under OR.
                    if (cf.IsCheckPrevValue)
                    {
                        if (valuesPrev == null)
                        {
                            nullPassed = false;
                        }
                        else
                        {
                            cf.SetValueToTest(valuesPrev[cf.FieldId]);
                        }
                    }
                    else if (cf.IsCheckNextValue)
                    {
                        if (valuesNext == null)
                        {
                            nullPassed = false;
                        }
                        else
                        {
                            cf.SetValueToTest(valuesNext[cf.FieldId]);
                        }
                    }
                    // A value field is applied after the prev or next value, so it takes
                    // precedence as the expected value.
                    if (cf.ValueFieldId >= 0)
                    {
                        cf.SetValueToTest(requiredRecord[cf.ValueFieldId]);
                    }
                    if (nullPassed)
                    {
                        if (cf.FieldId < 0)
                        {
                            val = m_Scope.GetVariableValue(cf.Field);
                        }
                        else
                        {
                            val = requiredRecord[cf.FieldId];
                        }

                        bool cond = cf.Evaluate(val);
                        // Each check stops the loop as soon as the outcome is decided: the first
                        // failure under AND, the first pass under OR.
                        if (m_checkOperator != RuleRelationOperator.OR && !cond)
                        {
                            checkFailed = true;
                            break;
                        }
                        if (m_checkOperator == RuleRelationOperator.OR && cond)
                        {
                            checkFailed = false;
                            break;
                        }
                    }
                }

                // The failure is recorded with the current record even when the checks read a
                // neighbouring record.
                if (checkFailed)
                {
                    m_Scope.AddFailure(this, values);
                }
                #endregion

                #region eval Variables
                // Variables are updated after the checks, so this rule's checks on this record
                // still see the values from earlier records.
                if (m_ruleVariables.Count > 0)
                {
                    foreach (Scope.Variable xv in m_ruleVariables)
                    {
                        // A variable already known to the Scope starts from its Scope value, so
                        // the calculation builds on the running value; the result is written back
                        // for the other rules.
                        if (m_Scope.IsVariable(xv.Name))
                        {
                            xv.CurrentValue = m_Scope.GetVariableValue(xv.Name);
                        }
                        xv.Calculate(values, false);
                        m_Scope.SetVariableValue(xv.Name, xv.CurrentValue);
                    }
                }
                #endregion
            }
        }

        public string FailureText { get { return m_FailureText; } }
        public bool IsFailureError { get { return m_IsFailureError; } }
        /// <summary>
        /// Starts false for rules built from XML.
        /// </summary>
        public bool IsDeactivated { get; set; }

        /// <summary>
        /// Get the name, as what the rule can be known in the settings
        /// </summary>
        public string ValidatePropertyName
        { 
            get { return m_validatePropertyName; } 
            set { m_validatePropertyName = value; } 
        }
    }


}
