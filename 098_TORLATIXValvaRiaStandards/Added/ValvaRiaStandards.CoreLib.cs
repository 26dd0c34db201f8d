namespace TORLATIX.ValvaRia.Standards
{
    public static partial class ValvaRiaStandards
    {
        /// <summary>The Core's value conversions under the name the catalog and rating code calls them by.</summary>
        public class CoreLib : TORLATIX.Core.CoreLib
        {
        }
    }
}
