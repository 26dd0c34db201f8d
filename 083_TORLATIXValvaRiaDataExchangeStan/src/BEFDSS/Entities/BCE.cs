/*
 * Serializes an observation code in three exclusive forms keyed on its fourth character. BCE_C1_1
 * is a plain code, BCE_C1_2 turns an "X" code's fifth and sixth characters into a prefixed
 * subcode, and BCE_C1_3 carries Remarks for a "Z" code. The three ShouldSerialize tests partition
 * the possible values of that character, so exactly one element is written. Assigning either
 * object form rewrites the code characters. NodeName and SectionCoordinates are separate plain
 * elements.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BCE : ObservationCode
    {
        #region Constructors

        public BCE()
            : base()
        {

        }
        public BCE(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BCE;
            }
        }

        [XmlElement("BCE_Q1_1")]
        public string NodeName { get; set; }

        [XmlElement("BCE_Q2_1")]
        public Coordinates SectionCoordinates { get; set; }
        #endregion

        #region Bcd2

        public string BCE_C1_1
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
            set
            {
                // Rejects "X" and "Z", since those codes need the subcode or comment carried by
                // the other two forms.
                if (value != "X" && value != "Z")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public Boolean ShouldSerializeBCE_C1_1()
        {
            return (OpCodeChar4 != "X" && OpCodeChar4 != "Z");
        }

        public Base_CodeWithPrefix BCE_C1_2
        {
            get
            {
                if (OpCodeChar4 == "X")
                {
                    // Joins the fifth and sixth characters; a fifth of "4" with an empty sixth
                    // gives the subcode "4".
                    return Base_CodeWithPrefix.Create(OpCodeChar5 + OpCodeChar6);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null element is ignored. Otherwise the code is reset to a bare "X" first, so
                // leftover characters never mix with a new, shorter subcode.
                if (value != null)
                {
                    SetOpCodeChars("X", "", "");
                    if (!String.IsNullOrEmpty(value.SUBCODE_X))
                    {
                        // Extra characters beyond two are discarded: "12" and "123" both store
                        // fifth "1" and sixth "2".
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

        public Boolean ShouldSerializeBCE_C1_2()
        {
            return OpCodeChar4 == "X";
        }

        public Base_CodeWithComment BCE_C1_3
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
                // Assigning a comment forces a bare "Z" code, then stores the comment text in
                // Remarks.
                if (value != null)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = value.COMMENT;
                }
            }
        }

        public Boolean ShouldSerializeBCE_C1_3()
        {
            return OpCodeChar4 == "Z";
        }

        #endregion
    }
}
