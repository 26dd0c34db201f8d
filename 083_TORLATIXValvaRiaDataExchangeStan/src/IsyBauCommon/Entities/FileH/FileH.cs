/*
 * Root object of the H fixed-width file. It holds a list of inspection records, and each
 * inspection holds sections with optional details and observations. Validate gathers the warnings
 * from all these levels into one flat list.
 */
using System.Collections.Generic;

using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH
{
    public class FileH : IsyBauFileBase
    {
        public List<FileHRecord1> Inspections { get; set; }

        public override string FileType => "H";

        /// <summary>
        /// Walks the tree depth first, so warnings come out in this order: the inspection, then
        /// each section, then its details, then its observations. A null Inspections list gives an
        /// empty list, not null.
        /// </summary>
        public override IEnumerable<string> Validate()
        {
            var result = new List<string>();

            if (this.Inspections != null)
            {
                this.Inspections.ForEach(i =>
                {
                    result.AddRange(i.Warnings);
                    // Sections is null-checked, like the deeper levels.
                    i.Sections?.ForEach(s =>
                    {
                        result.AddRange(s.Warnings);

                        if (s.SectionDetails != null)
                        {
                            result.AddRange(s.SectionDetails.Warnings);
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

            return result;
        }
    }
}
