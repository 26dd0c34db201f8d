/*
 * Carries one section inspection with its observations, catalog helper, mapping and GIS row, plus
 * settable flags for which observation kinds are present or already added.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.Standards;

using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities
{
    public class HandleSectionInspectionObservationModel
    {
        public SECINSP Inspection { get; set; }        
        public List<SECOBS> Observations { get; set; }
        public CatalogHelper CatalogHelper { get; set; }

        /// <summary>
        /// Both read straight from Inspection, so Inspection must be set before either is read, or
        /// a NullReferenceException follows.
        /// </summary>
        public bool IsCombined { get => Inspection.V_INS_Combined; }
        public bool IsAbandoned { get => Inspection.V_INS_Abandoned; }

        public bool HasServiceObs { get; set; }
        public bool HasStructuralObs { get; set; }
        public bool IsBlosAdded { get; set; }
        public bool IsSoundAdded { get; set; }
        public bool IsCleanAdded { get; set; }
        public GisRowModel Blos { get; set; }
        public MappingFileModel Mapping { get; set; }
    }
}
