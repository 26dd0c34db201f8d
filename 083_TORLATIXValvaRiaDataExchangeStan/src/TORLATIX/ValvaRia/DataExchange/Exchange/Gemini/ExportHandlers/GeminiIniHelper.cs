/*
 * Renders inspections as INI-style text for the GEMINI export. Each inspection gets a
 * "[InspectionN]" section numbered from 1, followed by its listed fields as key=value lines. Then
 * come an "Obs=" header, the numbered "ObsN=" rows whose values are joined by semicolons, and any
 * inclination entries. Blank lines separate the blocks. GetObsClockString is also used by the
 * model-building handler to format observation clock positions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    public class GeminiIniHelper
    {
        private const string ColumnSeparator = ";";
		/// <summary>
		/// When true, every listed key is written even if its value is missing or empty, as "Key=".
		/// </summary>
		public bool exportEmptyValues = false;
		public StringBuilder WriteDataToStream(IEnumerable<InspectionData> inspections, string[] inspectionFieldKeys)
        {
            StringBuilder stringContent = new StringBuilder();
            var inspectionIndex = 1;

            foreach (var inspection in inspections)
            {
                stringContent.AppendLine($"[Inspection{inspectionIndex++}]");
                WriteInspectionDataToStream(inspection, stringContent, inspectionFieldKeys);
                // AppendLine with Environment.NewLine adds two line breaks, which leaves a blank
                // line after the block.
                stringContent.AppendLine(Environment.NewLine);
                WriteObservationHeaderToStream(inspection, stringContent);
                WriteObservationDataToStream(inspection, stringContent);
				WriteInclinationDataToStream(inspection, stringContent);
			}

			return stringContent;
        }

		private void WriteObservationDataToStream(InspectionData inspection, StringBuilder builder)
		{
			int observationIndex = 1;
			foreach (var observation in inspection.Observations)
			{
				var parameters = string.Join(ColumnSeparator, observation.Values);
				builder.AppendLine($"Obs{observationIndex++}={parameters}");
			}

			// The blank separator is added only when rows were written, so inspections without
			// observations get no extra gap.
			if (inspection.Observations.Count > 0)
			{
				builder.AppendLine(Environment.NewLine);
			}
		}

		private void WriteInclinationDataToStream(InspectionData inspection, StringBuilder builder)
		{
			foreach(var inclination in inspection.InclinationData)
            {
				builder.AppendLine($"{inclination.Key}={inclination.Value}");
			}

			if (inspection.InclinationData.Count > 0)
			{
				builder.AppendLine(Environment.NewLine);
			}
		}

		private void WriteObservationHeaderToStream(InspectionData inspection, StringBuilder builder)
		{
			// The header comes from the keys of the first observation alone and is skipped when
			// there are no observations.
			var observation = inspection.Observations.FirstOrDefault();

			if (observation == null)
			{
				return;
			}

			var parameterHeaders = string.Join(";", observation.Keys);
			builder.AppendLine($"Obs={parameterHeaders}");
		}

		protected void WriteInspectionDataToStream(InspectionData inspection, StringBuilder builder, string[] fieldKeys)
        {
            foreach (string key in fieldKeys)
            {
                Print(inspection, builder, key);
            }
        }

        private void Print(InspectionData inspection, StringBuilder builder, string key)
        {
            // This reads as (value found and non-empty) OR exportEmptyValues. With the flag set, a
            // missing key is still printed, and data is then null, which gives "Key=".
            if (inspection.Data.TryGetValue(key, out var data) && !string.IsNullOrEmpty(data) || exportEmptyValues)
			{
                builder.AppendLine($"{key}={data ?? string.Empty}");
            }
        }

		/// <summary>
		/// Two positions give a range, e.g. 3 and 9 become "03-09"; only the first gives "03"; if
		/// the first is missing, the result is empty even when the second is set.
		/// </summary>
		internal static string GetObsClockString (IObservation obs)
		{
			if (obs.OBS_ClockPos1 != null && obs.OBS_ClockPos2 != null)
			{
				return $"{obs.OBS_ClockPos1:00}-{obs.OBS_ClockPos2:00}";
			}
			if (obs.OBS_ClockPos1 != null)
			{
				return $"{obs.OBS_ClockPos1:00}";
			}
			return String.Empty;
		}
	}
}
