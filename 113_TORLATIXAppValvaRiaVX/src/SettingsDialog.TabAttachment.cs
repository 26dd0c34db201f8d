/*
 * Adds settings pages at run time to the dialog's button panel and tab control, and adjusts the
 * dialog for viewer mode, licensing and the disclaimer file choice. Each attached page gets a
 * group button, styled like the panel's first button, and a tab whose key is that button's name.
 * Forms controls go straight into a group box on the tab; any other control is passed to a
 * separate method that hosts WPF user controls. Saving and loading are forwarded to every entry of
 * the custom settings control list.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data;
using Microsoft.Win32;
using TORLATIX.Core;
using TORLATIX.Core.Helper;
using TORLATIX.Core.UI.Interfaces;
using System.IO;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.Core.Plugin;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class SettingsDialog : DialogBase
    {
        private void AttachToTabControl(TORLATIX.Core.UI.Interfaces.ISettingsControl settingsControl)
        {
            // The panel must already hold at least one control, and that first control must be an
            // UltraButton, or the index or the cast throws; its appearances are reused so the new
            // buttons look the same.
            UltraButton templateButton = (UltraButton)panelContainerGroupButtons.Controls[0];

            var mainGroupButton = new UltraButton()
            {
                Text = settingsControl.Caption,
                Name = $"CMDGROUP{settingsControl.Name}",
                Appearance = templateButton.Appearance,
                HotTrackAppearance = templateButton.HotTrackAppearance,
                PressedAppearance = templateButton.PressedAppearance,
                UseFlatMode = Infragistics.Win.DefaultableBoolean.True,
                UseHotTracking = Infragistics.Win.DefaultableBoolean.True,
                Size = new Size(203, 28),
                ButtonStyle = UIElementButtonStyle.WindowsVistaButton,
                Dock = DockStyle.Top
            };
            mainGroupButton.Click += new EventHandler(MainGroup_Click);
            m_MainGroupButtons.Add(mainGroupButton);
            panelContainerGroupButtons.Controls.Add(mainGroupButton);
            // Top-docked controls stack by z-order, so bringing the new button to the front docks
            // it below the buttons already added.
            mainGroupButton.BringToFront();

            var tabPage = new UltraTabPageControl();
            // The tab key equals the button name, for example "CMDGROUPProxySettings" for a
            // control named ProxySettings, which is also one of the names viewer mode leaves
            // enabled.
            var tab = new UltraTab
            {
                Text = settingsControl.Caption,
                TabPage = tabPage,
                Key = mainGroupButton.Name
            };

            var panel = new UltraGroupBox
            {
                Text = settingsControl.Caption,
                Dock = DockStyle.Top,
                Location = new Point(0, 0),
                Size = new Size(640, 630),
                ViewStyle = GroupBoxViewStyle.Office2013
            };

            tabMain.Tabs.Add(tab);
            tabMain.Controls.Add(tabPage);

            tabPage.Controls.Add(panel);

            // A control that is neither a Forms control nor a WPF user control is not added, and
            // its group box stays empty.
            var wpfControl2 = settingsControl as System.Windows.Forms.Control;
            if (wpfControl2 != null) {
                wpfControl2.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.Controls.Add(wpfControl2);
            } else {
                AttachWpfControl(panel, settingsControl);
            }
        }

        // The WPF types are named only here, so that the Forms pages attach where WPF cannot be loaded (Mono).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AttachWpfControl(UltraGroupBox panel, TORLATIX.Core.UI.Interfaces.ISettingsControl settingsControl)
        {
            var wpfControl = settingsControl as System.Windows.Controls.UserControl;
            if (wpfControl != null) {
                var host = new System.Windows.Forms.Integration.ElementHost
                {
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Child = wpfControl
                };
                panel.Controls.Add(host);
            }
        }

        /// <summary>
        /// Calls the Save method of the user controls which are attached to the Settings dialogs programmatically.
        /// </summary>
        private void SaveCustomSettingsControls() => _customSettingsControls.ForEach(control => control.SaveSettings());

        /// <summary>
        /// Calls the Load method of the user controls which are attached to the Settings dialogs programmatically.
        /// </summary>
        private void LoadCustomSettingsControls() => _customSettingsControls.ForEach(control => control.LoadSettings());

        /// <summary>
        /// Does nothing outside viewer mode; in viewer mode it limits the dialog to a few pages and
        /// then opens one of them.
        /// </summary>
        private void CheckIfViewerMode()
        {
            if (!Super.ViewerMode) return;

            string[] allowedControls = new string[] { "cmdGroup2", "cmdGroup14", "CMDGROUPProxySettings" };

            foreach (UltraButton control in m_MainGroupButtons)
            {
                // Names are matched exactly, so a button added at run time stays enabled only if
                // its generated name is in the list.
                if (!allowedControls.Contains(control.Name))
                    control.Enabled = false;
            }

            foreach (var control in panel3.Controls)
                ((Control)control).Enabled = false;


            // This comes after the loop so it stays usable even if the loop disabled it.
            cmdLiveVideo_SelectVideoPlayer.Enabled = true;

            // If no button has this name, FirstOrDefault gives null and no page is clicked.
            UltraButton cmdGroup12 = m_MainGroupButtons.FirstOrDefault(but => but.Name.Equals("cmdGroup2"));
            cmdGroup12?.PerformClick();
        }

        private void UpdateMode()
        {
            // Only a Valid result for the 3D measurement module enables the device selection; any
            // other result disables it.
            bool lcRes = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(TORLATIX.Net.Enums.Modules.Measurement3D).Value == TORLATIX.Net.Enums.LicResult.Valid;
            cmdIBAK3DGS_SelectDevice.Enabled = lcRes;
        }

        private void HideCitiTabs()
        {
            cmdGroup8.Visible = false;
            cmdGroup9.Visible = false;
        }

        private void InitializeDisclaimer()
        {
            // Creating the folder first lets GetFiles below return an empty list instead of
            // throwing.
            if (!System.IO.Directory.Exists(DisclaimerDialog.DisclaimerDirectory))
                System.IO.Directory.CreateDirectory(DisclaimerDialog.DisclaimerDirectory);

            cbxDisclaimerFile.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDisclaimerFile.Items.Clear();
            int index = cbxDisclaimerFile.Items.Add(Translation.Txt(SettingsDialog.CLASS_NAME, "DisclaimerFileCreateNewone", "(create new)"));
            // Entry 0 is always the "(create new)" item, but with no selection set it stays
            // unselected unless a file matches the setting.
            cbxDisclaimerFile.SelectedIndex = -1;

            // Only file names without extensions are listed, so "Terms.rtf" and "Terms.txt" both
            // appear as "Terms".
            IEnumerable<string> fileTitles = Directory.GetFiles(DisclaimerDialog.DisclaimerDirectory).Select(f => Path.GetFileNameWithoutExtension(f));
            string generalDisclaimerFile = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstString("[Setting]", "DisclaimerFile", "");
            foreach (string title in fileTitles)
            {
                int newIndex = cbxDisclaimerFile.Items.Add(title);
                // The match is exact and case-sensitive; if several entries share the configured
                // name, the last one added stays selected.
                if (title == generalDisclaimerFile)
                {
                    cbxDisclaimerFile.SelectedIndex = newIndex;
                    cbxDisclaimerFile.Text = title;
                }
            }

        }
    }
}
