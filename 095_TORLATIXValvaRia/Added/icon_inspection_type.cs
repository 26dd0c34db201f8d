namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>The inspection types (INS_Type) the object creator tells apart: TV inspection and cleaning.</summary>
    public static class icon_inspection_type
    {
        public const string TVI = "TVI";
        public const string CLN = "CLN";
    }
}
