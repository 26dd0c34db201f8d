// The ISYBAU 2001 (0601) identification file (.zf) and its inspection entries, declared by no folder
// (IsyBauCommon's classes of these names are the 2006+ layout): written from their export
// (IsyBau2001FileZFStandardModelCreatingHandler), the file writer and reader (IsyBau2001ExportToFilesHandler,
// IsyBauImportFileZFBuilder: root "Identifikation" in the ofd namespace the writer declares) and the import
// (IsyBau2001FromFileZfCreator, IsyBau2001VxModelMappingTypeZfHandler); child elements unqualified as in
// NestedTypes.cs.
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities
{
    [Serializable]
    [XmlRoot("Identifikation", Namespace = "http://www.ofd-hannover.la/Identifikation", IsNullable = false)]
    public class Identifikation
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Versionsnummer { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Liegenschaftsnummer { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Liegenschaftsbezeichnung { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Liegenschaftskennnummer { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Aktenzeichen { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Zustaendigkeitsbereich { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime Erstellungsdatum { get; set; }

        [XmlIgnore]
        public bool ErstellungsdatumSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BezeichnungNutzer { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Bearbeitung { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Tam { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Dienststelle { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Bauamtsnummer { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Text { get; set; }

        [XmlElement("Untersuchung", Form = XmlSchemaForm.Unqualified)]
        public List<UntersuchungType> Untersuchung { get; set; }
    }

    /// <summary>
    /// One inspection day and place: the inspected objects and their films.
    /// </summary>
    [Serializable]
    public class UntersuchungType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, DataType = "date")]
        public DateTime Inspektionsdatum { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Inspektionsort { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Inspektionsfirma { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Systemname { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Version { get; set; }

        [XmlElement("InspizierteAbwassertechnischeAnlage", Form = XmlSchemaForm.Unqualified)]
        public List<InspizierteAbwassertechnischeAnlageType> InspizierteAbwassertechnischeAnlage { get; set; }

        [XmlElement("Film", Form = XmlSchemaForm.Unqualified)]
        public List<FilmType> Film { get; set; }
    }

    /// <summary>
    /// An inspected object: its name, type (1 section, 2 lateral, 3 node) and inspection direction (O/U).
    /// </summary>
    [Serializable]
    public class InspizierteAbwassertechnischeAnlageType
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Typ { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Urichtung { get; set; }
    }

    /// <summary>
    /// The object a film shows, named as in InspizierteAbwassertechnischeAnlageType.
    /// </summary>
    [Serializable]
    public class AbwassertechnischeAnlageType : InspizierteAbwassertechnischeAnlageType
    {
    }
}
