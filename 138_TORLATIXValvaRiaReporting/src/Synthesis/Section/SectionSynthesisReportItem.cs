/*
 * Holds one section's row for the synthesis report: its project, section, inspection, from and to
 * nodes, and a count keyed by group name.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.Section
{
    public class SectionSynthesisReportItem
    {
        public Guid ProjectId { get; set; }

        public SECTION Section { get; set; }

        public SECINSP Inspection { get; set; }

        public Dictionary<string, int> GroupNameCount { get; set; }

        public NODE FromNode { get; set; }

        public NODE ToNode { get; set; }
    }
} 
