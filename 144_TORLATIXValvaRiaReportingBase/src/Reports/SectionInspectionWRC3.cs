/*
 * Defines a section inspection report in which the second preparation part, report setting
 * initialisation and dynamic item drawing are all overridden with empty bodies.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.Catalog.Lookups;
using combit.ListLabel31.View.ActiveX;
using combit.Reporting.Dom;
using System;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SectionInspectionWRC3:SectionInspectionReport
    {
        public SectionInspectionWRC3(string reportFile, ReportObjectAndInspection objectAndInspection)
                    : base(reportFile, objectAndInspection)
        {
        }

        /// <summary>
        /// Overridden with an empty body, so nothing runs here for any inspection ID or lateral
        /// type.
        /// </summary>
        protected override void PrepareDataSet_part2(Guid inspID, MainObjectType lateral)
        {
           
        }

        protected override void InitializeReportSettings()
        {

        }

        protected override void DrawDynamicItems(ProjectList projList)
        {
            
        }
    }
}
