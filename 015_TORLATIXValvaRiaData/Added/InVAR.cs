namespace TORLATIX.ValvaRia.Data
{
    /// <summary>Values of the inspection columns (INS_*) the data layer compares with.</summary>
    public static class InVAR
    {
        /// <summary>INS_InspectionDir, and a section's OBJ_FlowDir in the same numbers: 1 downstream, 2 upstream.</summary>
        public enum INS_InspectionDir
        {
            Downstream = 1,
            Upstream = 2
        }
    }
}
