/*
 * Imports observations from H-file record 4 by extending the 0196 importer. The base creates the
 * observation, and this class then copies the Q1, Q2 and other values onto it as strings for every
 * operation code except "II". For "II", whatever the base set on these fields is left unchanged.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers.Creators
{
    /// <summary>
    /// Haltungsimpoerter mit Valvaria Data
    /// </summary>
    internal class IsyBau2001FromFileHCreator : IsyBau0196FromFileHCreator, IIsyBauFromFileHCreator
    {
        //#region ---Constructors/dtaros/init---
        public IsyBau2001FromFileHCreator(DataExchangeContext context) : base(context)
        {
        }

        //#endregion

        //#region ---Public methods (API)---

        public SECOBS CreateObservation(FileHRecord4 record4, SECINSP inspection)
        {
            var observation = base.CreateObservation(record4, inspection);
            // Records with operation code "II" skip the value copy; every other code, including an
            // empty one, overwrites the three fields.
            if (record4.OpCode != "II")
            {
                // Values are stored with ToString, so their text form follows that type's default
                // formatting.
                observation.OBS_Q1_Value = record4.Q1Value.ToString();
                observation.OBS_Q2_Value = record4.Q2Value.ToString();
                observation.OBS_O1_Value = record4.OtherValue.ToString();
            }
            return observation;
        }

        //#endregion
    }
}
