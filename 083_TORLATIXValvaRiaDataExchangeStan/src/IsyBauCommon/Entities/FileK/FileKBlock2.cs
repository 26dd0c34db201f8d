/*
 * Fixed-width records of the KH block of the K file. The first holds a section's nodes, depths,
 * profile and length, the second its state, material, year, street and ground conditions, and the
 * third its drainage areas and constant inflows. Each class passes its line length to the base and
 * maps its properties to column ranges through attributes. The constant title KH and record
 * numbers 1 to 3 fill the first four columns of each line.
 */
using System;

using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK
{
    /// <summary>
    /// The line length 80 ends with Length at 74 + 7 - 1. Column 73 is left blank.
    /// </summary>
    public class FileKBlock2Record1 : BaseRecord
    {
        public FileKBlock2Record1() : base(80)
        {
        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "KH";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 1;

        [TextSpecificSize(5, 10)]
        public string SectionKey { get; set; }

        [TextSpecificSize(15, 10)]
        public string OldSectionKey { get; set; }

        [TextSpecificSize(25, 10)]
        public string FromNodeKey { get; set; }

        [TextSpecificSize(35, 10)]
        public string ToNodeKey { get; set; }

        /// <summary>
        /// Three decimals in eight columns, for example 1234.567 fills all eight.
        /// </summary>
        [TextSpecificSize(45, 8, @"{0:F3}", CommonExtensions.Align.Right)]
        public decimal? FromNodeDepth { get; set; }

        [TextSpecificSize(53, 8, @"{0:F3}", CommonExtensions.Align.Right)]
        public decimal? ToNodeDepth { get; set; }

        /// <summary>
        /// The single-digit accuracy levels for the two nodes sit next to each other in columns 61
        /// and 62.
        /// </summary>
        [TextSpecificSize(61, 1)]
        public int? FromNodeHeightAccuracyLevel { get; set; }

        [TextSpecificSize(62, 1)]
        public int? ToNodeHeightAccuracyLevel { get; set; }

        [TextSpecificSize(63, 2, CommonExtensions.Align.Right)]
        public int? Shape { get; set; }

        [TextSpecificSize(65, 4, CommonExtensions.Align.Right)]
        public decimal? Height { get; set; }

        [TextSpecificSize(69, 4, CommonExtensions.Align.Right)]
        public int? Width { get; set; }

        /// <summary>
        /// Two decimals in seven columns, for example 1234.56.
        /// </summary>
        [TextSpecificSize(74, 7, @"{0:F2}", CommonExtensions.Align.Right)]
        public decimal? Length { get; set; }
    }

    /// <summary>
    /// A shorter, 63-column line whose last field is GroundWater in column 63. Columns 20, 25 and
    /// 30 between the code fields belong to no property.
    /// </summary>
    public class FileKBlock2Record2 : BaseRecord
    {
        public FileKBlock2Record2() : base(63)
        {
        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "KH";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 2;

        [TextSpecificSize(5, 10)]
        public string SectionKey { get; set; }

        [TextSpecificSize(15, 1)]
        public int? State { get; set; }

        [TextSpecificSize(16, 2, CommonExtensions.Align.Left)]
        public string ChannelType { get; set; }

        [TextSpecificSize(18, 2, CommonExtensions.Align.Right)]
        public int? LiningType { get; set; }

        [TextSpecificSize(21, 4, CommonExtensions.Align.Left)]
        public string Material { get; set; }

        /// <summary>
        /// Only the year is kept, in four columns, for example 1998.
        /// </summary>
        [TextSpecificSize(26, 4, "yyyy", CommonExtensions.Align.Left)]
        public DateTime? ConstructionDate { get; set; }

        [TextSpecificSize(31, 30)]
        public string StreetName { get; set; }

        [TextSpecificSize(61, 1)]
        public int? ProtectionArea { get; set; }

        [TextSpecificSize(62, 1)]
        public int? SoilType { get; set; }

        [TextSpecificSize(63, 1)]
        public int? GroundWater { get; set; }
    }

    /// <summary>
    /// 80-column line of areas and inflows. Its numeric fields are left-aligned, unlike the
    /// right-aligned ones in the first record. Columns 39 to 45 after InclinationClass stay empty.
    /// </summary>
    public class FileKBlock2Record3 : BaseRecord
    {
        public FileKBlock2Record3() : base(80)
        {
        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "KH";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 3;

        [TextSpecificSize(5, 10, CommonExtensions.Align.Left)]
        public string SectionKey { get; set; }

        [TextSpecificSize(15, 5, CommonExtensions.Align.Left)]
        public string SeatingAreaNo { get; set; }

        /// <summary>
        /// Three decimals in six columns, so 12.345 fills the field exactly.
        /// </summary>
        [TextSpecificSize(20, 6, "F3", CommonExtensions.Align.Left)]
        public decimal? TotalHoldingArea { get; set; }

        [TextSpecificSize(26, 6, "F3", CommonExtensions.Align.Left)]
        public decimal? SupportSurface { get; set; }

        [TextSpecificSize(32, 6, "F3", CommonExtensions.Align.Left)]
        public decimal? AtticRoof { get; set; }

        [TextSpecificSize(38, 1)]
        public int? InclinationClass { get; set; }

        /// <summary>
        /// One decimal in five columns, for example 123.4. The seven inflow fields run back to back
        /// and end at 76 + 5 - 1 = 80.
        /// </summary>
        [TextSpecificSize(46, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantWasteWaterInflow { get; set; }

        [TextSpecificSize(51, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantExternalWaterInflow { get; set; }

        [TextSpecificSize(56, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantRainwaterInflow { get; set; }

        [TextSpecificSize(61, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantCommercialInflow { get; set; }

        [TextSpecificSize(66, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantDomesticInflow { get; set; }

        [TextSpecificSize(71, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantIndustrialInflow { get; set; }

        [TextSpecificSize(76, 5, "F1", CommonExtensions.Align.Left)]
        public decimal? ConstantDryWeatherInflow { get; set; }
    }
}
