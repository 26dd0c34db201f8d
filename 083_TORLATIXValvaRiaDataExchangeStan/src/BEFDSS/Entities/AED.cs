/*
 * Maps an observation's code characters and remarks, held by the ObservationCode base, onto one
 * XML choice element for XmlSerializer. Item and ItemsElementName are both computed from the
 * fourth code character, so they cannot disagree: "Z" selects the commented form, and any other
 * value selects a plain code string. Setting Item writes back into the base's code characters and
 * Remarks.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AED : ObservationCode
    {
        public AED()
        {
        }

        public AED(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
            // ItemsElementName follows the code characters, so nothing is set here.
        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.AED;

        /// <summary>
        /// XmlSerializer takes the element name from ItemsElementName. AED_C1_1 carries a string
        /// and AED_C1_2 a Base_CodeWithComment.
        /// </summary>
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("AED_C1_1", typeof(string))]
        [XmlElement("AED_C1_2", typeof(Base_CodeWithComment))]
        public object? Item
        {
            get
            {
                if (this.OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(this.Remarks);
                }
                else
                {
                    return this.OpCodeChar4 + this.OpCodeChar5;
                }
            }
            set
            {
                if (value is Base_CodeWithComment item)
                {
                    this.SetOpCodeChars("Z", "", "");
                    this.Remarks = item.COMMENT;
                }
                else if (value is string stringValue && value != null)
                {
                    // Only the first two characters are kept. For example, "ABX" stores "A" and
                    // "B" and clears the sixth character. An empty string leaves the code
                    // unchanged.
                    if (stringValue.Length > 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), stringValue.Substring(1, 1), "");
                    }
                    else if (stringValue.Length == 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), "", "");
                    }
                }
            }
        }

        [XmlIgnore]
        public AEDChoiceIdentifier ItemsElementName
        {
            // The setter does nothing because the identifier is always derived from the fourth
            // character, which the Item setter has already written.
            get
            {
                return this.OpCodeChar4 == "Z" ? AEDChoiceIdentifier.AED_C1_2 : AEDChoiceIdentifier.AED_C1_1;
            }
            set
            {
            }
        }

    }
}
