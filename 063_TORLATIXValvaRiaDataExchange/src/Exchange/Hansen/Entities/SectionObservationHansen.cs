/*
 * Describes one observation along a section for the Hansen exchange. The abstract SMFO holds every
 * shared field plus a list of attached media. The two concrete types differ in the exchange name
 * on the class, and NewSectionObservationHansen also adds INSPNO. Code that handles either kind
 * can work through SMFO.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    internal abstract class SMFO : BaseAccessDataExchangeModel
    {
        /// <summary>
        /// Nothing here creates this list, so it is null until assigned.
        /// </summary>
        [DataExchangeName("SRCEIMAG")]
        public List<MediaHansen> Medias { get; set; }

        #region About defect
        /// <summary>
        /// 缺陷信息，可以为空
        /// </summary>
        [DataExchangeName("COMMENTS")]
        public string Comments { get; set; }

        [DataExchangeName("COMPONENT")]
        public string Component { get; set; }
        
        /// <summary>
        /// Reldistfr and Reldistto are non-nullable, so an unset value reads as 0 rather than null,
        /// unlike the other distances here.
        /// </summary>
        [DataExchangeName("RELDISTFR")]
        public decimal Reldistfr { get; set; }

        [DataExchangeName("RELDISTTO")]
        public decimal Reldistto { get; set; }

        [DataExchangeName("DEFECTPERCENT")]
        public int? Defectpercent { get; set; }

        [DataExchangeName("DISTFROM")]
        public decimal? Distfrom { get; set; }

        [DataExchangeName("DISTTO")]
        public decimal? Distto { get; set; }

        [DataExchangeName("GROUTED")]
        public string Grouted { get; set; }

        [DataExchangeName("INCH1")]
        public int? Inch1 { get; set; }

        [DataExchangeName("INCH2")]
        public int? Inch2 { get; set; }

        /// <summary>
        /// This uses the same exchange name as the Inspkey member on SectionHansen.
        /// </summary>
        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        [DataExchangeName("JOINT")]
        public string Joint { get; set; }

        [DataExchangeName("MEAS")]
        public decimal? Meas { get; set; }

        [DataExchangeName("MEASFROM")]
        public string Measfrom { get; set; }

        [DataExchangeName("MEDIALOC")]
        public string Medialoc { get; set; }

        [DataExchangeName("OBDEGREE")]
        public string Obdegree { get; set; }

        /// <summary>
        /// 缺陷代码
        /// </summary>
        [DataExchangeName("OBCODE")]
        public string Obcode { get; set; }

        [DataExchangeName("OBSCODE.DESCRIPT")]
        public string ObcodeDescription { get; set; }

        [DataExchangeName("OBPOSFROM")]
        public string Obposfrom { get; set; }

        [DataExchangeName("OBPOSTO")]
        public string Obposto { get; set; }

        [DataExchangeName("OBSID")]
        public long? Obsid { get; set; }

        [DataExchangeName("OFFSET")]
        public decimal? Offset { get; set; }

        [DataExchangeName("OFFSETUOM")]
        public string Offsetuom { get; set; }

        [DataExchangeName("WIDTH")]
        public decimal? Width { get; set; }

        [DataExchangeName("WIDTHUOM")]
        public string Widthuom { get; set; }

        #endregion
    }

    [DataExchangeName("SRCESMFO")]
    internal class SectionObservationHansen : SMFO
    {
    }

    /// <summary>
    /// This adds INSPNO, which SectionHansen also carries as Inspno.
    /// </summary>
    [DataExchangeName("NEWSMFO")]
    internal class NewSectionObservationHansen : SMFO
    {
        [DataExchangeName("INSPNO")]
        public string INSPNO { get; set; }
    }
}
