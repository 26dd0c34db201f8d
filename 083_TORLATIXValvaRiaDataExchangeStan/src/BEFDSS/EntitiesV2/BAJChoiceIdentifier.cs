/*
 * Lists the two alternatives that match the BAJ_C1_1 and BAJ_C1_2 properties of BAJ_V2_S.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public enum BAJChoiceIdentifier
    {
        BAJ_C1_1,
        BAJ_C1_2
    }
}
