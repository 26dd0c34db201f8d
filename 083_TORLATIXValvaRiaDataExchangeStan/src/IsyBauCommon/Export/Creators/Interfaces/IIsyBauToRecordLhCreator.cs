/*
 * Declares how section inspections become IsyBau Lh records, in the same shape as the H record
 * creator. There is a header record 1, records 2 and 3 per inspection and section, and record 4
 * per observation and media item, with the records made so far passed in, plus a call for a second
 * picture.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces
{
    public interface IIsyBauToRecordLhCreator
    {
        FileLhRecord1 CreateRecord1(DateTime? insStartDate, string opKey, string locCityName);
        FileLhRecord2 CreateRecord2(SECINSP inspection, SECTION section);
        FileLhRecord3 CreateRecord3(SECINSP inspection, SECTION section);
        FileLhRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media1, List<FileLhRecord4> records);
        FileLhRecord4 CreateRecord4Picture2(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media);
    }
}
