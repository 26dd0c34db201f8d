// The film's frame element of the ISYBAU 2001 records (IsyBau2001/Entities/NestedTypes.cs FilmType.Frame),
// declared by no folder: written from its export (IsyBau2001FileZFStandardModelCreatingHandler: Fps, Start,
// Ende) and import (IsyBau2001VxModelMappingTypeZfHandler: Start); the elements are those of the ISYBAU
// exchange format's frame (fps, Start, Ende), integers held as text.
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities
{
    [System.Serializable]
    public class FrameType
    {
        [XmlElement("fps", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Fps { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Start { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Ende { get; set; }
    }
}
