/*
 * Picks and runs a handler by a key computed from its input. A key selector given at construction
 * derives the key, On registers one handler per key, and Map runs the matching handler on the
 * input. Handlers are stored behind a non-generic wrapper so that functions over different
 * subtypes can share one dictionary; the wrapper casts the input back before calling. A null key
 * or an unregistered key gives default(TReturn) rather than an error.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.Mapping
{
    internal class ObjectMapper<TKey, TReturn, TMessageBase> where TKey: class
    {
        private readonly Func<TMessageBase, TKey> _keySelector;
        private readonly Dictionary<TKey, IMapperFuncWrapper> _mappings = new Dictionary<TKey, IMapperFuncWrapper>();

        public ObjectMapper(Func<TMessageBase, TKey> keySelector)
        {
            _keySelector = keySelector;
        }

        public ObjectMapper<TKey, TReturn, TMessageBase> On<TMessage>(TKey key, Func<TMessage, TReturn> handlerMethod) where TMessage : TMessageBase
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so each key can be
            // registered only once per mapper.
            _mappings.Add(key, new MapperFuncWrapper<TMessage>(handlerMethod));
            return this;
        }

        public TReturn Map(TMessageBase message)
        {
            var key = _keySelector(message);

            // This check runs before the lookup because Dictionary.TryGetValue throws on a null
            // key.
            if (key == null) return default(TReturn);

            IMapperFuncWrapper mapInstance;

            if (_mappings.TryGetValue(key, out mapInstance))
            {
                return mapInstance.Map(message);
            }

            return default(TReturn);
        }

        internal interface IMapperFuncWrapper
        {
            TReturn Map(TMessageBase message);
        }

        internal class MapperFuncWrapper<TMessage> : IMapperFuncWrapper
            where TMessage : TMessageBase
        {
            private readonly Func<TMessage, TReturn> _mapperFunc;

            public MapperFuncWrapper(Func<TMessage, TReturn> mapperFunc)
            {
                _mapperFunc = mapperFunc;
            }

            public TReturn Map(TMessageBase message)
            {
                // If the key matched but the input is not a TMessage, the mapping throws instead
                // of returning default. That happens when a key was registered for a type other
                // than the one the handler takes.
                if (message is TMessage payload)
                {
                    var result = _mapperFunc(payload);
                    return result;
                }

                throw new InvalidOperationException($"Failed to map message {message}");
            }
        }
    }
}
