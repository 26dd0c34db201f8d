// Stand-in for Infragistics.Documents.Excel (not served by any registry): workbooks, worksheets,
// rows, cells, cell formats and regions, kept in a ClosedXML workbook, which loads and saves
// the xlsx files.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Infragistics.Documents.Excel
{
    public enum WorkbookFormat { Excel97To2003, Excel97To2003Template, Excel2007, Excel2007MacroEnabled, Excel2007MacroEnabledTemplate, Excel2007Template, StrictOpenXml }

    public enum ExcelDefaultableBoolean { Default, True, False }

    public enum CellBorderLineStyle { Default, None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair }

    public enum HorizontalCellAlignment { Default, General, Left, Center, Right, Fill, Justify, CenterAcrossSelection, Distributed }

    public enum VerticalCellAlignment { Default, Top, Center, Bottom, Justify, Distributed }

    public partial class Workbook
    {
        internal readonly XLWorkbook Book;

        public Workbook() : this(new XLWorkbook()) { }

        private Workbook(XLWorkbook book)
        {
            Book = book;
            Worksheets = new WorksheetCollection(this);
        }

        public WorksheetCollection Worksheets { get; }

        public WorkbookFormat CurrentFormat { get; private set; } = WorkbookFormat.Excel2007;

        /// <summary>
        /// The format is only stored. Save always writes xlsx, whereas Infragistics writes the
        /// workbook in its current format, including the Excel 97-2003 binary format.
        /// </summary>
        public void SetCurrentFormat(WorkbookFormat format) => CurrentFormat = format;

        public static Workbook Load(string fileName) => new Workbook(new XLWorkbook(fileName));

        public static Workbook Load(string fileName, bool verifyFormat) => Load(fileName);

        public static Workbook Load(Stream stream) => new Workbook(new XLWorkbook(stream));

        /// <summary>Saves as xlsx (ClosedXML writes the Open XML formats only).</summary>
        public void Save(string fileName)
        {
            if (Book.Worksheets.Count == 0) Book.AddWorksheet("Sheet1");
            Book.SaveAs(fileName, new SaveOptions { ValidatePackage = false });
        }

        /// <summary>Saves as xlsx; the options (null: the defaults) add nothing the stand-in's writer uses.</summary>
        public void Save(string fileName, WorkbookSaveOptions saveOptions) => Save(fileName);

        public void Save(Stream stream)
        {
            if (Book.Worksheets.Count == 0) Book.AddWorksheet("Sheet1");
            Book.SaveAs(stream);
        }
    }

    public partial class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook _book;

        internal WorksheetCollection(Workbook book) { _book = book; }

        public int Count => _book.Book.Worksheets.Count;

        /// <summary>
        /// Each lookup wraps the sheet in a new Worksheet, so two reads of one sheet give different
        /// objects. Infragistics hands back the same instance each time.
        /// </summary>
        public Worksheet this[int index] => new Worksheet(_book, _book.Book.Worksheet(index + 1));

        public Worksheet this[string name] => new Worksheet(_book, _book.Book.Worksheet(name));

        public bool Exists(string name) => _book.Book.Worksheets.Contains(name);

        public Worksheet Add(string name) => new Worksheet(_book, _book.Book.AddWorksheet(name));

        public void Remove(Worksheet worksheet) => _book.Book.Worksheets.Delete(worksheet.Name);

        public IEnumerator<Worksheet> GetEnumerator() => _book.Book.Worksheets.Select(s => new Worksheet(_book, s)).ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Worksheet
    {
        internal readonly IXLWorksheet Sheet;

        internal Worksheet(Workbook workbook, IXLWorksheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Rows = new WorksheetRowCollection(this);
            Columns = new WorksheetColumnCollection(this);
            MergedCellsRegions = new WorksheetMergedCellsRegionCollection(this);
        }

        public Workbook Workbook { get; }

        public string Name { get => Sheet.Name; set => Sheet.Name = value; }

        public WorksheetRowCollection Rows { get; }

        public WorksheetColumnCollection Columns { get; }

        public WorksheetMergedCellsRegionCollection MergedCellsRegions { get; }

        public int Index => Sheet.Position - 1;
    }

    /// <summary>Rows by index; enumerating gives the rows that hold values.</summary>
    public partial class WorksheetRowCollection : IEnumerable<WorksheetRow>
    {
        private readonly Worksheet _sheet;

        internal WorksheetRowCollection(Worksheet sheet) { _sheet = sheet; }

        public WorksheetRow this[int index] => new WorksheetRow(_sheet, index);

        public IEnumerator<WorksheetRow> GetEnumerator() =>
            _sheet.Sheet.RowsUsed().Select(r => new WorksheetRow(_sheet, r.RowNumber() - 1)).ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class WorksheetRow
    {
        internal WorksheetRow(Worksheet sheet, int index)
        {
            Worksheet = sheet;
            Index = index;
            Cells = new WorksheetCellCollection(this);
        }

        public Worksheet Worksheet { get; }

        public int Index { get; }

        public WorksheetCellCollection Cells { get; }

        internal IXLRow Row => Worksheet.Sheet.Row(Index + 1);

        public double Height { get => Row.Height; set => Row.Height = value; }

        public bool Hidden { get => Row.IsHidden; set { if (value) Row.Hide(); else Row.Unhide(); } }

        public object GetCellValue(int columnIndex) => Cells[columnIndex].Value;

        public void SetCellValue(int columnIndex, object value) => Cells[columnIndex].Value = value;
    }

    /// <summary>Cells of a row by column index; enumerating gives the cells up to the last one used.</summary>
    public partial class WorksheetCellCollection : IEnumerable<WorksheetCell>
    {
        private readonly WorksheetRow _row;

        internal WorksheetCellCollection(WorksheetRow row) { _row = row; }

        public WorksheetCell this[int columnIndex] => new WorksheetCell(_row.Worksheet, _row.Index, columnIndex);

        public IEnumerator<WorksheetCell> GetEnumerator()
        {
            var last = _row.Row.LastCellUsed();
            int count = last == null ? 0 : last.Address.ColumnNumber;
            return Enumerable.Range(0, count).Select(i => this[i]).ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class WorksheetCell
    {
        private readonly Worksheet _sheet;

        internal WorksheetCell(Worksheet sheet, int rowIndex, int columnIndex)
        {
            _sheet = sheet;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        internal IXLCell Cell => _sheet.Sheet.Cell(RowIndex + 1, ColumnIndex + 1);

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public Worksheet Worksheet => _sheet;

        /// <summary>The value: text, number, date or boolean; null for an empty cell.</summary>
        public object Value
        {
            get => Cell.IsEmpty() ? null : Cell.Value;
            set
            {
                if (value == null || value is DBNull) Cell.Clear(XLClearOptions.Contents);
                else if (value is Guid || value is Enum || value is char) Cell.SetValue(value.ToString());
                else Cell.SetValue(value);
            }
        }

        public IWorksheetCellFormat CellFormat => new CellFormatOf(Cell.Style);

        public string GetText() => Cell.GetFormattedString();

        /// <summary>
        /// The mode is ignored, so both modes give the full formatted text. In Infragistics,
        /// AsDisplayed can instead give text that is cut or filled with number signs to fit the
        /// column width.
        /// </summary>
        public string GetText(TextFormatMode mode) => GetText();
    }

    public enum TextFormatMode { AsDisplayed, IgnoreCellWidth }

    public partial class WorksheetColumnCollection
    {
        private readonly Worksheet _sheet;

        internal WorksheetColumnCollection(Worksheet sheet) { _sheet = sheet; }

        public WorksheetColumn this[int index] => new WorksheetColumn(_sheet, index);
    }

    public partial class WorksheetColumn
    {
        private readonly Worksheet _sheet;

        internal WorksheetColumn(Worksheet sheet, int index) { _sheet = sheet; Index = index; }

        public int Index { get; }

        private IXLColumn Column => _sheet.Sheet.Column(Index + 1);

        /// <summary>Width in 1/256 of a character, as the callers give it.</summary>
        public int Width { get => (int)(Column.Width * 256); set => Column.Width = value / 256.0; }

        public bool Hidden { get => Column.IsHidden; set { if (value) Column.Hide(); else Column.Unhide(); } }

        public IWorksheetCellFormat CellFormat => new CellFormatOf(Column.Style);

        public void AutoFitWidth() => Column.AdjustToContents();
    }

    public partial class WorksheetRegion
    {
        public WorksheetRegion(Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            Worksheet = worksheet;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public Worksheet Worksheet { get; }
        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int LastRow { get; }
        public int LastColumn { get; }

        internal IXLRange Range => Worksheet.Sheet.Range(FirstRow + 1, FirstColumn + 1, LastRow + 1, LastColumn + 1);

        /// <summary>Makes the region an Excel table, the first row its header when headers is true.</summary>
        public void FormatAsTable(bool tableHasHeaders)
        {
            // This only bolds the first row and sets an autofilter, and no table object is
            // written. Infragistics adds a worksheet table over the region.
            var range = Range;
            if (tableHasHeaders) range.FirstRow().Style.Font.Bold = true;
            range.SetAutoFilter();
        }
    }

    public partial class WorksheetMergedCellsRegion : WorksheetRegion
    {
        internal WorksheetMergedCellsRegion(Worksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
            : base(worksheet, firstRow, firstColumn, lastRow, lastColumn) { }

        public object Value
        {
            get => Worksheet.Rows[FirstRow].Cells[FirstColumn].Value;
            set => Worksheet.Rows[FirstRow].Cells[FirstColumn].Value = value;
        }

        public IWorksheetCellFormat CellFormat => new CellFormatOf(Range.Style);
    }

    public partial class WorksheetMergedCellsRegionCollection
    {
        private readonly Worksheet _sheet;

        internal WorksheetMergedCellsRegionCollection(Worksheet sheet) { _sheet = sheet; }

        public WorksheetMergedCellsRegion Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            var region = new WorksheetMergedCellsRegion(_sheet, firstRow, firstColumn, lastRow, lastColumn);
            region.Range.Merge();
            return region;
        }
    }

    /// <summary>A colour as a cell format takes it.</summary>
    public partial class WorkbookColorInfo
    {
        public WorkbookColorInfo(Color color) { Color = color; }

        public Color? Color { get; }

        public static readonly WorkbookColorInfo Automatic = new WorkbookColorInfo(System.Drawing.Color.Empty);

        public static implicit operator WorkbookColorInfo(Color color) => new WorkbookColorInfo(color);

        internal XLColor ToXL() => Color == null || Color.Value.IsEmpty ? XLColor.NoColor : XLColor.FromColor(Color.Value);
    }

    public partial class CellFill
    {
        internal CellFill(Color color) { Color = color; }

        internal Color Color { get; }

        public static CellFill CreateSolidFill(Color color) => new CellFill(color);

        public static CellFill CreateSolidFill(WorkbookColorInfo color) => new CellFill(color.Color ?? System.Drawing.Color.Empty);
    }

    public partial interface IWorkbookFont
    {
        ExcelDefaultableBoolean Bold { get; set; }
        ExcelDefaultableBoolean Italic { get; set; }
        int Height { get; set; }
        string Name { get; set; }
        WorkbookColorInfo ColorInfo { get; set; }
    }

    public partial interface IWorksheetCellFormat
    {
        CellBorderLineStyle LeftBorderStyle { get; set; }
        CellBorderLineStyle RightBorderStyle { get; set; }
        CellBorderLineStyle TopBorderStyle { get; set; }
        CellBorderLineStyle BottomBorderStyle { get; set; }
        WorkbookColorInfo LeftBorderColorInfo { get; set; }
        WorkbookColorInfo RightBorderColorInfo { get; set; }
        WorkbookColorInfo TopBorderColorInfo { get; set; }
        WorkbookColorInfo BottomBorderColorInfo { get; set; }
        HorizontalCellAlignment Alignment { get; set; }
        VerticalCellAlignment VerticalAlignment { get; set; }
        ExcelDefaultableBoolean WrapText { get; set; }
        string FormatString { get; set; }
        CellFill Fill { get; set; }
        IWorkbookFont Font { get; }
    }

    /// <summary>A cell format over a ClosedXML style.</summary>
    internal sealed class CellFormatOf : IWorksheetCellFormat, IWorkbookFont
    {
        private readonly IXLStyle _style;
        /// <summary>
        /// Border styles and colours, alignments, fill and font colour are read back from this
        /// table, which lives only in this object. Every CellFormat property builds a new object,
        /// so a later read gives Default or null even after a set, where Infragistics gives the
        /// value that was set.
        /// </summary>
        private readonly Dictionary<string, object> _kept = new Dictionary<string, object>();

        public CellFormatOf(IXLStyle style) { _style = style; }

        private static XLBorderStyleValues Line(CellBorderLineStyle s) =>
            s == CellBorderLineStyle.Thin ? XLBorderStyleValues.Thin : s == CellBorderLineStyle.Medium ? XLBorderStyleValues.Medium
            : s == CellBorderLineStyle.Thick ? XLBorderStyleValues.Thick : s == CellBorderLineStyle.Dashed ? XLBorderStyleValues.Dashed
            : s == CellBorderLineStyle.Dotted ? XLBorderStyleValues.Dotted : s == CellBorderLineStyle.Double ? XLBorderStyleValues.Double
            : s == CellBorderLineStyle.Hair ? XLBorderStyleValues.Hair : XLBorderStyleValues.None;

        private T Kept<T>(string name) => _kept.TryGetValue(name, out var v) ? (T)v : default;

        public CellBorderLineStyle LeftBorderStyle { get => Kept<CellBorderLineStyle>(nameof(LeftBorderStyle)); set { _kept[nameof(LeftBorderStyle)] = value; _style.Border.LeftBorder = Line(value); } }
        public CellBorderLineStyle RightBorderStyle { get => Kept<CellBorderLineStyle>(nameof(RightBorderStyle)); set { _kept[nameof(RightBorderStyle)] = value; _style.Border.RightBorder = Line(value); } }
        public CellBorderLineStyle TopBorderStyle { get => Kept<CellBorderLineStyle>(nameof(TopBorderStyle)); set { _kept[nameof(TopBorderStyle)] = value; _style.Border.TopBorder = Line(value); } }
        public CellBorderLineStyle BottomBorderStyle { get => Kept<CellBorderLineStyle>(nameof(BottomBorderStyle)); set { _kept[nameof(BottomBorderStyle)] = value; _style.Border.BottomBorder = Line(value); } }
        public WorkbookColorInfo LeftBorderColorInfo { get => Kept<WorkbookColorInfo>(nameof(LeftBorderColorInfo)); set { _kept[nameof(LeftBorderColorInfo)] = value; _style.Border.LeftBorderColor = value.ToXL(); } }
        public WorkbookColorInfo RightBorderColorInfo { get => Kept<WorkbookColorInfo>(nameof(RightBorderColorInfo)); set { _kept[nameof(RightBorderColorInfo)] = value; _style.Border.RightBorderColor = value.ToXL(); } }
        public WorkbookColorInfo TopBorderColorInfo { get => Kept<WorkbookColorInfo>(nameof(TopBorderColorInfo)); set { _kept[nameof(TopBorderColorInfo)] = value; _style.Border.TopBorderColor = value.ToXL(); } }
        public WorkbookColorInfo BottomBorderColorInfo { get => Kept<WorkbookColorInfo>(nameof(BottomBorderColorInfo)); set { _kept[nameof(BottomBorderColorInfo)] = value; _style.Border.BottomBorderColor = value.ToXL(); } }

        public HorizontalCellAlignment Alignment
        {
            get => Kept<HorizontalCellAlignment>(nameof(Alignment));
            set
            {
                _kept[nameof(Alignment)] = value;
                // Fill, CenterAcrossSelection, Distributed and Default all fall to General here,
                // though Infragistics writes each of the first three as set.
                _style.Alignment.Horizontal = value == HorizontalCellAlignment.Center ? XLAlignmentHorizontalValues.Center
                    : value == HorizontalCellAlignment.Right ? XLAlignmentHorizontalValues.Right
                    : value == HorizontalCellAlignment.Left ? XLAlignmentHorizontalValues.Left
                    : value == HorizontalCellAlignment.Justify ? XLAlignmentHorizontalValues.Justify : XLAlignmentHorizontalValues.General;
            }
        }

        public VerticalCellAlignment VerticalAlignment
        {
            get => Kept<VerticalCellAlignment>(nameof(VerticalAlignment));
            set
            {
                _kept[nameof(VerticalAlignment)] = value;
                // Justify, Distributed and Default all become Bottom here, though Infragistics
                // writes Justify and Distributed as set.
                _style.Alignment.Vertical = value == VerticalCellAlignment.Center ? XLAlignmentVerticalValues.Center
                    : value == VerticalCellAlignment.Top ? XLAlignmentVerticalValues.Top : XLAlignmentVerticalValues.Bottom;
            }
        }

        public ExcelDefaultableBoolean WrapText
        {
            // A wrap set to False reads back as Default here, where Infragistics gives False.
            get => _style.Alignment.WrapText ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.Default;
            set => _style.Alignment.WrapText = value == ExcelDefaultableBoolean.True;
        }

        public string FormatString { get => _style.NumberFormat.Format; set => _style.NumberFormat.Format = value; }

        public CellFill Fill
        {
            get => Kept<CellFill>(nameof(Fill));
            set { _kept[nameof(Fill)] = value; _style.Fill.BackgroundColor = value == null ? XLColor.NoColor : XLColor.FromColor(value.Color); }
        }

        public IWorkbookFont Font => this;

        /// <summary>
        /// Bold and Italic set to False read back as Default here, where Infragistics gives False.
        /// </summary>
        ExcelDefaultableBoolean IWorkbookFont.Bold { get => _style.Font.Bold ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.Default; set => _style.Font.Bold = value == ExcelDefaultableBoolean.True; }
        ExcelDefaultableBoolean IWorkbookFont.Italic { get => _style.Font.Italic ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.Default; set => _style.Font.Italic = value == ExcelDefaultableBoolean.True; }
        /// <summary>Font height in twips (1/20 point).</summary>
        int IWorkbookFont.Height { get => (int)(_style.Font.FontSize * 20); set => _style.Font.FontSize = value / 20.0; }
        string IWorkbookFont.Name { get => _style.Font.FontName; set => _style.Font.FontName = value; }
        WorkbookColorInfo IWorkbookFont.ColorInfo { get => Kept<WorkbookColorInfo>("FontColor"); set { _kept["FontColor"] = value; _style.Font.FontColor = value.ToXL(); } }
    }
}

namespace Infragistics.Documents.Excel
{
    /// <summary>Options of saving a workbook (none the stand-in's writer uses).</summary>
    public class WorkbookSaveOptions
    {
    }

    public partial class WorksheetCell
    {
        /// <summary>Gives the cell a formula ("=SUM(A1:A3)"; the leading '=' may be left out); Excel computes it when the file is opened.</summary>
        public void ApplyFormula(string formula)
        {
            Cell.FormulaA1 = formula != null && formula.StartsWith("=") ? formula.Substring(1) : formula;
        }
    }
}
