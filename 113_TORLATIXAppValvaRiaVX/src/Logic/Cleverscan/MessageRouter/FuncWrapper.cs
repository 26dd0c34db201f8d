/*
 * Adapts one of three handler shapes (no arguments, a typed message, or a typed message plus a
 * CleverScanContext) to the common IFuncWrapper interface. This lets a router store handlers for
 * different message types in one collection and call them all the same way. Each constructor fills
 * one delegate field. Invoke checks the message's runtime type, casts it, and calls whichever
 * field is set.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.MessageRouter
{
    internal class FuncWrapper<TMessage, TMessageBase> : IFuncWrapper<TMessageBase> where TMessage : TMessageBase
    {
        private Action _action;
        private Action<TMessage> _actionWithMessageArg;
        private Action<TMessage, CleverScanContext> _actionWithMessageAndContext;

        public FuncWrapper(Action action)
        {
            _action = action;
        }

        public FuncWrapper(Action<TMessage> action)
        {
            _actionWithMessageArg = action;
        }

        public FuncWrapper(Action<TMessage, CleverScanContext> action)
        {
            _actionWithMessageAndContext = action;
        }
        
        public void Invoke(TMessageBase message, CleverScanContext context)
        {
            // A message that is neither TMessage nor a subtype of it throws here before the cast,
            // so a wrongly registered handler fails loudly.
            if (!(message is TMessage))
                throw new InvalidOperationException($"Message of type {typeof(TMessage)} expected");

            var typedMessage = (TMessage)message;
            // Fields are checked in this order. If the delegate given to the constructor was null,
            // every field stays null and the final else throws.
            if (_action != null) 
                _action();
            else if (_actionWithMessageArg != null)
                _actionWithMessageArg(typedMessage);
            else if (_actionWithMessageAndContext != null)
            {
                // Only the context-taking handler needs a context; the other two shapes ignore it,
                // so a null context is accepted for them.
                if (context == null)
                    throw new InvalidOperationException(
                        $"Handler for message {typeof(TMessage)} expects {nameof(CleverScanContext)} but none was provided");
                _actionWithMessageAndContext(typedMessage, context);
            }
            else
                throw new InvalidOperationException("No handler func set");


        }
    }
}
