using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// MACPCustomField
    /// </summary>
    public class MacpCustomField
    {
        /// <summary>
        /// Gets or sets CustomID.
        /// </summary>
        [PacpName("CustomID")]
        public int CustomId { get; set; }
        /// <summary>
        /// Gets or sets InspectionID.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_One.
        /// </summary>
        [PacpName("Custom_Field_One")]
        public string CustomFieldOne { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Two.
        /// </summary>
        [PacpName("Custom_Field_Two")]
        public string CustomFieldTwo { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Three.
        /// </summary>
        [PacpName("Custom_Field_Three")]
        public string CustomFieldThree { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Four.
        /// </summary>
        [PacpName("Custom_Field_Four")]
        public string CustomFieldFour { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Five.
        /// </summary>
        [PacpName("Custom_Field_Five")]
        public string CustomFieldFive { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Six.
        /// </summary>
        [PacpName("Custom_Field_Six")]
        public string CustomFieldSix { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Seven.
        /// </summary>
        [PacpName("Custom_Field_Seven")]
        public string CustomFieldSeven { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Eight.
        /// </summary>
        [PacpName("Custom_Field_Eight")]
        public string CustomFieldEight { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Nine.
        /// </summary>
        [PacpName("Custom_Field_Nine")]
        public string CustomFieldNine { get; set; }
        /// <summary>
        /// Gets or sets Custom_Field_Ten.
        /// </summary>
        [PacpName("Custom_Field_Ten")]
        public string CustomFieldTen { get; set; }
    }
}
