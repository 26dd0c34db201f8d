/*
 * Reads named InfoSet entries from an XML file whose root is WorkProcessEntryInfo. Each
 * LoadWorkProcessInfo call drops the cached document and dictionary and reads the file again. It
 * makes sure an InfoSet with the requested name exists, creating an empty one and saving the file
 * if needed. It then maps every InfoSet's name to its text and returns the text for the requested
 * name.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;
using System.Xml;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

public class WorkProcessEntryInfoHelper
{
    private static XmlDocument m_settings = null;
    private static string m_fileName = TORLATIXCommon.Application.Environment.WorkProcessInfoPath;
    private static Dictionary<string, string> m_dictionaryInfoSet = null;

    public static void SaveWorkProcessEntryInfo(string fileName = "")
    {
        if (m_settings == null) return;
        if (!string.IsNullOrWhiteSpace(fileName)) m_fileName = fileName;
        clsSettingsHelper.SaveSettings(m_settings, m_fileName);
    }

    public static void RestoreWorkProcessEntryInfo(string currentNodeName, string fileName = "")
    {
        // A non-blank fileName replaces the stored path for this and later saves.
        if (!string.IsNullOrWhiteSpace(fileName)) m_fileName = fileName;
        if (m_settings == null) m_settings = clsSettingsHelper.RestoreSettings<XmlDocument>(m_fileName);

        XmlNode parentNode = null;
        if (m_settings == null)
        {
            m_settings = new XmlDocument();
            m_settings.AppendChild(m_settings.CreateXmlDeclaration("1.0", "UTF-8", null));
            parentNode = m_settings.CreateElement("WorkProcessEntryInfo");
            m_settings.AppendChild(parentNode);
        }
        else parentNode = m_settings.SelectSingleNode("/WorkProcessEntryInfo") as XmlElement;

        // ReSharper disable once PossibleNullReferenceException
        if (parentNode.SelectSingleNode($"/WorkProcessEntryInfo/InfoSet[@name='{currentNodeName}']") is not
            XmlElement currentNode)
        {
            currentNode = m_settings.CreateElement("InfoSet");
            currentNode.SetAttribute("name", currentNodeName);
            parentNode.AppendChild(currentNode);
        }

        // Saving here writes any newly created empty InfoSet to the file.
        SaveWorkProcessEntryInfo(fileName);

        m_dictionaryInfoSet = new Dictionary<string, string>();

        // The dictionary holds every child of the root; two InfoSets with the same name make Add
        // throw.
        foreach (XmlElement node in parentNode.ChildNodes)
            m_dictionaryInfoSet.Add(node.GetAttribute("name"), node.InnerText);
    }

    public static string LoadWorkProcessInfo(string currentNode, string fileName = "")
    {
        // Clearing the cache first forces every lookup to re-read the file.
        ResetAll();
        RestoreWorkProcessEntryInfo(currentNode, fileName);

        // After a restore the requested set normally exists, so a newly created one yields its
        // empty text.
        return m_dictionaryInfoSet == null || m_dictionaryInfoSet.Count == 0 ||
               !m_dictionaryInfoSet.ContainsKey(currentNode)
            ? string.Empty
            : m_dictionaryInfoSet.GetValue(currentNode);
    }

    private static void ResetAll()
    {
        if (m_dictionaryInfoSet != null)
        {
            m_dictionaryInfoSet.Clear();
            m_dictionaryInfoSet = null;
        }

        if (m_settings != null)
        {
            // The document's nodes are removed before the reference is dropped, so the next
            // restore reads the file again.
            m_settings.RemoveAll();
            m_settings = null;
        }
    }
}
