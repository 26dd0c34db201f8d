/*
 * Represents the HOSTUX link rows that pair one host directory entry with one user; HostDir uses
 * them to decide visibility and to list or add users. New links are built in memory with a fresh
 * key. FindByHostDirAndUser checks the context's pending changes before querying the database, and
 * Delete always forwards to BaseObjects.Delete whatever the options value.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.Data;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
  [Serializable]
  [DataContract()]
  [DefaultProperty("Name")]
  public sealed class HostUX : BaseObjects<HostUX, HOSTUX>
  {
    #region Constants

    public const string HUX_PK = "HUX_PK";
    public const string HUX_HOSTDIR_FK = "HUX_HostDir_FK";
    public const string HUX_USER_FK = "HUX_User_FK";
    public const string HUX_STARTDATE = "HUX_StartDate";
    public const string HUX_EXPIRATIONDATE = "HUX_ExpirationDate";
    public const string HUX_TIMESTAMP = "HUX_TimeStamp";

    #endregion      

    #region Constructors

    public HostUX() { }
    /// <summary>
    /// Create a new Insert DataObject
    /// </summary>
    public HostUX(Guid hostDir, Guid user) : base(true)
    {
      // Holds exactly one link row with a new Guid key; the host directory and user keys are
      // stored as given, without checking that they exist.
      m_object = new HOSTUX[1];
      m_object[0] = new HOSTUX();
      m_object[0].HUX_PK = System.Guid.NewGuid();
      m_object[0].HUX_HostDir_FK = hostDir;
      m_object[0].HUX_User_FK = user;

      CreateEntityKey();

      base.ObjectState = new ObjectState(true, 1);
    }

    public HostUX(HOSTUX obj) : base(obj) { }
    public HostUX(HOSTUX[] obj) : base(obj) { }
    public HostUX(System.Exception err) : base(err) { }
    #endregion      

    #region Database Methods

    public static HOSTUX[] HOSTUXS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }

    public static HOSTUX FindByHostDirAndUser(WCSYSEntities ent, Guid hostDir, Guid user)
    {
      //--- take the entity from the context object manager if detected 
      foreach (var state in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(HOSTUX))))
      {
        var obj = (HOSTUX)state.Entity;

        if ((obj.HUX_HostDir_FK == hostDir) && (obj.HUX_User_FK == user))
        {
          if (state.State.HasFlag(EntityState.Deleted))
            return null;
          else
            return obj;
        }
      }

      // Both keys must match; a missing pair yields null.
      return ent.HOSTUX.FirstOrDefault(r => r.HUX_HostDir_FK == hostDir && r.HUX_User_FK == user);
    }

    #endregion

    #region Public Interface

    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
    {
      // Unlike HostDir.Delete, this never takes the undo path, whatever the options value.
      return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
    }

    #endregion
  }
}
