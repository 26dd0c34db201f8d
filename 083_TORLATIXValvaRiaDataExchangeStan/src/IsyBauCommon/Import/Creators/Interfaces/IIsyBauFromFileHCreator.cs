/*
 * Declares how IsyBau H records become entities. Each call needs the result of the one before: a
 * SECTION from records 1 and 2, then its SECINSP, then a SECOBS per record 4 and its SECOBSMM
 * picture. A PROJECT is filled from headers A and B.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces
{
    public interface IIsyBauFromFileHCreator
    {
        SECTION CreateSection(FileHRecord1 record1, FileHRecord2 record2);
        SECINSP CreateInspection(FileHRecord1 record1, FileHRecord2 record2, SECTION section);
        SECOBS CreateObservation(FileHRecord4 record4, SECINSP inspection);
        SECOBSMM CreatePicture(FileHRecord4 record4, SECOBS observation);
        PROJECT FillProject(RecordA recordA, RecordB recordB);
    }
}
