/*
 * Payloads for distance detection, mode and observation intervals, shaped for Newtonsoft.Json.
 * Only the three properties marked with JsonProperty get snake_case names; the rest keep their own
 * names.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Newtonsoft.Json;

    [Serializable]
    public class DistanceDetectionPayload
    {
        public DistanceDetectionPayload()
        {
            // A new payload reports "meter" unless unit is overwritten.
            unit = "meter";
        }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("filter_enabled")]
        public bool FilterEnabled { get; set; }

        [JsonProperty("auto_detect_rois")]
        public bool AutomaticDetection { get; set; }

        public string unit { get; set; }

        /// <summary>
        /// Each point is a double array, and ToString reads indices 0 and 1, so each needs at least
        /// two values.
        /// </summary>
        public List<List<double[]>> integer_rois { get; set; }

        public List<List<double[]>> fractional_rois { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("enabled = {0}, filter enable = {1}, ", Enabled, FilterEnabled);

            // ROIs are printed only when both lists exist. For example, integer_rois
            // [[[1,2],[3.456,4]]] gives "int roi = [[1.00, 2.00][3.46, 4.00]]", and "frac roi"
            // follows with no separator.
            if (integer_rois != null && fractional_rois != null)
            {
                builder.Append("int roi = [");
                foreach (var list in integer_rois)
                {
                    foreach (var roi in list)
                    {
                        builder.AppendFormat("[{0:F2}, {1:F2}]", roi[0], roi[1]);
                    }
                }
                builder.Append("]");
                builder.Append("frac roi = [");
                foreach (var list in fractional_rois)
                {
                    foreach (var roi in list)
                    {
                        builder.AppendFormat("[{0:F2}, {1:F2}]", roi[0], roi[1]);
                    }
                }
                builder.Append("]");
            }
            return builder.ToString();
        }
    }

    [Serializable]
    public class ModePayload
    {
        public string mode { get; set; }

        public override string ToString()
        {
            return mode;
        }
    }

    [Serializable]
    public class ObservationDetection
    {
        public int water_level_interval { get; set; }
        public int area_loss_interval { get; set; }

        public override string ToString()
        {
            return $"wl interval = {water_level_interval}, area loss interval = {area_loss_interval}";
        }
    }

}
