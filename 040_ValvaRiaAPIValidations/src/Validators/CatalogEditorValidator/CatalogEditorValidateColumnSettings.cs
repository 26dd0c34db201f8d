/*
 * Checks the range, step and precision settings of every row in a catalog editor data set's COL
 * table, and of every PARAMX row using the data type from the PARAM row it links to. Execute needs
 * a CatalogEditorValidationContext whose data set holds all three tables, and stores the context
 * and tables in fields that the table validators then read. Each row's values are pulled through
 * typed DataSetColumn readers and passed to the catalog ColumnRangeStepPrecision unit. Its
 * failures become one validation failure per row, and its suggested values may be written back
 * into the row. Per-table counts of records, valid records and rows with suggestions are added to
 * the result data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Models;
using ValvaRia.API.Validations.TestUnits.Catalog;

namespace ValvaRia.API.Validations.Validators.CatalogEditorValidator
{
    public class CatalogEditorValidateColumnSettings : IAPIValidationMethod
    {
        #region Fields
        private const string CLASS_NAME = "ValvaRia.API.Validations.Validators.CatalogEditorValidator.CatalogEditorValidateColumnSettings";
        private const string TABLENAME_COL = "COL";
        private const string TABLENAME_PARAMX = "PARAMX";
        private const string TABLENAME_PARAM = "PARAM";
        /// <summary>
        /// Execute requires all of these table names to be present before validating anything.
        /// </summary>
        private readonly string[] _tablesToValidate = { TABLENAME_COL, TABLENAME_PARAMX, TABLENAME_PARAM };
        /// <summary>
        /// Set by each Execute call and read by the table validators, so those must run after it is
        /// assigned.
        /// </summary>
        private CatalogEditorValidationContext _context;
        private DataTableCollection _tables;
        #endregion

        #region APIValidationMethod
        public APICallResult<ValidationMethodResult> Execute(APIValidationContext validationContext)
        {
            APILogProvider.Instance.Debug(nameof(CatalogEditorValidateColumnSettings), $"Execute() called with a context of type={validationContext?.GetType()?.Name}");

            if (validationContext is CatalogEditorValidationContext ctxt)
            {
                _context = ctxt;
                _tables = ctxt.CatalogDataSet.Tables;

                // Both tables are validated before the results are combined, so a failure in COL
                // does not stop PARAMX from being checked.
                if (_tables != null && _tablesToValidate.All(t => _tables.Contains(t)))
                {
                    bool columnsValidated = ValidateColumnTable(_tables[TABLENAME_COL]);
                    bool parametersValidated = ValidateParameterTable(_tables[TABLENAME_PARAMX], _tables[TABLENAME_PARAM]);
                    if (!columnsValidated || !parametersValidated)
                    {
                        // Invalid rows or a read error make the result a success carrying false,
                        // meaning the method completed but the data did not pass.
                        return _context.Result.ReturnSuccess(false);
                    }
                }
                else
                {
                    ValvaRiaAPITextItem msg = ValvaRiaAPIShared.Translation.Msg(CLASS_NAME, "Execute_ColumnsMissing", "Data source to validate, does not have required tables [{0}] to check", string.Join(",", _tablesToValidate));
                    _context.AddError(msg);
                    return _context.Result.ReturnSuccess(false);
                }
            }
            else
            {
                ValvaRiaAPITextItem msg = ValvaRiaAPIShared.Translation.Msg(CLASS_NAME, "Execute_InvalidContext", "Context of type \"{0}\" is invalid", validationContext?.GetType().Name);
                validationContext?.AddError(msg);
                // A context of the wrong type, or none, aborts. With a null context a new
                // ValidationMethodResult carries the aborted state, since there is nowhere to add
                // the error.
                return (validationContext?.Result ?? new ValidationMethodResult()).ReturnAborted(false);
            }

            return validationContext.Result.ReturnSuccess(true);
        }

        /// <summary>
        /// Runs the catalog check on the values already read into the column readers and turns its
        /// failures, keyed by position in columns, into messages like "COL_Steps: ..." joined with
        /// commas into one failure per row. aborted is always false here.
        /// </summary>
        private bool IsValid(
            DataRow row,
            DataSetColumn[] columns,
            DataSetColumn<string> dataType,
            DataSetColumn<decimal?> rangeFrom,
            DataSetColumn<decimal?> rangeTo,
            DataSetColumn<decimal?> steps,
            DataSetColumn<int?> precision,
            out bool aborted,
            out bool hasUpdateSuggestions)
        {
            hasUpdateSuggestions = false;
            aborted = false;

            if (!ColumnRangeStepPrecision.IsValid(
                dataType.Value,
                rangeFrom.Value,
                rangeTo.Value,
                steps.Value,
                precision.Value,
                out Dictionary<int, string> failures,
                out object[] suggestedAutoUpdates))
            {
                List<string> columnMessages = new();
                foreach (var fail in failures)
                {
                    columnMessages.Add(columns[fail.Key].Name + ": " + fail.Value);
                }
                _context.AddValidationFailure(row, string.Join(", ", columnMessages));
                // Counts as a suggestion only on an invalid row with a suggestion array, whether
                // or not auto update is on.
                hasUpdateSuggestions = suggestedAutoUpdates != null;
                if (_context.EnableAutoUpdate && suggestedAutoUpdates != null)
                {
                    // Suggestion index i maps to columns[i], so the array is read in the order
                    // DataType, RangeFrom, RangeTo, Steps, Precision. Columns missing from the
                    // row's table are skipped, which for PARAMX rows skips PARAM_DataType unless
                    // PARAMX also has it; null suggestions are written as DBNull.
                    for (int i = 0; i < suggestedAutoUpdates.Length; i++)
                    {
                        string columnName = columns[i].Name;
                        if (row.Table.Columns.Contains(columnName))
                        {
                            row[columnName] = suggestedAutoUpdates[i] ?? System.DBNull.Value;
                        }
                    }
                }
                return false;
            }

            return true;
        }

        private bool ValidateColumnTable(DataTable tableCOL)
        {
            var COL_DataType = new DataSetColumn<string>("COL_DataType");
            var COL_RangeFrom = new DataSetColumn<decimal?>("COL_RangeFrom");
            var COL_RangeTo = new DataSetColumn<decimal?>("COL_RangeTo");
            var COL_Steps = new DataSetColumn<decimal?>("COL_Steps");
            var COL_Precision = new DataSetColumn<int?>("COL_Precision");

            DataSetColumn[] columns = new DataSetColumn[] { COL_DataType, COL_RangeFrom, COL_RangeTo, COL_Steps, COL_Precision };

            int countRecords = 0;
            int countValidRecords = 0;
            int countUpdateSuggestions = 0;

            foreach (DataRow row in tableCOL.Rows)
            {
                bool aborted = false;

                // All stops at the first column that cannot be read, and a single unreadable row
                // ends the whole table check with an error and without writing its counts.
                if (!columns.All(t => t.TryReceiveValue(row)))
                {
                    aborted = true;
                    var errMsg = "Missing or unexpected data type for any of the columns " + string.Join(", ", columns.Select(t => t.Name));
                    APILogProvider.Instance.Error(nameof(CatalogEditorValidateColumnSettings), errMsg);
                    _context.AddError(errMsg);
                    return false;
                }

                var isValid = IsValid(
                    row,
                    columns,
                    COL_DataType ,
                    COL_RangeFrom,
                    COL_RangeTo,
                    COL_Steps,
                    COL_Precision,
                    out aborted,
                    out bool hasUpdateSuggestions);

                if (aborted)
                {
                    var errMsg = "Missing or unexpected data value type for any of the columns " + string.Join(", ", columns.Select(t => t.Name));
                    APILogProvider.Instance.Error(nameof(CatalogEditorValidateColumnSettings), errMsg);
                    _context.AddError(errMsg);
                    return false;
                }

                UpdateStatistics(isValid, hasUpdateSuggestions, ref countRecords, ref countValidRecords, ref countUpdateSuggestions);
            }

            // Counts are written only when every row was read.
            _context.Result.Data.Add("[COL] Total records validated", countRecords);
            _context.Result.Data.Add("[COL] Valid records", countValidRecords);
            _context.Result.Data.Add("[COL] Update suggestions", countUpdateSuggestions);
            return true;
        }

        private bool ValidateParameterTable(DataTable tablePARAMX, DataTable tablePARAM)
        {
            var PARAM_DataType = new DataSetColumn<string>("PARAM_DataType");
            var PX_RangeFrom = new DataSetColumn<decimal?>("PX_RangeFrom");
            var PX_RangeTo = new DataSetColumn<decimal?>("PX_RangeTo");
            var PX_Steps = new DataSetColumn<decimal?>("PX_Steps");
            var PX_Precision = new DataSetColumn<int?>("PX_Precision");
            DataSetColumn[] columns = new DataSetColumn[] { PARAM_DataType, PX_RangeFrom, PX_RangeTo, PX_Steps, PX_Precision };

            int countRecords = 0;
            int countValidRecords = 0;
            int countUpdateSuggestions = 0;

            foreach (DataRow row in tablePARAMX.Rows)
            {
                // Each PARAMX row is matched to its PARAM row through the PX_Param_FK Guid;
                // Rows.Find needs a primary key on PARAM. PARAMX rows without a match are skipped
                // and not counted.
                var UUID = (Guid)row["PX_Param_FK"];
                var rowParam = tablePARAM.Rows.Find(UUID);

                if (rowParam != null)
                {
                    bool aborted = false;

                    // The non-short-circuit & reads PARAM_DataType from the PARAM row and the
                    // other four columns from the PARAMX row, so both sides run before the result
                    // is tested.
                    if (!(PARAM_DataType.TryReceiveValue(rowParam) & columns.Skip(1).All(t => t.TryReceiveValue(row))))
                    {
                        aborted = true;
                        var errMsg = "Missing or unexpected data type for any of the columns " + string.Join(", ", columns.Select(t => t.Name));
                        APILogProvider.Instance.Error(nameof(CatalogEditorValidateColumnSettings), errMsg);
                        _context.AddError(errMsg);
                        return false;
                    }

                    bool hasUpdateSuggestions = false;
                    bool isValid = false;
                    // aborted is always false here because the failed-read branch has already
                    // returned.
                    if (!aborted)
                    {
                        isValid = IsValid(
                            row,
                            columns,
                            PARAM_DataType,
                            PX_RangeFrom,
                            PX_RangeTo,
                            PX_Steps,
                            PX_Precision,
                            out aborted,
                            out hasUpdateSuggestions);
                    }

                    if (aborted)
                    {
                        var errMsg = "Missing or unexpected data value type for any of the columns " + string.Join(", ", columns.Select(t => t.Name));
                        APILogProvider.Instance.Error(nameof(CatalogEditorValidateColumnSettings), errMsg);
                        _context.AddError(errMsg);
                        return false;
                    }

                    UpdateStatistics(isValid, hasUpdateSuggestions, ref countRecords, ref countValidRecords, ref countUpdateSuggestions);
                }
            }

            _context.Result.Data.Add("[PARAMX] Total records validated", countRecords);
            _context.Result.Data.Add("[PARAMX] Valid records", countValidRecords);
            _context.Result.Data.Add("[PARAMX] Update suggestions", countUpdateSuggestions);
            return true;
        }
        #endregion

        #region Private functions
        /// <summary>
        /// For example three rows, two valid and one invalid with suggestions, leave the counters
        /// at 3, 2 and 1.
        /// </summary>
        private static void UpdateStatistics(bool isValid, bool hasUpdateSuggestions, ref int countRecords, ref int countValidRecords, ref int countUpdateSuggestions)
        {
            countRecords++;

            if (isValid)
            {
                countValidRecords++;
            }

            if (hasUpdateSuggestions)
            {
                countUpdateSuggestions++;
            }
        }
        #endregion
    }
}
