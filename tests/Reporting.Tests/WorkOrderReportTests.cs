/*
 * Runs the work order reports on the section inspection project from SectionInspectionReportTests,
 * extended with a rehabilitation job that has two work orders. Each work order has one position on
 * the section and one SHL cost entry. NewProject adds these rows and then builds print settings
 * and a report object, through the same service calls the section report test uses. A probe
 * subclass reads the cost keys bound for the renderer, to show that a work order's methods report
 * holds only its own cost. The other tests check that the overview succeeds with no default
 * template on the project, and that the planned methods report gives FailNoContent when the
 * project has no work orders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports;
using TORLATIX.ValvaRia.Reporting.FormServices;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>
    /// The work order reports over a SQLite project whose job has two work orders (job variants),
    /// each with a planned method on the section and a cost entry.
    /// </summary>
    [Collection("The program's folders")]
    public class WorkOrderReportTests
    {
        /// <summary>The report with the cost entries it hands to the renderer.</summary>
        private class WorkOrderVerfahrenProbe : WorkOrderVerfahren
        {
            public WorkOrderVerfahrenProbe(string reportFile, ReportObjectAndInspection objectAndInspection, Guid currentWorkOrderId)
                : base(reportFile, objectAndInspection, currentWorkOrderId) { }

            public string[] CostKeys { get; private set; }

            /// <summary>
            /// The base binding runs first, because it sets the renderer's data source that is read
            /// on the next line.
            /// </summary>
            protected override void SetDataBinding()
            {
                base.SetDataBinding();
                // The cast throws if the data source is not an object data provider holding this
                // model.
                var model = (WorkOrderVerfahrenModel)((combit.Reporting.DataProviders.ObjectDataProvider)m_LL.DataSource).Data;
                CostKeys = model.VerfahrenContent_SHL.Select(c => c.COST_Key).ToArray();
            }
        }

        [Fact]
        public void MethodsReportOfAWorkOrderListsOnlyItsOwnCosts()
        {
            // The second work order's key is discarded; its cost C2 should not appear.
            var printSettings = NewProject("SEC-WorkOrderVerfahren.lst", out ReportObjectAndInspection reportObject, out Guid workOrder1, out _);
            var report = new WorkOrderVerfahrenProbe("SEC-WorkOrderVerfahren.lst", reportObject, workOrder1) { m_printSettings = printSettings };

            Assert.Equal(GenerateStatus.Success, report.GenerateReport(false, true, "Methods"));

            // C1 belongs to WO1 and C2 to WO2, so only C1 is expected.
            Assert.Equal(new[] { "C1" }, report.CostKeys);
        }

        [Fact]
        public void OverviewOfAWorkOrderIsMadeForAProjectWithoutDefaultTemplate()
        {
            var printSettings = NewProject("SEC-WorkOrderOverview.lst", out ReportObjectAndInspection reportObject, out Guid workOrder1, out _);
            // CreateProject never sets the default template, which is the condition this test
            // depends on.
            Assert.Null(printSettings.Project.Data.PRJ_DefTemplate_REF);
            var report = new WorkOrderReportOverview("SEC-WorkOrderOverview.lst", reportObject, workOrder1) { m_printSettings = printSettings };

            Assert.Equal(GenerateStatus.Success, report.GenerateReport(false, true, "Overview"));
        }

        [Fact]
        public void PlannedMethodsReportHasNoContentWithoutAWorkOrder()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxplanned-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            // a project with the TV inspection job alone
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out _);
            var printSettings = NewPrintSettings(root, info, projectPk, sectionPk, "SEC-WorkOrderPlannedMethods.lst", out ReportObjectAndInspection reportObject);
            var report = new WorkOrderPlannedMethodsReport("SEC-WorkOrderPlannedMethods.lst", reportObject) { m_printSettings = printSettings };

            // Success would mean the report found content without any work order.
            Assert.Equal(GenerateStatus.FailNoContent, report.GenerateReport(false, true, "Planned methods"));
        }

        /// <summary>
        /// The test project with a rehabilitation job of two work orders, each with a planned method
        /// on the section and a cost entry (C1, C2), and the print settings of its first work order's report.
        /// </summary>
        private static PrintSettings NewProject(string layout, out ReportObjectAndInspection reportObject, out Guid workOrder1, out Guid workOrder2)
        {
            string root = Path.Combine(Path.GetTempPath(), "vxworkorder-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out _);
            workOrder1 = Guid.NewGuid();
            workOrder2 = Guid.NewGuid();
            using (var connector = new DataConnector(new DataConnector(info), "WCUSER", true))
            using (var context = new WCUSEREntities(connector.ToString()))
            {
                var job = new JOB { JOB_PK = Guid.NewGuid(), JOB_Key = "R1", JOB_Type = "REH" };
                context.AddToJOB(job);
                // n runs 1 and then 2, giving keys WO1 and WO2, costs C1 and C2, and position
                // distances 1 and 2.
                int n = 0;
                foreach (Guid workOrder in new[] { workOrder1, workOrder2 })
                {
                    n++;
                    context.AddToJOBVAR(new JOBVAR { JV_PK = workOrder, JV_Job_FK = job.JOB_PK, JV_Key = "WO" + n });
                    // The single method key is a new random key that matches no row created here.
                    var position = new JOBPOS { POS_PK = Guid.NewGuid(), POS_Job_FK = job.JOB_PK, POS_JobVariant_FK = workOrder, POS_SingleMethod_REF = Guid.NewGuid(), POS_Object_REF = sectionPk, POS_ObjectType = "SEC", POS_Distance = n };
                    context.AddToJOBPOS(position);
                    context.AddToJOBPOSCOST(new JOBPOSCOST { COST_PK = Guid.NewGuid(), COST_JobPos_FK = position.POS_PK, COST_Key = "C" + n, COST_Type = "SHL", COST_Text1 = "Lining" });
                }
                // A single SaveChanges writes the job, both variants, both positions and both
                // costs.
                context.SaveChanges();
            }
            return NewPrintSettings(root, info, projectPk, sectionPk, layout, out reportObject);
        }

        private static PrintSettings NewPrintSettings(string root, ConnectionInfo info, Guid projectPk, Guid sectionPk, string layout, out ReportObjectAndInspection reportObject)
        {
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);
            Directory.CreateDirectory(printSettings.SourceReportPath);
            // The report needs a layout file with the given name in the project's report folder;
            // an empty one is enough here.
            File.WriteAllText(Path.Combine(printSettings.SourceReportPath, layout), "");

            var service = new ReportCenterService(null);
            service.SetPrintSettings(printSettings);
            SECTION section = PrintingQueriesHelper.GetSectionByPK(sectionPk, printSettings);
            // Single relies on I0 being filtered out, as in the section inspection test.
            SECINSP inspection = service.FilterSectionInspections(sectionPk, MainObjectType.Section).Single();
            reportObject = service.NewReportObject(section, inspection);
            return printSettings;
        }
    }
}
