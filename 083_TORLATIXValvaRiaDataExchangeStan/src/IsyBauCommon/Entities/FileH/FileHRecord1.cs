/*
 * First record of the H file, an 80-column header line. It holds the start date, city and
 * operator, plus the list of section records.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH
{
    using Base.Common;

    public class FileHRecord1 : BaseRecord
    {
        /// <summary>
        /// The attribute numbers read as start column and width: OperatorName starts at 45 with
        /// width 36 and ends at 45 + 36 - 1 = 80, the length passed here.
        /// </summary>
        public FileHRecord1() : base(80)
        {
        }

        public List<FileHRecord2> Sections { get; set; }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "HI";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 1;

        /// <summary>
        /// Ten columns in day.month.year form, for example 05.03.2017.
        /// </summary>
        [TextSpecificSize(5, 10, @"dd.MM.yyyy", CommonExtensions.Align.Left)]
        public DateTime? StartDate { get; set; }

        [TextSpecificSize(15, 30)]
        public string CityName { get; set; }

        [TextSpecificSize(45, 36)]
        public string OperatorName { get; set; }
    }
}
