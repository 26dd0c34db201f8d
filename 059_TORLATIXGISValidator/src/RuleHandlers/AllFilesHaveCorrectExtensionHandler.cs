/*
 * Checks that a row's field holds a comma-separated list of file names whose extensions all belong
 * to an allowed set. The per-row ValidateRule first confirms that the field and the test layer are
 * usable. It then takes the allowed list from the rule or from a built-in default, tests each name
 * with HasValidExtension, and reports at most one failure per row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class AllFilesHaveCorrectExtensionHandler : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
    {
        // This check runs for every row, so a misconfigured field appends its error rows once per
        // row. Returning the last row's level works because a false result always appends at least
        // one row.
        if (!ValidateFieldIsCorrect(validationContext, output))
        {
            return output.Last().Level;
        }

        var allowedExtensions = GetAllowedExtensions(validationContext);
        var value = GetFieldValueFromRow(validationContext, currentRow);

        // A blank value fails unless AllowEmpty is set; whitespace counts as blank here.
        if (string.IsNullOrWhiteSpace(value))
        {
            if (validationContext.Rule.Check.AllowEmpty) { return ValidationResultFlags.Ok; }

            return OnValidationFailed(validationContext, output, currentRow);
        }

        // The pieces are not trimmed, but "a.pdf, b.PDF" still passes because Path.GetExtension
        // ignores the leading space and the extension is lowercased later. "a.pdf,,b.pdf" yields
        // an empty piece, which is skipped only with AllowEmpty and otherwise fails the row.
        var files = value.Split(',');
        foreach (var file in files)
        {
            if (validationContext.Rule.Check.AllowEmpty && string.IsNullOrEmpty(file)) { continue; }

            if (!HasValidExtension(file, allowedExtensions))
            {
                return OnValidationFailed(validationContext, output, currentRow);
            }
        }

        return ValidationResultFlags.Ok;
    }

    /// <summary>
    /// AllowedValues is a comma-separated string whose entries are trimmed, lowercased and stripped
    /// of empties, so " .PDF , .dwg" gives [".pdf", ".dwg"]. Entries need the leading dot to match
    /// what Path.GetExtension returns.
    /// </summary>
    private List<string> GetAllowedExtensions(ValidationContext validationContext)
    {
        if (validationContext.Rule.Check.AllowedValues?.Any() == true)
        {
            return validationContext.Rule.Check.AllowedValues?.Split(',')
                .Select(ext => ext.Trim().ToLowerInvariant())
                .Where(ext => !string.IsNullOrEmpty(ext))
                .ToList();
        }
        else
        {
            return [
                ".tif",
                ".tiff",
                ".csv",
                ".png",
                ".jpg",
                ".txt",
                ".pdf",
                ".jpeg",
                ".doc",
                ".docx",
                ".dxf",
                ".emf",
                ".dwg",
                ".dwf",
                ".xls",
                ".dgn",
                ".xlsx",
                ".xlsm"
            ];
        }
    }

    /// <summary>
    /// A name without an extension, such as "readme", fails. Matching ignores case because the
    /// extension is lowered and both allowed lists are lower case.
    /// </summary>
    private static bool HasValidExtension(string filePath, List<string> allowedExtensions)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            return false;
        }

        var extension = Path.GetExtension(filePath);

        if (string.IsNullOrWhiteSpace(extension))
        {
            return false;
        }

        extension = extension.ToLowerInvariant();
        return allowedExtensions.Contains(extension);
    }
}
