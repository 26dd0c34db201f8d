using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators
{
    /// <summary>
    /// Der Spezialimporter, damit der Standard gemergt wird
    /// </summary>
    internal class IsyBau2001FromFileSCreator : IsyBau0196FromFileSCreator, IIsyBauFromFileSCreator
    {
        //#region ---Constructors/dtaros/init---

        public IsyBau2001FromFileSCreator(DataExchangeContext context) : base(context)
        {
        }

        //#endregion

    }
}
