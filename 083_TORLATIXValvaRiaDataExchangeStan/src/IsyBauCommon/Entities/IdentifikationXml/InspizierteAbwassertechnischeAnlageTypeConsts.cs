/*
 * Four string codes, "1" to "4", for the asset kinds; they compare as strings, not integers.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    public class InspizierteAbwassertechnischeAnlageTypeConsts
    {
        // OBJ_TYPE (ANL)
        public const string HALTUNG = "1";
        public const string ANSCHLUSSPUNKT = "2";
        public const string SCHACHT = "3";
        public const string BAUWERK = "4";        
    }
}
