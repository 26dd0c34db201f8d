/*
 * Wraps JOBHIST job-history records for the business layer. The parameterized constructor builds
 * one new record with a fresh key and an entering date. The static finders search first among
 * entities already tracked by the Entity Framework context and only then in the database, so a
 * record added but not yet saved is still found. Delete and JOBHISTS pass their work to routines
 * in the base class.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
  [DataContract]
  [Serializable()]
  [DefaultProperty("Name")]
  public sealed class JobHistory : BaseObjects<JobHistory, JOBHIST>
  {
    // ################################################
    // ###  do not modify anything between the line the tag!
    // ###  CD_EF_ENTITY_CODE_BEGIN
    // ################################################
    public const string H_PK = "H_PK";
    public const string H_JOB_FK = "H_Job_FK";
    public const string H_TABLETYPE = "H_TableType";
    public const string H_TABLE_REF = "H_Table_REF";
    public const string H_TYPE = "H_Type";
    public const string H_SHORTTEXT = "H_ShortText";
    public const string H_STATUS = "H_Status";
    public const string H_ENTERINGDATE = "H_EnteringDate";
    public const string H_PERSONENTERING = "H_PersonEntering";
    public const string H_CONCERNING = "H_Concerning";
    public const string H_RESPONSIBLE = "H_Responsible";
    public const string H_CONTACT_REF = "H_Contact_REF";
    public const string H_MEMO = "H_Memo";
    public const string H_VALIDTHROUGH = "H_ValidThrough";
    public const string H_SORTORDER = "H_SortOrder";
    public const string H_SYSDATA = "H_SysData";
    public const string H_DELETED = "H_Deleted";
    public const string H_TIMESTAMP = "H_TimeStamp";
    // ################################################
    // ###   CD_EF_ENTITY_CODE_END
    // ###  do not modify anything between the line the tag!
    // ################################################

    public JobHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null) : base(true)
    {
      // The wrapper holds records in an array, and this constructor always fills it with exactly
      // one new record.
      m_object = new JOBHIST[1];
      m_object[0] = new JOBHIST();
      // The new Guid key is set before CreateEntityKey is called further down.
      m_object[0].H_PK = Guid.NewGuid();
      m_object[0].H_ShortText = shortText;
      m_object[0].H_Type = type;
      m_object[0].H_Status = status;
      // Without a date, today's date at midnight is stored, so a later FindByTypeAndDate(ent,
      // type, DateTime.Today) matches it exactly.
      if (!enteringDate.HasValue)
        m_object[0].H_EnteringDate = DateTime.Today;
      else m_object[0].H_EnteringDate = enteringDate;
      CreateEntityKey();
      base.ObjectState = new ObjectState(true, 1);
    }

    public static JOBHIST FindByTypeAndDate(WCUSEREntities ent, string type, DateTime? enteringDate)
    {
      // A null or empty type returns null without querying the context or the database.
      if (string.IsNullOrEmpty(type)) return null;

      // find in context
      foreach (var rec in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(JOBHIST))))
      {
        // Tracked entries in every state, Deleted included, are scanned, so records added in this
        // context but not yet saved are found.
        JOBHIST e = (JOBHIST)rec.Entity;
        // Type is compared ignoring case. The date must be equal including its time part, and a
        // null date matches only a null date.
        if (type.Equals(e.H_Type, StringComparison.OrdinalIgnoreCase) && e.H_EnteringDate == enteringDate)
        {
          // A match marked Deleted ends the search with null rather than falling through to the
          // database, where that row would still exist until the context is saved.
          if (rec.State == System.Data.Entity.EntityState.Deleted) return null;
          return e;
        }
      }
      // find in database
      return ent.JOBHIST.FirstOrDefault(r => r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate);
    }

    public static JOBHIST FindByJobAndTypeAndDate(WCUSEREntities ent, Guid job, string type, DateTime? enteringDate)
    {
      if (string.IsNullOrEmpty(type)) return null;

      // find in context
      foreach (var rec in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(JOBHIST))))
      {
        JOBHIST e = (JOBHIST)rec.Entity;
        // Same search as FindByTypeAndDate, except that the job key must also match.
        if (e.H_Job_FK == job && type.Equals(e.H_Type, StringComparison.OrdinalIgnoreCase) && e.H_EnteringDate == enteringDate)
        {
          if (rec.State == System.Data.Entity.EntityState.Deleted) return null;
          return e;
        }
      }
      // find in database
      return ent.JOBHIST.FirstOrDefault(r => r.H_Job_FK == job && r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate);
    }

    /// <summary>
    /// Passes everything to BaseObjects.DeleteUndo, with null for its last argument.
    /// </summary>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
    {
      return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
    }

    public JobHistory() { }

    public JobHistory(JOBHIST obj) : base(obj) { }

    public JobHistory(JOBHIST[] obj) : base(obj) { }

    public JobHistory(Exception err) : base(err) { }

    /// <summary>
    /// Returns one page of records from the base class GetObjects, with skip and take passed
    /// through unchanged.
    /// </summary>
    public static JOBHIST[] JOBHISTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }
  }
}
