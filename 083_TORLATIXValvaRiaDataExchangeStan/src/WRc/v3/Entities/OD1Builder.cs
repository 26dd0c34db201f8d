/*
 * Turns section observations into OD1 detail records. It looks up attached media, formats numeric
 * fields to fixed patterns and, based on the operation code, chooses between an intrusion value
 * and a percentage. Build(inspection) uses only the first observation that matches the inspection,
 * while Build(inspection, observation) maps the observation it is given. The helpers compare
 * OBS_OpCode against two static code lists.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    public class OD1Builder : BaseBuilder<OD1>
    {
        /// <summary>
        /// Százalékos értékkel megadott kódok listája
        /// </summary>
        private static string[] _codesWithPercentValue = new[]
        {
            "D",
            "DE",
            "DEG",
            "DES",
            "EH",
            "EHJ",
            "EM",
            "EMJ",
            "ESL",
            "ESH",
            "ESM",
            "OB",
            "RM",
            "RMJ",
            "WL",
            "X"
        };

        /// <summary>
        /// Olyan kódok listája, ahol a behatolás kerül a percentage rész helyére
        /// </summary>
        private static string[] _codesWithIntrusion = new[] { "CXI", "CNI" };

        public OD1Builder(ValvariaModelExport e) : base(e)
        {
        }

        public override OD1 Build(SECINSP inspection)
        {
            var observation = ValvaRiaModel.SectionObservations.FirstOrDefault(i => i.OBS_Inspection_FK == inspection.INS_PK);

            if (observation != null)
            {
                return Build(inspection, observation);
            }

            // With no observation for the inspection, an empty record comes back, and ToString
            // pads all of its fields with blanks.
            return new OD1();
        }

        public OD1 Build(SECINSP inspection, SECOBS observation)
        {
            var result = new OD1();

            // video referencia és kép referencia
            var modelCli = ValvaRiaModel.SectionObservationMedias.FirstOrDefault(i => i.OMM_Observation_FK == observation.OBS_PK && i.OMM_Type == "CLI");
            // Only the first CLI media and the first PI1 media of the observation are used; if one
            // is missing, its name stays null.
            var modelPI1 = ValvaRiaModel.SectionObservationMedias.FirstOrDefault(i => i.OMM_Observation_FK == observation.OBS_PK && i.OMM_Type == "PI1");

            result.VideoName = modelCli?.OMM_FileName;
            result.ImangeName = modelPI1?.OMM_FileName;
            // For 12.34 this gives "012.3"; a null distance stays null.
            result.Distance = observation.OBS_Distance?.ToString("000.0");
            // Takes the first and third characters, so "ABC" gives "AC". A null code gives an
            // empty string, and a non-null code shorter than three characters throws.
            result.OpCode1 = observation.OBS_CD_Code1?.Substring(0, 1) + observation.OBS_CD_Code1?.Substring(2, 1);
            result.OpCode = observation.OBS_OpCode;
            result.Q1Value = GetQ1Value(observation);
            // Padded with zeros to two digits, so 3 becomes "03".
            result.ClockFrom = observation.OBS_ClockPos1?.ToString("00");
            result.ClockTo = observation.OBS_ClockPos2?.ToString("00");
            result.Intrusion = GetIntrusion(observation);
            result.Memo = observation.OBS_Memo;

            return result;
        }

        private string GetQ1Value(SECOBS observation)
        {
            // Only codes outside the percentage list get a Q1 value here; blank or unparseable
            // text gives an empty string.
            if (!string.IsNullOrWhiteSpace(observation.OBS_Q1_Value) && !_codesWithPercentValue.Contains(observation.OBS_OpCode))
            {
                if (double.TryParse(observation.OBS_Q1_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double q1Val))
                {
                    return q1Val.ToString("000");
                }
            }
            return string.Empty;
        }

        private string GetPercentage(SECOBS observation)
        {
            if (!string.IsNullOrWhiteSpace(observation.OBS_Q1_Value) && _codesWithPercentValue.Contains(observation.OBS_OpCode))
            {
                if (double.TryParse(observation.OBS_Q1_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double q1Val))
                {
                    // The "##" format drops leading zeros and has no width limit: 45 gives "45", 0
                    // gives an empty string and 100 gives "100".
                    return q1Val.ToString("##");
                }
            }
            return string.Empty;
        }

        private string GetIntrusion(SECOBS observation)
        {
            if (!string.IsNullOrWhiteSpace(observation.OBS_Q2_Value) && _codesWithIntrusion.Contains(observation.OBS_OpCode))
            {
                if (double.TryParse(observation.OBS_Q2_Value, NumberStyles.Number, CultureInfo.InvariantCulture, out double q2Val))
                {
                    // Used only for CXI or CNI with a parseable Q2; for example, 25 gives "25". In
                    // every other case the percentage is used instead.
                    return q2Val.ToString("####");
                }
            }

            return GetPercentage(observation);
        }
    }
}
