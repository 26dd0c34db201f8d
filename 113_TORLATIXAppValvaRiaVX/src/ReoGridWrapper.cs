/*
 * Wraps a ReoGrid control that shows an Excel workbook, and turns marker text and VLOOKUP formulas
 * on its main sheet into dropdowns, input checks, lookups and values computed by event handlers.
 * The constructor reads custom number formats, and the cells that use them, straight from the
 * file's zip parts. TryLoadFile then loads the workbook, and the WorkbookLoaded handler does the
 * rest in a fixed order: read value lists from the "Listen" sheet, collect or restore the cell
 * markers, attach dropdowns, lookups and functions, run the lookups and the ExecuteFunction
 * handlers, and recalculate. Markers found on a first load are saved as text in Z1 of the lists
 * sheet, so a workbook that already carries them is restored from there instead of being scanned
 * again. After loading, edits on the main sheet re-run the RANGE checks and the lookups that
 * depend on the edited cell.
 */
using TORLATIX.Core.Logs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using unvell.ReoGrid;
using unvell.ReoGrid.CellTypes;
using unvell.ReoGrid.DataFormat;
using unvell.ReoGrid.Events;
using unvell.ReoGrid.Utility;


namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Dispose only detaches the handlers attached here; it does not dispose the control.
    /// </summary>
    public class ReoGridWrapper : IDisposable
    {
        private ILogger _logger = Logger.Get<ReoGridWrapper>(VXComponent.ValvaRiaVX);

        /// <summary>
        /// Target culture when date cells are re-formatted. It is kept in a field because
        /// TryLoadFile switches the thread culture to invariant while loading.
        /// </summary>
        private CultureInfo _currentCulture = CultureInfo.CurrentCulture;
        private ReoGridControl _control;
        private Worksheet _mainWorksheet;
        /// <summary>
        /// Value lists from the "Listen" sheet, keyed by their upper-cased name; each item is one
        /// row of that list.
        /// </summary>
        private Dictionary<string, List<ReogridValueListItem>> _reogridValueLists = new Dictionary<string, List<ReogridValueListItem>>();
        /// <summary>
        /// Only VLOOKUP cells whose formula yielded a trigger cell; each is re-run whenever its
        /// trigger cell changes.
        /// </summary>
        private List<ReogridVLookup> _vlookupCells = new List<ReogridVLookup>();
        /// <summary>
        /// Cells carrying a call marker such as RANGE(...); they are checked on edit and handed to
        /// ExecuteFunction after load.
        /// </summary>
        private List<ReogridFunction> _functions = new List<ReogridFunction>();

        /// <summary>
        /// Every marker found on a cell: the whole VLOOKUP formula, or the text inside braces. The
        /// key is the cell, so each cell holds at most one marker.
        /// </summary>
        private Dictionary<Cell, string> _methods = new Dictionary<Cell, string>();

        /// <summary>
        /// True when Z1 of the lists sheet already holds saved markers; this skips the scan of the
        /// main sheet.
        /// </summary>
        private bool _restore;
        private Cell _restoreCell;

        /// <summary>
        /// A handler may return a single ReogridFunctionReturnValue, a List of them to fill cells
        /// downward, or any other object, which is written to the cell as data.
        /// </summary>
        public delegate object FunctionHandler(ReogridFunction function);

        /// <summary>
        /// Raised once per registered function after each workbook load; ExecuteFunctions writes
        /// the return value into the sheet.
        /// </summary>
        public event FunctionHandler ExecuteFunction;

        /// <summary>
        /// The file is opened as a zip archive here, before the control loads it, so a file that is
        /// not a valid zip makes the constructor throw.
        /// </summary>
        public ReoGridWrapper(ReoGridControl control, string file)
        {
            _currentCulture = CultureInfo.CurrentCulture;

            ExcelReadCustomFormats(file);

            _control = control;
            // All further setup waits for the workbook to load, since the worksheets and their
            // cells only exist then.
            _control.WorkbookLoaded += OnGridWorkbookLoaded;
        }

        public bool TryLoadFile(string file, out Exception exception)
        {
            bool success = false;
            exception = null;

            // The invariant culture is in force only around the Load call. It is put back
            // afterwards whether loading succeeded or threw.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                _control.Load(file);
                success = true;
            }
            catch (Exception e)
            {
                _logger.Exception(e);
                // On failure the exception is both logged and handed to the caller, and the method
                // returns false.
                exception = e;
            }
            CultureInfo.CurrentCulture = _currentCulture;

            return success;
        }

        /// <summary>
        /// Custom number formats from styles.xml, with the style ids and grid positions that use
        /// them; filled once by the constructor.
        /// </summary>
        List<ExcelCustomFormat> _excelCustomFormats = new List<ExcelCustomFormat>();

        /// <summary>
        /// Works on the raw xlsx parts, because styles and cell style indexes are read from the XML
        /// itself. Example: numFmt 164 with format "0.0", and a counted xf at position 1 that uses
        /// 164, give format 164 the style id 1. A cell &lt;c r="B3" s="1"&gt; then adds (2, 1) to
        /// its Cells.
        /// </summary>
        private void ExcelReadCustomFormats(string file)
        {
            using (ZipArchive archive = ZipFile.OpenRead(file))
            {
                var styleEntry = archive.Entries.FirstOrDefault(t => t.FullName.Equals("xl/styles.xml", StringComparison.OrdinalIgnoreCase));
                if (styleEntry != null)
                {
                    using (var stream = styleEntry.Open())
                    {
                        XmlDocument doc = new XmlDocument();
                        // No external resources are fetched while parsing.
                        doc.XmlResolver = null;
                        doc.Load(stream);

                        // Two passes ensure every numFmt is known before cellXfs is matched
                        // against it, whatever order the two elements appear in.
                        for (int pass = 1; pass <= 2; pass++)
                        {
                            foreach (XmlNode xmlnode in doc.DocumentElement.ChildNodes)
                            {
                                if (pass == 1)
                                {
                                    if (xmlnode is XmlElement rootElement && rootElement.LocalName == "numFmts")
                                    {
                                        foreach (XmlNode node in rootElement.ChildNodes)
                                        {
                                            if (node is XmlElement numFmt && numFmt.LocalName == "numFmt")
                                            {
                                                _excelCustomFormats.Add(new ExcelCustomFormat(Convert.ToInt32(numFmt.GetAttribute("numFmtId")), numFmt.GetAttribute("formatCode")));
                                            }
                                        }
                                        continue;
                                    }
                                }
                                if (pass == 2)
                                {
                                    if (xmlnode is XmlElement rootElement && rootElement.LocalName == "cellXfs")
                                    {
                                        // The index counts only xf entries that carry numFmtId.
                                        // Its value becomes the style id that a cell's s attribute
                                        // is later compared with.
                                        int index = -1;
                                        foreach (XmlNode node in rootElement.ChildNodes)
                                        {
                                            if (node is XmlElement numFmt && numFmt.LocalName == "xf" && numFmt.HasAttribute("numFmtId"))
                                            {
                                                index++;
                                                var numFmtId = Convert.ToInt32(numFmt.GetAttribute("numFmtId"));
                                                // Built-in formats have no numFmt entry, so their xf
                                                // entries match nothing here.
                                                foreach (var format in _excelCustomFormats.Where(t => t.Id == numFmtId))
                                                {
                                                    format.StyleIds.Add(index);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // All style ids that lead to a custom format. Cells with any other style are not
                // recorded.
                List<int> customFormatIds = _excelCustomFormats.SelectMany(t => t.StyleIds).Distinct().ToList();

                // The first worksheet is found through the workbook's relationships; without such
                // an entry no cells are recorded.
                var sheet1Entry = FindFirstSheetEntry(archive);
                if (sheet1Entry != null)
                using (var stream = sheet1Entry.Open())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(stream);
                    foreach (XmlNode xmlnode in doc.DocumentElement.ChildNodes)
                    {
                        if (xmlnode is XmlElement rootElement && rootElement.LocalName == "sheetData")
                        {
                            // The row and column positions are taken from the "r" references, so
                            // they match the real grid coordinates that CustomNumFormat compares
                            // against even in a sparse sheet. Without a reference the element
                            // position is counted.
                            int rowIndex = -1;
                            foreach (XmlNode node in rootElement.ChildNodes)
                            {
                                if (node is XmlElement row && row.LocalName == "row")
                                {
                                    rowIndex++;
                                    // The 1-based r attribute of the row becomes a 0-based index;
                                    // for example, r="5" gives 4.
                                    if (int.TryParse(row.GetAttribute("r"), out int rowRef))
                                        rowIndex = rowRef - 1;
                                    int colIndex = -1;
                                    foreach (XmlNode colNode in row.ChildNodes)
                                    {
                                        if (colNode is XmlElement cell && cell.LocalName == "c")
                                        {
                                            colIndex++;
                                            // CellPosition parses the A1-style reference, so "C5"
                                            // gives column 2.
                                            if (!string.IsNullOrEmpty(cell.GetAttribute("r")))
                                                colIndex = new CellPosition(cell.GetAttribute("r")).Col;
                                            int styleIndex;
                                            if (int.TryParse(cell.GetAttribute("s"), out styleIndex) && customFormatIds.Contains(styleIndex))
                                            {
                                                foreach (var ecf in _excelCustomFormats)
                                                {
                                                    // A cell is added to every custom format whose style
                                                    // ids include its style.
                                                    if (ecf.StyleIds.Contains(styleIndex))
                                                        ecf.Cells.Add(new KeyValuePair<int, int>(rowIndex, colIndex));
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Only the first sheetData element is read.
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Locates the part of the first sheet listed in the workbook. The first sheet element's
        /// relationship id is looked up in workbook.xml.rels, and its Target is taken relative to
        /// xl/, or from the archive root when it starts with '/'. For example, Target
        /// "worksheets/sheet3.xml" gives "xl/worksheets/sheet3.xml". Without either file, or
        /// without a matching relationship, xl/worksheets/sheet1.xml is used. Null comes back when
        /// the chosen part does not exist.
        /// </summary>
        private static ZipArchiveEntry FindFirstSheetEntry(ZipArchive archive)
        {
            string target = "xl/worksheets/sheet1.xml";
            var workbookEntry = archive.Entries.FirstOrDefault(t => t.FullName.Equals("xl/workbook.xml", StringComparison.OrdinalIgnoreCase));
            var relsEntry = archive.Entries.FirstOrDefault(t => t.FullName.Equals("xl/_rels/workbook.xml.rels", StringComparison.OrdinalIgnoreCase));
            if (workbookEntry != null && relsEntry != null)
            {
                XmlDocument workbook = new XmlDocument();
                workbook.XmlResolver = null;
                using (var stream = workbookEntry.Open())
                    workbook.Load(stream);
                XmlDocument rels = new XmlDocument();
                rels.XmlResolver = null;
                using (var stream = relsEntry.Open())
                    rels.Load(stream);

                var sheet = workbook.GetElementsByTagName("*").OfType<XmlElement>().FirstOrDefault(t => t.LocalName == "sheet");
                // The relationship id attribute is matched by local name only, so its namespace
                // prefix does not matter.
                var relId = sheet?.Attributes.OfType<XmlAttribute>().FirstOrDefault(t => t.LocalName == "id")?.Value;
                var rel = rels.GetElementsByTagName("*").OfType<XmlElement>().FirstOrDefault(t => t.LocalName == "Relationship" && t.GetAttribute("Id") == relId);
                if (rel != null)
                {
                    string relTarget = rel.GetAttribute("Target");
                    target = relTarget.StartsWith("/") ? relTarget.TrimStart('/') : "xl/" + relTarget;
                }
            }
            return archive.Entries.FirstOrDefault(t => t.FullName.Equals(target, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// One numFmt entry. Id and Format come from styles.xml, StyleIds are the cellXfs positions
        /// that use it, and Cells holds 0-based (row, column) pairs of the cells styled with it.
        /// </summary>
        private class ExcelCustomFormat
        {
            public ExcelCustomFormat(int id, string format)
            {
                Id = id;
                Format = format;
            }

            public int Id { get; set; }
            public string Format { get; set; }
            public List<int> StyleIds { get; set; } = new List<int>();
            public List<KeyValuePair<int, int>> Cells { get; set; } = new List<KeyValuePair<int, int>>();
        }

        /// <summary>
        /// The order matters here. The lists sheet is read first because it decides whether markers
        /// are scanned or restored. Markers become dropdowns, lookups and functions only once both
        /// lists and markers exist.
        /// </summary>
        private void OnGridWorkbookLoaded(object sender, EventArgs e)
        {
            // Hauptarbeitsblatt
            _mainWorksheet = _control.CurrentWorksheet;
            _mainWorksheet.AfterCellEdit += OnWorksheetAfterCellEdit;
            _mainWorksheet.CellDataChanged += OnWorksheetCellDataChanged;

            // Zusatz
            Worksheet valueLists = _control.Worksheets.FirstOrDefault(t => t.Name.Equals("Listen", StringComparison.OrdinalIgnoreCase));
            // A workbook without a "Listen" sheet gets an empty one, so Z1 can always be read and
            // written.
            if(valueLists == null)
                valueLists = _control.NewWorksheet("Listen");
            // This call also sets _restoreCell and _restore from Z1, which the branch below
            // depends on.
            InitializeValuelists(valueLists);

            if(!_restore)
            {
                // Inhalt des HauptArbeitsblattes auswerten
                InitializeWorksheet(_control.CurrentWorksheet);

                // In Zelle Z1 die gefundenen Methoden ablegen
                _restoreCell.Data = string.Join("|", _methods.Select(t => t.Key.Address + "|" + t.Value));
            }
            else
            {
                // Methoden muessen noch angewand werden, die anderen Zellen wurden bereits ausgewertet
                var entries = Convert.ToString(_restoreCell.Data).Split('|');
                // Z1 holds address and marker pairs joined by '|', such as
                // "B2|RANGE(0,100)|C4|COLORS". Entries are therefore read two at a time: entry 0
                // is B2 and entry 1 is its marker.
                for (int i = 0; i < entries.Length; i += 2)
                {
                    string address = entries[i];
                    string function = entries[i + 1];
                    _methods.Add(_control.CurrentWorksheet.Cells[address], function);
                }
            }

            // Funktionen ausführen
            ApplyMethods();

            // Funktionen ausführen, die durch Eingabe getriggert werden
            _vlookupCells.ForEach(lookup =>
            {
                // Runs each lookup once with its trigger cell's current value, so results are
                // filled before any edit.
                TriggerVLookup(lookup.TriggerCell);
            });

            // Alle Funktionen ausführen
            ExecuteFunctions();

            // Workbook neu berechnen
            _mainWorksheet.Recalculate();
        }

        /// <summary>
        /// Reads blocks of rows by column A. A non-empty row at the top or after a blank one names
        /// a list, each following non-empty row is one item, and an empty cell in column A ends the
        /// block. Example: A1 "Colors", A2 "Red", A3 "Blue" and an empty A4 give the list "COLORS"
        /// with the items Red and Blue.
        /// </summary>
        private void InitializeValuelists(Worksheet worksheet)
        {
            _restoreCell = worksheet.Cells["Z1"];
            // Any non-empty text in Z1 counts as saved markers. On a fresh sheet, Z1 is set to an
            // empty string.
            _restore = !string.IsNullOrEmpty(Convert.ToString(worksheet.Cells["Z1"].Data));
            if(!_restore)
                _restoreCell.Data = string.Empty;

            string valueListName = null;
            for (int row = 0; row <= worksheet.MaxContentRow; row++)
            {
                string columnName = Convert.ToString(worksheet.Cells[row, 0].Data);
                if(valueListName == null && !string.IsNullOrEmpty(columnName))
                {
                    valueListName = columnName.ToUpper();
                    // A list name that repeats makes Dictionary.Add throw.
                    _reogridValueLists.Add(valueListName, new List<ReogridValueListItem>());
                }
                else if(string.IsNullOrEmpty(columnName))
                {
                    valueListName = null;
                }
                else
                {
                    List<string> values = new List<string>();
                    // An item's values run from column A up to the first empty cell. Column A is
                    // non-empty on item rows, so every item has at least one value for Text.
                    for (int col = 0; col <= worksheet.MaxContentCol; col++)
                    {
                        string s = Convert.ToString(worksheet.Cells[row, col].Data);
                        if (string.IsNullOrEmpty(s)) break;
                        values.Add(s);
                    }
                    _reogridValueLists[valueListName].Add(new ReogridValueListItem(values));
                }
            }
        }

        private void InitializeWorksheet(Worksheet worksheet)
        {
            // The range spans rows and columns 0 through the content maxima, so every cell that
            // may hold content is visited.
            RangePosition range = new RangePosition(0, 0, worksheet.MaxContentRow + 1, worksheet.MaxContentCol + 1);
            worksheet.IterateCells(range, (row, col, cell) =>
            {
                InitializeCell(cell);
                // Returning true keeps IterateCells going over the rest of the range.
                return true; // loop
            });
        }

        private void InitializeCell(Cell cell)
        {
            // VLOOKUP formulas are registered with their whole formula text. Any other cell is
            // checked for a brace marker and for a date format.
            if (cell.HasFormula && cell.Formula.StartsWith("VLOOKUP"))
            {
                RegisterMethod(cell, cell.Formula);
            }
            else
            {
                string data = Convert.ToString(cell.Data);
                if(data?.StartsWith("{") == true)
                {
                    // For example, "{ RANGE(0,100) }" becomes "RANGE(0,100)"; the cell's own data
                    // still keeps the braces.
                    data = data.Trim('{', '}', ' ');
                    RegisterMethod(cell, data);
                }

                // Date cells are moved to the current culture. If that fails, the saved format
                // args and data are written back.
                if (cell.DataFormat == CellDataFormatFlag.DateTime)
                {
                    object args = cell.DataFormatArgs;
                    object dataCopy = cell.Data;
                    
                    if(!TryReFormatDateTimeCell(cell))
                    {
                        // wenn nicht erfolgreich, reset
                        cell.Data = null;
                        cell.DataFormatArgs = args;
                        cell.Data = dataCopy;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the cell's text with its stored culture and exact format, or takes a DateTime as
        /// it is. It then stores the value under the current culture with the translated pattern.
        /// Empty text becomes null. A failed cast, an unknown culture name or text that does not
        /// match the format throws, is logged and yields false.
        /// </summary>
        private bool TryReFormatDateTimeCell(Cell cell)
        {
            try
            {
                var args = (DateTimeDataFormatter.DateTimeFormatArgs)cell.DataFormatArgs;
                // An empty culture name means the invariant culture, whose patterns
                // TranslateDateTimePattern leaves unchanged.
                var sourceCulture = !string.IsNullOrEmpty(args.CultureName) ? CultureInfo.GetCultureInfo(((DateTimeDataFormatter.DateTimeFormatArgs)cell.DataFormatArgs).CultureName) : CultureInfo.InvariantCulture;
                args = (DateTimeDataFormatter.DateTimeFormatArgs)cell.DataFormatArgs;
                var sourceFormat = args.Format;
                var destFormat = TranslateDateTimePattern(sourceCulture, sourceFormat);

                DateTime? value = null;
                if (cell.Data is string s)
                    value = !string.IsNullOrEmpty(s) ? DateTime.ParseExact(s, sourceFormat, sourceCulture) : default(DateTime?);
                else if (cell.Data is DateTime dt)
                    value = dt;

                cell.DataFormatArgs = new DateTimeDataFormatter.DateTimeFormatArgs()
                {
                    CultureName = _currentCulture.Name,
                    Format = destFormat
                };

                cell.Data = value;
                return true;
            }
            catch (Exception e)
            {
                _logger.Exception(e);
                return false;
            }
        }

        /// <summary>
        /// Maps a source pattern to the standard pattern of the same kind in the current culture.
        /// For example, the de-DE ShortDatePattern "dd.MM.yyyy" becomes "M/d/yyyy" under en-US. The
        /// first match in the order below wins. A custom pattern, or the invariant culture, returns
        /// the pattern unchanged.
        /// </summary>
        string TranslateDateTimePattern(CultureInfo sourceCulture, string sourceCultureFormat)
        {
            if (sourceCulture != CultureInfo.InvariantCulture)
            {
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.FullDateTimePattern)
                    return _currentCulture.DateTimeFormat.FullDateTimePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.LongDatePattern)
                    return _currentCulture.DateTimeFormat.LongDatePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.LongTimePattern)
                    return _currentCulture.DateTimeFormat.LongTimePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.MonthDayPattern)
                    return _currentCulture.DateTimeFormat.MonthDayPattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.RFC1123Pattern)
                    return _currentCulture.DateTimeFormat.RFC1123Pattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.ShortDatePattern)
                    return _currentCulture.DateTimeFormat.ShortDatePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.ShortTimePattern)
                    return _currentCulture.DateTimeFormat.ShortTimePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.SortableDateTimePattern)
                    return _currentCulture.DateTimeFormat.SortableDateTimePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.UniversalSortableDateTimePattern)
                    return _currentCulture.DateTimeFormat.UniversalSortableDateTimePattern;
                if (sourceCultureFormat == sourceCulture.DateTimeFormat.YearMonthPattern)
                    return _currentCulture.DateTimeFormat.YearMonthPattern;
            }
            return sourceCultureFormat;
        }

        /// <summary>
        /// A second marker for the same cell makes Dictionary.Add throw.
        /// </summary>
        private void RegisterMethod(Cell cell, string function)
        {
            _methods.Add(cell, function);
        }

        /// <summary>
        /// Dispatches each marker by its text. Anything containing VLOOKUP becomes a lookup,
        /// anything else with '(' becomes a function, and a bare name becomes a dropdown when a
        /// value list of that upper-cased name exists. Unknown bare names are left as they are.
        /// </summary>
        private void ApplyMethods()
        {
            foreach (var item in _methods)
            {
                var currentCell = item.Key;
                var currentFunction = item.Value;
                if (currentFunction.Contains("VLOOKUP"))
                    AppendVLookup(currentCell, currentFunction);
                else if (currentFunction.Contains("("))
                    AppendFunction(currentCell, currentFunction);
                else
                {
                    if (_reogridValueLists.TryGetValue(currentFunction.ToUpper(), out List<ReogridValueListItem> valuelist))
                    {
                        // The brace marker text is removed before the dropdown is set, so the cell
                        // starts empty; restored cells without braces keep their data.
                        if ((Convert.ToString(currentCell.Data) ?? string.Empty).StartsWith("{"))
                            currentCell.Data = null;
                        AppendValueList(currentCell, valuelist);
                    }
                }
            }
        }

        private void AppendVLookup(Cell cell, string vlookupCall)
        {
            var lookup = new ReogridVLookup(cell, vlookupCall);
            // A formula without '(' yields no trigger cell and is dropped.
            if (lookup.TriggerCell != null)
                _vlookupCells.Add(lookup);
        }

        private void AppendFunction(Cell cell, string functionCall)
        {
            _functions.Add(new ReogridFunction(cell, functionCall));
        }

        /// <summary>
        /// Looks up a list by name; a null or unknown name does nothing.
        /// </summary>
        private void AppendValueList(Cell cell, string valuelistName)
        {
            if (_reogridValueLists.TryGetValue(valuelistName?.ToUpper() ?? string.Empty, out List<ReogridValueListItem> valuelist))
            {
                AppendValueList(cell, valuelist);
            }
        }

        private void AppendValueList(Cell cell, List<ReogridValueListItem> valuelist)
        {
            // Only the first value of each item is offered in the dropdown.
            DropdownListCell dropdown = new DropdownListCell(valuelist.Select(t => t.Text));
            cell.Body = dropdown;
        }

        /// <summary>
        /// Any data change the main sheet reports re-runs the lookups bound to that cell.
        /// </summary>
        private void OnWorksheetCellDataChanged(object sender, CellEventArgs e)
        {
            TriggerVLookup(e.Cell);
        }

        private void OnWorksheetAfterCellEdit(object sender, CellAfterEditEventArgs e)
        {
            // The sheet is recalculated first so functions see current values. A RANGE check that
            // fails puts the cell's old data back in place of the edit. A true result keeps the
            // entered value. Any other non-null result replaces the entered value.
            e.Cell.Worksheet.Recalculate();

            // Example with RANGE(0,100): entering "50" yields 50.0, which replaces the entered
            // text, while "150" yields false and the old data stays. Functions other than RANGE
            // yield true and change nothing.
            foreach (ReogridFunction function in _functions.Where(t => t.Cell == e.Cell))
            {
                object newData = function.Evaluate(e.NewData);
                if(newData is bool check)
                {
                    if (!check)
                    {
                        e.NewData = e.Cell.Data;
                        continue;
                    }
                    continue;
                }
                if (newData != null)
                    e.NewData = newData;
            }

            // falls sich der Wert geändert hat, muss die VLOOKUP Funktion erneut getriggert werden.
            TriggerVLookup(e.Cell);
        }

        /// <summary>
        /// Every lookup bound to the cell is re-run with the cell's current data; cells without a
        /// lookup are ignored.
        /// </summary>
        private void TriggerVLookup(Cell triggerCell)
        {
            foreach (ReogridVLookup lookup in _vlookupCells.Where(t => t.TriggerCell == triggerCell))
            {
                lookup.Execute(triggerCell.Data);
            }
        }

        /// <summary>
        /// Each function goes to the ExecuteFunction handler. With several handlers only the last
        /// return value counts; with none the result is null, which clears the function cell.
        /// </summary>
        private void ExecuteFunctions()
        {
            foreach (var function in _functions)
            {
                object result = ExecuteFunction?.Invoke(function);

                List<ReogridFunctionReturnValue> values = result as List<ReogridFunctionReturnValue>;
                if (values != null)
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        // Element i goes i rows below the function cell in the same column, so
                        // element 0 lands in the function cell itself.
                        var cell = function.Cell.Worksheet.Cells[function.Cell.Row + i, function.Cell.Column];
                        SetValueFromFunctionValue(cell, values[i]);
                    }
                    continue;
                }

                var value = result as ReogridFunctionReturnValue;
                if (value != null)
                {
                    SetValueFromFunctionValue(function.Cell, value);
                }
                else
                    function.Cell.Data = result;
            }
        }

        /// <summary>
        /// The format is changed only when the handler supplies one; otherwise the cell keeps its
        /// format and only the data changes.
        /// </summary>
        private void SetValueFromFunctionValue(Cell cell, ReogridFunctionReturnValue result)
        {
            if (result.DataFormat != null)
            {
                cell.DataFormat = (CellDataFormatFlag)result.DataFormat;
                cell.DataFormatArgs = result.FormatArgs;
            }

            cell.Data = result.Data;
        }

        /// <summary>
        /// Formats a cell with the custom Excel format recorded for its position, or with an empty
        /// format when none is recorded. Negative values are shown as their absolute value in
        /// square brackets: -12.5 with "0.00" gives "[12.50]" in a culture that uses '.' as its
        /// decimal separator.
        /// </summary>
        private class CustomNumFormat : IDataFormatter
        {
            List<ExcelCustomFormat> _customFormats;
            Worksheet _worksheet;

            public CustomNumFormat(Worksheet worksheet, List<ExcelCustomFormat> customFormats)
            {
                _customFormats = customFormats;
                _worksheet = worksheet;
            }

            public string FormatCell(Cell cell)
            {
                string format = string.Empty;
                foreach (var item in _customFormats)
                {
                    // The first format whose Cells include the position wins.
                    if (item.Cells.Any(t => t.Key == cell.Row && t.Value == cell.Column))
                    {
                        format = item.Format;
                        break;
                    }
                }

                double value = cell.GetData<double>();

                if (value < 0)
                {
                    return string.Format("[{0}]", (-value).ToString(format));
                }
                return value.ToString(format);
            }

            public bool PerformTestFormat()
            {
                return true;
            }
        }

        /// <summary>
        /// Parses a marker such as "range(0, 100)" into Name "RANGE" and Parameters ["0", "100"].
        /// The name is the upper-cased text before the first '(', and the parameters are the
        /// comma-separated text up to the last ')'. A marker without '(', or one starting with it,
        /// is kept whole and not upper-cased as the name, with no parameters.
        /// </summary>
        public class ReogridFunction
        {
            /// <summary>
            /// Takes the marker from the cell's data; null data gives an empty name.
            /// </summary>
            public ReogridFunction(Cell cell) : this(cell, Convert.ToString(cell.Data ?? string.Empty))
            {
            }

            public ReogridFunction(Cell cell, string functionCall)
            {
                Cell = cell;

                string s = Convert.ToString(functionCall)?.Trim('{', '}', ' ') ?? string.Empty;
                if (s.IndexOf("(") > 0)
                {
                    Name = s.Substring(0, s.IndexOf("(")).ToUpper();
                    string parameters = s.Substring(s.IndexOf("(") + 1);
                    parameters = parameters.Substring(0, parameters.LastIndexOf(")"));
                    Parameters = parameters.Split(',').Select(t => t.Trim()).ToArray();
                }
                else
                {
                    Name = s;
                    Parameters = new string[0];
                }
            }

            public Cell Cell { get; private set; }
            public string Name { get; private set; }
            public string[] Parameters { get; private set; }

            /// <summary>
            /// Only RANGE checks anything. It returns the parsed number when the number lies within
            /// the two inclusive bounds, and false otherwise. Other names, and any exception such
            /// as missing bounds, return true, which accepts the edit.
            /// </summary>
            public object Evaluate(object data)
            {
                try
                {
                    if (Name == "RANGE")
                    {
                        if (double.TryParse(Convert.ToString(data) ?? string.Empty, out double result) && result >= double.Parse(Parameters[0]) && result <= double.Parse(Parameters[1]))
                        {
                            return result;
                        }
                        else
                            return false;
                    }
                    else
                        return true;
                }
                catch
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Lets an ExecuteFunction handler set a cell's format together with its data; a null
        /// DataFormat keeps the cell's format.
        /// </summary>
        public class ReogridFunctionReturnValue
        {
            public object Data { get; set; }
            public CellDataFormatFlag? DataFormat { get; set; }
            public object FormatArgs { get; set; }
        }

        /// <summary>
        /// One row of a value list. Values holds the row's cells from left to right, and Text is
        /// the first of them, which dropdowns show.
        /// </summary>
        private class ReogridValueListItem
        {
            public ReogridValueListItem(List<string> values)
            {
                Values = values.ToArray();
            }

            public string Text { get { return Values[0]; } }
            public string[] Values { get; set; }

            public void SetValue(int index, string value)
            {
                Values[index] = value;
            }

            public string GetValue(int index)
            {
                return Values[index];
            }
        }

        /// <summary>
        /// Mirrors a VLOOKUP formula in code. For example, "VLOOKUP(A1,LISTEN!A2:C10,3)" gives
        /// trigger A1, range A2 to C10 and ColumnIndex 3. Parameters are taken by position;
        /// LookupResultCell is set only when the formula has '('.
        /// </summary>
        private class ReogridVLookup
        {
            public ReogridVLookup(Cell cell) : this(cell, cell.Formula)
            {
            }

            public ReogridVLookup(Cell cell, string formula)
            {
                if(formula?.IndexOf("(") > 0)
                {
                    LookupResultCell = cell;

                    string function = formula.Substring(0, formula.IndexOf("(")).ToUpper();
                    string parameters = formula.Substring(formula.IndexOf("(") + 1);
                    parameters = parameters.Substring(0, parameters.LastIndexOf(")"));
                    string[] para = parameters.Split(',').Select(t => t.Trim()).ToArray();

                    TriggerCell = ReoGridWrapper.GetCell(cell.Worksheet, para[0]);
                    ReoGridWrapper.GetCellRange(cell.Worksheet, para[1], out Cell from, out Cell to);
                    ListRangeFrom = from;
                    ListRangeTo = to;
                    ColumnIndex = int.Parse(para[2]);
                }
                else
                {
                    TriggerCell = null;
                }
            }

            public Cell LookupResultCell { get; private set; }
            public Cell TriggerCell { get; set; }
            public Cell ListRangeFrom { get; set; }
            public Cell ListRangeTo { get; set; }
            public int ColumnIndex { get; set; }

            /// <summary>
            /// Scans the first column of the range row by row and writes the value at 1-based
            /// column ColumnIndex of the first matching row into the result cell. A range starting
            /// in column 0 with ColumnIndex 3 reads column 2. A null lookup value, or no match,
            /// writes NaN. Matching uses Equals, so types must agree too: the number 1 does not
            /// match the text "1".
            /// </summary>
            public void Execute(object lookupValue)
            {
                object result = double.NaN;
                if (lookupValue != null)
                {
                    for (int i = ListRangeFrom.Row; i <= ListRangeTo.Row; i++)
                    {
                        var c = ListRangeFrom.Worksheet.Cells[i, ListRangeFrom.Column].Data;
                        if (lookupValue.Equals(c))
                        {
                            result = ListRangeFrom.Worksheet.Cells[i, ListRangeFrom.Column + ColumnIndex - 1].Data;
                            break;
                        }
                    }
                }

                LookupResultCell.Data = result;
            }
        }

        /// <summary>
        /// Resolves "A1" on the given sheet, or "Sheet!A1" on the named sheet; the sheet name is
        /// upper-cased before the lookup.
        /// </summary>
        private static Cell GetCell(Worksheet worksheet, string reference)
        {
            if (reference.Contains("!"))
            {
                var wsName = reference.Substring(0, reference.IndexOf("!")).ToUpper();
                worksheet = worksheet.Workbook.Worksheets[wsName];
                reference = reference.Substring(reference.IndexOf("!") + 1);
            }
            return worksheet.Cells[reference];
        }

        /// <summary>
        /// Splits a reference such as "Sheet!A2:C10" into its two corner cells; a sheet prefix
        /// applies to both corners.
        /// </summary>
        private static void GetCellRange(Worksheet worksheet, string reference, out Cell rangeFrom, out Cell rangeTo)
        {
            if (reference.Contains("!"))
            {
                var wsName = reference.Substring(0, reference.IndexOf("!")).ToUpper();
                worksheet = worksheet.Workbook.Worksheets[wsName];
                reference = reference.Substring(reference.IndexOf("!") + 1);
            }

            string[] parts = reference.Split(':');
            rangeFrom = GetCell(worksheet, parts[0]);
            rangeTo = GetCell(worksheet, parts[1]);
        }

        /// <summary>
        /// Exports only the current worksheet; an existing file at the path is overwritten.
        /// </summary>
        public void SaveAsHtml(string outputFile)
        {
            using (var stream = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
            {
                _control.CurrentWorksheet.ExportAsHTML(stream);
            }
        }

        /// <summary>
        /// _mainWorksheet is set only once a workbook has loaded, so its handlers are detached only
        /// in that case.
        /// </summary>
        public void Dispose()
        {
            _control.WorkbookLoaded -= OnGridWorkbookLoaded;
            if (_mainWorksheet != null)
            {
                _mainWorksheet.AfterCellEdit -= OnWorksheetAfterCellEdit;
                _mainWorksheet.CellDataChanged -= OnWorksheetCellDataChanged;
            }
        }
    }
}
