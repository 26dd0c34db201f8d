/*
 * Maps the fourth code character onto one XML choice element: "Z" is written as BAL_C1_2, a
 * comment wrapper built from Remarks, and any other value is written as BAL_C1_1, the fourth and
 * fifth characters joined as text. Item and ItemsElementName both test OpCodeChar4 for "Z", so the
 * chosen element name and its content stay in step on output. On input, XmlSerializer sets both
 * properties, and each setter rewrites the code characters.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAL : ObservationCode
    {
        public BAL() { }

        public BAL(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAL;

        /// <summary>
        /// XmlSerializer reads ItemsElementName to pick which of the two element names to use, and
        /// each name fixes the type Item must hold.
        /// </summary>
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("BAL_C1_1", typeof(string))]
        [XmlElement("BAL_C1_2", typeof(Base_CodeWithComment))]
        public object Item
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                return (OpCodeChar4 ?? "") + (OpCodeChar5 ?? "");
            }
            set
            {
                if (value is Base_CodeWithComment)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                    ItemsElementName = BALChoiceIdentifier.BAL_C1_2;
                    return;
                }
                if (value is string val && val != null)
                {
                    if (val.Length > 1)
                    {
                        // Only two characters are kept, e.g. "ABC" passes "A", "B" and an empty
                        // sixth character.
                        SetOpCodeChars(val[0].ToString(), val[1].ToString(), "");
                    }
                    else if (val.Length == 1)
                    {
                        SetOpCodeChars(val[0].ToString(), "", "");
                    }

                    // If OpCodeChar4 still reads "Z" at this point, the ItemsElementName setter
                    // empties it, so a plain string "Z" does not stay a comment code.
                    ItemsElementName = BALChoiceIdentifier.BAL_C1_1;
                    return;
                }
            }
        }

        [XmlIgnore]
        public BALChoiceIdentifier ItemsElementName
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return BALChoiceIdentifier.BAL_C1_2;
                }
                return BALChoiceIdentifier.BAL_C1_1;
            }
            set
            {
                // Choosing the comment element forces the "Z" marker, while choosing BAL_C1_1 only
                // removes a "Z" and leaves any other letter alone.
                if (value == BALChoiceIdentifier.BAL_C1_2)
                {
                    SetOpCodeChars("Z", "", "");
                    return;
                }
                if (OpCodeChar4 == "Z")
                {
                    OpCodeChar4 = string.Empty;
                    return;
                }
            }
        }
    }
}
