/*
 * Adapts the ISYBAU 0196 H-file record creation for Daltarel export. Each override first lets the
 * base creator build the record and then changes some fields. Record 3 gets a manual rating taken
 * from the section. Record 4 gets a packed operation code and zero defaults for its time counters,
 * and when the observation has a memo, an extra remark record is appended to the list the caller
 * passes in.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Daltarel.ExportHandlers.Creators
{
    internal class DaltarelRecordHCreator : IsyBau0196RecordHCreator
    {
        public DaltarelRecordHCreator(DataExchangeContext context)
            : base(context)
        {
        }

        public override FileHRecord3 CreateRecord3(SECINSP inspection, SECTION section)
        {
            var record3 = base.CreateRecord3(inspection, section);

            record3.RateManual = section.OBJ_Rating?.ToInteger();

            return record3;
        }

        public override FileHRecord4 CreateRecord4(SECINSP inspection, SECTION section, SECOBS observation, SECOBSMM media, List<FileHRecord4> records)
        {
            var record4 = base.CreateRecord4(inspection, section, observation, media, records);

            var opCode = observation.OBS_OpCode ?? string.Empty;
            var codeLetter = observation.OBS_CD_Code1;
            var vrValue = observation.OBS_RateValue;

            if (!string.IsNullOrEmpty(codeLetter) && codeLetter.Length > 2)
            {
                // Codes longer than two characters keep only their first and last character, so a
                // three-letter code ABC becomes AC and has two characters for the two-wide slot
                // below.
                codeLetter = $"{codeLetter.First()}{codeLetter.Last()}";
            }
            // Packs the op code, rate value and code letter into one op code, sized to 4, 1 and 2
            // characters in that order.
            record4.OpCode = $"{opCode.ToStringWithSpecificSize(4)}{vrValue.ToStringWithSpecificSize(1)}{codeLetter.ToStringWithSpecificSize(2)}";

            // Time counters that the base left null are set to 0. This must happen before the memo
            // record below, which copies them.
            record4.TimeCtr = record4.TimeCtr ?? 0;
            record4.TimeCtrMin = record4.TimeCtrMin ?? 0;
            record4.TimeCtrSec = record4.TimeCtrSec ?? 0;
            record4.TimeCtrScreen = record4.TimeCtrScreen ?? 0;

            if (!string.IsNullOrEmpty(observation.OBS_Memo))
            {
                FileHRecord4 record4_v3 = new FileHRecord4
                {
                    OpCode = "II",
                    Remarks = observation.OBS_Memo,
                    Distance = record4.Distance,
                    TimeCtr = record4.TimeCtr,
                    TimeCtrMin = record4.TimeCtrMin,
                    TimeCtrSec = record4.TimeCtrSec,
                    TimeCtrScreen = record4.TimeCtrScreen
                };
                // The memo record is added to records before record4 is returned. It reuses
                // record4's distance and its already defaulted times, so both records carry the
                // same position.
                records.Add(record4_v3);
            }


            return record4;
        }
    }
}
