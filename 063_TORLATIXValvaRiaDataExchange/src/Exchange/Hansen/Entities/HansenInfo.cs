/*
 * A record exchanged under the name INFO, each property tagged with the DataExchangeName of the
 * field it maps to. Text fields are strings, while keys, type and error codes, the two dates and
 * the module count use nullable value types, so absent values stay null. It is held in the Infos
 * list of HansenStandardModel.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("INFO")]
    internal class HansenInfo : BaseAccessDataExchangeModel
    {
        [DataExchangeName("PROGNAME")]
        public string ProgName { get; set; }

        [DataExchangeName("VERSION")]
        public string Version { get; set; }

        [DataExchangeName("CLIENT")]
        public string Client { get; set; }

        [DataExchangeName("CLIENTID")]
        public string ClientId { get; set; }

        [DataExchangeName("COMMENTS")]
        public string Comments { get; set; }

        [DataExchangeName("PROJDESC")]
        public string ProjectDescription { get; set; }

        [DataExchangeName("PROJECT")]
        public string Project { get; set; }

        [DataExchangeName("CATID")]
        public string CatId { get; set; }

        [DataExchangeName("CATKEY")]
        public int? CatKey { get; set; }

        [DataExchangeName("PROJTYPE")]
        public string ProjectType { get; set; }

        /// <summary>
        /// ActKey and ActCode keep mixed-case exchange names, while most names in this class are
        /// upper case.
        /// </summary>
        [DataExchangeName("ActKey")]
        public int? ActKey { get; set; }

        [DataExchangeName("ActCode")]
        public string ActCode { get; set; }

        [DataExchangeName("COMPCODE")]
        public string CompCode { get; set; }

        [DataExchangeName("COMPDESC")]
        public string CompDescription { get; set; }

        [DataExchangeName("COMPTYPE")]
        public int? CompType { get; set; }

        [DataExchangeName("COUNTRY")]
        public string Country { get; set; }

        /// <summary>
        /// Typed as a nullable DateTime, like DTTM below, so a missing value stays null instead of
        /// taking a default date.
        /// </summary>
        [DataExchangeName("DBCATVER")]
        public DateTime? DbCatVer { get; set; }

        [DataExchangeName("INSPTYPE")]
        public string InspType { get; set; }

        [DataExchangeName("INSPTYPEDESC")]
        public string InspTypeDescription { get; set; }

        [DataExchangeName("SERVER")]
        public string Server { get; set; }

        [DataExchangeName("Source")]
        public string Source { get; set; }

        [DataExchangeName("DTTM")]
        public DateTime? Date { get; set; }

        [DataExchangeName("DEST")]
        public string Dest { get; set; }

        [DataExchangeName("SERIALNO")]
        public string SerialNo { get; set; }

        /// <summary>
        /// A nullable short, so only values in the 16-bit range fit here.
        /// </summary>
        [DataExchangeName("MODULES")]
        public short? Modules { get; set; }

        [DataExchangeName("REGNAME")]
        public string RegName { get; set; }

        [DataExchangeName("REGNO")]
        public string RegNo { get; set; }

        [DataExchangeName("WINDOWS")]
        public string Windows { get; set; }

        [DataExchangeName("WINVER")]
        public string WindowsVer { get; set; }

        /// <summary>
        /// The error fields are named ERRORCODE and ERRORDESC here, while HansenReturnInfo maps its
        /// own to ErrorCode and ErrorDesc.
        /// </summary>
        [DataExchangeName("ERRORCODE")]
        public int? ErrorCode { get; set; }

        [DataExchangeName("ERRORDESC")]
        public string ErrorDescription { get; set; }
    }
}
