/*
 * Holds a liner material code and exposes it to XmlSerializer as a choice of two elements: a bare
 * code, or a code with a comment. When writing, the serializer reads Item and CCPItemsElementName,
 * both derived from MaterialCode. When reading, it sets them back into MaterialCode and Remarks.
 * "AZ" pairs with the comment element and other listed codes with the bare element. An unlisted or
 * null code is written as "AG".
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    /// <summary>
    /// Liner material code (Code for the liner material inside the pipe).
    /// </summary>
    public class CCP
    {
        private static List<string> _ValidCodes = new List<string>(new string[] {
            "AA","AB","AC","AD","AE","AF","AG","AH","AI","AJ","AK","AL","AM",
            "AN","AO","AP","AQ","AR","AS","AT","AU","AV","AW","AX","AY","AZ" });

        [XmlIgnore]
        public string MaterialCode { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlElement("CCP_CODE1_1", typeof(String))]
        [XmlElement("CCP_CODE1_2", typeof(Base_CodeWithComment))]
        [XmlChoiceIdentifier("CCPItemsElementName")]
        public object Item
        {
            get
            {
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
                    MaterialCode = Convert.ToString(value);
                    // An unlisted string such as "A" is replaced by the default, so after this
                    // path MaterialCode is a listed code.
                    if (!_ValidCodes.Contains(MaterialCode))
                        MaterialCode = _DEFAULT_CODE;
                }
            }
        }

        [XmlIgnore]
        public CCPChoiceType CCPItemsElementName
        {
            get
            {
                if (MaterialCode == "AZ")
                    return CCPChoiceType.CCP_CODE1_2;
                else
                    return CCPChoiceType.CCP_CODE1_1;
            }
            set
            {
                // Choosing the comment element forces "AZ". The plain element only resets "AZ" to
                // an empty code, which Item then writes as "AG" until a code is set.
                if (value == CCPChoiceType.CCP_CODE1_2)
                    MaterialCode = "AZ";
                else if (MaterialCode == "AZ")
                    MaterialCode = string.Empty;
            }
        }

        private const string _DEFAULT_CODE = "AG";
        public CCP() { }
        public CCP(string materialCode)
        {
            // An unlisted code is stored as given; only Item maps it to "AG" when writing.
            MaterialCode = materialCode;
            if (MaterialCode == "AZ")
                CCPItemsElementName = CCPChoiceType.CCP_CODE1_2;
            else
                CCPItemsElementName = CCPChoiceType.CCP_CODE1_1;
        }
    }
}
