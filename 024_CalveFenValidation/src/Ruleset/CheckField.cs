/*
 * Holds one condition or check of a rule, parsed from an XML element: the field it tests, the
 * comparison, the value or value field, and range or length bounds. The constructor reads the
 * attributes and registers the tested and value fields with the rule's Scope, which returns field
 * indexes. For fields inside a data record these indexes are relative, and FieldId and
 * ValueFieldId add the record's start index, which is fetched from Scope on first use. Alternative
 * values for the same field and comparison are kept as shallow clones in OrValues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace CalveFen.Validation.Ruleset
{
    /// <remarks>
    /// Marked as public class so that it remains consumable by calling code if downgrading the 'ValidationRule' class from public.
    /// </remarks>
    public class CheckField
    {
        private readonly Rule m_Rule;
        /// <summary>
        /// -1 until a field index is assigned, and it stays -1 when the field is a Scope variable.
        /// </summary>
        private int m_FieldId = -1;
        private string m_ValueText = "";
        private CompareTypes m_CompareType;
        private readonly string m_convertTo = "";
        private readonly decimal m_RangeFrom;
        private readonly decimal m_RangeTo;
        private readonly decimal m_RangeSteps;
        private readonly string m_RangeFromVariableName;
        private readonly string m_RangeToVariableName;
        private readonly string m_projectSubFolder = "";
        private readonly string m_DataRecordName = string.Empty;
        /// <summary>
        /// int.MinValue marks the data record start index as not yet fetched.
        /// </summary>
        private int m_DataRecordFieldStartIndex = int.MinValue;
        /// <summary>
        /// Stays -1 when no valuefield attribute is given.
        /// </summary>
        private readonly int m_ValueFieldId = -1;

        public List<CheckField> OrValues { get; } = new List<CheckField>();

        public string Field { get; } = "";

        public string ValueField { get; } = "";

        /// <summary>
        /// Like FieldId, a value field of a data record is an offset from the record's start index.
        /// </summary>
        public int ValueFieldId
        {
            get
            {
                // A negative id means there is no value field and is returned as it is, so the
                // record offset is never added to -1.
                if (this.m_DataRecordName == string.Empty || m_ValueFieldId < 0)
                {
                    return m_ValueFieldId;
                }
                return this.DataRecordFieldStartIndex + m_ValueFieldId;
            }
        }

        public string Compare { get; private set; } = "";

        public string Record { get; } = "current";

        public CheckField(Rule rule, XmlElement ele)
        {
            this.m_Rule = rule;
            // GetAttribute gives an empty string for a missing attribute, so an empty record name
            // marks a field outside any data record.
            this.m_DataRecordName = ele.GetAttribute("datarecord") ?? string.Empty;

            this.Field = ele.GetAttribute("field");
            if (this.m_DataRecordName != string.Empty && string.IsNullOrEmpty(this.Field))
            {
                // A data record element with no field attribute tests the record's KeyConnect
                // field; if the record is not found, the empty field name is kept.
                this.Field = this.m_Rule.Scope.GetDataRecord(this.m_DataRecordName)?.KeyConnect ?? this.Field;
            }

            // A missing convert attribute becomes null rather than empty; a present one is
            // upper-cased and trimmed.
            this.m_convertTo = string.IsNullOrEmpty(ele.GetAttribute("convert")) ? null : ele.GetAttribute("convert").ToUpper().Trim();

            // Variables get no field index, so m_FieldId stays -1 for them.
            if (!this.m_Rule.Scope.IsVariable(this.Field))
            {
                this.m_FieldId = rule.Scope.GetOrCreateField(this.Field, this.m_DataRecordName);
            }

            this.m_ValueText = ele.GetAttribute("value");

            // The tokens $prevvalue and $nextvalue must match exactly, including case.
            this.IsCheckPrevValue = this.m_ValueText == "$prevvalue";
            this.IsCheckNextValue = this.m_ValueText == "$nextvalue";

            this.Negate = ele.GetAttribute("negate")?.ToUpper().Trim() == "TRUE";
            // An explicit casesensitive attribute overrides the Scope default; any text other than
            // TRUE, in any case, means false.
            this.CaseSensitive = string.IsNullOrEmpty(ele.GetAttribute("casesensitive")) ? this.m_Rule.Scope.CaseSensitive : ele.GetAttribute("casesensitive").ToUpper().Trim() == "TRUE";
            // Compare keeps the upper-cased text even when it names no known type, and
            // m_CompareType then keeps its default value.
            this.SetCompareType(ele.GetAttribute("compare")?.ToUpper());
            this.ValueField = ele.GetAttribute("valuefield");
            this.m_projectSubFolder = ele.GetAttribute("projectsubfolder");
            if (this.ValueField != "")
            {
                this.m_ValueFieldId = rule.Scope.GetOrCreateField(this.ValueField, this.m_DataRecordName);
            }
            // Unlike the property's initial "current", a missing record attribute sets Record to
            // null.
            this.Record = string.IsNullOrEmpty(ele.GetAttribute("record")) ? null : ele.GetAttribute("record");
            var from = ele.GetAttribute("from");
            var to = ele.GetAttribute("to");
            // A from or to bound that names a Scope variable is stored by name instead of being
            // parsed as a number.
            if (this.m_Rule.Scope.IsVariable(from))
            {
                this.m_RangeFromVariableName = from;
            }
            if (this.m_Rule.Scope.IsVariable(to))
            {
                this.m_RangeToVariableName = to;
            }

            if (this.m_CompareType == CompareTypes.RANGE)
            {
                // RANGE falls back to -1000000 and 1000000 for a missing or unreadable bound;
                // steps stays 0 unless given.
                this.m_RangeFrom = -1000000;
                this.m_RangeTo = 1000000;
                if (this.m_RangeFromVariableName == null)
                {
                    this.m_RangeFrom = CheckField.GetDecimalValue(from) ?? this.m_RangeFrom;
                }
                if (this.m_RangeToVariableName == null)
                {
                    this.m_RangeTo = CheckField.GetDecimalValue(to) ?? this.m_RangeTo;
                }
                this.m_RangeSteps = CheckField.GetDecimalValue(ele.GetAttribute("steps")) ?? this.m_RangeSteps;
            }
            else if (this.m_CompareType == CompareTypes.LEN)
            {
                // LEN reads from and to only as literal numbers, with defaults of 0 and 1000000.
                this.m_RangeFrom = 0;
                this.m_RangeTo = 1000000;
                this.m_RangeFrom = CheckField.GetDecimalValue(from) ?? this.m_RangeFrom;
                this.m_RangeTo = CheckField.GetDecimalValue(to) ?? this.m_RangeTo;
            }
        }

        public CompareTypes CompareType => this.m_CompareType;

        public bool IsOrValue { get; private set; }

        /// <summary>
        /// Unlisted text such as "GT" leaves m_CompareType unchanged.
        /// </summary>
        private void SetCompareType(string compareText)
        {
            this.Compare = compareText ?? string.Empty;

            switch (Compare)
            {
                case "LEN": this.m_CompareType = CompareTypes.LEN; break;
                case "FILEEXISTS": this.m_CompareType = CompareTypes.FILEEXISTS; break;
                case "NOTIN": this.m_CompareType = CompareTypes.NOTIN; break;
                case "IN": this.m_CompareType = CompareTypes.IN; break;
                case "RANGE": this.m_CompareType = CompareTypes.RANGE; break;
                case "STARTSWITH": this.m_CompareType = CompareTypes.STARTSWITH; break;
                case "ENDSWITH": this.m_CompareType = CompareTypes.ENDSWITH; break;
                case "CONTAINS": this.m_CompareType = CompareTypes.CONTAINS; break;
                case "EMPTY": this.m_CompareType = CompareTypes.EMPTY; break;
                case "NOTEMPTY": this.m_CompareType = CompareTypes.NOTEMPTY; break;
                case "EQUALS": this.m_CompareType = CompareTypes.EQUALS; break;
                case "NOT": this.m_CompareType = CompareTypes.NOT; break;
                case ">": this.m_CompareType = CompareTypes.GRATER; break;
                case ">=": this.m_CompareType = CompareTypes.GRATEREQUALS; break;
                case "<": this.m_CompareType = CompareTypes.LOWER; break;
                case "<=": this.m_CompareType = CompareTypes.LOWEREQUALS; break;
                case "BITON": this.m_CompareType = CompareTypes.BITON; break;
            }
        }

        /// <summary>
        /// Strings are rewritten to the current culture's decimal separator before parsing: under a
        /// comma culture "1.5" becomes "1,5", and under a dot culture "1,5" becomes "1.5", so both
        /// spellings give 1.5. Non-string values go through Convert.ToDecimal, and any failure
        /// gives null.
        /// </summary>
        private static decimal? GetDecimalValue(object val)
        {
            if (val == null || val == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(val)))
            {
                return null;
            }

            decimal? retVal = null;
            if (val.GetType() == typeof(string))
            {
                string decimalSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (decimal.TryParse(decimalSep.Equals(",") ? val.ToString().Replace(".", decimalSep) : val.ToString().Replace(",", decimalSep), out decimal tryDec))
                {
                    retVal = tryDec;
                }
            }
            else
            {
                try
                {
                    retVal = Convert.ToDecimal(val);
                }
                catch (Exception)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy, so the clone shares this instance's rule and OrValues
        /// list; only IsOrValue and the value text differ.
        /// </summary>
        public void AddOrValue(string valueText)
        {
            var cloned = (CheckField)MemberwiseClone();
            cloned.IsOrValue = true;
            cloned.m_ValueText = valueText;
            this.OrValues.Add(cloned);
        }

        public bool IsCodeSequenceProperty { get; set; }

        public int FieldId
        {
            get
            {
                // Outside a data record m_FieldId is already absolute; inside one it is an offset,
                // so offset 2 in a record starting at 10 gives 12.
                if (this.m_DataRecordName == string.Empty)
                {
                    return m_FieldId;
                }
                return this.DataRecordFieldStartIndex + m_FieldId;
            }
        }

        private int DataRecordFieldStartIndex
        {
            get
            {
                if (this.m_DataRecordFieldStartIndex == int.MinValue)
                {
                    // The record must be known to Scope at first use; its start index is cached
                    // from then on.
                    this.m_DataRecordFieldStartIndex = this.m_Rule.Scope.GetDataRecord(this.m_DataRecordName).ResultValueStartIndex;
                }
                return this.m_DataRecordFieldStartIndex;
            }
        }

        public string ValueText { get => this.m_ValueText; set => this.m_ValueText = value; }

        public decimal RangeFrom => this.m_RangeFrom;

        public decimal RangeTo => this.m_RangeTo;

        public decimal RangeSteps => this.m_RangeSteps;

        public string RangeFromVariableName => this.m_RangeFromVariableName;

        public string RangeToVariableName => this.m_RangeToVariableName;

        public string ConvertTo => this.m_convertTo;

        public string ProjectSubFolder => this.m_projectSubFolder;

        public bool Negate { get; }

        public bool CaseSensitive { get; set; }

        public bool IsCheckPrevValue { get; set; }

        public bool IsCheckNextValue { get; set; }
    }
}
