/*
 * Adds nothing to the shared TV model; TV31 uses the common model's shape unchanged.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31.Entities
{
    public class TV31StandardModel : TVCommonStandardModel
    {
        public TV31StandardModel()
        {
        }
    }
}
