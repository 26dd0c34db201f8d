/*
 * Reuses the 0196 K record creator unchanged for IsyBau 2001, passing the export context to the
 * base and implementing the K creator interface.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    public class IsyBau2001RecordKCreator : IsyBau0196RecordKCreator, IIsyBauToRecordKCreator
    {

        public IsyBau2001RecordKCreator(DataExchangeContext context): base(context)
        {
        }
    }
}
