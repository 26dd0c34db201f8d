// The dBASE (.dbf) table files of the shape file exchanges (HADDMS, GDMS, shape file import and export),
// declared by no folder: written from their callers (HADDMS/Entities/DbfFileModel.cs, DbfExtension.cs,
// HADDMS/ImportHandlers/HaddmsShapeFilesGisDataValidationHandler.cs, FromShapeFiles/Export/DbfFileExportProvider.cs,
// FromShapeFiles/ImportHandler/SourceFileReaderService.cs). The file layout is dBASE III: a 32-byte header
// (version, date, record count, header and record length), one 32-byte descriptor per column, 0x0D, then
// fixed-width records, each led by a deletion flag, and 0x1A at the end. Character, numeric and date columns
// hold text; integer columns hold a 4-byte little-endian number.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF
{
    /// <summary>
    /// One column of a table: name, type, width in bytes and decimal places; Offset is filled by
    /// DbfHeader.AddColumn.
    /// </summary>
    public class DbfColumn
    {
        public enum DbfColumnType
        {
            Character,
            Numeric,
            Integer,
            Date,
            Float,
            Logical
        }

        public DbfColumn(string name, DbfColumnType type, int length, int decimalCount)
        {
            Name = name;
            ColumnType = type;
            // Integer columns always take 4 bytes and date columns 8, whatever length is passed;
            // other types keep the given width. Example: new DbfColumn("ID", Integer, 10, 0) gets
            // Length 4.
            Length = type == DbfColumnType.Integer ? 4 : type == DbfColumnType.Date ? 8 : length;
            DecimalCount = decimalCount;
        }

        public string Name { get; }

        public DbfColumnType ColumnType { get; }

        public int Length { get; }

        public int DecimalCount { get; }

        /// <summary>Position of the column's first byte in a record (after the deletion flag).</summary>
        internal int Offset { get; set; }

        /// <summary>
        /// One-letter type code written into the column descriptor; Character and any unlisted type
        /// give 'C'.
        /// </summary>
        internal char TypeCode
        {
            get
            {
                switch (ColumnType)
                {
                    case DbfColumnType.Numeric: return 'N';
                    case DbfColumnType.Integer: return 'I';
                    case DbfColumnType.Date: return 'D';
                    case DbfColumnType.Float: return 'F';
                    case DbfColumnType.Logical: return 'L';
                    default: return 'C';
                }
            }
        }

        /// <summary>
        /// Inverse of TypeCode for reading a descriptor, ignoring case; an unknown code is read as
        /// Character, so its bytes come back as text.
        /// </summary>
        internal static DbfColumnType FromTypeCode(char code)
        {
            switch (char.ToUpperInvariant(code))
            {
                case 'N': return DbfColumnType.Numeric;
                case 'I': return DbfColumnType.Integer;
                case 'D': return DbfColumnType.Date;
                case 'F': return DbfColumnType.Float;
                case 'L': return DbfColumnType.Logical;
                default: return DbfColumnType.Character;
            }
        }
    }

    /// <summary>
    /// Column list and record count of one table; the record and header lengths derived here set
    /// the byte positions DbfFile reads and writes at.
    /// </summary>
    public class DbfHeader
    {
        private readonly List<DbfColumn> m_columns = new List<DbfColumn>();

        public int RecordCount { get; internal set; }

        public int ColumnCount => m_columns.Count;

        public DbfColumn this[int index] => m_columns[index];

        /// <summary>Bytes of one record: the deletion flag and every column.</summary>
        internal int RecordLength => 1 + m_columns.Sum(c => c.Length);

        /// <summary>
        /// Fixed 32-byte block, one 32-byte descriptor per column and the 0x0D terminator. Example:
        /// two columns give 32 + 64 + 1 = 97.
        /// </summary>
        internal int HeaderLength => 32 + 32 * m_columns.Count + 1;

        /// <summary>Set once the header is on disk; columns can no longer be added then.</summary>
        internal bool Locked { get; set; }

        public void AddColumn(DbfColumn column)
        {
            if (Locked)
                throw new InvalidOperationException("Columns can only be added before the first record is written.");
            // The new column starts where the record ends so far, so the first column sits at
            // offset 1, after the deletion flag. Example: a 10-byte column and then an integer
            // column get offsets 1 and 11, and RecordLength becomes 15.
            column.Offset = RecordLength;
            m_columns.Add(column);
        }

        public IEnumerable<string> AllColumns()
        {
            return m_columns.Select(c => c.Name);
        }

        /// <summary>
        /// Name comparison ignores case; returns -1 when no column matches.
        /// </summary>
        public int FindColumn(string name)
        {
            return m_columns.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Values of one row, held as text for a given header; each assignment passes through Fit, so a
    /// stored value already has the column's format and fits its width.
    /// </summary>
    public class DbfRecord
    {
        private readonly DbfHeader m_header;
        private readonly string[] m_values;

        public DbfRecord(DbfHeader header)
        {
            m_header = header;
            m_values = new string[header.ColumnCount];
        }

        /// <summary>Index of the record in its file; -1 until it is read or written.</summary>
        public int RecordIndex { get; internal set; } = -1;

        /// <summary>
        /// The three Allow flags choose between shortening a value that does not fit and throwing;
        /// all are off by default.
        /// </summary>
        public bool AllowDecimalTruncate { get; set; }

        public bool AllowIntegerTruncate { get; set; }

        public bool AllowStringTurncate { get; set; }

        /// <summary>The column's value as text, trailing blanks kept; null for an empty numeric or date.</summary>
        public string this[int index]
        {
            get { return m_values[index]; }
            // Fit runs on assignment, so a bad value throws here and not when the record is
            // written.
            set { m_values[index] = Fit(m_header[index], value); }
        }

        public string this[string columnName]
        {
            get { return this[IndexOf(columnName)]; }
            set { this[IndexOf(columnName)] = value; }
        }

        public int FindColumn(string name)
        {
            return m_header.FindColumn(name);
        }

        public DbfColumn Column(int index)
        {
            return m_header[index];
        }

        /// <summary>
        /// Emptied values are written as blanks, or as 0 in integer columns.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < m_values.Length; i++)
                m_values[i] = null;
        }

        /// <summary>The record as column name -> value (text without trailing blanks, null when empty).</summary>
        public Dictionary<string, object> GetRecordData()
        {
            var data = new Dictionary<string, object>();
            for (int i = 0; i < m_values.Length; i++)
            {
                // Trailing blanks are cut so that fixed-width text compares by content; a value
                // that is empty after that becomes null.
                string value = m_values[i]?.TrimEnd();
                // Names that differ only in case give two keys; with equal names the later
                // column's value wins.
                data[m_header[i].Name] = string.IsNullOrEmpty(value) ? null : value;
            }
            return data;
        }

        private int IndexOf(string columnName)
        {
            int index = m_header.FindColumn(columnName);
            if (index < 0)
                throw new ArgumentException("The table has no column " + columnName + ".", nameof(columnName));
            return index;
        }

        /// <summary>
        /// Returns the text that ToBytes will store; null stays null.
        /// </summary>
        private string Fit(DbfColumn column, string value)
        {
            if (value == null)
                return null;
            switch (column.ColumnType)
            {
                case DbfColumn.DbfColumnType.Integer:
                    int number;
                    // Integers must parse in the invariant culture. With AllowIntegerTruncate a
                    // decimal text is cut toward zero, so "12.9" gives 12 and "-3.7" gives -3;
                    // otherwise a FormatException is thrown.
                    if (!int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        decimal rounded;
                        if (!AllowIntegerTruncate || !decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out rounded))
                            throw new FormatException("'" + value + "' is no integer for column " + column.Name + ".");
                        number = (int)decimal.Truncate(rounded);
                    }
                    return number.ToString(CultureInfo.InvariantCulture);
                case DbfColumn.DbfColumnType.Numeric:
                case DbfColumn.DbfColumnType.Float:
                    string text = value.Trim();
                    decimal dec;
                    if (text.Length > 0 && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out dec))
                    {
                        // Numbers are reformatted with the column's decimal places: 3.14159 with 2
                        // decimals gives "3.14". If that is too wide and AllowDecimalTruncate is
                        // set, the value is formatted again with Length - 2 significant digits:
                        // 1234.5678 in an 8-wide column with 4 decimals gives "1234.5678" (9
                        // characters), then "1234.57".
                        text = dec.ToString("F" + column.DecimalCount, CultureInfo.InvariantCulture);
                        if (text.Length > column.Length && AllowDecimalTruncate)
                            text = dec.ToString("G" + Math.Max(1, column.Length - 2), CultureInfo.InvariantCulture);
                    }
                    // Text that is not a number passes unchanged but must still fit; an overlong
                    // result throws OverflowException.
                    if (text.Length > column.Length)
                        throw new OverflowException("'" + value + "' does not fit the " + column.Length + " places of column " + column.Name + ".");
                    return text;
                // Character, date and logical values are only checked for length; with
                // AllowStringTurncate an overlong value is cut to its first Length characters.
                default:
                    if (value.Length > column.Length)
                    {
                        if (!AllowStringTurncate)
                            throw new OverflowException("'" + value + "' is longer than the " + column.Length + " characters of column " + column.Name + ".");
                        value = value.Substring(0, column.Length);
                    }
                    return value;
            }
        }

        /// <summary>
        /// Fills the values from one raw record, reading at each column's offset. Integer columns
        /// are decoded from their 4 bytes; character text keeps trailing blanks and drops NUL
        /// padding; other columns are trimmed, and blank ones become null.
        /// </summary>
        internal void Load(byte[] buffer, Encoding encoding)
        {
            for (int i = 0; i < m_values.Length; i++)
            {
                DbfColumn column = m_header[i];
                if (column.ColumnType == DbfColumn.DbfColumnType.Integer)
                {
                    m_values[i] = BitConverter.ToInt32(buffer, column.Offset).ToString(CultureInfo.InvariantCulture);
                    continue;
                }
                string text = encoding.GetString(buffer, column.Offset, column.Length);
                m_values[i] = column.ColumnType == DbfColumn.DbfColumnType.Character ? text.TrimEnd('\0') : text.Trim().Length == 0 ? null : text.Trim();
            }
        }

        internal byte[] ToBytes(Encoding encoding)
        {
            var buffer = new byte[m_header.RecordLength];
            // A blank first byte marks the record as not deleted.
            buffer[0] = (byte)' ';
            for (int i = 0; i < m_values.Length; i++)
            {
                DbfColumn column = m_header[i];
                if (column.ColumnType == DbfColumn.DbfColumnType.Integer)
                {
                    // A null integer is stored as 0; a non-null value has already passed Fit or
                    // came from Load, so it parses.
                    int number = m_values[i] == null ? 0 : int.Parse(m_values[i], CultureInfo.InvariantCulture);
                    BitConverter.GetBytes(number).CopyTo(buffer, column.Offset);
                    continue;
                }
                string value = m_values[i] ?? string.Empty;
                // Numbers are right-aligned, text and dates left-aligned, both padded with blanks.
                bool rightAligned = column.ColumnType == DbfColumn.DbfColumnType.Numeric || column.ColumnType == DbfColumn.DbfColumnType.Float;
                value = rightAligned ? value.PadLeft(column.Length) : value.PadRight(column.Length);
                byte[] bytes = encoding.GetBytes(value);
                // Only Length bytes are copied, so an encoding that needs more bytes than
                // characters cannot spill into the next column.
                Array.Copy(bytes, 0, buffer, column.Offset, Math.Min(bytes.Length, column.Length));
            }
            return buffer;
        }
    }

    /// <summary>
    /// Reads, appends and rewrites the records of one .dbf file through a single stream. Open comes
    /// first; Close writes a header for a table that has columns but no records.
    /// </summary>
    public class DbfFile
    {
        private readonly Encoding m_encoding;
        private FileStream m_stream;

        public DbfFile(Encoding encoding)
        {
            m_encoding = encoding;
            Header = new DbfHeader();
        }

        public DbfHeader Header { get; private set; }

        /// <summary>
        /// Opens the table. An existing file's header is read (Create and Truncate start an empty table
        /// whose columns are added before the first record is written).
        /// </summary>
        public void Open(string path, FileMode mode)
        {
            // FileMode.Open asks for read access only, so Write and Update on such a file cannot
            // write; the other modes ask for read-write access.
            m_stream = new FileStream(path, mode, mode == FileMode.Open ? FileAccess.Read : FileAccess.ReadWrite);
            Header = new DbfHeader();
            // A non-empty file takes its columns and record count from disk and is locked; an
            // empty one waits for AddColumn.
            if (m_stream.Length > 0)
                ReadHeader();
        }

        public DbfRecord Read(int index)
        {
            if (index < 0 || index >= Header.RecordCount)
                throw new ArgumentOutOfRangeException(nameof(index));
            var buffer = new byte[Header.RecordLength];
            // Records lie back to back after the header. Example: with a 97-byte header and
            // 15-byte records, index 2 starts at 97 + 30 = 127.
            m_stream.Position = Header.HeaderLength + (long)index * Header.RecordLength;
            ReadExactly(buffer);
            var record = new DbfRecord(Header) { RecordIndex = index };
            record.Load(buffer, m_encoding);
            return record;
        }

        /// <summary>Appends the record; with clearRecordAfterWrite its values are emptied for the next one.</summary>
        public void Write(DbfRecord record, bool clearRecordAfterWrite)
        {
            // The first write puts the header on disk and locks the column list.
            if (!Header.Locked)
                WriteHeader();
            // Appending starts at the old end-of-file marker, so each write overwrites the
            // previous 0x1A and places a new one after the record.
            m_stream.Position = Header.HeaderLength + (long)Header.RecordCount * Header.RecordLength;
            WriteRecord(record.ToBytes(m_encoding));
            m_stream.WriteByte(0x1A);
            Header.RecordCount++;
            // The header is rewritten after every record so that the stored count matches the
            // records on disk.
            WriteHeader();
            // Without clearing, the record keeps its new index so it can be passed to Update
            // later.
            if (clearRecordAfterWrite)
                record.Clear();
            else
                record.RecordIndex = Header.RecordCount - 1;
        }

        /// <summary>Writes a record that was read from this table back to its place.</summary>
        public void Update(DbfRecord record)
        {
            // Only indexes inside the table are accepted; a record that was never read or written
            // keeps -1 and is refused.
            if (record.RecordIndex < 0 || record.RecordIndex >= Header.RecordCount)
                throw new InvalidOperationException("Only a record read from the table can be updated.");
            m_stream.Position = Header.HeaderLength + (long)record.RecordIndex * Header.RecordLength;
            WriteRecord(record.ToBytes(m_encoding));
        }

        public void Close()
        {
            if (m_stream == null)
                return;
            // A new table with columns but no records still gets a header and an end marker, so
            // the file can be opened again; a read-only stream, a locked header or a table without
            // columns is left as it is.
            if (m_stream.CanWrite && !Header.Locked && Header.ColumnCount > 0)
            {
                WriteHeader();
                m_stream.Position = Header.HeaderLength;
                m_stream.WriteByte(0x1A);
            }
            m_stream.Dispose();
            m_stream = null;
        }

        private void WriteRecord(byte[] bytes)
        {
            m_stream.Write(bytes, 0, bytes.Length);
        }

        private void ReadHeader()
        {
            var fixedPart = new byte[32];
            m_stream.Position = 0;
            ReadExactly(fixedPart);
            // The record count sits at byte 4 and the header length at byte 8; the stored record
            // length is not read, because offsets are rebuilt from the column lengths.
            int recordCount = BitConverter.ToInt32(fixedPart, 4);
            int headerLength = BitConverter.ToInt16(fixedPart, 8);
            var descriptor = new byte[32];
            // Descriptors are read while a whole one fits inside the stated header length,
            // stopping at the 0x0D terminator.
            while (m_stream.Position + 32 <= headerLength)
            {
                ReadExactly(descriptor);
                if (descriptor[0] == 0x0D)
                    break;
                // A name takes up to 11 bytes and ends at the first NUL; without a NUL all 11
                // bytes are used.
                int nameLength = Array.IndexOf(descriptor, (byte)0, 0, 11);
                string name = Encoding.ASCII.GetString(descriptor, 0, nameLength < 0 ? 11 : nameLength);
                var type = DbfColumn.FromTypeCode((char)descriptor[11]);
                // Length and decimal count are single bytes at 16 and 17; AddColumn computes each
                // offset as the columns come in.
                Header.AddColumn(new DbfColumn(name, type, descriptor[16], descriptor[17]));
            }
            Header.RecordCount = recordCount;
            Header.Locked = true;
        }

        private void WriteHeader()
        {
            var today = DateTime.Today;
            var bytes = new byte[Header.HeaderLength];
            bytes[0] = 0x03;
            // Date of the last update, stored as years since 1900, month and day.
            bytes[1] = (byte)(today.Year - 1900);
            bytes[2] = (byte)today.Month;
            bytes[3] = (byte)today.Day;
            BitConverter.GetBytes(Header.RecordCount).CopyTo(bytes, 4);
            BitConverter.GetBytes((short)Header.HeaderLength).CopyTo(bytes, 8);
            BitConverter.GetBytes((short)Header.RecordLength).CopyTo(bytes, 10);
            for (int i = 0; i < Header.ColumnCount; i++)
            {
                DbfColumn column = Header[i];
                int at = 32 + 32 * i;
                byte[] name = Encoding.ASCII.GetBytes(column.Name ?? string.Empty);
                // At most 10 name bytes are written, so the 11th stays zero and ends the name when
                // it is read back.
                Array.Copy(name, 0, bytes, at, Math.Min(10, name.Length));
                bytes[at + 11] = (byte)column.TypeCode;
                bytes[at + 16] = (byte)column.Length;
                bytes[at + 17] = (byte)column.DecimalCount;
            }
            bytes[bytes.Length - 1] = 0x0D;
            m_stream.Position = 0;
            m_stream.Write(bytes, 0, bytes.Length);
            Header.Locked = true;
        }

        private void ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                // Stream.Read may return fewer bytes than asked for, so the read loops; 0 means
                // the file ended early.
                int n = m_stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    throw new EndOfStreamException("The dBASE file ends inside a record.");
                read += n;
            }
        }
    }
}

namespace ValvaRia.DBF
{
    /// <summary>The records of a .dbf table as column name to value, in file order (073's layer validation reads them).</summary>
    public static class DbfCommon
    {
        public static List<Dictionary<string, object>> GetAllDbfFileData(string file)
        {
            // Code page 1252 decodes the text; the file is opened read-only and closed even when a
            // read throws.
            var dbfFile = new TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF.DbfFile(Encoding.GetEncoding(1252));
            dbfFile.Open(file, FileMode.Open);
            try
            {
                return Enumerable.Range(0, dbfFile.Header.RecordCount).Select(i => dbfFile.Read(i).GetRecordData()).ToList();
            }
            finally
            {
                dbfFile.Close();
            }
        }
    }
}
