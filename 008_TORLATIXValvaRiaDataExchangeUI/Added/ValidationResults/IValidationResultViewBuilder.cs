using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.ValidationResults
{
    /// <summary>
    /// Shows the results of a validation (schema or BRAREZA) as one grid tab per source, exports them
    /// and validates again.
    /// </summary>
    internal interface IValidationResultViewBuilder
    {
        /// <summary>Whether the user may go on despite the errors.</summary>
        bool CanAcceptErrors { get; }

        bool CanExportJson { get; }

        void FillValidation(TabControl tabControl);

        /// <summary>Writes the results to a CSV file and returns its path.</summary>
        string ExportToCsv();

        string ExportToJson(string pathToExport);

        /// <summary>Validates again; true when nothing fails any more.</summary>
        bool Revalidate();
    }
}
