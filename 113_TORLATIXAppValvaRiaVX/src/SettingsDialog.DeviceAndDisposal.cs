/*
 * Lets the user add a remote computer to the drive list, and handles the settings dialog's close
 * and disposal. The add handler checks the typed name against a host-name pattern and asks for
 * confirmation. It then resolves the name via DNS and compares the first resolved address with the
 * local machine's addresses to judge whether the computer is likely reachable. If the lookup
 * fails, the user can still add the name. Disposal runs at most once and, when managed cleanup is
 * requested, detaches the form's event handlers before disposing the grids and designer
 * components.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.Tech;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Digibook;
using TORLATIX.ValvaRia.TallaDor;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.LiveVideo;
using TORLATIX.ValvaRia.MeasurementDataOSD;
using TORLATIX.ValvaRia.OCR;
using TORLATIX.ValvaRia.Post_Processing;
using TORLATIX.ValvaRia.Run;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Infragistics.Win.UltraWinGrid;
using static System.Windows.Forms.TableLayoutPanelCellBorderStyle;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using static TORLATIX.Core.Translation;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using Environment = System.Environment;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Dialog, um die ValvaRia Einstellungen festzulegen. Die Klasse besteht je nach ValvaRia Produkt ggfs. aus mehreren Partial Classes.
    /// </summary>
    public partial class SettingsDialog : DialogBase
    {
        /// <summary>
        /// Runs the whole add flow in order: read the name, validate it, strip any "\\" prefix,
        /// confirm, resolve, add the entry and report. Every early return before the DNS step
        /// leaves the list unchanged. The "\\" + name key is built the same way in both places that
        /// add an entry.
        /// </summary>
        private void cmdAddNetworkDevice_Click(object sender, EventArgs e)
        {
            // Moves focus to the drive list before the input box opens.
            lstDrives.Focus();
            string strNetworkDevice = string.Empty;
            using (BaseInputBox dialog = new BaseInputBox())
            {
                // A name is taken only when the box closes with OK and returns non-null input.
                // Otherwise the name stays empty and the check below ends the method.
                if (dialog.ShowDialog(Txt(CLASS_NAME, nameof(cmdAddNetworkDevice_Click) + "_EnterMachineName", "Enter computer name"), Application.Title, string.Empty, string.Empty) == DialogResult.OK &&
                    dialog.Input != null)
                {
                    strNetworkDevice = dialog.Input.Trim();
                }
            }
            // The input was trimmed, so entering only spaces also ends here silently, without a
            // message.
            if (strNetworkDevice == string.Empty)
                return;
            // The lookahead limits the whole string to 1–255 characters. Each dot-separated label
            // starts and ends with a letter or digit and holds at most 63 characters, with hyphens
            // allowed inside. A single trailing dot is allowed. For example, "srv-01.lan" matches,
            // while "-srv", "srv_01" and "a..b" do not.
            var regex = new Regex(@"^(?=.{1,255}$)[0-9A-Za-z](?:(?:[0-9A-Za-z]|-){0,61}[0-9A-Za-z])?(?:\.[0-9A-Za-z](?:(?:[0-9A-Za-z]|-){0,61}[0-9A-Za-z])?)*\.?$");
            // A name typed with a leading "\\" is tested without it, so "\\PC1" is checked as
            // "PC1". A bare "\\" leaves an empty string, which the length lookahead rejects, so
            // the warning is shown.
            if ((strNetworkDevice.StartsWith(@"\\") && !regex.IsMatch(strNetworkDevice.Substring(2))) ||
                (!strNetworkDevice.StartsWith(@"\\") && !regex.IsMatch(strNetworkDevice)))
            {
                VXMessageBox.Show(Msg(CLASS_NAME, nameof(cmdAddNetworkDevice_Click) + "_InvalidName", "This is not a valid computer name"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Removing the prefix here means the DNS lookup gets a plain host name and the list
            // key gets exactly one "\\".
            if (strNetworkDevice.StartsWith(@"\\"))
                strNetworkDevice = strNetworkDevice.Substring(2);
            // The user can still cancel here, before any network call or list change.
            if (VXMessageBox.Show(Txt(CLASS_NAME, nameof(cmdAddNetworkDevice_Click) + "_TestMachineName", "Checking if the machine \"{0}\" is valid and accessible...", strNetworkDevice), Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                return;
            IPHostEntry hostEntry = null;
            // The form is disabled and the wait cursor shown while the DNS lookups block the UI
            // thread. The finally block restores both whether the lookups succeed or throw.
            Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                bool okay = false;
                // Throws when the name cannot be resolved, which jumps to the catch block and lets
                // the user decide whether to add the name anyway. Any leading "\\" has already
                // been removed from strNetworkDevice.
                hostEntry = Dns.GetHostEntry(strNetworkDevice);
                // The entry is added as soon as resolution succeeds, before the reachability
                // heuristic below, so both the "okay" and the "not clear" outcomes end with the
                // machine in the list. The key and caption get a "\\" prefix; a name typed with
                // "\\" had it removed above, so the prefix is not doubled.
                lstDrives.Items.Add(new NetworkDrive { Key = @"\\" + strNetworkDevice, Caption = @"\\" + strNetworkDevice }, true);
                // This string holds only the first resolved address as text. It stays empty when
                // DNS returns no addresses and is shown as {2} in the success message.
                string strAddressList = "";
                // With no resolved addresses, okay stays false, so the "not clear" warning is
                // shown even though the entry was already added.
                if (hostEntry.AddressList.Length > 0)
                {
                    // Only this first address is compared against the local machine; any further
                    // addresses of the target are ignored.
                    IPAddress address = hostEntry.AddressList[0];
                    strAddressList = address.ToString();
                    // This resolves the local machine's own addresses. If this lookup throws,
                    // control also goes to the catch block.
                    IPHostEntry hostEntry2 = Dns.GetHostEntry(Environment.MachineName);
                    if (hostEntry2.AddressList.Length > 0)
                    {
                        foreach (IPAddress item in hostEntry2.AddressList)
                        {
                            // Addresses are compared only within the same family, so an IPv4
                            // target is never matched against a local IPv6 address.
                            if (item.AddressFamily != address.AddressFamily)
                                continue;
                            if (item.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                byte[] IP1Bytes = item.GetAddressBytes();
                                byte[] IP2Bytes = address.GetAddressBytes();
                                if (IP1Bytes[0] != IP2Bytes[0] || IP1Bytes[1] != IP2Bytes[1])
                                    continue;
                                okay = true;
                                break;
                            }
                            // IPv6 uses the same rule on the first two bytes, which is the first
                            // 16-bit group. For example, fe80::1 and fe80::2 both begin with bytes
                            // 0xFE 0x80 and match.
                            if (item.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                            {
                                byte[] IP1Bytes = item.GetAddressBytes();
                                byte[] IP2Bytes = address.GetAddressBytes();
                                if (IP1Bytes[0] != IP2Bytes[0] || IP1Bytes[1] != IP2Bytes[1])
                                    continue;
                                okay = true;
                                break;
                            }
                        }
                    }
                }
                // okay is true only when some local address of the same family shares the two-byte
                // prefix. Both branches report an entry that is already in the list.
                if (okay)
                {
                    // Placeholders: {0} is the host name returned by DNS, {1} is the name as typed
                    // without "\\", and {2} is the first resolved address.
                    VXMessageBox.Show(Txt(CLASS_NAME, nameof(cmdAddNetworkDevice_Click) + "_TestMachineNameOkay", "Test successful.\r\n(Host name=\"{0}\", IP Address: {2}).\r\n\r\nThe machine \"{1}\" has been added to the list.", hostEntry.HostName, strNetworkDevice, strAddressList), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The same name fills both {0} placeholders in this warning text.
                    VXMessageBox.Show(Txt(CLASS_NAME, nameof(cmdAddNetworkDevice_Click) + "_TestMachineNameOkay2", "Machine \"{0}\" successfully found but its not clear, if it's accessible.\r\n\r\nThe machine \"{0}\" has been added to the list.", strNetworkDevice), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                // The catch block handles any exception from the try block, not only a failed
                // lookup of the typed name. Button2 (No) is the default, so pressing Enter does
                // not add the name.
                if (VXMessageBox.Show(Txt(CLASS_NAME, nameof(cmdAddNetworkDevice_Click) + "_TestMachineNameError", "Test failed.\r\nA machine with the name \"{0}\" can not be found.\r\n(Maybe the machine is disconnected or inaccessible right now)\r\n\r\nDo you still want to add this name to the list?", strNetworkDevice), Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The manual add uses the same "\\" + name key and caption as the resolved
                    // path, so both kinds of entry look alike in the list.
                    lstDrives.Items.Add(new NetworkDrive { Key = @"\\" + strNetworkDevice, Caption = @"\\" + strNetworkDevice }, true);
                }
            }
            finally
            {
                // Runs on every path out of the try block, so the form never stays disabled or
                // keeps the wait cursor.
                Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Activating the owner returns focus to the window that opened the dialog once it closes.
        /// When there is no owner, the null-conditional call does nothing.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Owner?.Activate();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The m_isDisposed flag makes a second call return at once, without detaching handlers
        /// again or calling the base class. Event handlers are detached only when disposing is
        /// true, meaning managed objects may still be touched. The base implementation runs on the
        /// first call either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;
            if (disposing)
            {
                cmdCancel.Click -= cmdCancel_Click;
                cmdOk.Click -= cmdOk_Click;
                btnRemoveDisclaimer.Click -= btnRemoveDisclaimer_Click;
                btnEditDisclaimer.Click -= btnEditDisclaimer_Click;
                cbxDisclaimerFile.SelectedIndexChanged -= cbxDisclaimerFile_SelectedIndexChanged;
                cmdOSDOverlaySettingsCancel.Click -= cmdOSDOverlaySettingsCancel_Click;
                cmdOSDOverlaySettingsSave.Click -= cmdOSDOverlaySettingsSave_Click;
                cmdOSDOverlaySettingsDelete.Click -= cmdOSDOverlaySettingsDelete_Click;
                cmdOSDOverlaySettingsImport.Click -= cmdOSDOverlaySettingsImport_Click;
                cmdOSDOverlaySettingsCopy.Click -= cmdOSDOverlaySettingsCopy_Click;
                cmdOSDOverlaySettingsNew.Click -= cmdOSDOverlaySettingsNew_Click;
                setGeneralSettings_PauseRecObsEntry.CheckedChanged -= setGeneralSettings_PauseRecObsEntry_CheckedChanged;
                cmdLiveVideo_ResetSettings.Click -= cmdLiveVideo_ResetSettings_Click;
                cmdLiveVideo_ResetSettings.Click -= cmdLiveVideo_ResetSettings_Click;
                setLiveVideo_ActivateOCR.CheckedChanged -= setLiveVideo_ActivateOCR_CheckedChanged;
                configureOCRBtn.Click -= configureOCRBtn_Click;
                configureOCRBtn.Click -= configureOCRBtn_Click;
                cmdLiveVideo_SelectVideoPlayer.Click -= cmdLiveVideo_SelectVideoPlayer_Click;
                cmdLiveVideo_ConfigDevice.Click -= cmdLiveVideo_ConfigDevice_Click;
                cmdOSD_Settings.Click -= cmdOSD_Settings_Click;
                cmdOSD_ConfigDeviceEx.Click -= cmdOSD_ConfigDeviceEx_Click;
                cmdOSD_ConfigDeviceEx.Click -= cmdOSD_ConfigDeviceEx_Click;
                cmdOSD_ConfigDevice.Click -= cmdOSD_ConfigDevice_Click;
                cmdOSD_SelectDevice.Click -= cmdOSD_SelectDevice_Click;
                listNCProject.AfterItemCheck -= listNC_AfterItemCheck;
                listNCProject.SelectedIndexChanged -= listNC_SelectedIndexChanged;
                listNCSection.AfterItemCheck -= listNC_AfterItemCheck;
                listNCSection.SelectedIndexChanged -= listNC_SelectedIndexChanged;
                listNCLateral.AfterItemCheck -= listNC_AfterItemCheck;
                listNCLateral.SelectedIndexChanged -= listNC_SelectedIndexChanged;
                listNCNode.AfterItemCheck -= listNC_AfterItemCheck;
                listNCNode.SelectedIndexChanged -= listNC_SelectedIndexChanged;
                listNCMeta.AfterItemCheck -= listNC_AfterItemCheck;
                listNCMeta.SelectedIndexChanged -= listNC_SelectedIndexChanged;
                buttonNCObjectAdd.Click -= buttonNCObjectAdd_Click;
                buttonNCObjectDelete.Click -= buttonNCObjectDelete_Click;
                buttonNCObjectFormat.Click -= buttonNCObjectFormat_Click;
                tabControlNC.SelectedIndexChanged -= tabControlNC_SelectedIndexChanged;
                comboNCClass.SelectedIndexChanged -= comboNCClass_SelectedIndexChanged;
                comboNCClass.MouseDown -= comboNC_MouseDown;
                MenuItemNCNew.Click -= MenuItemNCNew_Click;
                menuItemNCCopy.Click -= menuItemNCCopy_Click;
                menuItemNCDelete.Click -= menuItemNCDelete_Click;
                comboNCAlias.SelectedIndexChanged -= comboNCAlias_SelectedIndexChanged;
                comboNCAlias.MouseDown -= comboNC_MouseDown;
                comboNCConfig.SelectedIndexChanged -= comboNCConfig_SelectedIndexChanged;
                comboNCConfig.MouseDown -= comboNC_MouseDown;
                buttonNCSetDefault.Click -= buttonNCSetDefault_Click;
                buttonNCSetDefault.MouseHover -= buttonNCSetDefault_MouseHover;
                cmdIBAK3DGS_SelectDevice.Click -= cmdIBAK3DGS_SelectDevice_Click;
                cmdAddNetworkDevice.Click -= cmdAddNetworkDevice_Click;
                tabMain.SelectedTabChanged -= tabMain_SelectedTabChanged;
                // Group buttons are found by name, not by field. The upper-cased comparison
                // matches any casing, so "cmdGroupVideo" becomes "CMDGROUPVIDEO" and is detached.
                foreach (Control control in panelContainerGroupButtons.Controls)
                {
                    if (control.Name.ToUpperInvariant().StartsWith("CMDGROUP"))
                        control.Click -= MainGroup_Click;
                }
                // The form's own Shown and FormClosing handlers are removed as well as the child
                // controls' handlers.
                Shown -= Form_Shown;
                FormClosing -= Form_FormClosing;
                setSpeech_UseVoice.Click -= lstVoices_Speech_Click;
                setLiveVideo_UseDevice.SelectedIndexChanged -= setLiveVideo_UseDevice_SelectedIndexChanged;
                setOSDOverlaySettings_ActiveConfig.SelectedIndexChanged -= setOSDOverlaySettings_ActiveConfig_SelectedIndexChanged;
                setDatabaseConnectionsCityWorks_Integrated.CheckedChanged -= setDatabaseConnectionsCityWorks_Integrated_CheckedChanged;
                cmdDatabaseConnectionsCityWorks_Test.Click -= cmdDatabaseConnectionsCityWorks_Test_Click;
                cmdDatabaseConnectionsCityWorks_GeoDatabase.Click -= cmdDatabaseConnectionsCityWorks_GeoDatabase_Click;
                cmdDatabaseConnectionsCityWorks_FeatureClass.Click -= cmdDatabaseConnectionsCityWorks_FeatureClass_Click;
                cmdDatabaseConnectionsCiti_Test.Click -= cmdDatabaseConnectionsCiti_Test_Click;
                cmdDatabaseConnectionsCiti_DataPath.Click -= cmdDatabaseConnectionsCiti_DataPath_Click;
                cmdDatabaseConnectionsCityWorks_MediaCatalog.Click -= cmdDatabaseConnectionsCityWorks_MediaCatalog_Click;
                cmdGeneralSettings_ReportGeneratorDataPath.Click -= cmdGeneralSettings_ReportGeneratorDataPath_Click;
                cmdGeneralSettings_AutoBackupDataPath.Click -= cmdGeneralSettings_AutoBackupDataPath_Click;
                setGeneralSettings_AutoBackup.CheckedChanged -= setGeneralSettings_AutoBackupCheckedChanged;
                setGeneralSettings_AutoBackupFolderPath.Enter -= FolderSelectionDialog;
                lstOSDOverlaySettingFiles.SelectedIndexChanged -= lstOSDOverlaySettingFiles_SelectedIndexChanged;
                grdOSDOverlayObjectdataSEC.ClickCellButton -= GridOSDOverlay_ClickCellButton;
                grdOSDOverlayObjectdataSEC.KeyDown -= GridOSDOverlay_KeyDown;
                grdOSDOverlayObjectdataSEC.BeforeCellUpdate -= GridOSDOverlay_BeforeCellUpdate;
                grdOSDOverlayObjectdataLAT.ClickCellButton -= GridOSDOverlay_ClickCellButton;
                grdOSDOverlayObjectdataLAT.KeyDown -= GridOSDOverlay_KeyDown;
                grdOSDOverlayObjectdataLAT.BeforeCellUpdate -= GridOSDOverlay_BeforeCellUpdate;
                grdOSDOverlayObjectdataNOD.ClickCellButton -= GridOSDOverlay_ClickCellButton;
                grdOSDOverlayObjectdataNOD.KeyDown -= GridOSDOverlay_KeyDown;
                grdOSDOverlayObjectdataNOD.BeforeCellUpdate -= GridOSDOverlay_BeforeCellUpdate;
                grdOSDOverlayProjectbarSEC.ClickCellButton -= GridOSDOverlay_ClickCellButton;
                grdOSDOverlayProjectbarSEC.BeforeCellUpdate -= GridOSDOverlay_BeforeCellUpdate;
                grdOSDOverlayProjectbarSEC.KeyDown -= GridOSDOverlay_KeyDown;
                grdOSDOverlayProjectbarLAT.ClickCellButton -= GridOSDOverlay_ClickCellButton;
                grdOSDOverlayProjectbarLAT.BeforeCellUpdate -= GridOSDOverlay_BeforeCellUpdate;
                grdOSDOverlayProjectbarLAT.KeyDown -= GridOSDOverlay_KeyDown;
                grdOSDOverlayProjectbarNOD.ClickCellButton -= GridOSDOverlay_ClickCellButton;
                grdOSDOverlayProjectbarNOD.BeforeCellUpdate -= GridOSDOverlay_BeforeCellUpdate;
                grdOSDOverlayProjectbarNOD.KeyDown -= GridOSDOverlay_KeyDown;
                cbSecObsField.TextChanged -= ComboBoxObsField_SelectionChangeCommitted;
                cbLatObsField.TextChanged -= ComboBoxObsField_SelectionChangeCommitted;
                cbNodObsField.TextChanged -= ComboBoxObsField_SelectionChangeCommitted;
                // The web integration control is disposed explicitly at this point, in the middle
                // of detaching handlers.
                webIntegrationControl1.Dispose();
                // These Click handlers are delegates held in fields. Removing them requires a
                // delegate equal to the one originally attached.
                btnDeleteProjectbarSecRow.Click -= btnDeleteProjectbarSecRowDelegate;
                btnDeleteProjectbarLatRow.Click -= btnDeleteProjectbarLatRowDelegate;
                btnDeleteProjectbarNodRow.Click -= btnDeleteProjectbarNodRowDelegate;
                btnDeleteObjectdataSecRow.Click -= btnDeleteObjectdataSecRowDelegate;
                btnDeleteObjectdataLatRow.Click -= btnDeleteObjectdataLatRowDelegate;
                btnDeleteObjectdataNodRow.Click -= btnDeleteObjectdataNodRowDelegate;
                // The six OSD overlay grids share the same handler set. Collecting them in one
                // list lets each handler be detached from all six in a single pass.
                var grids = new List<UltraGrid>
                {
                    grdOSDOverlayProjectbarSEC,
                    grdOSDOverlayProjectbarLAT,
                    grdOSDOverlayProjectbarNOD,
                    grdOSDOverlayObjectdataSEC,
                    grdOSDOverlayObjectdataLAT,
                    grdOSDOverlayObjectdataNOD
                };
                // Each ForEach removes one handler from every grid in the list, and the grids are
                // disposed only after all of them are detached.
                grids.ForEach(o => o.BeforeRowsDeleted -= BeforeRowsDeleted);
                grids.ForEach(o => o.AfterRowsDeleted -= AfterRowsDeleted);
                grids.ForEach(o => o.Error -= UltraGrid_Error);
                grids.ForEach(o => o.SelectionDrag -= grdOSDOverlayProjectbar_SelectionDrag);
                grids.ForEach(o => o.DragOver -= grdOSDOverlayProjectbar_DragOver);
                grids.ForEach(o => o.DragDrop -= grdOSDOverlayProjectbar_DragDrop);
                grids.ForEach(o => o.BeforeMultiCellOperation -= BeforeMulticellOperation);
                grids.ForEach(o => o.AfterRowUpdate -= AfterRowUpdate);
                grids.ForEach(o => o.Dispose());
                // The thematic maps grid is not in the overlay list, so it is disposed on its own.
                gridThematicMapsMapping.Dispose();
                // components can be null when the designer created no components; the
                // null-conditional call skips disposal then.
                components?.Dispose();
            }
            // Reached on the first call whether disposing is true or false, so the base form
            // always gets its own cleanup once.
            base.Dispose(disposing);
        }
    }
}
