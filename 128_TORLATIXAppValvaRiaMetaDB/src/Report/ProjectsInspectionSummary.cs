/*
 * Summarises one day's inspections per project. AddInspection adds each row's section count and
 * length to a counter for its ProjectId. It then rebuilds the report properties from all counters,
 * joining the per-project values with a slash and summing the totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class ProjectsInspectionSummary
    {
        // Internal object to hold info about video clips and other not needed info
        private Dictionary<Guid, InternalCountersWrapper> _internalDictionary
            = new Dictionary<Guid, InternalCountersWrapper>();

        public ProjectsInspectionSummary(DateTime inspectionDateTime)
        {
            // Time of day is dropped so the date matches the binding's day key.
            InspectionDate = inspectionDateTime.Date;
        }

        public DateTime InspectionDate { get; set; }

        public string Sectinons { get; set; }

        public string InspectedLenghts { get; set; }

        public string VideoRefs { get; set; }

        // Properties
        public int SectionsCount { get; set; }

        public decimal InspectedLenght { get; set; }

        public void AddInspection(InspectionData mainObject)
        {
            if (!_internalDictionary.TryGetValue(mainObject.ProjectId, out var counter))
            {
                counter = new InternalCountersWrapper();
                _internalDictionary.Add(mainObject.ProjectId, counter);
            }

            counter.SectionCounter += 1;
            counter.InspectionLength += mainObject.InspectionLenght;
            // Only the last video reference added for a project is kept.
            counter.VideoRef = mainObject.VideoRef;

            // Recalculate collection for report binding
            RebuildProperties();
        }

        private void RebuildProperties()
        {
            // All three strings enumerate the same dictionary, so their positions match. Projects
            // with 2 sections over length 10 and 1 section over length 4 give Sectinons 2/1,
            // InspectedLenghts 10/4, SectionsCount 3 and InspectedLenght 14.
            Sectinons = string.Join("/", _internalDictionary.Values.Select(i => i.SectionCounter));
            InspectedLenghts = string.Join("/", _internalDictionary.Values.Select(i => i.InspectionLength));
            VideoRefs = string.Join("/", _internalDictionary.Values.Select(i => i.VideoRef));
            SectionsCount = _internalDictionary.Values.Sum(i => i.SectionCounter);
            InspectedLenght = _internalDictionary.Values.Sum(i => i.InspectionLength);
        }

        private class InternalCountersWrapper
        {
            public int SectionCounter { get; set; }

            public decimal InspectionLength { get; set; }

            public string VideoRef { get; set; }
        }
    }
}
