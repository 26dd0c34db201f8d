using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services
{
    /// <summary>
    /// Leaves every Oid out of a request body: a single-record PUT carries the Oid in its URL.
    /// </summary>
    internal class IgnoreOidContractResolver : IgnoreNestedOidContractResolver
    {
        public IgnoreOidContractResolver() : base(null)
        {
        }
    }

    /// <summary>
    /// Keeps the Oid of the records of the root class, which a batch PUT identifies them by, and
    /// leaves out the Oid of their child records.
    /// </summary>
    internal class IgnoreNestedOidContractResolver : DefaultContractResolver
    {
        private readonly Type _rootType;

        public IgnoreNestedOidContractResolver(Type rootType)
        {
            _rootType = rootType;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (property.PropertyName == nameof(ICartegraphModel.Oid) && (_rootType == null || !property.DeclaringType.IsAssignableFrom(_rootType)))
                property.ShouldSerialize = _ => false;
            return property;
        }
    }

    /// <summary>
    /// Reads a class reply, whose records stand under the name of their class, into
    /// ClassResponse&lt;T&gt;.Data.
    /// </summary>
    internal class GenericPropertyContractResolver : DefaultContractResolver
    {
        private readonly Type _responseType;

        public GenericPropertyContractResolver(Type responseType)
        {
            _responseType = responseType;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (property.DeclaringType == _responseType && member.Name == "Data")
                property.PropertyName = _responseType.GetGenericArguments().First().Name;
            return property;
        }
    }
}
