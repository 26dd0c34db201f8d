using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Sewer main inspection as exchanged with the service. The type name and the names of its
    /// child-list properties are the service's class names.
    /// </summary>
    public class cgSewerMains_cgInspectionsClass : ICartegraphInspectionModel
    {
        public string Oid { get; set; }
        public string ParentOid { get; set; }
        public string IDField { get; set; }
        public DateTime? InspectionDateField { get; set; }
        public string NotesField { get; set; }
        public string StatusField { get; set; }
        public string TaskIDField { get; set; }

        public List<cgSewerMains_cgInspections_cgConditionCategoriesClass> cgSewerMains_cgInspections_cgConditionCategoriesClass { get; set; } = new List<cgSewerMains_cgInspections_cgConditionCategoriesClass>();
        public List<cgSewerMains_cgInspections_cgAttachmentsClass> cgSewerMains_cgInspections_cgAttachmentsClass { get; set; } = new List<cgSewerMains_cgInspections_cgAttachmentsClass>();
    }
}
