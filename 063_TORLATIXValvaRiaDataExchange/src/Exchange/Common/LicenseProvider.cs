/*
 * Answers license questions for the data-exchange code by asking the current ValvaRia license.
 * Each check returns true only when the license reports LicResult.Ok. A subscription is first
 * turned into a module feature id through a fixed dictionary, then checked like any other feature.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common
{
    internal class LicenseProvider : ILincenseProvider
    {
        public bool CheckFeature(int featureId)
        {
            // Any result other than LicResult.Ok, whatever its kind, gives false.
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(featureId).Value == LicResult.Ok;
        }

        public bool CheckFeatureAll(params int[] featureIds)
        {
            // True only when the license reports Ok for the whole set of ids; CheckFeatureAny
            // below needs only one of them.
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll(featureIds).Value == LicResult.Ok;
        }

        public bool CheckFeatureAny(params int[] featureIds)
        {
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAny(featureIds).Value == LicResult.Ok;
        }

        public bool CheckSubscription(SubscriptionLicense subscription)
        {
            // A subscription missing from the map returns false without asking the license.
            if (!_subscriptionModuleMap.TryGetValue(subscription, out Modules module))
                return false;

            // The Modules value is cast to its integer feature id; with one id, the "any" check is
            // a single-feature check.
            return CheckFeatureAny((int)module);
        }





        /// <summary>
        /// Maps subscription licences -> module features (source of truth)
        /// </summary>
        private readonly IReadOnlyDictionary<SubscriptionLicense, Modules>
            _subscriptionModuleMap =
            new Dictionary<SubscriptionLicense, Modules>
            {
                [SubscriptionLicense.Subscription2014] = Modules.Subscription2014,
                [SubscriptionLicense.Subscription2015] = Modules.Subscription2015,
                [SubscriptionLicense.Subscription2016] = Modules.Subscription2016,
                [SubscriptionLicense.Subscription2017] = Modules.Subscription2017,
                [SubscriptionLicense.Subscription2018] = Modules.Subscription2018,
                [SubscriptionLicense.Subscription2019] = Modules.Subscription2019,
                [SubscriptionLicense.Subscription2020] = Modules.Subscription2020,
                [SubscriptionLicense.Subscription2021] = Modules.Subscription2021,
                [SubscriptionLicense.Subscription2022] = Modules.Subscription2022,
                [SubscriptionLicense.Subscription2023] = Modules.Subscription2023,
                [SubscriptionLicense.Subscription2024] = Modules.Subscription2024,
                [SubscriptionLicense.Subscription2025] = Modules.Subscription2025,
                [SubscriptionLicense.Subscription2026] = Modules.Subscription2026,
            };
    }
}
