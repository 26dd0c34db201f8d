using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    /// <summary>
    /// No licensing is in place so this will return that the features are never enabled.
    /// </summary>
    public class DefaultLicenseProvider : ILincenseProvider
    {
        /// <summary>
        /// Every check returns false whatever the input, so no feature is ever reported as enabled.
        /// </summary>
        public bool CheckFeature(int featureId)
        {
            return false;
        }

        public bool CheckFeatureAny(params int[] featureIds)
        {
            return false;
        }

        public bool CheckFeatureAll(params int[] featureIds)
        {
            return false;
        }

        /// <summary>
        /// No subscription year is ever reported as held either.
        /// </summary>
        public bool CheckSubscription(SubscriptionLicense subscription)
        {
            return false;
        }
    }
}
