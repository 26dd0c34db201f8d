/*
 * Observation type whose code characters, held in the ObservationCode base, drive an XML choice.
 * OpCodeChar4 "Z" gives a comment wrapper built from Remarks, "X" gives a prefix wrapper built
 * from OpCodeChar5, and any other value gives an AECAEC_C1_1 enum taken from OpCodeChar4.
 * ItemsElementName derives from OpCodeChar4 the same way, so element name and payload type match.
 * Item's setter goes through SetItem, which rewrites all three characters. The two measurements
 * read as values created from Quantification1 and Quantification2 until they are assigned.
 */
#region <<  USING >>

using System;
using System.Xml.Serialization;

using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AEC : ObservationCode
    {
        /// <summary>
        /// Backing values for the measurements. Each flag records an explicit assignment, so
        /// assigning null still returns null rather than the derived value.
        /// </summary>
        private Base_ValueMM m_AEC_Q1_1;
        private bool m_IsSet_AEC_Q1_1;
        private Base_ValueMM m_AEC_Q2_1;
        private bool m_IsSet_AEC_Q2_1;


        public override ItemChoiceType ChoiceType => ItemChoiceType.AEC;

        public AEC()
        { }

        public AEC(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6)
        { }


        #region <  ISSUES PROPERTIES  >

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("AEC_C1_1", typeof(AECAEC_C1_1))]
        [XmlElement("AEC_C1_2", typeof(Base_CodeWithPrefix))]
        [XmlElement("AEC_C1_3", typeof(Base_CodeWithComment))]
        public object Item
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                if (OpCodeChar4 == "X")
                {
                    return Base_CodeWithPrefix.Create(OpCodeChar5);
                }

                // Reached for every code other than "Z" and "X", including an empty OpCodeChar4
                // left by the ItemsElementName setter.
                return OpCodeChar4.ToEnum<AECAEC_C1_1>();
            }
            set
            {
                SetItem(value);
            }
        }

        private void SetItem(object item)
        {
            // Each accepted branch clears the characters it does not use, so an earlier subcode
            // cannot carry into a plain code. Remarks is replaced only in the comment branch.
            // Values of any other type, null included, change nothing.
            if (item is AECAEC_C1_1 enumValue)
            {
                // Convert.ToString of an enum yields its member name, which becomes OpCodeChar4.
                OpCodeChar4 = Convert.ToString(enumValue);
                OpCodeChar5 = string.Empty;
                OpCodeChar6 = string.Empty;
            }
            else if (item is Base_CodeWithComment withComment)
            {
                OpCodeChar4 = "Z";
                OpCodeChar5 = string.Empty;
                OpCodeChar6 = string.Empty;

                Remarks = withComment.COMMENT;
            }
            else if (item is Base_CodeWithPrefix withPrefix)
            {
                OpCodeChar4 = "X";
                OpCodeChar5 = withPrefix.SUBCODE_X;
                OpCodeChar6 = string.Empty;
            }
        }

        [XmlIgnore()]
        public AECChoiceIdentifier ItemsElementName
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return AECChoiceIdentifier.AEC_C1_3;
                }

                if (OpCodeChar4 == "X")
                {
                    return AECChoiceIdentifier.AEC_C1_2;
                }

                return AECChoiceIdentifier.AEC_C1_1;
            }
            // AEC_C1_3 and AEC_C1_2 force "Z" and "X". AEC_C1_1 only empties a "Z" or "X" code and
            // leaves a plain code untouched, so a later Item assignment supplies the enum value.
            set
            {
                if (value == AECChoiceIdentifier.AEC_C1_3)
                {
                    OpCodeChar4 = "Z";
                }
                else if (value == AECChoiceIdentifier.AEC_C1_2)
                {
                    OpCodeChar4 = "X";
                }
                else
                {
                    if (OpCodeChar4 == "Z" || OpCodeChar4 == "X")
                    {
                        OpCodeChar4 = String.Empty;
                    }
                }
            }
        }

        public Base_ValueMM AEC_Q1_1
        {
            get
            {
                // Example: with nothing assigned, each read calls
                // Base_ValueMM.Create(Quantification1) again. After AEC_Q1_1 is set, that object
                // is returned regardless of later changes to Quantification1.
                if (m_IsSet_AEC_Q1_1)
                {
                    return m_AEC_Q1_1;
                }

                return Base_ValueMM.Create(Quantification1);
            }
            set
            {
                m_AEC_Q1_1 = value;
                m_IsSet_AEC_Q1_1 = true;
            }
        }

        public Base_ValueMM AEC_Q2_1
        {
            get
            {
                if (m_IsSet_AEC_Q2_1)
                {
                    return m_AEC_Q2_1;
                }

                return Base_ValueMM.Create(Quantification2);
            }
            set
            {
                m_AEC_Q2_1 = value;
                m_IsSet_AEC_Q2_1 = true;
            }
        }

        #endregion
    }
}
