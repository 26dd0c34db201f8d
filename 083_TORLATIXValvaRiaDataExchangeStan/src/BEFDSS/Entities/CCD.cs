/*
 * Maps a two-letter pipe wall material code onto the XML choice between a plain code element and a
 * code-with-comment element. MaterialCode and Remarks hold the state. Item and CCDItemsElementName
 * are both computed from MaterialCode when writing and update it when reading, so the element name
 * always matches the value written. Code "AZ" selects the comment element, any other listed code
 * the plain one, and anything else is written as "AG".
 */
using System;
using System.Xml.Serialization;

using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    /// <summary>
    /// Material Code (Pipe wall material code)
    /// </summary>
    public class CCD
    {
        /// <summary>
        /// Lookup list used by Item. It includes "AZ", so a plain string "AZ" is also accepted as a
        /// code.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] {
            "AA","AB","AC","AD","AE","AF","AG","AH","AI","AJ","AK","AL","AM",
            "AN","AO","AP","AQ","AR","AS","AT","AU","AV","AW","AX","AY","AZ" });

        [XmlIgnore]
        public string MaterialCode { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("CCD_CODE1_1", typeof(String))]
        [XmlElement("CCD_CODE1_2", typeof(Base_CodeWithComment))]
        [XmlChoiceIdentifier("CCDItemsElementName")]
        public object Item
        {
            get
            {
                // Checked before the list lookup because "AZ" is also listed, and it must produce
                // the comment element rather than the bare string.
                if (MaterialCode == "AZ")
                    return Base_CodeWithComment.Create(Remarks);
                else if (_ValidCodes.Contains(MaterialCode))
                    return MaterialCode;
                else
                    return _DEFAULT_CODE;
            }
            set
            {
                if (value is Base_CodeWithComment)
                {
                    MaterialCode = "AZ";
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                }
                else
                {
                    // Any other value is turned into text first. For example, "AB" is kept, while
                    // "QQ" or null (which gives an empty string) becomes "AG".
                    MaterialCode = Convert.ToString(value);
                    if (!_ValidCodes.Contains(MaterialCode))
                        MaterialCode = _DEFAULT_CODE;
                }
            }
        }

        [XmlIgnore]
        public CCDChoiceType CCDItemsElementName
        {
            get
            {
                if (MaterialCode == "AZ")
                    return CCDChoiceType.CCD_CODE1_2;
                else
                    return CCDChoiceType.CCD_CODE1_1;
            }
            // CCD_CODE1_1 clears only the remark code "AZ", so a code already set is kept;
            // CCD_CODE1_2 fixes it to "AZ".
            set
            {
                if (value == CCDChoiceType.CCD_CODE1_2)
                    MaterialCode = "AZ";
                else if (MaterialCode == "AZ")
                    MaterialCode = string.Empty;
            }
        }

        private const string _DEFAULT_CODE = "AG";
        public CCD() { }
        public CCD(string materialCode)
        {
            MaterialCode = materialCode;
            if (MaterialCode == "AZ")
                CCDItemsElementName = CCDChoiceType.CCD_CODE1_2;
            else
                CCDItemsElementName = CCDChoiceType.CCD_CODE1_1;
        }
    }
}
