using System;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Plugin Context object allows for type checking
    /// and eliminates the need for magic strings
    /// </summary>
    public class PluginContext
    {
        /// <summary>
        /// Stored as object so one context type can carry any model. Read it back through
        /// GetCurrentExecutionModel.
        /// </summary>
        private readonly Object m_currentExecutionModel;

        /// <summary>
        /// Gets the type of the current execution.
        /// </summary>
        /// <value>The type of the current execution.</value>
        public PluginExecutionType  CurrentExecutionType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the type of the current execution.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetCurrentExecutionModel<T>() where T : class
        {
            // Uses as, so asking for the wrong model type returns null instead of throwing.
            // Callers must null-check the result.
            return this.m_currentExecutionModel as T;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginContext"/> class.
        /// </summary>
        /// <param name="currentExecutionModel">The current execution model.</param>
        /// <param name="currentExecutionType">Type of the current execution.</param>
        public PluginContext(BasePluginModel currentExecutionModel, PluginExecutionType currentExecutionType)
        {
            // A null model is accepted, and every typed read then returns null.
            this.m_currentExecutionModel = currentExecutionModel;
            this.CurrentExecutionType = currentExecutionType;
        }
    }
}
