namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities {
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    /// <summary>
    /// The file+projec infos.
    /// </summary>
    internal class InforInfo {

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        [PacpName("COUNTRY")]
        public string Country { get; set; }
    }
}
