namespace TORLATIX.ValvaRia.Business
{  
  using System;
  using System.ComponentModel;
  using System.Data.Entity.Core.Objects;
  using System.Diagnostics;
  using System.Linq;
  using System.Runtime.Serialization;

  using EFS = Data.EF;

  /// <summary>
  /// Job variant.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]
  public sealed class JobVariant : BaseObjects<JobVariant, EFS.JOBVAR>
  {
    /// <summary>
    /// JobVariant primary key.
    /// </summary>
    public const string JV_PK = "JV_PK";

    /// <summary>
    /// JobVariant FK to job.
    /// </summary>
    public const string JV_JOB_FK = "JV_Job_FK";

    /// <summary>
    /// JobVariant Key.
    /// </summary>
    public const string JV_KEY = "JV_Key";

    /// <summary>
    /// JobVariant Type.
    /// </summary>
    public const string JV_TYPE = "JV_Type";

    /// <summary>
    /// JobVariant Number.
    /// </summary>
    public const string JV_NUMBER = "JV_Number";

    /// <summary>
    /// JobVariant Description.
    /// </summary>
    public const string JV_DESCRIPTION = "JV_Description";

    /// <summary>
    /// JobVariant Date.
    /// </summary>
    public const string JV_DATE = "JV_Date";

    /// <summary>
    /// JobVariant Budget.
    /// </summary>
    public const string JV_BUDGET = "JV_Budget";

    /// <summary>
    /// JobVariant Cost.
    /// </summary>
    public const string JV_COST = "JV_Cost";

    /// <summary>
    /// JobVariant Status.
    /// </summary>
    public const string JV_STATUS = "JV_Status";

    /// <summary>
    /// JobVariant Approved By.
    /// </summary>
    public const string JV_APPROVED = "JV_Approved";

    /// <summary>
    /// JobVariant Data Entry Staff.
    /// </summary>
    public const string JV_ENTEREDBY = "JV_EnteredBy";

    /// <summary>
    /// JobVariant Responsibility.
    /// </summary>
    public const string JV_RESPONSIBLE = "JV_Responsible";

    /// <summary>
    /// JobVariant Revision Date.
    /// </summary>
    public const string JV_DATEREVISED = "JV_DateRevised";

    /// <summary>
    /// JobVariant Revision Staff.
    /// </summary>
    public const string JV_REVISEDBY = "JV_RevisedBy";

    /// <summary>
    /// JobVariant Reference.
    /// </summary>
    public const string JV_REFERENCE = "JV_Reference";

    /// <summary>
    /// JobVariant Renewal Static Load Capability.
    /// </summary>
    public const string JV_RENSTATICLOADCAPACITY = "JV_RenStaticLoadCapacity";

    /// <summary>
    /// JobVariant Renewal Ballast Situtation.
    /// </summary>
    public const string JV_RENBALLASTSITUATION = "JV_RenBallastSituation";

    /// <summary>
    /// JobVariant Renewal Use Full Life.
    /// </summary>
    public const string JV_RENUSEFULLIFE = "JV_RenUsefulLife";

    /// <summary>
    /// JobVariant Sufficient Ballast.
    /// </summary>
    public const string JV_SUFFICIENTBALLAST = "JV_SufficientBallast";

    /// <summary>
    /// JobVariant GW Lowering.
    /// </summary>
    public const string JV_GROUNDWATERLOWERING = "JV_GroundwaterLowering";

    /// <summary>
    /// JobVariant Bay Available.
    /// </summary>
    public const string JV_BAYAVAILABLE = "JV_BayAvailable";

    /// <summary>
    /// JobVariant Excavation Needed.
    /// </summary>
    public const string JV_EXCAVATIONNEEDED = "JV_ExcavationNeeded";

    /// <summary>
    /// JobVariant Space Requirement.
    /// </summary>
    public const string JV_SPACEREQUIREMENT = "JV_SpaceRequirement";

    /// <summary>
    /// JobVariant Working Section.
    /// </summary>
    public const string JV_WORKINGSECTION = "JV_WorkingSection";

    /// <summary>
    /// JobVariant Renew Inlet.
    /// </summary>
    public const string JV_RENEWINLETCONN = "JV_RenewInletConn";

    /// <summary>
    /// JobVariant Cross Section Reduce.
    /// </summary>
    public const string JV_CROSSSECTIONREDUCE = "JV_CrossSectionReduce";

    /// <summary>
    /// JobVariant Enviromental Compatible.
    /// </summary>
    public const string JV_ENVIRONCOMPATIBLE = "JV_EnvironCompatible";

    /// <summary>
    /// JobVariant Noise And Dust.
    /// </summary>
    public const string JV_NOISEANDDUST = "JV_NoiseAndDust";

    /// <summary>
    /// JobVariant Vibrations.
    /// </summary>
    public const string JV_VIBRATIONS = "JV_Vibrations";

    /// <summary>
    /// JobVariant Permits Needed.
    /// </summary>
    public const string JV_PERMITSNEEDED = "JV_PermitsNeeded";

    /// <summary>
    /// JobVariant Profile Calibration.
    /// </summary>
    public const string JV_PROFILECALIBRATION = "JV_ProfileCalibration";

    /// <summary>
    /// JobVariant Static Dimensioning.
    /// </summary>
    public const string JV_STATICDIMENSIONING = "JV_StaticDimensioning";

    /// <summary>
    /// JobVariant Cleaning.
    /// </summary>
    public const string JV_CLEANING = "JV_Cleaning";

    /// <summary>
    /// JobVariant Remove Obstacles.
    /// </summary>
    public const string JV_REMOVEOBSTACLES = "JV_RemoveObstacles";

    /// <summary>
    /// JobVariant Backfill Hollow Space.
    /// </summary>
    public const string JV_BACKFILLHOLLOWSPACE = "JV_BackfillHollowSpace";

    /// <summary>
    /// JobVariant Remove Adherent.
    /// </summary>
    public const string JV_REMOVEADHERENT = "JV_RemoveAdherent";

    /// <summary>
    /// JobVariant Drain System.
    /// </summary>
    public const string JV_DRAINSYSTEM = "JV_DrainSystem";

    /// <summary>
    /// JobVariant Accessible.
    /// </summary>
    public const string JV_ACCESSIBLE = "JV_Accessible";

    /// <summary>
    /// JobVariant Final Inspection.
    /// </summary>
    public const string JV_FINALINSPECTION = "JV_FinalInspection";

    /// <summary>
    /// JobVariant Control.
    /// </summary>
    public const string JV_CONTROL = "JV_Control";

    /// <summary>
    /// JobVariant GAEB Standard.
    /// </summary>
    public const string JV_GAEBSTANDARD = "JV_GAEBStandard";

    /// <summary>
    /// JobVariant Work Process.
    /// </summary>
    public const string JV_WORKPROCESS = "JV_WorkProcess";

    /// <summary>
    /// JobVariant GAEB Status.
    /// </summary>
    public const string JV_GAEBSTATUS = "JV_GAEBStatus";

    /// <summary>
    /// JobVariant Merge Status.
    /// </summary>
    public const string JV_MERGESTATUS = "JV_MERGEStatus";

    /// <summary>
    /// JobVariant Work Status.
    /// </summary>
    public const string JV_WORKSTATUS = "JV_WORKStatus";

    /// <summary>
    /// JobVariant Sort Order.
    /// </summary>
    public const string JV_SORTORDER = "JV_SortOrder";

    /// <summary>
    /// JobVariant Sys Data.
    /// </summary>
    public const string JV_SYSDATA = "JV_SysData";

    /// <summary>
    /// JobVariant Deleted Flag.
    /// </summary>
    public const string JV_DELETED = "JV_Deleted";

    /// <summary>
    /// JobVariant Timestamp.
    /// </summary>
    public const string JV_TIMESTAMP = "JV_TimeStamp";

    //// Additional Properties not In ER_JOBVAR

    /// <summary>
    /// External JV variable V_JV_KATE_EDS.
    /// </summary>
    public const string V_JV_KATE_EDS = "V_JV_KATE_EDS";

    /// <summary>
    /// External JV variable V_JV_SHORTLINER.
    /// </summary>
    public const string V_JV_SHORTLINER = "V_JV_Shortliner";

    /// <summary>
    /// External JV variable V_JV_SATROBO.
    /// </summary>
    public const string V_JV_SATROBO = "V_JV_SATRobo";

    /// <summary>
    /// External JV variable V_JV_QUICKLOCK.
    /// </summary>
    public const string V_JV_QUICKLOCK = "V_JV_Quicklock";

    /// <summary>
    /// External JV variable V_JV_ATMOSPHERE.
    /// </summary>
    public const string V_JV_ATMOSPHERE = "V_JV_Atmosphere";

    /// <summary>
    /// External JV variable V_JV_DRAINAGE.
    /// </summary>
    public const string V_JV_DRAINAGE = "V_JV_Drainage";

    /// <summary>
    /// External JV variable V_JV_CLEANINGBEFORE.
    /// </summary>
    public const string V_JV_CLEANINGBEFORE = "V_JV_CleaningBefore";

    /// <summary>
    /// External JV variable V_JV_CLEANINGAFTER.
    /// </summary>
    public const string V_JV_CLEANINGAFTER = "V_JV_CleaningAfter";

    /// <summary>
    /// External JV variable V_JV_GWENTRY.
    /// </summary>
    public const string V_JV_GWENTRY = "V_JV_GWEntry";

    /// <summary>
    /// External JV variable V_JV_TVINSPECTION.
    /// </summary>
    public const string V_JV_TVINSPECTION = "V_JV_TVInspection";

    /// <summary>
    /// External JV variable V_JV_CALIBARATION.
    /// </summary>
    public const string V_JV_CALIBARATION = "V_JV_Calibaration";

    /// <summary>
    /// External JV variable V_JV_WASTEWATERLIBERTY.
    /// </summary>
    public const string V_JV_WASTEWATERLIBERTY = "V_JV_WasteWaterLiberty";

    /// <summary>
    /// External JV variable V_JV_DOMILLCUT.
    /// </summary>
    public const string V_JV_DOMILLCUT = "V_JV_DoMillCut";

    /// <summary>
    /// External JV variable V_JV_PRESEALING.
    /// </summary>
    public const string V_JV_PRESEALING = "V_JV_PreSealing";

    /// <summary>
    /// External JV variable V_JV_TVACCEPTANCE.
    /// </summary>
    public const string V_JV_TVACCEPTANCE = "V_JV_TVAcceptance";

    /// <summary>
    /// External JV variable V_JV_DOLEAKTEST.
    /// </summary>
    public const string V_JV_DOLEAKTEST = "V_JV_DoLeakTest";

    /// <summary>
    /// External JV variable V_JV_PUTBACKPROBE.
    /// </summary>
    public const string V_JV_PUTBACKPROBE = "V_JV_PutBackProbe";

    /// <summary>
    /// Initializes a new instance of the <see cref="JobVariant"/> class.
    /// </summary>
    /// <see cref="BaseObjects{T,EF.JOBVAR}"/>
    /// <param name="key">Job variant key.</param>
    /// <param name="asType">Job variant type.</param>  
    public JobVariant(string key, string asType = "UKN") : base(true)
    {
      // Holds exactly one entity, so every field set below applies to index 0.
      this.m_object = new EFS.JOBVAR[1];
      this.m_object[0] = new EFS.JOBVAR();
      // A fresh Guid is assigned before CreateEntityKey, so the entity key can be built at once
      // without a round trip to the database.
      this.m_object[0].JV_PK = System.Guid.NewGuid();
      // In this overload the variant gets no job foreign key. Only key and type are set, and
      // JV_Job_FK keeps the default of its type.
      this.m_object[0].JV_Key = key;
      this.m_object[0].JV_Type = asType;
      // Must follow the JV_PK assignment, since the entity key is built from the primary key set
      // above.
      this.CreateEntityKey();
      // Marks the new object through ObjectState; the base was constructed with true to match.
      this.ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobVariant"/> class.
    /// </summary>
    /// <see cref="BaseObjects{T,EFS.JOBVAR}"/>
    /// <param name="job">Primary key for job.</param>
    /// <param name="key">Job variant key.</param>
    /// <param name="asType">Job variant type.</param>  
    public JobVariant(System.Guid job, string key, string asType = "UKN") : base(true)
    {
      this.m_object = new EFS.JOBVAR[1];
      this.m_object[0] = new EFS.JOBVAR();
      this.m_object[0].JV_PK = System.Guid.NewGuid();
      // Unlike the key-only overload, this one ties the variant to a job, so FindByJobAndKey can
      // find it while it is still pending.
      this.m_object[0].JV_Job_FK = job;
      this.m_object[0].JV_Key = key;
      this.m_object[0].JV_Type = asType;
      // Same order rule as the other constructor: the primary key is set first, then the entity
      // key is built from it.
      this.CreateEntityKey();
      this.ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Find job variant by key using entity framework.
    /// </summary>
    /// <param name="ent">Database context.</param>
    /// <param name="key">Job variant key.</param>
    /// <param name="type">Job variant type.</param>
    /// <returns>Job variant as entity framework entity.</returns>
    public static EFS.JOBVAR FindByKeyAndType(EFS.WCUSEREntities ent, string key, string type)
    {
      // A null or empty key never matches. It returns null before either the pending entries or
      // the database are searched.
      if (string.IsNullOrEmpty(key))
      {
        return null;
      }

      EFS.JOBVAR result;
      // Only Added and Deleted entries are scanned here, because the database query below cannot
      // see rows that are still only pending in the context. Modified and Unchanged entries are
      // left to that query.
      foreach (ObjectStateEntry efs in (from r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted)
                                        where r.Entity.GetType().Equals(typeof(EFS.JOBVAR))
                                        select r))
      {
        result = (EFS.JOBVAR)efs.Entity;
        // Key and type are both compared ordinally without regard to case. Only an entry matching
        // both stops the scan.
        if (key.Equals(result.JV_Key, StringComparison.OrdinalIgnoreCase)
          && type.Equals(result.JV_Type, StringComparison.OrdinalIgnoreCase))
        {
          // A pending delete means the row still exists in the database until SaveChanges.
          // Returning null here stops the fallback query from handing back a variant the caller
          // has already removed.
          if (efs.State == System.Data.Entity.EntityState.Deleted)
          {
            // Returned even when another Added entry with the same key and type exists later in
            // the scan. The first matching entry decides.
            return null;
          }

          return result;
        }
      }

      // Runs only when no pending Added or Deleted entry matched key and type. It returns the
      // first stored match, so if several stored rows share key and type, which one comes back is
      // not fixed.
      return (from r in ent.JOBVAR
        where r.JV_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && r.JV_Type.Equals(type, StringComparison.OrdinalIgnoreCase)
        select r).FirstOrDefault();
    }

    /// <summary>
    /// Find job variant by job and key using entity framework.
    /// </summary>
    /// <param name="ent">Database context.</param>
    /// <param name="job">Primary key for job.</param>
    /// <param name="key">Job variant key.</param>
    /// <returns>Job variant as Entity Framework entity.</returns>
    public static EFS.JOBVAR FindByJobAndKey(EFS.WCUSEREntities ent, System.Guid job, string key)
    {
      // A null or empty key returns null without a search, whatever the job.
      if (string.IsNullOrEmpty(key))
      {
        return null;
      }

      EFS.JOBVAR result;
      // Same two-step lookup as FindByKeyAndType. Pending Added and Deleted entries are checked
      // first, and the first match decides the result before the database is asked.
      foreach (ObjectStateEntry efs in (from r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted)
                                        where r.Entity.GetType().Equals(typeof(EFS.JOBVAR))
                                        select r))
      {
        result = (EFS.JOBVAR)efs.Entity;
        // The job must match exactly, while the key is compared without regard to case. "ab" and
        // "AB" under the same job count as the same variant.
        if (result.JV_Job_FK == job && key.Equals(result.JV_Key, StringComparison.OrdinalIgnoreCase))
        {
          // A matching pending delete hides the stored row. The result is null even though the
          // database still holds it.
          if (efs.State == System.Data.Entity.EntityState.Deleted)
          {
            return null;
          }

          return result;
        }
      }

      // Matches on job and key only; the type is ignored. Variants of different types under the
      // same job and key are not told apart here.
      return (from r in ent.JOBVAR
        where r.JV_Job_FK == job && r.JV_Key.Equals(key, StringComparison.OrdinalIgnoreCase)
        select r).FirstOrDefault();
    }
   
    /// <summary>
    /// Delete a job variant.
    /// </summary>
    /// <param name="ent">Database context.</param>
    /// <param name="obj">Job variant.</param>
    /// <param name="undoPoint">Undo point.</param>
    /// <param name="user">Trace: user.</param>
    /// <param name="workstation">Trace: workstation.</param>
    /// <param name="options">Options for delete (<see cref="LeftChildNodeActions"/>).</param>
    /// <returns>Returns <see cref="ObjectState"/> after delete</returns>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, System.DateTime undoPoint, string user, string workstation, int options)
    {
      // Passes through to the shared delete, so undo point, trace user, workstation and options
      // are handled there unchanged.
      return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobVariant"/> class.
    /// </summary>
    public JobVariant()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobVariant"/> class.
    /// </summary>
    /// <see cref="BaseObjects{T, EFS.JOBVAR}(T)"/>
    /// <param name="obj">Job variant.</param>
    public JobVariant(EFS.JOBVAR obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobVariant"/> class.
    /// </summary>
    /// <see cref="BaseObjects{T, EFS.JOBVAR}(T[])"/>
    /// <param name="obj">Job variant.</param>
    public JobVariant(EFS.JOBVAR[] obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobVariant"/> class.
    /// </summary>
    /// <see cref="BaseObjects{T, EF.JOBVAR}(Exception)"/>
    /// <param name="err">Error object.</param>
    public JobVariant(Exception err)
      : base(err)
    {
    }

    /// <summary>
    /// Get job variants from DB as Entity Framework entity.
    /// </summary>
    /// <param name="ent">Database context.</param>
    /// <param name="criteria">Criteria for get.</param>
    /// <param name="orderBy">Order by for get.</param>
    /// <param name="skip">Skip for get.</param>
    /// <param name="take">Take</param>
    /// <returns>Array Entity Framework entity.</returns>
    public static EFS.JOBVAR[] JOBVARS(EFS.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      // Criteria, order, skip and take are passed unchanged to the shared getter, which returns
      // the entities as an array.
      return BaseObjects<JobVariant, EFS.JOBVAR>.GetObjects(ent, criteria, orderBy, skip, take);
    }
  }
}
