/*
 * An observation code that reports itself as BAO and exposes the base class's nullable clock
 * positions as plain ints, which read as 0 when a position is unset.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class BAO_V2 : BEFDSS.Entities.ObservationCode
    {
        public BAO_V2() : base() { }

        public BAO_V2(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6) { }

        public override Entities.ItemChoiceType ChoiceType => Entities.ItemChoiceType.BAO;

        /// <summary>
        /// Assigning any value, even 0, makes ClockPos1 non-null, so the getter then returns the
        /// stored number instead of the fallback.
        /// </summary>
        public int CL1
        {
            get
            {
                return ClockPos1 ?? 0;
            }
            set
            {
                this.ClockPos1 = value;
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
                this.ClockPos2 = value;
            }
        }

        // do not serialize if only a single value is added (CL1).
        public bool ShouldSerializeCL2()
        {
            // Setting CL2, even to 0, makes ClockPos2 non-null, so the element is then written;
            // reading a CL2 element back goes through the setter and keeps it.
            return ClockPos2 != null;
        }
    }
}
