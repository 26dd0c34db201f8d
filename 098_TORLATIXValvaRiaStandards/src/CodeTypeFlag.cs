namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Each member is one bit, so a code can carry several types joined with |. Test for one with
    /// (value &amp; flag) != 0.
    /// </summary>
    public enum CodeTypeFlag : long
    {
        Undefined = 0x00000000,

        AbandonedType = 0x00000001,

        InspectionStartType = 0x00000002,

        InspectionEndType = 0x00000004,

        IntrudingPipeType = 0x00000008,

        ConnectionType = 0x00000010,

        ManholeType = 0x00000020,

        MustBeClosed = 0x00000040,

        CDCommonType = 0x00000080,

        SummitType = 0x00000100,

        InvertType = 0x00000200,

        BendingType = 0x00000400,

        NotClassified = 0x00000800,

        CustomerType = 0x00001000,

        LateralType = 0x00002000,

        PrintAtManholeCenter = 0x00004000,

        LongitudinalType = 0x00008000,

        OutgoingType = 0x00010000,

        ScanType = 0x00020000,

        /// <summary>A code that opens a game (HADDMS: BLOS observations follow it); a free bit, no catalog here sets it.</summary>
        IsGame = 0x00040000,

        /// <summary>A code that records an offset of the lateral line, or of the main line, at a lateral (the 3D measurement counts it as a lateral observation); free bits, no catalog here sets them.</summary>
        OffsetLateralLine = 0x00080000,

        OffsetMainLine = 0x00100000,

        /// <summary>The codes the import's observation order puts first at distance 0 (a main junction) and last at their distance (a single object, a junction's connection); free bits, no catalog here sets them.</summary>
        JunctionMain = 0x00200000,

        SingleObject = 0x00400000,

        JunctionConnection = 0x00800000,

        /// <summary>The codes the inspection report draws a crack, deformation or joint symbol for; free bits, no catalog here sets them.</summary>
        DEF_CRACK = 0x01000000,

        DEF_DEFORMATION = 0x02000000,

        OBS_JOINT = 0x04000000,

        /// <summary>A code that records the pipe's dimensions (the DDMS export writes one BLOS row from a pair of them); a free bit, no catalog here sets it.</summary>
        IsDimension = 0x08000000,

        /// <summary>A code that records an inspection's result (the GDMS export writes it on the section's component row, not as an observation); a free bit, no catalog here sets it.</summary>
        IS_RESULT_OBSERVATION = 0x10000000,
    }
}
