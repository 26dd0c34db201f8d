/*
 * Reuses the 0196 S record creator unchanged for IsyBau 2001, forwarding the export context to its
 * base and implementing the S creator interface.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    internal class IsyBau2001RecordSCreator : IsyBau0196RecordSCreator, IIsyBauToRecordSCreator
    {
        public IsyBau2001RecordSCreator(DataExchangeContext context) : base(context)
        {
        }
    }
}
