/*
 * Maps one observation code onto XML by splitting the inherited fourth code character into two
 * alternative pairs of elements. When OpCodeChar4 is "A" or "B", the _1 pair (BCC_C1_1, BCC_C2_1)
 * exposes the fourth and fifth characters, and the ShouldSerialize methods write only that pair.
 * Any other value, null included, routes both characters to the _2 pair instead. Setters write
 * through SetOpCodeChars and keep the sixth character, so the stored fourth character decides
 * which pair a later fifth-character write lands in. BCC_Q1_1 reads Quantification1 as degrees
 * until a value is assigned.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BCC : ObservationCode
    {
        public BCC()
            : base()
        {

        }

        public BCC(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        #region Properties

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BCC;
            }
        }

        /// <summary>
        /// Returns the fourth character only when it is "A" or "B". A setter value outside that
        /// pair is dropped, so writing this property can never move the code into the _2 branch.
        /// </summary>
        public string BCC_C1_1
        {
            get
            {
                if (OpCodeChar4 == "A" || OpCodeChar4 == "B")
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
                if (value == "A" || value == "B")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        /// <summary>
        /// The fifth character is read and written here only while the fourth is already "A" or
        /// "B", so a fifth character assigned before its fourth character is silently dropped.
        /// </summary>
        public string BCC_C2_1
        {
            get
            {
                if (OpCodeChar4 == "A" || OpCodeChar4 == "B")
                {
                    return OpCodeChar5;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (OpCodeChar4 == "A" || OpCodeChar4 == "B")
                {
                    SetOpCodeChars(OpCodeChar4, value, OpCodeChar6);
                }
            }
        }

        /// <summary>
        /// Follows the ShouldSerialize{Name} convention of XmlSerializer, so the _1 pair is written
        /// only for "A" or "B". The C2 check reuses this test so both elements of a pair appear or
        /// vanish together.
        /// </summary>
        public Boolean ShouldSerializeBCC_C1_1()
        {
            return (OpCodeChar4 == "A" || OpCodeChar4 == "B");
        }

        public Boolean ShouldSerializeBCC_C2_1()
        {
            return ShouldSerializeBCC_C1_1();
        }

        /// <summary>
        /// Mirror of BCC_C1_1: any fourth character other than "A" or "B", null included, shows up
        /// here. For example, a stored "C" makes this return "C" and BCC_C1_1 return null.
        /// </summary>
        public string BCC_C1_2
        {
            get
            {
                if (OpCodeChar4 != "A" && OpCodeChar4 != "B")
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
                if (value != "A" && value != "B")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public string BCC_C2_2
        {
            get
            {
                if (OpCodeChar4 != "A" && OpCodeChar4 != "B")
                {
                    return OpCodeChar5;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (OpCodeChar4 != "A" && OpCodeChar4 != "B")
                {
                    SetOpCodeChars(OpCodeChar4, value, OpCodeChar6);
                }
            }
        }

        public Boolean ShouldSerializeBCC_C1_2()
        {
            return (OpCodeChar4 != "A" && OpCodeChar4 != "B");
        }

        public Boolean ShouldSerializeBCC_C2_2()
        {
            return ShouldSerializeBCC_C1_2();
        }

        /// <summary>
        /// Holds an explicitly assigned degrees value. The flag is needed because an assigned null
        /// must still take priority over the value derived from Quantification1.
        /// </summary>
        private Base_ValueDegrees m_BCC_Q1_1;
        private Boolean m_IsSet_BCC_Q1_1 = false;
        public Base_ValueDegrees BCC_Q1_1
        {
            get
            {
                if (!m_IsSet_BCC_Q1_1)
                {
                    // Until a value is assigned, the result is rebuilt from Quantification1 on
                    // every read, so it follows later changes to that string.
                    return Base_ValueDegrees.Create(this.Quantification1);
                }
                else
                {
                    return this.m_BCC_Q1_1;
                }
            }
            set
            {
                this.m_BCC_Q1_1 = value;
                m_IsSet_BCC_Q1_1 = true;
            }
        }



        #endregion
    }
}
