/*
 * Describes one observation recorded during a Gemini 2020 node inspection and turns it into the
 * exchange ObservationsData entity by reflection. Each property carries export options, which the
 * format and validation helpers use. ToInspectionData stores each formatted value under the
 * property name, or under the attribute's Name when one is set.
 */
using System;
using System.Reflection;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020
{
    internal class Gemini2020NodeObservation
    {
        [Gemini2020ExportOptions(Gemini2020Type.Float, 4, false, numberOfDecimals: 2)]
        public double? Distance { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 2)]
        public string Placement { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 8)]
        public string Observation { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 6, false, numberOfDecimals: 2)]
        public double? MeasuredValue { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 2)]
        public string MeasuredAccuracy { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Float, 6, false, numberOfDecimals: 2)]
        public double? MeasuredValue2 { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 50)]
        public string Characterization { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 5)]
        public string ClockPos { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.Integer, 3)]
        public int? Rank { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 100)]
        public string Photo { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 8)]
        public string VideoPos { get; set; }

        [Gemini2020ExportOptions(Gemini2020Type.String, 4000)]
        public string Comment { get; set; }

        /// <summary>
        /// Unlike the node inspection, the result is indexed directly instead of through a Data
        /// member. As there, the last export attribute found on a property wins. A property without
        /// one is stored under its own name and formatted with null options.
        /// </summary>
        public Exchange.Gemini.Entities.ObservationsData ToInspectionData()
        {
            Exchange.Gemini.Entities.ObservationsData data = new Exchange.Gemini.Entities.ObservationsData();
            foreach (var value in this.GetType().GetProperties())
            {
                Gemini2020ExportOptions options = null;
                foreach (var attr in value.GetCustomAttributes(true))
                {
                    options = (attr as Gemini2020ExportOptions) ?? options;
                }
                data[options?.Name ?? value.Name] = Gemini2020FormatHelper.Format(value.GetValue(this), options);
            }
            return data;
        }
    }
}
