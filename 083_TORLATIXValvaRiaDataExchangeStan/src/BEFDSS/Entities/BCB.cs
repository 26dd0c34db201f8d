/*
 * Reads the fourth code character as either a free letter in BCB_C1_1 or "Z", which writes a
 * comment built from Remarks in BCB_C1_2; the two ShouldSerialize methods are exact complements.
 * Two clock positions are read from the base class, with CL2 omitted when unset.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BCB : ObservationCode
    {
        public BCB() { }

        public BCB(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BCB;

        public string BCB_C1_1
        {
            get
            {
                if (OpCodeChar4 != "Z")
                {
                    return OpCodeChar4;
                }
                return null;
            }
            set
            {
                // Every value except "Z", null included, is passed through with the fifth and
                // sixth characters unchanged.
                if (value != "Z")
                {
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
                }
            }
        }

        public bool ShouldSerializeBCB_C1_1()
        {
            if (OpCodeChar4 != "Z")
            {
                return true;
            }

            return false;
        }

        public Base_CodeWithComment BCB_C1_2
        {
            get
            {
                if (OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                return null;
            }
            set
            {
                // A null comment changes nothing; a non-null comment passes "Z" with empty fifth
                // and sixth characters, then copies the comment text into Remarks.
                if (value != null)
                {
                    SetOpCodeChars("Z", "", "");
                    Remarks = value.COMMENT;
                }
            }
        }

        public bool ShouldSerializeBCB_C1_2()
        {
            if (OpCodeChar4 == "Z")
            {
                return true;
            }
            return false;
        }

        public int CL1
        {
            get
            {
                return ClockPos1 ?? 0;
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
                return ClockPos2 ?? 0;
            }
            set
            {
                ClockPos2 = value;
            }
        }

        /// <summary>
        /// CL2 is left out while ClockPos2 is null, whereas CL1 is always written, as 0 when unset.
        /// </summary>
        public bool ShouldSerializeCL2()
        {
            return ClockPos2 != null;
        }
    }
}
