using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using WCBEF = TORLATIX.ValvaRia.Data.EF;
using WCUSE = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business {
  /// <summary>
  /// Variant Class
  /// </summary>
  [Serializable]
  [DataContract()]
  [DefaultProperty(nameof(Name))]
  public sealed class UserVariant : BaseObjects<UserVariant, WCUSE.USRVAR> {
    /// <summary>
    /// These are T0-aliased SQL fragments, used as the orderBy text in variant queries.
    /// </summary>
    public static class SortOrderBy {
      /// <summary>
      /// Standarized sort order
      /// </summary>
      public const string Default = "T0.VAR_SortOrder";
      public const string Name = "T0.VAR_Key";
      public const string Description = "T0.VAR_Description";
    }
    #region Public fields (Variant attributes duplicated from USRVAR)
    /// <summary>
    /// Primary key of the variant
    /// </summary>
    public const string VAR_PK = "VAR_PK";
    /// <summary>
    /// Template FK where the variant is registered
    /// </summary>
    public const string VAR_TEMPLATE_REF = "VAR_Template_REF";
    /// <summary>
    /// Variant key
    /// </summary>
    public const string VAR_KEY = "VAR_Key";
    /// <summary>
    /// Variant description
    /// </summary>
    public const string VAR_DESCRIPTION = "VAR_Description";
    /// <summary>
    /// SortOrder values: Field where the sort order for display is stored (1,2,3,) for new sorting
    /// </summary>
    public const string VAR_SORTORDER = "VAR_SortOrder";
    /// <summary>
    /// Field for Marking SysData with False and for (Master-)Data with True. Other values denote the start of a Range or the end of a range: start.newRange = -1, end.newRange = -2 . SysData within the range get start.(System.Math.Abs(newRange)) (oldRange+10, select case statement with 10 or A , possible 26 ranges, has consequences for build-in select-case when trying to use backwards compatibility). USED FOR IMPORT AND EXPORT
    /// </summary>
    public const string VAR_SYSDATA = "VAR_SysData";
    public const string VAR_DELETED = "VAR_Deleted";
    /// <summary>
    /// Optimistic concurrency temporal update state control support (when last changed)
    /// </summary>
    public const string VAR_TIMESTAMP = "VAR_TimeStamp";
    #endregion
    /// <summary>
    /// Creates a new unsaved variant with a fresh key. The template reference is left unset until
    /// it is assigned, for example by NewUserVariant.
    /// </summary>
    public UserVariant(string description = "New Variant Description", string key = "New Variant") : base(true) {
      m_object = new[] {
        new WCUSE.USRVAR()
      };
      m_object[0].VAR_PK = Guid.NewGuid();
      m_object[0].VAR_Description = description;
      m_object[0].VAR_Key = key;
      // The entity key depends on VAR_PK, so it must be built after the key is set.
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }
    /// <summary>
    /// Copies a system variant, keeping its primary key and template reference.
    /// </summary>
    public UserVariant(WCBEF.SYSVAR obj) : base(true) {
      // The one-slot array always exists, so on null input the object holds a null entity and not
      // an empty array.
      m_object = new WCUSE.USRVAR[1];
      // A null source gives a state built with 0 in place of 1, and no entity key.
      if (obj is null) { ObjectState = new ObjectState(true, 0); return; }
      m_object[0] = new WCUSE.USRVAR();
      m_object[0].VAR_PK = obj.VAR_PK;
      m_object[0].VAR_Template_REF = obj.VAR_Template_REF;
      m_object[0].VAR_Key = obj.VAR_Key;
      m_object[0].VAR_Description = obj.VAR_Description;
      m_object[0].VAR_SortOrder = obj.VAR_SortOrder;
      m_object[0].VAR_SysData = obj.VAR_SysData;
      // The entity key is created only if none exists yet, so an existing key is never replaced.
      if (EntityKey is null) { CreateEntityKey(); }
      ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Find a data entity
    /// </summary>
    /// <param name="ent"></param>
    /// <param name="description">The description of the variant</param>
    /// <param name="key">The key of the variant</param>
    /// <returns></returns>
    public static WCUSE.USRVAR FindByDescriptionAndOrKey(WCUSE.WCUSEREntities ent, string description, string key) {
      // Check if we have parameters
      if (string.IsNullOrEmpty(description) && string.IsNullOrEmpty(key)) { return null; }
      // Try to find in unsaved entities
      foreach (var tracker in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(WCUSE.USRVAR)))) {
        var activeVariant = (WCUSE.USRVAR)tracker.Entity;
        // An empty description or key acts as a wildcard. Both empty was already rejected, so at
        // least one criterion always applies.
        if ((string.IsNullOrEmpty(description) || description.Equals(activeVariant.VAR_Description, StringComparison.OrdinalIgnoreCase))
                                              && (string.IsNullOrEmpty(key) || key.Equals(activeVariant.VAR_Key, StringComparison.OrdinalIgnoreCase))) {
          // A match pending deletion counts as not found and stops the database lookup.
          if (tracker.State.Equals(EntityState.Deleted)) { return null; }
          return activeVariant;
        }
      }
      // Try to find in database
      return ent.USRVAR.FirstOrDefault(r => (string.IsNullOrEmpty(description) || r.VAR_Description.Equals(description, StringComparison.OrdinalIgnoreCase))
                                                                              && (string.IsNullOrEmpty(key) || r.VAR_Key.Equals(key, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Find a data entity
    /// </summary>
    /// <param name="ent"></param>
    /// <param name="template">Template of the variant</param>
    /// <param name="description">The description of the variant</param>
    /// <param name="key">The key of the variant</param>
    /// <returns></returns>
    public static WCUSE.USRVAR FindByTemplateAndDescriptionAndOrKey(WCUSE.WCUSEREntities ent, Guid template, string description, string key) {
      // Check if we have parameters
      if (string.IsNullOrEmpty(description) && string.IsNullOrEmpty(key)) { return null; }
      // Try to find in unsaved entities
      foreach (var tracker in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(WCUSE.USRVAR)))) {
        var activeVariant = (WCUSE.USRVAR)tracker.Entity;
        // A template mismatch skips the entry even when description and key match.
        if (template.Equals(activeVariant.VAR_Template_REF)) {
          if ((string.IsNullOrEmpty(description) || description.Equals(activeVariant.VAR_Description, StringComparison.OrdinalIgnoreCase))
                                                && (string.IsNullOrEmpty(key) || key.Equals(activeVariant.VAR_Key, StringComparison.OrdinalIgnoreCase))) {
            if (tracker.State.Equals(EntityState.Deleted)) { return null; }
            return activeVariant;
          }
        }
      }
      // Try to find in database
      return ent.USRVAR.FirstOrDefault(r => r.VAR_Template_REF == template
                                         && (string.IsNullOrEmpty(description) || r.VAR_Description.Equals(description, StringComparison.OrdinalIgnoreCase))
                                         && (string.IsNullOrEmpty(key) || r.VAR_Key.Equals(key, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Deletes the entity of an object from the persistent store
    /// </summary>
    /// <param name="ent">EF Context</param>
    /// <param name="obj">BaseObject to be deleted</param>
    /// <param name="undoPoint">dataTime of seek period</param>
    /// <param name="user">The user who performed action</param>
    /// <param name="workstation">The workstation where action was performed</param>
    /// <param name="options">Permanent deletion(0), Hidden forever(1), Undo/Hidden(2), Undo(3), Redo(4), Reload(5)</param>
    /// <param name="reference">FK Reverences</param>
    public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null) {
      // Options above 1 go through the general delete, and 0 or 1 go through DeleteUndo, as for
      // templates.
      if (options > 1) {
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }
      return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }


    public UserVariant() : base(){
    }
    public UserVariant(WCUSE.USRVAR obj) : base(obj) {
    }
    public UserVariant(WCUSE.USRVAR[] obj) : base(obj) {
    }
    public UserVariant(Exception err) : base(err) {
    }
    /// <summary>
    /// Return variants by criteria (declared as static and shadowing to maintain inheritance sanity)
    /// </summary>
    /// <param name="ent"></param>
    /// <param name="criteria"></param>
    /// <param name="orderBy"></param>
    /// <param name="skip">Number of entries to be skipped</param>
    /// <param name="take">Number of entries to be taken</param>
    /// <returns></returns>
    public new static WCUSE.USRVAR[] USRVARS(WCUSE.WCUSEREntities ent, string criteria, string orderBy, int skip, int take) {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }
  }
}
