/*
 * Extends RatingBase with a PACP quick-rating string and an optional LoF decimal, matching the
 * two-property shape of Lacp8Rating.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Pacp8Rating : RatingBase
    {
        [PacpName("PACPQuickRating")]
        public string PacpQuickRating { get; set; }
        
        [PacpName("LoFPACP")]
        public  decimal? LoFPacp { get; set; }
    }
}
