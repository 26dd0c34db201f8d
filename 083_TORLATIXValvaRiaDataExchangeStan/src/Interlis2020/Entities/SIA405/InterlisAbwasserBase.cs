/*
 * Shared identity and description fields for every SIA405 entity.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public abstract class InterlisAbwasserBase
    {
        private string _tid;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "TID")]
        public string Tid
        {
            // Without an explicit TID, ObjId is used, so an object with only OBJ_ID still writes a
            // TID attribute; for example, ObjId "a1" and no TID gives Tid "a1".
            get => _tid ?? ObjId;
            set => _tid = value;
        }

        [System.Xml.Serialization.XmlElement("OBJ_ID")]
        public string ObjId { get; set; }

        public string Bemerkung { get; set; }

        public string Bezeichnung { get; set; }

        public Metaattribute Metaattribute { get; set; }
    }
}
