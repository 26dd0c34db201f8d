using System;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.ComponentModel;
using System.Data.Entity.Core.Metadata.Edm;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Wraps one RATOVR record. A record is identified by the pair of target ID and formula, and
  /// deleting one goes through the trash table unless the options ask otherwise.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]
  public sealed class RatingOverall : BaseObjects<RatingOverall, RATOVR>
  {

    #region Column Store Names

    /// <summary>
    /// Store column names of RATOVR, kept as constants so criteria and order-by strings can be
    /// built without repeating literals.
    /// </summary>
    public const string RAV_PK = "RAV_PK";
    public const string RAV_CATALOG_FK = "RAV_Catalog_FK";
    public const string RAV_REFERENCE_ID = "RAV_Reference_ID";
    public const string RAV_DESCRIPTION = "RAV_Description";
    public const string RAV_TARGET_ID = "RAV_Target_ID";
    public const string RAV_TARGETTYPE = "RAV_TargetType";
    public const string RAV_FORMULA = "RAV_Formula";
    public const string RAV_SORTORDER = "RAV_SortOrder";
    public const string RAV_SYSDATA = "RAV_SysData";
    public const string RAV_DELETED = "RAV_Deleted";
    public const string RAV_TIMESTAMP = "RAV_TimeStamp";

    #endregion

    #region Private Instance Fields

    #endregion

    #region Public Constructors 1/2

    /// <summary>
    /// This CONSTRUCTOR creates a new data object.
    /// </summary>
    /// <param name="targetID">Target ID of new data object.</param>
    /// <param name="formula">Formula of new data object.</param>
    public RatingOverall(string targetID = "New Target ID", string formula = "New Formula")
      : base(true)
    {
      //
      // Create a new database table data record.
      //
      this.m_object = new RATOVR[] { new RATOVR() };
      // A fresh GUID primary key is assigned before CreateEntityKey, because the entity key is
      // built from this value.
      this.m_object[0].RAV_PK = Guid.NewGuid();
      // Target ID and formula together form the lookup pair used by FindByTargetIDAndFormula.
      this.m_object[0].RAV_Target_ID = targetID;
      this.m_object[0].RAV_Formula = formula;
      //
      // Create the entitykey.
      //
      this.CreateEntityKey();
      //
      // The object is NEW.
      //
      this.ObjectState = new ObjectState(true, 1);
    }

    #endregion

    #region Static Methods from RATOVR

    /// <summary>
    /// Finds a record by target ID and formula, both compared without regard to case. Pending
    /// changes in the context win over the database, so a record added but not yet saved is found
    /// and one marked for deletion is not.
    /// </summary>
    public static RATOVR FindByTargetIDAndFormula(WCCATEntities ent, string targetID, string formula)
    {
      // Both values are required; if either is null or empty nothing is searched and null is
      // returned.
      if (string.IsNullOrEmpty(targetID) || string.IsNullOrEmpty(formula)) return null;
      // Only Added and Deleted entries are scanned, since those are the ones where the context and
      // the database may disagree.
      foreach (ObjectStateEntry state in ((IObjectContextAdapter)ent).ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(RATOVR))))
      {
        RATOVR current = (RATOVR)state.Entity;
        if (targetID.Equals(current.RAV_Target_ID, StringComparison.OrdinalIgnoreCase) && formula.Equals(current.RAV_Formula, StringComparison.OrdinalIgnoreCase))
        {
          // A pending delete hides the match, even when the database still holds the row.
          if (state.State == EntityState.Deleted) return null;
          return current;
        }
      }
      // With no pending match, the first stored row with the same pair is returned, or null.
      // Duplicate pairs are not detected.
      return ent.RATOVR.FirstOrDefault(r => r.RAV_Target_ID.Equals(targetID, StringComparison.OrdinalIgnoreCase) && r.RAV_Formula.Equals(formula, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// This instance/static method deletes an object in the object context and database.
    /// </summary>
    /// <param name="ent">The object context.</param>
    /// <param name="obj">The BaseObject or derived object instance which is deleted. If the instance is null then the static delete procedure for the object is evaluated.</param>
    /// <param name="undoPoint">Standard UndoPoint.</param>
    /// <param name="user">Name of user.</param>
    /// <param name="workstation">Name of workstation.</param>
    /// <param name="options">Options see BaseObject.DeleteOptions.</param>
    /// <param name="reference">Reference to a GUID of any database record or BaseObject instance.</param>
		/// <returns>ObjectState instance.</returns>
    public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
    {
      // An options value of 0 or 1 deletes with a CatTrash entry so the record can be restored.
      // Any value of 2 or more, for example 3, deletes without one.
      if (options > 1)
      { // Do NOT create CatTrash entry.
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }
      else
      { // Create CatTrash entry.
        // The trash entry is what CatTrash.UndoDelete later uses to bring the record back.
        return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
      }
    }

    #endregion

    #region Public Constructors 2/2

    /// <summary>
    /// Standard CONSTRUCTOR.
    /// </summary>
    public RatingOverall()
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">A instance of a database object.</param>
    public RatingOverall(RATOVR obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">An Array of instances.</param>
    public RatingOverall(RATOVR[] obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for Exceptions.
    /// </summary>
    /// <param name="err">Exception message.</param>
    public RatingOverall(Exception err)
      : base(err)
    {
    }
        
    #endregion

    #region Custome Methods

    /// <summary>
    /// Returns one page of RATOVR rows. The criteria and order-by strings are passed on unchanged,
    /// and skip and take select the page, for example skip 20 and take 10 for the third page of
    /// ten.
    /// </summary>
    public static RATOVR[] RATOVRS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return RatingOverall.GetObjects(ent, criteria, orderBy, skip, take);
    }

    #endregion

  }

  /// <summary>
  /// Wraps one RATPARAM record. Its lookup accepts key, formula or both, and deleting one goes
  /// through the trash table unless the options ask otherwise.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]
  public sealed class RatingParam : BaseObjects<RatingParam, RATPARAM>
  {

    #region Column Store Names

    /// <summary>
    /// Store column names of RATPARAM for building criteria and order-by strings.
    /// </summary>
    public const string RAP_PK = "RAP_PK";
    public const string RAP_CATALOG_FK = "RAP_Catalog_FK";
    public const string RAP_REFERENCE_ID = "RAP_Reference_ID";
    public const string RAP_KEY = "RAP_Key";
    public const string RAP_NAME = "RAP_Name";
    public const string RAP_DESCRIPTION = "RAP_Description";
    public const string RAP_FORMULA = "RAP_Formula";
    public const string RAP_SORTORDER = "RAP_SortOrder";
    public const string RAP_SYSDATA = "RAP_SysData";
    public const string RAP_DELETED = "RAP_Deleted";
    public const string RAP_TIMESTAMP = "RAP_TimeStamp";

    #endregion

    #region Private Instance Fields

    #endregion

    #region Public Constructors 1/2

    /// <summary>
    /// This CONSTRUCTOR creates a new data object.
    /// </summary>
    /// <param name="key">Key of new data object.</param>
    /// <param name="formula">Formula of new data object.</param>
    public RatingParam(string key = "New Param Key", string formula = "New Formula")
      : base(true)
    {
      //
      // Create a new database table data record.
      //
      this.m_object = new RATPARAM[] { new RATPARAM() };
      // The primary key must be set before CreateEntityKey builds the entity key from it.
      this.m_object[0].RAP_PK = Guid.NewGuid();
      this.m_object[0].RAP_Key = key;
      this.m_object[0].RAP_Formula = formula;
      //
      // Create the entitykey.
      //
      this.CreateEntityKey();
      //
      // The object is NEW.
      //
      this.ObjectState = new ObjectState(true, 1);
    }

    #endregion

    #region Static Methods from RATPARAM

    /// <summary>
    /// Finds a record by key and/or formula, without regard to case. A null or empty argument
    /// matches anything. For example, key "A" with an empty formula returns the first record whose
    /// key is "A", whatever its formula.
    /// </summary>
    public static RATPARAM FindByKeyAndOrFormula(WCCATEntities ent, string key, string formula)
    {
      // At least one of the two values is required. With both empty every record would match, so
      // null is returned instead.
      if (string.IsNullOrEmpty(key) && string.IsNullOrEmpty(formula)) return null;
      // Pending Added and Deleted entries are checked first, so unsaved inserts are found and
      // pending deletes are hidden.
      foreach (ObjectStateEntry state in ((IObjectContextAdapter)ent).ObjectContext.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(RATPARAM))))
      {
        RATPARAM current = (RATPARAM)state.Entity;
        if (string.IsNullOrEmpty(key) || key.Equals(current.RAP_Key, StringComparison.OrdinalIgnoreCase))
        {
          if (string.IsNullOrEmpty(formula) || formula.Equals(current.RAP_Formula, StringComparison.OrdinalIgnoreCase))
          {
            // The first matching pending entry decides the result. If it is marked deleted, the
            // search stops with null and the database is not consulted.
            if (state.State == EntityState.Deleted) return null;
            return current;
          }
        }
      }
      // Uses the same wildcard rule as the loop above, applied to the stored rows.
      return ent.RATPARAM.FirstOrDefault(r => (string.IsNullOrEmpty(key) || key.Equals(r.RAP_Key, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(formula) || formula.Equals(r.RAP_Formula, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// This instance/static method deletes an object in the object context and database.
    /// </summary>
    /// <param name="ent">The object context.</param>
    /// <param name="obj">The BaseObject or derived object instance which is deleted. If the instance is null then the static delete procedure for the object is evaluated.</param>
    /// <param name="undoPoint">Standard UndoPoint.</param>
    /// <param name="user">Name of user.</param>
    /// <param name="workstation">Name of workstation.</param>
    /// <param name="options">Options see BaseObject.DeleteOptions.</param>
    /// <param name="reference">Reference to a GUID of any database record or BaseObject instance.</param>
		/// <returns>ObjectState instance.</returns>
    public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
    {
      // An options value of 0 or 1 writes a CatTrash entry so the record can be restored. A value
      // of 2 or more deletes it outright.
      if (options > 1)
      { // Do NOT create CatTrash entry.
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }
      else
      { // Create CatTrash entry.
        return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
      }
    }

    #endregion

    #region Public Constructors 2/2

    /// <summary>
    /// Standard CONSTRUCTOR.
    /// </summary>
    public RatingParam()
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">A instance of a database object.</param>
    public RatingParam(RATPARAM obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">An Array of instances.</param>
    public RatingParam(RATPARAM[] obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for Exceptions.
    /// </summary>
    /// <param name="err">Exception message.</param>
    public RatingParam(Exception err)
      : base(err)
    {
    }
        
    #endregion

    #region Custome Methods

    /// <summary>
    /// Returns one page of RATPARAM rows, using the given criteria, order, skip and take.
    /// </summary>
    public static RATPARAM[] RATPARAMS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return RatingParam.GetObjects(ent, criteria, orderBy, skip, take);
    }

    #endregion

  }
}
