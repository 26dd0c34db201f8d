/*
 * Third H record, an 80-column line for one inspected section. It holds the section's end nodes,
 * profile size and shape, material, method, direction, inspected length and rating. The fields are
 * placed by column through attributes, with the numeric ones right-aligned and several
 * single-column gaps left between them.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH
{
    using Base.Common;

    public class FileHRecord3 : BaseRecord
    {
        public FileHRecord3() : base(80)
        {
        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "HI";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 3;

        [TextSpecificSize(5, 10)]
        public string SectionKey { get; set; }

        [TextSpecificSize(15, 10)]
        public string FromNodeKey { get; set; }

        [TextSpecificSize(25, 10)]
        public string ToNodeKey { get; set; }

        /// <summary>
        /// ToNodeKey ends at column 34, so columns 35 to 38 stay unused before the profile shape.
        /// </summary>
        [TextSpecificSize(39, 2, CommonExtensions.Align.Right)]
        public int? ProfilShape { get; set; }

        [TextSpecificSize(41, 4, CommonExtensions.Align.Right)]
        public int? ProfilHeight { get; set; }

        [TextSpecificSize(45, 4, CommonExtensions.Align.Right)]
        public int? ProfilWidth { get; set; }

        [TextSpecificSize(49, 4)]
        public string Material { get; set; }

        [TextSpecificSize(53, 7)]
        public string Protection { get; set; }

        [TextSpecificSize(61, 1)]
        public int? Method { get; set; }

        [TextSpecificSize(63, 1)]
        public string Direction { get; set; }

        /// <summary>
        /// Two decimals in six columns, so a value such as 123.45 fills the field exactly.
        /// </summary>
        [TextSpecificSize(65, 6, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? InspectedLength { get; set; }

        [TextSpecificSize(72, 3)]
        public string VideoTape { get; set; }

        [TextSpecificSize(78, 1)]
        public int? Rate { get; set; }

        /// <summary>
        /// The last column of the 80-character line. Column 79, between Rate and RateManual, is
        /// unused.
        /// </summary>
        [TextSpecificSize(80, 1)]
        public int? RateManual { get; set; }
    }
}
