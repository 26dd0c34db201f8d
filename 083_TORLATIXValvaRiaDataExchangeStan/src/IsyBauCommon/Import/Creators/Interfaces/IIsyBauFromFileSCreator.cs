/*
 * Declares how IsyBau S records become entities. A NODE and its NODINSP come from records 1 and 2,
 * and a NODOBS per record 3 on that inspection. A DOCU is built from the node and a file name, and
 * a PROJECT is filled from headers A and B.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces
{
    public interface IIsyBauFromFileSCreator
    {
        NODE CreateNode(FileSRecord1 record1, FileSRecord2 record2);
        NODINSP CreateInspection(FileSRecord1 record1, FileSRecord2 record2, NODE node);
        NODOBS CreateObservation(FileSRecord3 record3, NODINSP inspection);
        DOCU CreateDocu(NODE node, string fileName);
        PROJECT FillProject(RecordA recordA, RecordB recordB);
    }
}
