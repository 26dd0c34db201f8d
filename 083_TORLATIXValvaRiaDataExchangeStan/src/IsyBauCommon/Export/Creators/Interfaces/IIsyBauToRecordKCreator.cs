/*
 * Declares how IsyBau K records are built in two blocks. In block 1, records 1 to 3 come from a
 * NODE and its part entities, and record 3 also takes accPart. In block 2, records 1 to 3 come
 * from a SECTION. The overloads with the same name are told apart only by parameter type.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces
{
    public interface IIsyBauToRecordKCreator
    {
        //Block 1
        FileKBlock1Record1 CreateRecord1(NODE node);
        FileKBlock1Record2 CreateRecord2(NODE node, NODPART coverPart, NODPART shachtPart, NODPART channelPart);
        FileKBlock1Record3 CreateRecord3(NODE node, NODPART coverPart, NODPART shachtPart, NODPART channelPart, NODPART accPart);

        //Block 2
        FileKBlock2Record1 CreateRecord1(SECTION section);
        FileKBlock2Record2 CreateRecord2(SECTION section);
        FileKBlock2Record3 CreateRecord3(SECTION section);
    }
}
