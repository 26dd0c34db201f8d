/*
 * Exception type for failed requests, offering the usual three constructors.
 */
using System;

namespace EvteVik
{
    public class RequestError : Exception
    {
        public RequestError() {}

        public RequestError(string message) : base(message) {}

        public RequestError(string message, Exception inner) : base(message, inner) {}
    }
}
