/*
 * Reads one inspection row into typed values for the operator summary report. Each property comes
 * from the index row through GetValue, given the column list and a column key.
 * MetaDbWorkOrderReportBinding and ProjectsInspectionSummary then use these values to filter and
 * total the rows.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    /// <summary>
    /// Represents a data which is needed for Main Report
    /// </summary>
    public class InspectionData
    {
        public Guid ProjectId { get; private set; }

        public DateTime InspectionDate { get; private set; }

        public string OperatorName { get; set; }

        public string SectionKey { get; private set; }

        public decimal InspectionLenght { get; private set; }

        public string VideoRef { get; private set; }

        public InspectionData(METAIDX metaidx, List<METACOL> m_metaCol)
        {
            ProjectId = metaidx.GetValue<Guid>(m_metaCol, "MI_Project_REF");
            InspectionDate = metaidx.GetValue<DateTime>(m_metaCol, "INS_StartDate");
            InspectionLenght = metaidx.GetValue<decimal>(m_metaCol, "INS_InspectedLength");
            SectionKey = metaidx.GetValue<string>(m_metaCol, "OBJ_Key");
            VideoRef = metaidx.GetValue<string>(m_metaCol, "INS_VideoRef");
            // The binding's filter treats a blank name here as no operator.
            OperatorName = metaidx.GetValue<string>(m_metaCol, "operator.OP_Name1");
        }
    }
}
