/*
 * Checks every row of the SYSCOL table in a template editor DataSet, acting as one method in an
 * APIValidation chain. Execute accepts only a TemplateEditorValidationContext. Any other context
 * gets an error and an aborted result, so the chain skips every later method. For a matching
 * context, the context and its tables are kept in fields. ValidateColumnTable then reads eight
 * typed columns per row. IsValid hands those values to ColumnRangeStepPrecisionVisibility.IsValid,
 * records failures and may write recommended values back into the row. Per-row counts end up in
 * the context's Result.Data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Models;
using ValvaRia.API.Validations.TestUnits.Catalog;
using ValvaRia.API.Validations.TestUnits.Template;

namespace ValvaRia.API.Validations.Validators.TemplateEditorValidator
{
    public class TemplateEditorValidateColumnSettings : IAPIValidationMethod
    {
        private const string CLASS_NAME = "ValvaRia.API.Validations.Validators.TemplateEditorValidator.TemplateEditorValidateColumnSettings";
        /// <summary>
        /// Both fields are set at the start of each Execute and read by the private helpers, which
        /// therefore must only run after that assignment.
        /// </summary>
        private TemplateEditorValidationContext _context;
        private System.Data.DataTableCollection _tables;
        /// <summary>
        /// Used only to name the required tables in the missing-table error message.
        /// </summary>
        private readonly string[] _tablesToValidate = new string[] {
            "SYSCOL"
        };

        private const string TABLENAME_COL = "SYSCOL";

        public APICallResult<ValidationMethodResult> Execute(APIValidationContext validationContext)
        {
            APILogProvider.Instance.Debug(nameof(TemplateEditorValidateColumnSettings), "Execute() called with a context of type=" + validationContext?.GetType().Name);

            if (validationContext is TemplateEditorValidationContext)
            {
                _context = (TemplateEditorValidationContext)validationContext;
                _tables = _context.TemplateDataSet.Tables;

                // Validation of tables
                if (_tables?.Contains(TABLENAME_COL) == true)
                {
                    // A failed table check returns a plain failure, not an abort, so later methods
                    // in the chain still run.
                    if (!ValidateColumnTable(_tables[TABLENAME_COL]))
                    {
                        return _context.Result.ReturnSuccess(false);
                    }
                }
                else
                {
                    string VAL_COLS_MISS = ValvaRiaAPIShared.Translation.Msg(CLASS_NAME, "Execute_ColumnsMissing", "Data source to validate, does not have required tables [{0}] to check", string.Join(",", _tablesToValidate));
                    _context.AddError(VAL_COLS_MISS);
                    return _context.Result.ReturnSuccess(false);
                }
            }
            else
            {
                string VAL_INVALID_CONTEXT = ValvaRiaAPIShared.Translation.Msg(CLASS_NAME, "Execute_InvalidContext", "Context of type \"{0}\" is invalid", validationContext?.GetType().Name);
                validationContext?.AddError(VAL_INVALID_CONTEXT);
                // A null context gets a fresh result object so ReturnAborted still has something
                // to flag; the abort makes APIValidation<T>.Execute mark the remaining methods as
                // not executed.
                return (validationContext?.Result ?? new ValidationMethodResult()).ReturnAborted(false);
            }

            // Only reached for a template context whose SYSCOL table passed; this is the same
            // object as _context.Result.
            return validationContext.Result.ReturnSuccess(true);
        }

        /// <summary>
        /// Receives column readers already loaded with this row's values; on failure it records one
        /// validation failure per row with the row itself as the key.
        /// </summary>
        private bool IsValid(
            DataRow row,
            DataSetColumn[] columns,
            DataSetColumn<string> dataType,
            DataSetColumn<decimal?> rangeFrom,
            DataSetColumn<decimal?> rangeTo,
            DataSetColumn<decimal?> steps,
            DataSetColumn<int?> precision,
            DataSetColumn<bool?> visible,
            DataSetColumn<bool?> mandatory,
            DataSetColumn<string> defaultValue, out bool aborted, out bool hasUpdateSuggestions)
        {
            hasUpdateSuggestions = false;
            aborted = false;

            if (!ColumnRangeStepPrecisionVisibility.IsValid(
                dataType.Value,
                rangeFrom.Value,
                rangeTo.Value,
                steps.Value,
                precision.Value,
                visible.Value,
                mandatory.Value,
                defaultValue.Value,
                out var items, out var recommendedSettingsOrNull))
            {
                var validationItems = new List<string>();
                foreach (var item in items)
                {
                    // Each item key indexes the columns array, so key 1 with message "too small"
                    // becomes "COL_RangeFrom: too small".
                    validationItems.Add(columns[item.Key].Name + ": " + item.Value);
                }
                _context.AddValidationFailure(row, string.Join(", ", validationItems));

                // A suggestion is counted whenever recommendations exist, even when auto-update is
                // off and nothing is written.
                hasUpdateSuggestions = recommendedSettingsOrNull is not null;
                if (_context.EnableAutoUpdate && recommendedSettingsOrNull is not null)
                {
                    // Recommendations are matched to columns by position, so index 0 goes to
                    // COL_DataType and index 7 to COL_Default; a null becomes DBNull, and fields
                    // the table lacks are skipped.
                    for (int i = 0; i < recommendedSettingsOrNull.Length; i++)
                    {
                        string field = columns[i].Name;
                        if (row.Table.Columns.Contains(field))
                        {
                            row[field] = recommendedSettingsOrNull[i] ?? DBNull.Value;
                        }
                    }
                }

                return false;
            }
            return true;
        }

        private bool ValidateColumnTable(DataTable tableCOL)
        {
            var DataType = new DataSetColumn<string>("COL_DataType");
            var RangeFrom = new DataSetColumn<decimal?>("COL_RangeFrom");
            var RangeTo = new DataSetColumn<decimal?>("COL_RangeTo");
            var Steps = new DataSetColumn<decimal?>("COL_Steps");
            var Precision = new DataSetColumn<int?>("COL_Precision");
            var Visible = new DataSetColumn<bool?>("COL_Visible");
            var Mandatory = new DataSetColumn<bool?>("COL_Mandatory");
            var Default = new DataSetColumn<string>("COL_Default");
            // The order here fixes the indexes used by IsValid to match failure keys and
            // recommended values to column names.
            var columns = new DataSetColumn[]
            {
                DataType,
                RangeFrom,
                RangeTo,
                Steps,
                Precision,
                Visible,
                Mandatory,
                Default
            };

            int countRecords = 0;
            int countValidRecords = 0;
            int countUpdateSuggestions = 0;

            // The first row whose values cannot be read stops the scan with false; Data statistics
            // are then never written, but failures and auto-updates from earlier rows stay.
            foreach (DataRow row in tableCOL.Rows)
            {
                bool aborted = false;
                // The same reader objects are reused per row; All stops at the first column that
                // fails, leaving later columns holding the previous row's values.
                if (!columns.All(t => t.TryReceiveValue(row)))
                {
                    aborted = true;
                    string VAL_DATA_TYPE = "Missing or unexpected data type for any of the columns " + string.Join(", ", columns.Select(t => t.Name));

                    APILogProvider.Instance.Error("TemplateEditorValidateColumnSettings", VAL_DATA_TYPE);
                    _context.AddError(VAL_DATA_TYPE);
                    return false;
                } 
                bool isValid = IsValid(row, columns, DataType, RangeFrom, RangeTo, Steps, Precision, Visible, Mandatory, Default, out aborted, out var hasUpdateSuggestions);

                if (aborted)
                {
                    string VAL_DATA_VALUE = "Missing or unexpected data value type for any of the columns " + string.Join(", ", columns.Select(t => t.Name));

                    APILogProvider.Instance.Error("TemplateEditorValidateColumnSettings", VAL_DATA_VALUE);
                    _context.AddError(VAL_DATA_VALUE);
                    return false;
                }

                // Example: three readable rows, two valid and one with a suggestion, give totals
                // of 3, 2 and 1.
                UpdateStatistics(isValid, hasUpdateSuggestions, ref countRecords, ref countValidRecords, ref countUpdateSuggestions);
            }

            // Written only after every row was readable; the keys are added with Add, so each key
            // appears once per result.
            _context.Result.Data.Add("[SYSCOL] Total records validated", countRecords);
            _context.Result.Data.Add("[SYSCOL] Valid records", countValidRecords);
            _context.Result.Data.Add("[SYSCOL] Update suggestions", countUpdateSuggestions);

            return true;
        }


        private static void UpdateStatistics(bool isValid, bool hasUpdateSuggestions, ref int countRecords, ref int countValidRecords, ref int countUpdateSuggestions)
        {
            countRecords++;
            if (isValid) countValidRecords++;
            if (hasUpdateSuggestions) countUpdateSuggestions++;
        }
    }
}
