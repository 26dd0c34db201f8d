/*
 * Declares how IsyBau K blocks become entities. A NODE comes from block 1, a SECTION from block 2,
 * and a PROJECT is filled from headers A and B.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces
{
    public interface IIsyBauFromFileKCreator
    {
        NODE CreateNode(FileKBlock1 block1);

        /// <summary>
        /// The cover, channel, shacht and acc calls return void and take only a record 2 or record
        /// 3, so the caller gets back nothing they create.
        /// </summary>
        void CreateCover(FileKBlock1Record2 record2);
        void CreateCover(FileKBlock1Record3 record3);

        void CreateChannel(FileKBlock1Record2 record2);
        void CreateChannel(FileKBlock1Record3 record3);

        void CreateShacht(FileKBlock1Record2 record2);
        void CreateShacht(FileKBlock1Record3 record3);

        void CreateAcc(FileKBlock1Record3 record3);

        SECTION CreateSection(FileKBlock2 block2);
        PROJECT FillProject(RecordA recordA, RecordB recordB);
    }
}
