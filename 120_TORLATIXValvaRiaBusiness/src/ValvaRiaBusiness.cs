namespace TORLATIX.ValvaRia.Business
{
    public static partial class ValvaRiaBusiness
    {
        /// <summary>The Core's conversion helpers (ToString with a length limit, SQL date and time literals...) under the business library's name.</summary>
        public class CoreLib : TORLATIX.Core.CoreLib
        {
        }
    }
}
