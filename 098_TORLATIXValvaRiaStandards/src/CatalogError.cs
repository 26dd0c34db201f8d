/*
 * An exception type for this library that carries an ErrorLevel, plus a static handler through
 * which errors are reported. The _throw methods pass an error to that handler and return whatever
 * ErrorBehavior it chooses; they never raise the exception themselves.
 */
using System;
using System.Reflection;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Exception handler class for Standards library.
    /// </summary>
    public class CatalogError: Exception
    {
        // assing module reference
        [System.ComponentModel.ReadOnlyAttribute(true)]
        public static Assembly Module
        {
            get { return Assembly.GetExecutingAssembly(); }
        }
        private ErrorLevel  m_errLevel;

        public CatalogError(string message) : base(message) { m_errLevel = ErrorLevel.Undefined; }
        public CatalogError(string message, ErrorLevel level) : base(message)
        {
            m_errLevel = level;
        }

        public ErrorLevel ErrLevel
        {
            get { return m_errLevel; }
            internal set { m_errLevel = value; }
        }

        /// <summary>
        /// Static, so one handler is shared by every caller in the process, and assigning
        /// ModuleError replaces all subscribers.
        /// </summary>
        private static event Module_Error m_moduleError;
        public static Module_Error ModuleError
        {
            get { return m_moduleError; }
            set { m_moduleError = value; }
        }

        public static ErrorBehavior _throw(object sender, string message, ErrorLevel level)
        {
            ErrorBehavior behavior = ErrorBehavior.Undefined;
            if (m_moduleError != null)
            {
                m_moduleError.Invoke(sender, new CatalogError(message, level), ref behavior);
            }
            // Undefined comes back when no handler is set or the handler leaves behavior
            // unchanged.
            return behavior;
        }

        public static ErrorBehavior _throw(object sender, CatalogError err, ErrorLevel level)
        {
            ErrorBehavior behavior = ErrorBehavior.Undefined;
            // The level is overwritten even when no handler is set.
            err.m_errLevel = level;
            if (m_moduleError != null) {
                m_moduleError.Invoke(sender, err, ref behavior);
            }
            return behavior;
        }
    }
}
