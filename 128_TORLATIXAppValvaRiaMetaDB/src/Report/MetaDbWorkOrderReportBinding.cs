/*
 * Collects filtered inspections into per-day summaries and then into calendar-month groups for the
 * report. OperatorName, OperatorExists, StartDate and EndDate must be set before the first
 * AddInspection call. AddInspection checks a row against the operator and date range and adds it
 * to the day summary in a sorted cache. It then recomputes the totals and the month grouping from
 * the whole cache, so the public values reflect every row accepted so far.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class MetaDbWorkOrderReportBinding
    {
        #region Private properties

        /// <summary>
        /// Keyed by calendar day without time. Sorting keeps the days ascending, so the month
        /// groups built from the cache come out in chronological order.
        /// </summary>
        private SortedDictionary<DateTime, ProjectsInspectionSummary> m_cache
            = new SortedDictionary<DateTime, ProjectsInspectionSummary>();

        #endregion

        #region Public Properties

        public string OperatorName { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public int SectionTotalCount { get; set; }

        public decimal InspectedTotalLenght { get; set; }

        internal bool OperatorExists { get; set; }

        /// <summary>
        /// Stays null until an inspection is accepted.
        /// </summary>
        public List<ProjectInspectionsWrapper> ProjectsInspepectionsCollection { get; private set; }

        #endregion

        public void AddInspection(InspectionData mainObject)
        {
            if (!CanAddInspection(mainObject))
            {
                return;
            }

            var key = mainObject.InspectionDate.Date;
            if (!m_cache.TryGetValue(key, out var value))
                m_cache.Add(key, value = new ProjectsInspectionSummary(key));

            value.AddInspection(mainObject);

            // Properties
            SectionTotalCount = m_cache.Values.Sum(x => x.SectionsCount);
            InspectedTotalLenght = m_cache.Values.Sum(x => x.InspectedLenght);

            // Dictionary grouping
            ProjectsInspepectionsCollection =
                m_cache.GroupBy(i => new { i.Key.Month, i.Key.Year }, i => i.Value)
                    .Select(i =>
                    {
                        // Each month's range is clipped to the filter range. For a filter from the
                        // 15th of one month to the 10th of the next at 23:59, the first group runs
                        // from the 15th to that month's last day, and the second from the 1st to
                        // the 10th at 23:59.
                        CalculateDateRangeForMonth(i.Key.Year, i.Key.Month, out var s, out var e);
                        return new ProjectInspectionsWrapper(i, s, e);
                    })
                    .ToList();
        }

        private void CalculateDateRangeForMonth(int year, int month, out DateTime start, out DateTime end)
        {
            var middleDate = new DateTime(year, month, 1);
            var daysInCurrentMonth = DateTime.DaysInMonth(middleDate.Year, middleDate.Month);
            var edgeDate = new DateTime(middleDate.Year, middleDate.Month, daysInCurrentMonth);

            // The later of the month's first day and StartDate.
            start = middleDate > StartDate
                ? middleDate
                : StartDate;

            // The earlier of the month's last day at midnight and EndDate.
            end = edgeDate < EndDate
                ? edgeDate
                : EndDate;
        }

        private bool CanAddInspection(InspectionData mainObject)
        {
            if (mainObject == null)
            {
                return false;
            }

            // A differing name is accepted only when the row's operator name is null or whitespace
            // and the report was started for no operator.
            if (mainObject.OperatorName != OperatorName)
            {
                if (!string.IsNullOrWhiteSpace(mainObject.OperatorName) || OperatorExists)
                {
                    return false;
                }
            }

            // The start bound is inclusive and the end bound exclusive: a row stamped exactly at
            // EndDate is dropped.
            if (StartDate > mainObject.InspectionDate || EndDate <= mainObject.InspectionDate)
            {
                return false;
            }

            return true;
        }
    }

    public class ProjectInspectionsWrapper
    {
        public DateTime From { get; }
        public DateTime To { get; }
        public List<ProjectsInspectionSummary> ProjectInspectionsByMonth { get; set; }

        public ProjectInspectionsWrapper(
            IEnumerable<ProjectsInspectionSummary> valuesByMonth,
            DateTime startDate,
            DateTime endDate)
        {
            From = startDate;
            To = endDate;

            ProjectInspectionsByMonth = valuesByMonth?.ToList();
        }
    }
}
