/*
 * Declares how IsyBau Lk records are built in two blocks. Records 1 and 2 come from a NODE for
 * block 1 and from a SECTION named lateral for block 2.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces
{
    public interface IIsyBauToRecordLkCreator
    {
        //Block 1 (NodePart)
        FileLkBlock1Record1 CreateRecord1(NODE node);
        FileLkBlock1Record2 CreateRecord2(NODE node);

        //Block 2 (SECTION)
        FileLkBlock2Record1 CreateRecord1(SECTION lateral);
        FileLkBlock2Record2 CreateRecord2(SECTION lateral);
    }
}
