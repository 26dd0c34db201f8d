using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators
{
    /// <summary>
    /// Der Spezialimporter, damit der Standard gemergt wird
    /// </summary>
    internal class IsyBau2001FromFileKCreator : IsyBau0196FromFileKCreator, IIsyBauFromFileKCreator
    {
        //#region ---Constructors/dtaros/init---

        public IsyBau2001FromFileKCreator(DataExchangeContext context) : base(context)
        {
        }

        //#endregion
    }
}
