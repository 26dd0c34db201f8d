using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Represents a collection of database data, including field names and types, and provides methods to create a data collection from a <see cref="DbDataReader"/>.
/// </summary>
/// <remarks>
/// The <see cref="DbDataCollection"/> class inherits from <see cref="List{DbDataCollectionItem}"/> and adds additional properties for managing field names and types.
/// It provides a static method to create a data collection from a <see cref="DbDataReader"/> result set.
/// </remarks>
internal class DbDataCollection : List<DbDataCollectionItem>
{
    /// <summary>
    /// Gets or sets the list of field names.
    /// </summary>
    public List<string> FieldNames { get; set; } = new List<string>();

    /// <summary>
    /// Gets or sets the list of field types.
    /// </summary>
    public List<Type> FieldTypes { get; set; } = new List<Type>();

    /// <summary>
    /// Creates a new instance of <see cref="DbDataCollection"/> and populates it with data from the specified <see cref="DbDataReader"/>.
    /// </summary>
    /// <param name="dataReader">The data reader to read data from.</param>
    /// <param name="name">The name of the data collection.</param>
    /// <returns>A new instance of <see cref="DbDataCollection"/> containing the data from the data reader.</returns>
    public static DbDataCollection Create(DbDataReader dataReader, string name)
    {
        DbDataCollection ce = new DbDataCollection(name);

        for (int i = 0; i < dataReader.FieldCount; i++)
        {
            // Names are upper-cased so that item lookups, which also upper-case, work regardless
            // of case.
            ce.FieldNames.Add(dataReader.GetName(i).ToUpperInvariant());
            ce.FieldTypes.Add(dataReader.GetFieldType(i));
        }

        // This reads the reader to its end, and every row is held in memory.
        while (dataReader.Read())
        {
            object[] data = new object[dataReader.FieldCount];
            // A new array per row is needed because each item keeps its own array.
            dataReader.GetValues(data);
            ce.Add(new DbDataCollectionItem(ce, data));
        }

        return ce;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DbDataCollection"/> class.
    /// </summary>
    public DbDataCollection() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="DbDataCollection"/> class with the specified name.
    /// </summary>
    /// <param name="name">The name of the data collection.</param>
    public DbDataCollection(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Gets or sets the name of the data collection.
    /// </summary>
    public string Name { get; set; }
}

/// <summary>
/// Represents an item in a <see cref="DbDataCollection"/>, encapsulating a row of data with associated field names and types.
/// </summary>
/// <remarks>
/// The <see cref="DbDataCollectionItem"/> class provides methods to check for null values and retrieve values based on field names.
/// It also includes private properties for accessing the associated <see cref="DbDataCollection"/> and the row of data.
/// </remarks>
internal class DbDataCollectionItem
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DbDataCollectionItem"/> class with the specified data collection and values.
    /// </summary>
    /// <param name="col">The data collection that contains this item.</param>
    /// <param name="values">The values for the item.</param>
    public DbDataCollectionItem(DbDataCollection col, object[] values)
    {
        Collection = col;
        Values = values;
    }

    /// <summary>
    /// Gets the data collection that contains this item.
    /// </summary>
    private DbDataCollection Collection { get; set; }

    /// <summary>
    /// Gets the values for this item.
    /// </summary>
    public object[] Values { get; set; }

    /// <summary>
    /// Determines whether the value of the specified field name is null.
    /// </summary>
    /// <param name="name">The field name.</param>
    /// <returns>True if the value is null; otherwise, false.</returns>
    public bool IsNull(string name)
    {
        string fieldName = name?.ToUpperInvariant();
        // An unknown name gives index -1, and Values[-1] throws IndexOutOfRangeException.
        int index = Collection.FieldNames.IndexOf(fieldName);
        return IsValueNull(Values[index]);
    }

    /// <summary>
    /// Determines whether the specified value is considered null.
    /// </summary>
    /// <param name="value">The value to check.</param>
    /// <returns>True if the value is null; otherwise, false.</returns>
    private static bool IsValueNull(object value)
    {
        // An empty string counts as null too, so a column holding "" reads back as default(T).
        return (value == DBNull.Value) || (value == null) || (Convert.ToString(value) == string.Empty);
    }

    /// <summary>
    /// Retrieves the value of the specified field name and converts it to the specified type.
    /// </summary>
    /// <typeparam name="T">The type to which the value should be converted.</typeparam>
    /// <param name="name">The field name.</param>
    /// <returns>The value of the specified field name as the specified type.</returns>
    /// <exception cref="ArgumentException">Thrown when the value cannot be converted to the specified type.</exception>
    public T GetValue<T>(string name)
    {
        string fieldName = name?.ToUpperInvariant();
        int index = Collection.FieldNames.IndexOf(fieldName);

        // A null value gives default(T): null for nullable or reference types, and 0 or false for
        // plain value types.
        if (IsValueNull(Values[index]))
            return default(T);

        // A Nullable<T> target is converted to its underlying type first, because
        // Convert.ChangeType can't produce a Nullable directly.
        Type val = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        return (T)Convert.ChangeType(Values[index], val);
    }
}
