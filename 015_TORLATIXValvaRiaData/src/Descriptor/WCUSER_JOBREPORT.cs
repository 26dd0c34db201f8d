namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //Berichts-Kopf
    public enum WCUSER_JOBREPORT
    {
        /// <summary>
        /// Unknown is 0, which makes JR_PK 1. JR_Job_FK ties the report head to its job. The _REF
        /// members point at rows in other tables.
        /// </summary>
        Unknown,
        JR_PK,
        JR_Job_FK,
        JR_JobVariant_REF,
        JR_Customer_REF,
        JR_CopyTo1_REF,
        JR_CopyTo2_REF,
        JR_Key,
        JR_Type,
        JR_Number,
        JR_Description,
        JR_Date,
        JR_ExecutionDate,
        JR_FinishDate,
        JR_Operator_REF,
        JR_Invoice_REF,
        JR_Visa,
        JR_VisaDate,
        JR_WorkProcess,
        JR_Weather,
        JR_TempOutside,
        JR_TempBuilding,
        JR_NominalDiameter,
        JR_Accessibility,
        JR_IsWeekend,
        JR_IsHoliday,
        JR_IsCharged,
        JR_JobFinished,
        JR_ChargedDate,
        JR_OnCallService,
        JR_Control,
        JR_Memo,
        JR_GAEBStatus,
        JR_MERGEStatus,
        JR_WORKStatus,
        JR_SortOrder,
        JR_SysData,
        JR_Deleted,
        JR_TimeStamp,
        // from version 29.18
        V_JR_KATE_EDS,      //bool     (self-defined variable with no ValvaRia relations)
        V_JR_Shortliner,    //bool     (self-defined variable with no ValvaRia relations)
        V_JR_SATRobo,       //bool     (self-defined variable with no ValvaRia relations)
        V_JR_Quicklock,     //bool     (self-defined variable with no ValvaRia relations)
        V_JR_Atmosphere,    // string   (self-defined variable with no ValvaRia relations)
        V_JR_Drainage,      // string   (self-defined variable with no ValvaRia relations)
        V_JR_CleaningBefore,    // double  (self-defined variable with no ValvaRia relations)
        V_JR_CleaningAfter,     // double  (self-defined variable with no ValvaRia relations)
        V_JR_GWEntry,           // bool     (self-defined variable with no ValvaRia relations)
        V_JR_TVInspection,      // bool     (self-defined variable with no ValvaRia relations)
        /// <summary>
        /// The spelling is kept as written, and the V_JV_ counterpart uses the same spelling. Both
        /// are string columns.
        /// </summary>
        V_JR_Calibaration,      // string   (self-defined variable with no ValvaRia relations)
        V_JR_WasteWaterLiberty, // string   (self-defined variable with no ValvaRia relations)
        V_JR_DoMillCut,         // bool     (self-defined variable with no ValvaRia relations)
        V_JR_PreSealing,        // bool     (self-defined variable with no ValvaRia relations)
        V_JR_TVAcceptance,      // bool     (self-defined variable with no ValvaRia relations)
        V_JR_DoLeakTest,        // bool     (self-defined variable with no ValvaRia relations)
        V_JR_PutBackProbe,      // bool     (self-defined variable with no ValvaRia relations)
    }
}
