/*
 * Declares how IsyBau Lk blocks become entities. A NODE access point comes from block 1, a lateral
 * SECTION from block 2, and a PROJECT is filled from headers A and B.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces
{
    public interface IIsyBauFromFileLkCreator
    {
        //Block 1:
        NODE CreateAccessPoint(FileLkBlock1 block1);
        //Block 2:
        SECTION CreateLateral(FileLkBlock2 block2);
        PROJECT FillProject(RecordA recordA, RecordB recordB);
    }
}
