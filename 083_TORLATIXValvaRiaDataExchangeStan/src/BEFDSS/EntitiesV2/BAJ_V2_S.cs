using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    /// <summary>
    /// BAJ: Location of observations influenced by an actual mssaurement
    /// </summary>
    /// <remarks>
    /// The location of observations influenced by an actual mssaurement to indicate the location of two or one codes.
    /// Those observations shall be recorded before the application of this code.
    /// </remarks>
    public class BAJ_V2_S : ObservationCode
    {
        /// <summary>
        /// Parameterless constructor needed by the XML serializer.
        /// </summary>
        public BAJ_V2_S() { }
        public BAJ_V2_S(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }
        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BAJ;
            }
        }
        /// <summary>
        /// BAJ_C1_1: A = also to right
        /// </summary>
        public string BAJ_C1_1
        {
            get
            {
                // Returns null for any other character so the serializer omits this element.
                if (OpCodeChar4 == "A") 
                    return OpCodeChar4;
                return null;
            }
            set
            {
                // Values other than "A" are ignored, so reading another choice cannot overwrite
                // OpCodeChar4.
                if (value == "A")
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
            }
        }
        public bool ShouldSerializeBAJ_C1_1()
        {
            return OpCodeChar4 == "A";
        }

        /// <summary>
        /// BAJ_C1_2: B = clock reference, C = method
        /// </summary>
        public string BAJ_C1_2
        {
            get
            {
                // B and C share this element; A is exposed through BAJ_C1_1 instead.
                if ((OpCodeChar4 == "B") || 
                    (OpCodeChar4 == "C"))
                    return OpCodeChar4;
                return null;
            }
            set
            {
                if ((value == "B") || 
                    (value == "C"))
                    SetOpCodeChars(value, OpCodeChar5, OpCodeChar6);
            }
        }
        public bool ShouldSerializeBAJ_C1_2()
        {
            return (OpCodeChar4 == "B") || (OpCodeChar4 == "C");
        }


        /// <summary>
        /// Clock reference (required for BAJ_C1_2=B)
        /// </summary>
        public int CL1
        {
            get {
                // A missing clock position reads as 0.
                return ClockPos1??0;
            }

            set {
                ClockPos1 = value;
            }

        }

        /// <summary>
        /// The clock position is written together with BAJ_C1_2, i.e. also for C.
        /// </summary>
        public bool ShouldSerializeCL1()
        {
            return ShouldSerializeBAJ_C1_2();
        }
    }
}
