/*
 * Holds a visibility restriction for a template column: a Simple flag written as an XML attribute,
 * plus an optional set of group level flags. The flags are written as a nested element.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template.ColumnRestrictions
{
    /// <summary>
    /// manages a Visibility as a management template column restriction
    /// </summary>
    public class TemplateRestrictionVisibility: TemplateRestriction
    {
        [XmlAttribute]
        public bool Simple { get; set; } = true;
        
        /// <summary>
        /// Has no XmlAttribute, so XmlSerializer writes it as a child element; it stays null unless
        /// it is set or read from XML.
        /// </summary>
        public GroupLevelRestriction GroupLevel { get; set; }

        /// <summary>
        /// Carries eleven independent boolean flags, Level1 through Level11. Each is written as an
        /// XML attribute and is false unless set.
        /// </summary>
        public class GroupLevelRestriction
        {
            [XmlAttribute]
            public bool Level1 { get; set; }
            [XmlAttribute]
            public bool Level2 { get; set; }
            [XmlAttribute]
            public bool Level3 { get; set; }
            [XmlAttribute]
            public bool Level4 { get; set; }
            [XmlAttribute]
            public bool Level5 { get; set; }
            [XmlAttribute]
            public bool Level6 { get; set; }
            [XmlAttribute]
            public bool Level7 { get; set; }
            [XmlAttribute]
            public bool Level8 { get; set; }
            [XmlAttribute]
            public bool Level9 { get; set; }
            [XmlAttribute]
            public bool Level10 { get; set; }
            [XmlAttribute]
            public bool Level11 { get; set; }
        }
    }
}
