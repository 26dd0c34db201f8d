/*
 * Routes a toolbar tool name to a modal import or export dialog for one of four external systems
 * and reports what an import produced. Handle picks a form factory and a monitoring module for
 * each name, then passes both to HandleImport or HandleExport. Each of those records module use
 * before building and showing the form. Only import results flow back to the caller as Options;
 * export cases and unknown names yield a fresh Options with default values.
 */
using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler;
using TORLATIX.ValvaRia.DataExchange.Lucity.UI;
using static TORLATIX.ValvaRia.Monitoring.Model.VXStatistics;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    class DorvolioExchangeToolbarHandler
    {
        /// <summary>
        /// The returned Options has ProjectImported true only when an import dialog closed with OK.
        /// For example, "DATAEXCHANGE_TYLER_EXPORT" or an unlisted name returns MergeProjects
        /// false, an empty Guid and ProjectImported false.
        /// </summary>
        public static Options Handle(string toolName, Control parentControl)
        {
            var result = new Options();

            switch (toolName)
            {
                case "DATAEXCHANGE_LUCITY_IMPORT":
                    result = HandleImport(() => new LucityForm("IMPORT"), parentControl, Module.ValvaRiaDataExchangeLucitImport);
                    break;
                case "DATAEXCHANGE_LUCITY_EXPORT":
                    HandleExport(() => new LucityForm("EXPORT"), parentControl, Module.ValvaRiaDataExchangeLucitExport);
                    break;
                case "DATAEXCHANGE_CITYWORKS_IMPORT":
                    result = HandleImport(() => new CityworksForm("IMPORT"), parentControl, Module.ValvaRiaDataExchangeCitizWorksImport);
                    break;
                case "DATAEXCHANGE_CITYWORKS_EXPORT":
                    HandleExport(() => new CityworksForm("EXPORT"), parentControl, Module.ValvaRiaDataExchangeCitizWorksExport);
                    break;
                case "DATAEXCHANGE_CARTEGRAPH_IMPORT":
                    result = HandleImport(() => new CartegraphForm("IMPORT"), parentControl, Module.ValvaRiaDataExchangeCartegraphImport);
                    break;
                case "DATAEXCHANGE_CARTEGRAPH_EXPORT":
                    HandleExport(() => new CartegraphForm("EXPORT"), parentControl, Module.ValvaRiaDataExchangeCartegraphExport);
                    break;
                case "DATAEXCHANGE_TYLER_IMPORT":
                    result = HandleImport(() => new TylerForm("IMPORT"), parentControl, Module.ValvaRiaDataExchangeTylerImport);
                    break;
                case "DATAEXCHANGE_TYLER_EXPORT":
                    HandleExport(() => new TylerForm("EXPORT"), parentControl, Module.ValvaRiaDataExchangeTylerExport);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Usage is recorded even when no user database is open, in which case no form is created
        /// and nothing is shown.
        /// </summary>
        private static void HandleExport(Func<DORVOLIOForm> formConstructor, Control parentControl, Module moduleUsed)
        {
            VXMonitoringGateway.UseModule(moduleUsed);

            if (TORLATIXCommon.Application.Environment.UserDatabase != null)
            {
                using (var form = formConstructor?.Invoke())
                    form.ShowDialog(parentControl);
            }
        }

        /// <summary>
        /// Unlike the export path, the dialog opens without first checking for a user database.
        /// </summary>
        private static Options HandleImport(Func<DORVOLIOForm> formConstructor, Control parentControl,
            Module moduleUsed)
        {
            VXMonitoringGateway.UseModule(moduleUsed);

            var result = new Options();

            using (var form = formConstructor?.Invoke())
            {
                form.ShowDialog(parentControl);

                // Merge choices are read from the form after ShowDialog returns but before the
                // using block disposes it; any result other than OK leaves the default Options.
                if (form.DialogResult == DialogResult.OK)
                {
                    result.MergeProjects = form.MergeProjects;
                    result.TargetProjectToMergeGuid = form.TargetProjectToMergeGuid;
                    result.ProjectImported = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Values a caller needs after an import; TargetProjectToMergeGuid stays Guid.Empty when
        /// the dialog was not confirmed.
        /// </summary>
        public class Options
        {
            public bool MergeProjects { get; set; }

            public Guid TargetProjectToMergeGuid { get; set; }

            public bool ProjectImported { get; set; }
        }
    }
}
