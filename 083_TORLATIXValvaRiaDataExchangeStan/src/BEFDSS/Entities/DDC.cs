/*
 * Exposes the fourth and fifth characters of a DDC observation code, each as either a regular-code
 * element or an "X" element. Each pair shares one character, and the setters ignore values outside
 * their own set. Each ShouldSerialize method checks the same set, so XmlSerializer writes one
 * element per position when the character is valid and none otherwise.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class DDC : ObservationCode
    {
        public DDC() : base() { }

        public DDC(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.DDC;
            }
        }

        public string DDC_C1_1 { get { return this.OpCodeChar4; } set { if (value == "A" || value == "B" || value == "C" || value == "D") OpCodeChar4 = value; } }
        public bool ShouldSerializeDDC_C1_1()
        {
            return OpCodeChar4 == "A" || OpCodeChar4 == "B" || OpCodeChar4 == "C" || OpCodeChar4 == "D";
        }
        public string DDC_C1_2 { get { return this.OpCodeChar4; } set { if (value == "X") OpCodeChar4 = value; } }
        public bool ShouldSerializeDDC_C1_2()
        {
            return OpCodeChar4 == "X";
        }
        /// <summary>
        /// Example: with OpCodeChar5 "B", only DDC_C2_1 is written; with "C", neither
        /// fifth-character element is.
        /// </summary>
        public string DDC_C2_1 { get { return this.OpCodeChar5; } set { if (value == "A" || value == "B") OpCodeChar5 = value; } }
        public bool ShouldSerializeDDC_C2_1()
        {
            return OpCodeChar5 == "A" || OpCodeChar5 == "B";
        }
        public string DDC_C2_2 { get { return this.OpCodeChar5; } set { if (value == "X") OpCodeChar5 = value; } }
        public bool ShouldSerializeDDC_C2_2()
        {
            return OpCodeChar5 == "X";
        }
    }
}
