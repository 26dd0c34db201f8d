/*
 * Models the S file as a list of inspections, each holding nodes, each holding observation
 * records, and collects their validation warnings. All three record classes share the SI title and
 * tell themselves apart by the constant RecordNumber 1, 2 and 3. The child lists on a parent
 * record carry no TextSpecificSize position themselves. Validate walks the tree depth-first, so an
 * inspection's warnings come before its nodes' warnings, and each node's warnings come before its
 * observations' warnings.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS
{
    public class FileS : IsyBauFileBase
    {
        public override string FileType
        {
            get { return "S"; }
        }

        public List<FileSRecord1> Inspections { get; set; }

        public override IEnumerable<string> Validate()
        {
            List<string> result = new List<string>();

            if (Inspections != null)
            {
                Inspections.ForEach(i =>
                {
                    result.AddRange(i.Warnings);

                    // Nodes may be null, as may Observations.
                    i.Nodes?.ForEach(s =>
                    {
                        result.AddRange(s.Warnings);

                        if (s.Observations != null)
                        {
                            s.Observations.ForEach(o =>
                            {
                                result.AddRange(o.Warnings);
                            });
                        }

                    });
                });
            }

            // With no inspections the result is an empty list, not null.
            return result;
        }
    }

    public class FileSRecord1 : BaseRecord
    {
        public FileSRecord1() : base(80)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "SI"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber { get { return 1; } }
        /// <summary>
        /// The dd.MM.yyyy pattern gives exactly ten characters, filling the field. CityName and
        /// OperatorName then run from 15 to 80.
        /// </summary>
        [TextSpecificSize(5, 10, "dd.MM.yyyy", CommonExtensions.Align.Left)]
        public DateTime? StartDate { get; set; }
        [TextSpecificSize(15, 30, CommonExtensions.Align.Left)]
        public string CityName { get; set; }
        [TextSpecificSize(45, 36, CommonExtensions.Align.Left)]
        public string OperatorName { get; set; }

        public List<FileSRecord2> Nodes { get; set; }
    }

    public class FileSRecord2 : BaseRecord
    {
        /// <summary>
        /// This record is only 23 long: its last field, RateManual, sits at column 23, and 23 is
        /// the length passed to the base constructor.
        /// </summary>
        public FileSRecord2() : base(23)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "SI"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber { get { return 2; } }
        [TextSpecificSize(5, 10, CommonExtensions.Align.Left)]
        public string NodeKey { get; set; }
        [TextSpecificSize(15, 7, CommonExtensions.Align.Left)]
        public string Protection { get; set; }
        [TextSpecificSize(22, 1, CommonExtensions.Align.Left)]
        public int? Rate { get; set; }
        [TextSpecificSize(23, 1, CommonExtensions.Align.Left)]
        public int? RateManual { get; set; }

        public List<FileSRecord3> Observations { get; set; }

    }

    public class FileSRecord3 : BaseRecord
    {
        public FileSRecord3() : base(80)
        {

        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title { get { return "SI"; } }
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber { get { return 3; } }
        /// <summary>
        /// NodeKey covers columns 5 to 14 and ObservationValue starts at 16, so column 15 belongs
        /// to no property.
        /// </summary>
        [TextSpecificSize(5, 10, CommonExtensions.Align.Left)]
        public string NodeKey { get; set; }
        [TextSpecificSize(16, 4, CommonExtensions.Align.Left)]
        public string ObservationValue { get; set; }
        [TextSpecificSize(20, 1, CommonExtensions.Align.Left)]
        public string Char1 { get; set; }
        [TextSpecificSize(21, 60, CommonExtensions.Align.Left)]
        public string Remarks { get; set; }
    }
}
