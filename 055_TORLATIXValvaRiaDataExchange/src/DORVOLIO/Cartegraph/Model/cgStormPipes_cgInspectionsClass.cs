/*
 * Mirrors one inspection record under a Cartegraph storm pipe. It holds flat inspection fields,
 * quantities with units for flow depth and solids depth, and child lists of condition categories
 * and attachments. Non-nullable fields such as InactiveField and InspectedOCIField read as false
 * or 0 when no value is given, unlike the nullable dates.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class cgStormPipes_cgInspectionsClass : ICartegraphInspectionModel, ICartegraphModel
    {
        public string Oid { get; set; }
        public string ParentOid { get; set; }
        public string IDField { get; set; }
        public string CracksField { get; set; }
        public string DegreeofInfiltrationField { get; set; }
        public Quantity DepthofFlowField { get; set; }
        public string EnteredByField { get; set; }
        public DateTime? EntryDateField { get; set; }
        public string EvidenceofInfiltrationField { get; set; }
        public bool InactiveField { get; set; }
        public string InspectedByField { get; set; }
        public double InspectedOCIField{ get; set;}
        public string InspectedOCRField { get; set; }
        public DateTime? InspectionDateField { get; set; }
        public DateTime? InspectionTimeField { get; set; }
        public string JointConditionField { get; set; }
        public DateTime? cgLastModifiedField { get; set; }
        public string LastModifiedByField { get; set; }
        public string NotesField { get; set; }
        public string RootsField { get; set; }
        public Quantity SolidsDepthField { get; set; }
        public string SolidsTypeField { get; set; }
        public string StatusField { get; set; }
        public string TaskIDField { get; set; }
        public string WeatherField { get;set; }
        
        
        /// <summary>
        /// Both child lists start empty, so code can add to or enumerate them on a new instance
        /// without a null check.
        /// </summary>
        public List<cgStormPipes_cgInspections_cgConditionCategoriesClass> cgStormPipes_cgInspections_cgConditionCategoriesClass { get; set; } = new List<cgStormPipes_cgInspections_cgConditionCategoriesClass>();
        public List<cgStormPipes_cgInspections_cgAttachmentsClass> cgStormPipes_cgInspections_cgAttachmentsClass { get; set; } = new List<cgStormPipes_cgInspections_cgAttachmentsClass>();
    }
}
