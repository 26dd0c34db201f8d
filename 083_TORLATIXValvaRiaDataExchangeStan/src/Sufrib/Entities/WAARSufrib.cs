/*
 * Describes the *WAAR record of the Sufrib standard as an ObjectSufrib subclass. Each of its
 * properties carries a DataExchangeName code, running from ZZA to ZZV in declaration order.
 * Position and the two clock positions are nullable numbers, and every other field is a string.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public class WaarSufrib : ObjectSufrib
    {
        #region Constants

        /// <summary>
        /// The leading asterisk is part of the value that RecordType returns.
        /// </summary>
        private const string RECORD_TYPE = "*WAAR";

        #endregion

        #region Properties

        /// <summary>
        /// Returns the same constant for every instance and has no setter.
        /// </summary>
        public override string RecordType => RECORD_TYPE;

        /// <summary>
        /// Nullable, so a missing position can be told apart from a position of zero.
        /// </summary>
        [DataExchangeName("ZZA")]
        public decimal? Position { get; set; }

        [DataExchangeName("ZZB")]
        public string InspectionDir { get; set; }

        [DataExchangeName("ZZC")]
        public string ContinousDefect { get; set; }

        [DataExchangeName("ZZD")]
        public string ContinousDefectNumber { get; set; }

        [DataExchangeName("ZZE")]
        public string SectionName { get; set; }

        [DataExchangeName("ZZF")]
        public string OpCode { get; set; }

        [DataExchangeName("ZZG")]
        public string Char1 { get; set; }

        [DataExchangeName("ZZH")]
        public string Char2 { get; set; }

        [DataExchangeName("ZZI")]
        public string Quantification { get; set; }

        [DataExchangeName("ZZJ")]
        public string Quantification2 { get; set; }

        /// <summary>
        /// Nullable int, so an absent clock position stays null instead of becoming 0.
        /// </summary>
        [DataExchangeName("ZZK")]
        public int? ClockPosition1 { get; set; }

        /// <summary>
        /// Same as ClockPosition1: null when no value is set.
        /// </summary>
        [DataExchangeName("ZZL")]
        public int? ClockPosition2 { get; set; }

        [DataExchangeName("ZZM")]
        public string Joint { get; set; }

        [DataExchangeName("ZZN")]
        public string VideoPosition { get; set; }

        [DataExchangeName("ZZO")]
        public string PhotoFileName { get; set; }

        [DataExchangeName("ZZP")]
        public string Comments { get; set; }

        [DataExchangeName("ZZQ")]
        public string MediaNumber { get; set; }

        [DataExchangeName("ZZR")]
        public string Char3 { get; set; }

        [DataExchangeName("ZZS")]
        public string Comments2 { get; set; }

        [DataExchangeName("ZZT")]
        public string Comments3 { get; set; }

        [DataExchangeName("ZZU")]
        public string Comments4 { get; set; }

        [DataExchangeName("ZZV")]
        public string Comments5 { get; set; }

        #endregion
    }
}
