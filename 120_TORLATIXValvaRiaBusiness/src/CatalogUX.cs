/*
 * Wraps CATUX rows, which pair a catalog key with a user key, in the same BaseObjects pattern as
 * CatalogDir. The class offers a constructor for new links, a lookup by that key pair, deletion
 * and a criteria query. CatalogDir.CATDIRSByUser and CatalogDir.USERS read these links.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
	[DataContract, DefaultProperty("Name")]
	[Serializable()]
	public sealed class CatalogUX : BaseObjects<CatalogUX, CATUX>
	{
		#region Constants

		public const string CUX_PK = "CUX_PK";
		public const string CUX_CATALOGDIR_FK = "CUX_CatalogDir_FK";
		public const string CUX_USER_FK = "CUX_User_FK";
		public const string CUX_STARTDATE = "CUX_StartDate";
		public const string CUX_EXPIRATIONDATE = "CUX_ExpirationDate";
		public const string CUX_TIMESTAMP = "CUX_TimeStamp";

		#endregion

		#region Common

		/// <summary>
		/// Builds a new link with a fresh primary key. The start and expiration dates are left
		/// unset.
		/// </summary>
		public CatalogUX(Guid catalogDir, Guid user)
			: base(true)
		{
			m_object = new CATUX[1];
			m_object[0] = new CATUX();
			m_object[0].CUX_PK = System.Guid.NewGuid();
			m_object[0].CUX_CatalogDir_FK = catalogDir;
			m_object[0].CUX_User_FK = user;
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Only tracked entities in the Added or Deleted state are checked before the query. A
		/// pending deletion therefore hides the stored row, while modified or unchanged rows are
		/// left to the database query.
		/// </summary>
		public static CATUX FindByCatalogDirAndUser(WCSYSEntities ent, Guid catalogDir, Guid user)
		{
			foreach (ObjectStateEntry item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(CATUX))))
			{
				var tmp = (CATUX)item.Entity;
				if (tmp.CUX_CatalogDir_FK == catalogDir && tmp.CUX_User_FK == user)
				{
					return item.State == EntityState.Deleted ? null : tmp;
				}
			}
			return ent.CATUX.FirstOrDefault(r => (r.CUX_CatalogDir_FK == catalogDir && r.CUX_User_FK == user));
		}

		/// <summary>
		/// Unlike CatalogDir.Delete, this always calls BaseObjects.Delete, whatever options holds.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
		{
			return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
		}

		public static CATUX[] CATUXS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}

		#endregion Common

		#region Construktor

		public CatalogUX() :
			base()
		{
		}

		public CatalogUX(CATUX obj) :
			base(obj)
		{
		}

		public CatalogUX(CATUX[] obj) :
			base(obj)
		{
		}

		public CatalogUX(Exception err) :
			base(err)
		{
		}

		#endregion Construktor
	}
}
