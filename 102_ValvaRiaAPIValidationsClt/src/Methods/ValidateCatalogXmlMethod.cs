/*
 * Loads a catalog XML into a DataSet shaped by the given schema, gets a catalog validation
 * instance from MeltaVo for that DataSet, and runs it under a stopwatch. It then logs the failures
 * grouped by message, the result data and the timing. The result is true only when the run
 * completed and reported zero failures. A load error, or a failed call to get or run the
 * validation, gives false.
 */
using System.Data;
using System.Diagnostics;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.CommandLineSwitch;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Validators;

namespace ValvaRia.API.Validations.Clt.Methods;

internal class ValidateCatalogXmlMethod
{
    public static bool Execute(string catalogFileUri, string schemaFileUri)
    {
        if (!TryPrepareDataSet(catalogFileUri, schemaFileUri, out var dataSet))
        {
            return false;
        }

        if (MeltaVo.GetCatalogDataSetValidation(dataSet!, true).EvaluateCallResult().IsSuccess(out var validationInstance))
        {
            // The stopwatch covers only the validation run, not file loading or creating the
            // validation instance.
            var stopwatch = Stopwatch.StartNew();
            var performCatalogValidation = validationInstance!.Execute();
            stopwatch.Stop();

            if (performCatalogValidation.EvaluateCallResult().IsSuccess(out var validationResult))
            {
                WriteResult(validationResult!);
                WriteDurationInfo(dataSet!, stopwatch.Elapsed);
                // Both conditions must hold, so a run that reports no failures but has
                // SuccessfullyExecuted false still counts as failed.
                return validationResult!.SuccessfullyExecuted && validationResult.AllValidationFailures.Count == 0;
            }
        }

        return false;
    }

    private static void WriteDurationInfo(DataSet dataSet, TimeSpan elapsed)
    {
        // The count assumes the schema defines tables named COL and PARAMX. For example, 1200 COL
        // rows plus 300 PARAMX rows are logged as "1,500", and 1234.567 seconds as "1,234.57".
        var recordCount = dataSet.Tables["COL"].Rows.Count +
                          dataSet.Tables["PARAMX"].Rows.Count;

        APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), "");
        APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), $"It tooks {elapsed.TotalSeconds:#,##0.0#} seconds to validate a total of {recordCount:#,##0} records");
    }

    private static bool TryPrepareDataSet(string catalogFileUri, string schemaFileUri, out DataSet? dataSet)
    {
        // The DataSet is created before the try, so the out value is non-null even on failure;
        // callers must go by the returned bool.
        dataSet = new DataSet();

        try
        {
            // The schema is read before the data so that ReadXml fills the tables it defines; an
            // exception from either call is logged and becomes false.
            dataSet.ReadXmlSchema(schemaFileUri);
            dataSet.ReadXml(catalogFileUri);
            return true;
        }
        catch (Exception ex)
        {
            APILogProvider.Instance.Exception(nameof(ValidateCatalogXmlMethod), ex, "While trying to read the data from file specified, the following exception occured:");
        }

        return false;
    }

    private static void WriteResult(ValidationResult validationResult)
    {
        if (validationResult.AllValidationFailures.Count > 0)
        {
            APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), $"Validation failures found: {validationResult.AllValidationFailures.Count}");
            APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), new string('-', 80));

            // Failures are grouped by their Value, so three failures with the same message print
            // once as "- (3) message".
            var aggregatedResults = validationResult.AllValidationFailures.GroupBy(t => t.Value);

            foreach (var aggregatedResult in aggregatedResults)
            {
                APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), $"- ({aggregatedResult.Count()}) {aggregatedResult.Key}");
            }

            APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), new string('-', 80));
        }

        APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), Environment.NewLine + "Result information:");
        APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), new string('-', 80));

        // Prints every key/value pair from each method result's Data, in enumeration order.
        foreach (var methodResult in validationResult.ValidationMethodResults)
        {
            foreach (var data in methodResult.Data)
            {
                APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), $"{data.Key}: {data.Value}");
            }
        }

        APILogProvider.Instance.Info(nameof(ValidateCatalogXmlMethod), new string('-', 80));
    }
}
