/*
 * Maps each concrete message type to one handler wrapper and passes incoming messages to it by
 * their runtime type. Handlers are registered by chaining On calls, each of which returns the
 * router itself. RouteMessage is then called once per message, with an optional context.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.MessageRouter
{
    internal class IncomingMessageRouter<TMessageBase>
    {
        /// <summary>
        /// Keyed by exact Type. Dictionary.Add throws ArgumentException if the same message type is
        /// registered twice.
        /// </summary>
        private readonly Dictionary<Type, IFuncWrapper<TMessageBase>> _funcDictionary =
            new Dictionary<Type, IFuncWrapper<TMessageBase>>();

        public IncomingMessageRouter<TMessageBase> On<TMessage>(Action<TMessage, CleverScanContext> func)
            where TMessage : TMessageBase
        {
            _funcDictionary.Add(typeof(TMessage), new FuncWrapper<TMessage, TMessageBase>(func));
            return this;
        }

        public IncomingMessageRouter<TMessageBase> On<TMessage>(Action<TMessage> func)
            where TMessage : TMessageBase
        {
            _funcDictionary.Add(typeof(TMessage), new FuncWrapper<TMessage, TMessageBase>(func));
            return this;
        }

        public IncomingMessageRouter<TMessageBase> On<TMessage>(Action func)
            where TMessage : TMessageBase
        {
            _funcDictionary.Add(typeof(TMessage), new FuncWrapper<TMessage, TMessageBase>(func));
            return this;
        }

        internal void RouteMessage(TMessageBase message, CleverScanContext context)
        {
            // Lookup uses message.GetType(), so a handler registered for a base type does not
            // receive its subclasses. A null message throws NullReferenceException here.
            if (!_funcDictionary.TryGetValue(message.GetType(), out var func))
                throw new Exception($"No handler func registered for message {message.GetType()}");

            func.Invoke(message, context);
        }
    }
}
