/*
 * Carries the catalog classes selected in the observation groups tree to SelectionChanged
 * handlers.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;

namespace TORLATIX.ValvaRia.Reporting.UI.ObservationClassification
{
    public class ObservationGroupsViewSelectionChangedArgs : EventArgs
    {
        public List<CatalogClass> Selected { get; set; }
    }
}
