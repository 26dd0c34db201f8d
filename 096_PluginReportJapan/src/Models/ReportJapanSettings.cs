/*
 * Root object of the XML settings file: the check-list items, plus whether saving a section opens
 * the dialog.
 */
using System.Xml.Serialization;

namespace PluginReportJapan.Models
{
    [System.Serializable]
    public class ReportJapanSettings
    {
        public CheckListModel CheckList { get; set; }
     
        [XmlElement(ElementName = "ShowDialogAfterSavingSection")]
        public bool ShowDialogAfterSavingSection;
    }
}
