namespace TORLATIX.ValvaRia.Data.Descriptor
{
    //*************** Datenstruktur-Beschreibung
    //VARIANTEN-Daten zum Auftrag
    public enum WCUSER_JOBVAR
    {
        /// <summary>
        /// Unknown is 0, which makes JV_PK 1. The members run in table column order, so nothing may
        /// be inserted before JV_TimeStamp without shifting every later index.
        /// </summary>
        Unknown,
        JV_PK,
        JV_Job_FK,
        JV_Key,
        JV_Type,
        JV_Number,
        JV_Description,
        JV_Date,
        JV_Budget,
        JV_Cost,
        JV_Status,
        JV_Approved,
        JV_EnteredBy,
        JV_Responsible,
        JV_DateRevised,
        JV_RevisedBy,
        JV_Reference,
        /// <summary>
        /// From here down to JV_FinalInspection are the criteria used to assess the variant.
        /// </summary>
        JV_RenStaticLoadCapacity,
        JV_RenBallastSituation,
        JV_RenUsefulLife,
        JV_SufficientBallast,
        JV_GroundwaterLowering,
        JV_BayAvailable,
        JV_ExcavationNeeded,
        JV_SpaceRequirement,
        JV_WorkingSection,
        JV_RenewInletConn,
        JV_CrossSectionReduce,
        JV_EnvironCompatible,
        JV_NoiseAndDust,
        JV_Vibrations,
        JV_PermitsNeeded,
        JV_ProfileCalibration,
        JV_StaticDimensioning,
        JV_Cleaning,
        JV_RemoveObstacles,
        JV_BackfillHollowSpace,
        JV_RemoveAdherent,
        JV_DrainSystem,
        JV_Accessible,
        JV_FinalInspection,
        JV_Control,
        JV_GAEBStandard,
        JV_WorkProcess,
        JV_GAEBStatus,
        JV_MERGEStatus,
        JV_WORKStatus,
        JV_SortOrder,
        JV_SysData,
        JV_Deleted,
        JV_TimeStamp,
        //from version 29.18
        V_JV_KATE_EDS,      //bool     (self-defined variable with no ValvaRia relations)
        V_JV_Shortliner,    //bool     (self-defined variable with no ValvaRia relations)
        V_JV_SATRobo,       //bool     (self-defined variable with no ValvaRia relations)
        V_JV_Quicklock,     //bool     (self-defined variable with no ValvaRia relations)
        V_JV_Atmosphere,    // string   (self-defined variable with no ValvaRia relations)
        V_JV_Drainage,      // string   (self-defined variable with no ValvaRia relations)
        V_JV_CleaningBefore,    // double  (self-defined variable with no ValvaRia relations)
        V_JV_CleaningAfter,     // double  (self-defined variable with no ValvaRia relations)
        V_JV_GWEntry,           // bool     (self-defined variable with no ValvaRia relations)
        V_JV_TVInspection,      // bool     (self-defined variable with no ValvaRia relations)
        V_JV_Calibaration,      // string   (self-defined variable with no ValvaRia relations)
        V_JV_WasteWaterLiberty, // string   (self-defined variable with no ValvaRia relations)
        V_JV_DoMillCut,         // bool     (self-defined variable with no ValvaRia relations)
        V_JV_PreSealing,        // bool     (self-defined variable with no ValvaRia relations)
        V_JV_TVAcceptance,      // bool     (self-defined variable with no ValvaRia relations)
        V_JV_DoLeakTest,        // bool     (self-defined variable with no ValvaRia relations)
        V_JV_PutBackProbe,      // bool     (self-defined variable with no ValvaRia relations)
    }
}
