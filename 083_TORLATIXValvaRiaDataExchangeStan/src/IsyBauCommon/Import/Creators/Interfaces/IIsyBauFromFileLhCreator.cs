/*
 * Declares how IsyBau Lh records become entities, in the same shape as the H file import. A
 * lateral SECTION comes from records 1 and 2, then its SECINSP, then a SECOBS and SECOBSMM per
 * record 4, each built on the one before, and a PROJECT is filled from headers A and B.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces
{
    public interface IIsyBauFromFileLhCreator
    {
        SECTION CreateLateral(FileLhRecord1 record1, FileLhRecord2 record2);
        SECINSP CreateInspection(FileLhRecord1 record1, FileLhRecord2 record2, SECTION section);
        SECOBS CreateObservation(FileLhRecord4 record4, SECINSP inspection);
        SECOBSMM CreatePicture(FileLhRecord4 record4, SECOBS observation);
        PROJECT FillProject(RecordA recordA, RecordB recordB);
    }
}
