/*
 * Builds IsyBau 2001 Lh file record 4 entries by taking the 0196 record, built with the op code
 * creator given to the constructor. It then overwrites the Q1, Q2 and other values from the
 * observation unless the code is II.
 */
using System.Collections.Generic;
using System.Globalization;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.Core;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    public class IsyBau2001RecordLhCreator : IsyBau0196RecordLhCreator, IIsyBauToRecordLhCreator
    {
        public IsyBau2001RecordLhCreator(DataExchangeContext context, IsyBauOpCodeCreator opCodeCreator) 
            : base(context, opCodeCreator)
        {
        }

        /// <summary>
        /// Hides rather than overrides the base method, so callers holding the 0196 type get the
        /// unchanged record.
        /// </summary>
        public new FileLhRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media1,List<FileLhRecord4> records)
        {
            FileLhRecord4 record = base.CreateRecord4(inspection, section, observation, media1, records);

            // A null code also differs from II, so it is overwritten too; unlike the H creator,
            // this one keeps Q2 for K codes.
            if (observation.OBS_OpCode != "II")
            {
                record.Q1Value = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                record.Q2Value = observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture);
                record.OtherValue = observation.OBS_O1_Value.ToDecimal(CultureInfo.InvariantCulture);
            }

            return record;
        }
    }
}
