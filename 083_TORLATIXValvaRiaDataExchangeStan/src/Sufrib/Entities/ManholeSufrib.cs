using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    /// <summary>
    /// Oject for a single manhole/node.
    /// Contains bottom/chamber & shaft/schachtkrag data.
    /// </summary>
    public class ManholeSufrib
    {
        /// <summary>
        /// Bottom/Chamber data.
        /// </summary>
        public WaarSufrib DcaNodeEntry { get; set; }
        /// <summary>
        /// Shaft/Schachtkrag data.
        /// </summary>
        public WaarSufrib DcgNodeEntry { get; set; }

    }
}
