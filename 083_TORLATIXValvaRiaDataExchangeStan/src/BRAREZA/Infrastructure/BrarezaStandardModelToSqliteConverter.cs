/*
 * Turns a model object whose public list properties each stand for a table into SQLite INSERT
 * statements, and writes them through the shared SQLite provider. The constructor picks the
 * attribute type that names tables and columns. By default it also builds the statements at once
 * from every non-empty IList property. WriteCollectedDataInDatabase builds them only when none
 * exist yet; in that case it first loads the target file's schema, so columns absent from the
 * database are left out. Each list item becomes one statement, with columns taken from its
 * non-empty property values as formatted by GetValueForProperty, and a DB_Version table in the
 * output is cleared before the inserts run.
 */
using System;
using JetBrains.Annotations;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    /// <summary>
    /// Converter which takes a standard BRAREZA like model (each table as a collection)
    /// and converts it into insert sql statements.
    /// </summary>
    public class BrarezaStandardModelToSqliteConverter<T>
        where T : class, new()
    {
        /// <summary>
        /// Attribute type looked up on properties to get table and column names; it defaults to
        /// PacpNameAttribute and is replaced by the constructor argument when one is given.
        /// </summary>
        private readonly Type properNameType = typeof(PacpNameAttribute);
        private const string TABLE_NAME_DB_VERSION = "DB_Version";

        private T m_model;
        /// <summary>
        /// When true, a property lacking the attribute gets no name and is skipped; it is set only
        /// when the attribute type is DataExchangeName.
        /// </summary>
        private readonly bool attributeRequired;

        /// <summary>
        /// Maps each table name to its column names as read from the target database; it stays null
        /// until WriteCollectedDataInDatabase loads it, and while it is null no column filtering
        /// happens.
        /// </summary>
        private Dictionary<string, List<string>> m_tablesAndFieldNames;

        /// <summary>
        /// Statements accumulate across BuildSqlQueries calls, because each call appends rather
        /// than replacing.
        /// </summary>
        public List<string> InsertStatements { get; private set; }

        public BrarezaStandardModelToSqliteConverter(T model, Type propertyNameType = null, bool buildQueries = true)
        {
            if (propertyNameType != null)
            {
                properNameType = propertyNameType;
            }

            // With DataExchangeName, only properties carrying that attribute take part, both as
            // tables on the model and as columns on the items.
            if (propertyNameType == typeof(DataExchangeName))
            {
                attributeRequired = true;
            }

            InsertStatements = new List<string>();
            // A null model is replaced by a fresh T, so only what T's default constructor puts
            // into its lists is converted.
            m_model = model ?? new T();

            // With buildQueries false, the statements are built later in
            // WriteCollectedDataInDatabase, once the database schema is known.
            if (buildQueries)
                BuildSqlQueries();
        }

        private void BuildSqlQueries()
        {
            if (m_model == null)
            {
                throw new ArgumentNullException(nameof(m_model), "Please use 'UseStandardModel' method before you try build querys");
            }

            foreach (PropertyInfo pInfo in typeof(T).GetProperties())
            {
                //Get Attribute
                string tableName = GetNameForProperty(pInfo);
                if (tableName == null)
                    continue;

                if (typeof(IEnumerable).IsAssignableFrom(pInfo.PropertyType))
                {
                    // Only IList values are read as tables; other enumerables such as text
                    // are ignored.
                    var t = pInfo.GetValue(m_model, null) as IList;
                    // A null or empty list produces no statements, so that table is left
                    // untouched.
                    if (t != null && t.Count > 0)
                    {
                        var insertStmts = this.GetInsertStatements(t, tableName);
                        InsertStatements.AddRange(insertStmts);
                    }
                }
            }
        }

        public bool WriteCollectedDataInDatabase(string exportFileName)
        {
            using (var prov = SqliteProviderFactory.GetProvider(exportFileName))
            {
                // Statements already built in the constructor are used as they are, without the
                // schema filter; only an empty list triggers reading the schema and building anew.
                if (InsertStatements == null || InsertStatements.Count == 0)
                {
                    // we want only the sql statements for insertion,
                    // so run all the conversions.
                    CreateTablesAndFieldNames(prov);

                    BuildSqlQueries();
                }

                // Works on a copy, so the prepended DELETE does not end up in InsertStatements for
                // later calls.
                var insertStatementsWithDeleteOld = new List<string>(InsertStatements);

                //prepend the deleteing of the existing db_version table, if there isit
                bool containsDbVersionEntry = InsertStatements.Any(t => t.IndexOf($" {TABLE_NAME_DB_VERSION} ", 0, StringComparison.InvariantCultureIgnoreCase) > 0);
                // Looks for the table name between spaces, as in "Insert into DB_Version (", where
                // it is found at index 11; the case-insensitive search also matches other casings.
                if (containsDbVersionEntry)
                {
                    insertStatementsWithDeleteOld.Insert(0, $"DELETE FROM {TABLE_NAME_DB_VERSION}");
                }

                // Returns true only when the statements changed at least one row in total; leaving
                // the using block disposes the provider, which closes its connection.
                return prov.ExecuteNonQuery(insertStatementsWithDeleteOld) > 0;
            }
        }

        private void CreateTablesAndFieldNames(ISqliteProvider prov)
        {
            m_tablesAndFieldNames = prov.GetTablesAndFieldNames();
        }

        private bool HasColumn(string table, string column)
        {
            // A table missing from the schema rejects every column, so its items yield empty
            // dictionaries and no statement.
            if (!m_tablesAndFieldNames.TryGetValue(table, out var fields))
            {
                return false;
            }

            return fields.Contains(column);
        }

        private IEnumerable<string> GetInsertStatements(IList collection, string tableName)
        {
            // Example: an item with Id = 5 and Name = "A" in table T gives Insert into T ([Id],
            // [Name]) Values ('5', 'A'), so numbers are quoted like text. Items whose dictionary
            // is empty are dropped. Columns and values come from the same dictionary, so they stay
            // paired.
            return collection
                .Cast<object>()
                .Select(item => CreateColumnValueDictionary(item, tableName))
                .Where(dict => dict.Count > 0)
                .Select(dict => new
                {
                    dict,
                    columns = string.Join(", ", dict.Keys),
                })
                .Select(a => new
                {
                    a.columns,
                    values = string.Join(", ", a.dict.Values),
                })
                .Select(a => string.Format("Insert into {0} ({1}) Values ({2})",
                                           tableName,
                                           a.columns,
                                           a.values)
                        );
        }

        private IDictionary<string, string> CreateColumnValueDictionary(object item, string tableName)
        {
            // Uses the runtime type of the item, so properties declared on a derived type are
            // included too.
            var pInfoCol = item.GetType().GetProperties();
            var dict = new Dictionary<string, string>(pInfoCol.Length);

            foreach (PropertyInfo pInfo in pInfoCol)
            {
                object value = pInfo.GetValue(item, null);

                string valStr = this.GetValueForProperty(value);
                // A null or empty value leaves the column out of the statement altogether.
                if (string.IsNullOrEmpty(valStr))
                    continue;

                // add surrounding quotes "[" "]" incase the item has a blank or space i.e. 'Physical Deviation' causes problem during converting
                string colName = GetNameForProperty(pInfo);
                if (colName == null)
                    continue;

                // If two properties resolve to the same column name, Add throws an
                // ArgumentException.
                if (m_tablesAndFieldNames == null || this.HasColumn(tableName, colName))
                    dict.Add(string.Format("[{0}]", colName), valStr);
            }

            return dict;
        }

        /// <summary>
        /// Converts value into a sql-compliant string value and wraps it in '
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private string GetValueForProperty(object value)
        {
            // Single quotes are doubled first, so the text it's ends up as 'it''s' in the
            // statement.
            string valueString = value != null
                                    ? Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''")
                                    : string.Empty;

            if (string.IsNullOrEmpty(valueString))
            {
                return null;
            }

            // Booleans come out unquoted, as true or false.
            if (value is bool)
            {
                return valueString.ToLowerInvariant();
            }

            if (value is DateTime)
            {
                // Dates keep only year, month and day as eight digits; the time part is dropped.
                return string.Format(CultureInfo.InvariantCulture, "'{0:yyyyMMdd}'", value);
            }

            if (value is TimeSpan)
            {
                // Only hours and minutes are kept: 1:05:30 gives '01:05', and days and seconds are
                // dropped.
                return string.Format(CultureInfo.InvariantCulture, "'{0:hh\\:mm}'", value);
            }

            if (value is Guid)
            {
                // Guids are wrapped in braces inside the quotes.
                return string.Format("'{{{0}}}'", valueString);
            }

            return string.Format("'{0}'", valueString);
        }

        private string GetNameForProperty(PropertyInfo propertyInfo)
        {
            // Attributes inherited from base declarations count as well; when there are several,
            // the first is used.
            var attributeObj = propertyInfo.GetCustomAttributes(properNameType, true).FirstOrDefault();

            if (attributeObj != null)
            {
                // An attribute with an empty Name falls back to the property name.
                if (properNameType == typeof(PacpNameAttribute))
                {
                    PacpNameAttribute attribute = (PacpNameAttribute)attributeObj;
                    if (!string.IsNullOrEmpty(attribute.Name))
                        return attribute.Name;
                    else
                        return propertyInfo.Name;
                }
                else if (properNameType == typeof(DataExchangeName))
                {
                    DataExchangeName attribute = (DataExchangeName)attributeObj;
                    if (!string.IsNullOrEmpty(attribute.Name))
                        return attribute.Name;
                    else
                        return propertyInfo.Name;
                }
            }
            else if (attributeRequired)
                return null;

            // Also reached when an attribute of a type other than the two handled above is found,
            // which then names the column after the property.
            return propertyInfo.Name;
        }
    }
}
