/*
 * Exception carrying only a message; MappingService throws it when a loaded mapping's column or
 * table cannot be resolved.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public class IncorrectMappingException : Exception
    {
        public IncorrectMappingException(string message) : base(message)
        {
        }
    }
}
