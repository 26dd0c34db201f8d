/*
 * Pass-through IDataReader that forwards every member to a wrapped reader. Every member is
 * virtual, so a subclass can override only the getters it needs to change and inherit the rest.
 * The inner reader keeps the single cursor, so overridden and inherited members always see the
 * same current row. Besides the wrapped reader, the decorator keeps only a schema table captured
 * when it is built.
 */
using System;
using System.Data;

namespace Valvaria.Project.VxProjectBase.Helpers
{
    public class DataReaderDecorator : IDataReader
    {
        /// <summary>
        /// The constructor calls the inner reader's GetSchemaTable once, so that call's cost and
        /// any exception it throws happen at construction time.
        /// </summary>
        public DataReaderDecorator(IDataReader dataReader)
        {
            DataReader = dataReader;
            Schema = dataReader.GetSchemaTable();
        }

        protected IDataReader DataReader { get; }
        /// <summary>
        /// Nullable because GetSchemaTable may return null. The snapshot is never refreshed, so
        /// after NextResult it still describes the first result set.
        /// </summary>
        protected DataTable? Schema { get; }

        public virtual object this[int i] => DataReader[i];

        public virtual object this[string name] => DataReader[name];

        public virtual int Depth => DataReader.Depth;

        public virtual bool IsClosed => DataReader.IsClosed;

        public virtual int RecordsAffected => DataReader.RecordsAffected;

        public virtual int FieldCount => DataReader.FieldCount;

        /// <summary>
        /// Close and Dispose act only on the inner reader, which means the decorator and the
        /// wrapped reader share one lifetime.
        /// </summary>
        public virtual void Close()
        {
            DataReader.Close();
        }

        public virtual void Dispose()
        {
            DataReader.Dispose();
        }

        public virtual bool GetBoolean(int i)
        {
            return DataReader.GetBoolean(i);
        }

        public virtual byte GetByte(int i)
        {
            return DataReader.GetByte(i);
        }

        /// <summary>
        /// A null buffer is passed through unchanged; by the IDataReader convention, that call
        /// returns the field's length in bytes rather than copying data.
        /// </summary>
        public virtual long GetBytes(int i, long fieldOffset, byte[]? buffer, int bufferoffset, int length)
        {
            return DataReader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        public virtual char GetChar(int i)
        {
            return DataReader.GetChar(i);
        }

        public virtual long GetChars(int i, long fieldoffset, char[]? buffer, int bufferoffset, int length)
        {
            return DataReader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        public virtual IDataReader GetData(int i)
        {
            return DataReader.GetData(i);
        }

        public virtual string GetDataTypeName(int i)
        {
            return DataReader.GetDataTypeName(i);
        }

        public virtual DateTime GetDateTime(int i)
        {
            return DataReader.GetDateTime(i);
        }

        public virtual decimal GetDecimal(int i)
        {
            return DataReader.GetDecimal(i);
        }

        public virtual double GetDouble(int i)
        {
            return DataReader.GetDouble(i);
        }

        public virtual Type GetFieldType(int i)
        {
            return DataReader.GetFieldType(i);
        }

        public virtual float GetFloat(int i)
        {
            return DataReader.GetFloat(i);
        }

        public virtual Guid GetGuid(int i)
        {
            return DataReader.GetGuid(i);
        }

        public virtual short GetInt16(int i)
        {
            return DataReader.GetInt16(i);
        }

        public virtual int GetInt32(int i)
        {
            return DataReader.GetInt32(i);
        }

        public virtual long GetInt64(int i)
        {
            return DataReader.GetInt64(i);
        }

        public virtual string GetName(int i)
        {
            return DataReader.GetName(i);
        }

        public virtual int GetOrdinal(string name)
        {
            return DataReader.GetOrdinal(name);
        }

        /// <summary>
        /// This asks the inner reader each time, so after NextResult it can differ from the Schema
        /// snapshot taken in the constructor.
        /// </summary>
        public virtual DataTable? GetSchemaTable()
        {
            return DataReader.GetSchemaTable();
        }

        public virtual string? GetString(int i)
        {
            return DataReader.GetString(i);
        }

        public virtual object GetValue(int i)
        {
            return DataReader.GetValue(i);
        }

        /// <summary>
        /// The caller's array is filled in place, and the return value is the number of slots
        /// written.
        /// </summary>
        public virtual int GetValues(object[] values)
        {
            return DataReader.GetValues(values);
        }

        public virtual bool IsDBNull(int i)
        {
            return DataReader.IsDBNull(i);
        }

        public virtual bool NextResult()
        {
            return DataReader.NextResult();
        }

        /// <summary>
        /// Only the inner reader advances, so the decorator keeps no per-row state of its own to
        /// reset.
        /// </summary>
        public virtual bool Read()
        {
            return DataReader.Read();
        }
    }
}
