namespace TORLATIX.Core_VX
{
    /// <summary>The operation names the data services append to an entity name when they trace a call (for example PARAMTYPE + SET).</summary>
    public static partial class ICommon
    {
        public const string NEW = ".NEW";
        public const string FND = ".FND";
        public const string UPD = ".UPD";
        public const string SET = ".SET";
        public const string LST = ".LST";
        public const string DEL = ".DEL";
    }
}
