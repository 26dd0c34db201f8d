/*
 * A static Settings property that forwards to MySettings.Default, so code can reach the
 * application settings without naming that class.
 */
using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor.My
{
    [StandardModule, DebuggerNonUserCode, HideModuleName]
    internal sealed class MySettingsProperty
    {
        [HelpKeywordAttribute("My.Settings")]
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
