/*
 * Inspection record keyed by its OBJ_ID element. GetObjId and SetObjId go through ObjId, and the
 * serialized TID attribute falls back to ObjId unless a TID was set explicitly.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class InspectionData : InspectionDataBase
    {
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

        private string _tid;

        [XmlAttribute(AttributeName = "TID")]
        public override string Tid
        {
            // An assigned TID wins. For example, with TID null and ObjId "x", the result is "x".
            get { return _tid ?? ObjId; }
            set => _tid = value;
        }

        [XmlElement(ElementName = "OBJ_ID")]
        public string ObjId { get; set; }

        private string _mdDatenherr;

        [XmlElement(ElementName = "MD_Datenherr", IsNullable = true)]
        public string MdDatenherr
        {
            // Never returns null, because a missing value is stored as an empty string on first
            // read.
            get { return _mdDatenherr ?? (_mdDatenherr = string.Empty); }
            set => _mdDatenherr = value;
        }

        [XmlElement(ElementName = "Operateur")]
        public string Operator { get; set; }
    }
}
