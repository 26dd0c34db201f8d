/*
 * Shared CSV helpers for both result views: one writes a per-source error log beside its source
 * file, the other flattens a message so it fits in a single quoted field.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.UI.ValidationResults
{
    internal static class CsvExportHelper
    {
        internal static void ExportToCsv(
            string errorLogDirectory,
            string sourceFile,
            string firstLine,
            IEnumerable<string> parts)
        {
            // For example, C:\in\data.xml gives C:\in\data_ErrorLog.csv when that directory is
            // passed in.
            var errorLogFilename = Path.GetFileNameWithoutExtension(sourceFile) + "_ErrorLog.csv";
            string fullPath = Path.Combine(errorLogDirectory, errorLogFilename);
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }

            using (var writer = File.CreateText(fullPath))
            {
                writer.WriteLine(firstLine);
                writer.WriteLine(string.Join("\n", parts));
            }
        }

        internal static string CleanMessage(string message)
        {
            // Quotes become apostrophes so the field needs no escaping, and line breaks become
            // spaces. For example, a\r\nb becomes "a  b" and then "a b". A null message throws.
            return message
                .Replace("\"", "'")
                .Replace("\r", " ")
                .Replace("\n", " ")
                .Replace("  ", " ");
        }
    }
}
