/*
 * Holds the OpenAPI part of ApiVersionResponse as a System.Version.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class OpenApiVersion
    {
        public Version Version { get; set; }
    }

}
