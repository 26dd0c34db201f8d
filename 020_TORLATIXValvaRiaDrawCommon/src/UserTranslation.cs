/*
 * Holds one text as XML element content, tagged by a lang attribute.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Draw.Common
{
    public class UserTranslation
    {
        [XmlAttribute("lang")]
        public string LanguageKey { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
}
