/*
 * Pairs filter settings with the selected inspections, held as Guid arrays keyed by string.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.Model
{
    public class InspectionsFilteringModel
    {
        public InspectionFiltering InspectionFiltering { get; set; }

        public Dictionary<string, Guid[]> SelectedInspections { get; set; }
    }
}
