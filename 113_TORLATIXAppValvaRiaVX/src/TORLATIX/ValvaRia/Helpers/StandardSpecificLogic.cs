/*
 * Keeps at most one database features handler, tied to the selected standard, attached to the
 * messaging event. Register replaces any previous handler and subscribes the new one to
 * Messaging.NewMessage only for GDMS standards. Unregister detaches the handler and clears it.
 */
using static TORLATIX.App.ValvaRia.VX.SpecialModules.WrcAndDmsFeatures;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LanguageParametersCatalogServices;
using TORLATIX.ValvaRia.LOGIC.RecalculationInstructServices;
using TORLATIX.ValvaRia.WebIntegration.CommonModels;
using TORLATIX.ValvaRia.WebIntegration.CommonModels.Import.SDK;
using TORLATIX.ValvaRia.WebIntegration.Interfaces;
using TORLATIX.ValvaRia.WebIntegration.Proxy;
using TORLATIX.ValvaRia.WebIntegration.SDK;

namespace TORLATIX.ValvaRia.Helpers
{
    public static class StandardSpecificLogic
    {
        private static WrcAndDmsDbFeatures gdmsFeaturesHandler;

        private static bool IsGdms(string standardName)
        {
            return ValvaRia.LOGIC.StandardSpecificLogic.IsGdms(standardName);
        }

        public static void Register(string standardName, UserDatabase userDatabase)
        {
            // The old handler is detached first so it stops receiving messages before the field is
            // overwritten and its reference lost.
            if (gdmsFeaturesHandler != null)
            {
                Unregister();
            }

            gdmsFeaturesHandler = new WrcAndDmsDbFeatures(userDatabase);

            // A handler is created for every standard but subscribed only here. For a non-GDMS
            // standard, a later Unregister's -= removes nothing.
            if (IsGdms(standardName))
            {
                Messaging.NewMessage += gdmsFeaturesHandler.Messaging_NewMessage;
            }
        }

        public static void Unregister()
        {
            Messaging.NewMessage -= gdmsFeaturesHandler.Messaging_NewMessage;
            gdmsFeaturesHandler = null;
        }
    }
}
