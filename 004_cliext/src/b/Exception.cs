/*
 * Defines an internal exception type in namespace b that derives from System.Exception and only
 * forwards message, inner exception or serialization data to its base.
 */
using System;
using System.Runtime.Serialization;

namespace b
{
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public Exception(string message)
            : base(message)
        {
        }
    }
}
