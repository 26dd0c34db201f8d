/*
 * Keeps one static XML settings document for work orders, with a WorkOrderSettings root and a
 * DefaultWorkgroup element. RestoreWorkOrderSettings loads the document from the file once,
 * creates any missing parts and saves straight away. The load and save methods call it first
 * whenever no document is held. m_parentNode and m_currentNode point into the cached document.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using System;
using System.Xml;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

// ReSharper disable once InconsistentNaming
public class WorkOrderSettingsHelper
{
    private static XmlDocument m_settings = null;
    /// <summary>
    /// Any non-blank fileName argument replaces this path, and the new path is kept for later
    /// calls.
    /// </summary>
    private static string m_fileName = TORLATIXCommon.Application.Environment.WorkOrderSettingsPath;
    private static XmlElement m_parentNode = null;
    private static XmlElement m_currentNode = null;

    public static void SaveWorkOrderSettings(string fileName = "")
    {
        // Nothing is written before a document has been restored or created.
        if (m_settings == null) return;
        if (!string.IsNullOrWhiteSpace(fileName)) m_fileName = fileName;
        clsSettingsHelper.SaveSettings(m_settings, m_fileName);
    }

    public static void RestoreWorkOrderSettings(string fileName = "")
    {
        if (!string.IsNullOrWhiteSpace(fileName)) m_fileName = fileName;
        // The file is read only while no document is cached; a later call with another file name
        // changes the save path but keeps the cached content.
        if (m_settings == null) m_settings = clsSettingsHelper.RestoreSettings<XmlDocument>(m_fileName);
        if (m_settings == null)
        {
            m_settings = new XmlDocument();
            m_settings.AppendChild(m_settings.CreateXmlDeclaration("1.0", "UTF-8", null));
            m_parentNode = m_settings.CreateElement("WorkOrderSettings");
            m_settings.AppendChild(m_parentNode);
        }
        else m_parentNode = m_settings.SelectSingleNode("/WorkOrderSettings") as XmlElement;

        m_currentNode = m_parentNode.SelectSingleNode("/WorkOrderSettings/DefaultWorkgroup") as XmlElement;
        if (m_currentNode == null)
        {
            m_currentNode = m_settings.CreateElement("DefaultWorkgroup");
            // A newly created DefaultWorkgroup holds the text of Guid.Empty.
            m_currentNode.InnerText = Guid.Empty.ToString();
            m_parentNode.AppendChild(m_currentNode);
        }

        SaveWorkOrderSettings();
    }

    public static Guid? LoadDefaultWorkgroupSetting(string fileName = "")
    {
        if (m_settings == null) RestoreWorkOrderSettings(fileName);

        // Returns the DefaultWorkgroup text converted by ToGuid.
        return m_currentNode.InnerText.ToGuid();
    }

    public static void SaveDefaultWorkgroupSetting(Guid guid, string fileName = "")
    {
        if (m_settings == null) RestoreWorkOrderSettings(fileName);

        // The XPath is absolute, so it finds the DefaultWorkgroup element itself, which is
        // m_currentNode; only when it is absent is a child appended under m_currentNode.
        if (m_currentNode.SelectSingleNode("/WorkOrderSettings/DefaultWorkgroup") is not XmlElement workgroupNode)
        {
            workgroupNode = m_settings.CreateElement("DefaultWorkgroup");
            m_currentNode.AppendChild(workgroupNode);
        }

        workgroupNode.InnerText = guid.ToString();
        SaveWorkOrderSettings();
    }
}
