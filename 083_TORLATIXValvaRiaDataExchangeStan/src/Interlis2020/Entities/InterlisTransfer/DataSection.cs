/*
 * Binds DATASECTION to two baskets, the KEK model and the SIA405 Abwasser model, and lets shared
 * base code read and replace both as untyped objects.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer
{
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class DataSection : InterlisCommon.Entities.InterlisTransfer.DataSectionBase
    {
        [XmlElement("VSA_KEK_2020_LV95.KEK")] public VsaKek VsaKekModel { get; set; } = new VsaKek();

        [XmlElement("SIA405_ABWASSER_2015_LV95.SIA405_Abwasser")]
        public Abwasser Abwasser { get; set; } = new Abwasser();

        /// <summary>
        /// Both setters use as, so an object of the wrong type leaves the property null instead of
        /// throwing.
        /// </summary>
        internal override object VsaKekModelInstance
        {
            get => VsaKekModel;
            set => VsaKekModel = value as VsaKek;
        }

        internal override object AbwasserModelInstance
        {
            get => Abwasser;
            set => Abwasser = value as Abwasser;
        }
    }
}
