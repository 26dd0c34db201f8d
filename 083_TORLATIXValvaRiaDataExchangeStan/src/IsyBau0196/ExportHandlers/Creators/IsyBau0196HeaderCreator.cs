/*
 * Supplies the ISYBAU 0196 form of the shared header creator: the context and file title go
 * straight to the base class, and header record A is built with the format code "0196".
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
{
    public class IsyBau0196HeaderCreator : IsyBauHeaderCreator, IIsyBauHeaderCreator
    {
        public IsyBau0196HeaderCreator(DataExchangeContext context, string title) : base(context, title)
        {
        }

        public RecordA CreateHeaderA()
        {
            return CreateHeaderA("0196");
        }
    }
}
