/*
 * Holds the check-list labels, each stored as an Item element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PluginReportJapan.Models
{
    [System.Serializable]
    public class CheckListModel
    {
        [XmlElement("Item")]
        public List<string> Items;


    }
}
