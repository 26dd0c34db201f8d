/*
 * Exception for rehab query parse errors, carrying a message and optionally the exception that
 * caused it.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabQueryParseException : Exception
    {
        public RehabQueryParseException(string message) : base(message)
        {

        }

        public RehabQueryParseException(string message, Exception exception) : base(message, exception)
        {

        }
    }
}
