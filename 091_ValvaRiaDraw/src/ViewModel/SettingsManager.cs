/*
 * Manages the application's folders under V9DataStructure.RootFolder and the XML settings file in
 * its Config subfolder. The static constructor creates the Config and Logs folders on first use of
 * the class. LoadSettings and SaveSettings run ApplicationSettings through XmlSerializer and log
 * failures through NLog instead of throwing. EmptyTempFolder deletes the contents of the Temp
 * folder.
 */
namespace ValvaRia.Draw.ViewModel
{
  using System;
  using System.IO;
  using System.Xml.Serialization;
  using TORLATIX.Core.LOGIC;
  using NLog;

  internal static class SettingsManager
  {
    private static readonly Logger m_log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Computed on each access, so it always reflects m_settingsDirectory after static
    /// initialization.
    /// </summary>
    public static string SettingsFileName => Path.Combine(m_settingsDirectory, "Settings.xml");
    /// <summary>
    /// Static fields are initialized in textual order, so this root must stay above the paths built
    /// from it.
    /// </summary>
    private static readonly string m_rootDirectory = Path.Combine(V9DataStructure.RootFolder, "ValvaRiaDraw");
    private static readonly string m_settingsDirectory = Path.Combine(m_rootDirectory, "Config");
    private static readonly string m_logsDirectory = Path.Combine(m_rootDirectory, "Logs");
    private static readonly string m_tempDirectory = Path.Combine(m_rootDirectory, "Temp");
    private static readonly string SETTINGS_INI_FILE = Path.Combine(m_rootDirectory, "ini", "ValvaRiaDraw.ini");

    static SettingsManager()
    {
      // Temp is not created here; EmptyTempFolder simply returns when it is missing.
      EnsureDirectoryExists(m_settingsDirectory);
      EnsureDirectoryExists(m_logsDirectory);
    }
    public static ApplicationSettings LoadSettings()
    {
      try
      {
        var serializer = new XmlSerializer(typeof(ApplicationSettings));
        using (var stream = new FileStream(SettingsFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
          return (ApplicationSettings)serializer.Deserialize(stream);
        }
      }
      catch (Exception ex)
      {
        m_log.Error<Exception>("Exception while loading settings.", ex);
      }

      // Null is returned when the file is missing, unreadable or not valid ApplicationSettings
      // XML, so callers must handle null.
      return null;
    }

    public static void SaveSettings(ApplicationSettings settings)
    {
      try
      {
        var serializer = new XmlSerializer(typeof(ApplicationSettings));
        // FileMode.Create replaces any existing settings file, and FileShare.None keeps others
        // from opening it during the write.
        using (var stream = new FileStream(SettingsFileName, FileMode.Create, FileAccess.Write, FileShare.None))
        {
          serializer.Serialize(stream, settings);
        }
      }
      catch (Exception ex)
      {
        m_log.Error<Exception>("Exception while saving settings.", ex);
      }
    }

    private static void EnsureDirectoryExists(string path)
    {
      try
      {
        // Errors are logged, not thrown. An exception leaving the static constructor would make
        // every later use of the class throw TypeInitializationException.
        var settingsDirecotyInfo = new DirectoryInfo(path);
        if (!settingsDirecotyInfo.Exists)
        {
          settingsDirecotyInfo.Create();
        }
      }
      catch (Exception ex)
      {
        m_log.Error<Exception>("Exception while saving settings.", ex);
      }
    }

    public static string LogsDirectory => m_logsDirectory;

    public static void EmptyTempFolder()
    {
      var tempFolderInfo = new DirectoryInfo(m_tempDirectory);
      if (!tempFolderInfo.Exists)
      {
        return;
      }

      // Each file and each subdirectory is deleted in its own try, so one locked item is logged
      // and the rest are still removed. Subdirectories are deleted recursively, and the Temp
      // folder itself remains.
      var files = tempFolderInfo.GetFiles();
      foreach (var file in files)
      {
        try
        {
          file.Delete();
        }
        catch (Exception ex)
        {
          m_log.Error<Exception>("Exception while deleting file from temp folder.", ex);
        }
      }

      var directories = tempFolderInfo.GetDirectories();
      foreach (var directory in directories)
      {
        try
        {
          directory.Delete(true);
        }
        catch (Exception ex)
        {
          m_log.Error<Exception>("Exception while deleting directory from temp folder.", ex);
        }
      }
    }
  }
}
