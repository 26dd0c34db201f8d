namespace TORLATIX.Core
{
    public partial class CoreLib
    {
        /// <summary>The line break the service host joins its job texts with.</summary>
        public const string CRLF = "\r\n";
    }
}
