// Stand-in for the unvell.ReoGrid spreadsheet control: a plain stand-in that lets ValvaRia's work report
// editor run. The control loads a workbook's worksheets with their cells' values and formulas and saves them
// (ClosedXML reads and writes the xlsx); its worksheets keep the cell data, formats and formulas the code sets and
// give them back; a worksheet is shown as a simple grid of those values. No formula is calculated. Only the members
// ValvaRia calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using unvell.ReoGrid.CellTypes;
using unvell.ReoGrid.DataFormat;
using unvell.ReoGrid.Events;

namespace unvell.ReoGrid
{
    /// <summary>
    /// Each worksheet keeps its cells in one dictionary, keyed by the row shifted 20 bits left and
    /// or-ed with the column, and creates a cell the first time it is asked for. MaxContentRow and
    /// MaxContentCol count only cells with data or a formula, and Save, ExportAsHTML and the grid
    /// each walk from A1 to that corner. EditCell passes the value through AfterCellEdit, stores
    /// the handler's NewData (raising CellDataChanged if it differs), then rebuilds the grid.
    /// </summary>
    public enum CellDataFormatFlag
    {
        General,
        Number,
        DateTime,
        Percent,
        Currency,
        Text,
        Custom
    }

    public struct RangePosition
    {
        public RangePosition(int row, int col, int rows, int cols)
        {
            Row = row; Col = col; Rows = rows; Cols = cols;
        }

        public int Row { get; }
        public int Col { get; }
        public int Rows { get; }
        public int Cols { get; }
    }

    /// <summary>A cell's position, from its address ("B3": row 2, column 1).</summary>
    public struct CellPosition
    {
        public CellPosition(string address)
        {
            Worksheet.FromAddress(address, out int row, out int col);
            Row = row; Col = col;
        }

        public int Row { get; }
        public int Col { get; }
    }

    /// <summary>A column of a worksheet.</summary>
    public class Column
    {
        public int Index { get; set; }
        public ushort Width { get; set; }
    }

    public class Cell
    {
        private object m_data;

        internal Cell(Worksheet worksheet, int row, int column)
        {
            Worksheet = worksheet; Row = row; Column = column;
        }

        public Worksheet Worksheet { get; }
        public int Row { get; }
        public int Column { get; }

        /// <summary>The cell's address, e.g. "B3".</summary>
        public string Address => Worksheet.ToAddress(Row, Column);

        public object Data
        {
            get { return m_data; }
            set
            {
                if (Equals(m_data, value)) return;
                m_data = value;
                Worksheet.RaiseCellDataChanged(this);
            }
        }

        public string Formula { get; set; }
        public bool HasFormula => !string.IsNullOrEmpty(Formula);
        public CellDataFormatFlag DataFormat { get; set; }
        public object DataFormatArgs { get; set; }
        public ICellBody Body { get; set; }

        public T GetData<T>()
        {
            if (m_data is T value) return value;
            try { return (T)Convert.ChangeType(m_data, typeof(T), System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return default(T); }
        }

        /// <summary>
        /// This stub ignores DataFormat and DataFormatArgs and returns Convert.ToString of the raw
        /// data, unlike ReoGrid, which formats the display text by the cell's data format.
        /// </summary>
        public string DisplayText => m_data == null ? string.Empty : Convert.ToString(m_data);
    }

    public class Worksheet
    {
        private readonly Dictionary<long, Cell> m_cells = new Dictionary<long, Cell>();

        internal Worksheet(IWorkbook workbook, string name)
        {
            Workbook = workbook; Name = name;
            Cells = new CellCollection(this);
        }

        public string Name { get; set; }
        public IWorkbook Workbook { get; }
        public CellCollection Cells { get; }

        public int MaxContentRow => m_cells.Count == 0 ? 0 : m_cells.Values.Where(c => c.Data != null || c.HasFormula).Select(c => c.Row).DefaultIfEmpty(0).Max();
        public int MaxContentCol => m_cells.Count == 0 ? 0 : m_cells.Values.Where(c => c.Data != null || c.HasFormula).Select(c => c.Column).DefaultIfEmpty(0).Max();

        public event EventHandler<CellAfterEditEventArgs> AfterCellEdit;
        public event EventHandler<CellEventArgs> CellDataChanged;

        internal Cell GetCell(int row, int column)
        {
            long key = ((long)row << 20) | (uint)column;
            if (!m_cells.TryGetValue(key, out Cell cell)) m_cells[key] = cell = new Cell(this, row, column);
            return cell;
        }

        internal void RaiseCellDataChanged(Cell cell)
        {
            CellDataChanged?.Invoke(this, new CellEventArgs(cell));
        }

        /// <summary>Sets a cell as the user would and raises AfterCellEdit (its handler may change the new data).</summary>
        public void EditCell(Cell cell, object data)
        {
            var e = new CellAfterEditEventArgs(cell) { NewData = data };
            AfterCellEdit?.Invoke(this, e);
            cell.Data = e.NewData;
            (Workbook as ReoGridControl)?.ShowSheet();
        }

        /// <summary>Calls the iterator for each cell of the range; it returns false to stop.</summary>
        public void IterateCells(RangePosition range, Func<int, int, Cell, bool> iterator)
        {
            for (int row = range.Row; row < range.Row + range.Rows; row++)
                for (int col = range.Col; col < range.Col + range.Cols; col++)
                    if (!iterator(row, col, GetCell(row, col))) return;
        }

        /// <summary>No formula is calculated by this stand-in.</summary>
        public void Recalculate()
        {
        }

        /// <summary>Writes the worksheet's values as an HTML table.</summary>
        public void ExportAsHTML(Stream stream)
        {
            var html = new StringBuilder("<html><body><table border=\"1\">");
            for (int row = 0; row <= MaxContentRow; row++)
            {
                html.Append("<tr>");
                for (int col = 0; col <= MaxContentCol; col++)
                    html.Append("<td>").Append(System.Net.WebUtility.HtmlEncode(GetCell(row, col).DisplayText)).Append("</td>");
                html.Append("</tr>");
            }
            html.Append("</table></body></html>");
            byte[] bytes = Encoding.UTF8.GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        internal string ToAddress(int row, int column)
        {
            string letters = string.Empty;
            for (int c = column + 1; c > 0; c = (c - 1) / 26) letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + (row + 1);
        }

        internal static void FromAddress(string address, out int row, out int column)
        {
            int i = 0;
            column = 0;
            address = address.Replace("$", string.Empty).ToUpperInvariant();
            while (i < address.Length && char.IsLetter(address[i])) column = column * 26 + (address[i++] - 'A' + 1);
            column -= 1;
            row = int.Parse(address.Substring(i)) - 1;
        }

        public class CellCollection
        {
            private readonly Worksheet m_sheet;

            internal CellCollection(Worksheet sheet) { m_sheet = sheet; }

            public Cell this[int row, int column] => m_sheet.GetCell(row, column);

            public Cell this[string address]
            {
                get
                {
                    FromAddress(address, out int row, out int column);
                    return m_sheet.GetCell(row, column);
                }
            }
        }
    }

    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet this[string name] => this.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The spreadsheet control: shows the current worksheet's values in a simple grid.</summary>
    public class ReoGridControl : UserControl, IWorkbook
    {
        private readonly DataGridView m_view = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public ReoGridControl()
        {
            Controls.Add(m_view);
            Worksheets.Add(new Worksheet(this, "Sheet1"));
        }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        /// <summary>
        /// In this stub the current worksheet is always the first one and cannot be set, unlike
        /// ReoGrid, where any sheet can be made current.
        /// </summary>
        public Worksheet CurrentWorksheet => Worksheets.Count > 0 ? Worksheets[0] : null;
        public event EventHandler WorkbookLoaded;

        public ContextMenuStrip ColumnHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip LeadHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip RowHeaderContextMenuStrip { get; set; }
        public ContextMenuStrip SheetTabContextMenuStrip { get; set; }
        public string Script { get; set; }
        public bool SheetTabNewButtonVisible { get; set; }
        public bool SheetTabVisible { get; set; }
        public int SheetTabWidth { get; set; }
        public bool ShowScrollEndSpacing { get; set; }

        /// <summary>Creates a worksheet of that name and adds it to the workbook.</summary>
        public Worksheet NewWorksheet(string name)
        {
            var sheet = new Worksheet(this, name);
            Worksheets.Add(sheet);
            return sheet;
        }

        /// <summary>Loads the workbook's worksheets: each used cell's value (text, number, date) and formula.</summary>
        public void Load(string file)
        {
            Worksheets.Clear();
            using (var book = new ClosedXML.Excel.XLWorkbook(file))
                foreach (var xlSheet in book.Worksheets)
                {
                    Worksheet sheet = NewWorksheet(xlSheet.Name);
                    foreach (var xlCell in xlSheet.CellsUsed())
                    {
                        Cell cell = sheet.Cells[xlCell.Address.RowNumber - 1, xlCell.Address.ColumnNumber - 1];
                        // A formula cell gets only its formula and no value here, and Recalculate
                        // is empty, so its Data stays null and it shows blank, unlike ReoGrid,
                        // which calculates it.
                        if (xlCell.HasFormula) cell.Formula = xlCell.FormulaA1;
                        else cell.Data = xlCell.Value;
                    }
                }
            WorkbookLoaded?.Invoke(this, EventArgs.Empty);
            ShowSheet();
        }

        /// <summary>Saves the worksheets with their cells' data and formulas as an xlsx workbook.</summary>
        public void Save(string file)
        {
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                foreach (Worksheet sheet in Worksheets)
                {
                    var xlSheet = book.AddWorksheet(sheet.Name);
                    sheet.IterateCells(new RangePosition(0, 0, sheet.MaxContentRow + 1, sheet.MaxContentCol + 1), (row, col, cell) =>
                    {
                        if (cell.HasFormula) xlSheet.Cell(row + 1, col + 1).FormulaA1 = cell.Formula;
                        else if (cell.Data != null) xlSheet.Cell(row + 1, col + 1).Value = cell.Data;
                        return true;
                    });
                }
                book.SaveAs(file);
            }
        }

        internal void ShowSheet()
        {
            Worksheet sheet = CurrentWorksheet;
            m_view.Rows.Clear();
            m_view.Columns.Clear();
            for (int col = 0; col <= sheet.MaxContentCol; col++) m_view.Columns.Add("C" + col, sheet.Cells[0, col].Address.TrimEnd('1'));
            for (int row = 0; row <= sheet.MaxContentRow; row++)
                m_view.Rows.Add(Enumerable.Range(0, sheet.MaxContentCol + 1).Select(col => (object)sheet.Cells[row, col].DisplayText).ToArray());
        }
    }
}

namespace unvell.ReoGrid.Events
{
    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; }
    }

    public class CellAfterEditEventArgs : CellEventArgs
    {
        public CellAfterEditEventArgs(Cell cell) : base(cell) { }
        public object NewData { get; set; }
    }
}

namespace unvell.ReoGrid.CellTypes
{
    public interface ICellBody
    {
    }

    /// <summary>A cell that offers a list of values.</summary>
    public class DropdownListCell : ICellBody
    {
        public DropdownListCell(IEnumerable<string> candidates) { Candidates = candidates.ToList(); }
        public List<string> Candidates { get; }
    }
}

namespace unvell.ReoGrid.DataFormat
{
    public interface IDataFormatter
    {
        string FormatCell(Cell cell);
        bool PerformTestFormat();
    }

    public class DateTimeDataFormatter
    {
        public struct DateTimeFormatArgs
        {
            public string Format { get; set; }
            public string CultureName { get; set; }
        }
    }

    public class NumberDataFormatter
    {
        public struct NumberFormatArgs
        {
            public int DecimalPlaces { get; set; }
        }
    }
}

namespace unvell.ReoGrid.Actions { internal static class NamespaceMarker { } }
namespace unvell.ReoGrid.Formula { internal static class NamespaceMarker { } }
namespace unvell.ReoGrid.Utility { internal static class NamespaceMarker { } }
