/*
 * Declares how the two IsyBau header records, RecordA and RecordB, are created for export.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces
{
    public interface IIsyBauHeaderCreator
    {
        RecordA CreateHeaderA();
        RecordB CreateHeaderB();
    }
}
