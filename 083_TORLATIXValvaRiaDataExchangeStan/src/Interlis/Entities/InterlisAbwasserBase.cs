/*
 * Common base for the data section objects. Identity lives in OBJ_ID, and the TID attribute
 * mirrors it unless set separately; Bemerkung, Bezeichnung and Metaattribute are shared by all of
 * them.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    public abstract class InterlisAbwasserBase
    {
        private string _tid;

        [XmlAttribute(AttributeName = "TID")]
        public string Tid
        {
            get { return _tid ?? ObjId; }
            set => _tid = value;
        }

        [XmlElement("OBJ_ID")]
        public string ObjId { get; set; }

        public string Bemerkung { get; set; }
        public string Bezeichnung { get; set; }
        public Metaattribute Metaattribute { get; set; }
    }
}
