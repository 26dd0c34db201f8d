/*
 * Declares the licensing contract: checks for one feature id, for any or for all of several ids,
 * and for a subscription named by SubscriptionLicense.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public enum SubscriptionLicense
    {
        Subscription2014 = 1504,
        Subscription2015 = 1505,
        Subscription2016 = 1506,
        Subscription2017 = 1507,
        Subscription2018 = 1508,
        Subscription2019 = 1509,
        Subscription2020 = 1510,
        Subscription2021 = 1511,
        Subscription2022 = 1512,
        Subscription2023 = 1513,
        Subscription2024 = 1514,
        Subscription2025 = 1515,
        /// <summary>
        /// A member with no explicit value continues from the previous one, so the member after
        /// this one gets 1517.
        /// </summary>
        Subscription2026 = 1516,

        /// <summary>The spatial tools module subscription, not a year.</summary>
        KKS_SpatialTools
    }

    public interface ILincenseProvider
    {
        bool CheckFeature(int featureId);

        bool CheckFeatureAny(params int[] featureIds);

        bool CheckFeatureAll(params int[] featureIds);

        bool CheckSubscription(SubscriptionLicense subscription);
    }
}
