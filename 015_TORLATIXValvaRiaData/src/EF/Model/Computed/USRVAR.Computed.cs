namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class USRVAR
    {
        /// <summary>Virtual column (V_, not stored): where a listed variant comes from (the template or the system).</summary>
        public WCSchemaType V_VAR_Source { get; set; }
    }
}
