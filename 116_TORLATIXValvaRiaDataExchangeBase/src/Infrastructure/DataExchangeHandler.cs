/*
 * Base of a chain of handlers in which each one holds its successor. HandleRequest checks
 * cancellation, keeps the context, logs, advances progress by one, runs the subclass step and then
 * passes the same context on. EstimateRequest walks the same chain beforehand and adds one to
 * StepsCount per handler, so the total matches the number of Increment calls.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public abstract class DataExchangeHandler : IDataExchangeHandler
    {
        private readonly DataExchangeHandler m_sucessor;
        protected DataExchangeContext _context;

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure.DataExchangeHandler";

        public DataExchangeHandler(DataExchangeHandler successor)
        {
            m_sucessor = successor;
        }

        public virtual void HandleRequest(DataExchangeContext context)
        {
            context.ThrowIfCancelllationRequested();

            _context = context;

            context.LogInfo(HandleRequestInformation);
            context.ProgressInfo.Increment(1, StatusText);
            
            HandleRequestInternal(context);

            // The successor runs from inside this call, so the chain is recursive. An exception in
            // any step stops every later handler.
            NextHandler(context);
        }

        public virtual DataExchangeContext GetDataExchangeContext()
        {
            return _context;
        }

        protected abstract void HandleRequestInternal(DataExchangeContext context);

        protected virtual string StatusText { get { return null; } }

        protected virtual void NextHandler(DataExchangeContext context)
        {
            if (m_sucessor != null)
            {
                m_sucessor.HandleRequest(context);
            }
        }

        public virtual void EstimateRequest(DataExchangeContext context)
        {
            // Counts this handler as one step, matching the Increment(1) in HandleRequest.
            context.ProgressInfo.StepsCount++;

            NextHandlerEstimateRequest(context);
        }

        protected virtual void NextHandlerEstimateRequest(DataExchangeContext context)
        {
            if (m_sucessor != null)
            {
                m_sucessor.EstimateRequest(context);
            }
        }

        /// <summary>
        /// Throws when no names are given or none equals the context's standard; the comparison is
        /// exact and case-sensitive.
        /// </summary>
        protected void EnsureStandardIsValid(DataExchangeContext context, params string[] standardNames)
        {
            if (standardNames == null || !standardNames.Any(t => t == context.StandardName))
            {
                throw new InvalidOperationException(String.Format("Unsupported standard: '{0}'.", context.StandardName));
            }
        }

        protected virtual String HandleRequestInformation { get { return String.Format("{0} {1}", TORLATIX.Core.Translation.Txt(CLASS_NAME, "handlerStandardLoggInfo", "Processing request from "),  GetType().Name); } }
    }
}
