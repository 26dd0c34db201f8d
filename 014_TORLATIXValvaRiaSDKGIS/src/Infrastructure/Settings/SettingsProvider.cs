/*
 * Stores a single TransferToSettings object as an XML file inside the directory named by
 * SettingsPath, and reaches it through a shared instance that is created on first access.
 * SettingsPath must be set before any read or save, because every access first checks it and
 * creates the directory if it is missing. A read returns a new default object when the file does
 * not exist. A save replaces the whole file.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings
{
  public class SettingsProvider
  {
    /// <summary>
    /// Each read and save joins this file name onto SettingsPath, so both use the same file.
    /// </summary>
    private const string TRANSFER_TO_FILE = "GISSDKTransferTo.config";

    private static SettingsProvider _instance;
    public string SettingsPath { get; set; }
    public static SettingsProvider Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new SettingsProvider();
        }
        return _instance;
      }
    }

    public TransferToSettings GetTransferToSettings() => ReadSettings<TransferToSettings>(TRANSFER_TO_FILE);

    public void SaveTransferToSettings(TransferToSettings settings) => SaveSettings(TRANSFER_TO_FILE, settings);

    private T ReadSettings<T>(string file) where T : new()
    {
      CheckSettingsDirectory();
      string filePath = Path.Combine(SettingsPath, file);
      if (File.Exists(filePath))
      {
        return Deserialize<T>(filePath);
      }

      // With no file present, the caller gets the property defaults: nodes generated from the
      // section layer, shape marked fixed, and Downstream direction.
      return new T();
    }

    private void SaveSettings<T>(string file, T settings)
    {
      CheckSettingsDirectory();
      string filePath = Path.Combine(SettingsPath, file);
      Serialize(settings, filePath);
    }

    private void CheckSettingsDirectory()
    {
      if (string.IsNullOrWhiteSpace(SettingsPath))
      {
        throw new Exception("Missing settings directory path");
      }

      // Any error from the existence check or from creating the directory is rethrown as one
      // generic exception.
      try
      {
        if (!Directory.Exists(SettingsPath))
        {
          Directory.CreateDirectory(SettingsPath);
        }
      }
      catch
      {
        throw new Exception("Settings directory path is invalid");
      }
    }
    private static T Deserialize<T>(string path) where T : new()
    {
      if (!File.Exists(path))
      {
        return new();
      }

      var mySerializer = new XmlSerializer(typeof(T));
      using Stream reader = new FileStream(path, FileMode.Open, FileAccess.Read);
      return (T)mySerializer.Deserialize(reader);
    }

    private static void Serialize<T>(T settings, string path)
    {
      var mySerializer = new XmlSerializer(typeof(T));
      using FileStream writer = new(path, FileMode.Create);
      // The XML is written with UTF-16 encoding.
      using var w = new XmlTextWriter(writer, Encoding.Unicode);
      mySerializer.Serialize(w, settings);
    }
  }

  [Serializable]
  public class TransferToSettings
  {
    public bool GenerateNodesFromSectionLayer { get; set; } = true;
    public bool MarkShapeAsFixed { get; set; } = true;
    public ShapeDirection Direction { get; set; } = ShapeDirection.Downstream;
    /// <summary>
    /// XmlSerializer only handles public properties, so this one is neither written nor read.
    /// </summary>
    private ZCoordinateSource ZCoordinateSource { get; set; }

    public string ZCoordinateFiled { get; set; }
  }
}
