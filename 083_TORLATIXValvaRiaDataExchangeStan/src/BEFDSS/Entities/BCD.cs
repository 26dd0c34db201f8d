/*
 * Exposes an observation code to XML in three mutually exclusive forms, picked by the fourth code
 * character. Any character other than "X" or "Z" is written as a plain code in BCD_C1_1. "X" is
 * written with its fifth and sixth characters as a prefixed subcode in BCD_C1_2, and "Z" carries
 * Remarks in BCD_C1_3. Each ShouldSerialize method tests the same character, so exactly one of the
 * three elements is written. The object setters overwrite the code characters, so whichever form
 * is assigned last wins. NodeName and SectionCoordinates are independent plain elements.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BCD : ObservationCode
    {
        #region Constructors

        public BCD()
            : base()
        {

        }
        public BCD(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BCD;
            }
        }

        [XmlElement("BCD_Q1_1")]
        public string NodeName { get; set; }

        [XmlElement("BCD_Q2_1")]
        public Coordinates SectionCoordinates { get; set; }

        /// <summary>
        /// XmlSerializer does not serialize static members, so this name is used only by code that
        /// reads it directly.
        /// </summary>
        [XmlIgnore]
        public static string ElementName = "BCD";
        #endregion
        
        public string BCD_C1_1
        {
            get
            {
                if (OpCodeChar4 != "X" && OpCodeChar4 != "Z")
                {
                    return OpCodeChar4;
                }
                else
                {
                    return null;
                }
            }
            // "X" and "Z" are dropped here because those forms are set through BCD_C1_2 and
            // BCD_C1_3 with their extra data.
            set
            {
                if (value != "X" && value != "Z")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public Boolean ShouldSerializeBCD_C1_1()
        {
            return (OpCodeChar4 != "X" && OpCodeChar4 != "Z");
        }

        public Base_CodeWithPrefix BCD_C1_2
        {
            get
            {
                if (OpCodeChar4 == "X")
                {
                    // The fifth and sixth characters together form the subcode written back out.
                    return Base_CodeWithPrefix.Create(OpCodeChar5 + OpCodeChar6);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null element leaves the code untouched. Otherwise the code is first reset to a
                // bare "X", so a short or empty subcode leaves no stale fifth or sixth character.
                if (value != null)
                {
                    SetOpCodeChars("X", "", "");
                    if (!String.IsNullOrEmpty(value.SUBCODE_X))
                    {
                        // Only the first two characters are used: "ABC" gives fifth "A" and sixth
                        // "B", while "Q" gives fifth "Q" and an empty sixth.
                        if (value.SUBCODE_X.Length > 1)
                        {
                            SetOpCodeChars("X", value.SUBCODE_X.Substring(0, 1), value.SUBCODE_X.Substring(1, 1));
                        }
                        else if (value.SUBCODE_X.Length == 1)
                        {
                            SetOpCodeChars("X", value.SUBCODE_X, "");
                        }
                    }
                }
            }
        }

        public Boolean ShouldSerializeBCD_C1_2()
        {
            return OpCodeChar4 == "X";
        }

        public Base_CodeWithComment BCD_C1_3
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Resets the code to a bare "Z" before copying the comment, which clears any
                // earlier fifth and sixth characters.
                if (value != null)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = value.COMMENT;
                }
            }
        }

        public Boolean ShouldSerializeBCD_C1_3()
        {
            return OpCodeChar4 == "Z";
        }
    }
}
