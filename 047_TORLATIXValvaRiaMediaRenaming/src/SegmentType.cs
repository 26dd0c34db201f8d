namespace TORLATIX.ValvaRia.MediaRenaming
{
    //enum describing type of segment
    public enum SegmentType
    {
        /// <summary>
        /// Literal text outside braces.
        /// </summary>
        String,
        Variable,
        InspectionDir,
    }
}
