/*
 * Holds the two optional codes KoordinatsysKode and KotesysKode in the base property store, each
 * written as a child element only when set. TVInspektionGroupCommon writes this object only if it
 * is non-null and HasValues() also reports true.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class ReferencesysType
        : Common.XmlModels.XmlModelBaseType
    {
        public virtual string KoordinatsysKode
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string KotesysKode
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public bool ShouldSerializeKoordinatsysKode()
        {
            return !IsPropValueNull("KoordinatsysKode");
        }

        public bool ShouldSerializeKotesysKode()
        {
            return !IsPropValueNull("KotesysKode");
        }
    }
}
