/*
 * Defines the data shapes for a work log report. A header holds the operator, a start and end
 * date, the shift, a list of object-and-inspection rows and per-type summary rows. Each row is
 * filled from a main sewer object and one of its inspections. Each summary row holds inspection
 * counts (total, complete, abandoned), the inspected length, and the object count and total length
 * for one type.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Models;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports {
    public class WorkLogObjectAndInspection : WCEntityObjectBase {
        public Guid OBJ_PK { get; set; }
        public string OBJ_Key { get; set; }
        public string OBJ_Type { get; set; }
        public int OBJ_Number { get; set; }
        public Guid INS_PK { get; set; }
        public int InspNo { get; set; }
        public int INS_InspectionDir { get; set; }
        public DateTime? INS_StartDate { get; set; }
        public DateTime? INS_StartTime { get; set; }
        public decimal OBJ_Length { get; set; }
        public decimal INS_InspectedLength { get; set; }
        public long INS_Control { get; set; }
        public string INS_Memo { get; set; }
        public Guid? INS_Operator_REF { get; set; }

        /// <summary>
        /// Fills the row's properties from both sources through the base class CopyProperties. No
        /// property is set directly here.
        /// </summary>
        public WorkLogObjectAndInspection(IMainSewerObject mainObj, IObjectInspection insp) {
            CopyProperties(mainObj, insp);
        }
    }

    public class PipeNodesSummary {
        public string Type { get; set; }
        public int InsNumber { get; set; }
        public decimal InspectedLength { get; set; }
        public int InsComplete { get; set; }
        public int InsAbandoned { get; set; }
        public int ObjNumber { get; set; }
        public decimal ObjTotalLength { get; set; }
    }

    public class WorkLogHeader {
        public string Operator { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Shift { get; set; }
        public List<WorkLogObjectAndInspection> Inspection { get; set; }
        public List<PipeNodesSummary> SummaryByType { get; set; }
    }
}
