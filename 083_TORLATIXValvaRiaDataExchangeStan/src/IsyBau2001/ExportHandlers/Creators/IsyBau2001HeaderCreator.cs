/*
 * Provides the IsyBau 2001 header creator, which reuses the shared IsyBauHeaderCreator with the
 * export context and title. Its parameterless CreateHeaderA passes the fixed value 0601 to the
 * base overload that builds record A.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    public class IsyBau2001HeaderCreator : IsyBauHeaderCreator, IIsyBauHeaderCreator
    {
        public IsyBau2001HeaderCreator(DataExchangeContext context, string title) : base(context, title)
        {
            
        }

        public RecordA CreateHeaderA()
        {
            return CreateHeaderA("0601");
        }
    }
}
