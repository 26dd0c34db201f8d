namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class JOBPOS
    {
        /// <summary>
        /// Virtual column (V_, not stored): the position is a general method of its section rather
        /// than one at a distance; the rehabilitation order lists those first.
        /// </summary>
        public bool V_POS_Type { get; set; }
    }
}
