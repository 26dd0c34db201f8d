/*
 * Builds IsyBau 2001 H file record 4 entries from the 0196 record, then replaces its Q1, Q2 and
 * other values with the observation's converted values, except for code II and for codes starting
 * with K.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using System;
using TORLATIX.Core;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ExportHandlers.Creators
{
    internal class IsyBau2001RecordHCreator : IsyBau0196RecordHCreator, IIsyBauToRecordHCreator
    {
        public IsyBau2001RecordHCreator(DataExchangeContext context) 
            : base(context)
        {
        }

        /// <summary>
        /// Declared with new, so a call through a reference typed as the 0196 creator still runs
        /// the base version.
        /// </summary>
        public new FileHRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media, List<FileHRecord4> records)
        {
            FileHRecord4 record = base.CreateRecord4(inspection, section, observation, media, records);

            if (observation.OBS_OpCode != "II")
            {
                record.Q1Value = observation.OBS_Q1_Value.ToDecimal(CultureInfo.InvariantCulture);
                record.Q2Value = observation.OBS_Q2_Value.ToDecimal(CultureInfo.InvariantCulture);
                record.OtherValue = observation.OBS_O1_Value.ToDecimal(CultureInfo.InvariantCulture);
            }

            // Comes after the overwrite so that K codes end with no Q2 value; a null code skips
            // this step.
            if (observation.OBS_OpCode is { } code && code.StartsWith("K"))
            {
                record.Q2Value = null;
            }

            return record;
        }
    }
}
