/*
 * Represents one report under a JOB and is the root of the report tree: its JOBREPPOS collection
 * holds positions, and each position carries JOBREPCOST and JOBREPSTAT children. The required
 * JR_Job_FK ties the report to a JOB, while the JR_*_REF fields are bare Guid references with no
 * navigation property.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBREPORT
    {
        /// <summary>
        /// Starts the collection as an empty HashSet so a new report can take positions at once
        /// without a null check. JOBREPPOS does not override Equals, so the set compares by
        /// reference: adding the same instance twice keeps one entry, but two instances with the
        /// same key are both kept.
        /// </summary>
        public JOBREPORT()
        {
            JOBREPPOS = new HashSet<JOBREPPOS>();
        }

        public Guid JR_PK { get; set; }
        public Guid JR_Job_FK { get; set; }
        public Guid? JR_JobVariant_REF { get; set; }
        public Guid? JR_Customer_REF { get; set; }
        public Guid? JR_CopyTo1_REF { get; set; }
        public Guid? JR_CopyTo2_REF { get; set; }
        public string JR_Key { get; set; }
        public string JR_Type { get; set; }
        public string JR_Number { get; set; }
        public string JR_Description { get; set; }
        public DateTime? JR_Date { get; set; }
        public DateTime? JR_ExecutionDate { get; set; }
        public DateTime? JR_FinishDate { get; set; }
        public Guid? JR_Operator_REF { get; set; }
        public Guid? JR_Invoice_REF { get; set; }
        public string JR_Visa { get; set; }
        public DateTime? JR_VisaDate { get; set; }
        public string JR_WorkProcess { get; set; }
        public string JR_Weather { get; set; }
        public string JR_TempOutside { get; set; }
        public string JR_TempBuilding { get; set; }
        public int? JR_NominalDiameter { get; set; }
        public string JR_Accessibility { get; set; }
        /// <summary>
        /// Nullable flags: null, false and true are three distinct stored states.
        /// </summary>
        public bool? JR_IsWeekend { get; set; }
        public bool? JR_IsHoliday { get; set; }
        public bool? JR_IsCharged { get; set; }
        public bool? JR_JobFinished { get; set; }
        public DateTime? JR_ChargedDate { get; set; }
        public bool? JR_OnCallService { get; set; }
        public long? JR_Control { get; set; }
        public string JR_Memo { get; set; }
        public string JR_GAEBStatus { get; set; }
        public string JR_MERGEStatus { get; set; }
        public string JR_WORKStatus { get; set; }
        public int? JR_SortOrder { get; set; }
        public decimal? JR_SysData { get; set; }
        public DateTime? JR_Deleted { get; set; }
        public DateTime? JR_TimeStamp { get; set; }

        public virtual JOB JR_Job_FKNavigation { get; set; }
        public virtual ICollection<JOBREPPOS> JOBREPPOS { get; set; }
    }
}
