/*
 * Serializes an observation code through two independent XML choices. The code choice uses Item
 * and ItemsElementName to pick between a plain code (fourth and fifth characters) and a commented
 * "Z" form built from Remarks. Both members are keyed on the fourth character. The quantity choice
 * uses ItemQuant and ItemsElementNameQuant to pick between a PPM value from Quantification2 and a
 * percentage from Quantification1, keyed on whether Quantification2 is non-empty.
 * ItemsElementName's setter writes back to the code characters, so Item's setter calls it after
 * storing the code to keep the two in step.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDF : ObservationCode
    {
        #region Constructors

        public BDF()
            : base()
        {
        }

        public BDF(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDF;
            }
        }

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("BDF_C1_1", typeof(string))]
        [XmlElement("BDF_C1_2", typeof(Base_CodeWithComment))]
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
                    return (OpCodeChar4 ?? "") + (OpCodeChar5 ?? "");
                }
            }
            set
            {
                if (value is Base_CodeWithComment)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = ((Base_CodeWithComment)value).COMMENT;
                    // Setting the identifier here repeats the reset to a bare "Z".
                    ItemsElementName = BDFChoiceIdentifier.BDF_C1_2;
                }
                else if (value is string && value != null)
                {
                    var convert = (string)value;
                    if (convert.Length > 1)
                    {
                        SetOpCodeChars(convert.Substring(0, 1), convert.Substring(1, 1), "");
                    }
                    else if (convert.Length == 1)
                    {
                        SetOpCodeChars(convert.Substring(0, 1), "", "");
                    }
                    // Setting BDF_C1_1 blanks the fourth character only if it is "Z". A plain code
                    // stored just above is kept, but a plain string "Z" ends up as an empty fourth
                    // character.
                    ItemsElementName = BDFChoiceIdentifier.BDF_C1_1;
                }
            }
        }

        [XmlIgnore]
        public BDFChoiceIdentifier ItemsElementName
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return BDFChoiceIdentifier.BDF_C1_2;
                }
                else
                {
                    return BDFChoiceIdentifier.BDF_C1_1;
                }
            }
            // Choosing BDF_C1_2 resets the code to a bare "Z". Any other value only clears a
            // leftover "Z" from the fourth character and leaves the fifth and sixth alone.
            set
            {
                if (value == BDFChoiceIdentifier.BDF_C1_2)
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

        [XmlChoiceIdentifier("ItemsElementNameQuant")]
        [XmlElement("BDF_Q1_1", typeof(Base_ValuePercentage))]
        [XmlElement("BDF_Q2_1", typeof(Base_ValuePPM))]
        public object ItemQuant
        {
            get
            {
                // A non-empty Quantification2 takes priority. With both quantities set, only the
                // PPM value is written and the percentage is left out.
                if (!String.IsNullOrEmpty(Quantification2))
                {
                    return Base_ValuePPM.Create(Quantification2);
                }
                else
                {
                    return Base_ValuePercentage.Create(Quantification1);
                }
            }
            set
            {
                // Each branch fills only its own quantification. Assigning a percentage does not
                // clear an earlier PPM value, so the getter would still return PPM.
                if (value is Base_ValuePercentage)
                {
                    Quantification1 = Convert.ToString(((Base_ValuePercentage)value).VALUE_PERCENTAGE);
                }
                else if (value is Base_ValuePPM)
                {
                    Quantification2 = Convert.ToString(((Base_ValuePPM)value).VALUE_PPM);
                }
            }
        }

        /// <summary>
        /// The getter derives it from Quantification2, so it always matches the object that
        /// ItemQuant returns; the setter has no effect.
        /// </summary>
        [XmlIgnore]
        public BDFQuantChoiceIdentifier ItemsElementNameQuant
        {
            get
            {
                if (!String.IsNullOrEmpty(Quantification2))
                {
                    return BDFQuantChoiceIdentifier.BDF_Q2_1;
                }
                else
                {
                    return BDFQuantChoiceIdentifier.BDF_Q1_1;
                }
            }
            set
            {
            }
        }

        #endregion
    }
}
