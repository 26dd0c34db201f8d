namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECTION
    {
        /// <summary>Virtual column (V_, not stored): the section is a lateral (OBJ_Type "LAT").</summary>
        public bool V_OBJ_IsLateral
        {
            get { return OBJ_Type == "LAT"; }
        }
    }
}
