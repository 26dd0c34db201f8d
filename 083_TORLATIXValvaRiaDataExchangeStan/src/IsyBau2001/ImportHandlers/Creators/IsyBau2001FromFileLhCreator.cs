/*
 * Imports observations from LH-file record 4 by extending the 0196 importer. The base creates the
 * observation, and this class then copies the Q1, Q2 and other values onto it as strings for every
 * operation code except "II". The lateral path thus keeps the same value rule as the H-file
 * creator.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators
{
    /// <summary>
    /// Der Spezialimporter, damit der Standard gemergt wird
    /// </summary>
    internal class IsyBau2001FromFileLhCreator : IsyBau0196FromFileLhCreator, IIsyBauFromFileLhCreator
    {
        //#region ---Constructors/dtaros/init---

        public IsyBau2001FromFileLhCreator(DataExchangeContext context) : base(context)
        {
        }

        //#endregion

        public SECOBS CreateObservation(FileLhRecord4 record4, SECINSP inspection)
        {
            var Obs = base.CreateObservation(record4, inspection);
            // For operation code "II" the base observation is returned unchanged; any other code
            // overwrites the three value fields.
            if (record4.OpCode != "II")
            {
                Obs.OBS_Q1_Value = record4.Q1Value.ToString();
                Obs.OBS_Q2_Value = record4.Q2Value.ToString();
                Obs.OBS_O1_Value = record4.OtherValue.ToString();
            }
            return Obs;

        }
    }
}
