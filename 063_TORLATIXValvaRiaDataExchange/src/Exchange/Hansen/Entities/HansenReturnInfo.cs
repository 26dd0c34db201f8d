/*
 * A record exchanged under RETURNINFO and held in the ReturnInfos list of HansenStandardModel.
 * Most of its exchange names are mixed case, such as Compcode and DtTm, unlike the upper-case INFO
 * record. The date and error code are nullable; everything else is text.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("RETURNINFO")]
    internal class HansenReturnInfo : BaseAccessDataExchangeModel
    {
        [DataExchangeName("PROGNAME")]
        public string ProgramName { get; set; }

        /// <summary>
        /// Same property name as in HansenInfo, but the exchange name is "Version" rather than
        /// "VERSION".
        /// </summary>
        [DataExchangeName("Version")]
        public string Version { get; set; }

        [DataExchangeName("Compcode")]
        public string CompCode { get; set; }

        [DataExchangeName("ActType")]
        public string ActType { get; set; }

        [DataExchangeName("GrpProjNo")]
        public string GroupProjectNo { get; set; }

        [DataExchangeName("JobNo")]
        public string JobNo { get; set; }

        /// <summary>
        /// ObsId is text here, while MediaHansen maps OBSID to a nullable long.
        /// </summary>
        [DataExchangeName("ObsID")]
        public string ObsId { get; set; }

        [DataExchangeName("DtTm")]
        public DateTime? Date { get; set; }

        [DataExchangeName("Company")]
        public string Company { get; set; }

        [DataExchangeName("Name")]
        public string Name { get; set; }

        [DataExchangeName("OutFileName")]
        public string OutFileName { get; set; }

        [DataExchangeName("DataFileName")]
        public string DataFileName { get; set; }

        [DataExchangeName("RefFileName")]
        public string RefFileName { get; set; }

        [DataExchangeName("ErrorCode")]
        public int? ErrorCode { get; set; }

        [DataExchangeName("ErrorDesc")]
        public string ErrorDescription { get; set; }
    }
}
