/*
 * Builds the list of object identifiers that a report run should print: either the print settings'
 * current object, or the sections, laterals and nodes of the current project. PrepareObjectIds
 * chooses between these from the general print options and joins the three per-type queries into
 * one list, each mapped to a MainObjectID tagged with its object type and sort order.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TORLATIX.ValvaRia.Reporting.UI
{
    public class ReportCenterHelper
    {
        public static bool IsDanDasReportFileName(string reportFileName)
        {
            // Null, empty or whitespace-only names return false instead of being searched.
            if (string.IsNullOrWhiteSpace(reportFileName)) return false;
            // Lowercasing first makes the match case-insensitive, so "DanDas_Report.rpt" and
            // "DANDAS" both return true.
            return reportFileName.ToLowerInvariant().Contains("dandas");
        }

        public static IEnumerable<MainObjectID> PrepareObjectIds(PrintSettings printSettings)
        {
            // PrintCurrent wins over everything else, so in that case the PrintAllWithoutFilter
            // flag is never read.
            if (printSettings.OptGeneral.PrintCurrent)
                return printSettings.GetCurrentObject();

            // The filter flag is the inverse of PrintAllWithoutFilter: printing all without a
            // filter passes false to each query.
            var filtered = !printSettings.OptGeneral.PrintAllWithoutFilter;

            // ToList materializes the sections so AddRange can append. The result is every
            // section, then every lateral, then every node, each group sorted on its own and not
            // merged by sort order.
            var result = GetSections(filtered).ToList();
            result.AddRange(GetLaterals(filtered));
            result.AddRange(GetNodes(filtered));

            return result;
        }

        private static IEnumerable<MainObjectID> GetSections(bool filtered)
        {
            // Sorting uses the nullable sort order, so objects without one come first, while the
            // stored ID gets 0 in their place.
            return WCProject.CurrentProject
                .GetSections(t => new { t.OBJ_PK, t.OBJ_SortOrder }, filtered)
                .OrderBy(t => t.OBJ_SortOrder)
                .Select(t => new MainObjectID(t.OBJ_PK, MainObjectType.Section, t.OBJ_SortOrder.GetValueOrDefault()));
        }

        private static IEnumerable<MainObjectID> GetLaterals(bool filtered)
        {
            return WCProject.CurrentProject
                .GetLaterals(t => new { t.OBJ_PK, t.OBJ_SortOrder }, filtered)
                .OrderBy(t => t.OBJ_SortOrder)
                .Select(t => new MainObjectID(t.OBJ_PK, MainObjectType.Lateral, t.OBJ_SortOrder.GetValueOrDefault()));
        }

        private static IEnumerable<MainObjectID> GetNodes(bool filtered)
        {
            return WCProject.CurrentProject
                .GetNodes(t => new { t.OBJ_PK, t.OBJ_SortOrder }, filtered)
                .OrderBy(t => t.OBJ_SortOrder)
                .Select(t => new MainObjectID(t.OBJ_PK, MainObjectType.Node, t.OBJ_SortOrder.GetValueOrDefault()));
        }
    }
}
