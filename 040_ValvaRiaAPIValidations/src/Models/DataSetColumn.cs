using System.Data;

namespace ValvaRia.API.Validations.Models
{
    /// <summary>
    /// A named column of a data set row whose value a validation step reads.
    /// </summary>
    public abstract class DataSetColumn
    {
        protected DataSetColumn(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Reads the column's value from the row; false when the column is missing or its value
        /// has another type.
        /// </summary>
        public abstract bool TryReceiveValue(DataRow row);
    }

    /// <summary>
    /// A column with the value last read, typed as T.
    /// </summary>
    public class DataSetColumn<T> : DataSetColumn
    {
        public DataSetColumn(string name) : base(name)
        {
        }

        public T Value { get; private set; }

        public override bool TryReceiveValue(DataRow row)
        {
            var received = row.TryGetTypedValue(Name, out T value);
            Value = value;
            return received;
        }
    }
}
