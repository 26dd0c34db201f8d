/*
 * Carries a file name and a remark for XmlSerializer, storing both through the base class's
 * name-keyed property store. Each ShouldSerialize method drops its element from the output when
 * IsPropValueNull reports that property as null.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;
using System.Data.Entity;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class BRDokument : XmlModelBaseType
    {
        public virtual string Filnavn
        {
            get { return GetPropValue<string>(nameof(Filnavn)); }
            set { SetPropValue<string>(value, nameof(Filnavn)); }
        }
        public virtual string Bemaerkning
        {
            get { return GetPropValue<string>(nameof(Bemaerkning)); }
            set { SetPropValue<string>(value, nameof(Bemaerkning)); }
        }
        /// <summary>
        /// XmlSerializer finds this method only through the exact name pattern ShouldSerialize plus
        /// the property name.
        /// </summary>
        public bool ShouldSerializeFilnavn()
        {
            return !IsPropValueNull(nameof(Filnavn));
        }
        public bool ShouldSerializeBemaerkning()
        {
            return !IsPropValueNull(nameof(Bemaerkning));
        }
    };
}
