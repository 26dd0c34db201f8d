/*
 * Holds one row of ten free-text custom fields, keyed by CustomID and InspectionID, and each
 * property carries the matching PacpName string. PACP keeps these rows in its LacpCustomFields
 * list.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    public class LacpCustomField
    {
        /// <summary>
        /// Both keys are plain int, so an unset key reads as 0.
        /// </summary>
        [PacpName("CustomID")]
        public int CustomId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        /// <summary>
        /// Each of the ten slots is a string with no type or length rule here, so any value,
        /// including null, is accepted.
        /// </summary>
        [PacpName("Custom_Field_One")]
        public string CustomFieldOne { get; set; }

        [PacpName("Custom_Field_Two")]
        public string CustomFieldTwo { get; set; }

        [PacpName("Custom_Field_Three")]
        public string CustomFieldThree { get; set; }

        [PacpName("Custom_Field_Four")]
        public string CustomFieldFour { get; set; }

        [PacpName("Custom_Field_Five")]
        public string CustomFieldFive { get; set; }

        [PacpName("Custom_Field_Six")]
        public string CustomFieldSix { get; set; }

        [PacpName("Custom_Field_Seven")]
        public string CustomFieldSeven { get; set; }

        [PacpName("Custom_Field_Eight")]
        public string CustomFieldEight { get; set; }

        [PacpName("Custom_Field_Nine")]
        public string CustomFieldNine { get; set; }

        [PacpName("Custom_Field_Ten")]
        public string CustomFieldTen { get; set; }
    }
}
