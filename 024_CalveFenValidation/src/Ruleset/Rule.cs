/*
 * Represents one validation rule, built either from explicit values or from a rule XML element.
 * The XML constructor reads the id, the description, the and/or operators and the fail text and
 * level. It then turns each condition and check element into a CheckField bound to this rule and
 * its Scope. When no operator is given, a condition or check whose field and compare text match an
 * earlier one becomes an extra or-value of that earlier one instead of a new entry. The checked
 * field names, with case-insensitive duplicates dropped, are joined into ValidatePropertyName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CalveFen.Validation.Ruleset
{
    /// <remarks>
    /// Marked as public class so that it remains consumable by calling code if downgrading the 'ValidationRule' class from public.
    /// </remarks>
    public class Rule
    {
        private readonly RuleRelationOperator m_CheckOperator;
        private readonly RuleRelationOperator m_ConditionOperator;
        private string m_validatePropertyName = "";

        public List<CheckField> Conditions { get; } = new List<CheckField>();

        public List<CheckField> Checks { get; } = new List<CheckField>();

        public string Record { get; private set; } = "current";

        public int Id { get; } = -1;

        public string Description { get; } = "";

        public string FailureText { get; } = "";

        public bool IsFailureError { get; } = true;

        private readonly List<ScopeVariable> m_ruleVariables = new List<ScopeVariable>();

        /// <summary>
        /// Builds a rule with no conditions or checks; both operators stay Unknown, and a null
        /// property name becomes empty.
        /// </summary>
        public Rule(Scope scope, int ruleId, string description, string failureText, bool isFailureError, string validatedPropertyName = null)
        {
            this.Scope = scope;
            this.Id = ruleId;
            this.Description = description;
            this.FailureText = failureText;
            this.IsFailureError = isFailureError;
            this.m_validatePropertyName = validatedPropertyName ?? string.Empty;
        }

        public Rule(Scope scope, XmlElement ele)
        {
            this.IsDeactivated = false;
            this.Scope = scope;

            // A missing or non-numeric id makes XmlConvert throw, so each rule element needs an
            // integer id.
            this.Id = XmlConvert.ToInt32(ele.GetAttribute("id"));
            this.Description = ele.GetAttribute("description");

            var checkOperator = ele.GetAttribute("checkoperator")?.Trim().ToLowerInvariant();
            // Only "or" and "and" are recognised after trimming and lower-casing; anything else
            // leaves the operator Unknown, which turns on the merging of repeated checks below.
            switch (checkOperator)
            {
                case "or":
                    this.m_CheckOperator = RuleRelationOperator.OR;
                    break;
                case "and":
                    this.m_CheckOperator = RuleRelationOperator.AND;
                    break;
            }

            var conditionOperator = ele.GetAttribute("conditionoperator")?.Trim().ToLowerInvariant();
            switch (conditionOperator)
            {
                case "or":
                    this.m_ConditionOperator = RuleRelationOperator.OR;
                    break;
                case "and":
                    this.m_ConditionOperator = RuleRelationOperator.AND;
                    break;
            }

            // GetElementsByTagName searches all descendants, and only the first fail element
            // counts. A level of ERROR in any case makes the failure an error. With no fail
            // element, IsFailureError stays true.
            var failSN = ele.GetElementsByTagName("fail");
            if (failSN.Count > 0)
            {
                this.FailureText = failSN[0].InnerText;
                this.IsFailureError = ((XmlElement)failSN[0]).GetAttribute("level").ToUpperInvariant().Trim() == "ERROR";
            }

            var conditionNodes = ele.GetElementsByTagName("condition");
            foreach (XmlElement conditionEle in conditionNodes)
            {
                // A condition with neither field nor datarecord only sets the rule's Record, and
                // only when its record attribute is non-empty; it is not added as a condition.
                if (conditionEle.GetAttribute("field") == "" && conditionEle.GetAttribute("datarecord") == "")
                {
                    string recordName = conditionEle.GetAttribute("record");
                    if (recordName != "")
                    {
                        this.Record = recordName;
                    }
                    continue;
                }

                var condition = new CheckField(this, conditionEle);


                var sameCondition = this.Conditions.Where(item => item.Field == condition.Field && item.Compare == condition.Compare).FirstOrDefault();

                // With no conditionoperator, two IN conditions on field A with values 1 and 2 give
                // one condition whose OrValues holds a clone with value 2.
                if (sameCondition == null || this.m_ConditionOperator != RuleRelationOperator.Unknown)
                {
                    this.Conditions.Add(condition);
                }
                else
                {
                    sameCondition.AddOrValue(condition.ValueText);
                }
            }

            var variableNodes = ele.GetElementsByTagName("variable");
            if (variableNodes.Count > 0)
            {
                foreach (XmlElement variableEle in variableNodes)
                {
                    this.m_ruleVariables.Add(new ScopeVariable(this.Scope, variableEle));
                }
            }


            var validateFieldNames = new List<string>();

            var checkNodes = ele.GetElementsByTagName("check");
            foreach (XmlElement checkEle in checkNodes)
            {
                var check = new CheckField(this, checkEle);
                // The match ignores case, so $codesequence also marks the check.
                check.IsCodeSequenceProperty = check.Field?.ToUpper() == "$CODESEQUENCE";
                // Checks merge by field and compare type.
                var sameCheck = this.Checks.Where(item => item.Field == check.Field && item.Compare == check.Compare).FirstOrDefault();
                if (sameCheck == null || this.m_CheckOperator != RuleRelationOperator.Unknown)
                {
                    this.Checks.Add(check);
                }
                else
                {
                    sameCheck.AddOrValue(check.ValueText);
                }
                // Names are de-duplicated case-insensitively and the first spelling is kept:
                // checks on "Depth" and "DEPTH" list only "Depth".
                var unique = validateFieldNames.Where(t => t.ToUpperInvariant() == check.Field.ToUpperInvariant()).Count() == 0;
                if (unique)
                {
                    validateFieldNames.Add(check.Field);
                }
            }
            // This replaces any earlier name; a rule with no checks gets an empty string.
            this.ValidatePropertyName = string.Join(",", validateFieldNames);
        }

        public Scope Scope { get; }

        public bool IsConditionRelationOr => m_ConditionOperator == RuleRelationOperator.OR;

        public bool IsCheckRelationOr => m_CheckOperator == RuleRelationOperator.OR;

        public bool IsDeactivated { get; set; }

        public string ValidatePropertyName
        {
            get => this.m_validatePropertyName;
            set => this.m_validatePropertyName = value;
        }

        public bool ContainsFieldAndTypeComparer(CompareTypes type, string fieldName)
        {
            // Field names are compared exactly here, case included, unlike the case-insensitive
            // de-duplication in the constructor.
            return this.Checks.FindIndex(f => f.CompareType == type && f.Field == fieldName) != -1;
        }

        public enum RuleRelationOperator
        {
            Unknown,
            OR,
            AND
        }
    }
}
