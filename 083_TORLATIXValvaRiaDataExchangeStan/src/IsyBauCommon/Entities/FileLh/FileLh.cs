/*
 * Describes the LH file type and gathers validation warnings from its nested inspection tree.
 * Validate walks each inspection, then each of its laterals, then each lateral's detail record and
 * its observations, and appends every object's Warnings to one list in that depth-first order. A
 * null list or detail record is skipped rather than reported.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh
{
    public class FileLh : IsyBauFileBase
    {
        public override string FileType
        {
            get { return "LH"; }
        }

        public List<FileLhRecord1> Inspections { get; set; }

        public override IEnumerable<string> Validate()
        {
            List<string> result = new List<string>();

            if (Inspections != null)
            {
                Inspections.ForEach(i =>
                {
                    result.AddRange(i.Warnings);

                    // Laterals is null-checked, like LateralDetails and Observations, so an
                    // inspection with no Laterals list is skipped here.
                    i.Laterals?.ForEach(s =>
                    {
                        result.AddRange(s.Warnings);

                        if (s.LateralDetails != null)
                        {
                            result.AddRange(s.LateralDetails.Warnings);
                        }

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

            // When Inspections is null the result is an empty list, not null.
            return result;
        }
    }
}
