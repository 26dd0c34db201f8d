/*
 * Shows BRAREZA validation results in Infragistics grids and exports them either as CSV logs, one
 * per source file, or as a single JSON file. The constructor keeps the result list and derives the
 * distinct source paths from it. Revalidate and ExportToCsv loop over those paths, while
 * FillValidation loops over the results themselves. FillValidation copies each error into a
 * DisplayItem row, then LayoutGrids styles every grid. LayoutGrids finds columns by DisplayItem
 * property name, so each grid's data source must be set before it runs. Revalidate runs the
 * validator over the source files again and reports whether any file still fails.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.ValidationResults
{
    /// <summary>
    /// Builds one grid tab per BRAREZA validation result. It can export JSON but cannot accept
    /// errors.
    /// </summary>
    internal class BrarezaValidationResultViewBuilder : IValidationResultViewBuilder
    {
        private static readonly TORLATIX.Core.Logs.ILogger logger = TORLATIX.Core.Logs.Logger.Get<BrarezaValidationResultViewBuilder>(TORLATIX.Core.Logs.VXComponent._VX_ValvaRiaDataExchangeUI);

        /// <summary>
        /// Passed to Translation.Txt together with each caption key; the third argument is the
        /// English fallback text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.ValidationResults.BrarezaValidationResultViewBuilder";
        private IEvteVik _validator;
        public bool CanAcceptErrors => false;
        public bool CanExportJson => true;

        private List<BrarezaValidationResult> _allFailures = new List<BrarezaValidationResult>();
        private List<string> _sourceFiles = new List<string>();

        public BrarezaValidationResultViewBuilder(IEvteVik validator, List<BrarezaValidationResult> allFailures)
        {
            _validator = validator;
            // The list is kept by reference, but the source paths below are computed once here, so
            // a result added to the list later is shown and exported to JSON but is not
            // revalidated or written to CSV.
            _allFailures = allFailures;
            _sourceFiles = _allFailures.Select(t => t.Source).Distinct().ToList();
        }

        public void FillValidation(TabControl tabControl)
        {
            var grids = new List<UltraGrid>();
            // Existing tabs are cleared so that calling this again replaces the view instead of
            // adding to it. Tabs are named by Source, so two results for the same file give two
            // tabs with the same name.
            tabControl.TabPages.Clear();
            foreach (var failure in _allFailures)
            {
                var tabPage = new TabPage();
                tabPage.Name = failure.Source;
                tabPage.Text = Path.GetFileName(failure.Source);
                var grid = new UltraGrid();
                tabPage.Controls.Add(grid);
                // The rows bound below have every leading and trailing brace trimmed from Id, so
                // {A1} is shown as A1.
                grid.Dock = DockStyle.Fill;
                // Note: The ToList method allocs a new copy of the List, but in this case this isn't a problem because it is necessary to have the DataSource as a separate copy of the original data
                grid.DataSource = failure.ValidationErrors
                    .Select(x => new DisplayItem
                    {
                        Id = x.Id.Trim(new char[] { '{', '}' }),
                        Entity = x.Entity,
                        Field = x.Field,
                        Value = x.Value,
                        Code = x.Code,
                        Message = x.Message
                    })
                    .ToList();
                grids.Add(grid);
                tabControl.TabPages.Add(tabPage);
            }
            // Layout runs only after every grid has its data source, because the column lookups
            // need the band built from DisplayItem.
            LayoutGrids(grids);
        }

        private static void LayoutGrids(IEnumerable<UltraGrid> grids)
        {
            foreach (var grid in grids)
            {
                grid.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.AllRowsInBand);

                grid.DisplayLayout.MaxRowScrollRegions = 1;
                grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
                grid.DisplayLayout.GroupByBox.Hidden = true;
                grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                grid.DisplayLayout.Override.RowSizing = RowSizing.AutoFixed;
                grid.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.True;
                // The band 0 setting lets each row grow to fit its text, up to the 20-line limit
                // set just below.
                grid.DisplayLayout.Bands[0].Override.RowSizing = RowSizing.AutoFree;
                grid.DisplayLayout.Override.RowSizingAutoMaxLines = 20;
                // Every BRAREZA row is shown in the error colour, since this view has no warnings.
                grid.InitializeRow += (o, e) =>
                {
                    e.Row.Appearance.BackColor = Color.MistyRose;
                };

                // Columns are looked up by DisplayItem property name, so renaming a property there
                // breaks these lookups. Code stays bound but is hidden.
                var codeColumn = grid.DisplayLayout.Bands[0].Columns["Code"];
                codeColumn.Hidden = true;
                codeColumn.Width = 1;

                // Captions are translated, with the English text as fallback. Id gets no caption
                // here.
                grid.DisplayLayout.Bands[0].Columns["Entity"].Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnEntity", "Entity");
                grid.DisplayLayout.Bands[0].Columns["Field"].Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnField", "Field");
                grid.DisplayLayout.Bands[0].Columns["Value"].Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnValue", "Value");

                var column = grid.DisplayLayout.Bands[0].Columns["Message"];
                column.Header.Caption = Translation.Txt(CLASS_NAME, "ResultGrid_ColumnMessage", "Message");
                column.CellMultiLine = DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Flat row type for the grids; its public property names become the column keys used in
        /// LayoutGrids.
        /// </summary>
        internal class DisplayItem
        {
            public string Id { get; set; }
            public string Entity { get; set; }
            public string Field { get; set; }
            public string Value { get; set; }
            public string Code { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Returns true as soon as one source file fails validation again, without checking the
        /// rest. Returns false when every file passes or when no validator was given.
        /// </summary>
        public bool Revalidate()
        {
            if (_validator != null)
            {
                foreach (var sourceFile in _sourceFiles)
                {
                    var validationResult = _validator.Validate(sourceFile, _validator.GetValidationFileName(sourceFile));
                    if (!validationResult.Valid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Wraps a value in double quotes and doubles any quote inside it, so commas and quotes
        /// survive in the CSV. For example, ab"c becomes "ab""c", and null becomes "".
        /// </summary>
        private static string QuoteCsvField(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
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

                var firstLine = "Id,Entity,Field,Value,Code,Message";
                // Errors from every result with this Source are merged into one log. The query is
                // lazy and only runs while CsvExportHelper writes the file.
                var parts = _allFailures
                    .Where(t => t.Source == sourceFile)
                    .SelectMany(failure => failure.ValidationErrors.Select(error =>
                    {
                        // The message is quoted and cleaned. Entity, Field and Value are quoted, and
                        // Id keeps its braces, unlike the grid, which trims them.
                        var row = error.Id + "," + QuoteCsvField(error.Entity) + "," + QuoteCsvField(error.Field) + "," + QuoteCsvField(error.Value) + "," + error.Code + ",\"" + CsvExportHelper.CleanMessage(error.Message) + "\"";
                        return row;
                    }));
                // The log is written into the source file's own directory and replaces any earlier
                // log with the same name.
                CsvExportHelper.ExportToCsv(Path.GetDirectoryName(sourceFile), sourceFile, firstLine, parts);
            }

            // Empty when there are no source files.
            return errorLogDirectory;
        }

        /// <summary>
        /// Returns the path on success. Returns empty when no path is given, or when serializing or
        /// writing throws; in that case the exception is logged, not rethrown. All results go into
        /// this one file.
        /// </summary>
        public string ExportToJson(string pathToExport)
        {
            string pathToReturn;
            if (!string.IsNullOrEmpty(pathToExport))
            {
                try
                {
                    string resultJsonText = JsonConvert.SerializeObject(_allFailures);
                    File.WriteAllText(pathToExport, resultJsonText);
                    pathToReturn = pathToExport;
                }
                catch (Exception ex)
                {
                    logger.Exception(ex, $"Cannot export to validation results");
                    pathToReturn = string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
            return pathToReturn;
        }
    }
}
