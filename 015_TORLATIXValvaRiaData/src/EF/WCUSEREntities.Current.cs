using System;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// The project context most recently opened, for the code that has an entity but no context
    /// at hand (the metadata rows of a detached entity).
    /// </summary>
    public partial class WCUSEREntities
    {
        private static readonly WeakReference<WCUSEREntities> s_current = new WeakReference<WCUSEREntities>(null);

        /// <summary>The project context opened last, or null once it was disposed.</summary>
        public static WCUSEREntities Current
        {
            get
            {
                WCUSEREntities context;
                return s_current.TryGetTarget(out context) && !context.m_disposed ? context : null;
            }
        }

        private bool m_disposed;

        partial void OnContextCreated()
        {
            s_current.SetTarget(this);
        }

        protected override void Dispose(bool disposing)
        {
            m_disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>The first row of <typeparamref name="T"/> in the current project database that matches; false when there is none or no project is open.</summary>
        public static bool TryRetrieve<T>(Expression<Func<T, bool>> predicate, out T result) where T : class
        {
            result = null;
            WCUSEREntities context = Current;
            if (context == null) return false;
            result = context.CreateObjectSet<T>().FirstOrDefault(predicate);
            return result != null;
        }
    }
}
