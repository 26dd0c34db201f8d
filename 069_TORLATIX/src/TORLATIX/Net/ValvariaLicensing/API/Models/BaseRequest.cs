/*
 * Shared fields of every licensing request posted through WebLicenseClient; each subclass fixes
 * the event Type, while RequestBuilder.CreateRequest fills the base fields before the caller adds
 * its own.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    public abstract class BaseRequest
    {
        private string version;
        private Guid requestId;
        private Guid sessionId;
        private string hardwareId;
        private DateTimeOffset localTime;
        private RequestContext context;

        /// <summary>
        /// StringEnumConverter makes Json.NET write the enum member's name instead of its number,
        /// so the subclass's Type is sent as text.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public abstract LicenseEventType Type { get; }

        public string Version
        {
            get => this.version;
            set => this.version = value;
        }

        /// <summary>
        /// GetLicense logs this id together with a non-OK response status, tying a client log entry
        /// to a single request.
        /// </summary>
        public Guid RequestId
        {
            get => this.requestId;
            set => this.requestId = value;
        }

        public Guid SessionId
        {
            get => this.sessionId;
            set => this.sessionId = value;
        }

        public string HardwareId
        {
            get => this.hardwareId;
            set => this.hardwareId = value;
        }

        public DateTimeOffset LocalTime
        {
            get => this.localTime;
            set => this.localTime = value;
        }

        public RequestContext Context
        {
            get => this.context;
            set => this.context = value;
        }
    }
}
