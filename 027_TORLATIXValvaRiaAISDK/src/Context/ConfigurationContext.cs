/*
 * Holds the user's scan settings: unit, pipe diameter, mode, detection flags, intervals,
 * calibration ROIs, catalog, engine and debug flag. Defaults come from the property initializers
 * and the constructor. CommandFactory reads PipeDiameter and the two intervals to build the broker
 * setup commands. MQController refuses frames while CatalogName is null or empty.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    [Serializable]
    public class ConfigurationContext
    {
        public string Unit { get; set; } = "m";
        public double PipeDiameter { get; set; } = 1.0;
        public ConfigurationContext()
        {
            Mode = MODE.LIVE;
            DistanceDetectionEnabled = false;
            AreaLossInterval = 5;
            WaterLevelInterval = 5;
            CatalogName = "unkown";
            FractionalROI = null;
            IntegerROI = null;
            DebugMode = false;
            AverageProcessedTimeInMS = 200;
        }

        public decimal WaterLevelDistanceThreshold { get; set; }

        public bool AutomaticWaterLevelDetection { get; set; }

        public bool MustShutdownAIBroker { get; set; }
        public bool DebugMode { get; set; }
        public MODE Mode { get; set; }
        public bool DistanceDetectionEnabled { get; set; }

        public List<ROI> FractionalROI { get; set; }
        public List<ROI> IntegerROI { get; set; }

        public int AreaLossInterval { get; set; }
        public int WaterLevelInterval { get; set; }

        public string CatalogName { get; set; }
        public int AverageProcessedTimeInMS { get; set; }
        public AI_ENGINE Engine { get; set; }

        /// <summary>
        /// Calibration counts as present only when both ROI lists are set; a single list is not
        /// enough.
        /// </summary>
        public bool HasROIs
        {
            get
            {
                return (FractionalROI != null && IntegerROI != null);
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Numbers use the current culture's default formatting. The ROI coordinates below use
            // F2, so 0.126 prints as 0.13.
            sb.AppendFormat("{0}, distance = {1}, dia = {2}, wl = {3}, area = {4}", "LIVE", DistanceDetectionEnabled, PipeDiameter, WaterLevelInterval, AreaLossInterval);
            if (FractionalROI != null)
            {
                sb.Append("[");
                // Every ROI in the list must have non-null First and Last points, or formatting
                // throws.
                foreach (var rois in FractionalROI)
                {
                    sb.AppendFormat(", fRoi = [{0:F2}, {1:F2}], [{2:F2}, {3:F2}]", rois.First.X, rois.First.Y,
                                                rois.Last.X, rois.Last.Y);
                }
                sb.Append("]");
            }
            if (IntegerROI != null)
            {
                sb.Append("[");
                foreach (var rois in IntegerROI)
                {
                    sb.AppendFormat(", iRoi = [{0:F2}, {1:F2}], [{2:F2}, {3:F2}]", rois.First.X, rois.First.Y,
                                                rois.Last.X, rois.Last.Y);
                }
                sb.Append("]");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clearing both lists makes HasROIs false.
        /// </summary>
        public void ResetCalibration()
        {
            this.FractionalROI = null;
            this.IntegerROI = null;
        }

    }
}
