/*
 * Exposes two validations as command-line commands. Attributes describe each command's name, its
 * arguments with short and long switches, and its result, so the evaluator set up in Program can
 * find these static methods and invoke them by reflection. Each command logs its arguments, hands
 * the work to the matching class in Methods, logs the outcome, and returns the bool that Program
 * turns into the exit code. The catalog command first checks its two input files, so validation
 * only starts on files of the expected kinds.
 */
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.CommandLineSwitch;
using ValvaRia.API.Shared.Enums;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Clt.Methods;

namespace ValvaRia.API.Validations.Clt;

internal class CommandLineFeatures
{
    /// <summary>
    /// Returns false without validating when either path does not exist, or when the file info
    /// lookup fails or reports a type other than CatalogXml or SchemaXml; each early exit logs an
    /// error first.
    /// </summary>
    [CmdLineMethod("ValidateCatalogXml", "Validates a ValvaRia Catalog Xml file of schema type WCCAT")]
    [CmdLineMethodArgument("catalogFileUri", "Catalog file location", ".\\catalog.xml", "-f", "--catalogfileuri")]
    [CmdLineMethodArgument("schemaFileUri", "Schema file location", ".\\schema.xsd", "-s", "--schemafileUri")]
    [CmdLineMethodResult("True, if validation passed successfully, otherwise false")]
    public static bool ValidateCatalogXml(string catalogFileUri, string schemaFileUri)
    {
        // Existence is checked first, so GetFileInfo is only called on files that are present.
        if(!File.Exists(catalogFileUri) || !File.Exists(schemaFileUri))
        {
            APILogProvider.Instance.Error(nameof(CommandLineFeatures), "Catalog and/or schema file does not exists");
            return false;
        }

        // The type comparison relies on short-circuiting: it runs only when IsSuccess returned
        // true and filled catalogFileInfo.
        if (!ValvaRiaFilesAPI.GetFileInfo(catalogFileUri).EvaluateCallResult().IsSuccess(out var catalogFileInfo) || catalogFileInfo!.FileType != ValvaRiaFileTypes.CatalogXml)
        {
            APILogProvider.Instance.Error(nameof(CommandLineFeatures), $"Catalog file is not of expected type (FileType={catalogFileInfo!.FileType})");
            return false;
        }

        if (!ValvaRiaFilesAPI.GetFileInfo(schemaFileUri).EvaluateCallResult().IsSuccess(out var schemaFileInfo) || schemaFileInfo!.FileType != ValvaRiaFileTypes.SchemaXml)
        {
            APILogProvider.Instance.Error(nameof(CommandLineFeatures), $"Schema file is not of expected type (FileType={schemaFileInfo!.FileType})");
            return false;
        }

        // The empty Info calls only add blank spacing lines around the argument block in the log.
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"Executing {nameof(ValidateCatalogXml)}...");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"Arguments: - {nameof(catalogFileUri)} = \"{catalogFileUri}\"");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"           - {nameof(schemaFileUri)}  = \"{schemaFileUri}\"");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");

        // File loading and validation errors are logged inside Execute and reach this point only
        // as a false result.
        var executionResult = ValidateCatalogXmlMethod.Execute(catalogFileUri, schemaFileUri);

        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"Execution of {nameof(ValidateCatalogXml)} finished with result: {executionResult}");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");

        // Success goes through CltOutput, which honours the silent and output-file switches that
        // Program applies, while failure is only logged as a warning.
        if (executionResult)
        {
            CltOutput.WriteLineSuccess("Template is valid");
        }
        else
        {
            APILogProvider.Instance.Warning(nameof(CommandLineFeatures), "Template has invalid data");
        }

        return executionResult;
    }

    /// <summary>
    /// Range, steps and precision are nullable, so any of them may be null; a null value is logged
    /// as the literal text {NULL}, not left blank.
    /// </summary>
    [CmdLineMethod("ValidateRangeStepsPrecision", "Validates a specific data type with range/steps/precision settings")]
    [CmdLineMethodArgument("dataType", "ValvaRia supported data type like TXT, INT, DEC etc", "DEC", "-d", "--datatype")]
    [CmdLineMethodArgument("rangeFrom", "Range From value", "10.5", "-f", "--rangefrom")]
    [CmdLineMethodArgument("rangeTo", "Range To value", "99.5", "-t", "--rangeto")]
    [CmdLineMethodArgument("steps", "Range To value", "0.5", "-s", "--steps")]
    [CmdLineMethodArgument("precision", "Range To value", "1", "-p", "--precision")]
    [CmdLineMethodResult("True, if validation passed successfully, otherwise false")]
    public static bool ValidateRangeStepsPrecision(string dataType, decimal? rangeFrom, decimal? rangeTo, decimal? steps,
        int? precision)
    {
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"Executing {nameof(ValidateRangeStepsPrecision)}...");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"Arguments: - {nameof(dataType)}  = \"{dataType}\"");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"           - {nameof(rangeFrom)} = {rangeFrom?.ToString() ?? "{NULL}"}");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"           - {nameof(rangeTo)}   = {rangeTo?.ToString() ?? "{NULL}"}");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"           - {nameof(steps)}     = {steps?.ToString() ?? "{NULL}"}");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"           - {nameof(precision)} = {precision?.ToString() ?? "{NULL}"}");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");

        // The bool from the method class is returned unchanged, with no extra checks here.
        var executionResult = ValidateRangeStepsPrecisionMethod.Execute(dataType, rangeFrom, rangeTo, steps, precision);

        APILogProvider.Instance.Info(nameof(CommandLineFeatures), $"Execution of {nameof(ValidateRangeStepsPrecision)} finished with result: {executionResult}");
        APILogProvider.Instance.Info(nameof(CommandLineFeatures), "");

        if (executionResult)
        {
            CltOutput.WriteLineSuccess("Data is valid");
        }
        else
        {
            APILogProvider.Instance.Warning(nameof(CommandLineFeatures), "Data is invalid");
        }

        return executionResult;
    }
}
