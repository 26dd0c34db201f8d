using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.FormServices;
using Xunit;

namespace Reporting.Tests
{
    /// <summary>The project summaries' section rows (ProjectSummary, DanProjectSummaryReport).</summary>
    [Collection("The program's folders")]
    public class ProjectSummaryTests
    {
        /// <summary>A section without an inspection, added to the summary twice, is one row with one (empty) inspection.</summary>
        [Fact]
        public void SectionWithoutInspectionAddedTwiceHasOneInspectionRow()
        {
            var objectAndInspection = new ReportObjectAndInspection { m_section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "SEC-1" } };
            var summarySection = new ProjectSummarySection(1, objectAndInspection);

            summarySection.AddInspection(objectAndInspection, null);
            summarySection.AddInspection(objectAndInspection, null);

            Assert.Single(summarySection.Inspection);
        }

        /// <summary>The DANDAS summary row of an inspection with a code whose digit has no counter (RB5) is made, and counts the codes that have one.</summary>
        [Fact]
        public void DanDasSummaryRowIsMadeForACodeWithoutACounter()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxdansum-" + Guid.NewGuid().ToString("N"));
            SectionInspectionReportTests.SetUpProgram(root);
            var info = SectionInspectionReportTests.CreateProject(root, out Guid projectPk, out Guid sectionPk, out Guid inspPk);
            var printSettings = SectionInspectionReportTests.NewPrintSettings(root, info, projectPk, sectionPk);
            var service = new ReportCenterService(null);
            service.SetPrintSettings(printSettings);
            SECTION section = printSettings.ProjectDatabase.Entity.SECTION.Single(s => s.OBJ_PK == sectionPk);
            SECINSP inspection = printSettings.ProjectDatabase.Entity.SECINSP.Single(i => i.INS_PK == inspPk);
            var objectAndInspection = service.NewReportObject(section, inspection);
            objectAndInspection.m_sectionObservationList = new[]
            {
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "RB2", OBS_Distance = 3.2m },
                new SECOBS { OBS_PK = Guid.NewGuid(), OBS_OpCode = "RB5", OBS_Distance = 12.5m },
            };
            var summarySection = new ProjectSummarySection(1, objectAndInspection);
            summarySection.AddInspection(objectAndInspection, printSettings);

            var danSection = new DanProjectSummarySection(summarySection, "DANDAS-2-5");

            // RB2 in the grade-2 column (the grade-0 column is left out for RB); RB5 has no column
            Assert.Equal(" 1  ", danSection.CNT_RB);
        }
    }
}
