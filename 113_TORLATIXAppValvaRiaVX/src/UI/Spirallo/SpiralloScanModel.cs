using System;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// ToF measurement model class
    /// </summary>
    public class SpiralloScanModel
    {
        /// <summary>
        /// Date of start TOF measurement
        /// </summary>
        public DateTime DateOfStart;
        /// <summary>
        /// File where to save TOF measurement file
        /// </summary>
        public string FileName;
        /// <summary>
        /// State of TOF measurement
        /// </summary>
        /// <see cref="SpiralloScanState" />
        public SpiralloScanState State;
        /// <summary>
        /// Inspection key
        /// </summary>
        public Guid InspectionFK;
        /// <summary>
        /// Key of TOF measurement
        /// </summary>
        public Guid PK;
    }
}
