/*
 * Stores section colours in an XML settings file. The root element SectionColorSettings holds
 * ColorSet elements keyed by name, and each ColorSet holds Color elements with name and type
 * attributes and the colour as inner text. Reading creates the file and the named set when they
 * are missing. Saving updates the matching Color element or appends a new one, then writes the
 * document back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.Core
{
    public class SectionColorSettingsHelper
    {
        public static List<SectionColorData> RestoreSectionColorSettings(string fileName, string currentNodeName)
        {
            // The leading @ on a variable name has no effect. It is the ordinary fileName
            // variable.
            var rootDocument = clsSettingsHelper.RestoreSettings<XmlDocument>(@fileName);

            if (rootDocument == null)
            {
                rootDocument = new XmlDocument();
                rootDocument.AppendChild(rootDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlElement rootElement = rootDocument.CreateElement("SectionColorSettings");
                rootDocument.AppendChild(rootElement);
            }

            // Writes the document before the lookup, so a freshly created file exists afterwards.
            // A ColorSet added by GetCurrentNode below is not written in this method.
            clsSettingsHelper.SaveSettings(rootDocument, @fileName);
            var sectionColorSettingsNode = GetCurrentNode(rootDocument, currentNodeName);
            List<SectionColorData> list = new List<SectionColorData>();
            foreach (XmlElement child in sectionColorSettingsNode.ChildNodes)
            {
                // GetAttribute returns an empty string when the attribute is absent, so Key and
                // Type are empty rather than null.
                var name = child.GetAttribute("name");
                var type = child.GetAttribute("type");
                list.Add(new SectionColorData() { Key = name, Value = child.InnerText, Type = type, });
            }
            return list;
        }

        /// <summary>
        /// The loaded document must contain the SectionColorSettings root. LIST_Variant_REF must
        /// have a value, because .Value is read.
        /// </summary>
        public static void SaveSectionColorSetting(string fileName, USRLIST usrListItem)
        {
            var rootDocument = clsSettingsHelper.RestoreSettings<XmlDocument>(@fileName);

            var sectionColorSettingsNode = GetCurrentNode(rootDocument, usrListItem.LIST_Name);

            XmlElement currentNode = null;

            foreach (XmlNode child in sectionColorSettingsNode.ChildNodes)
            {
                if (ShouldUpdateColorElement(child, usrListItem))
                {
                    currentNode = child as XmlElement;
                    break;
                }
            }

            if (currentNode == null)
            {
                // A new element is named after LIST_Caption. Its type and colour are set below in
                // the same way as for an existing element.
                currentNode = rootDocument.CreateElement("Color");
                currentNode.SetAttribute("name", usrListItem.LIST_Caption);
                sectionColorSettingsNode.AppendChild(currentNode);
            }

            // A matched element that had no type attribute gets one here. Later lookups then
            // compare it by the stored type.
            currentNode.SetAttribute("type", CoreLib.GuidToInt(usrListItem.LIST_Variant_REF.Value).ToString());
            currentNode.InnerText = usrListItem.LIST_Color.ToString();

            clsSettingsHelper.SaveSettings(rootDocument, @fileName);
        }

        private static XmlElement GetSectionColorSettingsElement(XmlDocument rootDocumnet)
        {
            return rootDocumnet.SelectSingleNode("/SectionColorSettings") as XmlElement;
        }

        /// <summary>
        /// Compares the name attribute with LIST_Caption through EqualsCaseLess. A node with no
        /// name attribute, or a null value, never matches.
        /// </summary>
        private static bool ShouldUpdateColorElement(XmlNode node, USRLIST usrListItem)
        {
            var name = node.Attributes["name"];
            if (name == null || !(name.Value?.EqualsCaseLess(usrListItem.LIST_Caption) ?? false))
            {
                return false;
            }

            if (node.Attributes["type"]?.Value == null)
            {
                // Without a type attribute, the element matches only when the variant reference
                // equals CoreLib.IntToGuid(1). For example, a Color element named "X" with no type
                // matches a caption "X" whose variant is IntToGuid(1).
                return usrListItem.LIST_Variant_REF == CoreLib.IntToGuid(1);
            }
            
            // Compares the attribute text with the variant converted by GuidToInt and written as a
            // decimal string.
            return node.Attributes["type"]?.Value == CoreLib.GuidToInt(usrListItem.LIST_Variant_REF.Value).ToString();
        }

        /// <summary>
        /// Finds the ColorSet whose name attribute equals currentNodeName exactly, using ordinal
        /// ==, or appends a new one to the root. A document without the SectionColorSettings root
        /// cannot be handled.
        /// </summary>
        private static XmlElement GetCurrentNode(XmlDocument root, string currentNodeName)
        {
            var sectionColorSettingsNode = GetSectionColorSettingsElement(root);

            var currentNode = sectionColorSettingsNode.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(element => element.Name == "ColorSet" && element.GetAttribute("name") == currentNodeName);
            if (currentNode == null)
            {
                currentNode = root.CreateElement("ColorSet");
                currentNode.SetAttribute("name", currentNodeName);
                sectionColorSettingsNode.AppendChild(currentNode);
            }

            return currentNode;
        }

        /// <summary>
        /// One Color element: Key from its name attribute, Value from its inner text, Type from its
        /// type attribute.
        /// </summary>
        public class SectionColorData
        {
            public string Key { get; set; }

            public string Value { get; set; }

            public string Type { get; set; }

        }
    }
}
