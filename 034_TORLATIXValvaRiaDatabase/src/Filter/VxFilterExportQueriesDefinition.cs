/*
 * Carries the selection for an export: explicit id lists or filter query definitions for sections,
 * laterals and nodes.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
    public class VxFilterExportQueriesDefinition
    {
        /// <summary>
        /// True once any of the six is non-null, even an empty list.
        /// </summary>
        public bool HasFilter { get { return this.SectionIds != null || this.LateralIds != null || this.NodeIds != null || this.SectionFilter != null || this.LateralFilter != null || this.NodeFilter != null; } }

        public List<Guid> SectionIds { get; set; }

        public List<Guid> LateralIds { get; set; }

        public List<Guid> NodeIds { get; set; }

        public VXFilterQueryDefinition SectionFilter { get; set; }

        public VXFilterQueryDefinition LateralFilter { get; set; }

        public VXFilterQueryDefinition NodeFilter { get; set; }
    }
}
