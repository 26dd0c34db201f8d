/*
 * When the current template marks the project as DDMS, brings the Auto Create Connections plugin
 * settings file in line with the DDMS pattern and writes fixed lateral auto-creation and
 * auto-naming values into the custom configuration. Only two elements of the plugin XML are
 * edited, and the file is saved only if one of them changed. A missing plugin file produces an
 * alert, but the configuration settings are still written after it.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using static TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.OnOpenProjectValidation
{
    class ValidateDDMSProjectSettings
    {
        public const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.OnOpenProjectValidation.ValidateDDMSProjectSettings";

        public static void Validate(Form parentForm)
        {
            string ddmsPatternName;
            // Returns false for non-DDMS templates, in which case nothing below runs; the out
            // value is the pattern name to store in the plugin settings.
            var isDdmsProject = WrcAndDmsFeatures.SetDefaultProjectSettings(CurrentProject.CurrentTemplateSection?.Name, out ddmsPatternName);

            if (!isDdmsProject)
            {
                return;
            }

            var caption = Translation.Txt(CLASS_NAME, "ValidationCaption", "Project settings validation");

            UpdateAutocreatePluginToDdmsSettings(ddmsPatternName, parentForm, caption);

            // These settings are written each time a DDMS project passes this check, whatever
            // happened with the plugin file.
            TORLATIXCommon.Application.Configuration
                .SetSetting("GeneralSettings_DontAutoCreateLaterals", ConfigControl.CUSTOM, false);

            TORLATIXCommon.Application.Configuration
                .SetSetting("GeneralAutoNaming_Format", ConfigControl.CUSTOM, 4);

            TORLATIXCommon.Application.Configuration
                .SetSetting("GeneralAutoNaming_DefaultIfEmpty", ConfigControl.CUSTOM, 14);

            TORLATIXCommon.Application.Configuration
                .SetSetting("GeneralAutoNaming_SectionDefaultKeyFormat", ConfigControl.CUSTOM, (string) null);

            TORLATIXCommon.Application.Configuration
                .SetSetting("GeneralAutoNaming_SectionDefaultAssetNumberFormat", ConfigControl.CUSTOM,
                    (string) null);

            TORLATIXCommon.Application.Configuration
                .SetSetting("GeneralAutoNaming_NodeDefaultKeyFormat", ConfigControl.CUSTOM, (string) null);
        }

        private static void UpdateAutocreatePluginToDdmsSettings(string selectedPatternName, Form parentForm, string caption)
        {
            var settingsPath = AutoCreateConnections.GetSettingsPath();

            if (!File.Exists(settingsPath))
            {
                var alertText = Translation.Txt(
                    CLASS_NAME,
                    "MissingSettingsFile",
                    "Missing settings for Auto Create Connections.\nPlease check in Home\\Settings\\Plugins if AutoCreateConnections plugin exists and it is selected to use 'DDMS' pattern");
                
                VXMessageBox.Show(parentForm, alertText, caption);
                return;
            }

            var hasChanges = false;
            var document = new XmlDocument();
            // Stops external resources such as DTDs from being resolved while the plugin file is
            // loaded.
            document.XmlResolver = null;
            document.Load(settingsPath);

            var root = document.DocumentElement;

            //selectedPatternName
            var node = root.SelectSingleNode("SelectedPatternName");

            // A missing element is appended to the root element so that the required value can be
            // set on it.
            if (node == null)
            {
                node = root.AppendChild(document.CreateElement("SelectedPatternName"));
            }

            if (node.InnerText != selectedPatternName)
            {
                node.InnerText = selectedPatternName;
                hasChanges = true;
            }

            //TriggerAfterLateralAutocreation
            node = root.SelectSingleNode("TriggerAfterLateralAutocreation");

            if (node == null)
            {
                node = root.AppendChild(document.CreateElement("TriggerAfterLateralAutocreation"));
            }

            // The comparison is on exact text, so any other value, "true" included, is rewritten
            // and counts as a change.
            if (node.InnerText != "True")
            {
                node.InnerText = "True";
                hasChanges = true;
            }

            // Saving only on change leaves the file untouched when it already holds the required
            // values.
            if (hasChanges)
            {
                document.Save(settingsPath);
            }
        }
    }
}
