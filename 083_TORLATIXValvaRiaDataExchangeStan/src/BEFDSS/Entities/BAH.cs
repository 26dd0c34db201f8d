/*
 * Maps the BAH observation's fourth and fifth code characters onto one XML choice element. It is
 * either a code string of up to two characters or, when the fourth character is "Z", a
 * Base_CodeWithComment carrying the base Remarks. ItemsElementName is computed from the fourth
 * character, and its setter writes that character, so the Item setter sets both in turn. CL1
 * exposes the first clock position.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAH : ObservationCode
    {
        public BAH()
        {
        }

        public BAH(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAH;

        /// <summary>
        /// XmlSerializer uses ItemsElementName to choose between BAH_C1_1 (a string) and BAH_C1_2
        /// (a commented code).
        /// </summary>
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("BAH_C1_1", typeof(string))]
        [XmlElement("BAH_C1_2", typeof(Base_CodeWithComment))]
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
                    // The fourth and fifth characters are returned, matching what the setter stores.
                    return (this.OpCodeChar4 ?? "") + (this.OpCodeChar5 ?? "");
                }
            }
            set
            {
                if (value is Base_CodeWithComment item)
                {
                    // Switching to the commented form clears the fifth and sixth characters.
                    this.SetOpCodeChars("Z", "", "");
                    this.Remarks = item.COMMENT;
                    this.ItemsElementName = BAHChoiceIdentifier.BAH_C1_2;
                }
                else if (value is string stringValue && value != null)
                {
                    // For example, "AB" stores "A" and "B", "A" stores "A" with an empty fifth
                    // character, and an empty string leaves the code characters as they were.
                    if (stringValue.Length > 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), stringValue.Substring(1, 1), "");
                    }
                    else if (stringValue.Length == 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), "", "");
                    }

                    // Setting the identifier to BAH_C1_1 clears a "Z" fourth character. A plain
                    // string beginning with "Z" therefore ends with an empty fourth character,
                    // because "Z" is reserved for the commented form.
                    this.ItemsElementName = BAHChoiceIdentifier.BAH_C1_1;
                }
            }
        }

        [XmlIgnore]
        public BAHChoiceIdentifier ItemsElementName
        {
            get
            {
                if (this.OpCodeChar4 != "Z")
                {
                    return BAHChoiceIdentifier.BAH_C1_1;
                }
                else
                {
                    return BAHChoiceIdentifier.BAH_C1_2;
                }
            }
            set
            {
                // BAH_C1_2 forces "Z" and clears the other characters. BAH_C1_1 only removes an
                // existing "Z".
                if (value == BAHChoiceIdentifier.BAH_C1_2)
                {
                    this.SetOpCodeChars("Z", "", "");
                }
                else if (this.OpCodeChar4 == "Z")
                {
                    this.OpCodeChar4 = string.Empty;
                }
            }
        }


        /// <summary>
        /// A null ClockPos1 reads as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
    }
}
