using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The program information the main window's info dropdown shows (ProgramInfoControl hosts it
    /// for both licensing systems): program and version, the licence key, its mode, and where the
    /// licence comes from; on request the licensing server's state.
    /// </summary>
    public class ProgramInfoControlValvaria : UserControl, IProgramInfo
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ProgramInfoControlValvaria";

        private readonly Label m_Key = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly Label m_Info = new Label { Dock = DockStyle.Fill };

        public ProgramInfoControlValvaria()
        {
            Controls.Add(m_Info);
            Controls.Add(m_Key);
        }

        /// <summary>Set where the next update is to tell the licensing server's state (the dropdown opening).</summary>
        public static bool CheckLicensingServerState { get; set; }

        public void InitializePanelKey()
        {
            var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
            m_Key.Text = Translation.Txt(CLASS_NAME, "LicenseKey", "Licence key") + ": " + (license?.KeyId ?? "");
        }

        public void UpdateInformations()
        {
            var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
            var lines = new List<string>
            {
                TORLATIXCommon.Application.Title + " " + Application.ProductVersion
            };
            if (license != null)
                lines.Add(Translation.Txt(CLASS_NAME, "LicenseMode", "Licence") + ": " + license.KeyMode);
            lines.Add(Translation.Txt(CLASS_NAME, "LicensingSystem", "Licensing") + ": " + TORLATIX.Net.Net.CurrentLicensingSystem);
            if (CheckLicensingServerState)
            {
                CheckLicensingServerState = false;
                if (TORLATIX.Net.Net.CurrentLicensingSystem == TORLATIX.Net.Enums.LicensingSystem.DistributedLicense)
                    lines.Add(TORLATIX.Net.Net.DistributedLicenseServerUrl + ": " + (license == null || license.Disconnected
                        ? Translation.Txt(CLASS_NAME, "ServerDisconnected", "not connected")
                        : Translation.Txt(CLASS_NAME, "ServerConnected", "connected")));
            }
            m_Info.Text = string.Join(Environment.NewLine, lines);
        }
    }
}
