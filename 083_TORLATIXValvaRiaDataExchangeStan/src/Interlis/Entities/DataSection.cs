/*
 * The INTERLIS data section carrying a VSA_KEK model and an SIA405 Abwasser model, both created
 * non-null by default. The internal object-typed properties let shared base code read and replace
 * them without knowing the concrete types.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class DataSection : DataSectionBase
    {
        [XmlElement("VSA_KEK.KEK")]
        public VsaKek VsaKekModel { get; set; } = new VsaKek();

        [XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser")]
        public Abwasser Abwasser { get; set; } = new Abwasser();

        internal override object VsaKekModelInstance
        {
            get { return VsaKekModel; }
            // "as" yields null for an object of another type, so assigning a mismatched model
            // clears the property instead of throwing.
            set { VsaKekModel = value as VsaKek; }
        }

        internal override object AbwasserModelInstance
        {
            get { return Abwasser; }
            set { Abwasser = value as Abwasser; }
        }
    }
}
