/*
 * Runs one configured rule over the rows of the test layer and gathers the result rows. The public
 * ValidateRule checks that the test layer exists, prepares the relation-precondition filter and
 * keeps only rows whose Preconditions hold. It calls the subclass's per-row ValidateRule for each
 * kept row and ORs the returned flags together, raising RuleChecked with row counts about once a
 * second and once more at the end. Protected helpers let subclasses check configuration (adding
 * error rows under the fixed rule ids), read values, find related rows in the referenced layer and
 * record failures with OnValidationFailed. The filter stored by SetupRelationPreconditionsFilter
 * is instance state read later by GetRelatedRows and GetRelationRelatedRows, so it reflects the
 * most recent run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.GISValidator.RuleHandlers;

internal abstract class BaseRuleHandler
{

    // Prefedined rules defined bellow for procedural checks
    private const int RULE_TEST_LAYER_EXISTS = 1;
    /// <summary>
    /// These ids label the rows produced by the base configuration checks; rows from
    /// OnValidationFailed carry the configured rule's own Id instead.
    /// </summary>
    private const int RULE_TEST_FIELD_EXISTS = 2;
    private const int RULE_TEST_FIELD_INVALID_VALUE = 3;
    public const int RULE_ASSET_KEY_DUPLICATED = 4;

    /// <summary>
    /// Names of extra columns that the row-aware OnValidationFailed copies from the failing row
    /// into CustomFields; null or empty adds nothing.
    /// </summary>
    public List<string> CustomColumns;
    /// <summary>
    /// Null means related rows are not filtered; it is rebuilt at the start of every public
    /// ValidateRule call.
    /// </summary>
    private RelationPreconditionsContext _relationPreconditionsContext;

    /// <summary>
    /// Checks one row that passed the rule's Preconditions, appends any result rows to output and
    /// returns the flags to merge into the overall result.
    /// </summary>
    protected abstract ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow);

    /// <summary>
    /// Receives the number of rows checked since the previous report, so over one run the counts
    /// add up to the rows validated. Nothing is raised when the test layer is missing.
    /// </summary>
    public event Action<int> RuleChecked;

    public virtual ValidationResult ValidateRule(ValidationContext validationContext)
    {
        var output = new List<ValidationResultRow>();
        var result = ValidationResultFlags.Ok;
        var checkedRuleCount = 0;
        var lastCheckedRulesTimer = Stopwatch.StartNew();

        // Without the test layer, no row is checked and the result holds only the layer error row.
        if (!ValidateMissingLayer(validationContext, output, validationContext.TestLayerName))
        {
            result |= ValidationResultFlags.Error;
            return new ValidationResult(result, output);
        }

        var testLayer = validationContext.AllData.GetLayer(validationContext.TestLayerName);

        // Precompute Condition Columns
        SetupRelationPreconditionsFilter(validationContext);

        // The filter must be set up before this loop because the per-row handlers read it through
        // GetRelatedRows.
        foreach (var currentRow in validationContext.AllData.GetLayer(validationContext.TestLayerName).Rows.Where(currentRow => ShouldBeValidated(validationContext.Rule.Preconditions, currentRow, testLayer)))
        {
            checkedRuleCount++;
            // Flags from every row are ORed, so a single failing row carries its level into the
            // overall result.
            result |= ValidateRule(validationContext, output, currentRow);

            // The counter passed by ref is reset after each report, so the final call below sends
            // only the remainder.
            UpdateProgressIfNeeded(ref checkedRuleCount, ref lastCheckedRulesTimer);
        }

        InvokeRuleChecked(checkedRuleCount);
        return new ValidationResult(result, output);
    }

    /// <summary>
    /// Only null or empty counts as empty here; a whitespace value is not let through.
    /// </summary>
    protected bool CheckIfEmptyAreAllowed(ValidationContext context, string fieldValue)
    {
        return context.Rule.Check.AllowEmpty && string.IsNullOrEmpty(fieldValue);
    }

    /// <summary>
    /// The comparison is exact, so 0.0001 is not treated as zero.
    /// </summary>
    protected bool CheckIfZeroAreAllowed(ValidationContext context, double value)
    {

        return context.Rule.Check.AllowZero && value == 0;
    }

    protected bool CheckIfLayerExists(ValidationContext context, string layerName)
    {
        return context.AllData.ContainsKey(layerName);
    }

    protected bool CheckIfFieldExists(ValidationContext context)
    {
        return context.AllData.GetLayer(context.TestLayerName).CheckIfAllFieldsExist(context.Rule.Check.Field);
    }

    protected bool CheckIfFieldToCompareExists(ValidationContext context)
    {
        return context.AllData.GetLayer(context.TestLayerName).CheckIfAllFieldsExist(context.Rule.Check.FieldToCompare);
    }

    protected bool IsFieldNullOrEmpty(ValidationContext context)
    {
        return string.IsNullOrWhiteSpace(context.Rule.Check.Field);
    }

    protected bool IsPoint(ShapeWKT shape)
    {
        return shape != null && shape.WKTType == WKTType.POINT;
    }

    protected string GetFieldValueFromRow(ValidationContext validationContext, List<dynamic> currentRow)
    {
        string fieldName = validationContext.Rule.Check.Field;

        return validationContext.AllData.GetLayer(validationContext.TestLayerName).GetValueFromField(fieldName, currentRow);
    }

    protected static string GetValueFromRow(string fieldName, DataRows layer, List<dynamic> currentRow)
    {
        return layer.GetValueFromField(fieldName, currentRow);
    }

    /// <summary>
    /// Returns default when the layer has no SHAPE_WKT column, the cell is not a non-blank string,
    /// or the parsed shape is not a point; otherwise it returns the shape's first point. Callers
    /// detect a missing point by comparing the result with default.
    /// </summary>
    protected Point3D GetPoint(List<dynamic> currentRow, DataRows layer)
    {
        if (layer.ColumnExist("SHAPE_WKT"))
        {
            var shapeWktFieldIndex = layer.Columns["SHAPE_WKT"];
            if (currentRow[shapeWktFieldIndex] is string shapeWktField && !string.IsNullOrWhiteSpace(shapeWktField))
            {
                ShapeWKT shape = ShapeWKT.Parse(shapeWktField);
                if (!IsPoint(shape))
                {
                    return default;
                }

                return shape.Points.FirstOrDefault();
            }
        }
        return default;
    }

    internal static DataRows GetReferencedLayer(ValidationContext context)
    {
        return context.AllData.GetLayer(context.Rule.Check.Layer);
    }

    /// <summary>
    /// Returns the referenced layer's rows that pass the relation preconditions and whose
    /// LayerField text equals the current row's Field text. Equality is case-sensitive, so Field
    /// "A1" matches LayerField "A1" but not "a1".
    /// </summary>
    protected List<List<dynamic>> GetRelatedRows(ValidationContext validationContext, List<dynamic> currentRow)
    {
        var layer = validationContext.TestLayer;
        var referencedLayer = GetReferencedLayer(validationContext);
        var testLayerCurrentRowValue = GetValueFromRow(validationContext.Rule.Check.Field, layer, currentRow);

        return referencedLayer.Rows
                                .Where(FilterWithRelationPreconditions)
                                .Where(row => GetValueFromRow(validationContext.Rule.Check.LayerField, referencedLayer, row) == testLayerCurrentRowValue)
                                .ToList();
    }

    /// <summary>
    /// Works like GetRelatedRows but pairs the test row's RelationField with the referenced layer's
    /// LayerRelationField.
    /// </summary>
    protected List<List<dynamic>> GetRelationRelatedRows(ValidationContext validationContext, List<dynamic> currentRow)
    {
        var layer = validationContext.TestLayer;
        var referencedLayer = GetReferencedLayer(validationContext);
        var testLayerCurrentRowValue = GetValueFromRow(validationContext.Rule.Check.RelationField, layer, currentRow);

        return referencedLayer.Rows
                                .Where(FilterWithRelationPreconditions)
                                .Where(row => GetValueFromRow(validationContext.Rule.Check.LayerRelationField, referencedLayer, row) == testLayerCurrentRowValue)
                                .ToList();
    }

    protected int GetRelatedRowsCount(ValidationContext validationContext, List<dynamic> currentRow)
    {
        return GetRelatedRows(validationContext, currentRow).Count;
    }

    protected void InvokeRuleChecked(int count = 1)
    {
        RuleChecked?.Invoke(count);
    }

    /// <summary>
    /// The name is reduced to its file name without directory or extension before the lookup, so
    /// "data/pipes.shp" is checked as "pipes". A null or empty result adds the "No layer specified"
    /// error.
    /// </summary>
    protected bool ValidateMissingLayer(ValidationContext validationContext, List<ValidationResultRow> output, string testLayerName)
    {
        var layerName = Path.GetFileNameWithoutExtension(testLayerName);
        if (string.IsNullOrEmpty(layerName))
        {
            output.Add(new ValidationResultRow
            {
                Level = ValidationResultFlags.Error,
                RuleId = RULE_TEST_LAYER_EXISTS,
                Description = "No layer specified for validation."
            });
            return false;
        }

        if (!CheckIfLayerExists(validationContext, layerName))
        {
            output.Add(new ValidationResultRow
            {
                Level = ValidationResultFlags.Error,
                RuleId = RULE_TEST_LAYER_EXISTS,
                Description = "Missing " + layerName + " layer"
            });
            return false;
        }

        return true;
    }

    /// <summary>
    /// A whitespace-only field name counts as missing and adds one error row.
    /// </summary>
    protected bool ValidateFieldNullOrEmpty(ValidationContext validationContext, List<ValidationResultRow> output)
    {
        if (IsFieldNullOrEmpty(validationContext))
        {
            output.Add(new ValidationResultRow
            {
                Level = ValidationResultFlags.Error,
                RuleId = RULE_TEST_FIELD_EXISTS,
                Description = "No field name specified for validation."
            });
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds one error row for each name the layer reports missing, and fails if there is at least
    /// one.
    /// </summary>
    protected bool ValidateFieldExists(ValidationContext validationContext, List<ValidationResultRow> output)
    {
        var missingFieldsList = validationContext.AllData.GetLayer(validationContext.TestLayerName).GetMissingFields(validationContext.Rule.Check.Field);
        if (missingFieldsList.Any())
        {
            foreach (var missingField in missingFieldsList)
            {
                output.Add(new ValidationResultRow
                {
                    Level = ValidationResultFlags.Error,
                    RuleId = RULE_TEST_FIELD_EXISTS,
                    Description = validationContext.TestLayerName + " is missing field " + missingField
                });
            }
            return false;
        }
        return true;
    }

    protected bool ValidateFieldIsCorrect(ValidationContext validationContext, List<ValidationResultRow> output)
    {
        return ValidateFieldIsCorrect(validationContext, output, validationContext.Rule.Check.Field, validationContext.TestLayerName);
    }

    /// <summary>
    /// These wrappers pass the layer the field must belong to and the property name shown in the
    /// error text, e.g. "LayerField can not be empty or null."
    /// </summary>
    protected bool ValidateLayerFieldIsCorrect(ValidationContext validationContext, List<ValidationResultRow> output)
    {
        return ValidateFieldIsCorrect(validationContext, output, validationContext.Rule.Check.LayerField, validationContext.Rule.Check.Layer, "LayerField");
    }

    protected bool ValidateRelationFieldIsCorrect(ValidationContext validationContext, List<ValidationResultRow> output)
    {
        return ValidateFieldIsCorrect(validationContext, output, validationContext.Rule.Check.RelationField, validationContext.TestLayerName, "RelationField");
    }

    protected bool ValidateLayerRelationFieldIsCorrect(ValidationContext validationContext, List<ValidationResultRow> output)
    {
        return ValidateFieldIsCorrect(validationContext, output, validationContext.Rule.Check.LayerRelationField, validationContext.Rule.Check.Layer, "LayerRelationField");
    }

    /// <summary>
    /// Stops at the first failing stage, checking in order for a blank field name, a missing layer
    /// and missing fields. Every false path appends at least one row, which callers rely on when
    /// they return output.Last().Level.
    /// </summary>
    private bool ValidateFieldIsCorrect(ValidationContext validationContext, List<ValidationResultRow> output, string fieldName, string testLayerName, string fieldPropertyName = "Field")
    {
        if (string.IsNullOrWhiteSpace(fieldName))
        {
            output.Add(new ValidationResultRow
            {
                Level = ValidationResultFlags.Error,
                RuleId = RULE_TEST_FIELD_EXISTS,
                Description = $"{fieldPropertyName} can not be empty or null."
            });
            return false;
        }

        if (!ValidateMissingLayer(validationContext, output, testLayerName))
        {
            return false;
        }

        var missingFieldsList = validationContext.AllData.GetLayer(testLayerName).GetMissingFields(fieldName);
        if (missingFieldsList.Any())
        {
            foreach (var missingField in missingFieldsList)
            {
                output.Add(new ValidationResultRow
                {
                    Level = ValidationResultFlags.Error,
                    RuleId = RULE_TEST_FIELD_EXISTS,
                    Description = testLayerName + " is missing field " + missingField
                });
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Builds a failure row with Uid 0, using the given message or else the rule's FailMessage, and
    /// returns the rule's fail level so the caller can merge it.
    /// </summary>
    protected virtual ValidationResultFlags OnValidationFailed(ValidationContext context, List<ValidationResultRow> output, string message = null)
    {
        var validationResultRow = new ValidationResultRow
        {
            RuleId = context.Rule.Id,
            ExternalId = context.Rule.ExternalId,
            Comment = context.Rule.Comment,
            LayerName = context.TestLayerName,
            Uid = 0,
            Level = context.Rule.FailOperation.Level,
            Description = string.IsNullOrEmpty(message) ? context.Rule.FailOperation.FailMessage : message
        };
        output.Add(validationResultRow);
        return context.Rule.FailOperation.Level;
    }

    protected virtual ValidationResultFlags OnValidationFailed(ValidationContext context, List<ValidationResultRow> output, List<dynamic> row, string message = null)
    {
        // Uid comes from the row's SHAPE_UID cell when the test layer has that column, and is 0
        // otherwise.
        var columns = context.AllData.GetLayer(context.TestLayerName).Columns;
        var validationResultRow = new ValidationResultRow
        {
            RuleId = context.Rule.Id,
            ExternalId = context.Rule.ExternalId,
            Comment = context.Rule.Comment,
            LayerName = context.TestLayerName,
            Uid = columns.ContainsKey("SHAPE_UID") ? (long)row[columns["SHAPE_UID"]] : 0,
            Level = context.Rule.FailOperation.Level,
            Description = string.IsNullOrEmpty(message) ? context.Rule.FailOperation.FailMessage : message
        };
        if (CustomColumns?.Count > 0)
        {
            foreach (var column in CustomColumns)
            {
                validationResultRow.CustomFields.Add(column, DataRows.GetDbValue(row, columns, column));
            }
        }
        output.Add(validationResultRow);
        return context.Rule.FailOperation.Level;
    }

    /// <summary>
    /// Evaluates all conditions and combines them with AND. A null or empty list validates every
    /// row, and a condition Type not handled below leaves the result unchanged.
    /// </summary>
    internal static bool ShouldBeValidated(List<Precondition> conditions, List<dynamic> row, DataRows testLayer)
    {
        if (conditions == null)
            return true;

        var shouldBeValidated = true;

        foreach (var condition in conditions)
        {
            string fieldToValidate = GetValueFromRow(condition.Field, testLayer, row);

            switch (condition.Type)
            {
                case ConditionTypeEnum.IsEmpty:
                    shouldBeValidated &= string.IsNullOrEmpty(fieldToValidate);
                    break;
                case ConditionTypeEnum.IsNotEmpty:
                    shouldBeValidated &= !string.IsNullOrEmpty(fieldToValidate);
                    break;
                // Values is split on commas without trimming and matched exactly, so "A,B" accepts
                // "A" and "B", while "A, B" accepts only " B" as its second entry.
                case ConditionTypeEnum.ValueIn:
                    {
                        var values = condition.Values.Split(',');
                        shouldBeValidated &= values.Contains(fieldToValidate);
                        break;
                    }
                case ConditionTypeEnum.ValueNotIn:
                    {
                        var values = condition.Values.Split(',');
                        shouldBeValidated &= !values.Contains(fieldToValidate);
                        break;
                    }
            }
        }

        return shouldBeValidated;
    }

    /// <summary>
    /// Passes every row when no filter was set up; otherwise it evaluates the stored relation
    /// preconditions against the referenced layer's columns.
    /// </summary>
    protected bool FilterWithRelationPreconditions(List<dynamic> row)
    {
        if (_relationPreconditionsContext == null)
            return true;

        return ShouldBeValidated(_relationPreconditionsContext.RelationPreconditions, row, _relationPreconditionsContext.TestLayer);
    }

    /// <summary>
    /// Leaves the filter null when there are no relation preconditions, when neither
    /// LayerRelationField nor LayerField is set, when Layer is empty, or when the referenced layer
    /// is not found. Otherwise it stores the preconditions with the referenced layer, so they are
    /// evaluated against that layer's columns.
    /// </summary>
    protected void SetupRelationPreconditionsFilter(ValidationContext validationContext)
    {
        var relationPreconditions = validationContext.Rule.RelationPreconditions;

        if (relationPreconditions == null || relationPreconditions.Count == 0)
        {
            _relationPreconditionsContext = null;
            return;
        }

        // Validate that we have the necessary fields to find the layer
        if ((string.IsNullOrEmpty(validationContext.Rule.Check.LayerRelationField) && string.IsNullOrEmpty(validationContext.Rule.Check.LayerField)) ||
            string.IsNullOrEmpty(validationContext.Rule.Check.Layer))
        {
            _relationPreconditionsContext = null;
            return;
        }

        var layer = GetReferencedLayer(validationContext);
        if (layer == null)
        {
            _relationPreconditionsContext = null;
            return;
        }

        var columns = validationContext.AllData.GetLayer(layer.Name).Columns;
        var relationFieldName = !string.IsNullOrEmpty(validationContext.Rule.Check.LayerRelationField)
            ? validationContext.Rule.Check.LayerRelationField
            : validationContext.Rule.Check.LayerField;

        if (string.IsNullOrEmpty(relationFieldName))
        {
            _relationPreconditionsContext = null;
            return;
        }

        _relationPreconditionsContext = new RelationPreconditionsContext
        {
            RelationPreconditions = relationPreconditions,
            TestLayer = layer,
        };
    }

    /// <summary>
    /// Reports only when more than 1000 ms have passed since the last report. If 5000 rows are
    /// checked in the first 1.2 s, the report comes at the first row finished after the 1 s mark,
    /// with the count reached so far, and then both the timer and the count restart.
    /// </summary>
    protected void UpdateProgressIfNeeded(ref int shapesCheckedSinceLastUpdate, ref Stopwatch lastCheckedRulesTimer)
    {
        if (lastCheckedRulesTimer.ElapsedMilliseconds > 1000)
        {
            InvokeRuleChecked(shapesCheckedSinceLastUpdate);
            lastCheckedRulesTimer.Restart();
            shapesCheckedSinceLastUpdate = 0;
        }
    }
}
