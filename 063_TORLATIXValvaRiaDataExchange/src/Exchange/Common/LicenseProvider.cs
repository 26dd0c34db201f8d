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
    /// <summary>
    /// Answers licence checks against the current licence. Each check succeeds only when the result
    /// is exactly Ok.
    /// </summary>
    internal class LicenseProvider : ILincenseProvider
    {
        public bool CheckFeature(int featureId)
        {
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(featureId).Value == LicResult.Ok;
        }

        public bool CheckFeatureAll(params int[] featureIds)
        {
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll(featureIds).Value == LicResult.Ok;
        }

        public bool CheckFeatureAny(params int[] featureIds)
        {
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAny(featureIds).Value == LicResult.Ok;
        }

        /// <summary>
        /// A subscription missing from the map always counts as unlicensed, so adding a new
        /// subscription needs a map entry here as well.
        /// </summary>
        public bool CheckSubscription(SubscriptionLicense subscription)
        {
            if (!_subscriptionModuleMap.TryGetValue(subscription, out Modules module))
                return false;

            return CheckFeatureAny((int)module);
        }





        /// <summary>
        /// Maps subscription licences -> module features (source of truth)
        /// </summary>
        private readonly IReadOnlyDictionary<SubscriptionLicense, Modules>
            _subscriptionModuleMap =
            new Dictionary<SubscriptionLicense, Modules>
            {

                [SubscriptionLicense.ADMINIMPORNODE] = Modules.ADMINIMPORTNODE,


                [SubscriptionLicense.ADMINSYNCHRONISATIONEX] = Modules.ADMINSYNCHRONISATIONEX,


                [SubscriptionLicense.ADMINSYNCHRONISATION] = Modules.ADMINSYNCHRONISATION,


                [SubscriptionLicense.AUTONUMB_WIN] = Modules.AUTONUMB_WIN,

                [SubscriptionLicense.COMMONDATA] = Modules.COMMONDATA,


                [SubscriptionLicense.ADMINIMPORPUMP] = Modules.ADMINIMPORTPUMP,


                [SubscriptionLicense.ADMINWINCANEXPORT] = Modules.ADMINWINCANEXPORT,


                [SubscriptionLicense.ADMINFREXPORT] = Modules.ADMINFREXPORT,


                [SubscriptionLicense.ADMINESRIIMPORT] = Modules.ADMINESRIIMPORT,

                [SubscriptionLicense.ADMINESRIEXPORT] = Modules.ADMINESRIEXPORT,

                [SubscriptionLicense.ADMINIMPORSECTION] = Modules.ADMINIMPORTSECTION,

                [SubscriptionLicense.ADMINIMPORLATERAL] = Modules.ADMINIMPORTLATERAL,

                [SubscriptionLicense.ADMINSHAPEEXPORT] = Modules.ADMINSHAPEEXPORT,

            };
    }
}
