/*
 * Buffers query results in memory and widens each buffered row with columns taken from further
 * readers, then serves the combined rows back through IDataReader. FromDataReader fills the buffer
 * first, with room reserved at the end of each row. Each AppendDataRecord call then writes one
 * data record's values into that reserved area, starting at the column count it notes on the first
 * run. Tables whose name ends with the continuous-defect suffix go through AppendDataRecord_CD
 * instead, which builds sequences, distances, lengths and change flags before writing. Reading
 * back uses Read to step a row cursor, and the typed getters cast from the current row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    public class DataProvider : IDataReader
    {
        #region Properties

        #region Implementation of IDataReader members

        /// <summary>
        /// Neither indexer is supported; values are reached through GetValues, GetValue or the
        /// typed getters.
        /// </summary>
        public object this[int i]
        {
            get { throw new NotSupportedException(); }
        }

        public object this[string name]
        {
            get { throw new NotSupportedException(); }
        }

        public int Depth
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsClosed
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Reports the number of buffered rows, not rows changed in a database.
        /// </summary>
        public int RecordsAffected
        {
            get { return m_valueRows.Count; }
        }

        public int FieldCount
        {
            get { return m_fields.Count; }
        }

        #endregion

        #region Other properties

        /// <summary>
        /// One-based position of the current row; 0 means Read has not yet been called.
        /// </summary>
        private int m_currentRow;

        /// <summary>
        /// Row that Read selected last. GetValues, IsDBNull and GetValue&lt;T&gt; read from it, so
        /// Read must come first.
        /// </summary>
        private object[] m_row;

        /// <summary>
        /// Result column names: the source reader's names followed by each appended record's names,
        /// added only on first runs.
        /// </summary>
        private List<string> m_fields = new List<string>();

        /// <summary>
        /// Buffered rows. Each array is longer than the source row, and AppendDataRecord writes
        /// into those extra slots.
        /// </summary>
        private List<object[]> m_valueRows = new List<Object[]>();

        #endregion

        #endregion


        #region Constructors


        public DataProvider()
        {
        }
        #endregion

        #region Public methods

        #region Fill with data

        /// <summary>
        /// Resets the cursor and appends every row of the source reader to the buffer. The source
        /// column names, translated through fieldNameTranslation where an entry exists, are added
        /// only when firstRunOnScope is set. Rows already buffered are kept.
        /// </summary>
        public void FromDataReader(IDataReader reader, int additionalFieldsCount, Dictionary<string, string> fieldNameTranslation, bool firstRunOnScope)
        {
            m_currentRow = 0;
            // Each row is sized for the source columns plus additionalFieldsCount slots, which
            // GetValues leaves null. For example, 4 source columns and 3 additional ones give
            // arrays of 7, with slots 4–6 free for appended records.
            int additionalCount = reader.FieldCount + additionalFieldsCount;

            //Fill the names in a list
            if (firstRunOnScope)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string fld = reader.GetName(i);
                    string val;
                    if ((fieldNameTranslation != null) && (fieldNameTranslation.TryGetValue(fld, out val)))
                    {
                        fld = val;
                    }
                    m_fields.Add(fld);
                }
            }

            //Fill the values in the list
            while (reader.Read())
            {
                Object[] values = new Object[additionalCount];

                //Get all the values in an object array
                reader.GetValues(values);
                m_valueRows.Add(values);
            }
        }

        /// <summary>
        /// Merges one data record's reader into the buffered rows. The start column is fixed on the
        /// first run and reused on later runs, so later runs must return the same columns.
        /// </summary>
        internal void AppendDataRecord(Scope.DataRecord dataRecord, IDataReader reader, bool firstRunOnScope)
        {
            if (firstRunOnScope)
            {
                // The record's values go right after all names collected so far. For example, with
                // 4 source names and an earlier record of 2, this record starts at column 6.
                dataRecord.ResultValueStartIndex = m_fields.Count;
            }

            if (dataRecord.Table.EndsWith(ContDefectData.TABLE_IDENTIFIER))
            {
                AppendDataRecord_CD(dataRecord, reader, firstRunOnScope);
                return;
            }

            if (firstRunOnScope)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    m_fields.Add(reader.GetName(i));
                }
            }

            while (reader.Read())
            {
                var reading = new object[reader.FieldCount];

                reader.GetValues(reading);
                var dpKey = reading[dataRecord.KeyConnectFieldId];
                // Every buffered row whose ScopeKeyFieldId column equals the record's
                // KeyConnectFieldId value receives a copy. Equals on boxed values matches only
                // values of the same type.
                foreach (var row in m_valueRows.Where(t => t[dataRecord.ScopeKeyFieldId].Equals(dpKey)))
                {
                    // The buffered row must have room from ResultValueStartIndex for the whole
                    // reading; otherwise Array.Copy throws.
                    Array.Copy(reading, 0, row, dataRecord.ResultValueStartIndex, reading.Length);
                }
            }
        }

        /// <summary>
        /// Adds contdefect specific properties to the results
        /// </summary>
        private void AppendDataRecord_CD(Scope.DataRecord dataRecord, IDataReader reader, bool firstRunOnScope)
        {
            // Letters come from the record's "NAME=value;" parameter string. A parameter that is
            // missing becomes "#UNSPECIFIED".
            string startLetter = AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "START");
            string changeLetter = AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "CHANGE");
            string endLetter = AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "END");
            // Numbering starts at 1 unless SEQUENCESTART gives an integer.
            int sequenceStart = Convert.ToInt32(AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "SEQUENCESTART"));

            List<ContDefectData> contDefectList = new List<ContDefectData>();

            // The reader is expected to have 17 columns. Columns 0 and 1 hold the observation and
            // inspection keys, 2 the distance, 3 the coded value, 5 the order, 6–7 the clock
            // positions, 8–9 the C values, 10–12 the Q values, 13–15 the O values and 16 the
            // opcode.
            object[] readBuffer = new object[17];
            while (reader.Read())
            {
                reader.GetValues(readBuffer);

                var cd = new ContDefectData();
                // Both keys must convert to a Guid; the nullable result is unwrapped with Value.
                cd.ObservationKey = TORLATIX.Core.CoreLib.ToGuid(readBuffer[0]).Value;
                cd.InspectionKey = TORLATIX.Core.CoreLib.ToGuid(readBuffer[1]).Value;
                if (!reader.IsDBNull(5))
                    cd.ObservationOrder = Convert.ToInt32(readBuffer[5]);
                if (!reader.IsDBNull(2))
                    cd.ObservationDistance = Convert.ToDouble(readBuffer[2]);

                string dbvalue = Convert.ToString(readBuffer[3]);

                // Prefixes are tested in the order start, change, end, and only the first that
                // matches sets a flag. For example, with START=B, CHANGE=C and END=F, the value
                // "C12" becomes a change.
                if (dbvalue.StartsWith(startLetter))
                    cd.IsStart = true;
                else if (dbvalue.StartsWith(changeLetter))
                    cd.IsChange = true;
                else if (dbvalue.StartsWith(endLetter))
                    cd.IsEnd = true;
                // The number is cut using the start letter's length for all three kinds, so "C12"
                // gives "12" when START is one letter long. A value shorter than the start letter
                // leaves Number null.
                if (dbvalue.Length >= startLetter.Length)
                    cd.Number = dbvalue.Substring(startLetter.Length);

                if (!reader.IsDBNull(16))
                    cd.Param_OpCode = Convert.ToString(readBuffer[16]);
                if (!reader.IsDBNull(6))
                    cd.Param_ClockPos1 = Convert.ToInt32(readBuffer[6]);
                if (!reader.IsDBNull(7))
                    cd.Param_ClockPos2 = Convert.ToInt32(readBuffer[7]);
                if (!reader.IsDBNull(8))
                    cd.Param_C1Value = Convert.ToDecimal(readBuffer[8]);
                if (!reader.IsDBNull(9))
                    cd.Param_C2Value = Convert.ToDecimal(readBuffer[9]);
                if (!reader.IsDBNull(10))
                    cd.Param_Q1Value = Convert.ToString(readBuffer[10]);
                if (!reader.IsDBNull(11))
                    cd.Param_Q2Value = Convert.ToString(readBuffer[11]);
                if (!reader.IsDBNull(12))
                    cd.Param_Q3Value = Convert.ToString(readBuffer[12]);
                if (!reader.IsDBNull(13))
                    cd.Param_O1Value = Convert.ToString(readBuffer[13]);
                if (!reader.IsDBNull(14))
                    cd.Param_O2Value = Convert.ToString(readBuffer[14]);
                if (!reader.IsDBNull(15))
                    cd.Param_O3Value = Convert.ToString(readBuffer[15]);

                contDefectList.Add(cd);
            }

            // Sequences are numbered separately for each inspection, and only within the
            // observations of that inspection.
            foreach (var curInsp in contDefectList.GroupBy(t => t.InspectionKey).ToList())
            {
                // Starts are numbered in ObservationOrder. For example, SEQUENCESTART=5 and three
                // starts give 5, 6 and 7. Observations never reached from a start keep
                // SequenceNumber 0.
                int sequenceInInsp = sequenceStart;
                //database does not provide an order, we calculate a sequence number here!!
                foreach (var startCD in curInsp.Where(t => t.IsStart).OrderBy(t => t.ObservationOrder).ToList())
                {
                    // End and changes are linked to a start only through an equal Number within
                    // the same inspection; the first end found is used.
                    var end = curInsp.Where(t => t.Number == startCD.Number && t.IsEnd).FirstOrDefault();
                    bool hasEnd = end != null;
                    var changes = curInsp.Where(t => t.Number == startCD.Number && t.IsChange).OrderBy(t => t.ObservationOrder).ToList();

                    startCD.SequenceNumber = sequenceInInsp;
                    startCD.DistanceInCD = 0;
                    startCD.StartDistance = startCD.ObservationDistance;
                    if (hasEnd)
                        startCD.EndDistance = end.ObservationDistance;
                    startCD.HasStart = true;
                    startCD.HasChange = changes.Count > 0;
                    startCD.HasEnd = hasEnd;

                    foreach (var curChange in changes)
                    {
                        curChange.SequenceNumber = sequenceInInsp;
                        curChange.StartDistance = startCD.ObservationDistance;
                        if (hasEnd)
                            curChange.EndDistance = end.ObservationDistance;
                        // Distances are measured from the start. For example, with the start at
                        // 10.0 and changes at 12.5 and 15.0, DistanceInCD becomes 2.5 and 5.0.
                        curChange.DistanceInCD = curChange.ObservationDistance - startCD.ObservationDistance;
                        curChange.HasStart = true;
                        curChange.HasChange = true;
                        curChange.HasEnd = hasEnd;
                    }

                    // Length is the largest offset among the changes and the end, or 0 if there
                    // are neither. Continuing the example, an end at 20.0 gives 10.0; with no end
                    // it gives 5.0.
                    double length = 0;
                    if (changes.Count > 0)
                    {
                        length = changes.Where(t => t.DistanceInCD.HasValue).Max(t => t.DistanceInCD.Value);
                    }
                    if (hasEnd)
                    {
                        end.SequenceNumber = sequenceInInsp;
                        end.StartDistance = startCD.ObservationDistance;
                        if (hasEnd)
                            end.EndDistance = end.ObservationDistance;
                        end.DistanceInCD = end.ObservationDistance - startCD.ObservationDistance;
                        end.HasStart = true;
                        end.HasChange = changes.Count > 0;
                        end.HasEnd = true;

                        if ((end.DistanceInCD.HasValue) && (end.DistanceInCD.Value > length))
                            length = end.DistanceInCD.Value;
                        // The end's own Length is its offset from the start, while the start and
                        // the changes receive the overall maximum.
                        end.Length = end.DistanceInCD;
                    }

                    startCD.Length = length;
                    changes.ForEach(t => t.Length = length);

                    sequenceInInsp++;
                }

                //Do a second run to check for changes in the opcode or observationnumbers within a sequence (is provided in the customerdata
                foreach (var key in curInsp.GroupBy(t => t.SequenceNumber).ToList())
                {
                    // Within each sequence, including the group of observations left at 0, items
                    // are ordered by ObservationOrder and each is compared with its predecessor.
                    // The first item's change flags stay false.
                    var items = key.OrderBy(t => t.ObservationOrder).ToList();
                    for (int scdi = 1; scdi < items.Count; scdi++)
                    {
                        ContDefectData pre = items[scdi - 1];
                        ContDefectData cur = items[scdi];
                        // Comparing with Equals works because the string getters never return null
                        // and the nullable values compare null to null as equal.
                        cur.IsOpCodeChange = !cur.Param_OpCode.Equals(pre.Param_OpCode);
                        cur.IsClockPosChange = !cur.Param_ClockPos1.Equals(pre.Param_ClockPos1) || !cur.Param_ClockPos2.Equals(pre.Param_ClockPos2);
                        cur.IsQuantChange = !cur.Param_O1Value.Equals(pre.Param_O1Value) || !cur.Param_O2Value.Equals(pre.Param_O2Value) || !cur.Param_O3Value.Equals(pre.Param_O3Value)
                                            || !cur.Param_Q1Value.Equals(pre.Param_Q1Value) || !cur.Param_Q2Value.Equals(pre.Param_Q2Value) || !cur.Param_Q3Value.Equals(pre.Param_Q3Value);
                    }
                }

            }


            if (firstRunOnScope)
            {

                // Names are taken from the record's configured fields, not from the reader's
                // columns.
                for (int i = 0; i < dataRecord.FieldCount; i++)
                {
                    m_fields.Add(dataRecord.Fields[i]);
                }
            }
            
            foreach (var obsCD in contDefectList)
            {
                // Only the first buffered row whose KeyConnectFieldId column equals the
                // observation's Guid is filled. Observations without such a row are dropped.
                var row = m_valueRows.Where(t => t[dataRecord.KeyConnectFieldId].Equals(obsCD.ObservationKey)).FirstOrDefault();
                if (row != null)
                {
                    Object[] values = new Object[dataRecord.FieldCount];
                    for (int i = 0; i < dataRecord.FieldCount; i++)
                    {
                        // Each configured field name is resolved to a property index; a name that
                        // is not in ALL_PROPERTIES gives null.
                        values[i] = obsCD.GetPropertyValue(ContDefectData.GetPropertyIndex(dataRecord.Fields[i]));
                    }
                    Array.Copy(values, 0, row, dataRecord.ResultValueStartIndex, values.Length);
                }
            }
        }

        const string CD_PARAM_UNSPECIFIED = "#UNSPECIFIED";
        /// <summary>
        /// Splits on ';', skips pieces without '=', and compares the trimmed part before the first
        /// '=' case-insensitively. The first match wins. For example, "start=B; END = F" gives "B"
        /// for START, "F" for END and "#UNSPECIFIED" for CHANGE.
        /// </summary>
        private string AppendDataRecord_CD_GetParameter(string parameters, string parameter)
        {
            string result = CD_PARAM_UNSPECIFIED;
            foreach (string s in parameters.Split(';'))
            {
                if (String.IsNullOrEmpty(s))
                    continue;
                if (!s.Contains("="))
                    continue;

                string p = s.Substring(0, s.IndexOf("=")).Trim().ToUpperInvariant();
                string v = s.Substring(s.IndexOf("=") + 1).Trim();

                if (p == parameter.ToUpperInvariant())
                {
                    result = v;
                    break;
                }
            }

            // Only the exact upper-case name triggers this step. A missing or non-integer value
            // becomes "1", so Convert.ToInt32 in the caller always receives digits.
            if (parameter == "SEQUENCESTART")
            {
                int i = 1;
                if (!int.TryParse(result, out i))
                    i = 1;
                result = i.ToString();
            }

            return result;
        }
        #endregion

        #region GetValue

        /// <summary>
        /// Unboxes the current row's value straight to T. Any failure, such as DBNull, a different
        /// boxed type (an int read as long) or a bad index, is swallowed and gives default(T).
        /// </summary>
        private T GetValue<T>(int i)
        {
            var value = default(T);
            try
            {
                value = (T)m_row[i];
            }
            catch
            {

            }
            return value;
        }

        /// <summary>
        /// Byte and char chunk reads are not supported, so GetBytes and GetChars always throw.
        /// </summary>
        private T GetValue<T>(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        private T GetValue<T>(int i, long fieldOffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion

        #region Implementation of IDataReader

        public void Close()
        {
        }

        /// <summary>
        /// Empties both buffers; the instance can then be filled again.
        /// </summary>
        public void Dispose()
        {
            m_fields.Clear();
            m_valueRows.Clear();
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        public string GetDataTypeName(int i)
        {
            throw new NotSupportedException();
        }

        public Type GetFieldType(int i)
        {
            throw new NotSupportedException();
        }

        public string GetName(int i)
        {
            return m_fields[i];
        }

        public int GetOrdinal(string name)
        {
            throw new NotSupportedException();
        }

        public DataTable GetSchemaTable()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies as many values as the shorter of the current row and the target array, and
        /// returns that count.
        /// </summary>
        public int GetValues(object[] values)
        {
            int cnt = m_row.Length;
            if (values.Length < cnt)
            {
                cnt = values.Length;
            }
            Array.Copy(m_row, values, cnt);
            return cnt;
        }

        /// <summary>
        /// Only an actual DBNull counts; a null slot left unfilled in a widened row returns false.
        /// </summary>
        public bool IsDBNull(int i)
        {
            return m_row[i] == DBNull.Value;
        }

        public bool NextResult()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Read the next line from the source ("m_currentRow" is a private row counter that gives the number of the row to return
        /// </summary>
        public bool Read()
        {
            // The counter is advanced before the check. With 2 buffered rows, the calls return
            // rows 1 and 2 and then false, and every later call also returns false.
            m_currentRow++;

            if (m_currentRow > m_valueRows.Count)
                return false;

            m_row = m_valueRows[m_currentRow - 1];

            return true;
        }

        #region GetX 

        public bool GetBoolean(int i)
        {
            return GetValue<bool>(i);
        }

        public byte GetByte(int i)
        {
            return GetValue<byte>(i);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return GetValue<long>(i, fieldOffset, buffer, bufferoffset, length);
        }

        public char GetChar(int i)
        {
            return GetValue<char>(i);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return GetValue<long>(i, fieldoffset, buffer, bufferoffset, length);
        }

        public DateTime GetDateTime(int i)
        {
            return GetValue<DateTime>(i);
        }

        public decimal GetDecimal(int i)
        {
            return GetValue<decimal>(i);
        }

        public double GetDouble(int i)
        {
            return GetValue<double>(i);
        }

        public float GetFloat(int i)
        {
            return GetValue<float>(i);
        }

        public Guid GetGuid(int i)
        {
            return GetValue<Guid>(i);
        }

        public Int16 GetInt16(int i)
        {
            return GetValue<Int16>(i);
        }

        public Int32 GetInt32(int i)
        {
            return GetValue<Int32>(i);
        }

        public Int64 GetInt64(int i)
        {
            return GetValue<Int64>(i);
        }

        public string GetString(int i)
        {
            return GetValue<String>(i);
        }

        public object GetValue(int i)
        {
            return GetValue<object>(i);
        }

        #endregion

        #endregion
    }
}
