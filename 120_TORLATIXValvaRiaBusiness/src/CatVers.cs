using System;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.ComponentModel;
using System.Data.Entity.Core.Metadata.Edm;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Wraps the single version record of the catalogue database. Insert refuses a second row, and
  /// Delete leaves the row in place.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]
  public sealed class CatVers : BaseVersionObjects<CatVers, CATVER>
  {

    #region Column Store Names

    /// <summary>
    /// Store column names of CATVER for building criteria and order-by strings.
    /// </summary>
    public const string VER_PK = "VER_PK";
    public const string VER_VERSION = "VER_Version";
    public const string VER_DATE = "VER_Date";
    public const string VER_TYPE = "VER_Type";
    public const string VER_CREATOR = "VER_Creator";
    public const string VER_UPDATE = "VER_Update";
    public const string VER_MEMO = "VER_Memo";
    public const string VER_SECURITY = "VER_Security";
    public const string VER_GUID = "VER_GUID";
    public const string VER_TIMESTAMP = "VER_TimeStamp";

    #endregion

    #region Parent Access Members

    /// <summary>
    /// Each accessor below reads or writes the underlying record. Without a record, reads return
    /// null and writes are ignored, so callers must not assume a set value was stored.
    /// </summary>
    [DataMember()]
    public override string Version { get { if (this.Data != null) return this.Data.VER_Version; return null; } set { if (this.Data != null) this.Data.VER_Version = value; } }

    [DataMember()]
    public override DateTime? Date { get { if (this.Data != null) return this.Data.VER_Date; return null; } set { if (this.Data != null) this.Data.VER_Date = value; } }

    [DataMember()]
    public override string Creator { get { if (this.Data != null) return this.Data.VER_Creator; return null; } set { if (this.Data != null) this.Data.VER_Creator = value; } }

    [DataMember()]
    public override string _Type { get { if (this.Data != null) return this.Data.VER_Type; return null; } set { if (this.Data != null) this.Data.VER_Type = value; } }

    [DataMember()]
    public override string Memo { get { if (this.Data != null) return this.Data.VER_Memo; return null; } set { if (this.Data != null) this.Data.VER_Memo = value; } }

    [DataMember()]
    public override int? _Update { get { if (this.Data != null) return this.Data.VER_Update; return null; } set { if (this.Data != null) this.Data.VER_Update = value; } }

    [DataMember()]
    public override string Security { get { if (this.Data != null) return this.Data.VER_Security; return null; } set { if (this.Data != null) this.Data.VER_Security = value; } }

    [DataMember()]
    public override Guid? _Guid { get { if (this.Data != null) return this.Data.VER_GUID; return null; } set { if (this.Data != null) this.Data.VER_GUID = value; } }

    /// <summary>
    /// A display string built from type, version, date and creator, for example "Full Version 2.1
    /// created at &lt;short date&gt; by Admin". The setter discards any value because the text is
    /// derived.
    /// </summary>
    [DataMember()]
    public override string Text { get { return this._Type + " Version " + this.Version + " created at " + CoreLib.ToShortDate(this.Date) + " by " + this.Creator; } set { } }

    #endregion

    #region Private Instance Fields

    #endregion

    #region Public Constructors 1/2

    /// <summary>
    /// This CONSTRUCTOR creates a new data object.
    /// </summary>
    /// <param name="version">Version of new data object.</param>
    public CatVers(string version)
      : base(true)
    {
      //
      // Create a new database table data record.
      //
      this.m_object = new CATVER[] { new CATVER() };
      // The primary key must be set before CreateEntityKey builds the entity key from it.
      this.m_object[0].VER_PK = Guid.NewGuid();
      this.m_object[0].VER_Version = version;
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

    #region Static Methods from CATVER

    /// <summary>
    /// Looks up the version record by version text, without regard to case. Only the database is
    /// queried, so a record added but not yet saved is not found.
    /// </summary>
    public static CATVER FindByVersion(WCCATEntities ent, string version)
    {
      return ent.CATVER.FirstOrDefault(r => r.VER_Version.Equals(version, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// This instance/static method inserts a new object in the object context and database.
    /// </summary>
    /// <param name="ent">The object context.</param>
    /// <param name="obj">The BaseObject or derived object instance which is added to the object context. If the instance is null then the static add procedure for the object is evaluated.</param>
		/// <returns>ObjectState instance.</returns>
    public static new ObjectState Insert(WCCATEntities ent, BaseObjects obj)
    {
      // The table may hold only one record. Once any row exists, the insert is refused with an
      // exception state of zero records instead of an exception being thrown.
      if (CatVers.Count(ent) > 0) return new ObjectState(new Exception("There is only one record allowed for the version table!")) { Executed = false, Records = 0 };
      return BaseObjects.Insert(ent, obj);

    }

    /// <summary>
    /// This static method leaves the version record in place and reports success.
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
      // Always reports one record processed without removing anything, so the version record
      // survives any delete request.
      return new ObjectState(true, 1);
    }

    #endregion

    #region Public Constructors 2/2

    /// <summary>
    /// Standard CONSTRUCTOR.
    /// </summary>
    public CatVers()
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">A instance of a database object.</param>
    public CatVers(CATVER obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">An Array of instances.</param>
    public CatVers(CATVER[] obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for Exceptions.
    /// </summary>
    /// <param name="err">Exception message.</param>
    public CatVers(Exception err)
      : base(err)
    {
    }
        
    #endregion

    #region Custome Methods

    /// <summary>
    /// Returns one page of CATVER rows, using the given criteria, order, skip and take.
    /// </summary>
    public static CATVER[] CATVERS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return CatVers.GetObjects(ent, criteria, orderBy, skip, take);
    }

		#endregion

		#region Some Statics

		/// <summary>
		/// A fixed primary key for the version record.
		/// </summary>
		public static Guid VERSION_PK = new Guid("7951A83B-FD0D-4BB4-830A-E33C8A4AC873");

		#endregion

	}
}
