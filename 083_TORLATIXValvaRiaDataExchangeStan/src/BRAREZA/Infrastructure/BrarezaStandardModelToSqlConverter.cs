/*
 * Turns the list properties of a model object into Access INSERT statements and runs them against
 * an export database file. Each collection property that gets a name becomes a table, and each
 * item in it becomes one INSERT whose columns are the item's properties with a non-empty value.
 * When built with buildQueries set, the statements are made at once without knowing the file's
 * schema. Otherwise WriteCollectedDataInDatabase first reads the file's tables and columns and
 * then builds the statements, so only columns that exist in the file are used. Names come from
 * PacpNameAttribute by default, or from the attribute type passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    public class BrarezaStandardModelToSqlConverter<T> where T : class, new()
    {
        /// <summary>
        /// Attribute type that supplies table and column names; the constructor replaces it when a
        /// type is passed.
        /// </summary>
        private readonly Type properNameType = typeof(PacpNameAttribute);
        private T m_model;
        private readonly bool attributeRequired;
        /// <summary>
        /// Stays null until WriteCollectedDataInDatabase reads the schema; while it is null,
        /// CreateColumnValueDictionary accepts every column.
        /// </summary>
        private Dictionary<string, List<string>> m_tablesAndFieldNames;

        public List<string> InsertStatements { get; private set; }

        public BrarezaStandardModelToSqlConverter(T model, Type propertyNameType = null, bool buildQueries = true)
        {
            if (propertyNameType != null)
            {
                properNameType = propertyNameType;
            }

            // Only the DataExchangeName attribute makes the attribute mandatory; with it, unmarked
            // properties are left out as tables and as columns.
            if (propertyNameType == typeof(ValvaRia.DataExchange.Base.Infrastructure.DataExchangeName))
            {
                attributeRequired = true;
            }

            InsertStatements = new List<string>();
            m_model = model ?? new T();

            // Statements built here do not know the file's schema, so every named property with a
            // value becomes a column.
            if (buildQueries)
            {
                BuildSqlQuerys();
            }
        }

        private void BuildSqlQuerys()
        {
            if (m_model == null)
            {
                throw new ArgumentNullException(nameof(m_model), "Please use 'UseStandardModel' method before you try build querys");
            }

            // A property becomes a table only if it has a name, its type is a collection, and its
            // list holds at least one item.
            foreach (var prop in typeof(T).GetProperties())
            {
                var tableName = GetNameForProperty(prop);

                if (tableName == null)
                {
                    continue;
                }

                if (!(typeof(IEnumerable).IsAssignableFrom(prop.PropertyType)))
                {
                    continue;
                }

                var list = (IList)prop.GetValue(m_model, null);

                if (list == null || list.Count <= 0)
                {
                    continue;
                }

                var savedQueries = GetInsertStatements(list, tableName);
                InsertStatements.AddRange(savedQueries);
            }
        }

        /// <summary>
        /// Gets the shared provider for the file. If no statements exist yet, it loads the schema
        /// before building, so columns absent from the file are dropped. Returns true when the
        /// inserts affected at least one row.
        /// </summary>
        public bool WriteCollectedDataInDatabase(string exportFileName)
        {
            using (var db = MdbAccessProviderFactory.GetProvider(MdbAccessProviderFactory.DefaultAccessConnection, exportFileName))
            {
                if (InsertStatements == null || InsertStatements.Count == 0)
                {
                    CreateTablesAndFieldNames(db);
                    BuildSqlQuerys();
                }

                return db.ExecuteNonQuery(InsertStatements) > 0;
            }
        }

        private void CreateTablesAndFieldNames(IMdbAccessProvider prov)
        {
            m_tablesAndFieldNames = prov.GetTablesAndFieldNames();
        }

        /// <summary>
        /// The dictionary and the list both compare names case-sensitively, so a table that is
        /// missing or spelled with different case counts as having no columns.
        /// </summary>
        private bool HasColumn(string table, string column)
        {
            var result = false;

            if (m_tablesAndFieldNames.TryGetValue(table, out var columns))
            {
                result = columns.Contains(column);
            }

            return result;
        }

        /// <summary>
        /// Each item is read through its runtime type's properties. For example, an item with Name
        /// "A" and Count 3 gives "Insert into T ([Name], [Count]) Values ('A', '3')". Numbers are
        /// quoted as well, because only bools and dates get special handling.
        /// </summary>
        private IEnumerable<string> GetInsertStatements(IList collection, string tableName)
        {
            return collection.Cast<object>()
                             .Select(item => new { item = item, properties = item.GetType().GetProperties() })
                             .Select(a => CreateColumnValueDictionary(a.properties, a.item, tableName))
                             .Select(dict => new { dict, columns = string.Join(", ", dict.Keys) })
                             .Select(a => new { a, values = string.Join(", ", a.dict.Values) })
                             .Select(a => string.Format("Insert into {0} ({1}) Values ({2})", tableName, a.a.columns, a.values));
        }

        /// <summary>
        /// A property is left out if its value is empty, if it has no name, or if a known schema
        /// has no such column in this table. Column names are wrapped in brackets.
        /// </summary>
        private IDictionary<string, string> CreateColumnValueDictionary(PropertyInfo[] properties, object item, string tableName)
        {
            IDictionary<string, string> dict = new Dictionary<string, string>(properties.Length);
            foreach (var p in properties)
            {
                var value = p.GetValue(item, null);
                var valueForColumn = GetValueForProperty(value);

                if (string.IsNullOrEmpty(valueForColumn))
                {
                    continue;
                }

                var column = GetNameForProperty(p);

                if (column == null)
                {
                    continue;
                }

                if (m_tablesAndFieldNames == null || HasColumn(tableName, column))
                {
                    dict.Add($"[{column}]", valueForColumn);
                }
            }

            return dict;
        }

        /// <summary>
        /// Null values and values that format as an empty string return null, which drops the
        /// column. Apostrophes are doubled, so O'Brien becomes 'O''Brien'. Bools become unquoted
        /// true or false. Dates become #yyyy-MM-dd HH:mm:ss# literals. Everything else is formatted
        /// with the current culture and quoted.
        /// </summary>
        private string GetValueForProperty(object value)
        {
            var rawValue = value != null ? $"{value}".Replace("'", "''") : string.Empty;
            if (string.IsNullOrEmpty(rawValue))
            {
                return null;
            }

            if (value is bool)
            {
                return rawValue.ToLower();
            }

            if (value is DateTime)
            {
                return $"#{value:yyyy-MM-dd HH:mm:ss}#";
            }

            return $"'{rawValue}'";
        }

        /// <summary>
        /// A found attribute gives its Name, or the property name when Name is empty. With no
        /// attribute, the result is null when the attribute is mandatory and the property name
        /// otherwise.
        /// </summary>
        private string GetNameForProperty(PropertyInfo propertyInfo)
        {
            var pacpName = propertyInfo.GetCustomAttributes(properNameType, true).FirstOrDefault();

            if (pacpName != null)
            {
                if (properNameType == typeof(PacpNameAttribute))
                {
                    var attr = (PacpNameAttribute)pacpName;
                    return string.IsNullOrEmpty(attr.Name) ? propertyInfo.Name : attr.Name;
                }

                if (properNameType == typeof(ValvaRia.DataExchange.Base.Infrastructure.DataExchangeName))
                {
                    var attr = (ValvaRia.DataExchange.Base.Infrastructure.DataExchangeName)pacpName;
                    return string.IsNullOrEmpty(attr.Name) ? propertyInfo.Name : attr.Name;
                }
            }
            else if (attributeRequired)
            {
                return null;
            }

            return propertyInfo.Name;
        }
    }
}
