/*
 * A record exchanged as SRCEIMAG and held in HansenStandardModel.ObservationMediaFiles. Its keys
 * and OBSID are nullable longs; its ids, inspection number and path are text.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    [DataExchangeName("SRCEIMAG")]
    internal class MediaHansen : BaseAccessDataExchangeModel
    {
        /// <summary>
        /// "Catid" is the only exchange name here that is not fully upper case.
        /// </summary>
        [DataExchangeName("Catid")]
        public string Catid { get; set; }

        [DataExchangeName("CATKEY")]
        public long? Catkey { get; set; }

        [DataExchangeName("IMGID")]
        public string Imgid { get; set; }

        [DataExchangeName("IMGPATH")]
        public string Imgpath { get; set; }

        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        [DataExchangeName("INSPNO")]
        public string Inspno { get; set; }

        [DataExchangeName("OBSID")]
        public long? Obsid { get; set; }
    }
}
