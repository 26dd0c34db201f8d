/*
 * Lists .NET Framework entries by walking the NDP registry key recursively. Each subkey with a
 * Version value becomes one line giving its slash-joined path, the version, the SP value if
 * present, and "installed" when Install equals 1.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public static class DotNetFrameworks
    {
        public static void PrepareList(ListBox listBox)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP", false);
            if (rk == null)
                return;
            WriteKey(rk, "", listBox);
            if (listBox.Items.Count > 0)
                listBox.SelectedIndex = 0;
            rk.Close();
        }

        private static void WriteKey(RegistryKey registryKey, string relPath, ListBox listBox)
        {
            if (relPath != "")
                relPath += @"/";
            foreach (var kn in registryKey.GetSubKeyNames())
            {
                RegistryKey rk = registryKey.OpenSubKey(kn, false);
                if (rk != null)
                {
                    object sp = rk.GetValue("SP");
                    object version = rk.GetValue("Version");
                    if (version != null)
                    {
                        // For example, subkey v4/Full with Version 4.8.04084 and Install 1 gives
                        // "v4/Full: Version 4.8.04084 installed". An SP of 0 still prints " SP 0"
                        // because only null is skipped, and Install matches only a value equal to
                        // the boxed int 1.
                        listBox.Items.Add(relPath + kn + ": Version " +
                            ((version != null) ? version.ToString() : null) +
                            ((sp != null) ? " SP " + ((sp != null) ? sp.ToString() : null) : "") +
                            ((1).Equals(rk.GetValue("Install")) ? " installed" : ""));
                    }
                    // The walk recurses into every opened subkey, even one without a Version
                    // value, so nested entries are still reached.
                    WriteKey(rk, relPath + kn, listBox);
                    rk.Close();
                }
            }
        }
    }
}
