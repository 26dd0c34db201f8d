/*
 * Carries what a query on one schema object needs: the selected properties, the OR-ed where
 * clauses and an ordering. It also holds the load counters that the typed subclass fills.
 * Selecting properties replaces the column set and invalidates the cached name list used for
 * lookups by name. Reset drops the query state and counters, and Dispose calls it before releasing
 * the provider and schema.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.UniDataProvider.DataCollection
{
    public abstract class UniCollection : IDisposable
    {
        /// <summary>
        /// Rows received so far; read through CountLoaded.
        /// </summary>
        internal int m_amountAlreadyLoaded = 0;
        /// <summary>
        /// Stays -1 until the total is known, and Count returns it as is.
        /// </summary>
        internal int m_amountItems = -1;
        internal UniDataProvider m_provider;

        List<Schema.UniSchemaProperty> m_selectProperties;
        List<String> m_selectPropertyNames;

        public UniCollection(UniDataProvider provider, Schema.UniSchemaObject schemaObject)
        {
            m_provider = provider;
            SchemaObject = schemaObject;
            // By default every schema property is selected.
            SelectProperties = SchemaObject.SchemaProperties;
            OrWheres = new List<UniWhere>();
        }

        internal List<Schema.UniSchemaProperty> CollectionProperties { get { return SelectProperties; } }
        /// <summary>
        /// Returns a position within the selected properties, not within the full schema. An exact
        /// match is tried first, then a case-insensitive one, and -1 means absent. For example,
        /// with Id and Name selected, the name NAME gives 1.
        /// </summary>
        internal int GetSchemaPropertyIndex(string name)
        {
            // The name list is built on first use and rebuilt after SelectProperties is replaced.
            if(m_selectPropertyNames==null)
            {
                m_selectPropertyNames = SelectProperties.Select(t => t.Name).ToList();
            }
            int index= m_selectPropertyNames.IndexOf(name);
            if(index<0)
            {
                index = m_selectPropertyNames.Select(t => t.ToUpper()).ToList().IndexOf(name.ToUpper());
            }

            return index;

        }

        internal UniDataProvider Provider { get { return m_provider; } }
        internal Schema.UniSchemaObject SchemaObject { get; set; }
        internal List<UniWhere> OrWheres { get; private set; }
        internal UniOrderBy OrderByObj { get; set; }

        public void Select(params string[] properties)
        {
            Select(properties.ToList());
        }
        /// <summary>
        /// Unknown names are skipped without error; the order given becomes the column order, and a
        /// name listed twice is added twice.
        /// </summary>
        public void Select(IEnumerable<string> properties)
        {
            // Assigning through the property also clears the cached name list.
            SelectProperties = new List<Schema.UniSchemaProperty>();
            foreach (var item in properties)
            {
                var prop = SchemaObject.SchemaProperties.FirstOrDefault(t => t.Name == item);
                if (prop == null)
                {
                    prop = SchemaObject.SchemaProperties.FirstOrDefault(t => t.Name.Equals(item, StringComparison.OrdinalIgnoreCase));
                }

                if (prop != null)
                {
                    SelectProperties.Add(prop);
                }
            }
        }
        /// <summary>
        /// Each call appends one clause to OrWheres.
        /// </summary>
        public void Where(UniWhere orWheres)
        {
            OrWheres.Add(orWheres);
        }

        public void OrderBy(UniOrderBy orderBy)
        {
            OrderByObj = orderBy;
        }
        public int  Count{get{return m_amountItems;} }
        public int  CountLoaded{get{return m_amountAlreadyLoaded;} }
        public bool IsLoading { get; internal set; }
        public bool IsLoaded { get; internal set; }
        public List<Schema.UniSchemaProperty> SelectProperties { get => m_selectProperties; set { m_selectProperties = value; m_selectPropertyNames = null; } }


        public void Dispose()
        {
            Reset();
            m_provider = null;
            SchemaObject = null;
        }

        /// <summary>
        /// The typed collection overrides this to clear its rows as well; the counters return to
        /// their initial 0 and -1.
        /// </summary>
        public virtual void Reset()
        {
            OrWheres?.Clear();
            OrWheres = null;
            OrderByObj = null;
            m_selectProperties = null;
            if (m_selectPropertyNames != null)
            {
                m_selectPropertyNames.Clear();
            }

            m_selectPropertyNames = null;
            m_amountAlreadyLoaded = 0;
            m_amountItems = -1;
        }
    }
}
