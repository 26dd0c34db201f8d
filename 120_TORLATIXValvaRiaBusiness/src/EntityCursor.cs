using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Reflection;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Moves through a query result one record at a time, using skip and take against a static
    /// query method of T that is found by name.
    /// </summary>
    public class EntityCursor<T> where T : BaseObjects, new()
    {
        protected ObjectContext m_entity;
        protected MethodInfo m_methodInfo;
        protected MethodInfo m_countInfo;

        protected string m_criteria;
        protected string m_orderBy;
        protected int    m_loadingLevel;
        private   int    m_currentLevel;
        private MergeOption m_mergeOption;

        protected int  m_skip = 0;
        protected int  m_take = 1;
        protected bool m_eof = true; 

        public EntityCursor()
        {
        }

        public EntityCursor( ObjectContext entity, string method, string criteria = null, string orderBy = null, int loadingLevel = 0)
        {
            m_entity = entity;
            // The method must be public static with the signature (context, criteria, orderBy,
            // skip, take) and return an array. Count must take (context, criteria).
            m_methodInfo = (typeof(T)).GetMethod(method, BindingFlags.Public | BindingFlags.Static);
            m_countInfo = (typeof(T)).GetMethod("Count", BindingFlags.Public | BindingFlags.Static);
            m_criteria = criteria;
            m_orderBy  = orderBy;
            m_loadingLevel = loadingLevel;
        }

        public bool EOF
        {
            get { return m_eof; }
            set { m_eof = value; }
        }

        /// <summary>
        /// Loads related references and collections up to m_loadingLevel levels deep. Collection
        /// items recurse, and m_currentLevel is reduced afterwards, so later siblings load to the
        /// same depth.
        /// </summary>
        private void LazyLoad(EntityObject item)
        {
            if (m_currentLevel < m_loadingLevel)
            {
                m_currentLevel++;
                
                foreach (PropertyInfo pi in item.GetType().GetProperties().Where(pi => pi.PropertyType.BaseType == typeof(EntityReference) ||
                                                                                       (pi.PropertyType.IsGenericType 
                                                                                          && pi.PropertyType.GetGenericTypeDefinition() == typeof(EntityCollection<>))))
                {
                    if (pi.PropertyType.BaseType.Equals(typeof(EntityReference)))
                    {
                        EntityReference r = pi.GetValue(item, null) as EntityReference;
                        if (r != null && !r.IsLoaded)
                        {
                            r.Load(m_mergeOption);
                        }
                    }
                    else
                    {
                        RelatedEnd r = pi.GetValue(item, null) as RelatedEnd;
                        if (r != null && !r.IsLoaded)
                        {
                            r.Load(m_mergeOption);
                            var e = r.GetEnumerator();
                            while (e.MoveNext())
                            {
                                LazyLoad(e.Current as EntityObject);
                            }
                        }
                    }
                }
                m_currentLevel--;
            }
        }
        
        protected virtual T LoadAndConvert(object obj)
        {
            // Attach / Refresh to give Lazy Load a chance
            if (m_loadingLevel > 0)
            {
                // The entity must be attached before its related ends can load. Attaching an
                // already tracked entity throws.
                m_entity.Attach((IEntityWithKey)obj);
                m_currentLevel = 0;
                LazyLoad((EntityObject)obj);
            }
            // T must have a constructor that takes the raw entity.
            return (T)Activator.CreateInstance(typeof(T), new object[] { obj });
        }

        public virtual T MoveFirst()
        {
            m_skip = 0;
            m_take = 1;

            Array result = (Array)m_methodInfo.Invoke(null, new object[] { m_entity, m_criteria, m_orderBy, m_skip, m_take });
            if (result.Length > 0)
            {            
                m_eof = false;
                return LoadAndConvert(result.GetValue(0));
            }

            //no data loaded ?!
            m_eof = true;
            // At end of data an empty T is returned rather than null, so callers must check EOF.
            return (T)Activator.CreateInstance(typeof(T));
        }


        public virtual T MoveNext()
        {
            // Skip moves at most one place past the last record, so MovePrev after the end
            // returns the last record.
            m_skip += 1;
            Array result = (Array)m_methodInfo.Invoke(null, new object[] { m_entity, m_criteria, m_orderBy, m_skip, m_take });
            if (result.Length > 0)
            {
                m_eof = false;
                return LoadAndConvert(result.GetValue(0));
            }

            //no data loaded ?!
            if (m_eof && m_skip > 0)
                m_skip -= 1;
            m_eof = true;
            return (T) Activator.CreateInstance(typeof(T));
        }

        public virtual T MovePrev()
        {
            // Skip stays at 0 or above, so MovePrev on the first record reloads that same record.
            if (m_skip > 0)
                m_skip--;

            Array result = (Array)m_methodInfo.Invoke(null, new object[] { m_entity, m_criteria, m_orderBy, m_skip, m_take });
            if (result.Length > 0)
            {
                m_eof = false;
                return LoadAndConvert(result.GetValue(0));
            }

            //no data loaded ?!
            m_eof = true;
            return (T) Activator.CreateInstance(typeof(T));
        }

        public virtual T MoveLast()
        {
            // With count 11 skip becomes 10, which is the last record.
            // With count 0 or 1, skip stays at 0.
            int count = Count();
            m_skip = 0; //Par Example m_skip = 10 if count  11
            if( count > 1 )
                m_skip = count - 1;  

            Array result = (Array)m_methodInfo.Invoke(null, new object[] { m_entity, m_criteria, m_orderBy, m_skip, m_take });

            if (result.Length > 0)
            {
                m_eof = false;
                return LoadAndConvert(result.GetValue(0));
            }

            //no data loaded ?!
            m_eof = true;
            return (T) Activator.CreateInstance(typeof(T));
        }


        /*
         *   
         *  IQueryable<T> result is not a std EntitiySet (EntityCollection<T>) just like:
         *          result = context.Persons.Where( r => r.Id > 10 );
         *  IS NOT TYPE OF Person (EntityCollection)
         *  
         *  For queries like that, we are unable to get a IEnumerator, which makes calling GetType().GetMethod("GetEnumerator") easier.
         *  Due to EF limitation / architecture, none EntityCollections query result does not have an IEnumerator.
         *  
         */
        public virtual int Count()
        {
            return (int)m_countInfo.Invoke(null, new object[] { m_entity, m_criteria });
        }
    }
}
