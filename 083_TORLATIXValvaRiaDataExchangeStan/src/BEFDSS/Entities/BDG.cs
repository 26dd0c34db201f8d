/*
 * Serializes an observation code as either a plain code string in BDG_C1_1 or a commented code in
 * BDG_C1_2, selected through XmlChoiceIdentifier. The choice depends on whether the fourth code
 * character is "Z". ItemsElementName reads that character, and its setter writes back to it.
 * Item's setter therefore assigns the identifier after storing the code, so the identifier matches
 * the element that was read.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDG : ObservationCode
    {
        #region Constructors

        public BDG()
            : base()
        {
        }

        public BDG(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDG;
            }
        }

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("BDG_C1_1", typeof(string))]
        [XmlElement("BDG_C1_2", typeof(Base_CodeWithComment))]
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
                    // The plain form joins the fourth and fifth characters with nulls treated as
                    // empty, so fourth "C" and a null fifth give "C".
                    return (OpCodeChar4 ?? "") + (OpCodeChar5 ?? "");
                }
            }
            set
            {
                if (value is Base_CodeWithComment)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                    // Re-applies the bare "Z" through the identifier setter; the Remarks just
                    // stored are not touched by that setter.
                    ItemsElementName = BDGChoiceIdentifier.BDG_C1_2;
                }
                else if (value is string && value != null)
                {
                    var convert = (string)value;
                    // Keeps at most two characters and always clears the sixth. "C12" stores
                    // fourth "C" and fifth "1".
                    if (convert.Length > 1)
                    {
                        SetOpCodeChars(convert.Substring(0, 1), convert.Substring(1, 1), "");
                    }
                    else if (convert.Length == 1)
                    {
                        SetOpCodeChars(convert.Substring(0, 1), "", "");
                    }
                    // Choosing BDG_C1_1 blanks the fourth character only if it is "Z", so a plain
                    // string "Z" is left with an empty fourth character.
                    ItemsElementName = BDGChoiceIdentifier.BDG_C1_1;
                }
            }
        }

        [XmlIgnore]
        public BDGChoiceIdentifier ItemsElementName
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return BDGChoiceIdentifier.BDG_C1_2;
                }
                else
                {
                    return BDGChoiceIdentifier.BDG_C1_1;
                }
            }
            set
            {
                // BDG_C1_2 forces a bare "Z". Any other choice only removes a "Z" from the fourth
                // character and keeps the rest.
                if (value == BDGChoiceIdentifier.BDG_C1_2)
                {
                    SetOpCodeChars("Z", "", "");
                }
                else
                {
                    if (OpCodeChar4 == "Z")
                    {
                        OpCodeChar4 = String.Empty;
                    }
                }
            }
        }
        #endregion
    }
}
