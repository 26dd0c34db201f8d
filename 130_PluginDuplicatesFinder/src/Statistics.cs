/*
 * Holds the counters for one duplicates-removal run and shows them to the user in a message box at
 * the end. The six counters are static, so every caller reads and writes the same values, and
 * nothing locks them. Clear sets all six back to zero, and Show builds a text from four of them
 * and displays it.
 */
using System.Windows.Forms;
using TORLATIX.Core;

namespace PluginDuplicatesFinder
{
    public static class Statistics
    {
        #region Private fields

        private const string CLASS_NAME = "PluginDuplicatesFinder.Statistics";

        #endregion

        #region Public properties

        /// <summary>
        /// Process-wide counter that keeps its value between runs until Clear is called.
        /// </summary>
        public static int RemovedSections { get; set; } = 0;

        public static int RemovedNodes { get; set; } = 0;

        public static int RemovedLaterals { get; set; } = 0;

        public static int MergedSectionInspections { get; set; } = 0;

        public static int MergedLateralInspections { get; set; } = 0;

        public static int MergedNodeInspections { get; set; } = 0;

        #endregion

        #region Private methods

        /// <summary>
        /// Each label comes from Translation.Txt, with the English text as the fallback, and the
        /// count follows after a space. For example, with 3 removed sections, 0 removed nodes, 2
        /// merged section inspections and 1 merged node inspection, the result is "Removed
        /// sections: 3\nRemoved nodes: 0\nMerged section inspections: 2\nMerged node inspections:
        /// 1", with no newline after the last line.
        /// </summary>
        private static string PrepareEndReport()
        {
            string ReportSectionsRemoved = Translation.Txt(CLASS_NAME, "ReportSectionsRemoved", "Removed sections:");
            string ReportNodesRemoved = Translation.Txt(CLASS_NAME, "ReportNodesRemoved", "Removed nodes:");
            string ReportMergedSecinsp = Translation.Txt(CLASS_NAME, "ReportMergedSecinsp", "Merged section inspections:");
            string ReportMergedNodinsp = Translation.Txt(CLASS_NAME, "ReportMergedNodinsp", "Merged node inspections:");

            var result = string.Format(ReportSectionsRemoved + " {0}\n"
                                        + ReportNodesRemoved + " {1}\n"
                                        + ReportMergedSecinsp + " {2}\n"
                                        + ReportMergedNodinsp + " {3}",
                                        RemovedSections,
                                        RemovedNodes,
                                        MergedSectionInspections,
                                        MergedNodeInspections
                                        );
                                        
            return result;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the lateral counters too, although the report does not show them.
        /// </summary>
        public static void Clear()
        {
            RemovedLaterals = 0;
            RemovedNodes = 0;
            RemovedSections = 0;

            MergedLateralInspections = 0;
            MergedSectionInspections = 0;
            MergedNodeInspections = 0;
        }

        public static void Show()
        {
            // MessageBox.Show is modal, so the caller waits here until the user dismisses the
            // report.
            MessageBox.Show(PrepareEndReport());
        }

        #endregion

    }
}
