/*
 * Record for Datentraeger elements whose only identity is OBJ_ID. ObjId backs GetObjId, SetObjId
 * and the TID attribute, and it never returns null.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class MediumData : MediumDataBase
    {
        [XmlAttribute(AttributeName = "TID")]
        public override string Tid
        {
            get { return ObjId; }
            // The setter discards its value, so a TID attribute in the input is ignored and the
            // TID written out always equals ObjId.
            set { }
        }

        private string _objId;

        [XmlElement(ElementName = "OBJ_ID", IsNullable = true)]
        public string ObjId
        {
            get { return _objId ?? (_objId = string.Empty); }
            set => _objId = value;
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
