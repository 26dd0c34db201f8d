/*
 * Writes the fourth and fifth code characters of a DAF observation code as XML choice elements.
 * Each position is written either as an enum code or, when the character is "Z", as a comment
 * wrapper built from Remarks. XmlSerializer reads the object-typed Item property and takes the
 * element name from the paired ElementName property. Neither choice is stored; both are derived
 * from the current character on every call. Both comment variants share the single Remarks field.
 * So when both characters are "Z", the two elements carry the same text, and the one read later
 * overwrites the earlier one.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DAF : ObservationCode
    {
        public DAF() : base() { }
        public DAF(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }
        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DAF;
            }
        }

        /// <summary>
        /// The enum branch of this setter blanks the fifth and sixth characters. Documents written
        /// by this class put DAF_C1 before DAF_C2, so on reading the blanking happens before Item2
        /// sets the fifth character. If the elements came in the reverse order, the fifth character
        /// would be lost.
        /// </summary>
        [XmlElement("DAF_C1_1", typeof(DAFDAF_C1_1))]
        [XmlElement("DAF_C1_2", typeof(Base_CodeWithComment))]
        [XmlChoiceIdentifier("DAFItems1ElementName")]
        public object Item1
        {
            get
            {
                // "Z" selects the comment variant. Any other character, including an empty one,
                // goes through ToEnum.
                if (OpCodeChar4 == "Z")
                    return Base_CodeWithComment.Create(Remarks);
                else
                    return OpCodeChar4.ToEnum<DAFDAF_C1_1>();
            }
            set
            {
                // A value of any other type falls through both branches and changes nothing.
                if (value is Base_CodeWithComment)
                {
                    SetOpCodeChars("Z", this.OpCodeChar5, this.OpCodeChar6);
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                    DAFItems1ElementName = DAFItems1ChoiceType.DAF_C1_2;
                }
                else if (value is DAFDAF_C1_1)
                {
                    SetOpCodeChars(Convert.ToString(value), "", "");
                    DAFItems1ElementName = DAFItems1ChoiceType.DAF_C1_1;
                }
            }
        }
        /// <summary>
        /// Selecting DAF_C1_2 forces "Z". Selecting DAF_C1_1 only clears a "Z" to empty, so the
        /// getter stops reporting the comment variant, and any other character is kept.
        /// </summary>
        [XmlIgnore]
        public DAFItems1ChoiceType DAFItems1ElementName {
            get
            {
                if (OpCodeChar4 == "Z")
                    return DAFItems1ChoiceType.DAF_C1_2;
                else
                    return DAFItems1ChoiceType.DAF_C1_1;
            }
            set
            {
                if (value == DAFItems1ChoiceType.DAF_C1_2)
                    SetOpCodeChars("Z", this.OpCodeChar5, this.OpCodeChar6);
                else if (OpCodeChar4 == "Z")
                    OpCodeChar4 = string.Empty;
            } 
        }

        [XmlElement("DAF_C2_1", typeof(DAFDAF_C2_1))]
        [XmlElement("DAF_C2_2", typeof(Base_CodeWithComment))]
        [XmlChoiceIdentifier("DAFItems2ElementName")]
        public object Item2
        {
            get
            {
                if (OpCodeChar5 == "Z")
                    return Base_CodeWithComment.Create(Remarks);
                else
                    return OpCodeChar5.ToEnum<DAFDAF_C2_1>();
            }
            set
            {
                if (value is Base_CodeWithComment)
                {
                    // The comment variant keeps OpCodeChar4 and clears OpCodeChar6.
                    SetOpCodeChars(this.OpCodeChar4, "Z", "");
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                    DAFItems2ElementName = DAFItems2ChoiceType.DAF_C2_2;
                }
                else if (value is DAFDAF_C2_1)
                {
                    // Unlike Item1's enum branch, this branch keeps both neighbouring characters.
                    SetOpCodeChars(this.OpCodeChar4, Convert.ToString(value), this.OpCodeChar6);
                    DAFItems2ElementName = DAFItems2ChoiceType.DAF_C2_1;
                }
            }
        }
        [XmlIgnore]
        public DAFItems2ChoiceType DAFItems2ElementName
        {
            get
            {
                if (OpCodeChar5 == "Z")
                    return DAFItems2ChoiceType.DAF_C2_2;
                else
                    return DAFItems2ChoiceType.DAF_C2_1;
            }
            set
            {
                // Selecting DAF_C2_1 only clears a "Z" in the fifth character, in the same way as
                // DAFItems1ElementName does for the fourth.
                if (value == DAFItems2ChoiceType.DAF_C2_2)
                    SetOpCodeChars(this.OpCodeChar4, "Z", this.OpCodeChar6);
                else if (OpCodeChar5 == "Z")
                    OpCodeChar5 = string.Empty;
            }
        }

        public int CL1
        {
            get
            {
                return ClockPos1.GetValueOrDefault();
            }
            set
            {
                ClockPos1 = value;
            }
        }

        public int CL2
        {
            get
            {
                return ClockPos2.GetValueOrDefault();
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// CL2 is omitted while ClockPos2 is null. CL1 is always written, as 0 when ClockPos1 is
        /// empty.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2.HasValue;
        }
    }
}
