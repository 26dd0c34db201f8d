/*
 * Typed shortcuts for two ObjectMapper shapes. The first keys handlers by message type, so callers
 * write On<T>(handler) without passing a key. The second builds messages from string lists by a
 * string key. Both return the mapper for chaining.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Mapping
{
    internal static class ObjectMapperExtensions
    {
        public static ObjectMapper<Type, string, ICleverScanMessage> On<TMessage>(
            this ObjectMapper<Type, string, ICleverScanMessage> messageRouter,
            Func<TMessage, string> handlerMethod)
            where TMessage : ICleverScanMessage
        {
            // Uses typeof(TMessage) as the key, which matches mappers whose key selector returns
            // the message's runtime type.
            messageRouter.On(typeof(TMessage), handlerMethod);
            return messageRouter;
        }

        public static ObjectMapper<string, ICleverScanMessage, List<string>> On(
            this ObjectMapper<string, ICleverScanMessage, List<string>> messageRouter,
            string key, Func<List<string>, ICleverScanMessage> handlerMethod)
        {
            messageRouter.On(key, handlerMethod);
            return messageRouter;
        }
    }
}
