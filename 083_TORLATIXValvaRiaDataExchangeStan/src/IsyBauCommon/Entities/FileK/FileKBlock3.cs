/*
 * KT block of the K file, a wrapper around one 36-column record. That record holds an object
 * number and per-object values for population density, water consumption, hourly mean and
 * extraneous water content.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK
{
    public class FileKBlock3
    {
        public FileKBlock3Record1 Record1 { get; set; }
    }

    public class FileKBlock3Record1 : BaseRecord
    {
        /// <summary>
        /// ObjectNumber starts at column 6, so column 5 after the record number stays blank.
        /// ExtraneousWaterContent ends at 30 + 7 - 1 = 36, matching this length.
        /// </summary>
        public FileKBlock3Record1() : base(36)
        {
        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "KT";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 1;

        [TextSpecificSize(6, 5)]
        public string ObjectNumber { get; set; }

        [TextSpecificSize(12, 6, @"{0:F2}", CommonExtensions.Align.Right)]
        public decimal? PopulationDensity { get; set; }

        [TextSpecificSize(18, 6, @"{0:F2}", CommonExtensions.Align.Right)]
        public decimal? WaterConsumption { get; set; }

        [TextSpecificSize(24, 5, @"{0:F2}", CommonExtensions.Align.Right)]
        public decimal? HourMean { get; set; }

        [TextSpecificSize(30, 7, @"{0:F2}", CommonExtensions.Align.Right)]
        public decimal? ExtraneousWaterContent { get; set; }
    }
}
