/*
 * Maps the BAF observation's fourth and fifth code characters onto two XML choice elements. Each
 * is either an enum value (BAFBAF_C1_1 or BAFBAF_C2_1) or a Base_CodeWithComment when that
 * character is "Z". Each identifier is read from the same character its Item uses, and setting an
 * identifier writes that character, so an item and its element name stay in step. Both commented
 * forms share the single base Remarks field. When no second clock position exists, CL2 falls back
 * to CL1.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

#nullable enable

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAF : ObservationCode
    {
        public BAF()
        {
        }

        public BAF(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAF;

        /// <summary>
        /// The enum form and the commented form are told apart only by whether the fourth character
        /// is "Z".
        /// </summary>
        [XmlChoiceIdentifier("BAFItems1ElementName")]
        [XmlElement("BAF_C1_1", typeof(BAFBAF_C1_1))]
        [XmlElement("BAF_C1_2", typeof(Base_CodeWithComment))]
        public object? Item1
        {
            get
            {
                if (this.OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(this.Remarks);
                }
                else
                {
                    // Converts the stored character through the ToEnum extension into a
                    // BAFBAF_C1_1 value.
                    return this.OpCodeChar4.ToEnum<BAFBAF_C1_1>();
                }
            }
            set
            {
                if (value is Base_CodeWithComment item)
                {
                    // Keeps the fifth and sixth characters, so an Item2 value set earlier
                    // survives.
                    this.SetOpCodeChars("Z", this.OpCodeChar5, this.OpCodeChar6);
                    this.Remarks = item.COMMENT;
                    this.BAFItems1ElementName = BAFItems1ChoiceType.BAF_C1_2;
                }
                else if (value is BAFBAF_C1_1 stringValue)
                {
                    // Convert.ToString on an enum gives its member name, which becomes the fourth
                    // character. This branch also clears the fifth and sixth characters, so Item2
                    // must be assigned after Item1 or its value is lost.
                    this.SetOpCodeChars(System.Convert.ToString(value), "", "");
                    this.BAFItems1ElementName = BAFItems1ChoiceType.BAF_C1_1;
                }
            }
        }

        [XmlIgnore]
        public BAFItems1ChoiceType BAFItems1ElementName
        {
            get
            {
                // The identifier is derived from the fourth character rather than stored, which
                // keeps it consistent with Item1.
                if (this.OpCodeChar4 != "Z")
                {
                    return BAFItems1ChoiceType.BAF_C1_1;
                }
                else
                {
                    return BAFItems1ChoiceType.BAF_C1_2;
                }
            }
            set
            {
                // Choosing BAF_C1_2 forces "Z". Choosing BAF_C1_1 only clears an existing "Z" and
                // leaves any other letter as it is.
                if (value == BAFItems1ChoiceType.BAF_C1_2)
                {
                    this.SetOpCodeChars("Z", this.OpCodeChar5, this.OpCodeChar6);
                }
                else if (this.OpCodeChar4 == "Z")
                {
                    this.OpCodeChar4 = string.Empty;
                }
            }
        }




        [XmlChoiceIdentifier("BAFItems2ElementName")]
        [XmlElement("BAF_C2_1", typeof(BAFBAF_C2_1))]
        [XmlElement("BAF_C2_2", typeof(Base_CodeWithComment))]
        public object? Item2
        {
            get
            {
                // Item1 and Item2 read the same Remarks field, so when both characters are "Z",
                // both return the comment that was assigned last.
                if (this.OpCodeChar5 == "Z")
                {
                    return Base_CodeWithComment.Create(this.Remarks);
                }
                else
                {
                    return this.OpCodeChar5.ToEnum<BAFBAF_C2_1>();
                }
            }
            set
            {
                if (value is Base_CodeWithComment item)
                {
                    // Keeps the fourth and sixth characters and sets only the fifth to "Z".
                    this.SetOpCodeChars(this.OpCodeChar4, "Z", this.OpCodeChar6);
                    this.Remarks = item.COMMENT;
                    this.BAFItems2ElementName = BAFItems2ChoiceType.BAF_C2_2;
                }
                else if (value is BAFBAF_C2_1 stringValue)
                {
                    // Stores the enum member name as the fifth character and leaves the fourth and
                    // sixth untouched.
                    this.SetOpCodeChars(this.OpCodeChar4, System.Convert.ToString(value), this.OpCodeChar6);
                    this.BAFItems2ElementName = BAFItems2ChoiceType.BAF_C2_1;
                }
            }
        }

        [XmlIgnore]
        public BAFItems2ChoiceType BAFItems2ElementName
        {
            get
            {
                if (this.OpCodeChar5 != "Z")
                {
                    return BAFItems2ChoiceType.BAF_C2_1;
                }
                else
                {
                    return BAFItems2ChoiceType.BAF_C2_2;
                }
            }
            set
            {
                // Choosing BAF_C2_2 forces the fifth character to "Z". Choosing BAF_C2_1 only
                // clears a "Z" there.
                if (value == BAFItems2ChoiceType.BAF_C2_2)
                {
                    this.SetOpCodeChars(this.OpCodeChar4, "Z", this.OpCodeChar6);
                }
                else if (this.OpCodeChar5 == "Z")
                {
                    this.OpCodeChar5 = string.Empty;
                }
            }
        }

        public int CL1
        {
            get
            {
                // A null ClockPos1 reads as 0.
                return this.ClockPos1 ?? default;
            }
            set
            {
                this.ClockPos1 = value;
            }
        }
        public int CL2
        {
            get
            {
                // Falls back to CL1. For example, ClockPos1 = 3 with no ClockPos2 reads 3, and
                // with both null it reads 0. No ShouldSerializeCL2 exists here, so CL2 is written
                // even when ClockPos2 is unset.
                return this.ClockPos2 ?? this.CL1;
            }
            set
            {
                this.ClockPos2 = value;
            }
        }

    }
}
