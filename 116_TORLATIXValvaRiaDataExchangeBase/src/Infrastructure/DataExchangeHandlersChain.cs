/*
 * Collects handler factories and links them into a chain of responsibility whose head is the first
 * handler added.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeHandlersChain
    {
        /// <summary>
        /// Last in, first out: the last factory added is built first and receives null as its
        /// successor.
        /// </summary>
        private readonly Stack<Func<DataExchangeHandler, DataExchangeHandler>> _handlers = new Stack<Func<DataExchangeHandler, DataExchangeHandler>>();

        public DataExchangeHandlersChain Add(Func<DataExchangeHandler, DataExchangeHandler> createHandlerFunc)
        {
            if (createHandlerFunc == null)
            {
                throw new ArgumentNullException(nameof(createHandlerFunc));
            }

            _handlers.Push(createHandlerFunc);

            return this;
        }

        public IDataExchangeHandler Build()
        {
            DataExchangeHandler successor = null;

            // Example: Add(a).Add(b) builds b(null), then a(b), and returns a's handler. Build
            // empties the stack, so a second Build returns null, as does an empty chain.
            while (_handlers.Count > 0)
            {
                successor = _handlers.Pop()(successor);

                if (successor == null)
                {
                    throw new InvalidOperationException($"CreateHandlerFunc passed to {nameof(Add)}() method cannot return null. It has to return {nameof(DataExchangeHandler)}.");
                }
            }

            return successor;
        }
    }
}
