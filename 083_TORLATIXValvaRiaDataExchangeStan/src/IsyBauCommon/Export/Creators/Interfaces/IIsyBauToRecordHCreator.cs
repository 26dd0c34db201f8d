/*
 * Declares how section inspections become IsyBau H records. Record 1 is built from a start date,
 * opKey and locCityName, and records 2 and 3 from an inspection and its section. Record 4 is built
 * per observation and media item, with the records already made passed in, and a separate call
 * covers a second picture.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces
{
    public interface IIsyBauToRecordHCreator
    {
        FileHRecord1 CreateRecord1(DateTime? insStartDate, string opKey, string locCityName);
        FileHRecord2 CreateRecord2(SECINSP inspection, SECTION section);
        FileHRecord3 CreateRecord3(SECINSP inspection, SECTION section);

        FileHRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media, List<FileHRecord4> records);
        FileHRecord4 CreateRecord4Picture2(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media);
    }
}
