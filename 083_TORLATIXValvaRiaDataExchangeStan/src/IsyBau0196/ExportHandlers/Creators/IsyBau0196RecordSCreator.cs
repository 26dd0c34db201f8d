/*
 * Builds the S records for node inspections in an IsyBau 0196 export: a header record, one record
 * per inspection with node key and rates, and one per observation whose value joins the opcode and
 * a quantity. The context is kept so each call can read the export config and log warnings for
 * quantities that cannot be encoded.
 */
using System;
using System.Linq;

using TORLATIX.Core;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
{
    public class IsyBau0196RecordSCreator : IIsyBauToRecordSCreator
    {
        private readonly DataExchangeContext m_context;

        public IsyBau0196RecordSCreator(DataExchangeContext context)
        {
            m_context = context;
        }

        public FileSRecord1 CreateRecord1(DateTime? insStartDate, string opName1, string locCityName)
        {
            return new FileSRecord1 { StartDate = insStartDate, CityName = locCityName, OperatorName = opName1 };
        }
        
        public FileSRecord2 CreateRecord2(NODINSP inspection, NODE node)
        {
            var record = new FileSRecord2();

            record.NodeKey = node.OBJ_Key;
            record.Protection = node.OBJ_Protection;
            // The config is read on each call; with ExportWithoutRate set, both rate fields keep
            // their defaults.
            if (!m_context.GetConfig<DataExchangeExportConfig>().ExportWithoutRate)
            {
                record.Rate = inspection.INS_Rate.ToInteger();
                record.RateManual = inspection.INS_RateManual.ToInteger();
            }

            return record;
        }

        public FileSRecord3 CreateRecord3(NODINSP inspection, NODE node, NODOBS observation)
        {
            // Char1 falls back to OBS_O1_Value only when OBS_Char1 is null.
            return new FileSRecord3
            {
                NodeKey = node.OBJ_Key,
                ObservationValue = CreateObservationValue(observation),
                Char1 = observation.OBS_Char1 ?? observation.OBS_O1_Value,
                Remarks = observation.OBS_Memo
            };
        }

        /// <summary>
        /// Codes in neither list are returned unchanged. For a listed code, Q1 is appended: the
        /// two-digit list pads to two places (for example, opcode "AB" with Q1 7 gives "AB07" and
        /// with 42 gives "AB42"), and the one-digit list accepts 1 to 9 (3 gives "AB3"). Any value
        /// out of range logs a warning and returns the bare opcode.
        /// </summary>
        private string CreateObservationValue(NODOBS observation)
        {
            if (!IsyBau0196Consts.CodesWithOneCharacterAndOneDigit.Contains(observation.OBS_OpCode) &&
                !IsyBau0196Consts.CodesWithTwoCharactersAndTwoDigits.Contains(observation.OBS_OpCode))
            {
                return observation.OBS_OpCode;
            }

            var numericPart = observation.OBS_Q1_Value.ToInteger();
            // A missing Q1, or one below 1, fails for both lists before the list-specific limits
            // are checked.
            if (!numericPart.HasValue || numericPart.Value < 1)
            {
                m_context.LogWarning($"OBS_Q1_Value must contain value and cannot be smaller than 1! NodObs.OPCode = '{observation.OBS_OpCode}', NodObs.PK = '{observation.OBS_PK}'");
                return observation.OBS_OpCode;
            }

            // Checked first, so a code present in both lists is treated as a two-digit code.
            if (IsyBau0196Consts.CodesWithTwoCharactersAndTwoDigits.Contains(observation.OBS_OpCode))
            {
                if (numericPart.Value > 99)
                {
                    m_context.LogWarning($"OBS_Q1_Value cannot be grater than 99. NodObs.OPCode = '{observation.OBS_OpCode}', NodObs.PK = '{observation.OBS_PK}'");
                    return observation.OBS_OpCode;
                }

                if (numericPart.Value <= 9)
                {
                    return observation.OBS_OpCode + numericPart.Value.ToString("00");
                }

                return observation.OBS_OpCode + numericPart.Value.ToString();
            }

            if (numericPart.Value > 9)
            {
                m_context.LogWarning($"OBS_Q1_Value cannot be grater than 9. NodObs.OPCode = '{observation.OBS_OpCode}', NodObs.PK = '{observation.OBS_PK}'");
                return observation.OBS_OpCode;
            }

            return observation.OBS_OpCode + numericPart.Value.ToString();
        }

        /// <summary>
        /// The NODE argument supplies only the key; remarks come from the inspection, and
        /// ObservationValue and Char1 stay unset.
        /// </summary>
        public FileSRecord3 CreateRecord3NoObservation(NODINSP inspection, NODE section) 
        {
            return new FileSRecord3
            {
                NodeKey = section.OBJ_Key,
                Remarks = inspection.INS_Memo
            };
        }
    }
}
