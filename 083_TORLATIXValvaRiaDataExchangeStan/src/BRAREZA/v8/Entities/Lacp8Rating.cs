/*
 * Extends RatingBase with a quick-rating string and an optional LoF decimal, each carrying its own
 * PacpName label.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Lacp8Rating : RatingBase
    {
        [PacpName("LACPQuickRating")]
        public string LacpQuickRating { get; set; }

        [PacpName("LoFLACP")]
        public  decimal? LoFLacp { get; set; }
    }
}
