using System.Xml.Serialization;

namespace VXFileLoader
{
    /// <summary>
    /// Message id of a named-pipe message to ValvaRia VX: the id is the element text (the receiver,
    /// NamedPipeProcessor, parses the text of "messageid" as a number), the description an attribute.
    /// </summary>
    public partial class WCMessageId
    {
        [XmlAttribute("description")] public string Description { get; set; }

        [XmlText] public string Id { get; set; }
    }
}
