// Part of the missing TORLATIX.ValvaRia.MediaDistribution assembly, written from its callers (see Entities/ShowInfoFlags.cs).
using System;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.MediaDistribution
{
    /// <summary>
    /// The media files of a distribution, one FileItem per media record of a section or node inspection.
    /// </summary>
    public class MediaSet
    {
        /// <summary>
        /// One media record with the names it is distributed under and the business objects its new file name is composed from.
        /// </summary>
        public class FileItem
        {
            public Guid ObjectPK { get; set; }

            /// <summary>"Section" or "Node".</summary>
            public string ObjectType { get; set; }

            public string ObjectName { get; set; }

            public string InspectionName { get; set; }

            public string JobName { get; set; }

            public string Location1 { get; set; }

            public string Location2 { get; set; }

            public BaseObjects[] DataObjects { get; set; }
        }
    }
}
