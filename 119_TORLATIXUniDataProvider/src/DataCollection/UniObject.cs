/*
 * Represents one row as an array of raw values attached to the collection that loaded it. Values
 * are reached by position or by property name, and names are resolved against the collection's
 * selected properties, so the array order follows that selection. A DBNull value is turned into
 * null the first time it is read. New<T> provides a compiled factory for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.UniDataProvider.DataCollection
{
    public class UniObject
    {
        public static class New<T> where T : UniObject
        {
            /// <summary>
            /// Built once per T; Expression.New needs a public parameterless constructor, otherwise
            /// the type initializer fails.
            /// </summary>
            public readonly static Func<T> Instance = Expression.Lambda<Func<T>>(Expression.New(typeof(T))).Compile();
        }

        UniCollection m_collection;
        object[] m_values = null;
        bool m_isLoaded;

        public UniObject()
        {
        }
        public UniObject(UniCollection collection)
        {
            m_collection = collection;
            // Sized from the full schema property count, although name lookups use the selected
            // properties.
            m_values = new object[m_collection.SchemaObject.SchemaProperties.Count];
        }

        public UniObject(UniCollection collection, object[] rawValues)
            : this(collection)
        {
            // Replaces the array just allocated by the this(collection) call.
            SetRawValues(rawValues);
        }
        internal void SetCollection(UniCollection collection)
        {
            m_collection = collection;
        }

        /// <summary>
        /// Pairs each selected property name with the value at the same index, so the values array
        /// must hold at least that many entries.
        /// </summary>
        public List<KeyValuePair<string, object>> ToDictionary()
        {
            List<KeyValuePair<string, object>> result = new List<KeyValuePair<string, object>>();

            for (int i = 0; i < m_collection.CollectionProperties.Count; i++)
            {
                result.Add(new KeyValuePair<string, object>(m_collection.CollectionProperties[i].Name, m_values[i]));
            }

            return result;
        }
        #region Raw Value handling

        internal void SetRawValues(object[] rawValues)
        {
            // Stores the caller's array itself, so later changes made through either side are
            // shared.
            m_values = rawValues;
            m_isLoaded = true;
        }
        internal object[] GetRawValues()
        {
            // Hands out a copy, so callers cannot change the row's values through it.
            var result = new object[m_values.Length];
            Array.Copy(m_values, result, m_values.Length);

            return result;
        }
        internal void ClearRawValues()
        {
            // Zeroes the array before dropping it, so a caller still holding the array sees nulls.
            Array.Clear(m_values, 0, m_values.Length);
            m_values = null;
        }
        #endregion Raw Value handling
        #region Value handling

        private int GetPropertyIndex(string name)
        {
            return m_collection.GetSchemaPropertyIndex(name);
        }

        public object this[int index]
        {
            get
            {
                // DBNull is replaced in the array itself, so later reads skip this check.
                if (m_values[index] == DBNull.Value)
                {
                    m_values[index] = null;
                }
                return m_values[index];
            }
            set
            {
                m_values[index] = value;
            }
        }

        public object this[string name]
        {
            get
            {
                // An unknown name resolves to -1, and the array access then throws.
                return this[GetPropertyIndex(name)];
            }
            set
            {
                this[GetPropertyIndex(name)] = value;
            }
        }

        public object GetPrimaryKey()
        {
            // Takes the first key property of the full schema, whose name must also be among the
            // selected properties for the lookup to find it; returns null when the schema has no
            // key.
            var property = m_collection.SchemaObject.SchemaProperties.FirstOrDefault(t => t.IsPrimaryKey);
            if (property == null)
            {
                return null;
            }

            return GetValue<object>(property.Name);
        }
        public T GetValue<T>(int index)
        {
            // A plain cast: a boxed int read as long throws InvalidCastException, and a null cast
            // to a value type throws.
            return (T)this[index];
        }

        public T GetValue<T>(string name)
        {
            return (T)this[name];
        }

        public void SetValue<T>(int index, T value)
        {
            this[index] = value;
        }
        public void SetValue<T>(string name, T value)
        {
            this[name] = value;

        }

        #endregion Value hanlding
        #region Collection
        /// <summary>
        /// Gets for a foreign key relation the collection of the referenced object
        /// </summary>
        public UniCollection GetReferredCollectionFor(string property)
        {
            // Matches the name exactly; an unknown name passes null on, and the overload throws
            // ArgumentNullException.
            return GetReferredCollectionFor(m_collection.SchemaObject.SchemaProperties.FirstOrDefault(t => t.Name == property));
        }

        public UniCollection GetReferredCollectionFor(Schema.UniSchemaProperty property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            return null;
        }

        #endregion Collection

    }
}
