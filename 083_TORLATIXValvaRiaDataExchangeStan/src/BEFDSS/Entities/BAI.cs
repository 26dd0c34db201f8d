/*
 * Maps the BAI observation's fourth code character onto a choice between a plain code and a
 * Base_CodeWithComment ("Z"). It also exposes the fifth character, a percentage quantification and
 * two clock positions. The ShouldSerialize methods make BAI_Q1_1 and BAI_C2_1 mutually exclusive,
 * based on whether the fourth character is "Z". The identifier ItemsElementName1 is computed from
 * the fourth character, and setting it writes that character back.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAI : ObservationCode
    {
        public BAI()
        {
        }

        public BAI(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAI;

        /// <summary>
        /// The element name comes from ItemsElementName1: BAI_C1_1 for a string and BAI_C1_2 for a
        /// commented code.
        /// </summary>
        [XmlChoiceIdentifier("ItemsElementName1")]
        [XmlElement("BAI_C1_1", typeof(string))]
        [XmlElement("BAI_C1_2", typeof(Base_CodeWithComment))]
        public object Item1
        {
            get
            {
                if (this.OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(this.Remarks);
                }
                else
                {
                    // Returns only the fourth character, with null read as an empty string, even
                    // though the setter may also have stored a fifth.
                    return this.OpCodeChar4 ?? "";
                }
            }
            set
            {
                if (value is Base_CodeWithComment item)
                {
                    // Entering the commented form clears the fifth and sixth characters, so
                    // BAI_C2_1 reads empty afterwards.
                    this.SetOpCodeChars("Z", "", "");
                    this.Remarks = item.COMMENT;
                    this.ItemsElementName1 = BAIChoiceIdentifier.BAI_C1_2;
                }
                else if (value is string stringValue && value != null)
                {
                    if (stringValue.Length > 1)
                    {
                        // For example, "AB" stores "A" as the fourth character and "B" as the
                        // fifth. The fifth is then also visible through BAI_C2_1.
                        this.SetOpCodeChars(stringValue.Substring(0, 1), stringValue.Substring(1, 1), "");
                    }
                    else if (stringValue.Length == 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), "", "");
                    }

                    // This assignment clears a "Z" fourth character, so a plain string starting
                    // with "Z" cannot select the commented form.
                    this.ItemsElementName1 = BAIChoiceIdentifier.BAI_C1_1;

                }
            }
        }

        [XmlIgnore]
        public BAIChoiceIdentifier ItemsElementName1
        {
            get
            {
                if (this.OpCodeChar4 != "Z")
                {
                    return BAIChoiceIdentifier.BAI_C1_1;
                }
                else
                {
                    return BAIChoiceIdentifier.BAI_C1_2;
                }
            }
            set
            {
                // BAI_C1_2 forces "Z" and clears the other characters. BAI_C1_1 only removes an
                // existing "Z".
                if (value == BAIChoiceIdentifier.BAI_C1_2)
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
        /// Reads and writes OpCodeChar5 without checking the value.
        /// </summary>
        public string? BAI_C2_1 { get { return this.OpCodeChar5; } set { this.OpCodeChar5 = value; } }

        Base_ValuePercentage m_BAI_Q1_1;
        /// <summary>
        /// Until it is assigned, each read builds a new value from Quantification1. After a set,
        /// the stored value wins, even if it is null.
        /// </summary>
        public Base_ValuePercentage BAI_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAI_Q1_1) { return  Base_ValuePercentage.Create(this.Quantification1); }
                return this.m_BAI_Q1_1; }
            set
            {
                this.m_BAI_Q1_1 = value;
                this.m_IsSet_BAI_Q1_1 = true;
            }
        }

        bool m_IsSet_BAI_Q1_1;

        /// <summary>
        /// Null clock positions read as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// CL2 is written only when ClockPos2 exists.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }
        /// <summary>
        /// For example, with fourth character "Z", BAI_Q1_1 is written and BAI_C2_1 is not. With
        /// "A", the reverse holds.
        /// </summary>
        public bool ShouldSerializeBAI_Q1_1() { return this.OpCodeChar4 == "Z"; }
        public bool ShouldSerializeBAI_C2_1() { return !this.ShouldSerializeBAI_Q1_1(); }
    }
}
