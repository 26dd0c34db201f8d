/*
 * Serializes an observation code as one of two alternative elements selected through
 * XmlChoiceIdentifier. The plain form is a code string in BDC_C1_1. When the fourth code character
 * is "Z", the form is instead a commented code in BDC_C1_2 built from Remarks. ItemsElementName is
 * computed from the same character that Item tests, so the element name and the object type always
 * agree. Its setter does nothing, because reading the element through Item has already fixed that
 * character.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDC : ObservationCode
    {
        #region Constructors

        public BDC()
            : base()
        {

        }
        public BDC (string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
            // ItemsElementName follows the code characters, so nothing is set here.
        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDC;
            }
        }

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("BDC_C1_1", typeof(string))]
        [XmlElement("BDC_C1_2", typeof(Base_CodeWithComment))]
        public object Item
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                else
                {
                    // The plain form joins the fourth and fifth characters, treating null as
                    // empty. For example, "B" and "2" give "B2". The sixth character is never
                    // written.
                    return (OpCodeChar4 ?? "") + (OpCodeChar5 ?? "");
                }
            }
            set
            {
                // A comment element resets the code to a bare "Z" and keeps the comment text in
                // Remarks.
                if (value is Base_CodeWithComment)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                }
                else if (value is string && value != null)
                {
                    // Only two characters are kept, and the sixth is always cleared. "B2" sets
                    // fourth "B" and fifth "2", "B" alone clears the fifth, and an empty string
                    // changes nothing.
                    var convert = (string)value;
                    if (convert.Length > 1)
                    {
                        SetOpCodeChars(convert.Substring(0, 1), convert.Substring(1, 1), "");
                    }
                    else if (convert.Length == 1)
                    {
                        SetOpCodeChars(convert.Substring(0, 1), "", "");
                    }
                }
            }
        }

        [XmlIgnore]
        public BDCChoiceIdentifier ItemsElementName
        {
            get
            {
                return OpCodeChar4 == "Z" ? BDCChoiceIdentifier.BDC_C1_2 : BDCChoiceIdentifier.BDC_C1_1;
            }
            set
            {
            }
        }

        #endregion
    }
}
