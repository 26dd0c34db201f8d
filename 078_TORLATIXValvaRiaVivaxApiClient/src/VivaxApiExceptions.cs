/*
 * Errors raised by the Vivax client and token provider. VivaxApiException is the base type, and
 * VivaxApiAuthorizationException marks sign-in failures, so catching VivaxApiException covers
 * both. Each class offers the four standard Exception constructors, including the serialization
 * one.
 */
using System;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.VivaxApiClient
{
    /// <summary>
    /// Among the code here, only the token provider's static sign-in method throws this.
    /// </summary>
    public class VivaxApiAuthorizationException : VivaxApiException
    {
        public VivaxApiAuthorizationException()
        {
        }

        public VivaxApiAuthorizationException(string message) : base(message)
        {
        }

        public VivaxApiAuthorizationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected VivaxApiAuthorizationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    public class VivaxApiException : Exception
    {
        public VivaxApiException()
        {
        }

        public VivaxApiException(string message) : base(message)
        {
        }

        public VivaxApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected VivaxApiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
