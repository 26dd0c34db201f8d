namespace TORLATIX.Data.BalCatalogs
{
    /// <summary>The catalog entities the data services name when they trace a call, and the operation of a new one (PARAMTYPE + NEW).</summary>
    public static class ICatalogs
    {
        public const string PARAMTYPE = "PARAMTYPE";
        public const string DATAARRAYTYPE = "DATAARRAYTYPE";
        public const string COLUMNTYPE = "COLUMNTYPE";
        public const string CLX = "CLX";
        public const string NEW = TORLATIX.Core_VX.ICommon.NEW;
    }
}
