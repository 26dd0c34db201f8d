/*
 * Carries ten free-text custom field values for one inspection, keyed by its own Guid and the
 * inspection's Guid. Each property has a PacpName attribute whose string differs from the property
 * name, such as Custom_Field_One for CustomFieldOne.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class CustomFieldV8
    {
        [PacpName("CustomID")]
        public Guid CustomId { get; set; }
        [PacpName("InspectionID")]
        public Guid InspectionId { get; set; }
        /// <summary>
        /// The ten string fields have no length or format rule here, and any of them may be null.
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
