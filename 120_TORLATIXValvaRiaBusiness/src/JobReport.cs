/*
 * Wraps the JOBREPORT entity in BaseObjects<JobReport, JOBREPORT>, the same generic base used by
 * the job-position wrappers. The class holds no state of its own: every constructor forwards its
 * single argument to the base, and the one static method forwards a query to the inherited
 * GetObjects. Most of its size is the name constants, one JR_ group plus a V_JR_ group, which give
 * callers fixed strings instead of repeated literals.
 */
namespace TORLATIX.ValvaRia.Business
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using TORLATIX.ValvaRia.Data.EF;

    /// <summary>
    /// Being sealed, the class cannot be extended, so any change in behaviour has to go into
    /// BaseObjects or into this class itself.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    [DefaultProperty("Name")]
    public sealed class JobReport : BaseObjects<JobReport, JOBREPORT>
    {
        #region Const
        /// <summary>
        /// Each value matches its constant name except in letter case, for example
        /// JR_JOBVARIANT_REF holds "JR_JobVariant_REF"; code comparing field names must use the
        /// values.
        /// </summary>
        public const string JR_PK = "JR_PK";
        public const string JR_JOB_FK = "JR_Job_FK";
        public const string JR_JOBVARIANT_REF = "JR_JobVariant_REF";
        public const string JR_CUSTOMER_REF = "JR_Customer_REF";
        public const string JR_COPYTO1_REF = "JR_CopyTo1_REF";
        public const string JR_COPYTO2_REF = "JR_CopyTo2_REF";
        public const string JR_KEY = "JR_Key";
        public const string JR_TYPE = "JR_Type";
        public const string JR_NUMBER = "JR_Number";
        public const string JR_DESCRIPTION = "JR_Description";
        public const string JR_DATE = "JR_Date";
        public const string JR_EXECUTIONDATE = "JR_ExecutionDate";
        public const string JR_FINISHDATE = "JR_FinishDate";
        public const string JR_OPERATOR_REF = "JR_Operator_REF";
        public const string JR_INVOICE_REF = "JR_Invoice_REF";
        public const string JR_VISA = "JR_Visa";
        public const string JR_VISADATE = "JR_VisaDate";
        public const string JR_WORKPROCESS = "JR_WorkProcess";
        public const string JR_WEATHER = "JR_Weather";
        public const string JR_TEMPOUTSIDE = "JR_TempOutside";
        public const string JR_TEMPBUILDING = "JR_TempBuilding";
        public const string JR_NOMINALDIAMETER = "JR_NominalDiameter";
        public const string JR_ACCESSIBILITY = "JR_Accessibility";
        public const string JR_ISWEEKEND = "JR_IsWeekend";
        public const string JR_ISHOLIDAY = "JR_IsHoliday";
        public const string JR_ISCHARGED = "JR_IsCharged";
        public const string JR_JOBFINISHED = "JR_JobFinished";
        public const string JR_CHARGEDDATE = "JR_ChargedDate";
        public const string JR_ONCALLSERVICE = "JR_OnCallService";
        public const string JR_CONTROL = "JR_Control";
        public const string JR_MEMO = "JR_Memo";
        public const string JR_GAEBSTATUS = "JR_GAEBStatus";
        public const string JR_MERGESTATUS = "JR_MERGEStatus";
        public const string JR_WORKSTATUS = "JR_WORKStatus";
        public const string JR_SORTORDER = "JR_SortOrder";
        public const string JR_SYSDATA = "JR_SysData";
        public const string JR_DELETED = "JR_Deleted";
        public const string JR_TIMESTAMP = "JR_TimeStamp";
        /// <summary>
        /// The V_JR_ constants form a second group that is set apart from the JR_ names by their
        /// prefix. They follow the same rule: the constant name is upper case and the value keeps
        /// mixed case.
        /// </summary>
        public const string V_JR_KATE_EDS = "V_JR_KATE_EDS";
        public const string V_JR_SHORTLINER = "V_JR_Shortliner";
        public const string V_JR_SATROBO = "V_JR_SATRobo";
        public const string V_JR_QUICKLOCK = "V_JR_Quicklock";
        public const string V_JR_ATMOSPHERE = "V_JR_Atmosphere";
        public const string V_JR_DRAINAGE = "V_JR_Drainage";
        public const string V_JR_CLEANINGBEFORE = "V_JR_CleaningBefore";
        public const string V_JR_CLEANINGAFTER = "V_JR_CleaningAfter";
        public const string V_JR_GWENTRY = "V_JR_GWEntry";
        public const string V_JR_TVINSPECTION = "V_JR_TVInspection";
        public const string V_JR_CALIBARATION = "V_JR_Calibaration";
        public const string V_JR_WASTEWATERLIBERTY = "V_JR_WasteWaterLiberty";
        public const string V_JR_DOMILLCUT = "V_JR_DoMillCut";
        public const string V_JR_PRESEALING = "V_JR_PreSealing";
        public const string V_JR_TVACCEPTANCE = "V_JR_TVAcceptance";
        public const string V_JR_DOLEAKTEST = "V_JR_DoLeakTest";
        public const string V_JR_PUTBACKPROBE = "V_JR_PutBackProbe";
        #endregion

        /// <summary>
        /// Calls the base parameterless constructor implicitly, with no entity supplied.
        /// </summary>
        public JobReport()
        {
        }

        /// <summary>
        /// Wraps one existing JOBREPORT by handing it to the base constructor.
        /// </summary>
        public JobReport(JOBREPORT obj) : base(obj)
        {
        }

        /// <summary>
        /// Hands an array of JOBREPORT entities to the base, so one business object can stand for
        /// several rows.
        /// </summary>
        public JobReport(JOBREPORT[] obj) : base(obj)
        {
        }

        /// <summary>
        /// Creates the object from an exception rather than from entity data; the base decides how
        /// the error is kept.
        /// </summary>
        public JobReport(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Static and stateless, so callers need no JobReport instance. The WCUSEREntities context
        /// and the four query arguments go unchanged to GetObjects, which decides filtering,
        /// ordering and the skip/take window.
        /// </summary>
        public static JOBREPORT[] JOBREPORTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
