/*
 * Holds the process-wide Entity Framework contexts and the repository list the service works with.
 * Each of the four context properties creates its context on first read, with proxy creation on
 * and lazy loading off. The setters let a caller replace or clear a context so that the next read
 * builds a fresh one. ChangeTracking switches the merge option of every ObjectSet property on a
 * context, and EntityConnector turns a VXDataRepository into a DataConnector for a named resource.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public static class DataSources
    {
        static WCCATEntities m_wccat = null;
        static WCMETAEntities m_wcmeta = null;
        static WCSYSEntities m_wcsys = null;
        static WCUSEREntities m_wcuser = null;

        public static WCCATEntities WCCAT
        {
            // Synchronized on a static accessor locks on the type, so concurrent first reads
            // create only one context; the lock covers creation only, not the caller's later use
            // of the context.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get 
            {
                if (m_wccat == null)
                {
                    m_wccat = new WCCATEntities();
                    m_wccat.ContextOptions.ProxyCreationEnabled = true;
                    m_wccat.ContextOptions.LazyLoadingEnabled = false;
                }
                return m_wccat;
            }

            // Assigning null makes the next read build and configure a new context.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { m_wccat = value; }
        }

        public static WCMETAEntities WCMETA
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                if (m_wcmeta == null)
                {
                    m_wcmeta = new WCMETAEntities();
                    m_wcmeta.ContextOptions.ProxyCreationEnabled = true;
                    m_wcmeta.ContextOptions.LazyLoadingEnabled = false;
                }
                return m_wcmeta;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { m_wcmeta = value; }
        }

        public static WCSYSEntities WCSYS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                if (m_wcsys == null)
                {
                    m_wcsys = new WCSYSEntities();
                    m_wcsys.ContextOptions.ProxyCreationEnabled = true;
                    m_wcsys.ContextOptions.LazyLoadingEnabled = false;
                }
                return m_wcsys;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { m_wcsys = value; }
        }

        public static WCUSEREntities WCUSER
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                if (m_wcuser == null)
                {
                    m_wcuser = new WCUSEREntities();
                    m_wcuser.ContextOptions.ProxyCreationEnabled = true;
                    m_wcuser.ContextOptions.LazyLoadingEnabled = false;
                    // CommandTimeout is in seconds and applies only to this context; the other
                    // three keep the default.
                    m_wcuser.CommandTimeout = 999;
                }
                return m_wcuser;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { m_wcuser = value; }
        }

        /// <summary>
        /// Finds every public property whose type is ObjectSet&lt;T&gt;, then sets NoTracking when
        /// disable is true and AppendOnly otherwise; AppendOnly is the Entity Framework default, so
        /// passing false restores normal tracking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ChangeTracking(ObjectContext entity, bool disable)
        {
            var propertyNames = entity.GetType().GetProperties()
                        .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>));

            foreach (var property in propertyNames)
            {
                // Every ObjectSet<T> derives from ObjectQuery, so this cast reaches MergeOption
                // whatever the entity type.
                ObjectQuery query = (ObjectQuery)property.GetValue(entity, System.Reflection.BindingFlags.GetProperty, null, null, null);
                query.MergeOption = (disable) ? MergeOption.NoTracking : MergeOption.AppendOnly;
            }
        }

        #region Repository:

        /// <summary>
        /// Null until assigned; CatalogService.Close indexes it by repository number.
        /// </summary>
        static List<VXDataRepository> m_entityRepository = null;

        public static List<VXDataRepository> EntityRepository
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_entityRepository; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_entityRepository = value; }
        }

        /// <summary>
        /// Windows authentication is used only when RepositoryUser is null or empty; once a user is
        /// set, the stored user and password are passed instead. The connector built from the
        /// repository fields is then wrapped in a second one that takes resourceName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TORLATIX.Data.DataConnector EntityConnector(VXDataRepository repository, string resourceName)
        {
            // RepositoryType holds a display name that GetTypeByDbTypeDisplay resolves to a
            // database type.
            var type = TORLATIX.Data.Data.GetTypeByDbTypeDisplay(repository.RepositoryType);

            bool windowsAuthentication = true;
            if (!String.IsNullOrEmpty(repository.RepositoryUser)) windowsAuthentication = false;

            var result = new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector( type, repository.RepositorySource, repository.RepositoryName,
                repository.RepositoryUser, repository.RepositoryPassword, windowsAuthentication, false, null ), resourceName, true);

            return result;
        }
        
        #endregion
    }
}
