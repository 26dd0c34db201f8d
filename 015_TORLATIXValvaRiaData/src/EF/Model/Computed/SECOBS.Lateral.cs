namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECOBS
    {
        /// <summary>
        /// Connects this connection observation to its lateral (OBS_LateralSection_REF); with
        /// <paramref name="copyAndUpdateQ1Q2"/> the lateral's entry dimension is set from the
        /// observation's quantifications, Q1 as OBJ_Size1 and Q2 as OBJ_Size2, as the automatic lateral
        /// creation sets it (a value that is no number leaves the size). What
        /// <paramref name="invertTransferData"/> changes for a reverse inspection no caller shows: the
        /// values are copied as they stand.
        /// </summary>
        public void ConnectToLateral(SECTION lateral, bool copyAndUpdateQ1Q2, bool invertTransferData = false)
        {
            OBS_LateralSection_REF = lateral.OBJ_PK;
            if (!copyAndUpdateQ1Q2)
                return;
            decimal? q1 = Quantification(OBS_Q1_Value), q2 = Quantification(OBS_Q2_Value);
            if (q1 != null)
                lateral.OBJ_Size1 = q1;
            if (q2 != null)
                lateral.OBJ_Size2 = q2;
        }

        private static decimal? Quantification(string value)
        {
            return decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out decimal number) ? number : (decimal?)null;
        }
    }
}
