/*
 * Writes delimited text to a newly created UTF-8 file, one line per call: WriteHeader writes a
 * header line, and either WriteValues overload writes a data line. Every field passes through
 * EscapeValue. The first WriteValues call fixes the column count that later calls must match.
 * Dispose must run to flush the text and release the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.Core
{
    public class CsvWriter : IDisposable
    {
        public string Separator = ",";

        private StreamWriter m_writer;
        private FileStream m_fileStream;

        /// <summary>
        /// Null until the first WriteValues call; both overloads share it, and WriteHeader neither
        /// sets nor checks it.
        /// </summary>
        private int? m_columnCount = null;

        public CsvWriter(string filePath)
        {
            m_fileStream = File.Create(filePath);
            m_writer = new StreamWriter(m_fileStream, Encoding.UTF8);
        }

        public void WriteHeader(IEnumerable<string> columns)
        {
            string header = string.Join(Separator, columns.Select(col => this.EscapeValue(col)));
            m_writer.WriteLine(header);
        }
        
        public void WriteValues(IEnumerable<object> columns)
        {
            if (!m_columnCount.HasValue)
                m_columnCount = columns.Count();

            // With three columns recorded, a later call with four throws, and nothing is written
            // for that call.
            if(m_columnCount != columns.Count())
                throw new Exception("In CSV file all values should have the same number of columns!");

            m_writer.WriteLine(string.Join(Separator, columns.Select(col => this.EscapeValue(col))));
        }

        public void WriteValues(System.Data.DataColumnCollection columns)
        {
            if (!m_columnCount.HasValue)
                m_columnCount = columns.Count;

            if (m_columnCount != columns.Count)
                throw new Exception("In CSV file all values should have the same number of columns!");

            // Writes each column's name, not row data, and this counts toward the same column
            // count as the other overload.
            m_writer.WriteLine(string.Join(Separator, columns.Cast<System.Data.DataColumn>().Select(col => this.EscapeValue(col.ColumnName))));
        }

        /// <summary>
        /// Null becomes an empty, unquoted field; anything else is quoted with inner quotes
        /// doubled, so He said "hi" is written as "He said ""hi""".
        /// </summary>
        string EscapeValue(object val)
        {
            if (val == null) return string.Empty;
            string strVal = val.ToString();
            return '"' + strVal.Replace("\"","\"\"") + '"';
        }


        #region [Cleanup]

        public void Dispose()
        {
            // The writer is closed before the stream so its buffered text is flushed into the file
            // first.
            m_writer?.Close();
            m_fileStream?.Close();

            m_writer?.Dispose();
            m_writer = null;

            m_fileStream?.Dispose();
            m_fileStream = null;
        }

        #endregion
    }
}
