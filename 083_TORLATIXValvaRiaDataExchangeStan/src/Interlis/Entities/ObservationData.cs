/*
 * Record for Kanalschaden elements, keyed by OBJ_ID. GetObjId and SetObjId use ObjId, the TID
 * attribute falls back to it unless set, and neither ObjId nor MdDatenherr ever reads as null.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class ObservationData : ObservationDataBase
    {
        private string _tid;

        [XmlAttribute(AttributeName = "TID")]
        public override string Tid
        {
            get { return _tid ?? ObjId; }
            set => _tid = value;
        }

        private string _objId;

        [XmlElement(ElementName = "OBJ_ID", IsNullable = true)]
        public string ObjId
        {
            // A null is replaced by an empty string on first read and stored. An element without
            // OBJ_ID therefore still writes TID as an empty attribute instead of omitting it.
            get { return _objId ?? (_objId = string.Empty); }
            set => _objId = value;
        }

        private string _mdDatenherr;

        [XmlElement(ElementName = "MD_Datenherr", IsNullable = true)]
        public string MdDatenherr
        {
            get { return _mdDatenherr ?? (_mdDatenherr = string.Empty); }
            set => _mdDatenherr = value;
        }

        /// <inheritdoc />
        public override string GetObjId()
        {
            return ObjId;
        }

        /// <inheritdoc />
        public override void SetObjId(string objId)
        {
            ObjId = objId;
        }
    }
}
