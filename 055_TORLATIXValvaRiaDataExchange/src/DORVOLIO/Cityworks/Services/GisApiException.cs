/*
 * An exception that carries the ErrorDetails of a GIS error, so code that catches it can read the
 * code and messages.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    public class GisApiException : Exception
    {
        public ErrorDetails Details { get; set; }

        /// <summary>
        /// With no message given, the base Exception supplies its default text.
        /// </summary>
        public GisApiException(ErrorDetails details)
        {
            Details = details;
        }

        public GisApiException(ErrorDetails details, string message) : base(message)
        {
            Details = details;
        }

        /// <summary>
        /// Keeps the lower-level failure as InnerException.
        /// </summary>
        public GisApiException(ErrorDetails details, string message, Exception innerException) : base(message, innerException)
        {
            Details = details;
        }
    }
}
