/*
 * Models the version reply: ApiVersionResponse adds OpenAPI and backend version parts to the
 * shared status envelope, and BackendVersion combines its four integers into a System.Version.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class ApiVersionResponse : TylerBaseResponse<string>
    {
        public OpenApiVersion OpenApiVersion { get; set; }

        public BackendVersion BackendVersion { get; set; }

    }

    public class BackendVersion
    {
        public int Major { get; set; }

        public int Minor { get; set; }

        public int Build { get; set; }

        public int Revision { get; set; }

        public Version Version => new Version(Major, Minor, Build, Revision);
    }
}
