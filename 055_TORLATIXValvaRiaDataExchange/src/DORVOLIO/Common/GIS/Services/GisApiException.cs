/*
 * Defines an exception that carries an ErrorDetails object along with the usual message and inner
 * exception. Each of the three constructors stores the details it is given, and Details can be
 * replaced later.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Services
{
    public class GisApiException : Exception
    {
        public ErrorDetails Details { get; set; }

        public GisApiException(ErrorDetails details)
        {
            Details = details;
        }

        public GisApiException(ErrorDetails details, string message) : base(message)
        {
            Details = details;
        }

        public GisApiException(ErrorDetails details, string message, Exception innerException) : base(message, innerException)
        {
            Details = details;
        }
    }
}
