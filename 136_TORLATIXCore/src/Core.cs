#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TORLATIX.Core.Properties;
using TORLATIX.Metabase.Schema.VX;

#endregion

namespace TORLATIX.Core
{
  public static class Core
  {
    #region Enumerations

    public enum DeviceCap
    {
      /// <summary>
      /// Index values passed to GDI GetDeviceCaps.
      /// </summary>
      VERTRES = 10, // Vertical height
      DESKTOPVERTRES = 117, // Vertical height of desktop
    }

    #endregion


    #region Constants and local variables

    private const string CLASS_NAME = "TORLATIX.Core";

    /// <summary>The company name.</summary>
    public const string COMPANY_NAME = "TORLATIX";
    /// <summary>User name for auto processes. </summary>
    public const string SYSTEM_USER = "<System>";

    /// <summary>User level for administration (implicit access to all services).</summary>
    public const int USER_LEVEL_ADMINS = 9;
    /// <summary>User level for users (access to business services; needs individual permissions).</summary>
    public const int USER_LEVEL_USERS = 5;
    /// <summary>User level for system operators (access to system processes).</summary>
    public const int USER_LEVEL_OPERATORS = 4;
    /// <summary>User level for limited access.</summary>
    public const int USER_LEVEL_GUESTS = 1;

    /// <summary>Prefix for Oracle database objects (tables, views and so on).</summary>
    public const string ORACLE_DB_PREFIX = "X";

    /// <summary>String marker to find old/temporary backup files.</summary>
    public const string EXPORT_TEMP_TOKEN = "~$";

    /// <summary>Shared crypto coder instance.</summary>
    public static CryptoCoder CryptoLib = new CryptoCoder();
    #endregion

    public static class MinValue
    {
      /// <summary>
      /// 1753 is the earliest year SQL Server's datetime type accepts.
      /// </summary>
      public static readonly int Year = 1753;
      public static readonly DateTime Date = new DateTime(Year, 1, 1);
    }

    public static class MaxValue
    {
      public static readonly int Year = 2100;
      public static readonly DateTime Date = new DateTime(Year, 1, 1);
    }

    #region Locale information methods and proprerties
    /// <summary>Static local variable for the count->acu map.</summary>
    private static Dictionary<string, string> m_WinSysCountryCodeToVXCatCode = new Dictionary<string, string>
    {
      { "AD", "AND" }, { "AE", "UAE" }, { "AF", "AFG" }, { "AL", "AL" }, { "AM", "ARM" },
      { "AO", "AO" }, { "AR", "RA" }, { "AT", "A" }, { "AU", "AUS" }, { "BA", "BIH" },
      { "BD", "BD" }, { "BE", "B" }, { "BG", "BG" }, { "BM", "BDA" }, { "BO", "BOL" },
      { "BR", "BR" }, { "BS", "BS" }, { "BY", "BY" }, { "CA", "CDN" }, { "CD", "CGO" },
      { "CH", "CH" }, { "CI", "CI" }, { "CL", "RCH" }, { "CM", "CM" }, { "CN", "RC" },
      { "CO", "COL" }, { "CR", "CR" }, { "CU", "C" }, { "CV", "CV" }, { "CY", "CY" },
      { "CZ", "CZ" }, { "DE", "D" }, { "DK", "DK" }, { "DO", "DOM" }, { "DZ", "DZ" },
      { "EC", "EC" }, { "EE", "EST" }, { "EG", "ET" }, { "ES", "E" }, { "ET", "ETH" },
      { "FI", "FIN" }, { "FR", "F" }, { "GB", "GB" }, { "GD", "WG" }, { "GE", "GE" },
      { "GH", "GH" }, { "GR", "GR" }, { "GT", "GCA" }, { "HK", "HK" }, { "HN", "HN" },
      { "HR", "HR" }, { "HT", "RH" }, { "HU", "H" }, { "IE", "IRL" }, { "IL", "IL" },
      { "IN", "IND" }, { "IQ", "IRQ" }, { "IS", "IS" }, { "IT", "I" }, { "JM", "JA" },
      { "JO", "HKJ" }, { "JP", "J" }, { "KE", "EAK" }, { "KG", "KS" }, { "KP", "KP" },
      { "KR", "ROK" }, { "KW", "KWT" }, { "LB", "RL" }, { "LI", "FL" }, { "LK", "CL" },
      { "LR", "LB" }, { "LT", "LT" }, { "LU", "L" }, { "MA", "MA" }, { "MC", "MC" },
      { "MD", "MD" }, { "ME", "MNE" }, { "MG", "RM" }, { "MK", "MK" }, { "ML", "RMM" },
      { "MN", "MNG" }, { "MR", "RIM" }, { "MT", "M" }, { "MU", "MS" }, { "MV", "MV" },
      { "MX", "MEX" }, { "MY", "MAL" }, { "MZ", "MOC" }, { "NA", "NAM" }, { "NE", "RN" },
      { "NI", "NIC" }, { "NL", "NL" }, { "NO", "N" }, { "NP", "NP" }, { "NZ", "NZ" },
      { "OM", "OM" }, { "PA", "PA" }, { "PE", "PE" }, { "PH", "RP" }, { "PK", "PK" },
      { "PL", "PL" }, { "PR", "PRI" }, { "PT", "P" }, { "PY", "PY" }, { "RO", "RO" },
      { "RS", "SRB" }, { "RU", "RUS" }, { "RW", "RWA" }, { "SA", "SA" }, { "SC", "SY" },
      { "SD", "SUD" }, { "SE", "S" }, { "SG", "SGP" }, { "SK", "SK" }, { "SL", "WAL" },
      { "SN", "SN" }, { "SO", "SO" }, { "SR", "SME" }, { "SY", "SYR" }, { "TH", "T" },
      { "TN", "TN" }, { "TR", "TR" }, { "TV", "TUV" }, { "TW", "RC" }, { "TZ", "EAT" },
      { "UA", "UA" }, { "UG", "EAU" }, { "US", "USA" }, { "UY", "ROU" }, { "UZ", "UZ" },
      { "VE", "YV" }, { "VN", "VN" }, { "ZA", "ZA" }, { "ZW", "ZW" }
    };

    /// <summary>
    /// Extension method to filter just the date part.
    /// </summary>
    /// <param name="value">The date/time value.</param>
    /// <returns>The date/time value with the date part filled and 00:00:00,000 time.</returns>
    public static DateTime GetDateComponent(this DateTime value)
    {
      return (value.Date);
    }

    /// <summary>
    /// Extension method to filter just the time part.
    /// </summary>
    /// <param name="value">The date/time value.</param>
    /// <returns>The date/time value with the time part filled and 01.01.0001 date.</returns>
    public static DateTime GetTimeComponent(this DateTime value)
    {
      // Subtracting the ticks of midnight leaves only the time of day on the first day of year 1.
      // For example, 14:30 on any date becomes 01.01.0001 14:30.
      return (value.AddTicks((value.Date.Ticks) * -1));
    }

    /// <summary>
    /// Compose a date/time value from two values, one filled with a only a date, the other just with a time value.
    /// </summary>
    /// <param name="dateComponent">The date/time value to be filled with a date (time part is ignored)</param>
    /// <param name="timeComponent">The date/time value to be filled with a only time (date part is ignored)</param>
    /// <returns></returns>
    public static DateTime ComposeDateTime(DateTime dateComponent, DateTime timeComponent)
    {
      // The date part is taken from the first value and the time of day from the second. Any time
      // on the first value and any date on the second are discarded.
      DateTime dc = dateComponent.Date;
      DateTime tc = timeComponent.Date;
      // The midnight ticks are removed so that only the time of day is added to the date.
      tc = timeComponent.AddTicks((tc.Ticks) * -1);
      return (dc.AddTicks(tc.Ticks));
    }

    /// <summary>
    /// Converts a HTML color to a hex string e.g. #FA883C
    /// </summary>
    /// <param name="c">Drawing.Color to convert</param>
    /// <returns>converted color as hex string</returns>
    public static string ToHexString(this Color c)
    {
      // Only red, green and blue are written, as two upper-case hex digits each. The alpha channel
      // is dropped.
      return ($"#{c.R:X2}{c.G:X2}{c.B:X2}");
    }

    #endregion

    #region File and Folder methods

    /// <summary>
    /// Deletes temporary export (excel generated) file(s) in the specified folder.
    /// </summary>
    /// <param name="path">Absolute path where to delete (or all subfolders).</param>
    public static void DeleteExportTempFiles(string path)
    {
      if (Directory.Exists(path))
      {
        // Only files directly in the folder are examined; subfolders are not searched. A folder
        // that does not exist is left alone with no error.
        foreach (string f in Directory.GetFiles(path))
        {
          // A name matches when at least one character comes before "~$" and at least one digit
          // follows it. For example, "report~$12" matches, and "~$12" or "report~$x" do not.
          if (Regex.Match(Path.GetFileNameWithoutExtension(f), @".+~\$[0-9]+.*$").Success)
          {
            CoreLib.DeleteFile(f);
          }
        }
      }
    }
    #endregion

    #region regular expressions validation methods
    /// <summary>Static regular expression to validate GUID formats.</summary>
    /// <remarks>The following format of GUID are recognized:
    /// 
    /// xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx
    /// 
    /// {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}
    /// 
    /// (xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx)
    /// 
    /// xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx
    /// 
    /// {xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx}
    /// 
    /// (xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx)
    /// </remarks>
    private static Regex m_RegexIsGuid = new Regex(@"^[{|\(]?[0-9a-fA-F]{8}[-]?([0-9a-fA-F]{4}[-]?){3}[0-9a-fA-F]{12}[\)|}]?$", RegexOptions.IgnoreCase);
    /// <summary>Static regular expression to validate floating point number.</summary>
    /// <remarks>"^[-+]?\d+(\.\d+)?$"</remarks>
    private static Regex m_RegexIsNumeric_1 = new Regex(@"^[-+]?\d+(\.\d+)?$");
    /// <summary>Static regular expression to validate floating point number.</summary>
    /// <remarks>"^[-+]?\d+(\,\d+)?$"</remarks>
    private static Regex m_RegexIsNumeric_2 = new Regex(@"^[-+]?\d+(\,\d+)?$");

    /// <summary>
    /// Gets a string with the ASCII comaptible presentation of the given locale related country code.
    /// </summary>
    /// <param name="culture">
    /// A <see cref="System.Globalization.CultureInfo">CultureInfo</see> object;
    /// or <c>NULL</c> to use <see cref="System.Globalization.CultureInfo.CurrentCulture">CultureInfo.CurrentCulture</see>.
    /// </param>
    /// <returns>
    /// Returns a default value if the given <see cref="System.Globalization.CultureInfo">CultureInfo</see> object
    /// does not contain a description for a country location, or there is no defined match. <c>"USA"</c> will be
    /// returned, if the value is not computable.
    /// </returns>
    public static string ToVXCountryCode(System.Globalization.CultureInfo culture = null)
    {
      string code = "USA"; // default value if lookup fails
      if (culture == null)
      {
        culture = System.Globalization.CultureInfo.CurrentCulture;
      }
      // Only culture names with a region part after the first dash are looked up. For example,
      // "en-US" gives "US" and then "USA", and "de-DE" gives "D". The invariant culture has an
      // empty name and returns the default "USA". A name such as "zh-Hans-CN" yields "HANS-CN",
      // which is not a key and also returns "USA".
      if (culture.Name.IndexOf("-") > 0)
      {
        code = ToVXCountryCode(culture.Name.Substring(culture.Name.IndexOf("-") + 1).ToUpperInvariant());
      }
      return (code);
    }

    /// <summary>
    /// Gets a string with the ASCII comaptible presentation of the given locale related country code.
    /// </summary>
    /// <param name="code">Locale related country code</param>
    /// <returns>
    /// Returns a default value if the given <see cref="System.Globalization.CultureInfo">CultureInfo</see> object
    /// does not contain a description for a country location, or there is no defined match. <c>"USA"</c> will be
    /// returned, if the value is not computable.
    /// </returns>
    public static string ToVXCountryCode(string code)
    {
      string vxCode = "USA"; // default value if lookup fails

      // The lookup is case-sensitive against the upper-case two-letter keys. A null code throws
      // from ContainsKey. Unknown codes return "USA".
      if (m_WinSysCountryCodeToVXCatCode.ContainsKey(code))
      {
        vxCode = m_WinSysCountryCodeToVXCatCode[code];
      }
      return (vxCode);
    }

    /// <summary>
    /// Gets a string with the ASCII comaptible presentation of the given locale related language code.
    /// </summary>
    /// <param name="culture">
    /// A <see cref="System.Globalization.CultureInfo">CultureInfo</see> object;
    /// or <c>NULL</c> to use <see cref="System.Globalization.CultureInfo.CurrentCulture">CultureInfo.CurrentCulture</see>.
    /// </param>
    /// <returns>The ISO language code</returns>
    public static string ToVXLanguageCode(System.Globalization.CultureInfo culture = null)
    {
      if (culture == null)
      {
        culture = System.Globalization.CultureInfo.CurrentCulture;
      }

      // The result is the three-letter ISO 639-2 code in upper case. For example, "de-DE" gives
      // "DEU". The invariant culture gives "IVL".
      return (culture.ThreeLetterISOLanguageName.ToUpperInvariant().ToUpperInvariant());
    }

    /// <summary>
    /// Checks whether the specified value contains a valid GUID.
    /// </summary>
    /// <param name="value">String to check.</param>
    /// <returns>
    /// Returns TRUE, if the given value contains a validly
    /// formated GUID, otherwise FALSE.
    /// </returns>
    /// <seealso cref="GUIDValidator"/>
    public static bool IsGuid(string value)
    {
      if (value == null)
      {
        return (false);
      }

      return (m_RegexIsGuid.IsMatch(value));
    }

    /// <summary>
    /// Checks whether the specified value is numeric (float or decimal).
    /// </summary>
    /// <param name="value">String to check.</param>
    /// <returns>
    /// Returns TRUE, if the given value is numeric,
    /// otherwise FALSE.
    /// </returns>
    public static bool IsNumeric(string value)
    {
      bool ret = false;
      if (value == null)
      {
        return (false);
      }
      // A bare leading or trailing separator is padded with a zero so the patterns accept it. ".5"
      // becomes "0.5" and "5," becomes "5,0". A lone "." becomes "0.0" and counts as numeric. A
      // sign before a bare separator, as in "-.5", is not padded and fails.
      if (value.StartsWith(".") || value.StartsWith(","))
      {
        value = "0" + value;
      }
      if (value.EndsWith(".") || value.EndsWith(","))
      {
        value = value + "0";
      }

      // A number may use either '.' or ',' as the decimal separator, but only one of them, once.
      // Group separators such as "1.000,5" and exponents do not match.
      if (!(ret = m_RegexIsNumeric_1.IsMatch(value)))
      {
        ret = m_RegexIsNumeric_2.IsMatch(value);
      }
      return (ret);
    }

    #endregion

    #region Command-line processing class

    public static class CommandLine
    {
      #region Viewer mode settings
      /// <summary>Static local variable for the command line switch.</summary>
      public static bool Shell
      {
        get { return (m_Shell); }
        set { m_Shell = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string ShellFile
      {
        get { return (m_ShellFile); }
        set { m_ShellFile = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool LocalOnly
      {
        get { return (m_LocalOnly); }
        set { m_LocalOnly = value; }
      }
      #endregion

      #region Automated startup parameters
      /// <summary>Static local variable for the command line switch.</summary>
      public static bool AutoLogin
      {
        get { return (m_AutoLogin); }
        set { m_AutoLogin = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool SingleSystem
      {
        get { return (m_SingleSystem); }
        set { m_SingleSystem = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool SingleCatalog
      {
        get { return (m_SingleCatalog); }
        set { m_SingleCatalog = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool SingleMeta
      {
        get { return (m_SingleMeta); }
        set { m_SingleMeta = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool AutoUpdate
      {
        get { return (m_AutoUpdate); }
        set { m_AutoUpdate = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string AutoUpdateOption
      {
        get { return (m_AutoUpdateOption); }
        set { m_AutoUpdateOption = value; }
      }
      #endregion

      #region Maintenance mode parameters

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintMode
      {
        get { return (m_MaintMode); }
        set { m_MaintMode = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintScripts
      {
        get { return (m_MaintScripts); }
        set { m_MaintScripts = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string MaintScriptsOption
      {
        get { return (m_MaintScriptsOption); }
        set { m_MaintScriptsOption = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintInit
      {
        get { return (m_MaintInit); }
        set { m_MaintInit = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool ConvertMode
      {
        get { return (m_ConvertMode); }
        set { m_ConvertMode = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string ConvertOption
      {
        get { return (m_ConvertOption); }
        set { m_ConvertOption = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintScan
      {
        get { return (m_MaintScan); }
        set { m_MaintScan = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintTest
      {
        get { return (m_MaintTest); }
        set { m_MaintTest = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintData
      {
        get { return (m_MaintData); }
        set { m_MaintData = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintCatalog
      {
        get { return (m_MaintCatalog); }
        set { m_MaintCatalog = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool MaintRehab
      {
        get { return (m_MaintRehab); }
        set { m_MaintRehab = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string VisibilityMode
      {
        get { return (m_VisibilityMode); }
        set { m_VisibilityMode = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool SysGenMode
      {
        // Generator mode is derived from whether a data directory was given. The setter discards
        // its value.
        get { return (!String.IsNullOrEmpty(m_sysDataDir)); }
        set { return; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string SysDataDir
      {
        get { return (m_sysDataDir); }
        set { m_sysDataDir = value; }
      }
      /// <summary>Static local variable for the command line switch.</summary>
      public static bool CatGenMode
      {
        get { return (!String.IsNullOrEmpty(m_catDataDir)); }
        set { return; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string CatDataDir
      {
        get { return (m_catDataDir); }
        set { m_catDataDir = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool TplGenMode
      {
        get { return (!String.IsNullOrEmpty(m_tplDataDir)); }
        set { return; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string TplDataDir
      {
        get { return (m_tplDataDir); }
        set { m_tplDataDir = value; }
      }
      /// <summary>Static local variable for the command line switch.</summary>
      public static string WCCatPath { get; set; } = null;
      /// <summary>Static local variable for the command line switch.</summary>
      public static string WCSysPath { get; set; } = null;

      /// <summary>Static local variable for the ProtouchEnvironmentFile command line switch.</summary>
      public static bool CreateProtouchEnvironmentFileMode { get => (!String.IsNullOrEmpty(ProtouchEnvironmentFilePath)); }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string ProtouchEnvironmentFilePath { get; set; } = null;

      #endregion
      #region Instance control
      /// <summary>Static local variable for the command line switch.</summary>
      public static string InstanceNr
      {
        get { return (m_InstanceNr); }
        set { m_InstanceNr = value; }
      }

      #endregion
      #region Message queueing command line switches

      /// <summary>Static local variable for the command line switch.</summary>
      public static int MQPort
      {
        get { return (m_mqPort); }
        set { m_mqPort = value; }
      }
      #endregion

      #region Viewer mode settings

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool ViewerMode
      {
        get { return (m_ViewerMode); }
        set { m_ViewerMode = value; }
      }
      #endregion


      /// <summary>Static local variable for the command line switch.</summary>
      public static bool RanorexTestMode { get; private set; }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool AutoDownload
      {
        get { return (m_AutoDownload); }
        set { m_AutoDownload = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool DebugMonitor3D
      {
        get { return (m_DebugMonitor3D); }
        set { m_DebugMonitor3D = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool NoVersion
      {
        get { return (m_noVersion); }
        set { m_noVersion = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static bool NoLegend
      {
        get { return (m_noLegend); }
        set { m_noLegend = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string OutputDir
      {
        get { return (m_outputDir); }
        set { m_outputDir = value; }
      }

      /// <summary>Static local variable for the command line switch.</summary>
      public static string LicenseActivationCode { get; private set; }

      /// <summary>
      /// Processes the given command line arguments.
      /// </summary>
      /// <param name="args">Command line used to start the application.</param>
      /// <returns>The new command line arguments, if in shell mode,
      /// otherwise an empty string.</returns>
      public static string Process(string[] args)
      {
        #region Process version independend command line switches

        // This first pass examines each argument on its own. It runs even when the second pass
        // below finds nothing.
        for (int i = 0; i < args.Length; i++)
        {
          if (args[i].StartsWith("/port:", StringComparison.OrdinalIgnoreCase))
          {
            string[] val = args[i].Split(new char[] { ':' });
            // A port value that is not an integer is ignored, and MQPort keeps its previous value.
            // A value such as "/port:" with nothing after the colon also leaves it unchanged.
            if (int.TryParse(val[1], out int p))
            {
              MQPort = p;
            }
          }
          if (args[i].Equals("/viewer", StringComparison.OrdinalIgnoreCase))
          {
            m_ViewerMode = true;
          }
          if (args[i].Equals("/dm3d", StringComparison.OrdinalIgnoreCase))
          {
            m_DebugMonitor3D = true;
          }
          // This match is case-sensitive and may appear anywhere in the argument. The code is the
          // text after the last ':', so a code cannot itself contain a colon.
          if (args[i].Contains("/licenseActivationCode:"))
          {
            LicenseActivationCode = args[i].Substring(args[i].LastIndexOf(':') + 1);
          }
          if (args[i].Contains("/wccat"))
          {
            // The path is the text after the first '='. Without an '=' IndexOf returns -1 and the
            // whole argument, switch included, is stored. These checks are case-sensitive.
            WCCatPath = args[i].Substring(args[i].IndexOf('=') + 1);
          }
          if (args[i].Contains("/wcsys"))
          {
            WCSysPath = args[i].Substring(args[i].IndexOf('=') + 1);
          }
        }

        #endregion

        #region Emulate/call the WINFass's execution modes
        if (args.Length > 0)
        {
          int p = 0;
          string l = CoreLib.ExpandToLine(args);
          // Switches in this block are found by substring search over the joined command line, not
          // by whole-token match. For example, "/maint" is also found inside "/maintenance", and
          // "/test" inside "/testing". A switch is also found if it appears inside another
          // argument's value.
          if ((p = l.IndexOf("/shell", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_Shell = true;
            // The shell file is everything after "/shell" to the end of the line. Any switches
            // written after it become part of the file text.
            m_ShellFile = l.Substring(l.IndexOf("/shell", 0, StringComparison.OrdinalIgnoreCase) + 6).Trim();
          }

          if ((p = l.IndexOf("/local", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_LocalOnly = true;
          }

          if ((p = l.IndexOf("/autologin", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_AutoLogin = true;
          }

          // The option value runs from the switch to the next blank. An option value cannot
          // contain spaces.
          if ((p = l.IndexOf("/autoupdate:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 12) != -1)
            {
              m_AutoUpdateOption = l.Substring(p + 11, l.IndexOf(" ", p + 13) - p - 11).Trim();
            }
            else
            {
              m_AutoUpdateOption = l.Substring(p + 12, l.Length - p - 12).Trim();
            }
            m_AutoUpdate = true;
          }

          if ((p = l.IndexOf("/maint", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_MaintMode = true;
          }

          if ((p = l.IndexOf("/scripts:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 9) != -1)
            {
              m_MaintScriptsOption = l.Substring(p + 8, l.IndexOf(" ", p + 10) - p - 8).Trim();
            }
            else
            {
              m_MaintScriptsOption = l.Substring(p + 9, l.Length - p - 9).Trim();
            }
            m_MaintScripts = true;
          }
          if ((p = l.IndexOf("/init", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_MaintInit = true;
          }
          if ((p = l.IndexOf("/convert:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 9) != -1)
            {
              m_ConvertOption = l.Substring(p + 8, l.IndexOf(" ", p + 10) - p - 8).Trim();
            }
            else
            {
              m_ConvertOption = l.Substring(p + 9, l.Length - p - 9).Trim();
            }
            m_ConvertMode = true;
          }
          if ((p = l.IndexOf("/test", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_MaintTest = true;
          }
          if ((p = l.IndexOf("/data", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_MaintData = true;
          }
          if ((p = l.IndexOf("/catalog", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_MaintCatalog = true;
          }
          if ((p = l.IndexOf("/rehab", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_MaintRehab = true;
          }
          if ((p = l.IndexOf("/visibility:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 12) != -1)
            {
              m_VisibilityMode = l.Substring(p + 11, l.IndexOf(" ", p + 13) - p - 11).Trim();
            }
            else
            {
              m_VisibilityMode = l.Substring(p + 12, l.Length - p - 12).Trim();
            }
          }
          if ((p = l.IndexOf("/sysgen:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            // The directory ends at the next blank, so a path with spaces is cut at its first
            // blank. Without a following blank the rest of the line is taken.
            if (l.IndexOf(" ", p + 8) != -1)
            {
              m_sysDataDir = l.Substring(p + 8, l.IndexOf(" ", p + 9) - p - 7).Trim();
            }
            else
            {
              m_sysDataDir = l.Substring(p + 8, l.Length - p - 8).Trim();
            }
          }
          if ((p = l.IndexOf("/catgen:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 8) != -1)
            {
              m_catDataDir = l.Substring(p + 8, l.IndexOf(" ", p + 9) - p - 7).Trim();
            }
            else
            {
              m_catDataDir = l.Substring(p + 8, l.Length - p - 8).Trim();
            }
          }
          if ((p = l.IndexOf("/outdir:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 8) != -1)
            {
              m_outputDir = l.Substring(p + 8, l.IndexOf(" ", p + 9) - p - 7).Trim();
            }
            else
            {
              m_outputDir = l.Substring(p + 8, l.Length - p - 8).Trim();
            }
          }
          if ((p = l.IndexOf("/tplgen:", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            if (l.IndexOf(" ", p + 8) != -1)
            {
              m_tplDataDir = l.Substring(p + 8, l.IndexOf(" ", p + 9) - p - 7).Trim();
            }
            else
            {
              m_tplDataDir = l.Substring(p + 8, l.Length - p - 8).Trim();
            }
          }
          if ((p = l.IndexOf("/nover", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_noVersion = true;
          }
          // The no-legend flag is reset on every call that has arguments. Only "/nolegend" in the
          // current arguments turns it on.
          m_noLegend = false;
          if ((p = l.IndexOf("/nolegend", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_noLegend = true;
          }
          if ((p = l.IndexOf("/autodownload", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            m_AutoDownload = true;
          }
          if ((p = l.IndexOf("/ranorextest", 0, StringComparison.OrdinalIgnoreCase)) >= 0)
          {
            RanorexTestMode = true;
          }
          // This switch is recognised only when the joined line starts with it. The path is the
          // second blank-separated token, so it cannot contain spaces.
          if (l.StartsWith("/protouchEnvironmentFile", StringComparison.InvariantCultureIgnoreCase))
          {
            var splitBlanks = l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (splitBlanks.Length > 1)
            {
              ProtouchEnvironmentFilePath = splitBlanks[1];
            }
          }

          // With command line arguments the default mode is single system/single catalog/single meta.
          m_SingleSystem = true;
          m_SingleCatalog = true;
          m_SingleMeta = true;

          // Retrieve the process instance number for the load path microservice
          if (args[0].StartsWith("$"))
          {
            m_InstanceNr = args[0];
            return (args[0]);
          }
        }
        #endregion

        return ("");
      }

      #region Internal local command line switch variables

      private static bool m_Shell = false;
      private static string m_ShellFile = "";
      private static bool m_LocalOnly = false;
      private static bool m_AutoLogin = false;
      private static bool m_SingleSystem = false;
      private static bool m_SingleCatalog = false;
      private static bool m_SingleMeta = false;
      private static bool m_AutoUpdate = false;
      private static string m_AutoUpdateOption = null;
      private static bool m_MaintMode = false;
      private static bool m_MaintScripts = false;
      private static string m_MaintScriptsOption = null;
      private static bool m_MaintInit = false;
      private static bool m_ConvertMode = false;
      private static string m_ConvertOption = null;
      private static bool m_MaintScan = false;
      private static bool m_MaintTest = false;
      private static bool m_MaintData = false;
      private static bool m_MaintCatalog = false;
      private static bool m_MaintRehab = false;
      private static string m_VisibilityMode = null;
      private static string m_sysDataDir = null; // System generator data directory
      private static string m_catDataDir = null; // Catalog generator data directory
      private static string m_tplDataDir = null; // Template generator data directory
      private static string m_InstanceNr = null;
      private static int m_mqPort = Constant.DefaultMQPort;
      private static bool m_ViewerMode = false;
      private static bool m_AutoDownload = false;
      private static bool m_DebugMonitor3D = false;
      private static bool m_noVersion = false;
      private static bool m_noLegend = false;
      private static string m_outputDir = "";
      #endregion Internal local command line switch variables
    }
    #endregion Command-line processing class

    #region Application handling class
    public static class Application
    {
      #region Internal static store information about this application version
      private static string m_Copyright = null;
      private static string m_Name = null;
      private static string m_ShortName = null;
      private static bool m_citrixMode = false;
      private static string m_Version = null;
      private static string m_Directory = null;
      private static string m_Title = null;
      private static Guid? m_programID = null;
      private static Guid? m_workstationID = null;
      private static string m_workstationName = null;
      private static string m_countryType = null;
      private static string m_languageType = null;
      private static string m_userName = null;

      #endregion Internal static store information about this application version

      #region Status and state indication switches

      /// <summary>
      /// Gets and/or sets a static value
      /// which indicates this application is in
      /// readonly mode.
      /// </summary>
      public static bool ReadOnlyMode { get; set; } = false;
      /// <summary>
      /// Gets and/or sets a static value
      /// which indicates this application has a
      /// valid license.
      /// </summary>
      public static bool LicenseIsValid { get; set; } = true;
      #endregion Status and state indication switches

      /// <summary>
      /// The copyright string.
      /// </summary>
      public static string Copyright
      {
        get { return (m_Copyright); }
        set { m_Copyright = value; }
      }

      /// <summary>
      /// The program display name.
      /// </summary>
      public static string Name
      {
        get { return (m_Name); }
        set
        {
          m_Name = value;
          // Setting Name or Version recomposes Title from both values. A Title set directly is
          // overwritten by the next Name or Version assignment. With no version set yet, the title
          // ends in " v".
          m_Title = m_Name + " v" + m_Version;
        }
      }

      /// <summary>
      /// The program short name.
      /// </summary>
      public static string ShortName
      {
        get { return (m_ShortName); }
        set { m_ShortName = value; }
      }

      /// <summary>
      /// Whether the application is primary running via Citrix/AWS server.
      /// </summary>
      public static bool CitrixMode
      {
        get { return (m_citrixMode); }
        set { m_citrixMode = value; }
      }

      /// <summary>
      /// The program version string.
      /// </summary>
      public static string Version
      {
        get { return (m_Version); }
        set
        {
          m_Version = value;
          m_Title = m_Name + " v" + m_Version;
        }
      }

      /// <summary>
      /// The program installation directory.
      /// </summary>
      public static string Directory
      {
        get { return (m_Directory); }
        set { m_Directory = value; }
      }

      /// <summary>
      /// The title string as used for main window titles and the like.
      /// </summary>
      /// <remarks>Setting <see cref="Application.Name" /> or <see cref="Application.Version" />
      /// recomposes the title from both values.
      /// </remarks>
      public static string Title
      {
        get { return (m_Title); }
        set { m_Title = value; }
      }

      /// <summary>
      /// Gets or sets the global program ID which is used
      /// to reference to programming data sets in the database.
      /// </summary>
      public static Guid? ProgramID
      {
        get { return (m_programID); }
        set { m_programID = value; }
      }

      /// <summary>
      /// Gets or sets the global workstation ID which is used
      /// to reference to workstation data sets in the database.
      /// </summary>
      public static Guid? WorkstationID
      {
        get { return (m_workstationID); }
        set { m_workstationID = value; }
      }

      /// <summary>
      /// Gets or sets the global workstation name.
      /// </summary>
      /// <remarks>
      /// The local workstation name that is used with the <c>CorrelationID</c> property
      /// of the MQ message class.
      /// </remarks>
      public static string WorkstationName
      {
        get { return (m_workstationName); }
        set { m_workstationName = value; }
      }

      /// <summary>
      /// Gets or sets the country code description object property.
      /// </summary>
      public static string CountryType
      {
        get { return (m_countryType); }
        set { m_countryType = value; }
      }

      /// <summary>
      /// Gets or sets the language code description object property.
      /// </summary>
      public static string LanguageType
      {
        get { return (m_languageType); }
        set { m_languageType = value; }
      }

      /// <summary>
      /// Gets or sets the user name of the current logged in TORLATIX desktop user.
      /// </summary>
      public static string UserName
      {
        get { return (m_userName); }
        set { m_userName = value; }
      }

      /// <summary>
      /// Indicates whether the current application is supposed to run in viewer mode only.
      /// </summary>
      /// <remarks>
      /// The current application runs in viewer mode, if it is in readonly mode
      /// or the license authorization failed.
      /// </remarks>
      public static bool ViewerMode
      {
        // Viewer mode is derived from the read-only flag and the license flag and cannot be set on
        // its own.
        get { return (ReadOnlyMode || (!LicenseIsValid)); }
      }

      /// <summary>
      /// Gets a string dump of the static application information for debugging purposes.
      /// </summary>
      /// <param name="newLine">Newline constant to use in the string. The default is &lt;CR&gt;&lt;LF&gt;.</param>
      /// <returns>A string with the application static information written to it.</returns>
      public static string Dump(string newLine = "\r\n")
      {
        string s = "";
        s = s + "(c)Copyright       = " + m_Copyright + newLine;
        s = s + "Program name       = " + m_Name + newLine;
        // A null Guid? prints as an empty string.
        s = s + "Program-ID         = " + m_programID.ToString() + newLine;
        s = s + "Program version    = " + m_Version + newLine;
        s = s + "Program directory  = " + m_Directory + newLine;
        s = s + "Workstation        = " + m_workstationName + newLine;
        s = s + "Workstation-ID     = " + m_workstationID.ToString() + newLine;
        s = s + "Country code       = " + m_countryType + newLine;
        s = s + "Language code      = " + m_languageType + newLine;
        s = s + "User name          = " + m_userName + newLine;
        s = s + "Readonly mode      = " + ReadOnlyMode.ToString() + newLine;
        s = s + "License is valid   = " + LicenseIsValid.ToString() + newLine;

        return (s);
      }
    }
    #endregion

    #region deprecated
    /// <summary>
    /// Class with default directories.
    /// </summary>
    [Obsolete]
    public static class DefaultDirectories
    {
      /// <summary>The global default directory for VX master data.</summary>
      public const string MASTER_DIR = @"C:\ProgramData\TORLATIX\Common\Master";
      /// <summary>The global default directory for CompactVX schema data.</summary>
      public const string SCHEMA_DIR = @"C:\ProgramData\TORLATIX\Common\Schema";
      /// <summary>The global default directory for application scripts.</summary>
      public const string SCRIPT_DIR = @"C:\ProgramData\TORLATIX\Common\Scripts";
      /// <summary>The global default directory for (template) project data.</summary>
      public const string PROJECT_DIR = @"C:\ProgramData\TORLATIX\Common\Projects";
    }
    #endregion

    #region DLL imports

    [DllImport("gdi32.dll")]
    static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

    #endregion



    /// <summary>
    /// Performs application DoEvents
    /// </summary>
    public static void DoEvents()
    {
      // Pumps pending Windows Forms messages on the calling thread.
      System.Windows.Forms.Application.DoEvents();
    }

    #region Exception handling methods

    /// <summary>
    /// Create and returns an general Core TORLATIXGeneralException with the specified error code number.
    /// </summary>
    /// <param name="className">The class in which the error has been raised originally.</param>
    /// <param name="functionName">The function in which the error has been raised originally.</param>
    /// <param name="number">The error Number that need to be assigned.</param>
    /// <param name="inner">The inner exception</param>
    /// <param name="textParams">Placeholders and replacement texts to use in exception description</param>
    /// <returns>The generated TORLATIXGeneralException with the Core assigned error code number.</returns>
    public static TORLATIXGeneralException GenerateError(string className, string functionName, int number,
      Exception inner = null, params object[] textParams)
    {
      // Element 0 is the name of this executing assembly and is used as the prefix for the class
      // name and the log entries.
      string prefix = Core.AssemblyInfo[0];
      Logging.FunctionEntry(prefix + ".Core", "GenerateError");
      string m = "#UNSPECIFIED";
      ExceptionSeverity s = ExceptionSeverity.None;
      // Only numbers 1 and 2 have a message. Any other number keeps "#UNSPECIFIED" and severity
      // None.
      switch (number)
      {
        case 1:
          m = Translation.Msg(CLASS_NAME, "ErrGeneralException", "General exception in assembly:method!");
          s = ExceptionSeverity.Fatal;
          break;
        case 2:
          m = Translation.Msg(CLASS_NAME, "ErrIllegalTextList", "The text list must not be empty!");
          s = ExceptionSeverity.Major;
          break;
      }
      TORLATIXGeneralException g =
        ExceptionHandling.CreateException(prefix + "." + className, functionName, number, m, inner);
      // The text parameters are stored on the exception as given, not merged into the message
      // here.
      g.TextParams = textParams;
      g.Severity = (int)s;
      Logging.FunctionExit(prefix + ".Core", "GenerateError");
      return (g);
    }

    #endregion

    #region ASCII string conversion

    #region StringToASCIIString
    /// <summary>
    /// Stores a character encoding to convert non-ASCII UTF8 chars to ASCII compatible
    /// single byte characters (that is this application ASCII) using special handling
    /// to recognize national characters.
    /// </summary>
    /// <remarks>This is a abritrary code-page special converter to emulate code-page
    /// sensitive conversion in app-platform independend fashion.</remarks>
    private static Encoding m_StringToASCIIEncoding = null;

    /// <summary>
    /// Converts a given string to ASCII compatible single byte string by translating all non-ASCII
    /// characters (UTF8 or whatever) and replaces them with the defined substitution character.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A global value is used for correct substitution of national characters even when using the auto-codepage finding method.
    /// </para>
    /// </remarks>
    /// <param name="text">The string to convert to all ASCII compatible single byte string.</param>
    /// <param name="replaceChar">The character to use instead of all non-ASCII characters.</param>
    /// <param name="useWindowsCodepagesOnly">Whether only use Windows code-pages (1250-1259) for converting strings,
    /// set it to FALSE to force the use of the code-page that produces the best results.</param>
    /// <returns>The ASCII compatible single byte string presentation.</returns>
    public static string StringToASCIIString(string text, string replaceChar = "_",
      bool useWindowsCodepagesOnly = true)
    {
      // use static global value for substitution of national characters to not break anything if automatically
      // changing code-page of name analyzer.
      if (m_StringToASCIIEncoding == null)
      {
        // The encoding is chosen once, on the first call, and cached for the whole process. The
        // useWindowsCodepagesOnly value passed on any later call has no effect.
        m_StringToASCIIEncoding = FindGoodCodepageToTranslateText(useWindowsCodepagesOnly);
      }
      // Characters the chosen page cannot map become '?' here. Bytes above 127 become '?' in the
      // ASCII decode on the next line.
      byte[] encodedBytes = m_StringToASCIIEncoding.GetBytes(text);
      string usableText = Encoding.ASCII.GetString(encodedBytes);
      // Every '?' in the result is replaced, including question marks that were already present in
      // the input text. A null text throws from GetBytes.
      return (usableText.Replace("?", replaceChar));
    }
    #endregion

    #region FindGoodCodepageToTranslateText
    /// <summary>
    /// Finds a good codepage that will be able to translate the upper half of the
    /// single byte character table with a minimal loss of special national characters distinction.
    /// </summary>
    /// <param name="useWindowsCodepagesOnly">Whether to use only Windows code-pages (1250-1259) to return,
    /// FALSE to return the absolutely best code-page available matching all inputs.</param>
    /// <returns>An <see cref="System.Text.Encoding"/> object that represents the code-page.</returns>
    public static Encoding FindGoodCodepageToTranslateText(bool useWindowsCodepagesOnly = true)
    {
      string inputChars = "";
      string testString = "";
      Encoding findCodePage = null;
      // The probe buffer holds 128 bytes. The loop below fills slots 0 to 126 with byte values 127
      // to 254. Slot 127 keeps the value 0 because the loop stops before 255.
      byte[] text = new byte[128];

      // filter upper part of ASCII table (127-255 is often not very standardized)
      for (byte c = 127; c < 255; c++)
      {
        text[c - 127] = c;
      }
      float bestCP1250 = 0;
      // If no page passes the filters, both results stay 1251.
      int codesetCP1250 = 1251;
      float best = 0;
      int codeset = 1251;

      // The probe bytes are decoded with the system ANSI code page. The candidates below are
      // therefore judged by how well they re-encode this machine's upper-half characters.
      inputChars = System.Text.Encoding.Default.GetString(text);

      foreach (EncodingInfo ei in Encoding.GetEncodings())
      {
        // ignore DOS and UTF code page ranges
        if (ei.CodePage >= 1250)
        {
          int cp = ei.CodePage;

          // Each character is encoded with the candidate code page and then decoded as ASCII.
          // ASCII decoding turns every byte above 127 into '?'. Only characters the candidate maps
          // to plain ASCII letters survive as themselves.
          testString = Encoding.ASCII.GetString(System.Text.Encoding.GetEncoding(ei.CodePage).GetBytes(inputChars));
          int l = testString.Length;
          // if any chars missing we start over with another translation code page
          if (l == 128)
          {
            // The candidate must fold at least one character to each of the vowels a, e, i, o and
            // u. This keeps only pages that reduce accented letters to their base letter instead
            // of a bare '?'.
            if (testString.Contains("a") &&
                testString.Contains("e") &&
                testString.Contains("i") &&
                testString.Contains("o") &&
                testString.Contains("u"))
            {
              // Score is the percentage of characters that did not become '?'. The division is
              // integer division before the float is stored. For example, 100 of 128 scores 78,
              // not 78.125. A candidate only replaces the current best when its score is strictly
              // higher, so on a tie the first page enumerated wins.
              int n = testString.Replace("?", "").Length;
              if (((n * 100) / l) > best)
              {
                best = (n * 100) / l;
                codeset = cp;
              }
              // A second best is tracked only among Windows pages 1250 to 1259. This is the one
              // returned by default.
              if ((cp >= 1250 && cp <= 1259) && ((n * 100) / l) > bestCP1250)
              {
                bestCP1250 = (n * 100) / l;
                codesetCP1250 = cp;
              }
            }
          }
        }
      }
      if (useWindowsCodepagesOnly) { findCodePage = System.Text.Encoding.GetEncoding(codesetCP1250); } else { findCodePage = System.Text.Encoding.GetEncoding(codeset); }
      return findCodePage;
    }
    #endregion
    #endregion

    #region DPI Scaling
    /// <summary>
    /// Gets Dots per inch (dpi) as isn't exposed directly by the Window API. There is
    /// a workaround to calculate it:
    /// The scaling factor = DeviceCap DESKTOPVERTRES / VERTRES.
    /// </summary>
    /// <returns>The dpi.</returns>
    public static int GetCurrentDPI()
    {
      // Scale factor is the physical desktop height divided by the logical height GDI reports. For
      // example, 2160 / 1728 = 1.25 gives 120 dpi. The comparisons are exact float equality, so
      // any other ratio, such as 1.1, falls through to 96.
      // (the device context is released, or the Graphics' finalizer throws under Mono: "Object is busy")
      Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
      IntPtr hdc = graphics.GetHdc();
      int LogicalScreenHeight = GetDeviceCaps(hdc, (Int32)DeviceCap.VERTRES);
      float PhysicalScreenHeight = (float)GetDeviceCaps(hdc, (Int32)DeviceCap.DESKTOPVERTRES);
      graphics.ReleaseHdc(hdc);
      float ScreenScalingFactor = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;

      // Only the steps 200, 175, 150 and 125 percent are recognised. The returned dpi is 96 times
      // the factor, for example 96 * 1.75 = 168.
      if (ScreenScalingFactor == 2f) return 192; // 200%
      if (ScreenScalingFactor == 1.75f) return 168; // 175%
      if (ScreenScalingFactor == 1.5f) return 144; // 150%
      if (ScreenScalingFactor == 1.25f) return 120; // 125%
      return 96; // 100%
    }
    #endregion

    #region Class for manipulating and ensuring correct file extension strings
    /// <summary>
    /// String constants for all support file extensions.
    /// </summary>
    public static class FileTypeExtension
    {
      /// <summary>eXtensible Markup Language</summary>
      public const string XML = ".xml";
      /// <summary>XMLSchemaVX definition</summary>
      public const string XSD = ".xsd";
      #region Microsoft Server (and other) databases
      /// <summary>Microsoft SQL Server database</summary>
      public const string MDF = ".mdf";
      /// <summary>Microsoft SQL Server log file</summary>
      public const string LDF = ".ldf";
      /// <summary>Microsoft Access JET database</summary>
      public const string MDB = ".mdb";
      /// <summary>Microsoft Access database</summary>
      public const string ACCDB = ".accdb";
      /// <summary>dBASE database file</summary>
      public const string DBF = ".dbf";
      /// <summary>MS Visual Studio Codename Everywhere embedded SQL server compact edition database file</summary>
      public const string SDF = ".sdf";
      /// <summary>Sqlite database file</summary>
      public const string DB3 = ".db3";
      #endregion
      /// <summary>Metabase Schema Definition</summary>
      public const string CSDL = ".csdl";
      /// <summary>Storage Schema Definition</summary>
      public const string SSDL = ".ssdl";
      /// <summary>Mapping Specification Language file</summary>
      public const string MSL = ".msl";
      /// <summary>Database meta data file</summary>
      public const string SQL = ".sql";
      /// <summary>Log files</summary>
      public const string LOG = ".log";
      /// <summary>Text file</summary>
      public const string TXT = ".txt";
      /// <summary>Rich text format, as used in VX Explorer</summary>
      public const string RTF = ".rtf";
      /// <summary>Microsoft Word native file format</summary>
      public const string DOC = ".doc";
      /// <summary>ASCII, Text file format</summary>
      public const string ASCII = ".asc";
      /// <summary>Backup file, as used in VX Explorer database maintenance</summary>
      public const string BAK = ".bak";
      /// <summary>Special mapping file, as used in VX Explorer data import for data verification purposes.</summary>
      public const string MAP = ".map";
      /// <summary>Directory shortcut, as used in TORLATIX environment (windows explorer).</summary>
      public const string DIR = ".dir";
      /// <summary>Icon file format.</summary>
      public const string ICO = ".ico";
      /// <summary>Image file format.</summary>
      public const string BMP = ".bmp";

      public const string JPG = ".jpg";
      public const string MPG = ".mpg";
      public const string CSV = ".csv";
      public const string D81 = ".d81";
      public const string X81 = ".x81";
    }
    #endregion Class for manipulating and ensuring correct file extension strings

    #region Class for manipulating and ensuring correct OMM data classes string id's
    /// <summary>
    /// Class for manipulating and ensuring correct OMM data classes string id's.
    /// </summary>
    public static class ommTypes
    {
      /// <summary>
      /// Picture id constant.
      /// </summary>
      public const string PIC_BASE = "PI";
      /// <summary>
      /// OmmFile id for the start page content in the Trainings Manager window.
      /// </summary>
      public const string SP = "SP";
    }
    #endregion Class for manipulating and ensuring correct OMM data classes string id's

    /// <summary>Appends a timestamp to the file name of a file name/path string</summary>
    /// <param name="fileName">A file name/path</param>
    /// <returns>The file name without extension with a timestamp from now attached, followed by the extension</returns>
    public static string AppendTimeStamp(this string fileName)
      => Path.GetFileNameWithoutExtension(fileName) + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(fileName);

    /// <summary>
    /// The properties of the currently executing assembly. 
    /// </summary>
    /// <remarks>
    /// The array index are - located in this order:
    /// 
    /// [0] - Name part from the currently executing assembly.
    /// 
    /// [1] - Location reference from the currently executing assembly.
    /// 
    /// [2] - Version number from the currently executing assembly.
    /// </remarks>
    [ReadOnly(true)]
    public static string[] AssemblyInfo
    {
      get
      {
        // A new array is built on every read, so changing its elements has no lasting effect. The
        // element order is name, location, version.
        return new string[]
        {
          System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
          System.Reflection.Assembly.GetExecutingAssembly().Location,
          System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
        };
      }
    }

    /// <summary>
    /// Returns the type of the current class library.
    /// </summary>
    /// <returns>The <c>Type</c> of the current class library instance.</returns>
    public static Type GetType() { return (typeof(Core)); }
    #region Localization
    /// <summary>
    /// Fixed en-US culture, independent of the user's regional settings.
    /// </summary>
    public static System.Globalization.CultureInfo USCulture { get; private set; } = new System.Globalization.CultureInfo("en-US");
    #endregion

  }
}
