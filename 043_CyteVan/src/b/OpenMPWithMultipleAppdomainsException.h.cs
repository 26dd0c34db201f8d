/*
 * A serializable exception with no added state. The protected constructor lets deserialization,
 * for example across AppDomains, rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace b
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
