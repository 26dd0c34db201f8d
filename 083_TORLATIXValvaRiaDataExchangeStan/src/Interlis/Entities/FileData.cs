/*
 * File record whose identity comes from the OBJ_ID element, not from the base's TID. GetObjId and
 * SetObjId read and write ObjId, and Tid falls back to ObjId when no TID was set.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class FileData : FileDataBase
    {
        public override string GetObjId()
        {
            return ObjId;
        }

        public override void SetObjId(string objId)
        {
            ObjId = objId;
        }

        private string _tid;

        [XmlAttribute(AttributeName = "TID")]
        public override string Tid
        {
            get { return _tid ?? ObjId; }
            set => _tid = value;
        }

        [XmlElement(ElementName = "OBJ_ID")]
        public string ObjId { get; set; }

        private string _mdDatenherr;

        [XmlElement(ElementName = "MD_Datenherr", IsNullable = true)]
        public string MdDatenherr
        {
            // A null is replaced by an empty string and stored, so the getter never returns null
            // and a missing element reads back as empty.
            get { return _mdDatenherr ?? (_mdDatenherr = string.Empty); }
            set => _mdDatenherr = value;
        }
    }
}
