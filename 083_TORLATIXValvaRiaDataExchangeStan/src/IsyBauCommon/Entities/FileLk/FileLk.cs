/*
 * Models the LK file as two lists of two-record blocks, one for access points and one for
 * laterals, and gathers their validation warnings. Each record class maps its properties to fixed
 * positions through TextSpecificSize attributes. Its Title and RecordNumber getters are constant,
 * so the class alone sets the record kind, while both records of a block carry the same key.
 * Validate only reads the Warnings each record exposes, and it skips null block lists and null
 * records inside a block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk
{
    public class FileLk : IsyBauFileBase
    {
        public override string FileType
        {
            get { return "LK"; }
        }

        public List<FileLkBlock1> AccessPoints { get; set; }
        public List<FileLkBlock2> Laterals { get; set; }

        /// <summary>
        /// Warnings are grouped by record kind, not by block: all access-point Record1 warnings,
        /// then all access-point Record2 warnings, then the same two passes over the laterals. With
        /// blocks A and B this yields A1, B1, A2, B2.
        /// </summary>
        public override IEnumerable<string> Validate()
        {
            List<string> result = new List<string>();

            if (AccessPoints != null)
            {
                AccessPoints.Where(x => x.Record1 != null).ForEach(x =>
                {
                    result.AddRange(x.Record1.Warnings);
                });
                AccessPoints.Where(x => x.Record2 != null).ForEach(x =>
                {
                    result.AddRange(x.Record2.Warnings);
                });
            }

            if (Laterals != null)
            {
                Laterals.Where(x => x.Record1 != null).ForEach(x =>
                {
                    result.AddRange(x.Record1.Warnings);
                });
                Laterals.Where(x => x.Record2 != null).ForEach(x =>
                {
                    result.AddRange(x.Record2.Warnings);
                });
            }

            return result;
        }  
    }

    /// <summary>
    /// Pairs the two access-point records; either may be null, and Validate then skips it.
    /// </summary>
    public class FileLkBlock1
    {
        public FileLkBlock1Record1 Record1 { get; set; }
        public FileLkBlock1Record2 Record2 { get; set; }
    }
    public class FileLkBlock1Record1 : BaseRecord
    { 
        /// <summary>
        /// The first two attribute arguments chain as column and width: 1+2 = 3, 3+2 = 5 and 5+14 =
        /// 19. The last field ends at 77+4-1 = 80, the length passed to the base constructor.
        /// </summary>
        public FileLkBlock1Record1() : base(80)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "AP"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber {
            get { return 1; } }
        [TextSpecificSize(5, 14, CommonExtensions.Align.Left)]
        public string AccessPointKey { get; set; }
        [TextSpecificSize(19, 14, CommonExtensions.Align.Left)]
        public string OldAccessPointKey { get; set; }
        /// <summary>
        /// With three decimals, 11 columns fit values up to 1234567.891. No property claims columns
        /// 33 to 39 or the single columns 51, 63, 72, 74 and 76 between the coordinate fields.
        /// </summary>
        [TextSpecificSize(40, 11, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? PointX { get; set; }
        [TextSpecificSize(52, 11, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? PointY { get; set; }
        /// <summary>
        /// PointZ gets only 8 columns, so with F3 it fits values up to 9999.999.
        /// </summary>
        [TextSpecificSize(64, 8, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? PointZ { get; set; }
        [TextSpecificSize(73, 1, CommonExtensions.Align.Left)]
        public int? PointXyAcc { get; set; }
        [TextSpecificSize(75, 1, CommonExtensions.Align.Left)]
        public int? PointZAcc { get; set; }
        /// <summary>
        /// The yyyy pattern writes only the year of the date into its four columns.
        /// </summary>
        [TextSpecificSize(77, 4, "yyyy", CommonExtensions.Align.Left)]
        public DateTime? ConstructionDate { get; set; }
    }

    public class FileLkBlock1Record2 : BaseRecord
    {
        public FileLkBlock1Record2() : base(80)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "AP"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber { get { return 2; } }
        [TextSpecificSize(5, 14, CommonExtensions.Align.Left)]
        public string AccessPointKey { get; set; }
        [TextSpecificSize(19, 2, CommonExtensions.Align.Left)]
        public string PunktObjekt { get; set; }
        /// <summary>
        /// Remarks runs from 21 to 21+60-1 = 80, the end of the record.
        /// </summary>
        [TextSpecificSize(21, 60, CommonExtensions.Align.Left)]
        public string Remarks { get; set; }

    }


    public class FileLkBlock2
    {
        public FileLkBlock2Record1 Record1 { get; set; }
        public FileLkBlock2Record2 Record2 { get; set; }
    }
    public class FileLkBlock2Record1 : BaseRecord
    {
        public FileLkBlock2Record1() : base(80)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "AL"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber { get { return 1; } }
        [TextSpecificSize(5, 14, CommonExtensions.Align.Left)]
        public string LateralKey { get; set; }
        [TextSpecificSize(19, 14, CommonExtensions.Align.Left)]
        public string FromNodeKey { get; set; }
        [TextSpecificSize(33, 14, CommonExtensions.Align.Left)]
        public string ToNodeKey { get; set; }
        [TextSpecificSize(47, 8, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? FromNodeDepth { get; set; }
        [TextSpecificSize(55, 8, "{0:F3}", CommonExtensions.Align.Right)]
        public decimal? ToNodeDepth { get; set; }
        [TextSpecificSize(63, 4, CommonExtensions.Align.Right)]
        public int? Diameter { get; set; }
        /// <summary>
        /// Length is written with two decimals in five columns, e.g. 12.34. It ends at column 71,
        /// and State starts at 74, so columns 72 and 73 belong to no property.
        /// </summary>
        [TextSpecificSize(67, 5, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? Length { get; set; }
        [TextSpecificSize(74, 1, CommonExtensions.Align.Left)]
        public int? State { get; set; }
        [TextSpecificSize(75, 4, CommonExtensions.Align.Left)]
        public string Material { get; set; }
        [TextSpecificSize(79, 2, CommonExtensions.Align.Right)]
        public int? WasteWaterType { get; set; }
    }

    public class FileLkBlock2Record2 : BaseRecord
    {
        public FileLkBlock2Record2() : base(80)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "AL"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber { get { return 2; } }
        [TextSpecificSize(5, 14, CommonExtensions.Align.Left)]
        public string LateralKey { get; set; }
        /// <summary>
        /// ConstructionDate takes columns 19 to 22. Columns 23 to 25 belong to no property, and
        /// Remarks fills 26 to 80.
        /// </summary>
        [TextSpecificSize(19, 4, "yyyy", CommonExtensions.Align.Left)]
        public DateTime? ConstructionDate { get; set; }
        [TextSpecificSize(26, 55, CommonExtensions.Align.Left)]
        public string Remarks { get; set; }
    }
}
