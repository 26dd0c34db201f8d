// The ValvaRia Web page of VX's settings dialog: the web server the program uses, who is signed in,
// and the sign-in. Written from its caller in 113 (SettingsDialog).
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
    public class WebIntegrationControl : SplitContainer
    {
        /// <summary>Handler the settings dialog may hand in for a list selection on this page.</summary>
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        /// <summary>Run after a sign-in from this page.</summary>
        public EventHandler AfterLogin { get; set; }
    }
}
