// The records of the DWA-M 150 exchange file (XML, root DATA in Entities/FD.cs), declared by no folder:
// written from their builders (Export/*Builder.cs), parsers (Import/*Builder.cs) and DwaM150Extensions.cs.
// Every field is the element of the same name, held as text, in the order of its number; a record's
// child groups (KA, KI, KZ, HI, HZ, GO, GP) follow its fields as repeated elements.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
    /// <summary>
    /// Every record class here carries the same two attributes. With AnonymousType set, the class
    /// name never reaches the XML: the element that holds a DATART is named by the member that
    /// refers to it. Renaming the class leaves the file format alone, while renaming any property
    /// renames its element. Serializable matters only to runtime serializers; XmlSerializer reads
    /// and writes the public get/set properties whether or not it is present.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATART
    {
        /// <summary>
        /// This holds for every string field in this file. An absent element leaves the property
        /// null, and an empty element such as an empty RT001 reads back as an empty string. On
        /// write, a null property produces no element and an empty string produces an empty
        /// element, so the two round-trip differently. Code that treats both as blank has to test
        /// with IsNullOrWhiteSpace, as DATAHG's computed properties do.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RT001 { get; set; }

        /// <summary>
        /// Unqualified form puts the element in no namespace. It is written without a prefix, and
        /// on read only an element in no namespace binds to the property, so fields placed in a
        /// namespace would not bind here. Every field and child group in this file uses the same
        /// setting.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RT002 { get; set; }

        /// <summary>
        /// The numbers go from 002 to 004. An RT003 element in a read file matches no property, and
        /// XmlSerializer passes over unknown elements instead of throwing. Its text is therefore
        /// dropped on import, and an export never writes one.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RT004 { get; set; }

        /// <summary>
        /// Declared last, so it is written last, because XmlSerializer emits members in the order
        /// they are declared. A new field needs its property placed between its numbered
        /// neighbours, or its element lands out of sequence in written files.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RT999 { get; set; }
    }

    /// <summary>
    /// Flat text fields followed by three repeated child groups, KA, KI and GO. KI holds its own KZ
    /// group and GO its own GP group, so the full paths are KG/KA, KG/KI/KZ and KG/GO/GP. Nothing
    /// here parses or checks a value: every number and code stays as the file's text until code
    /// elsewhere converts it.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAKG
    {
        /// <summary>
        /// Each field is a string, so deserialization never fails on a malformed number or code.
        /// Text such as "abc" in a field meant to hold a number arrives intact, and any error or
        /// fallback happens only where a builder converts the value.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG002 { get; set; }

        /// <summary>
        /// KG002 is followed by KG008. Elements KG003 to KG007 have no property here, so they are
        /// skipped on read like any unknown element, and an export cannot write them.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG009 { get; set; }

        /// <summary>
        /// From here the fields run in hundreds groups: 101 to 108, then 211, 301 to 326 and 401 to
        /// 409. The grouping exists only in the names. To the serializer each field is an
        /// independent optional element, so a file may carry any subset of them.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG101 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG102 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG103 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG104 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG105 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG106 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG107 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG108 { get; set; }

        /// <summary>
        /// The only field of the 200 range in this record. Any other KG2xx element has nothing to
        /// bind to and is dropped when the file is read.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG211 { get; set; }

        /// <summary>
        /// KG301 through KG326 form the longest run in this record: 26 consecutive fields with no
        /// gap.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG301 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG302 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG303 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG304 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG305 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG306 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG307 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG308 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG309 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG310 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG311 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG312 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG313 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG314 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG315 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG316 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG317 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG318 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG319 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG320 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG321 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG322 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG323 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG324 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG325 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG326 { get; set; }

        /// <summary>
        /// KG401 to KG409 are the last numbered fields before KG999. Like the others, each is
        /// written only when it is not null.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG401 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG402 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG403 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG404 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG405 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG406 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG407 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG408 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG409 { get; set; }

        /// <summary>
        /// The last text field. On write, the KA, KI and GO elements come after it because their
        /// lists are declared below it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KG999 { get; set; }

        /// <summary>
        /// Each KA element directly inside a KG becomes one DATAKGKA, in file order, with no
        /// wrapper element around the group. A null list and an empty list both write no KA element
        /// at all, so the file cannot tell them apart. Code reading an imported record should allow
        /// for either.
        /// </summary>
        [XmlElement("KA", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAKGKA> KA { get; set; }

        /// <summary>
        /// The list index follows the order of the KI elements in the file, and on write the list
        /// order becomes the element order. A KI element anywhere other than directly under KG does
        /// not end up here.
        /// </summary>
        [XmlElement("KI", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAKGKI> KI { get; set; }

        /// <summary>
        /// The GO element has the same name under KG and under HG, but here it becomes DATAKGGO
        /// objects. Which class is built depends only on the parent element, not on anything inside
        /// the GO.
        /// </summary>
        [XmlElement("GO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAKGGO> GO { get; set; }
    }

    /// <summary>
    /// A flat child record of KG, with seven numbered fields, a closing KA999 and no child groups.
    /// It is read only when it sits directly inside a KG element.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAKGKA
    {
        /// <summary>
        /// KA001 to KA007 run without a gap, so every KA element numbered up to 007 in a file binds
        /// to a property.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KA999 { get; set; }
    }

    /// <summary>
    /// Child record of KG that owns a repeated KZ group. Its fields run 001 to 009, 101 to 122 and
    /// 201 to 217, plus 999. DATAHGHI uses the same grouping but ends its first two ranges at 008
    /// and 117, so the two field lists do not match one to one.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAKGKI
    {
        /// <summary>
        /// Like the KG fields, each KI field is written only when not null. The KZ list below is
        /// written after KI999, for the same declaration-order reason as in DATAKG.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI009 { get; set; }

        /// <summary>
        /// KI101 to KI122 is an unbroken run of 22 fields.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI101 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI102 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI103 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI104 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI105 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI106 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI107 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI108 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI109 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI110 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI111 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI112 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI113 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI114 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI115 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI116 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI117 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI118 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI119 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI120 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI121 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI122 { get; set; }

        /// <summary>
        /// KI201 to KI217, 17 fields, are numbered like HI201 to HI217 on the HG branch.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI201 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI202 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI203 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI204 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI205 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI206 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI207 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI208 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI209 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI210 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI211 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI212 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI213 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI214 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI215 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI216 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI217 { get; set; }

        /// <summary>
        /// The closing text field of the KI record. Anything after it inside a written KI element
        /// belongs to the KZ group.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KI999 { get; set; }

        /// <summary>
        /// KZ entries belong to the KI that encloses them. Each DATAKGKI keeps its own list, so the
        /// same KZ content under two KI elements yields two separate objects. A KZ element placed
        /// straight under KG binds to nothing.
        /// </summary>
        [XmlElement("KZ", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAKGKIKZ> KZ { get; set; }
    }

    /// <summary>
    /// The deepest record on the KG branch, with no children. Its fields run 001 to 011, 013 to 017
    /// and 201 to 208, then 997 and 999. The HZ record on the HG branch has no 997 field.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAKGKIKZ
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ009 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ010 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ011 { get; set; }

        /// <summary>
        /// There is no KZ012 property, so a KZ012 element is skipped on read. The HZ record has the
        /// opposite layout: HZ012 is declared and HZ013 is not.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ013 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ015 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ016 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ017 { get; set; }

        /// <summary>
        /// KZ201 to KZ208 are numbered like HZ201 to HZ208, eight fields each.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ201 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ202 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ203 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ204 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ205 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ206 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ207 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ208 { get; set; }

        /// <summary>
        /// In the written order, KZ997 sits between KZ208 and KZ999. Keep it in that position when
        /// adding fields.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ997 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KZ999 { get; set; }
    }

    /// <summary>
    /// Implements IGeometry, as DATAHGGO does, with the same GO fields and a GP list of its own
    /// point class. The two classes share no code. A change to the GO fields of one needs the same
    /// change in the other, or the same GO element would read differently under KG and under HG.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAKGGO : IGeometry
    {
        /// <summary>
        /// GO001 to GO003 are the only low-numbered fields, and GO997, GO998 and GO999 follow them
        /// directly in the written order.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO003 { get; set; }

        /// <summary>
        /// GO997 is the first of three closing fields. The GP elements are written after GO999.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO997 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO998 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO999 { get; set; }

        /// <summary>
        /// Points keep the order of the GP elements in the file. Nothing here sorts, merges or
        /// removes duplicates, so two identical GP elements become two entries. On write, the list
        /// order becomes the point order in the file.
        /// </summary>
        [XmlElement("GP", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAKGGOGP> GP { get; set; }
    }

    /// <summary>
    /// One point of a KG geometry object, with coordinates and codes kept as the file's strings.
    /// Decimal separator and precision stay exactly as written until code elsewhere parses them.
    /// Implements IGeometryPoint with the same fields as DATAHGGOGP.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAKGGOGP : IGeometryPoint
    {
        /// <summary>
        /// GP001 to GP010 run without a gap, followed by GP101, GP102 and GP999. A point record has
        /// no 200 group.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP009 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP010 { get; set; }

        /// <summary>
        /// GP101 and GP102 are the only fields between GP010 and GP999, so an element such as GP011
        /// or GP103 has nothing to bind to.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP101 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP102 { get; set; }

        /// <summary>
        /// The last field of the point. No child group follows it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP999 { get; set; }
    }

    /// <summary>
    /// Three members marked XmlIgnore sit beside the XML fields, so they are neither written nor
    /// read. IsLatheral and ChildOfLateral are computed from HG011 and HG012 on every access and
    /// change as soon as either field is set. IsImported starts false on each record built by
    /// deserialization and is lost on write. Example: HG011 null with HG012 "A1" gives IsLatheral
    /// true and ChildOfLateral "A1". HG011 " " with HG012 "" gives false and null, because
    /// whitespace-only text counts as empty.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAHG
    {
        /// <summary>A lateral's record: it names the lateral (HG011) or its parent lateral (HG012), as the export writes them.</summary>
        [XmlIgnore]
        public bool IsLatheral => !string.IsNullOrWhiteSpace(HG011) || !string.IsNullOrWhiteSpace(HG012);

        /// <summary>The parent lateral's name (HG012), null for a lateral on the main pipe.</summary>
        [XmlIgnore]
        public string ChildOfLateral => string.IsNullOrWhiteSpace(HG012) ? null : HG012;

        /// <summary>Set by the import once the record's section is built.</summary>
        [XmlIgnore]
        public bool IsImported { get; set; }

        /// <summary>
        /// HG001 to HG012 run without a gap. The two computed lateral properties above read only
        /// the last two of them.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG009 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG010 { get; set; }

        /// <summary>
        /// Any non-whitespace text here makes IsLatheral true even when HG012 is empty. Such a
        /// record counts as a lateral whose ChildOfLateral is null.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG011 { get; set; }

        /// <summary>
        /// Both computed properties read this field. Whitespace-only text here is not passed on:
        /// ChildOfLateral returns null instead of the spaces, and IsLatheral then depends on HG011
        /// alone.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG012 { get; set; }

        /// <summary>
        /// The HG fields jump from 108 to 301, so this record has no 200 range, unlike DATAKG with
        /// its KG211. Any HG2xx element is dropped on read.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG101 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG102 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG103 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG104 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG105 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG106 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG107 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG108 { get; set; }

        /// <summary>
        /// HG301 to HG316 are 16 fields without a gap.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG301 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG302 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG303 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG304 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG305 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG306 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG307 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG308 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG309 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG310 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG311 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG312 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG313 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG314 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG315 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG316 { get; set; }

        /// <summary>
        /// HG401 to HG411 are the last numbered fields, two more than the KG 400 range.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG401 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG402 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG403 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG404 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG405 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG406 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG407 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG408 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG409 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG410 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG411 { get; set; }

        /// <summary>
        /// The last text field. The HI and GO groups are written after it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HG999 { get; set; }

        /// <summary>
        /// One DATAHGHI per HI element directly under HG, in file order. HZ entries nested in a HI
        /// go into that HI's own list, not here.
        /// </summary>
        [XmlElement("HI", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAHGHI> HI { get; set; }

        /// <summary>
        /// The element name matches DATAKG.GO, but it is read here as DATAHGGO objects, so a
        /// geometry under HG never becomes a DATAKGGO.
        /// </summary>
        [XmlElement("GO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAHGGO> GO { get; set; }
    }

    /// <summary>
    /// Child record of HG that owns a repeated HZ group. It is the counterpart of DATAKGKI, with
    /// one field fewer in its first range and five fewer in its second.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAHGHI
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI008 { get; set; }

        /// <summary>
        /// HI101 to HI117 are 17 fields without a gap.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI101 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI102 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI103 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI104 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI105 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI106 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI107 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI108 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI109 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI110 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI111 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI112 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI113 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI114 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI115 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI116 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI117 { get; set; }

        /// <summary>
        /// HI201 to HI217 are numbered like KI201 to KI217.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI201 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI202 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI203 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI204 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI205 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI206 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI207 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI208 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI209 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI210 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI211 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI212 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI213 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI214 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI215 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI216 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI217 { get; set; }

        /// <summary>
        /// The closing text field. When written, the HZ group follows it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HI999 { get; set; }

        /// <summary>
        /// Each HZ element inside this HI becomes one DATAHGHIHZ, in file order. A null or empty
        /// list writes no HZ element.
        /// </summary>
        [XmlElement("HZ", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAHGHIHZ> HZ { get; set; }
    }

    /// <summary>
    /// The deepest record on the HG branch, with no children. Its fields run 001 to 012, 014 to
    /// 017, 201 to 208 and 999. With no 997 field, an HZ997 element in a file is dropped on read.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAHGHIHZ
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ009 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ010 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ011 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ012 { get; set; }

        /// <summary>
        /// There is no HZ013 property, so an HZ013 element binds to nothing. This is the reverse of
        /// KZ, which declares 013 but not 012.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ014 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ015 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ016 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ017 { get; set; }

        /// <summary>
        /// HZ201 to HZ208 are eight fields, numbered like KZ201 to KZ208.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ201 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ202 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ203 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ204 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ205 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ206 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ207 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ208 { get; set; }

        /// <summary>
        /// The last field of HZ. Nothing follows it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HZ999 { get; set; }
    }

    /// <summary>
    /// Implements IGeometry with the same six GO fields as DATAKGGO. It is a separate class so the
    /// HG branch builds its own GP point type.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAHGGO : IGeometry
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO003 { get; set; }

        /// <summary>
        /// GO997 to GO999 follow GO003 directly, the same layout as the KG geometry object.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO997 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO998 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GO999 { get; set; }

        /// <summary>
        /// Points come in GP element order, with duplicates kept. On write, a null or empty list
        /// leaves the GO element without any GP.
        /// </summary>
        [XmlElement("GP", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<DATAHGGOGP> GP { get; set; }
    }

    /// <summary>
    /// One point under an HG geometry object, field for field the same as DATAKGGOGP and likewise
    /// implementing IGeometryPoint. Coordinates stay as text.
    /// </summary>
    [System.Serializable]
    [XmlType(AnonymousType = true)]
    public class DATAHGGOGP : IGeometryPoint
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP001 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP002 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP003 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP004 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP005 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP006 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP007 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP008 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP009 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP010 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP101 { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP102 { get; set; }

        /// <summary>
        /// The last field of the point and of this file's record tree. A field added after it would
        /// be written after the 999 element.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GP999 { get; set; }
    }
}
