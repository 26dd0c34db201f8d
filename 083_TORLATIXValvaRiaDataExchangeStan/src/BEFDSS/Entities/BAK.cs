/*
 * Distributes the BAK observation's fourth code character over four XML slots. "A", "C" and "E" go
 * to BAK_C1_1 with BAK_Q1_1. "B" goes to BAK_C1_2 with no quantification. "D" goes to BAK_C1_3
 * with BAK_Q1_2. "Z" goes to BAK_C1_4, a commented code, with BAK_Q1_3. Every quantification view
 * starts from the shared base Quantification1 and keeps its own value once set. Each
 * ShouldSerialize method checks the stored letter, so only the slot matching the current code is
 * written, along with its quantification and the clock positions.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BAK : ObservationCode
    {
        public BAK()
        {
        }

        public BAK(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {

        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.BAK;

        public string? BAK_C1_1
        {
            get
            {
                // The getter accepts A, C and E, and each of them is serialized.
                if (this.OpCodeChar4 == "A" || this.OpCodeChar4 == "C" || this.OpCodeChar4 == "E")
                    return this.OpCodeChar4;
                else return null;
            }
            set
            {
                // Any other value, including null, leaves the code unchanged. The fifth and sixth
                // characters are kept.
                if (value == "A" || value == "C" || value == "E")
                    this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6);
            }
        }

        Base_ValuePercentage m_BAK_Q1_1;
        /// <summary>
        /// Until it is assigned, each read creates a new Base_ValuePercentage from Quantification1.
        /// After that, the stored value is returned.
        /// </summary>
        public Base_ValuePercentage BAK_Q1_1
        {
            get
            {
                if (!this.m_IsSet_BAK_Q1_1) { return Base_ValuePercentage.Create(this.Quantification1); }
                return this.m_BAK_Q1_1; }
            set
            {
                this.m_BAK_Q1_1 = value;
                this.m_IsSet_BAK_Q1_1 = true;
            }
        }

        bool m_IsSet_BAK_Q1_1;

        /// <summary>
        /// Writes the C1_1 pair for "A", "C" and "E".
        /// </summary>
        public bool ShouldSerializeBAK_C1_1() { return this.BAK_C1_1 != null; }
        /// <summary>
        /// Writes the quantification exactly when the matching code slot is written.
        /// </summary>
        public bool ShouldSerializeBAK_Q1_1() { return this.ShouldSerializeBAK_C1_1(); }

        /// <summary>
        /// Holds only "B", and no quantification element is paired with it.
        /// </summary>
        public string BAK_C1_2
        {
            get
            {
                if (this.OpCodeChar4 == "B")
                    return this.OpCodeChar4;
                else return null;
            }
            set
            {
                // Ignores every value except "B".
                if (value == "B")
                    this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6);
            }
        }
        public bool ShouldSerializeBAK_C1_2() { return this.OpCodeChar4 == "B"; }

        /// <summary>
        /// Holds only "D". BAK_Q1_2 is written beside it.
        /// </summary>
        public string BAK_C1_3
        {
            get
            {
                if (this.OpCodeChar4 == "D")
                    return this.OpCodeChar4;
                else return null;
            }
            set
            {
                if (value == "D")
                    this.SetOpCodeChars(value, this.OpCodeChar5, this.OpCodeChar6);
            }
        }

        Base_ValuePercentage m_BAK_Q1_2;
        /// <summary>
        /// Shares Quantification1 with the other BAK quantification views until it is set directly.
        /// </summary>
        public Base_ValuePercentage BAK_Q1_2
        {
            get
            {
                if (!this.m_IsSet_BAK_Q1_2) { return Base_ValuePercentage.Create(this.Quantification1); }
                return this.m_BAK_Q1_2; }
            set
            {
                this.m_BAK_Q1_2 = value;
                this.m_IsSet_BAK_Q1_2 = true;
            }
        }

        bool m_IsSet_BAK_Q1_2;

        /// <summary>
        /// For example, "D" writes BAK_C1_3 and BAK_Q1_2, and none of the other code slots.
        /// </summary>
        public bool ShouldSerializeBAK_C1_3() { return this.OpCodeChar4 == "D"; }
        public bool ShouldSerializeBAK_Q1_2() { return this.ShouldSerializeBAK_C1_3(); }


        public object BAK_C1_4
        {
            get
            {
                // A "Z" code is returned as a Base_CodeWithComment built from Remarks. Any other
                // code is returned as its fourth character.
                if (this.OpCodeChar4 == "Z")
                {
                    return Base_CodeWithComment.Create(this.Remarks);
                }
                else
                {
                    return this.OpCodeChar4 ?? "";
                }
            }
            set
            {
                if (value is Base_CodeWithComment item)
                {
                    // Entering the commented form clears the fifth and sixth characters.
                    this.SetOpCodeChars("Z", "", "");
                    this.Remarks = item.COMMENT;
                }
                else if (value is string stringValue && value != null)
                {
                    // For example, "AB" stores "A" and "B". Unlike the other BAK slots, this
                    // setter accepts any letter, which may move the code into a different slot.
                    if (stringValue.Length > 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), stringValue.Substring(1, 1), "");
                    }
                    else if (stringValue.Length == 1)
                    {
                        this.SetOpCodeChars(stringValue.Substring(0, 1), "", "");
                    }
                }
            }
        }

        Base_ValuePercentage m_BAK_Q1_3;
        /// <summary>
        /// Reads build from Quantification1 until a value is assigned.
        /// </summary>
        public Base_ValuePercentage BAK_Q1_3
        {
            get
            {
                if (!this.m_IsSet_BAK_Q1_3) { return Base_ValuePercentage.Create(this.Quantification1); }
                return this.m_BAK_Q1_3; }
            set
            {
                this.m_BAK_Q1_3 = value;
                this.m_IsSet_BAK_Q1_3 = true;
            }
        }

        bool m_IsSet_BAK_Q1_3;

        /// <summary>
        /// Only a "Z" code writes BAK_C1_4, so the string branch of its getter never reaches the
        /// XML output.
        /// </summary>
        public bool ShouldSerializeBAK_C1_4() { return this.OpCodeChar4 == "Z"; }
        public bool ShouldSerializeBAK_Q1_3() { return this.ShouldSerializeBAK_C1_4(); }

        /// <summary>
        /// Null clock positions read as 0.
        /// </summary>
        public int CL1 { get { return this.ClockPos1 ?? default; } set { this.ClockPos1 = value; } }
        public int CL2 { get { return this.ClockPos2 ?? default; } set { this.ClockPos2 = value; } }
        /// <summary>
        /// CL2 is omitted when ClockPos2 is null.
        /// </summary>
        public bool ShouldSerializeCL2() { return this.ClockPos2.HasValue; }
    }
}
