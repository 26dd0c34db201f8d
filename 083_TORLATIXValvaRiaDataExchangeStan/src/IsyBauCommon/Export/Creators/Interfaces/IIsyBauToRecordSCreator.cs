/*
 * Declares how node inspections become IsyBau S records. There is a header record 1, record 2 per
 * inspection and node, and record 3 per observation, with a separate record 3 call for an
 * inspection without observations.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces
{
    public interface IIsyBauToRecordSCreator
    {
        FileSRecord1 CreateRecord1(DateTime? insStartDate, string opName1, string locCityName);
        FileSRecord2 CreateRecord2(NODINSP inspection, NODE node);
        FileSRecord3 CreateRecord3(NODINSP inspection, NODE node, NODOBS observation);
        FileSRecord3 CreateRecord3NoObservation(NODINSP inspection, NODE section);
    }
}
