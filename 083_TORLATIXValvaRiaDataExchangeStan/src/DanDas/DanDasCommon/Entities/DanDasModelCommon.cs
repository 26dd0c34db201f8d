/*
 * Declares the three groups a derived model must supply: TVInspektionLedningGroup and
 * TVInspektionStikGroup, both TVInspektionGroupCommon, plus Broendrapport2010Group.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public abstract class DanDasModelCommon
    {
        public abstract TVInspektionGroupCommon TVInspektionLedningGroup { get; set; }
        public abstract TVInspektionGroupCommon TVInspektionStikGroup { get; set; }
        public abstract Broendrapport2010GroupCommon Broendrapport2010Group { get; set; }
    }
}
