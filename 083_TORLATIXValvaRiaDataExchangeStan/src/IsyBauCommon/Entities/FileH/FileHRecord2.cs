/*
 * Second H record, a 49-column line keyed by SectionKey and StreetName. It carries the section's
 * optional detail record and its list of observation records.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH
{
    using Base.Common;

    public class FileHRecord2 : BaseRecord
    {
        /// <summary>
        /// The length 49 matches StreetName ending at 20 + 30 - 1. Columns 15 to 19 between
        /// SectionKey and StreetName belong to no property.
        /// </summary>
        public FileHRecord2() : base(49)
        {
        }

        public FileHRecord3 SectionDetails { get; set; }

        public List<FileHRecord4> Observations { get; set; }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "HI";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 2;

        [TextSpecificSize(5, 10)]
        public string SectionKey { get; set; }

        [TextSpecificSize(20, 30)]
        public string StreetName { get; set; }
    }
}
