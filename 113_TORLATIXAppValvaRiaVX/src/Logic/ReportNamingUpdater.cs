/*
 * Rewrites the report numbers of section inspections in the user database according to a chosen
 * naming format, inside one database action. Each format walks the non-deleted inspections of
 * non-deleted sections, optionally limited to given section ids, in a fixed order: section type
 * descending, then section sort order, then inspection sort order. Each assigns numbers with a
 * running counter starting at 1 and then saves. The manhole-based formats share one routine that
 * resolves the node keys and passes them, the inspection and the counter to a format-specific
 * builder.
 */
using System.Linq;
using ValvaRia.Modules.Section.Model;
using ValvaRia.Modules.Section;
using TORLATIX.Core.ReportNaming;
using System;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public partial class ReportNamingUpdater
    {
        private readonly UserDatabase _userDatabase;

        public ReportNamingUpdater(UserDatabase userDatabase)
        {
            _userDatabase = userDatabase;
        }

        /// <summary>
        /// A null sectionIds renumbers every eligible inspection. The two plain-date formats throw
        /// ArgumentNullException inside the action when dateTime is missing, and the other formats
        /// ignore it. Any other format changes nothing.
        /// </summary>
        public void UpdateReportNumber(ReportNamingFormat reportNaming, Guid[] sectionIds = null, DateTime? dateTime = null)
        {
            _userDatabase.ExecuteAction(ctx =>
            {
                switch (reportNaming)
                {
                    case ReportNamingFormat.CombinedDateAndCounter:
                        if (!dateTime.HasValue)
                        {
                            throw new ArgumentNullException(nameof(dateTime), $"The date must be provided for {ReportNamingFormat.CombinedDateAndCounter}.");
                        }
                        UpdateReportNumberWithDate(ctx, sectionIds, dateTime.Value);
                        break;
                    case ReportNamingFormat.ManholesAndCombinedDateAndCounter:
                        if (!dateTime.HasValue)
                        {
                            throw new ArgumentNullException(nameof(dateTime), $"The date must be provided for {ReportNamingFormat.ManholesAndCombinedDateAndCounter}.");
                        }
                        UpdateReportNumberWithManholesAndDate(ctx, sectionIds, dateTime.Value);
                        break;
                    case ReportNamingFormat.ManholesAndCombinedInspectionDateAndCounter:
                        UpdateReportNumberWithManholesAndInspectionDate(ctx, sectionIds);
                        break;
                    case ReportNamingFormat.UpstreamManholeWithInspectionSortOrder:
                        UpdateReportNumberWithUpstreamManhole(ctx, sectionIds);
                        break;
                    default:
                        break;
                }
            });
        }

        private void UpdateReportNumberWithDate(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, Guid[]? sectionIds, DateTime dateTime)
        {
            var query = context.SECINSP
                .Join(context.SECTION,
                secinsp => secinsp.INS_Section_FK,
                section => section.OBJ_PK,
                (secinsp, section) => new { secinsp, section })
                .Where(i => i.secinsp.INS_Deleted == null && i.section.OBJ_Deleted == null)
                .OrderByDescending(i => i.section.OBJ_Type)
                .ThenBy(i => i.section.OBJ_SortOrder)
                .ThenBy(i => i.secinsp.INS_SortOrder)
                .Select(i => i.secinsp);

            if (sectionIds != null)
            {
                // Filtering after ordering keeps the sort, so the counter follows the same order
                // whether or not ids are given.
                query = query.Where(i => sectionIds.Contains(i.INS_Section_FK));
            }

            int counter = 1;
            // The counter runs across all matched inspections, not per section, so the third
            // inspection ends in 03 even if it belongs to a different section than the first.
            foreach (var secinspRow in query)
            {
                // The invariant culture keeps the date digits independent of the user's locale.
                // The "#00" format pads the counter to two digits but grows past 99, so 7 gives 07
                // and 123 gives 123.
                secinspRow.INS_RapportNumber = dateTime.ToString("ddMMyy", System.Globalization.CultureInfo.InvariantCulture) + counter.ToString("#00");
                counter++;
            }

            context.SaveChanges(false);
        }

        // "DownstreamMH UpstreamMH Date" + counter: the section's end nodes (from node upstream,
        // to node downstream) and the combined date and counter of UpdateReportNumberWithDate
        private void UpdateReportNumberWithManholesAndDate(WCUSEREntities context, Guid[]? sectionIds, DateTime dateTime)
        {
            UpdateReportNumberWithManholes(context, sectionIds, (down, up, insp, counter) =>
                down + " " + up + " " + dateTime.ToString("ddMMyy", System.Globalization.CultureInfo.InvariantCulture) + counter.ToString("#00"));
        }

        // "DownstreamMH UpstreamMH Inspection Date" + counter: as above with the inspection's own
        // start date; an inspection without a date keeps its number
        private void UpdateReportNumberWithManholesAndInspectionDate(WCUSEREntities context, Guid[]? sectionIds)
        {
            // The counter still advances for undated inspections, so a later dated inspection
            // keeps the number of its position in the order.
            UpdateReportNumberWithManholes(context, sectionIds, (down, up, insp, counter) => insp.INS_StartDate.HasValue
                ? down + " " + up + " " + insp.INS_StartDate.Value.ToString("ddMMyy", System.Globalization.CultureInfo.InvariantCulture) + counter.ToString("#00")
                : insp.INS_RapportNumber);
        }

        // "Upstream manhole" with the inspection's sort order
        private void UpdateReportNumberWithUpstreamManhole(WCUSEREntities context, Guid[]? sectionIds)
        {
            // The counter is not used here. For example, upstream key MH12 with sort order 3 gives
            // "MH12 3".
            UpdateReportNumberWithManholes(context, sectionIds, (down, up, insp, counter) => up + " " + insp.INS_SortOrder);
        }

        private void UpdateReportNumberWithManholes(WCUSEREntities context, Guid[]? sectionIds, Func<string, string, SECINSP, int, string> reportNumber)
        {
            var query = context.SECINSP
                .Join(context.SECTION, secinsp => secinsp.INS_Section_FK, section => section.OBJ_PK, (secinsp, section) => new { secinsp, section })
                .Where(i => i.secinsp.INS_Deleted == null && i.section.OBJ_Deleted == null);
            if (sectionIds != null)
            {
                query = query.Where(i => sectionIds.Contains(i.secinsp.INS_Section_FK));
            }
            // Rows are materialised with ToList so that node keys can be fetched in a second query
            // and the tracked inspection entities updated in memory.
            var rows = query.OrderByDescending(i => i.section.OBJ_Type).ThenBy(i => i.section.OBJ_SortOrder).ThenBy(i => i.secinsp.INS_SortOrder).ToList();
            // Only node ids that are set are collected, each once, so a single NODE query serves
            // all rows.
            var nodeIds = rows.SelectMany(i => new[] { i.section.OBJ_FromNode_REF, i.section.OBJ_ToNode_REF }).Where(id => id.HasValue).Select(id => id.Value).Distinct().ToList();
            var nodeKeys = context.NODE.Where(n => nodeIds.Contains(n.OBJ_PK)).ToDictionary(n => n.OBJ_PK, n => n.OBJ_Key);
            // A missing or unknown node reference gives an empty key. The number then starts or
            // continues with a bare space instead of failing.
            string Key(Guid? id) => id.HasValue && nodeKeys.TryGetValue(id.Value, out var key) ? key : string.Empty;

            int counter = 1;
            foreach (var row in rows)
            {
                // The section's to-node is passed as the downstream manhole and its from-node as
                // the upstream one, matching the builders' (down, up) order.
                row.secinsp.INS_RapportNumber = reportNumber(Key(row.section.OBJ_ToNode_REF), Key(row.section.OBJ_FromNode_REF), row.secinsp, counter);
                counter++;
            }

            context.SaveChanges(false);
        }
    }
}
