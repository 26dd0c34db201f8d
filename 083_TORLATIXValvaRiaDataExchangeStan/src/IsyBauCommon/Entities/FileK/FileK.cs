/*
 * Models the fixed-width "K" exchange file. A FileK holds lists of node blocks, section blocks and
 * a third block type, and each block groups up to three line records derived from BaseRecord. Each
 * record class declares its line layout with TextSpecificSize attributes on its properties: a
 * constant two-letter title and record number come first, and the line length is passed to the
 * base constructor. Validate walks the lists and merges the Warnings of every record that is
 * present into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK
{
    public class FileK : IsyBauFileBase
    {
        public override string FileType => "K";
        
        /// <summary>
        /// Node blocks, one per node. Each of the three records in a block carries its own NodeKey
        /// column.
        /// </summary>
        public List<FileKBlock1> Nodes { get; set; }
        public List<FileKBlock2> Sections { get; set; }
        public List<FileKBlock3> FileKBlock3 { get; set; }

        /// <summary>
        /// Warnings are grouped by record type, not by block. With nodes A and B the order is
        /// A.Record1, B.Record1, A.Record2, B.Record2, A.Record3, B.Record3, and Sections then
        /// follow the same pattern. A null list or a null record adds nothing, so a FileK with no
        /// lists set returns an empty list.
        /// </summary>
        public override IEnumerable<string> Validate()
        {
            var result = new List<string>();
            if (Nodes != null)
            {
                Nodes.Where(x => x.Record1 != null).ForEach(x => result.AddRange(x.Record1.Warnings));
                Nodes.Where(x => x.Record2 != null).ForEach(x => result.AddRange(x.Record2.Warnings));
                Nodes.Where(x => x.Record3 != null).ForEach(x => result.AddRange(x.Record3.Warnings));
            }
            if (Sections != null)
            {
                Sections.Where(x => x.Record1 != null).ForEach(x => result.AddRange(x.Record1.Warnings));
                Sections.Where(x => x.Record2 != null).ForEach(x => result.AddRange(x.Record2.Warnings));
                Sections.Where(x => x.Record3 != null).ForEach(x => result.AddRange(x.Record3.Warnings));
            }
            if (FileKBlock3 != null)
            {
                // Only Record1 is read for this block type.
                FileKBlock3.Where(x => x.Record1 != null).ForEach(x => result.AddRange(x.Record1.Warnings));
            }
            return result;
        }
    }

    /// <summary>
    /// Groups the three KS lines of one node. Any of them may be null, and Validate skips those.
    /// </summary>
    public class FileKBlock1
    {
        public FileKBlock1Record1 Record1 {  get; set; }
        public FileKBlock1Record2 Record2 { get; set; }
        public FileKBlock1Record3 Record3 { get; set; }
    }

    /// <summary>
    /// First KS line: node key, coordinates and status. In each attribute the first number is read
    /// as the start column and the second as the width. The title takes columns 1–2 and the record
    /// number 3–4, so the node key starts at 5 (3 + 2).
    /// </summary>
    public class FileKBlock1Record1 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "KS";
        /// <summary>
        /// The number is right-aligned in two columns, so record 1 is written with a leading blank,
        /// giving "KS 1" at the start of the line.
        /// </summary>
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 1;
        [TextSpecificSize(5, 10)]
        public string NodeKey { get; set; }
        [TextSpecificSize(15, 10)]
        public string OldNodeKey { get; set; }
        /// <summary>
        /// Three decimals in eleven columns: a value such as 1234567.891 fills the field exactly.
        /// </summary>
        [TextSpecificSize(25, 11, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? PointX { get; set; }
        [TextSpecificSize(36, 11, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? PointY { get; set; }
        [TextSpecificSize(47, 1)]
        public int? PointXyAcc { get; set; }
        /// <summary>
        /// Eight columns with three decimals leave room for a value such as 1234.567.
        /// </summary>
        [TextSpecificSize(49, 8, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? PointZ { get; set; }
        [TextSpecificSize(57, 1)]
        public int? PointZAcc { get; set; }
        [TextSpecificSize(59, 1)]
        public int? Status { get; set; }
        [TextSpecificSize(61, 20)]
        public string Remarks { get; set; }
        /// <summary>
        /// Line length 80, where Remarks ends (61 + 20 − 1 = 80).
        /// </summary>
        public FileKBlock1Record1() : base(80)
        {

        }
    }


    public class FileKBlock1Record2 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "KS";
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 2;
        [TextSpecificSize(5, 10)]
        public string NodeKey { get; set; }
        [TextSpecificSize(15, 2)]
        public string CoverShape { get; set; }
        [TextSpecificSize(17, 1)]
        public string CoverClass { get; set; }
        /// <summary>
        /// Size fields use two decimals in five columns, for example 12.50.
        /// </summary>
        [TextSpecificSize(18, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? CoverSize2 { get; set; }
        [TextSpecificSize(23, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? CoverSize1 { get; set; }
        [TextSpecificSize(28, 1)]
        public string ShachtShape { get; set; }
        [TextSpecificSize(29, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? ShachtSize2 { get; set; }
        [TextSpecificSize(34, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? ShachtSize1 { get; set; }
        [TextSpecificSize(39, 1)]
        public string ShachtHasCone { get; set; }
        [TextSpecificSize(40, 1)]
        public string ChannelShape { get; set; }
        [TextSpecificSize(41, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? ChannelSize2 { get; set; }
        [TextSpecificSize(46, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? ChannelSize1 { get; set; }
        [TextSpecificSize(51, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? ChannelHeight { get; set; }
        [TextSpecificSize(56, 8, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? ChannelDepthTo { get; set; }
        [TextSpecificSize(64, 1)]
        public int? ChannelRingCount { get; set; }
        [TextSpecificSize(65, 2, CommonExtensions.Align.Right)]
        public int? EntryCount { get; set; }
        /// <summary>
        /// The yyyy format keeps only the year of the date, in four columns.
        /// </summary>
        [TextSpecificSize(67, 4, "yyyy")]
        public DateTime? ConstructionDate { get; set; }
        [TextSpecificSize(71, 10)]
        public string Remarks { get; set; }
        public FileKBlock1Record2() : base(80)
        {

        }
    }


    public class FileKBlock1Record3 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "KS";
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 3;
        [TextSpecificSize(5, 10)]
        public string NodeKey { get; set; }
        [TextSpecificSize(15, 4)]
        public string ShachtMaterial { get; set; }
        [TextSpecificSize(20, 4)]
        public string CoverMaterial { get; set; }
        [TextSpecificSize(25, 4)]
        public string ChannelMaterial { get; set; }
        [TextSpecificSize(30, 4)]
        public string ChannelStepMaterial { get; set; }
        [TextSpecificSize(35, 1)]
        public int? ShachtClass { get; set; }
        [TextSpecificSize(36, 1)]
        public string EasyEntry { get; set; }
        [TextSpecificSize(38, 7)]
        public string Protection { get; set; }
        [TextSpecificSize(46, 1)]
        public string ShachtHasPlate { get; set; }
        [TextSpecificSize(47, 1)]
        public string CoverHasPlate { get; set; }
        [TextSpecificSize(48, 1)]
        public int? ChannelGully { get; set; }
        /// <summary>
        /// Line length 48 matches the last field, ChannelGully, which sits in column 48.
        /// </summary>
        public FileKBlock1Record3() : base(48)
        {

        }
    }

    /// <summary>
    /// Section blocks mirror the node blocks, with three optional records each.
    /// </summary>
    public class FileKBlock2
    {
        public FileKBlock2Record1 Record1 { get; set; }
        public FileKBlock2Record2 Record2 { get; set; }
        public FileKBlock2Record3 Record3 { get; set; }
    }
}
