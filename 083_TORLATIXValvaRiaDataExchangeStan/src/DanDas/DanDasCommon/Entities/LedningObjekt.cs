/*
 * Describes a line object by its upstream and downstream node names and an optional number, all
 * held in the base property store and serialized as child elements. Each ShouldSerialize method
 * drops its field from the XML when the store reports it null, so a nullable DobbeltlednNr is
 * omitted rather than written as a nil element.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class LedningObjekt
        : Common.XmlModels.XmlModelBaseType
    {
        public virtual string OpstroemsKnudenavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string NedstroemsKnudenavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual int? DobbeltlednNr
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public bool ShouldSerializeOpstroemsKnudenavn()
        {
            return !IsPropValueNull("OpstroemsKnudenavn");
        }

        public bool ShouldSerializeNedstroemsKnudenavn()
        {
            return !IsPropValueNull("NedstroemsKnudenavn");
        }

        public bool ShouldSerializeDobbeltlednNr()
        {
            return !IsPropValueNull("DobbeltlednNr");
        }
    }
}
