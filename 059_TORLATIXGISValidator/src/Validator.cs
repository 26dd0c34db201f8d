/*
 * Maps each check type to a handler instance, reads rule sets from XML, and runs a rule set
 * against layer data. Validate picks a handler by the rule's Check.Type and builds a new
 * ValidationContext per rule. It ORs non-Ok results together and relays handler progress through
 * RuleChecked. Handler instances are kept for the Validator's life and reused for every rule of
 * their type, so CustomColumns and the event subscription are set before each rule runs and the
 * subscription is removed afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.GISValidator.Interface;
using TORLATIX.GISValidator.Model;
using TORLATIX.GISValidator.RuleHandlers;

namespace TORLATIX.GISValidator
{
    public class Validator
    {
        public event Action<int> RuleChecked;
        /// <summary>
        /// The three coordinate check types map to three separate CoordinateRuleHandler instances.
        /// </summary>
        Dictionary<ValidationTypeEnum, BaseRuleHandler> _ruleHandlers;
        private ValidationTypeEnum[] _independentRuleHandlers;

        public Validator()
        {
            RegisterRuleHandlers();
        }

        private void RegisterRuleHandlers()
        {
            this._ruleHandlers = new Dictionary<ValidationTypeEnum, BaseRuleHandler>()
            {
                {ValidationTypeEnum.Empty, new EmptyRuleHandler()},
                {ValidationTypeEnum.NotEmpty, new NotEmptyRuleHandler()},
                {ValidationTypeEnum.SingleValueForAllRows, new SingleValueForAllRowsHandler()},
                {ValidationTypeEnum.FieldValueMatchRelatedShapeFieldValue, new FieldValueMatchRelatedShapeField()},
                {ValidationTypeEnum.FieldValueRelatedShapeExists, new FieldValueRelatedShapeExistsHandler()},
                {ValidationTypeEnum.FieldValueRelatedShapeNotExists, new FieldValueRelatedShapeNotExistsHandler()},
                {ValidationTypeEnum.UniqueValueInAllRows, new UniqueValueForAllRowsHandler()},
                {ValidationTypeEnum.ValueIn, new ValueInRuleHandler()},
                {ValidationTypeEnum.MaxValue, new MaxValueRuleHandler()},
                {ValidationTypeEnum.MinValue, new MinValueRuleHandler()},
                {ValidationTypeEnum.DDMSGrade, new DdmsGradeRuleHandler()},
                {ValidationTypeEnum.LineEndsMatchPointShape, new LineEndsMatchPointShapeRuleHandler()},
                {ValidationTypeEnum.NearestDistanceBetweenShapes, new NearestDistanceBetweenShapesRuleHandler()},
                {ValidationTypeEnum.CoordinateX, new CoordinateRuleHandler()},
                {ValidationTypeEnum.CoordinateY, new CoordinateRuleHandler()},
                {ValidationTypeEnum.CoordinateZ, new CoordinateRuleHandler()},
                {ValidationTypeEnum.MaxLengthValue, new ValueLengthRuleHandler()},
                {ValidationTypeEnum.AllFilesHaveCorrectExtension, new AllFilesHaveCorrectExtensionHandler()},
                {ValidationTypeEnum.FieldExists, new FieldExistsHandler()},
                {ValidationTypeEnum.FieldNotExists, new FieldNotExistsHandler()},
                {ValidationTypeEnum.FieldCompareToOtherField,new FieldCompareToOtherFieldRuleHandler() }
            };

            // Computed once per Validator. The list excludes the three coordinate checks and five
            // checks that involve related shapes or geometry, and Validate uses it when
            // checkDbfIndependently is true.
            this._independentRuleHandlers = this._ruleHandlers.Keys
                .Where(r =>
                    r != ValidationTypeEnum.CoordinateX &&
                    r != ValidationTypeEnum.CoordinateY &&
                    r != ValidationTypeEnum.CoordinateZ &&
                    r != ValidationTypeEnum.FieldValueMatchRelatedShapeFieldValue &&
                    r != ValidationTypeEnum.FieldValueRelatedShapeExists &&
                    r != ValidationTypeEnum.FieldValueRelatedShapeNotExists &&
                    r != ValidationTypeEnum.LineEndsMatchPointShape &&
                    r != ValidationTypeEnum.NearestDistanceBetweenShapes
                )
                .ToArray();
        }

        /// <summary>
        /// Returns null when the file does not exist. Callers treat null as "no rules" and skip the
        /// layer or set.
        /// </summary>
        public ValidationData ReadRules(string validationFile)
        {
            if (!File.Exists(validationFile))
                return null;

            var xml = new XmlSerializer(typeof(ValidationData));
            ValidationData validationDataInput = null;

            using (var file = new StreamReader(validationFile))
            {
                validationDataInput = (ValidationData)xml.Deserialize(file);
            }

            string xmloutput;
            using (var textWriter = new StringWriter())
            {
                xml.Serialize(textWriter, validationDataInput);
                xmloutput = textWriter.ToString();
            }

            return validationDataInput;
        }

        public ValidationResult Validate(string testLayerName, ValidationData validationData, Dictionary<string, DataRows> dataToValidate, IValidationDataProvider dataProvider = null, bool brakeOnError = false, bool checkDbfIndependently = false)
        {
            var result = ValidationResultFlags.Ok;
            var output = new List<ValidationResultRow>();
            // In independent mode only rules whose check type is in _independentRuleHandlers run;
            // otherwise the full list is used as it stands.
            var rules = checkDbfIndependently
                ? validationData.Rules.Where(r => _independentRuleHandlers.Contains(r.Check.Type)).ToList()
                : validationData.Rules;
            foreach (var rule in rules)
            {
                // A rule whose check type has no registered handler is skipped and neither
                // reported nor counted.
                if (_ruleHandlers.TryGetValue(rule.Check.Type, out var ruleHandler))
                {
                    // Set for every rule because the handler instance is shared between rule sets
                    // with different custom columns.
                    ruleHandler.CustomColumns = validationData.CustomColumns;
                    ruleHandler.RuleChecked += OnRuleChecked;
                    ValidationContext context;
                    // Without a provider the geometry delegates stay null in the context.
                    if (dataProvider != null)
                    {
                        context = new ValidationContext
                        {
                            TestLayerName = testLayerName,
                            Rule = rule,
                            AllData = dataToValidate,
                            CalculateLineEndsMatchPointShape = dataProvider.CalculateLineEndsMatchPointShape,
                            CalculateNearestDistanceBetweenShapes = dataProvider.CalculateNearestDistanceBetweenShapes,
                            CheckDbfIndependently = checkDbfIndependently
                        };
                    }
                    else
                    {
                        context = new ValidationContext
                        {
                            TestLayerName = testLayerName,
                            Rule = rule,
                            AllData = dataToValidate,
                            CheckDbfIndependently = checkDbfIndependently
                        };
                    }

                    var valRes = ruleHandler.ValidateRule(context);
                    // Rows of an Ok result are discarded, so only failing rules add output.
                    if (valRes.Result != ValidationResultFlags.Ok)
                    {
                        result |= valRes.Result;
                        output.AddRange(valRes.Output);
                    }

                    ruleHandler.RuleChecked -= OnRuleChecked;
                    // The check comes after the current rule finishes, so with brakeOnError the
                    // run stops after the first rule that adds an Error flag.
                    if (result.HasFlag(ValidationResultFlags.Error) & brakeOnError)
                        break;
                }
            }

            return new ValidationResult(result, output);
        }

        void OnRuleChecked(int count)
        {
            RuleChecked?.Invoke(count);
        }
    }
}
