/*
 * Copies settings between the dialog's controls and the application configuration, and handles the
 * dialog's buttons and device, voice, overlay and database actions. LoadSettings walks the control
 * tree through LoadSaveSettingsControl. That method maps each control whose name starts with "set"
 * to a configuration key made from the rest of its name. LoadSettings then fills the backup and
 * auto-naming panels, which need more than that one-to-one mapping. The OK handler saves and
 * closes with DialogResult.OK, while Cancel closes without saving. Thematic-map rows are written
 * into query XML files, the OSD overlay grids into the current overlay settings file, and
 * CityWorks combo boxes are filled and their groups enabled only after a connection attempt
 * succeeds.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.DbToXml;
using TORLATIX.ValvaRia.Helpers.Generic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using static TORLATIX.ValvaRia.DataExchange.DbToXml.CityWorksBaseInformationLoader;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class SettingsDialog : DialogBase
    {
        /// <summary>
        /// For each mapping row, puts the theme file name into the themedmap element of the row's
        /// query XML file. When the file is missing or that edit fails, it writes a new minimal
        /// file in its place.
        /// </summary>
        private void SaveThematicMaps()
        {
            foreach (DataRow r in m_TableThematicMapsMapping.Rows)
            {
                string filename = r["FileMapTheme"].ToString();
                // Keeps only the text after the last backslash, so "a\b\map.thm" becomes
                // "map.thm". The test is "> 0", so a value whose first backslash is at index 0 is
                // kept whole.
                if (filename.IndexOf("\\") > 0) filename = filename.Substring(filename.LastIndexOf("\\") + 1);
                                  
                string vxQueryFile = r["FileVXQuery"].ToString();
                bool writeOk = false;
                if (File.Exists(vxQueryFile))
                {
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, Load does not fetch external resources such as DTDs
                        // referenced by the file.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(vxQueryFile);
                        XmlElement root = xmlDoc.DocumentElement;
                        // The [0] index yields null when no such element exists, so a missing
                        // wcdataquery or themedmap makes the next access throw. The catch then
                        // leaves writeOk false.
                        XmlElement docs = (XmlElement)root.GetElementsByTagName("wcdataquery")[0];
                        XmlElement themedmap = (XmlElement)docs.GetElementsByTagName("themedmap")[0];
                        themedmap.InnerText = filename; 
                        // Saving in place keeps every other element of the existing file and
                        // changes only the themedmap text.
                        xmlDoc.Save(vxQueryFile);
                        writeOk = true;
                    }
                    catch
                    {

                    }
                }
                // Runs when the file did not exist or the in-place edit threw, so a missing query
                // file gets created here.
                if (writeOk == false)
                {
                    try
                    {
                        // The new document replaces the whole file. Only the creation time, the
                        // type marker, the row's title and query type and the theme file name are
                        // filled; the remaining elements stay empty.
                        var xmlDoc = new XDocument(
                            new XElement("wcfile",

                            new XElement("created",
                            new XElement("date", DateTime.Now.ToStringISODateTime()),
                            new XElement("application", ""),
                            new XElement("version", ""),
                            new XElement("machine", ""),
                            new XElement("user", ""),
                            new XElement("type", "ValvaRiaVXDataQuery")),

                            new XElement("wcdataquery",
                            new XElement("title", r["VXQuery"]),
                            new XElement("description", ""),
                            new XElement("predefinedquery", r["QueryType"]),
                            new XElement("themedmap", filename)
                            ))
                        );
                        // Any failure here, such as an invalid path in FileVXQuery, is swallowed,
                        // so the loop still goes on to the remaining rows.
                        xmlDoc.Save(vxQueryFile);
                    }
                    catch
                    {

                    }
                }
            }

        }
        /// <summary>
        /// Order matters: custom controls are loaded first, then the generic walk, then the
        /// explicit reads below. The explicit reads overwrite what the walk set for the same
        /// controls.
        /// </summary>
        private void LoadSettings()
        {
            LoadCustomSettingsControls();
            // Each top-level control is passed to the recursive walk, which descends into every
            // container that lacks the "set" prefix.
            foreach (Control ctrl in this.Controls)
            {
                LoadSaveSettingsControl(ctrl);
            }

            var config = TORLATIXCommon.Application.Configuration;
            // The walk already loaded this "set" checkbox with a default of false. Reading it
            // again here makes a missing setting default to true.
            setGeneralSettings_AutoAddCsPhotosForStartEndObservations.Checked = config.GetFirstSettingBool("GeneralSettings_AutoAddCsPhotosForStartEndObservations", true);

            // These run after the walk, so their defaults and derived values win over the walk's
            // generic ones.
            PrepareAutoBackupSettings();
            PrepareAutoNamingSettings();

            // Called last, so the general settings panel sees fully loaded control values.
            generalSettingsControl.AfterSettingsLoaded();
        }

        /// <summary>
        /// Fills the auto-backup controls with their own defaults: enabled when unset, a fallback
        /// folder, a bound interval list and a file count of at least one.
        /// </summary>
        private void PrepareAutoBackupSettings()
        {
            setGeneralSettings_AutoBackup.Checked = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AutoBackup", true);
            setGeneralSettings_AutoBackupFolderPath.Text = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_AutoBackupFolderPath", "");
            // An empty or missing stored folder falls back to the environment's AutoBackupPath, so
            // the box is never left blank by loading.
            if (string.IsNullOrEmpty(setGeneralSettings_AutoBackupFolderPath.Text))
            {
                setGeneralSettings_AutoBackupFolderPath.Text = TORLATIXCommon.Application.Environment.AutoBackupPath;
            }
            // Binds enum keys to translated labels. Because ValueMember is "Key", SelectedValue
            // works with the BackupIntervalType value.
            setGeneralSettings_AutoBackupIntervalType.DataSource = new List<KeyValuePair<System.Enum, string>>()
            {
                new KeyValuePair<System.Enum, string>(BackupIntervalType.Daily, Translation.Txt(CLASS_NAME, "txt_AutoBackup_Interval_daily", "Once per day that ValvaRia VX is launched")),
                new KeyValuePair<System.Enum, string>(BackupIntervalType.Launch, Translation.Txt(CLASS_NAME, "txt_AutoBackup_Interval_launch", "Each time ValvaRia VX is launched")),
            };
            setGeneralSettings_AutoBackupIntervalType.DisplayMember = "Value";
            setGeneralSettings_AutoBackupIntervalType.ValueMember = "Key";
            // The stored text is converted to a BackupIntervalType before selection so it matches
            // the bound Key values.
            setGeneralSettings_AutoBackupIntervalType.SelectedValue = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralSettings_AutoBackupIntervalType", "").ToEnum<BackupIntervalType>();
            int count = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_AutoBackupFilesCount", 0);
            // A stored 0, which is also the value returned when the setting is missing, shows as
            // 50. A stored 10 shows as 10.
            setGeneralSettings_AutoBackupFilesCount.Value = count == 0 ? 50 : count;
            // Calls the checkbox handler directly so whatever it derives from the checkbox state
            // is applied to the values just loaded.
            setGeneralSettings_AutoBackupCheckedChanged(this, null);
        }

        /// <summary>
        /// Fills the licensed database sections after a license check, awaiting the cached license
        /// status twice. The password boxes lack the "set" prefix, so the generic walk never
        /// touches them and they are decrypted and filled here.
        /// </summary>
        private async Task FillUpCitiSettings()
        {
            var isLicenseValid = await TORLATIX.Net.ValvariaLicensing.CityWorksLicenseStatusCache.IsCityWorksLicenseValidAsync();
            if (isLicenseValid)
            {
                string cryptoPwd = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_Password", string.Empty);
                // The stored value is encrypted, so it is decrypted before being shown in the
                // password box.
                var pwd = m_cryptoLib.DecryptString(cryptoPwd, null);
                DatabaseConnectionCityWorks_Password.Text = pwd;

                // Both server and database must contain non-whitespace text before a connection is
                // attempted. Otherwise the export, geodatabase and import groups keep their
                // current enabled state.
                if (!String.IsNullOrWhiteSpace(setDatabaseConnectionCityWorks_Server.Text) && !String.IsNullOrWhiteSpace(setDatabaseConnectionCityWorks_Database.Text))
                {
                    // Same connection check as the Test button: combo boxes are filled and the
                    // three groups enabled only when the result is CanConnect.
                    var Check = GetCityWorksConnection().TryConnect(false, 5, true);
                    if (Check == TORLATIX.Data.CheckStateType.CanConnect)
                    {
                        FillCityWorksComboBoxes();
                        FillTempateComboBox();

                        groupDatabaseConnectionCityWorks_ExportSettings.Enabled = true;
                        groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = true;
                        groupDatabaseConnectionCityWorks_ImportSettings.Enabled = true;
                    }
                }
            }
            else
            {
                // Without a valid license the whole CityWorks group is hidden instead of disabled.
                group0801.Visible = false; //group CityWorks
            }
            // This second block shows or hides group0901 and loads its password, independently of
            // the first block's outcome.
            var isCitiLicenseValid = await TORLATIX.Net.ValvariaLicensing.CityWorksLicenseStatusCache.IsCityWorksLicenseValidAsync();
            if (isCitiLicenseValid)
            {
                group0901.Visible = true;
                string cryptoPwdCiti = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCiti_Password", string.Empty);
                var pwdCiti = m_cryptoLib.DecryptString(cryptoPwdCiti, null);
                DatabaseConnectionCiti_Password.Text = pwdCiti;
            }
            else
            {
                group0901.Visible = false; // group Citi
            }
        }

        /// <summary>
        /// Builds the auto-naming model from stored keys, except the format itself, which comes
        /// from AutoNaming.DefaultInstance. It then hands the model to the panel.
        /// </summary>
        private void PrepareAutoNamingSettings()
        {
            var model = new AutoNamingFormatsModel
            {
                AutoNamingFormat = (int)AutoNaming.DefaultInstance.GetAutonamingFormat(),
                DefaultIfEmptyAutoNamingFormat = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralAutoNaming_DefaultIfEmpty", 0),
                SectionCustomKey = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralAutoNaming_SectionDefaultKeyFormat", ""),
                SectionCustomAssetNumber = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralAutoNaming_SectionDefaultAssetNumberFormat", ""),
                LateralCustomKey = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralAutoNaming_LateralDefaultKeyFormat", ""),
                LateralCustomAssetNumber = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralAutoNaming_LateralDefaultAssetNumberFormat", ""),
                NodeCustomKey = TORLATIXCommon.Application.Configuration.GetFirstSettingString("GeneralAutoNaming_NodeDefaultKeyFormat", ""),
            };
            // Resets the change flag after the initializer's assignments, so the HaveChanges check
            // in SaveAutoNaming reflects only later edits.
            model.ClearChangedFlag();
            autoNamingFormatPanel.Model = model;
        }
        /// <summary>
        /// Writes the seven auto-naming keys only when the model reports changes, so an untouched
        /// panel leaves the stored values as they were.
        /// </summary>
        private void SaveAutoNaming()
        {
            var model = autoNamingFormatPanel.Model;
            if (model.HaveChanges)
            {
                // The format is stored under GeneralAutoNaming_Format, while loading reads it
                // through AutoNaming.DefaultInstance and not from this key.
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_Format", ConfigControl.SaveLocal, model.AutoNamingFormat);
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_DefaultIfEmpty", ConfigControl.SaveLocal, model.DefaultIfEmptyAutoNamingFormat);
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_SectionDefaultKeyFormat", ConfigControl.SaveLocal, model.GetSectionCustomKeyFormat());
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_SectionDefaultAssetNumberFormat", ConfigControl.SaveLocal, model.GetSectionCustomAssetNumberFormat());
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_LateralDefaultKeyFormat", ConfigControl.SaveLocal, model.GetLateralCustomKeyFormat());
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_LateralDefaultAssetNumberFormat", ConfigControl.SaveLocal, model.GetLateralCustomAssetNumberFormat());
                TORLATIXCommon.Application.Configuration.SetSetting("GeneralAutoNaming_NodeDefaultKeyFormat", ConfigControl.SaveLocal, model.GetNodeCustomKeyFormat());                
            }
        }
        /// <summary>
        /// One routine serves both directions, chosen by save. A "set" control is treated as a leaf
        /// and its children are not visited. Any other control is searched recursively.
        /// </summary>
        private void LoadSaveSettingsControl(Control ctrl, bool save = false)
        {
            if (!ctrl.Name.StartsWith("set"))
            {
                foreach (Control ctrl_ in ctrl.Controls)
                {
                    LoadSaveSettingsControl(ctrl_, save);
                }
            }
            else
            {
                // Drops the three-letter prefix: "setSpeech_UseVoice" becomes the key
                // "Speech_UseVoice".
                string name = ctrl.Name.Substring(3);
                var config = TORLATIXCommon.Application.Configuration;
                if (save)
                {
                    if (ctrl is CheckBox chk)
                    {
                        // For these checkboxes the key is the name text from index 16 on. For
                        // example, a 31-character name keeps its last 15 characters, which is just
                        // "acpUSValidation". A name of exactly "acpUSValidation", at 15
                        // characters, would throw.
                        if (name.EndsWith("acpUSValidation"))
                        {
                            config.SetSetting(name.Substring(16), ConfigControl.SaveLocal, chk.Checked);
                        }
                        else
                        {
                            config.SetSetting(name, ConfigControl.SaveLocal, chk.Checked);
                        }
                    }
                    else if (ctrl is ComboBox cmb)
                    {
                        // Stores SelectedValue, not the display text, so loading assigns it back
                        // to SelectedValue.
                        config.SetSetting(name, ConfigControl.SaveLocal, cmb.SelectedValue);
                    }
                    else if (ctrl is RadioButton rdb)
                    {
                        config.SetSetting(name, ConfigControl.SaveLocal, rdb.Checked);
                    }
                    else if (ctrl is Infragistics.Win.UltraWinEditors.UltraNumericEditor une)
                    {
                        config.SetSetting(name, ConfigControl.SaveLocal, une.Value);
                    }
                    else if (ctrl is NumericUpDown nRud)
                    {
                        config.SetSetting(name, ConfigControl.SaveLocal, nRud.Value);
                    }
                    else
                    {
                        // Every other type falls through to Text, including the color picker,
                        // which has its own load branch but no save branch.
                        config.SetSetting(name, ConfigControl.SaveLocal, ctrl.Text);
                    }
                }
                else
                {
                    if (ctrl is CheckBox chk)
                    {
                        // When the license lacks the live audio panel module, loading stops here
                        // and the checkbox keeps its designer state.
                        if (chk.Name == setLiveVideo_LiveAudioMeter.Name)
                        {
                            var licInfo = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.LiveVideoAudioProgressPanel);

                            if (licInfo.Value != LicResult.Valid)
                            {
                                return;
                            }
                        }
                        chk.Checked = config.GetFirstSettingBool(name, false);
                    }
                    else if (ctrl is ComboBox cmb)
                    {
                        cmb.SelectedValue = config.GetFirstSettingString(name, string.Empty);
                    }
                    else if (ctrl is RadioButton rdb)
                    {
                        rdb.Checked = config.GetFirstSettingBool(name, false);
                    }
                    else if (ctrl is Infragistics.Win.UltraWinEditors.UltraColorPicker uce)
                    {
                        uce.Color = CoreLib.ToColor(config.GetFirstSettingString(name, ""));
                    }
                    else if (ctrl is Infragistics.Win.UltraWinEditors.UltraNumericEditor une)
                    {
                        // Only a non-empty stored string is assigned, so a missing setting leaves
                        // the editor's designer value in place.
                        var value = config.GetFirstSettingString(name, "");
                        if (!string.IsNullOrEmpty(value))
                        {
                            une.Value = value;
                        }
                    }
                    else if (ctrl is NumericUpDown nRud)
                    {
                        // The control's current value is the default, so a missing setting changes
                        // nothing.
                        nRud.Value = config.GetFirstSettingInt(name, (int)nRud.Value);
                    }
                    else
                    {
                        ctrl.Text = config.GetFirstSettingString(name, "");
                    }
                }
            }
        }

        /// <summary>
        /// Closes without saving. DialogResult is not set here, so callers do not see OK.
        /// </summary>
        protected void cmdCancel_Click(object sender, EventArgs e)
        {
            SelectDefaultSettingsView();
            this.Close();
        }

        /// <summary>
        /// Saves before the view reset and close, so the OK result is returned only after the
        /// settings are written.
        /// </summary>
        protected void cmdOk_Click(object sender, EventArgs e)
        {
            SaveSettings();
            SelectDefaultSettingsView();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Speaks a sample sentence with the selected voice. Speak blocks, so the dialog is
        /// disabled and shows a wait cursor until it finishes.
        /// </summary>
        private void lstVoices_Speech_Click(object sender, EventArgs e)
        {
            if (setSpeech_UseVoice.SelectedIndex >= 0)
            {
                try
                {
                    Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    string voice = setSpeech_UseVoice.Items[setSpeech_UseVoice.SelectedIndex].ToString();
                    using (System.Speech.Synthesis.SpeechSynthesizer speechEngine = new System.Speech.Synthesis.SpeechSynthesizer())
                    {
                        speechEngine.SetOutputToDefaultAudioDevice();
                        // Synthesizer rates run from -10 to 10 with 0 as normal, so -2 speaks a
                        // little slower.
                        speechEngine.Rate = -2;
                        speechEngine.SelectVoice(setSpeech_UseVoice.Items[setSpeech_UseVoice.SelectedIndex].ToString());
                        speechEngine.Speak("You will hear observation texts in Valvaria VX spoken with " + voice);
                    }
                }
                catch (Exception)
                {
                    ;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    Enabled = true;
                }
            }
        }
        private void cmdLiveVideo_ConfigDevice_Click(object sender, EventArgs e)
        {
            // The main video container is shut down before the device dialog opens, and the chosen
            // name is copied back into the "set" text box so the walk saves it.
            Super.MainVideoContainer.ShutDownFromExtern();
            m_VCR.DeviceName = setLiveVideo_UseDevice.Text;
            m_VCR.DeviceConfigDlg();
            setLiveVideo_UseDevice.Text = m_VCR.DeviceName;
        }
        private void cmdLiveVideo_ResetSettings_Click(object sender, EventArgs e)
        {
            // Button2, No, is the default, so pressing Enter does not reset anything.
            if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "LiveVideoSettingReset_Warn", "Are you sure you want to reset the live video settings?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Super.MainVideoContainer.ShutDownFromExtern();
                clsVCR.ResetSettings();
            }
        }
        /// <summary>
        /// Starts the COMM object with the shared m_VCR only when none exists yet. Each OSD button
        /// below calls this before using Super.ValvaRiaCOMM.
        /// </summary>
        private void StartValvaRiaCOMM()
        {
            if (Super.ValvaRiaCOMM is null)
            {
                Super.StartValvaRiaCOMM(m_VCR);
            }
        }
        private void cmdOSD_SelectDevice_Click(object sender, EventArgs e)
        {
            StartValvaRiaCOMM();
            Super.ValvaRiaCOMM.DeviceSelectionDlg(this);
        }
        private void cmdOSD_ConfigDevice_Click(object sender, EventArgs e)
        {
            StartValvaRiaCOMM();
            Super.ValvaRiaCOMM.DeviceConfigDlg(this);
        }
        private void cmdOSD_ConfigDeviceEx_Click(object sender, EventArgs e)
        {
            StartValvaRiaCOMM();
            Super.ValvaRiaCOMM.DeviceConfigDlgEx(this);
        }
        private void cmdOSD_Settings_Click(object sender, EventArgs e)
        {
            StartValvaRiaCOMM();
            Super.ValvaRiaCOMM.SettingsDlg(this);
        }

        /// <summary>
        /// Integrated authentication makes the user and password inputs and their labels unusable.
        /// Unchecking it enables them again.
        /// </summary>
        private void setDatabaseConnectionsCityWorks_Integrated_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = !setDatabaseConnectionsCityWorks_Integrated.Checked;
            setDatabaseConnectionCityWorks_User.Enabled = enable;
            DatabaseConnectionCityWorks_Password.Enabled = enable;
            lblDatabaseConnectionCityWorks_Password.Enabled = enable;
            lblDatabaseConnectionCityWorks_User.Enabled = enable;
        }
        /// <summary>
        /// Writes the grid contents to the current file before hiding the panel. Cancel only hides
        /// it, leaving grid edits unsaved.
        /// </summary>
        private void cmdOSDOverlaySettingsSave_Click(object sender, EventArgs e)
        {
            OSDOverlaySettingsSaveCurrent();
            HidePanelOSDOverlaySettings();
        }
        private void cmdOSDOverlaySettingsCancel_Click(object sender, EventArgs e)
        {
            HidePanelOSDOverlaySettings();
        }
        /// <summary>
        /// Re-enables the file list and the active-config selector and hides the Save/Cancel panel.
        /// </summary>
        private void HidePanelOSDOverlaySettings()
        {
            lstOSDOverlaySettingFiles.Enabled = true;
            setOSDOverlaySettings_ActiveConfig.Enabled = true;
            lstOSDOverlaySettingFiles.Focus();
            panelOSDOverlaySettingsSaveCancel.Visible = false;
        }
        /// <summary>
        /// Copies the project-bar and object-data grid rows into the current overlay settings file,
        /// then saves it. Sections are named from each row's Scope column.
        /// </summary>
        private void OSDOverlaySettingsSaveCurrent()
        {
            string strSection;
            string strKey;
            string strValue;
            foreach (DataTable dtbl in new[] { (DataTable)grdOSDOverlayProjectbarSEC.DataSource, (DataTable)grdOSDOverlayProjectbarLAT.DataSource, (DataTable)grdOSDOverlayProjectbarNOD.DataSource })
            {
                foreach (DataRow dr in dtbl.Rows)
                {
                    // Fields of deleted rows cannot be read. Skipping them also leaves any keys
                    // they wrote earlier untouched in the file.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        strSection = "Projectbar" + dr.Field<string>("Scope");
                        strKey = "";
                        strValue = "";
                        for (int i = 1; i <= 8; i++)
                        {
                            strKey = "Line" + dr.Field<int>("Line").ToString() + "Field" + i.ToString();
                            strValue = dr.Field<string>("Field" + i.ToString());
                            m_CurrentOSDOverlaySettingFile.SetValue(strSection, strKey, strValue);
                        }
                        //Line align:
                        strKey = "Line" + dr.Field<int>("Line").ToString() + "Align";
                        strValue = dr.Field<int>("Align").ToString();
                        m_CurrentOSDOverlaySettingFile.SetValue(strSection, strKey, strValue);
                    }
                }
            }
            // Convert.ToString turns a null SelectedValue into an empty string, so an unselected
            // combo stores "".
            m_CurrentOSDOverlaySettingFile.SetValue("ProjectbarSEC", "AdditionalObsField", Convert.ToString(cbSecObsField.SelectedValue));
            m_CurrentOSDOverlaySettingFile.SetValue("ProjectbarLAT", "AdditionalObsField", Convert.ToString(cbLatObsField.SelectedValue));
            m_CurrentOSDOverlaySettingFile.SetValue("ProjectbarNOD", "AdditionalObsField", Convert.ToString(cbNodObsField.SelectedValue));

            foreach (DataTable dtbl in new[] { (DataTable)grdOSDOverlayObjectdataSEC.DataSource, (DataTable)grdOSDOverlayObjectdataLAT.DataSource, (DataTable)grdOSDOverlayObjectdataNOD.DataSource })
            {
                foreach (DataRow dr in dtbl.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        strSection = "Objectdata" + dr.Field<string>("Scope");
                        strKey = "";
                        strValue = "";
                        //Label:
                        strKey = "Line" + dr.Field<int>("Line").ToString() + "Label";
                        strValue = dr.Field<string>("Label");
                        m_CurrentOSDOverlaySettingFile.SetValue(strSection, strKey, strValue);
                        //Field:
                        strKey = "Line" + dr.Field<int>("Line").ToString() + "Field";
                        strValue = dr.Field<string>("Field");
                        m_CurrentOSDOverlaySettingFile.SetValue(strSection, strKey, strValue);
                        //ShowKey:
                        strKey = "Line" + dr.Field<int>("Line").ToString() + "ShowKey";
                        // The bool is stored as "True" or "False", its default ToString form.
                        strValue = dr.Field<bool>("ShowKey").ToString();
                        m_CurrentOSDOverlaySettingFile.SetValue(strSection, strKey, strValue);
                    }
                }
            }
            // The values set above become persistent only through this Save call.
            SaveCurrentOsdOverlaySettings();
        }
        private void SaveCurrentOsdOverlaySettings()
        {
            // Saves only when a current file exists, then hands the same object to the
            // CurrentOSDOverlaySettingFile property.
            if (m_CurrentOSDOverlaySettingFile is object)
            {
                m_CurrentOSDOverlaySettingFile.Save();
                CurrentOSDOverlaySettingFile = m_CurrentOSDOverlaySettingFile;
            }
        }
        private void cmdDatabaseConnectionsCityWorks_Test_Click(object sender, EventArgs e)
        {
            TestConnectionToCityWorksDatabase();
        }

        private void cmdDatabaseConnectionsCiti_Test_Click(object sender, EventArgs e)
        {
            TestConnectionToCitiDatabase();
        }

        /// <summary>
        /// Has three outcomes: empty server or database name, failed connection, or success. Only
        /// success fills the combo boxes and enables the three groups; the other two disable them.
        /// </summary>
        private void TestConnectionToCityWorksDatabase()
        {
            // Unlike the startup check, whitespace-only names pass this test and reach the
            // connection attempt.
            if (!String.IsNullOrEmpty(setDatabaseConnectionCityWorks_Server.Text) && !String.IsNullOrEmpty(setDatabaseConnectionCityWorks_Database.Text))
            {
                var Check = GetCityWorksConnection().TryConnect(false, 5, true);
                if (Check == TORLATIX.Data.CheckStateType.CanConnect)
                {
                    VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgConnectionOk", "Connection OK!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FillCityWorksComboBoxes();
                    FillTempateComboBox();
                    groupDatabaseConnectionCityWorks_ExportSettings.Enabled = true;
                    groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = true;
                    groupDatabaseConnectionCityWorks_ImportSettings.Enabled = true;
                }
                else
                {
                    VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgCannotConnect", "Cannot connect to DB!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    groupDatabaseConnectionCityWorks_ExportSettings.Enabled = false;
                    groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = false;
                    groupDatabaseConnectionCityWorks_ImportSettings.Enabled = false;
                }
            }
            else
            {
                VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "MsgServerCannotBeEmpty", "Server and database name cannot be empty!"), TORLATIX.Core.Core.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                groupDatabaseConnectionCityWorks_ExportSettings.Enabled = false;
                groupDatabaseConnectionCityWorks_GeoDatabase.Enabled = false;
                groupDatabaseConnectionCityWorks_ImportSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Both combo boxes are filled through one loader instance.
        /// </summary>
        private void FillCityWorksComboBoxes()
        {
            var loader = new CityWorksBaseInformationLoader();
            FillExportOperatorComboBox(loader);
            FillSubmitToComboBox(loader);
        }
        private void FillExportOperatorComboBox(CityWorksBaseInformationLoader loader)
        {
            // The operators table binds Login as both value and display text. Suggest
            // autocompletion only proposes entries and does not fill the box.
            var dt = loader.LoadOperators(GetCityWorksConnection().Connection);
            setDatabaseConnectionCityWorks_ExportOperator.DataSource = dt;
            setDatabaseConnectionCityWorks_ExportOperator.DataMember = "";
            setDatabaseConnectionCityWorks_ExportOperator.ValueMember = "Login";
            setDatabaseConnectionCityWorks_ExportOperator.DisplayMember = "Login";
            setDatabaseConnectionCityWorks_ExportOperator.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            setDatabaseConnectionCityWorks_ExportOperator.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
        }
        private void FillSubmitToComboBox(CityWorksBaseInformationLoader loader)
        {
            // The first entry has an empty Login, so choosing " -- All --" makes SelectedValue an
            // empty string.
            var operators = new List<OperatorLogin>() { new OperatorLogin() { Login = "", ShowText = " -- All --" } };
            operators.AddRange(loader.LoadSubmitToOperators(GetCityWorksConnection().Connection));
            setDatabaseConnectionCityWorks_SubmitTo.DataSource = operators;
            setDatabaseConnectionCityWorks_SubmitTo.DataMember = "";
            setDatabaseConnectionCityWorks_SubmitTo.ValueMember = "Login";
            setDatabaseConnectionCityWorks_SubmitTo.DisplayMember = "ShowText";
            // Append autocompletion fills the rest of a matching entry as the user types.
            setDatabaseConnectionCityWorks_SubmitTo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            setDatabaseConnectionCityWorks_SubmitTo.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
        }
    }
}
