/*
 * Shows schema validation errors and warnings in grids, one tab per source file, with each row
 * coloured by severity. It also writes a CSV log for each source file; it has no JSON export. The
 * constructor flattens the errors and warnings of every result into one list and derives the
 * distinct source paths from that list. FillValidation, ExportToCsv and Revalidate all loop over
 * those paths and filter the flat list by Source. Revalidate reads each file from disk again and
 * reruns the schema validator on it.
 */
using TORLATIX.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.API.Validations.Schema;

namespace TORLATIX.ValvaRia.DataExchange.UI.ValidationResults
{
    internal class SchemaValidationResultViewBuilder : IValidationResultViewBuilder
    {
        /// <summary>
        /// Passed to Translation.Txt together with each caption key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.ValidationResults.SchemaValidationrResultViewBuilder";
        private SchemaValidator _schemaValidator;
        public bool CanAcceptErrors { get => true; }
        public bool CanExportJson { get => false; }
        private IEnumerable<SchemaValidationResult> _currentSchemaValidationResults;
        private List<string> _sourceFiles;
        private List<SchemaValidationResultEntry> _allFailures;

        public SchemaValidationResultViewBuilder(SchemaValidator schemaValidator, IEnumerable<SchemaValidationResult> schemaValidationResults)
        {
            _currentSchemaValidationResults = schemaValidationResults;
            // Source paths come from these entries, so a result with no errors or warnings adds no
            // tab and is never revalidated.
            _allFailures = _currentSchemaValidationResults.SelectMany(t => t.GetErrorsAndWarnings()).ToList();
            _schemaValidator = schemaValidator;
            // Distinct keeps the order of first appearance, which sets the tab order and decides
            // which directory ExportToCsv returns.
            _sourceFiles = _allFailures.Select(t => t.Source).Distinct().ToList();
        }

        public void FillValidation(TabControl tabControl)
        {
            var grids = new List<UltraGrid>();
            tabControl.TabPages.Clear();
            foreach (var sourceFile in _sourceFiles)
            {
                var tabPage = new TabPage();
                tabPage.Name = sourceFile;
                tabPage.Text = Path.GetFileName(sourceFile);
                var grid = new UltraGrid();
                tabPage.Controls.Add(grid);
                grid.Dock = DockStyle.Fill;
                // Only this file's entries are bound. Id and IsWarning are left out of the grid,
                // and IsError is kept only to colour the row.
                grid.DataSource = _allFailures
                    .Where(t => t.Source == sourceFile)
                    .Select(t => new DisplayItem() { IsError = t.IsError, LineNumber = t.LineNumber, Position = t.LinePosition, Message = t.Message})
                    .ToList();
                grids.Add(grid);
                tabControl.TabPages.Add(tabPage);
            }
            // Layout runs after every grid is bound, because the column lookups need the band
            // built from DisplayItem.
            LayoutGrids(grids);
        }

        public string ExportToCsv()
        {
            // Each log is written next to its source file; the first source file's directory is returned.
            var errorLogDirectory = string.Empty; // Will be set in the foreach
            foreach (var sourceFile in _sourceFiles)
            {
                if (string.IsNullOrEmpty(errorLogDirectory))
                {
                    errorLogDirectory = Path.GetDirectoryName(sourceFile);
                }

                var firstLine = "Id,IsError,IsWarning,LineNumber,Position,Message";
                // Boolean values are written as True or False. Id, line and position are not
                // quoted; only the cleaned message is.
                var parts = _allFailures
                    .Where(t => t.Source == sourceFile)
                    .Select(failure => failure.Id + "," + failure.IsError + "," + failure.IsWarning + "," + failure.LineNumber + "," + failure.LinePosition + ",\"" + CsvExportHelper.CleanMessage(failure.Message) + "\"");
                // Writes the log beside the source file and replaces any earlier log with the same
                // name.
                CsvExportHelper.ExportToCsv(Path.GetDirectoryName(sourceFile), sourceFile, firstLine, parts);
            }

            // Empty when there are no source files.
            return errorLogDirectory;
        }

        private static void LayoutGrids(IEnumerable<UltraGrid> grids)
        {
            foreach (var grid in grids)
            {
                grid.DisplayLayout.MaxRowScrollRegions = 1;
                grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
                grid.DisplayLayout.GroupByBox.Hidden = true;
                grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                grid.DisplayLayout.Override.RowSizing = RowSizing.AutoFixed;
                grid.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.True;
                grid.DisplayLayout.Bands[0].Override.RowSizing = RowSizing.AutoFree;
                grid.DisplayLayout.Override.RowSizingAutoMaxLines = 20;
                // Error rows get MistyRose and all other entries get LightGoldenrodYellow. The
                // null check skips rows that are not backed by a DisplayItem.
                grid.InitializeRow += (o, e) =>
                {
                    var displayItem = e.Row.ListObject as DisplayItem;
                    if (displayItem != null)
                    {
                        e.Row.Appearance.BackColor = displayItem.IsError
                            ? Color.MistyRose
                            : Color.LightGoldenrodYellow;
                    }
                };

                // Hidden but still bound, because the InitializeRow handler reads IsError through
                // ListObject.
                var isErrorColumn = grid.DisplayLayout.Bands[0].Columns["IsError"];
                isErrorColumn.Hidden = true;
                isErrorColumn.Width = 1;

                // Line and Pos are right-aligned like numbers and set to a width of 1.
                // ExtendLastColumn gives the remaining width to the last column.
                var lineColumn = grid.DisplayLayout.Bands[0].Columns["LineNumber"];
                lineColumn.Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnLineNumber", "Line");
                lineColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                lineColumn.Width = 1;

                var positionColumn = grid.DisplayLayout.Bands[0].Columns["Position"];
                positionColumn.Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnPosition", "Pos");
                positionColumn.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                positionColumn.Width = 1;

                var messageColumn = grid.DisplayLayout.Bands[0].Columns["Message"];
                messageColumn.Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnMessage", "Message");
                messageColumn.CellMultiLine = DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Row type for the grids; its property names are the column keys used in LayoutGrids.
        /// </summary>
        internal class DisplayItem
        {
            public bool IsError { get; set; }
            public int LineNumber { get; set; }
            public int Position { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Returns true at the first file that still has errors or warnings; warnings alone are
        /// enough. A file is not counted when IsSuccess reports that Validate did not succeed.
        /// Returns false when no validator was given.
        /// </summary>
        public bool Revalidate()
        {
            var isFileStillInvalid = false;
            SchemaValidationResult validationResult;
            if (_schemaValidator != null)
            {
                foreach (var sourceFile in _sourceFiles)
                {
                    // The file is read from disk again, so edits made since the first run are
                    // seen. A file that can no longer be opened makes File.OpenRead throw out of
                    // this method.
                    using (var file = File.OpenRead(sourceFile))
                    {
                        if (_schemaValidator.Validate(file, sourceFile).IsSuccess(out validationResult))
                        {
                            if (validationResult.HasWarnings || validationResult.HasErrors)
                            {
                                isFileStillInvalid = true;
                            }
                        }
                        file.Close();
                    }
                    if (isFileStillInvalid)
                        break;
                };
            }
            return isFileStillInvalid;
        }

        /// <summary>
        /// Always returns empty, in line with CanExportJson being false.
        /// </summary>
        public string ExportToJson(string pathToExport)
        {
            return string.Empty;
        }
    }
}
