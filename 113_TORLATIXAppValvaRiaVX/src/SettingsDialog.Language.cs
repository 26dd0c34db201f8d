/*
 * Fills in the settings dialog's captions, group headers, tab titles and tooltips from translation
 * lookups, so the dialog shows its text in the current language. InitializeLanguage runs straight
 * down: for a caption it passes CLASS_NAME, a key and English text to Txt, and for tooltip text it
 * does the same with Tip, then hands the control, a caption and that tip to SetToolTip. Later
 * steps read values set by earlier ones. Group headers are built from button captions already
 * assigned, tooltip titles are read back from labels set just before, and some translated strings
 * feed more than one control. One line also sets the OCR checkbox's ticked state from the shared
 * OCR context.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using TORLATIX;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.UI;
using System.IO;
using static TORLATIX.Core.Translation;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Main settings dialog.
    /// </summary>
    public partial class SettingsDialog : TORLATIX.Core.UI.DialogBase
    {
        /// <summary>
        /// Init all language specific stuff in screen.
        /// </summary>
        private void InitializeLanguage()
        {
            // Scratch string reused for every tooltip text. Each SetToolTip call below reads it
            // only after a Tip assignment just above, so the empty start value is never handed on.
            string sTip = "";

            // All other stuff 
            Title = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Name + " " + Txt(CLASS_NAME, "Form", "Settings");

            // left side
            groupMain.Text = Txt(CLASS_NAME, "groupMain", "Topic");

            // Topic button captions must be assigned before any header that concatenates them. If
            // a header line ran first, it would pick up the button's earlier text instead of the
            // translated one.
            cmdGroup1.Text = Txt(CLASS_NAME, "cmdGroup1", "General");
            
            cmdGroup2.Text = Txt(CLASS_NAME, "cmdGroup2", "Live video");
            // Each header is built as button text, a spaced dash, then a subtitle with its own
            // key. In English this gives "Live video - Device".
            group0201.Text = cmdGroup2.Text + " - " + Txt(CLASS_NAME, "group0201", "Device");

            // This button gets no concatenated header here. The OSD overlay header is set further
            // down from a key of its own.
            cmdGroup3.Text = Txt(CLASS_NAME, "cmdGroup3", "OSD");

            cmdGroup4.Text = Txt(CLASS_NAME, "cmdGroup4", "Speech");
            // English result: "Speech - Voice". The subtitle key is named after the group, not the
            // button, so the two halves are translated separately.
            group0401.Text = cmdGroup4.Text + " - " + Txt(CLASS_NAME, "group0401", "Voice");

            cmdGroup5.Text = Txt(CLASS_NAME, "cmdGroup5", "Keyboard entry");

            cmdGroup6.Text = Txt(CLASS_NAME, "cmdGroup6", "Thematic maps");
            // English result: "Thematic maps - Assignment of VX queries to Map themes".
            group0601.Text = cmdGroup6.Text + " - " + Txt(CLASS_NAME, "group0601", "Assignment of VX queries to Map themes");

            // The presets and keyboard entry buttons receive only their own caption in this
            // method.
            cmdGroup7.Text = Txt(CLASS_NAME, "cmdGroup7", "Presets");

            cmdGroup13.Text = Txt(CLASS_NAME, "cmdGroup13", "3D Measurement");
            // The subtitle borrows the title's "Form" key, so English reads "3D Measurement -
            // Settings".
            group1301.Text = cmdGroup13.Text + " - " + Txt(CLASS_NAME, "Form", "Settings");

            cmdGroup14.Text = Txt(CLASS_NAME, "cmdGroup14", "File lock");
            // The subtitle key differs from the button key, so translators see both strings.
            // English result: "File lock - Activate file lock for network based projects".
            group1401.Text = cmdGroup14.Text + " - " + Txt(CLASS_NAME, "group1401", "Activate file lock for network based projects");


            // Add network machine button
            cmdAddNetworkDevice.Text = Txt(CLASS_NAME, "cmdGroup14_AddNetworkMachine", "Add network computer");

            // OSD device buttons
            cmdOSD_ConfigDevice.Text = Txt(CLASS_NAME, "cmdOSD_ConfigDevice", "Configure device");
            // The key "cmdOSD_SelectDevice" is also used for a second select-device button further
            // down, so both buttons share one translation.
            cmdOSD_SelectDevice.Text = Txt(CLASS_NAME, "cmdOSD_SelectDevice", "Select device");
            cmdOSD_ConfigDeviceEx.Text = Txt(CLASS_NAME, "cmdOSD_ConfigDeviceEx", "Extended configuration");
            cmdOSD_Settings.Text = Txt(CLASS_NAME, "cmdOSD_Settings", "Settings");


            // General color tab
            lblGeneralColors_RequiredFields.Text = Txt(CLASS_NAME, "lblGeneralColors_RequiredFields", "Required fields");
            // Tooltip keys follow the input control's name (set...), while caption keys follow the
            // label's name (lbl...). Label text and tip text are therefore looked up under
            // different keys.
            sTip = Tip(CLASS_NAME, "setGeneralColors_RequiredFields", "Set the color for required fields input in data entry");
            // The label caption translated just above becomes the tooltip title. Swapping these
            // two steps would leave the title with the label's previous text.
            SetToolTip(setGeneralColors_RequiredFields, lblGeneralColors_RequiredFields.Text, sTip);

            // Each color row repeats the same three steps: the label caption, the tooltip text
            // from Tip, then SetToolTip on the color input with the label caption as title.
            lblGeneralColors_Sections.Text = Txt(CLASS_NAME, "lblGeneralColors_Sections", "Sections");
            sTip = Tip(CLASS_NAME, "setGeneralColors_Sections", "Sets the color used to indicate sections (for example in grids)");
            SetToolTip(setGeneralColors_Sections, lblGeneralColors_Sections.Text, sTip);

            lblGeneralColors_Laterals.Text = Txt(CLASS_NAME, "lblGeneralColors_Laterals", "Laterals");
            sTip = Tip(CLASS_NAME, "setGeneralColors_Laterals", "Sets the color used to indicate laterals (for example in grids)");
            SetToolTip(setGeneralColors_Laterals, lblGeneralColors_Laterals.Text, sTip);

            lblGeneralColors_Nodes.Text = Txt(CLASS_NAME, "lblGeneralColors_Nodes", "Nodes");
            sTip = Tip(CLASS_NAME, "setGeneralColors_Nodes", "Sets the color used to indicate manholes (for example in grids)");
            SetToolTip(setGeneralColors_Nodes, lblGeneralColors_Nodes.Text, sTip);

            lblGeneralColors_Observations.Text = Txt(CLASS_NAME, "lblGeneralColors_Observations", "Observations");
            sTip = Tip(CLASS_NAME, "setGeneralColors_Observations", "Sets the color used to indicate observations (for example in grids)");
            SetToolTip(setGeneralColors_Observations, lblGeneralColors_Observations.Text, sTip);

            lblGeneralColors_OpenContDefect.Text = Txt(CLASS_NAME, "lblGeneralColors_OpenContDefect", "Open cont. defect");
            sTip = Tip(CLASS_NAME, "setGeneralColors_OpenContDefect", "Sets the color used to indicate continuous defects, which are not closed");
            SetToolTip(setGeneralColors_OpenContDefect, lblGeneralColors_OpenContDefect.Text, sTip);

            lblGeneralColors_SelectedRecord.Text = Txt(CLASS_NAME, "lblGeneralColors_SelectedRecord", "Selected list item");
            sTip = Tip(CLASS_NAME, "setGeneralColors_SelectedRecord", "Sets the color used to highlight selected item in all grids");
            SetToolTip(setGeneralColors_SelectedRecord, lblGeneralColors_SelectedRecord.Text, sTip);

            lblGeneralColors_DefaultRecord.Text = Txt(CLASS_NAME, "lblGeneralColors_DefaultRecord", "Default list item");
            sTip = Tip(CLASS_NAME, "setGeneralColors_DefaultRecord", "Sets the color used to highlight Default item in all grids");
            SetToolTip(setGeneralColors_DefaultRecord, lblGeneralColors_DefaultRecord.Text, sTip);

            lblGeneralColors_InspectedManholes.Text = Txt(CLASS_NAME, "lblGeneralColors_InspectedManholes", "Inspected manholes");
            sTip = Tip(CLASS_NAME, "setGeneralColors_InspectedManholes", "Sets the color used to highlight inspected manholes in section grid");
            SetToolTip(setGeneralColors_InspectedManholes, lblGeneralColors_InspectedManholes.Text, sTip);

            lblGeneralColors_NotInspectedSections.Text = Txt(CLASS_NAME, "lblGeneralColors_NotInspectedSections", "Not inspected sections");
            sTip = Tip(CLASS_NAME, "setGeneralColors_NotInspectedSections", "Sets the color used to highlight not inspected sections");
            SetToolTip(setGeneralColors_NotInspectedSections, lblGeneralColors_NotInspectedSections.Text, sTip);

            lblGeneralColors_ActiveFilterInformation.Text = Txt(CLASS_NAME, "lblGeneralColors_ActiveFilterInformation", "Active filter information");
            sTip = Tip(CLASS_NAME, "setGeneralColors_ActiveFilterInformation", "Sets the color used to highlight active filter information");
            SetToolTip(setGeneralColors_ActiveFilterInformation, lblGeneralColors_ActiveFilterInformation.Text, sTip);

            // Live video tab
            lblLiveVideo_UseDevice.Text = Txt(CLASS_NAME, "lblLiveVideo_UseDevice", "Use device");
            // The live video device selector uses the same label and tooltip pattern. The
            // autostart checkbox and configure button after it receive captions only.
            sTip = Tip(CLASS_NAME, "setLiveVideo_UseDevice", "Set the live video device used during video recording");
            SetToolTip(setLiveVideo_UseDevice, lblLiveVideo_UseDevice.Text, sTip);

            setLiveVideo_Autostart.Text = Txt(CLASS_NAME, "setLiveVideo_Autostart", "Autostart live video");
            cmdLiveVideo_ConfigDevice.Text = Txt(CLASS_NAME, "cmdLiveVideo_ConfigDevice", "Configure Device");

            // Speech tab
            lblSpeech_UseVoice.Text = Txt(CLASS_NAME, "lblSpeech_UseVoice", "Use voice");
            // The voice selector gets its tooltip on the input, titled by the voice label. The
            // activate checkbox just after has no tooltip.
            sTip = Tip(CLASS_NAME, "setSpeech_UseVoice", "Set the computer voice used, while speaking text");
            SetToolTip(setSpeech_UseVoice, lblSpeech_UseVoice.Text, sTip);

            setSpeech_Activate.Text = Txt(CLASS_NAME, "setSpeech_Activate", "Activate speech");

            // OSD overlay settings tab
            string sSec = Txt(CLASS_NAME, "lngOSDOverlayTabSection", "Section");
            // The three object-type words are each translated once into a local. Each is then
            // assigned to a tab in two different tab controls below.
            string sLat = Txt(CLASS_NAME, "lngOSDOverlayTabLateral", "Lateral");
            // The English word "Manhole" sits under a key ending in Node and goes to the tabs
            // keyed "NOD".
            string sNod = Txt(CLASS_NAME, "lngOSDOverlayTabNode", "Manhole");

            // Overlay configuration buttons receive captions only, with no tooltips.
            cmdOSDOverlaySettingsNew.Text = Txt(CLASS_NAME, "cmdOSDOverlaySettingsNew", "New");
            cmdOSDOverlaySettingsCopy.Text = Txt(CLASS_NAME, "cmdOSDOverlaySettingsCopy", "Copy");
            cmdOSDOverlaySettingsImport.Text = Txt(CLASS_NAME, "cmdOSDOverlaySettingsImport", "Import");
            cmdOSDOverlaySettingsDelete.Text = Txt(CLASS_NAME, "cmdOSDOverlaySettingsDelete", "Delete");

            // Tabs are addressed by fixed string keys, which must match the keys the tab controls
            // were built with. Only the Text is translated; the keys stay the same in every
            // language.
            tabOSDOverlaySettings.Tabs["CONFIGURATIONS"].Text = Txt(CLASS_NAME, "tabOSDOverlaySettings_Configurations", "Configurations");
            tabOSDOverlaySettings.Tabs["PROJECTBAR"].Text = Txt(CLASS_NAME, "tabOSDOverlaySettings_Projectbar", "Project bar");
            tabOSDOverlaySettings.Tabs["OBJECTDATA"].Text = Txt(CLASS_NAME, "tabOSDOverlaySettings_Objectdata", "Object data");

            // The same local goes to both tab controls, so the SEC tab reads the same in the
            // project bar view and the object data view.
            tabOSDOverlayProjectbar.Tabs["SEC"].Text = sSec;
            tabOSDOverlayObjectdata.Tabs["SEC"].Text = sSec;

            tabOSDOverlayProjectbar.Tabs["LAT"].Text = sLat;
            tabOSDOverlayObjectdata.Tabs["LAT"].Text = sLat;

            tabOSDOverlayProjectbar.Tabs["NOD"].Text = sNod;
            tabOSDOverlayObjectdata.Tabs["NOD"].Text = sNod;

            // Set the label for show start->end node, on the OSD Settings->Projectbar
            setOSDOverlaySettings_ProjectBarShowStartEndNode.Text = Txt(CLASS_NAME, "setOSDOverlaySettings_ProjectBarShowStartEndNode", "Show start node->end node");
            // Here the checkbox is its own caption source. Its freshly translated Text becomes the
            // tooltip title, so the Text assignment has to come before SetToolTip.
            sTip = Tip(CLASS_NAME, "setOSDOverlaySettings_ProjectBarShowStartEndNode", "Activate this show inspection start -> end node according to the inspection direction, instead of upper -> lower node");
            SetToolTip(setOSDOverlaySettings_ProjectBarShowStartEndNode, setOSDOverlaySettings_ProjectBarShowStartEndNode.Text, sTip);


            // Cityworks import/export
            cmdGroup8.Text = "Cityworks";
            // Both the topic button and its group header get a fixed string that bypasses Txt, so
            // they read the same in every language.
            group0801.Text = "Cityworks";

            lblDatabaseConnectionCityWorks_Address.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_Address", "Server");
            // The caption key for the server field ends in Address, while the tooltip key and the
            // input are named Server. Both are looked up separately.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_Server", "Server name or address");
            SetToolTip(setDatabaseConnectionCityWorks_Server, lblDatabaseConnectionCityWorks_Address.Text, sTip);

            lblDatabaseConnectionCityWorks_Database.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_Database", "Database name");
            // Caption and tooltip share the English text "Database name" but have different keys,
            // so they can be translated differently.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_Database", "Database name");
			SetToolTip(setDatabaseConnectionCityWorks_Database, lblDatabaseConnectionCityWorks_Database.Text, sTip);

            lblDatabaseConnectionCityWorks_User.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_User", "User login");
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_User", "Database user login");
            SetToolTip(setDatabaseConnectionCityWorks_User, lblDatabaseConnectionCityWorks_User.Text, sTip);

            lblDatabaseConnectionCityWorks_Password.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_Password", "User password");
            // The password input's name has no set prefix. Its tooltip key repeats that exact
            // name.
            sTip = Tip(CLASS_NAME, "DatabaseConnectionCityWorks_Password", "Database user password");
            SetToolTip(DatabaseConnectionCityWorks_Password, lblDatabaseConnectionCityWorks_Password.Text, sTip);

            setDatabaseConnectionsCityWorks_Integrated.Text = Txt(CLASS_NAME, "setDatabaseConnectionsCityWorks_Integrated", "Windows authentication");
            // The authentication checkbox supplies its own translated caption as the tooltip
            // title, as other checkboxes here do.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionsCityWorks_Integrated", "Use windows authentication");
            SetToolTip(setDatabaseConnectionsCityWorks_Integrated, setDatabaseConnectionsCityWorks_Integrated.Text, sTip);

            cmdDatabaseConnectionsCityWorks_Test.Text = Txt(CLASS_NAME, "cmdDatabaseConnectionsCityWorks_Test", "Test connection");
            // The test button's caption and tooltip keys share the button's name but come from
            // separate lookups: Txt for the caption, Tip for the tooltip.
            sTip = Tip(CLASS_NAME, "cmdDatabaseConnectionsCityWorks_Test", "Try connect to database");
            SetToolTip(cmdDatabaseConnectionsCityWorks_Test, cmdDatabaseConnectionsCityWorks_Test.Text, sTip);

            // Group box captions have no tooltip. They only title the fields grouped under them.
            groupDatabaseConnectionCityWorks_GeoDatabase.Text = Txt(CLASS_NAME, "groupDatabaseConnectionCityWorks_GeoDatabase", "Geodatabase");

            // The expected file extension is written inside the translatable caption. The caption
            // key adds ConfigFile, while the tooltip key keeps the input's name.
            lblDatabaseConnectionCityWorks_GeoDatabase.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_GeoDatabaseConfigFile", "Configuration file (*.ttkls)");
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_GeoDatabase", "Geodatabase used for import/export");
            SetToolTip(setDatabaseConnectionCityWorks_GeoDatabase, lblDatabaseConnectionCityWorks_GeoDatabase.Text, sTip);

            // The caption key adds Mapping, while the tooltip key uses FeatureClass. Both describe
            // the same input.
            lblDatabaseConnectionCityWorks_FeatureClass.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_FeatureClassMapping", "Mapping settings");
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_FeatureClass", "Feature class from geodatabase");
            SetToolTip(setDatabaseConnectionCityWorks_FeatureClass, lblDatabaseConnectionCityWorks_FeatureClass.Text, sTip);

            groupDatabaseConnectionCityWorks_ExportSettings.Text = Txt(CLASS_NAME, "groupDatabaseConnectionCityWorks_ExportSettings", "Export settings");

            lblDatabaseConnectionCityWorks_ExportOperator.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_ExportOperator", "Export operator");
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_ExportOperator", "Operator login used in export process");
            SetToolTip(setDatabaseConnectionCityWorks_ExportOperator, lblDatabaseConnectionCityWorks_ExportOperator.Text, sTip);

            lblDatabaseConnectionCityWorks_ImportSubmitTo.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_ImportSubmitTo", "Submit to");
            // The caption key says ImportSubmitTo and the tooltip key says SubmitTo. The tooltip's
            // title still comes from the caption.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_SubmitTo", "Operator used to filter workorder list when importing");
            SetToolTip(setDatabaseConnectionCityWorks_SubmitTo, lblDatabaseConnectionCityWorks_ImportSubmitTo.Text, sTip);

            lblDatabaseConnectionCityWorks_ExportTemplate.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_ExportTemplate", "Export template");
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_ExportTemplate", "Template used in export process");
            SetToolTip(setDatabaseConnectionCityWorks_ExportTemplate, lblDatabaseConnectionCityWorks_ExportTemplate.Text, sTip);

            // This group caption, like the export group above, receives no tooltip.
            groupDatabaseConnectionCityWorks_ImportSettings.Text = Txt(CLASS_NAME, "groupDatabaseConnectionCityWorks_ImportSettings", "Import setings");

            lblDatabaseConnectionCityWorks_MediaExportCatalog.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCityWorks_MediaExportCatalog", "Media catalog");
            // The label and its caption key say MediaExportCatalog, while the input and its
            // tooltip key say MediaCatalog.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCityWorks_MediaCatalog", "Media catalog used in export process");
            SetToolTip(setDatabaseConnectionCityWorks_MediaCatalog, lblDatabaseConnectionCityWorks_MediaExportCatalog.Text, sTip);


            // Citi export
            cmdGroup9.Text = Txt(CLASS_NAME, "cmdGroup9", "Citi");
            // Unlike the concatenated headers near the top, this header has a standalone key. Its
            // English text repeats the button caption.
            group0901.Text = Txt(CLASS_NAME, "group0901", "Citi");

            // Web integration
            cmdGroup10.Text = Txt(CLASS_NAME, "WebIntegrationButtonName", "ValvaRia Web");
            // Button and header have separate keys with the same English text, so a translation
            // can make them differ.
            group1001.Text = Txt(CLASS_NAME, "WebIntegrationButtonGroup", "ValvaRia Web");

            // Plugins
            cmdGroup12.Text = Txt(CLASS_NAME, "PluginButtonName", "Plugins");
            // Plugin button and header follow the same separate-key pattern as the one above.
            group1201.Text = Txt(CLASS_NAME, "PluginButtonGroup", "Plugins");

            lblDatabaseConnectionCiti_Server.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCiti_Server", "Server name");
            // The connection fields that follow sit under the earlier server group's button. The
            // server tooltip text itself names localhost as the default, and the user fields are
            // marked optional only in their English text.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCiti_Server", "Server name or address, default: localhost");
            SetToolTip(setDatabaseConnectionCiti_Server, lblDatabaseConnectionCiti_Server.Text, sTip);

            lblDatabaseConnectionCiti_User.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCiti_User", "User name (optional)");
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCiti_User", "Server user name (optional)");
            SetToolTip(setDatabaseConnectionCiti_User, lblDatabaseConnectionCiti_User.Text, sTip);

            lblDatabaseConnectionCiti_Password.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCiti_Password", "User password (optional)");
            sTip = Tip(CLASS_NAME, "DatabaseConnectionCiti_Password", "Server user password (optional)");
            // Again the password input has no set prefix, and its tooltip key matches that name.
            SetToolTip(DatabaseConnectionCiti_Password, lblDatabaseConnectionCiti_Password.Text, sTip);


            cmdDatabaseConnectionsCiti_Test.Text = Txt(CLASS_NAME, "cmdDatabaseConnectionsCiti_Test", "Test connection");
            // This test button's tooltip speaks of the database server, while the test button
            // above says database. Each has its own key.
            sTip = Tip(CLASS_NAME, "cmdDatabaseConnectionsCiti_Test", "Try connect to database server");
            SetToolTip(cmdDatabaseConnectionsCiti_Test, cmdDatabaseConnectionsCiti_Test.Text, sTip);

            lblDatabaseConnectionCiti_DataPath.Text = Txt(CLASS_NAME, "lblDatabaseConnectionCiti_RootPath", "Root folder for Citi projects");
            // The tooltip key is the input's name, ending in Dat, while the caption key says
            // RootPath.
            sTip = Tip(CLASS_NAME, "setDatabaseConnectionCiti_Dat", "Path to root folder that contains Citi projects");
            SetToolTip(setDatabaseConnectionCiti_Dat, lblDatabaseConnectionCiti_DataPath.Text, sTip);

            // Three keys carry the same English text, one per object type, so each tab's field
            // label can be translated on its own.
            lblAdditionalLatObsField.Text = Txt(CLASS_NAME,"lblAdditionalLatObsField", "Additional observation field");
            lblAdditionalNodObsField.Text = Txt(CLASS_NAME, "lblAdditionalNodObsField", "Additional observation field");
            lblAdditionalSecObsField.Text = Txt(CLASS_NAME, "lblAdditionalSecObsField", "Additional observation field");

            // The separator checkboxes follow the same per-type split. Their keys use a cbx prefix
            // and a Text suffix, unlike the control names.
            setOSDOverlaySettings_SecUseSeparator.Text = Txt(CLASS_NAME, "cbxSecUseSeparatorText", "Use field separator");
            setOSDOverlaySettings_LatUseSeparator.Text = Txt(CLASS_NAME, "cbxLatUseSeparatorText", "Use field separator");
            setOSDOverlaySettings_NodUseSeparator.Text = Txt(CLASS_NAME, "cbxNodUseSeparatorText", "Use field separator");

            // This label names the active overlay configuration and has no tooltip.
            lblOSDOverlaySettings_ActiveConfig.Text = Txt(CLASS_NAME, "lblOSDOverlaySettings_ActiveConfig", "Current active configuration");


            // OSD pause rec obs entry
            setGeneralSettings_PauseRecObsEntry.Text = Txt(CLASS_NAME, "setGeneralSettings_PauseRecObsEntry", "Pause video recording when entering observation");
            // The caption and tooltip use the same key string but separate lookups, Txt and Tip.
            // The caption assigned just above becomes the tooltip title.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_PauseRecObsEntry", "Activate this to pause video recording when I start to enter an observation");
            SetToolTip(setGeneralSettings_PauseRecObsEntry, setGeneralSettings_PauseRecObsEntry.Text, sTip);

            // Speech show live microphone volume
            setLiveVideo_LiveAudioMeter.Text = Txt(CLASS_NAME, "setGeneralSettings_LiveAudioMeter", "Show microphone volume level meter");
            // The live video checkbox is looked up under a GeneralSettings caption key. The
            // tooltip key adds a _ToolTip suffix.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_LiveAudioMeter_ToolTip", "Activate this to show a microphone volume meter on the live video screen");
            SetToolTip(setLiveVideo_LiveAudioMeter, setLiveVideo_LiveAudioMeter.Text, sTip);

            // OSD pause rec 2 point laer
            setGeneralSettings_PauseRec2PointLaser.Text = Txt(CLASS_NAME, "setGeneralSettings_PauseRec2PointLaser", "Pause video recording when starting 2 point measurement");
            // The laser pause checkbox repeats the caption-then-tooltip pattern, with matching key
            // strings for both lookups.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_PauseRec2PointLaser", "Activate this to pause video recording for performing two point laser measurement");
            SetToolTip(setGeneralSettings_PauseRec2PointLaser, setGeneralSettings_PauseRec2PointLaser.Text, sTip);

            // OSD Don't ask to restore paused recording on camera move
            setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.Text = Txt(CLASS_NAME, "setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove", "Don't ask to resume paused recording on camera move");
            // The tooltip key says DontResumeRecording, while the caption key says
            // DontAskToRestorePausedRecording. Both describe the same checkbox.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_DontResumeRecordingOnCameraMove", "Mark this to not prompt user to resume recording on camera move.");
            SetToolTip(setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove, setGeneralSettings_DontAskToRestorePausedRecordingOnCameraMove.Text, sTip);

            // OSD Save First Preview Observation
            setGeneralSettings_ObsSaveOSDFirst.Text = Txt(CLASS_NAME, "setGeneralSettings_ObsSaveOSDFirst", "Preview OSD text");
            // The tooltip explains the behaviour: a new observation's text goes to the OSD first
            // when saving.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_ObsSaveOSDFirst", "Activate this so that when saving a new observation, the observation text will be imposed to the OSD first");
            SetToolTip(setGeneralSettings_ObsSaveOSDFirst, setGeneralSettings_ObsSaveOSDFirst.Text, sTip);

            // Auto Add CS Pics
            setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Text = Txt(CLASS_NAME, "setGeneralSettings_AutoAddCsPhotosForStartEndObservations", "Auto add CleverScan photos for start and end observations");
            // The tooltip limits the photo import to observations that have start or end
            // observations.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_AutoAddCsPhotosForStartEndObservations", "When adding or updating observation from CleverScan, import observation picutures for observations with start or end observations");
            SetToolTip(setGeneralSettings_AutoAddCsPhotosForStartEndObservations, setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Text, sTip);

            // Show Video Prompts
            setLiveVideo_ShowVideoPrompts.Text = Txt(CLASS_NAME, "setLiveVideo_ShowVideoPrompts", "Show video prompts");
            // This tooltip lists the prompt cases: start, stop or unpause on start or end codes,
            // or when the camera moves and the video stops.
            sTip = Tip(CLASS_NAME, "setLiveVideo_ShowVideoPrompts", "Activate this function so that a prompt appears to start or to stop or to unpause the video when the start or end code is entered, or when the camera moves and the video stops");
            SetToolTip(setLiveVideo_ShowVideoPrompts, setLiveVideo_ShowVideoPrompts.Text, sTip);

            //#9232
            setGeneralSettings_ImportIncompliteProjects.Text = Txt(CLASS_NAME, "setGeneralSettings_ImportIncompliteProjects", "Allow incomplete project import");
            // The import checkbox uses one key string for both caption and tooltip lookups.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_ImportIncompliteProjects", "Activate this when incomplete project needs to bo imported");
            SetToolTip(setGeneralSettings_ImportIncompliteProjects, setGeneralSettings_ImportIncompliteProjects.Text, sTip);

            //#8361
            setGeneralSettings_AttachPrintedPdf.Text = Txt(CLASS_NAME, "setGeneralSettings_AttachPrintedPdf", "Auto attach printed PDF inspection reports as pressure typed document");
            // The caption and tooltip carry nearly the same English sentence under separate
            // lookups.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_AttachPrintedPdf", "Activate this when you want to auto attach printed PDF inspection reports as pressure typed document");
            SetToolTip(setGeneralSettings_AttachPrintedPdf, setGeneralSettings_AttachPrintedPdf.Text, sTip);

            //#9966
            setGeneralSettings_IgnoreReadOnlyAssets.Text = Txt(CLASS_NAME, "setGeneralSettings_IgnoreReadOnlyAssets", "Ignore read only assets");
            // The tooltip narrows the option to printing: only assets not marked read only are
            // printed.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_IgnoreReadOnlyAssets", "Activate this to print only assets that are not marked as read only");
            SetToolTip(setGeneralSettings_IgnoreReadOnlyAssets, setGeneralSettings_IgnoreReadOnlyAssets.Text, sTip);

            //#10207
            lblReportGeneratorDataPath.Text = Txt(CLASS_NAME, "lblReportGeneratorDataPath", "Data path for Report Generator");
            // The caption comes from the label, while the tooltip goes on the path input under a
            // setGeneralSettings key.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_ReportGeneratorDataPath", "Set data path for Report Generator");
            SetToolTip(setGeneralSettings_ReportGeneratorDataPath, lblReportGeneratorDataPath.Text, sTip);

            //#10755
            setGeneralSettings_DontAskToStartRecordingOnInspectionStart.Text = Tip(CLASS_NAME, "setGeneralSettings_DontAskToStartRecordingOnInspectionStart", "Don't ask to start recording on inspection start");
            // The caption assigned just above becomes the tooltip title. The tooltip key is the
            // caption key plus a suffix.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_DontAskToStartRecordingOnInspectionStartTollTip", "Mark this to not prompt user to start recording on inspection start.");
            SetToolTip(setGeneralSettings_DontAskToStartRecordingOnInspectionStart, setGeneralSettings_DontAskToStartRecordingOnInspectionStart.Text, sTip);

            //#10755
            setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.Text = Tip(CLASS_NAME, "setGeneralSettings_DontAskToEndRecordingOnInspectionEnd", "Don't ask to end recording on inspection end");
            // The same pattern as the start-recording checkbox, here for the end of an inspection.
            sTip = Tip(CLASS_NAME, "setGeneralSettings_DontAskToEndRecordingOnInspectionEndToolTip", "Mark this to not prompt user to end recording on inspection end.");
            SetToolTip(setGeneralSettings_DontAskToEndRecordingOnInspectionEnd, setGeneralSettings_DontAskToEndRecordingOnInspectionEnd.Text, sTip);

            // Video follow-up time
            lblVideoFollowTime.Text = Txt(CLASS_NAME, "lblVideoFollowTime", "Video follow-up time (0-60s):");
            
            // Select default video player
            cmdLiveVideo_SelectVideoPlayer.Text = Txt(CLASS_NAME, "cmdLiveVideo_SelectVideoPlayer", "Select default video player");

            // Reset OSD partial configuration
            cmdLiveVideo_ResetSettings.Text = Txt(CLASS_NAME, "cmdLiveVideoResetSettings", "Reset Settings");

            // Select IBAK3 GS Devices
            cmdIBAK3DGS_SelectDevice.Text = Txt(CLASS_NAME, "cmdOSD_SelectDevice", "Select device");

            //197935 - Disable lateral nearby popup
            set3DSettings_ShowLateralNearbyPopup.Text = Txt(CLASS_NAME, "set3DSettings_ShowLateralNearbyPopup", "Show Lateral Nearby Popup");
            // The 3D popup checkbox uses its own caption as the tooltip title.
            sTip = Tip(CLASS_NAME, "set3DSettings_ShowLateralNearbyPopup", "Shows popup when passing lateral going from current pipe");
            SetToolTip(set3DSettings_ShowLateralNearbyPopup, set3DSettings_ShowLateralNearbyPopup.Text, sTip);

            // Smooth pipe shape after measurement
            set3DSettings_SmoothPipeShapeAfterMeasurement.Text = Txt(CLASS_NAME, "set3DSettings_SmoothPipeShapeAfterMeasurement", "Smooth the shape of the pipe after measurement");
            // The tooltip states the effect: the resulting pipe shape keeps points at bends only.
            sTip = Tip(CLASS_NAME, "set3DSettings_SmoothPipeShapeAfterMeasurement", "Limit points in result shape to bends only");
            SetToolTip(set3DSettings_SmoothPipeShapeAfterMeasurement, set3DSettings_SmoothPipeShapeAfterMeasurement.Text, sTip);

            //185307
            lblBackPageTemplate.Text = Txt(CLASS_NAME, "lblBackPageTemplate.Text", "Back Page Template: ");
            // One label caption serves as the tooltip title for three controls: the back page
            // list, the edit button and the remove button. So the label must be set before all
            // three.
            sTip = Tip(CLASS_NAME, "cbxDisclaimerFile.ToolTip", "List of available back pages");
            SetToolTip(cbxDisclaimerFile, lblBackPageTemplate.Text, sTip);
            sTip = Tip(CLASS_NAME, "btnEditDisclaimer.ToolTip", "Edit selected back page");
            SetToolTip(btnEditDisclaimer, lblBackPageTemplate.Text, sTip);
            sTip = Tip(CLASS_NAME, "btnRemoveDisclaimer.ToolTip", "Delete selected back page");
            SetToolTip(btnRemoveDisclaimer, lblBackPageTemplate.Text, sTip);
            // The group caption key speaks of a back page, while the control is named for a
            // disclaimer. The key string is what translations are matched against.
            groupBoxDisclaimer.Text = Txt(CLASS_NAME, "groupBoxBackPage.Text", "Back Page");

            //OCR Tab
            configureOCRBtn.Text = Txt(CLASS_NAME, "ConfigureOCRBtn", "Configure OCR");
            // The OCR configure button and checkbox get captions only, with no tooltips.
            setLiveVideo_ActivateOCR.Text = Txt(CLASS_NAME, "setLiveVideo_ActivateOCR", "Activate OCR");
            // This is the only non-text value this method sets. The checkbox is ticked from the
            // shared OCR context's Activate flag, so calling the method again overwrites any
            // change made to the box since.
            setLiveVideo_ActivateOCR.Checked = TORLATIX.ValvaRia.OCR.OCR.Context.Activate;

            //188606
            group0302.Text = Txt(CLASS_NAME, "OSDSettingsTabTitle", "OSD - Overlay settings");

            //228054
            setApplyThematicMapsOnAnalysQueries.Text = Txt(CLASS_NAME, "setApplyThematicMapsOnAnalysQueries", "Apply thematic maps on analysis queries");

            //191949
            lblGeneralSettings_AutoBackupDataPath.Text = Txt(CLASS_NAME, "lblGeneralSettings_AutoBackupDataPath", "Backup location");
            // The auto backup labels receive captions only, with no tooltips.
            lblGeneralBackup_Interval.Text = Txt(CLASS_NAME, "lblGeneralBackup_Interval", "Interval of auto backup");
            lblGeneralSettings_AutoBackupFilesCount.Text = Txt(CLASS_NAME, "lblGeneralSettings_AutoBackupFilesCount", "Amount of backups");
            lblGeneralSettings_AutoBackupFiles.Text = Txt(CLASS_NAME, "lblGeneralSettings_AutoBackupFiles", "backup files");
            // The enable checkbox caption is the method's last assignment, and no step reads it
            // back.
            setGeneralSettings_AutoBackup.Text = Txt(CLASS_NAME, "setGeneralSettings_AutoBackup", "Enable auto backup");
        }
    }
}
