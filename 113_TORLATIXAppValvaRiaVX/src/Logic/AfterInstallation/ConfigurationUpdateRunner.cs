/*
 * Applies pending configuration updates after installation: when InitProgram.config exists in the
 * documents config folder, it is merged into the program configuration and then deleted, so the
 * merge runs once.
 */
using TORLATIX.Core;
using System.IO;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.AfterInstallation
{
    class ConfigurationUpdateRunner
    {
        public static void Run()
        {
            string updateConfigFile = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "SolviNia", "Config", "InitProgram.config");

            if (!File.Exists(updateConfigFile))
                return;

            RunUpdates();
            File.Delete(updateConfigFile);
        }

        private static void RunUpdates()
        {
            ProgramConfigUpdater.UpdateProgramConfig();
        }
    }
}
