using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    /// <summary>
    /// Exception that occures when a DTO object is missing on the mapping dictionary.
    /// </summary>
    [Serializable]
    public class MissingMappingException : Exception
    {
        public MissingMappingException() { }

        public MissingMappingException(string meesage) : base(meesage) { }

        public MissingMappingException(string message, Exception inner) : base(message, inner) { }
    }
}
