/*
 * Serializable exception type that adds nothing to Exception beyond the three standard
 * constructors taking a message and an optional inner exception.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    [Serializable]
    class MissingFunctionParameterException : Exception
    {
        public MissingFunctionParameterException() { }
        public MissingFunctionParameterException(string meesage) : base(meesage) { }
        public MissingFunctionParameterException(string message, Exception inner) : base(message, inner) { }
    }
}
