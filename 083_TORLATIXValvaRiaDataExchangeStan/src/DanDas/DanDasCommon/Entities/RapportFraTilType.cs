/*
 * Carries the two node names FraKnudenavn and ModKnudenavn as optional strings in the base
 * property store; XmlSerializer writes each one as a child element only when IsPropValueNull
 * reports it set, so an instance with both unset serializes as an empty element.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class RapportFraTilType
        : Common.XmlModels.XmlModelBaseType
    {
        public string FraKnudenavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public string ModKnudenavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public bool ShouldSerializeFraKnudenavn()
        {
            return !IsPropValueNull("FraKnudenavn");
        }

        public bool ShouldSerializeModKnudenavn()
        {
            return !IsPropValueNull("ModKnudenavn");
        }
    }
}
