/*
 * Validates a BRAREZA 8 SQLite database with the EvteVik validator. Validate opens the db3 file
 * and reads every table whose name is a key of Validator.ValidationFields into a DataTable. It
 * serializes those tables as one indented JSON object keyed by table name and passes that JSON to
 * Validator.ValidateJson. The returned JSON is deserialized into a BrarezaValidationResult whose
 * Source is the database path. When an output path is given, the result JSON is also written
 * beside it with an "_output" suffix, and optionally the input JSON with an "_input" suffix.
 * GetValidationFileName builds a timestamped JSON name from a database name.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using Newtonsoft.Json;
using EvteVik;
using System;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Validation;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Validation
{
    public class EvteVikV8 : IEvteVik
    {
        /// <summary>
        /// Paths of this length or longer fall back to "validation.json" in the same directory. If
        /// that is still too long, nothing is written.
        /// </summary>
        private const int MAX_PATH_LENGTH = 250;

        private static ILogger logger = Logger.Get<EvteVikV8>(VXComponent.DataExchangeStandardsNASSCOv8);

        public Version GetValidatorVersion()
        {
            // Reports the version of the assembly that defines Validator, not the version of this
            // class.
            var validatorAssembly = typeof(Validator).Assembly;
            return validatorAssembly.GetName().Version;
        }

        public BrarezaValidationResult Validate(string db3FileName, string validationOutputFilePath = null, bool produceInput = false)
        {
            // The file path is wrapped in double quotes so it stays a single connection-string
            // value.
            var connectionString = $"Data source=\"{db3FileName}\";Version=3;BinaryGuid=False;UseUTF16Encoding=True;";
            var jsonString = ParseSqliteToJson(connectionString);
            var jsonResult = EvteVik.Validator.ValidateJson(jsonString);

            // Nothing is written when no output path is given. The validation result is still
            // returned.
            if (!string.IsNullOrEmpty(validationOutputFilePath))
            {
                // Trace: "a.db3" becomes "a.db3.json", and the suffix is then inserted before the
                // last dot, giving "a.db3_output.json".
                if (db3FileName == validationOutputFilePath)
                {
                    logger.Warning($"ValidationOutputFilePath is the same as database path. Adding 'json' to filename.");
                    validationOutputFilePath = validationOutputFilePath + ".json";
                }
                // The serialized table data is saved only on request. The validator result file is
                // always written once this branch is entered.
                if (produceInput)
                {
                    var filePathInput = AddSuffixToJsonFileName(validationOutputFilePath, "_input");
                    logger.Debug("Added '{0}' suffix to filename.", filePathInput);
                    SaveValidationJsonFile(filePathInput, jsonString);
                }
                var filePathOutput = AddSuffixToJsonFileName(validationOutputFilePath, "_output");
                logger.Debug("Added '{0}' suffix to filename.", filePathOutput);
                SaveValidationJsonFile(filePathOutput, jsonResult);
            }

            var result = JsonConvert.DeserializeObject(jsonResult, typeof(BrarezaValidationResult)) as BrarezaValidationResult;
            result.Source = db3FileName;
            return result;
        }

        private void SaveValidationJsonFile(string filePath, string jsonString)
        {
            // The fallback keeps only the directory part, so the original file name and its suffix
            // are lost.
            if (filePath.Length >= MAX_PATH_LENGTH)
            {
                filePath = Path.Combine(Path.GetDirectoryName(filePath), "validation.json");
            }

            // Checked again because the directory alone can already reach the limit.
            if (filePath.Length < MAX_PATH_LENGTH)
            {
                try
                {
                    File.WriteAllText(filePath, jsonString);
                    logger.Info("BRAREZA8 validation data saved at " + filePath);
                }
                catch (System.IO.IOException ioex)
                {
                    // Write failures are logged and not rethrown, so Validate still returns a
                    // result.
                    logger.Exception(ioex, "Cannot save NASSCOv8 validation, path contains invalid characters: " + filePath);
                }
                catch (Exception ex)
                {
                    ex.GetType();
                    logger.Exception(ex, "Cannot save NASSCOv8 validation data at " + filePath);
                }
            }
            else
            {
                logger.Error($"Cannot save NASSCOv8 validation data. Path too long");
            }
        }

        private string ParseSqliteToJson(string connectionString)
        {
            var jsonString = string.Empty;
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // Each dictionary value is a fully loaded DataTable. Newtonsoft serializes it as
                // an array of row objects under its table-name key.
                jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(
                    Validator.ValidationFields.ToDictionary(x => x.Key, x => ReadTable(connection, x.Key)),
                    Newtonsoft.Json.Formatting.Indented);
            }
            return jsonString;
        }

        private DataTable ReadTable(SQLiteConnection connection, string tableName)
        {
            var table = new DataTable { TableName = tableName };
            using (var command = new SQLiteCommand(connection))
            {
                // Double quotes inside the name are doubled so the name stays one quoted SQL
                // identifier.
                command.CommandText = "SELECT * FROM \"" + tableName.Replace("\"", "\"\"") + "\"";
                using (var dr = command.ExecuteReader())
                {
                    if (dr != null)
                    {
                        // Load runs between BeginLoadData and EndLoadData, which suspends
                        // notifications and index maintenance while rows are added.
                        table.BeginLoadData();
                        table.Load(dr);
                        table.EndLoadData();
                    }
                }
            }
            return table;
        }

        private string AddSuffixToJsonFileName(string pathToFile, string suffix)
        {
            if (string.IsNullOrEmpty(pathToFile))
                throw new ArgumentException("File name cannot be null or empty.", nameof(pathToFile));

            if (string.IsNullOrEmpty(suffix))
                throw new ArgumentException("Suffix cannot be null or empty.", nameof(suffix));

            // Trace: "C:\out\res.json" with "_output" finds the dot before "json" and gives
            // "C:\out\res_output.json".
            int extensionPosition = pathToFile.LastIndexOf('.');

            if (extensionPosition < 0)
                throw new ArgumentException("File name does not contain an extension", nameof(pathToFile));

            // A last dot that sits in a directory name, as in "C:\out.d\res", does not count as an
            // extension and is rejected.
            if (pathToFile.LastIndexOf(@"\") > extensionPosition || pathToFile.LastIndexOf("/") > extensionPosition)
                throw new ArgumentException("File name does not contain an extension", nameof(pathToFile));

            return pathToFile.Insert(extensionPosition, suffix);
        }

        public string GetValidationFileName(string databaseFileName)
        {
            if (string.IsNullOrEmpty(databaseFileName))
            {
                throw new ArgumentException("File name cannot be null or empty.", nameof(databaseFileName));
            }
            // Uses local time to the second, so two calls within the same second produce the same
            // name.
            string currentTimestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // Only a trailing ".db3" is replaced, in any letter case. "data.DB3" becomes
            // "data_validation_<yyyyMMdd_HHmmss>.json", and names without that ending come back
            // unchanged.
            return Regex.Replace(databaseFileName, @"\.db3$", $"_validation_{currentTimestamp}.json", RegexOptions.IgnoreCase);
        }
    }
}
