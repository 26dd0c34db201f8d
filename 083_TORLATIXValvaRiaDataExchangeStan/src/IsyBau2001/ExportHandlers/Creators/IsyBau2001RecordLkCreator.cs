/*
 * Exposes the 0196 Lk record creator unchanged for IsyBau 2001 under the Lk creator interface; it
 * only forwards the export context to the base constructor.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    public class IsyBau2001RecordLkCreator :IsyBau0196RecordLkCreator, IIsyBauToRecordLkCreator
    {
        public IsyBau2001RecordLkCreator(DataExchangeContext context ) : base(context)
        {
        }

    }
}
