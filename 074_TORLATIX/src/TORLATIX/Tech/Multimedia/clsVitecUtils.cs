#pragma warning disable CA1416

namespace TORLATIX.Tech.Multimedia;

using System;
using System.Diagnostics;
using Microsoft.Win32;

using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;
using global::ValvaRia.VideoInterfaces;


/// <summary>
/// Miscellaneous Utilities of Vitec 
/// </summary>
public static class clsVitecUtils
{
    /// <summary>
    /// Identity and message type passed to the logging calls below.
    /// </summary>
    const string CLASS_NAME = "clsVitecUtils";
    const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.cTECHVITEC;
    const enmMsgTypes MSG_INFO = enmMsgTypes.cTechInfo;

    #region public functions / properties

    /// <summary>
    /// Gets info about Vitec Cards and installed SDK.
    /// </summary>
    /// <remarks>
    /// All parameters received are initialized in this function.
    /// </remarks>
    /// <param name="vSDKstring">Installed Vitec SDK as string</param>
    /// <param name="vSDK">Installed Vitec SDK as version</param>
    /// <param name="availableCards">VM4 available in system</param>
    /// <param name="supportedCards">VM4 supported with intalled SDK</param>
    /// <param name="dlls">The necessary Vitec SDK dlls</param>
    /// <param name="vfiles">Version of installed dlls of SDK</param>
    /// <param name="pfiles">Path of installed dlls of SDK</param>
    public static void GetVitecInfo(out string vSDKstring, out Version vSDK, out int availableCards, out int supportedCards, out string[] dlls, out string[] vfiles, out string[] pfiles)
    {
        // Only the available-cards mask is reset here. The SDK version and supported mask stay
        // cached, so a repeat call rescans the registry but not the DLLs. Each detection ORs in
        // its own bit, so a VM4 and a VM4C9 card give 1 | 4 = 5.
        m_AvailableCards = 0;
        // The return values are ignored; only the side effects on the static fields matter here.
        DetectVM4();
        DetectVMC7440();
        DetectVM4C9();

        // The out arrays are the internal static arrays themselves, so a caller writing into dlls,
        // vfiles or pfiles changes the cached data.
        vSDKstring = m_sVitecSDKVersion;
        vSDK = m_VitecSDKVersion;
        supportedCards = m_SupportedCards;
        availableCards = m_AvailableCards;
        dlls = m_files;
        vfiles = m_vfiles;
        pfiles = m_pfiles;
    }

    /// <summary>
    /// Check vitec VM4 C9 hardware
    /// </summary>
    /// <returns></returns>
    internal static enmRetCodes VitecVM4C9_CheckHardware()
    {
        // Besides the result, DetectVM4C9 also ORs bit 4 into m_AvailableCards and may trigger the
        // C9 DLL scan.
        if (DetectVM4C9() == true)
            return enmRetCodes.cDONE;
        else
            return enmRetCodes.cERROR;
    }

    /// <summary>
    /// Gets a value indicating whether VM4 is supported or not
    /// </summary>
    internal static bool IsVM4Supported
    {
        get
        {
            if (m_VitecSDKVersion == null) FindVitecDlls();
            return (m_SupportedCards & (int)1) != 0;
        }
    }

    /// <summary>
    /// Get the installed Vitec SDK version
    /// </summary>
    internal static Version VitecSDKVersion
    {
        get
        {
            if (m_VitecSDKVersion == null) FindVitecDlls();
            return m_VitecSDKVersion;
        }
    }

    /// <summary>
    /// Get the installed Vitec VM4C9 SDK version
    /// </summary>
    internal static Version VitecVM4C9SDKVersion
    {
        get
        {
            if (m_VitecSDKVersionC9 == null) FindVitecDllsVM4C9();
            return m_VitecSDKVersionC9;
        }
    }

    /// <summary>
    /// Gets a value indicating whether VMC7440 is supported or not
    /// </summary>
    internal static bool IsVMC7440Supported
    {
        get
        {
            if (m_VitecSDKVersion == null) FindVitecDlls();
            // Bit 2 of the supported mask, set by the SDK sets that map to 2 or 3.
            return (m_SupportedCards & (int)2) != 0;
        }
    }


    internal static bool IsVM4C9Supported
    {
        get
        {
            if (m_VitecSDKVersionC9 == null)
                FindVitecDllsVM4C9();
            if (m_VitecSDKVersionC9.Major > 0)
                return true;
            else
                return false;
        }
    }


    #endregion

    #region private functions

    /// <summary>
    /// Keeps "unknown" until FindVitecDlls matches one of its known DLL version triples.
    /// </summary>
    static string m_sVitecSDKVersion = "unknown";
    /// <summary>
    /// Uses the same bit layout as m_AvailableCards. Only the values 0 to 3 are assigned, by
    /// FindVitecDlls, so bit 4 is never set here.
    /// </summary>
    static int m_SupportedCards = 0;
    static int m_AvailableCards = 0; // 1..VM4; 2..VMC7440; 3..VM4, VMC7440; 4..VM4C9; 5..VM4+VM4C9; 6..VMC7440+VM4_C9; 7..VM4+VMC7440+VM4C9


    /// <summary>
    /// Detects the VMC7440 card on the system
    /// </summary>
    internal static bool DetectVMC7440()
    {
        // The supported mask must be filled before it is compared below.
        if (m_VitecSDKVersion == null) FindVitecDlls();

        if (Detect(cRegVMC7440Sub))
        {
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "", "Vitec VMC7440 card found");
            // The card is recorded as available even when the SDK cannot drive it. GetVitecInfo
            // then reports it in availableCards while this method returns false.
            m_AvailableCards |= (int)2;
            if ((m_SupportedCards & (int)2) == 0)
            {
                WriteForcedMsg(enmMsgTypes.cTechWarning, CLASS_TYPE, CLASS_NAME, "", "Installed SDK does not support VMC7440");
                return false;
            }
            return true;
        }
        else
        {
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "", "Vitec VMC7440 card NOT found");
            return false;
        }
    }

    /// <summary>
    /// Detects the VM4 card on the system
    /// </summary>
    internal static bool DetectVM4()
    {
        // The same lazy DLL scan as DetectVMC7440, since the bit-1 support check depends on it.
        if (m_VitecSDKVersion == null) FindVitecDlls();

        if (Detect(cRegVM4Sub))
        {
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "", "Vitec VM4-C7 card found");
            m_AvailableCards |= (int)1;
            if ((m_SupportedCards & (int)1) == 0)
            {
                WriteForcedMsg(enmMsgTypes.cTechWarning, CLASS_TYPE, CLASS_NAME, "", "Installed SDK does not support VM4");
                return false;
            }
            return true;
        }
        else
        {
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "", "Vitec VM4-C7 card NOT card found");
            return false;
        }
    }


    /// <summary>
    /// Detects the VM4 C9 card on the system
    /// </summary>
    internal static bool DetectVM4C9()
    {
        // Unlike the other two detections, the result does not depend on the SDK version. The card
        // counts as usable as soon as the registry shows it.
        if (m_VitecSDKVersionC9 == null) FindVitecDllsVM4C9();

        if (Detect(cRegVM4C9Sub))
        {
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, nameof(DetectVM4C9), "Vitec VM4-C9 card found");
            m_AvailableCards |= (int)4;
            return true;
        }
        else
        {
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, nameof(DetectVM4C9), "Vitec VM4-C9 card NOT found");
            return false;
        }
    }


    /// <summary>
    /// Checks dll files and returns the SDK version
    /// </summary>
    internal static void FindVitecDlls()
    {
        try
        {
            string dir;
            string file;
            int foundFiles = 0;
            string vSdk = "";
            m_VitecSDKVersion = new Version();

            // m_files, m_vfiles and m_pfiles are parallel arrays indexed by i. A missing file
            // leaves its slots unchanged, which is null on the first scan.
            for (int i = 0; i < m_files.Length; i++)
            {
                file = m_files[i];
                if (clsFH.SearchFile(file, "", "", "", clsFH.enmSearchFlags.All, out dir))
                {
                    // When SearchFile succeeds, dir holds the folder in which the file was found.
                    string ff = System.IO.Path.Combine(dir, file);
                    clsFH.LogFileInfo(ff, false);
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(ff);
                    // Commas become dots so comma-separated file versions can match the dotted
                    // literals compared below.
                    m_vfiles[i] = info.FileVersion.Replace(',', '.');
                    m_pfiles[i] = dir;
                    foundFiles++;
                }
                else
                    WriteForcedMsg(enmMsgTypes.cTechError, clsCore.enmClassTypes.cTECH, CLASS_NAME, "FindVitecDlls", "Not found: " + file);
            }

            if (foundFiles == m_files.Length)
            {
                // Each branch needs an exact match for all three versions, in m_files order, and
                // the first match wins. The resulting mask is 1 or 2 for a single card type, 3 for
                // both, and 0 for none.
                if (m_vfiles[0] == "0.0.0.18545" && m_vfiles[1] == "0.0.0.18545" && m_vfiles[2] == "0.0.0.18545")
                {
                    vSdk = "VM4-2-C7_SDK_v6_3_0_beta";
                    m_VitecSDKVersion = new Version(6, 3, 0, 9999);
                    m_SupportedCards = 1;
                }
                else if (m_vfiles[0] == "0.0.0.18545" && m_vfiles[1] == "3.15.7.10610" && m_vfiles[2] == "0.0.0.18545")
                {
                    vSdk = "VM4-2-C7_SDK_v6_3_1";
                    m_VitecSDKVersion = new Version(6, 3, 1, 0);
                    m_SupportedCards = 1;
                }
                else if (m_vfiles[0] == "7.1.0.33470" && m_vfiles[1] == "7.1.0.33470" && m_vfiles[2] == "7.1.0.33470")
                {
                    vSdk = "VM4-2-C7_SDK_v7_1_0";
                    m_VitecSDKVersion = new Version(7, 1, 0, 0);
                    m_SupportedCards = 0; // cannot use it, bug in VM4 v7.1.0 firmware
                }
                else if (m_vfiles[0] == "8.1.3.36866" && m_vfiles[1] == "8.1.3.36866" && m_vfiles[2] == "8.1.3.36866")
                {
                    vSdk = "VM4-2-C7_SDK_v8_1_3"; 
                    m_VitecSDKVersion = new Version(8, 1, 3, 0);
                    m_SupportedCards = 1;  // -- only VM4 supported
                }
                else if (m_vfiles[0] == "0.0.0.27748" && m_vfiles[1] == "0.0.0.27748" && m_vfiles[2] == "0.0.0.9647")
                {
                    vSdk = "VMC-7440_SDK_v8_0_6_Patch_D";
                    m_VitecSDKVersion = new Version(8, 0, 6, 999);
                    m_SupportedCards = 2;
                }
                else if (m_vfiles[0] == "8.1.2.32297" && m_vfiles[1] == "8.1.2.32297" && m_vfiles[2] == "8.1.2.32297")
                {
                    vSdk = "VMC-7440_SDK_v8_1_2";
                    m_VitecSDKVersion = new Version(8, 1, 2, 0);
                    m_SupportedCards = 2;  // -- only VMC supported
                }
                else if (m_vfiles[0] == "8.1.3.32297" && m_vfiles[1] == "8.1.3.32297" && m_vfiles[2] == "8.1.3.32297")
                {
                    vSdk = "VMC-7440_SDK_v8_1_3";
                    m_VitecSDKVersion = new Version(8, 1, 3, 0);
                    m_SupportedCards = 3;  // -- both VM4 and VMC supported
                }
                else
                {
                    // Returning here skips the assignment below, so m_sVitecSDKVersion and
                    // m_SupportedCards keep their earlier values while the version stays 0.0.0.0.
                    WriteForcedMsg(enmMsgTypes.cTechError, clsCore.enmClassTypes.cTECH, CLASS_NAME, "FindVitecDlls", "Unknown or mixed Vitec-SDK installed!");
                    return;
                }
                m_sVitecSDKVersion = vSdk;
                WriteForcedMsg(MSG_INFO, clsCore.enmClassTypes.cTECH, CLASS_NAME, "FindVitecDlls", "Detected Vitec-SDK: " + vSdk);
            }
            else
                WriteForcedMsg(enmMsgTypes.cTechError, clsCore.enmClassTypes.cTECH, CLASS_NAME, "FindVitecDlls", "Not all necessary files of the Vitec-SDK could be found!");
        }
        catch (Exception ex)
        {
            WriteException(CLASS_TYPE, CLASS_NAME, "FindVitecDlls", "", ex);
        }
    }

    /// <summary>
    /// Indexes 0, 1 and 2 in the version comparisons refer to these names in this order; the
    /// version and path arrays get their length from this list.
    /// </summary>
    static string[] m_files = { "Interop.LiveWireLib.dll", "LivewireCSharpShell.dll", "SettingsPage.dll"};
    static string[] m_vfiles = new string[m_files.Length];
    static string[] m_pfiles = new string[m_files.Length];




    /// <summary>
    /// Checks dll files and returns the SDK version
    /// </summary>
    internal static void FindVitecDllsVM4C9()
    {
        try
        {
            string dir;
            string file;
            int foundFiles = 0;
            // Reset so that an early return or exception still marks the C9 scan as done.
            m_VitecSDKVersionC9 = new Version();

            for (int i = 0; i < m_filesC9.Length; i++)
            {
                file = m_filesC9[i];
                if (clsFH.SearchFile(file, "", "", "", clsFH.enmSearchFlags.All, out dir))
                {
                    string ff = System.IO.Path.Combine(dir, file);
                    clsFH.LogFileInfo(ff, false);
                    FileVersionInfo info = FileVersionInfo.GetVersionInfo(ff);
                    m_vfilesC9[i] = info.FileVersion.Replace(',', '.');
                    m_pfilesC9[i] = dir;
                    foundFiles++;
                }
                else
                    WriteForcedMsg(enmMsgTypes.cTechError, CLASS_NAME, "FindVitecDllsVM4C9", "Not found: " + file);
            }

            if (foundFiles == m_filesC9.Length)
            {
                // check if all the dlls have the same version
                string firstVersion = m_vfilesC9[0];
                for (int i = 1; i < m_vfilesC9.Length; i++)
                {
                    if (m_vfilesC9[i] != firstVersion)
                    {
                        WriteForcedMsg(enmMsgTypes.cTechError, CLASS_NAME, "FindVitecDllsVM4C9", "Different dll versions detected!");
                        return;
                    }
                }

                // Version.Parse throws on text that is not a dotted number list; the catch below
                // then leaves 0.0.0.0.
                m_VitecSDKVersionC9 = Version.Parse(m_vfilesC9[0]);
                WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "FindVitecDllsVM4C9", "Detected Vitec VM4-C9 SDK: " + m_VitecSDKVersionC9?.ToString());
            }
            else
                WriteForcedMsg(enmMsgTypes.cTechError, CLASS_NAME, "FindVitecDllsVM4C9", "Not all necessary files of the Vitec C9 SDK could be found!");
        }
        catch (Exception ex)
        {
            WriteException(CLASS_TYPE, CLASS_NAME, "FindVitecDllsVM4C9", "", ex);
        }
    }





    static string[] m_filesC9 = { "dlCsharpShell.dll", "dlparameters.dll", "xdocument.dll" };
    /// <summary>
    /// These arrays take their length from m_files, which also has three entries, so their indexes
    /// line up with m_filesC9.
    /// </summary>
    static string[] m_vfilesC9 = new string[m_files.Length];
    static string[] m_pfilesC9 = new string[m_files.Length];





    /// <summary>
    /// Checks the registry for registered SDK VM4-C7.
    /// </summary>
    internal static void CheckVM4C7Registry()
    {
        try
        {
            // CheckRegisteredFile catches its own errors, so a missing type library key is logged
            // and the remaining keys are still checked.
            CheckRegisteredFile(@"TypeLib\{3FAAAC84-9291-47E9-B538-C592D17BCD7A}\1.0\0\win32");
            CheckRegisteredFile(@"TypeLib\{954F7028-3EBB-435D-8ED5-30B774B85DF2}\1.0\0\win32");
            CheckRegisteredFile(@"TypeLib\{3F72ADA5-9291-47E9-B538-C592D17BCD7A}\1.0\0\win32");
            CheckRegisteredFile(@"TypeLib\{272C1197-0A40-4B9F-9B94-B7A6085A6AAB}\1.0\0\win32");
        }
        catch (Exception ex)
        {
            WriteException(CLASS_TYPE, CLASS_NAME, "CheckVM4C7Registry", "", ex);
        }
    }

    /// <summary>
    /// Checks a given registry key for the presents of a file.
    /// </summary>
    /// <param name="regKey">the key</param>
    static void CheckRegisteredFile(string regKey)
    {
        try
        {
            using RegistryKey rkey = Registry.ClassesRoot.OpenSubKey(regKey);
            rkey.GetSubKeyNames();
            rkey.GetValueNames();
            // The key's default value is read as a file path, logged, and passed to LogFileInfo.
            // If the key is absent, OpenSubKey gives null, the calls on rkey throw, and the catch
            // logs it.
            string file = rkey.GetValue("").ToString();
            WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "CheckRegisteredFile", "key: " + regKey + ", value:" + file);
            clsFH.LogFileInfo(file, false);
        }
        catch (Exception ex)
        {
            WriteException(CLASS_TYPE, CLASS_NAME, "CheckRegisteredFile", "", ex);
        }
    }

    /// <summary>
    /// Detection function.
    /// </summary>
    private static bool Detect(string baseKey)
    {
        bool found = false;

        try
        {
            // Looks under HKLM at the device path. If the base key is missing, the method returns
            // false without logging anything.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(baseKey);
            if (key != null)
            {
                // go trough the listed keys
                string[] subkeys = key.GetSubKeyNames();
                if (subkeys.Length > 0){
                    RegistryKey key2;
                    // Each device instance subkey is checked for a Control subkey holding a value
                    // named AllocConfig. One such instance is enough for found to be true.
                    foreach (var subkey in subkeys){
                        key2 = key.OpenSubKey(subkey + @"\Control");
                        if (key2 != null){
                            var s2 = key2.GetValueNames();
                            foreach (var value2 in s2){
                                if (value2 == "AllocConfig")
                                    found = true;
                            }
                            key2.Close();
                        }
                    }
                }
                key.Close();

                return found;
            }
        }
        catch (Exception ex)
        {
            WriteException(CLASS_TYPE, CLASS_NAME, "Detect", "base key: " + baseKey, ex);
        }
        return found;
    }

    #endregion

    // -- constants
    const string cRegVM4Sub = @"SYSTEM\CurrentControlSet\Enum\PCI\VEN_142E&DEV_4337&SUBSYS_4337142E&REV_01";
    /// <summary>
    /// These paths, like cRegVM4Sub above, are the baseKey values DetectVMC7440 and DetectVM4C9
    /// pass to Detect.
    /// </summary>
    const string cRegVMC7440Sub = @"SYSTEM\CurrentControlSet\Enum\PCI\VEN_142E&DEV_7040&SUBSYS_7040142E&REV_00";
    const string cRegVM4C9Sub = @"SYSTEM\CurrentControlSet\Enum\PCI\VEN_142E&DEV_8649&SUBSYS_8649142E&REV_00";

    static Version m_VitecSDKVersion;
    static Version m_VitecSDKVersionC9;

}
