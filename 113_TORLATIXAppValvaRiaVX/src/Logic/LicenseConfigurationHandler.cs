/*
 * Gives the license configuration code access to the current license, the command-line activation
 * code, a UI font and the shared application configuration. Reads and writes go through that
 * configuration object, with writes marked ReadWrite. Saving is a separate call.
 */
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core;
using static TORLATIX.Core.Core;
using TORLATIX.Core.UI;
using TORLATIX.Net.UI;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC;

public class LicenseConfigurationHandler : ILicenseConfigurationHandler
{
    /// <summary>
    /// Set only through the constructor, and false unless requested.
    /// </summary>
    public bool GetAliasMode { get; }

    public TORLATIX.Net.Net License => TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense;

    public string ActivationCode => CommandLine.LicenseActivationCode;

    public LicenseConfigurationHandler(bool getAliasMode = false)
    {
        GetAliasMode = getAliasMode;
    }

    public Font GetFont(Control control)
    {
        // Takes the size from the application font setting and keeps the style of the given
        // control.
        return CoreUI.VXFont(Super.Fontsize, control.Font.Style);
    }

    public string ReadFromConfiguration(string section, string key)
    {
        // Passes an empty string as the fallback value.
        return TORLATIXCommon.Application.Configuration.GetFirstString(section, key, "");
    }

    public void WriteToConfiguration(string key, object value)
    {
        TORLATIXCommon.Application.Configuration.SetSetting(key, ConfigControl.ReadWrite, value);
    }

    public void WriteToConfiguration(string section, string key, object value)
    {
        TORLATIXCommon.Application.Configuration.Set(section, key, ConfigControl.ReadWrite, value);
    }

    public void SaveConfiguration()
    {
        TORLATIXCommon.Application.Configuration.Save();
    }
}
