/*
 * Detects installed x86 Visual C++ redistributables by reading names from two HKLM installer
 * registry areas and setting flags on a RedistributableStatus. The Dependencies area supplies the
 * 2012, 2013 and 2019 flags, and the Products area supplies the 2010 flag. Flags are only ever set
 * to true here.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace TORLATIX.Core.LOGIC
{   
    public class VSCppRedistributableChecker
    {
        /// <summary>
        /// Check if vs_cpp is installed
        /// </summary>
        public RedistributableStatus Check()
        {
            RedistributableStatus result = new RedistributableStatus();

            string keyName = @"SOFTWARE\Classes\Installer\Dependencies";
            using (var key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                // Subkeys whose names contain "dotnet" or "microsoft" in any case are skipped. A
                // missing Dependencies key yields an empty list, so scanning continues with
                // Products.
                foreach (var subkey in (key?.GetSubKeyNames() ?? new string[0]).Where(n => !n.ToLower().Contains("dotnet") && !n.ToLower().Contains("microsoft")))
                {
                    using (var installedKey = Registry.LocalMachine.OpenSubKey(keyName + "\\" + subkey))
                    {
                        string value = installedKey.GetValue("DisplayName")?.ToString();
                        if (string.IsNullOrEmpty(value))
                        {
                            continue;
                        }

                        var selectedVSCpp = Regex.IsMatch(value, "Microsoft Visual C\\+\\+");

                        if (selectedVSCpp)
                        {
                           // Each pattern accepts any text between the year and "(x86)". So
                           // "Microsoft Visual C++ 2013 Redistributable (x86)" sets the 2013 flag,
                           // while an x64 name sets nothing.
                           if (Regex.IsMatch(value, "2012.*\\(x86\\)"))
                            {
                                result.Redistributable2012Installed = true;
                            }

                            if (Regex.IsMatch(value, "2013.*\\(x86\\)"))
                            {
                                result.Redistributable2013Installed = true;
                            }

                            if (Regex.IsMatch(value, "2019.*\\(x86\\)"))
                            {
                                result.Redistributable2019Installed = true;
                            }

                            // Names carrying 2020 or 2022 also set the 2019 flag, so one flag
                            // covers all three years.
                            if (Regex.IsMatch(value, "2020.*\\(x86\\)"))
                            {
                                result.Redistributable2019Installed = true;
                            }

                            if (Regex.IsMatch(value, "2022.*\\(x86\\)"))
                            {
                                result.Redistributable2019Installed = true;
                            }
                        }
                    }
                }
            }

            keyName = @"SOFTWARE\Classes\Installer\Products";
            using (var key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                // Without a Products key, the method returns what the Dependencies scan found.
                if (key == null)
                {
                    return result;
                }

                foreach (var subkey in key.GetSubKeyNames().Where(n => !n.ToLower().Contains("dotnet") && !n.ToLower().Contains("microsoft")))
                {
                    using (var installedKey = Registry.LocalMachine.OpenSubKey(keyName + "\\" + subkey))
                    {
                        // Products entries are read through their "ProductName" value rather than
                        // "DisplayName".
                        string productName = installedKey.GetValue("ProductName")?.ToString();
                        if (string.IsNullOrEmpty(productName))
                        {
                            continue;
                        }

                        var selectedVSCpp = Regex.IsMatch(productName, "Microsoft Visual C\\+\\+");

                        if (selectedVSCpp)
                        {
                            // Unlike the checks above, this pattern needs only "x86" after the
                            // year, with or without parentheses.
                            if (Regex.IsMatch(productName, "2010.*x86"))
                            {
                                result.Redistributable2010Installed = true;
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
