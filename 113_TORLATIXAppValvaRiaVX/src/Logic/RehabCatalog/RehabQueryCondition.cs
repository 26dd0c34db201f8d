/*
 * Holds one IF condition of a rehab query: a field, a comparison operator and a value, with an
 * optional leading logical operator and surrounding brackets. GetText renders it as display text,
 * and GetSqlPart renders it as a SQL fragment that the provider concatenates into a CASE WHEN
 * expression. The value is checked against the column data type. When a value list is supplied,
 * the constructor maps the display value to its SQL value once.
 */
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabQueryCondition : IRehabQueryComponent
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog.RehabQueryCondition";

        public int SequenceNumber { get; set; }

        public ERehabActivity? ActivityOperator { get; set; }

        public QueryComponentType QueryPartType { get; set; }

        public EQueryCondition? LogicalOperator { get; set; }

        public string FieldName { get; set; }

        public string FieldCaption { get; set; }

        public string FieldValue { get; set; }

        public string ConditionOperator { get; set; }

        /// <summary>
        /// Value written into SQL when set. The constructor takes it from the value list, or keeps
        /// FieldValue when it parses as FieldType, and otherwise leaves it null so GetSqlFieldValue
        /// falls back to FieldValue.
        /// </summary>
        public string SqlFieldValue { get; set; }

        public TemplateColumnDataType FieldType { get; set; }

        /// <summary>
        /// Number of '(' placed before the field name, with CloseBracketCount ')' after the value;
        /// brackets may span several conditions, so one condition need not balance them.
        /// </summary>
        public byte OpenBracketCount { get; set; }

        public byte CloseBracketCount { get; set; }

        /// <summary>
        /// Maps display values to SQL values. XmlSerializer does not write private fields, so after
        /// a query is loaded from file this is null and validation uses the type test.
        /// </summary>
        private Dictionary<string, string> _valueList;

        public RehabQueryCondition()
        {

        }

        public RehabQueryCondition(EQueryCondition? logicalOperator, int sequenceNumber, string fieldName, string fieldCaption, TemplateColumnDataType fieldType, string conditionOperator, string fieldValue, QueryComponentType queryPartType, Dictionary<string, string> valueList, byte openBracket, byte closeBracket)
        {
            this.SequenceNumber = sequenceNumber;
            this.FieldValue = fieldValue;
            this.QueryPartType = queryPartType;
            this.LogicalOperator = logicalOperator;
            this.ConditionOperator = conditionOperator;
            this.FieldName = fieldName;
            this.FieldCaption = fieldCaption;
            this.FieldType = fieldType;
            this.OpenBracketCount = openBracket;
            this.CloseBracketCount = closeBracket;
            this._valueList = valueList;

            // E.g. with a list mapping 'Yes' to '1', FieldValue 'Yes' gives SqlFieldValue '1'. A
            // value missing from the list is kept only if it parses as FieldType; otherwise
            // SqlFieldValue stays null.
            if (this._valueList != null && !string.IsNullOrEmpty(this.FieldValue))
            {
                SqlFieldValue = _valueList.ContainsKey(FieldValue) ?
                    _valueList[FieldValue] :
                    (TestFieldType(FieldType, FieldValue) ?
                        FieldValue : null);
            }
        }

        /// <summary>
        /// Display text that leaves out the value when FieldValue is empty, as for IS NULL
        /// operators, and prints the logical operator by its enum name when one is set.
        /// </summary>
        public string GetText()
        {
            if (!this.LogicalOperator.HasValue)
            {
                if (string.IsNullOrEmpty(FieldValue))
                {
                    return $"({GetBrackets(OpenBracketCount, '(')}{this.FieldName} {this.ConditionOperator}{GetBrackets(CloseBracketCount, ')')}";
                }
                return $"({GetBrackets(OpenBracketCount, '(')}{this.FieldName} {this.ConditionOperator} {this.FieldValue}{GetBrackets(CloseBracketCount, ')')}";
            }

            if (string.IsNullOrEmpty(FieldValue))
            {
                return $"{this.LogicalOperator} {GetBrackets(OpenBracketCount, '(')}{this.FieldName} {this.ConditionOperator}{GetBrackets(CloseBracketCount, ')')}";
            }
            return $"{this.LogicalOperator} {GetBrackets(OpenBracketCount, '(')}{this.FieldName} {this.ConditionOperator} {this.FieldValue}{GetBrackets(CloseBracketCount, ')')}";
        }

        /// <summary>
        /// Returns count copies of bracket, e.g. (3, '(') gives "((("; zero gives an empty string.
        /// </summary>
        private string GetBrackets(int count, char bracket)
        {
            if (count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < count; i++)
            {
                sb.Append(bracket);
            }

            return sb.ToString();
        }

        /// <summary>
        /// True when the value parses as the given type, while types with no case here, such as
        /// text, always pass. The parsers use the current culture, so a decimal or date accepted
        /// under one culture can fail under another.
        /// </summary>
        private bool TestFieldType(TemplateColumnDataType type, string fieldValue)
        {
            switch (type)
            {
                case TemplateColumnDataType.Integer:
                    {
                        return int.TryParse(fieldValue, out int testValue);
                    }
                case TemplateColumnDataType.Decimal:
                    {
                        return decimal.TryParse(FieldValue, out decimal testValue);
                    }
                case TemplateColumnDataType.Date:
                    {
                        return DateTime.TryParse(FieldValue, out DateTime value);
                    }
                case TemplateColumnDataType.Time:
                    {
                        return TimeSpan.TryParse(FieldValue, out TimeSpan value);
                    }
                case TemplateColumnDataType.Boolean:
                    {
                        return bool.TryParse(FieldValue, out bool value);
                    }
                case TemplateColumnDataType.Guid:
                    {
                        return Guid.TryParse(FieldValue, out Guid value);
                    }
                default:
                    {
                        return true;
                    }
            }

        }

        /// <summary>
        /// IS NULL and IS NOT NULL need no value and pass at once, and otherwise an empty value
        /// fails. Without a value list the value must parse as FieldType; with one it must be a
        /// list key or parse as FieldType. Most results carry sequence number, part type and
        /// bracket counts.
        /// </summary>
        public RehabQueryValidationResult ValidateQuery()
        {
            if (this.ConditionOperator == "IS NOT NULL" || this.ConditionOperator == "IS NULL")
            {
                return new RehabQueryValidationResult(true, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
            }

            if (!string.IsNullOrEmpty(FieldValue))
            {
                if (_valueList == null)
                {
                    if (TestFieldType(FieldType, FieldValue))
                    {
                        return new RehabQueryValidationResult(true, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                    }
                    else
                    {
                        switch (FieldType)
                        {
                            case TemplateColumnDataType.Integer:
                                {
                                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultIntError", "Value must be an integer!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                                }
                            case TemplateColumnDataType.Decimal:
                                {
                                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultDecimalError", "Value must be a decimal!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                                }
                            case TemplateColumnDataType.Date:
                                {
                                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultDateError", "Value must be a date!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                                }
                            case TemplateColumnDataType.Time:
                                {
                                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultTimeError", "Value must be a time!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                                }
                            case TemplateColumnDataType.Boolean:
                                {
                                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultDateTimeError", "Value must be a boolean!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                                }
                            case TemplateColumnDataType.Guid:
                                {
                                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultGuidError", "Value must be a guid!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                                }
                            default:
                                {
                                    return new RehabQueryValidationResult(true);
                                }
                        }
                    }
                }
                else
                {
                    if (_valueList.ContainsKey(FieldValue) || TestFieldType(FieldType, FieldValue))
                    {
                        return new RehabQueryValidationResult(true, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                    }

                    return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultValueError", "Value must be in the list!"), FieldValue, SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
                }
            }

            // Reached only for an empty value under an operator that needs one, so the message
            // shows the field name and operator instead of a value.
            return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultStringError", "Value must not be empty!"), $"{FieldName} {ConditionOperator}", SequenceNumber, QueryPartType, OpenBracketCount, CloseBracketCount);
        }

        /// <summary>
        /// With a logical operator the fragment starts with a space so it can follow the previous
        /// fragment directly. E.g. an operator named AND, one open bracket, OBJ_Length, '&gt;' and
        /// decimal value '10' give ' AND (OBJ_Length &gt; 10'.
        /// </summary>
        public string GetSqlPart()
        {
            if (!this.LogicalOperator.HasValue)
            {
                return $"{GetBrackets(OpenBracketCount, '(')}{this.FieldName} {this.ConditionOperator} {GetSqlFieldValue()}{GetBrackets(CloseBracketCount, ')')}";
            }

            return $" {this.LogicalOperator} {GetBrackets(OpenBracketCount, '(')}{this.FieldName} {this.ConditionOperator} {GetSqlFieldValue()}{GetBrackets(CloseBracketCount, ')')}";
        }

        /// <summary>
        /// Numbers are written unquoted, preferring SqlFieldValue. Booleans become 1 or 0 from
        /// FieldValue, with 0 for any text that does not parse. Every other type is quoted by
        /// HandleLikeOperator.
        /// </summary>
        private string GetSqlFieldValue()
        {
            switch (this.FieldType)
            {
                case TemplateColumnDataType.Integer:
                    {
                        return !string.IsNullOrEmpty(SqlFieldValue) ? SqlFieldValue : FieldValue;
                    }
                case TemplateColumnDataType.Decimal:
                    {
                        return !string.IsNullOrEmpty(SqlFieldValue) ? SqlFieldValue : FieldValue;
                    }
                case TemplateColumnDataType.Boolean:
                    {
                        if (bool.TryParse(FieldValue, out bool testValue))
                        {
                            return testValue == false ? "0" : "1";
                        }

                        return "0";
                    }
                default:
                    {
                        if (!string.IsNullOrEmpty(SqlFieldValue))
                        {
                            return HandleLikeOperator(SqlFieldValue);
                        }

                        return HandleLikeOperator(FieldValue);
                    }
            }
        }

        /// <summary>
        /// Returns nothing for IS NULL and IS NOT NULL, so the fragment ends with the operator.
        /// Otherwise single quotes are doubled, then the value is wrapped in '%...%' for the
        /// lowercase operator like, or in plain quotes. E.g. it's with '=' gives 'it''s', and abc
        /// with like gives '%abc%'.
        /// </summary>
        private string HandleLikeOperator(string value)
        {
            if (ConditionOperator == "IS NULL" || ConditionOperator == "IS NOT NULL")
            {
                return string.Empty;
            }

            value = value?.Replace("'", "''");

            if (ConditionOperator == "like")
            {
                return $"'%{value}%'";
            }

            return $"'{value}'";
        }
    }
}
