/*
 * Stores the import dialog's last used source and destination folders as XML in a settings folder
 * under the documents root. It also gives the fixed paths where the section and node mapping files
 * are kept. GetSettings and SaveSettings read or write the whole Settings object with
 * XmlSerializer on each call.
 */
using System.IO;
using System.Xml.Serialization;
using TORLATIX.Core;

namespace TORLATIX.TatukWrapper.ImportShape
{
  public class Settings  
  {
    public string StartSourceLocation { get; set; }
    public string StartDestinationLocation { get; set; }
  }

  public class SettingsProvider
  {
    public static string SectionMappingPath
    {
      get
      {
        // The mapping chosen from the menu is copied here. The import then copies it next to each
        // shape as <name>.valvaria.xml.
        return Path.Combine(SettingsFolderPath, "ImportShapesSectionMapping.xml");
      }
    }

    public static string NodeMappingPath
    {
      get
      {
        // Same role as SectionMappingPath, for the node mapping.
        return Path.Combine(SettingsFolderPath, "ImportShapesNodeMapping.xml");
      }
    }

    /// <summary>
    /// Worked out on first use and cached in this static field afterwards.
    /// </summary>
    private static string _settingFolderPath;
    private static string SettingsFilePath => Path.Combine(SettingsFolderPath, "ImportShapesSettings.xml");
    private static string SettingsFolderPath
    {
      get
      {
        if (_settingFolderPath == null)
        {
          _settingFolderPath = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "PeldeVex");
        }
        return _settingFolderPath;
      }
    }

    /// <summary>
    /// A missing file yields a Settings with both folders null, which the dialog's text boxes show
    /// as empty.
    /// </summary>
    internal static Settings GetSettings()
    {
      XmlSerializer serializer = new XmlSerializer(typeof(Settings));
      if (File.Exists(SettingsFilePath))
      {
        using (StreamReader streamReader = new StreamReader(SettingsFilePath))
        {
          Settings settings = (Settings)serializer.Deserialize(streamReader);
          return settings;
        }
      }
      else
      {
        return new Settings();
      }
    }

    /// <summary>
    /// FileMode.Create replaces any earlier file. The settings folder must already exist, since
    /// nothing here creates it.
    /// </summary>
    internal static void SaveSettings(Settings settings)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(Settings));
      using (FileStream fileStream = new FileStream(SettingsFilePath, FileMode.Create))
      {
        serializer.Serialize(fileStream, settings);
      }
    }

  }
}
