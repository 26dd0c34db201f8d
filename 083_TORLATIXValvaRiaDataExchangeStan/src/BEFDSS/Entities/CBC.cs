/*
 * Holds an axial reference code and remarks, and writes them as one of two XML elements. One is a
 * plain code in CBC_CODE1_1 drawn from _ValidCodes. The other, used when AxialRef is "Z", is a
 * general remark in CBC_CODE1_2. Item and CBCCodeElementName both test AxialRef against "Z", so
 * the element name always matches the object Item returns. Unknown plain codes fall back to "A".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class CBC
    {
        private static List<string> _ValidCodes = new List<string> { "A", "B", "C", "D", "Z" };

        #region Constructors

        public CBC()
            : base()
        {
        }

        public CBC(string axialRef)
        {
            AxialRef = axialRef;
        }

        #endregion

        #region Xml Serialization

        [XmlIgnore]
        public string AxialRef { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        [XmlChoiceIdentifier("CBCCodeElementName")]
        [XmlElement("CBC_CODE1_1", typeof(string))]
        [XmlElement("CBC_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        public object Item
        {
            get
            {
                if (AxialRef == "Z")
                {
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                }
                else
                {
                    // Anything outside the list, null included, is written as "A" while AxialRef
                    // keeps its value; for example, a stored "E" is serialized as "A".
                    if (_ValidCodes.Contains(AxialRef)) { return AxialRef; }
                    else { return "A"; }
                }
            }
            set
            {
                // A remark element sets AxialRef to "Z" and copies the remark text from ADE.
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    AxialRef = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    // Null becomes an empty string through Convert.ToString and then falls back to
                    // "A".
                    AxialRef = Convert.ToString(value); ;
                    if (!_ValidCodes.Contains(AxialRef)) { AxialRef = "A"; }
                }
            }
        }

        [XmlIgnore]
        public CBCCodeChoiceType CBCCodeElementName
        {
            get
            {
                if (AxialRef == "Z")
                {
                    return CBCCodeChoiceType.CBC_CODE1_2;
                }
                else
                {
                    return CBCCodeChoiceType.CBC_CODE1_1;
                }
            }
            set
            {
                // A non-remark identifier blanks AxialRef only when it holds the remark code, so a
                // plain code already read through Item is kept.
                if (value == CBCCodeChoiceType.CBC_CODE1_2)
                {
                    AxialRef = "Z";
                }
                else if (AxialRef == "Z")
                {
                    AxialRef = String.Empty;
                }
            }
        }
        #endregion
    }
}
