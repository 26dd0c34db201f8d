/*
 * Declares the host's configuration access for licence windows: alias mode, fonts, the licence,
 * the activation code, and reading, writing and saving settings.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Net.UI;

public interface ILicenseConfigurationHandler
{
    bool GetAliasMode { get; }
    Font GetFont(Control control);
    Net License { get; }
    string ReadFromConfiguration( string section, string key);
    void WriteToConfiguration(string key, object value);
    void WriteToConfiguration(string section, string key, object value);
    void SaveConfiguration();
    string ActivationCode { get; }
}
