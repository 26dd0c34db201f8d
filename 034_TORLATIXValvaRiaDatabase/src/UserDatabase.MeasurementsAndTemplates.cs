using System;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	#region '   class UserDatabase   '
	//
	// class UserDatabase 
	//
	public partial class UserDatabase : Database
	{
		#region '    SecMes    '
		//
		// Object: USER.SecMes
		//
		/// <summary>
		/// Find SecMes by PK
		/// </summary>
		/// <param name="pk">PK filter specification: pk</param>
		/// <returns>SecMes object</returns>
		public SecMes FindSecMesByPK(System.Guid pk)
		{
			SecMes obj = null;
			try
			{
				// m_entity must be an ObjectContext here. A failed cast ends up in the catch like
				// any other error.
				obj = new SecMes(BaseObjects<SecMes, SECMES>.FindByPK((ObjectContext)m_entity, pk));
				// CurrentState is set before the callbacks are installed. If InstallCallBacks
				// throws, the catch replaces this state with the exception.
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			// DetectError runs on both paths, after the try or the catch has set CurrentState, so
			// it always sees the outcome of this call. If the constructor threw, obj is still
			// null; if only InstallCallBacks threw, a non-null obj is returned together with the
			// error state.
			DetectError("FindSecMesByPK()", pk);
			return obj;
		}

		/// <summary>
		/// Find SecMes by Name, Type and/or Date
		/// </summary>
		/// <param name="name">Criterion for Mess_Name</param>
		/// <param name="type">Criterion for Mess_Type</param>
		/// <param name="date">Criterion for Mess_Date</param>
		/// <returns>Found Object</returns>
		public SecMes FindSecMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date)
		{
			SecMes obj = null;
			try
			{
				// CurrentState mirrors the state the wrapper carries, so callers read the result
				// of the search from CurrentState and not only from the return value.
				obj = new SecMes(SecMes.FindByNameAndOrTypeAndOrDate(m_entity, name, type, date));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindSecMesByNameAndOrTypeAndOrDate()", name, type, date);
			return obj;
		}

		/// <summary>
		/// Find SecMes by Inspection, Name, Type and/or Date
		/// </summary>
		/// <param name="inspection">Criterion for Inspection</param>
		/// <param name="name">Criterion for Mess_Name</param>
		/// <param name="type">Criterion for Mess_Type</param>
		/// <param name="date">Criterion for Mess_Date</param>
		/// <returns>Found Object</returns>
		public SecMes FindSecMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, DateTime? date)
		{
			SecMes obj = null;
			try
			{
				obj = new SecMes(SecMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindSecMesByInspectionAndNameAndOrTypeAndOrDate()", inspection, name, type, date);
			return obj;
		}

		/// <summary>
		/// Create new SecMes
		/// </summary>
		/// <param name="name">Optional new value for Mess_Name</param>
		/// <param name="type">Optional new value for Mess_Type</param>
		/// <param name="date">Optional new value for Mess_Date</param>
		/// <returns>New Object</returns>
		public SecMes NewSecMes(string name = "New Measurement", string type = "UKN", DateTime? date = null)
		{
			SecMes obj = null;
			try
			{
				// Called with no arguments, this gives a measurement named "New Measurement" with
				// type "UKN" and no date.
				obj = new SecMes(name, type, date);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMes()", name, type, date);
			return obj;
		}

		/// <summary>
		/// Create new SecMes
		/// </summary>
		/// <param name="obj">Optional new singular value for SecMes</param>
		/// <returns>New Object</returns>
		public SecMes NewSecMes(SECMES obj)
		{
			SecMes o = null;
			try
			{
				o = new SecMes(obj);
				CurrentState = o.ObjectState;
				InstallCallBacks(o);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMes()", obj);
			return o;
		}

		private SecMes NewSecMes(string name, string type, DateTime? date, System.Guid inspection, bool seekFirst)
		{
			SecMes obj = null;
			try
			{
				if (seekFirst) obj = new SecMes(SecMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
				// DetectDeleted decides which object is returned: the found record survives only
				// when it returns true, otherwise a new SecMes is built from the same values and
				// the search result is dropped. With seekFirst false, obj is still null when it is
				// passed in. The inspection is used only by the search and the error report; the
				// new object is built without it.
				if (!DetectDeleted("NewSecMes()", obj)) obj = new SecMes(name, type, date);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMes()", inspection, name, type, date, seekFirst);
			return obj;
		}
		/// <summary>
		/// Cast
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns></returns>
		public SecMes Cast(SECMES obj)
		{
			// Cast goes through NewSecMes, so it sets CurrentState, installs callbacks and reports
			// errors like every other call.
			return (NewSecMes(obj));
		}

		#endregion
		#region '    SecMesPoint    '
		//
		// Object: USER.SecMesPoint
		//
		/// <summary>
		/// read SECMPS
		/// </summary>
		/// <param name="criteria">Criteria for Type Filter (LINQ)</param>
		/// <param name="orderBy">Order By Specifications (LINQ)</param>
		/// <param name="skip">Skip (rows) = 0 means from first row</param>
		/// <param name="take">Take (rows) = 0 means take all rows</param>
		/// <returns>SECMPS filtered Object</returns>
		public SECMP[] SECMPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SECMP[] data = null;
			try
			{
				data = SecMesPoint.SECMPS(m_entity, criteria, orderBy, skip, take);
				// An empty result is still a success with a count of 0. A null array would throw
				// on Length and be reported as an error.
				CurrentState = new ObjectState(true, data.Length);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("SECMPS()", criteria, orderBy, skip, take);
			return (data);
		}

		// Find
		/// <summary>
		/// Find SecMesPoint by PK
		/// </summary>
		/// <param name="pk">PK filter specification: pk</param>
		/// <returns>SecMesPoint object</returns>
		public SecMesPoint FindSecMesPointByPK(System.Guid pk)
		{
			SecMesPoint obj = null;
			try
			{
				obj = new SecMesPoint(BaseObjects<SecMesPoint, SECMP>.FindByPK((ObjectContext)m_entity, pk));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindSecMesPointByPK()", pk);
			return obj;
		}

		/// <summary>
		/// Find SecMesPoint by Measurement and Point (x, y, z)
		/// </summary>
		/// <param name="measurement">Criterion for Measurement</param>
		/// <param name="x">Criterion for Point_X</param>
		/// <param name="y">Criterion for Point_Y</param>
		/// <param name="z">Criterion for Point_Z</param>
		/// <returns>Found Object</returns>
		public SecMesPoint FindSecMesPointByMeasurementAndPoint(System.Guid measurement, decimal? x, decimal? y, decimal? z)
		{
			SecMesPoint obj = null;
			try
			{
				obj = new SecMesPoint(SecMesPoint.FindByMeasurementAndPoint(m_entity, measurement, x, y, z));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindSecMesPointByMeasurementAndPoint()", measurement, x, y, z);
			return obj;
		}

		// New
		/// <summary>
		/// Create new SecMesPoint
		/// </summary>
		/// <param name="number">Compulsory new value for Mespt_Numbr</param>
		/// <param name="state">Optional new value for Mespt_State</param>
		/// <returns>New Object</returns>
		public SecMesPoint NewSecMesPoint(int number, int? state = null)
		{
			SecMesPoint obj = null;
			try
			{
				obj = new SecMesPoint(number, state);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMesPoint()", number, state);
			return obj;
		}

		/// <summary>
		/// Create new SecMesPoint
		/// </summary>
		/// <param name="x">Optional new value for Point_X</param>
		/// <param name="y">Optional new value for Point_Y</param>
		/// <param name="z">Optional new value for Point_Z</param>
		/// <param name="state">Optional new value for Mespt_State</param>
		/// <returns>New Object</returns>
		public SecMesPoint NewSecMesPoint(decimal? x = null, decimal? y = null, decimal? z = null, int? state = null)
		{
			SecMesPoint obj = null;
			try
			{
				// A call such as NewSecMesPoint(5) binds to the int number overload, because an
				// int argument matches int better than decimal?. Use decimal arguments or named
				// parameters to reach this one.
				obj = new SecMesPoint(x, y, z, state);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMesPoint()", x, y, z, state);
			return obj;
		}

		/// <summary>
		/// Create new SecMesPoint
		/// </summary>
		/// <param name="obj">Optional new singular value for SecMesPoint</param>
		/// <returns>New Object</returns>
		public SecMesPoint NewSecMesPoint(SECMP obj)
		{
			SecMesPoint o = null;
			try
			{
				o = new SecMesPoint(obj);
				CurrentState = o.ObjectState;
				InstallCallBacks(o);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMesPoint()", obj);
			return o;
		}

		private SecMesPoint NewSecMesPoint(int number, int? state, System.Guid measurement, bool seekFirst)
		{
			SecMesPoint obj = null;
			try
			{
				// The search also uses measurement, but the new point is built from number and
				// state only.
				if (seekFirst) obj = new SecMesPoint(SecMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
				if (!DetectDeleted("NewSecMesPoint()", obj)) obj = new SecMesPoint(number, state);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewSecMesPoint()", number, state, measurement, seekFirst);
			return obj;
		}
		/// <summary>
		/// Cast
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns></returns>
		public SecMesPoint Cast(SECMP obj)
		{
			// Cast goes through NewSecMesPoint, with the same state, callback and error handling.
			return (NewSecMesPoint(obj));
		}

		#endregion
		#region '    UserTemplate    '
		//
		// Object: USER.UserTemplate
		//
		/// <summary>
		/// read USRTPLS
		/// </summary>
		/// <param name="criteria">Criteria for Type Filter (LINQ)</param>
		/// <param name="orderBy">Order By Specifications (LINQ)</param>
		/// <param name="skip">Skip (rows) = 0 means from first row</param>
		/// <param name="take">Take (rows) = 0 means take all rows</param>
		/// <returns>USRTPLS filtered Object</returns>
		public USRTPL[] USRTPLS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			USRTPL[] data = null;
			try
			{
				data = UserTemplate.USRTPLS(m_entity, criteria, orderBy, skip, take);
				// An empty result is a success with a count of 0; a null array is reported as an
				// error.
				CurrentState = new ObjectState(true, data.Length);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("USRTPLS()", criteria, orderBy, skip, take);
			return (data);
		}

		// Find
		/// <summary>
		/// Find UserTemplate by PK
		/// </summary>
		/// <param name="pk">PK filter specification: pk</param>
		/// <returns>UserTemplate object</returns>
		public UserTemplate FindUserTemplateByPK(System.Guid pk)
		{
			UserTemplate obj = null;
			try
			{
				obj = new UserTemplate(BaseObjects<UserTemplate, USRTPL>.FindByPK((ObjectContext)m_entity, pk));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserTemplateByPK()", pk);
			return obj;
		}

		/// <summary>
		/// Find UserTemplate by Key and Version
		/// </summary>
		/// <param name="key">Criterion for Tpl_Key</param>
		/// <param name="version">Criterion for Tpl_Version</param>
		/// <returns>Found Object</returns>
		public UserTemplate FindUserTemplateByKeyAndVersion(string key, string version)
		{
			UserTemplate obj = null;
			try
			{
				obj = new UserTemplate(UserTemplate.FindByKeyAndVersion(m_entity, key, version));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserTemplateByKeyAndVersion()", key, version);
			return obj;
		}

		/// <summary>
		/// Find UserTemplate by Catalog, Key and Version
		/// </summary>
		/// <param name="catalog">Criterion for User.Catalog</param>
		/// <param name="key">Criterion for Tpl_Key</param>
		/// <param name="version">Criterion for Tpl_Version</param>
		/// <returns>Found Object</returns>
		public UserTemplate FindUserTemplateByCatalogAndKeyAndVersion(System.Guid catalog, string key, string version)
		{
			UserTemplate obj = null;
			try
			{
				obj = new UserTemplate(UserTemplate.FindByCatalogAndKeyAndVersion(m_entity, catalog, key, version));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserTemplateByCatalogAndKeyAndVersion()", catalog, key, version);
			return obj;
		}

		/// <summary>
		/// Create new UserTemplate
		/// </summary>
		/// <param name="key">Optional new value for Tpl_Key</param>
		/// <param name="type">Optional new value for Tpl_Type</param>
		/// <param name="version">Optional new value for Tpl_Version</param>
		/// <param name="seekFirst">Seek first in case target is unknown</param>
		/// <returns>New Object</returns>
		public UserTemplate NewUserTemplate(string key = "New Template", string type = "UKN", string version = "1.0.0.0", bool seekFirst = false)
		{
			UserTemplate obj = null;
			try
			{
				if (seekFirst) obj = new UserTemplate(UserTemplate.FindByKeyAndVersion(m_entity, key, version));
				// The search uses key and version only; type is applied only when a new template
				// has to be built.
				if (!DetectDeleted("NewUserTemplate()", obj)) obj = new UserTemplate(key, type, version);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserTemplate()", key, type, version, seekFirst);
			return obj;
		}

		/// <summary>
		/// Create new UserTemplate
		/// </summary>
		/// <param name="obj">Optional new singular value for UserTemplate</param>
		/// <returns>New Object</returns>
		public UserTemplate NewUserTemplate(USRTPL obj)
		{
			UserTemplate o = null;
			try
			{
				o = new UserTemplate(obj);
				CurrentState = o.ObjectState;
				InstallCallBacks(o);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserTemplate()", obj);
			return o;
		}

		private UserTemplate NewUserTemplate(string key, string type, string version, System.Guid catalog, bool seekFirst)
		{
			UserTemplate obj = null;
			try
			{
				// Catalog only narrows the search; the new template does not receive it.
				if (seekFirst) obj = new UserTemplate(UserTemplate.FindByCatalogAndKeyAndVersion(m_entity, catalog, key, version));
				if (!DetectDeleted("NewUserTemplate()", obj)) obj = new UserTemplate(key, type, version);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserTemplate()", catalog, key, type, version, seekFirst);
			return obj;
		}

		/// <summary>
		/// Create new UserTemplate
		/// </summary>
		/// <param name="obj">Optional new singular value for UserTemplate</param>
		/// <returns>New Object</returns>
		public UserTemplate NewUserTemplate(SYSTPL obj)
		{
			UserTemplate o = null;
			try
			{
				// Builds a user template from a system template record, with the same state,
				// callback and error handling as the overload that takes a user template record.
				o = new UserTemplate(obj);
				CurrentState = o.ObjectState;
				InstallCallBacks(o);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserTemplate()", obj);
			return o;
		}
		/// <summary>
		/// Cast
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns></returns>
		public UserTemplate Cast(USRTPL obj)
		{
			// Cast goes through NewUserTemplate, with the same state, callback and error handling.
			return (NewUserTemplate(obj));
		}

		#endregion
		#region '    UserVariant    '
		//
		// Object: USER.UserVariant
		//
		/// <summary>
		/// read USRVARS
		/// </summary>
		/// <param name="criteria">Criteria for Type Filter (LINQ)</param>
		/// <param name="orderBy">Order By Specifications (LINQ)</param>
		/// <param name="skip">Skip (rows) = 0 means from first row</param>
		/// <param name="take">Take (rows) = 0 means take all rows</param>
		/// <returns>USRVARS filtered Object</returns>
		public USRVAR[] USRVARS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			USRVAR[] data = null;
			try
			{
				data = UserVariant.USRVARS(m_entity, criteria, orderBy, skip, take);
				// An empty result is a success with a count of 0; a null array is reported as an
				// error.
				CurrentState = new ObjectState(true, data.Length);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("USRVARS()", criteria, orderBy, skip, take);
			return (data);
		}

		// Find
		/// <summary>
		/// Find UserVariant by PK
		/// </summary>
		/// <param name="pk">PK filter specification: pk</param>
		/// <returns>UserVariant object</returns>
		public UserVariant FindUserVariantByPK(System.Guid pk)
		{
			UserVariant obj = null;
			try
			{
				obj = new UserVariant(BaseObjects<UserVariant, USRVAR>.FindByPK((ObjectContext)m_entity, pk));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserVariantByPK()", pk);
			return obj;
		}

		/// <summary>
		/// Find UserVariant by Description and/or Key
		/// </summary>
		/// <param name="description">Criterion for Vari_Description</param>
		/// <param name="key">Criterion for Vari_Key</param>
		/// <returns>Found Object</returns>
		public UserVariant FindUserVariantByDescriptionAndOrKey(string description, string key)
		{
			UserVariant obj = null;
			try
			{
				obj = new UserVariant(UserVariant.FindByDescriptionAndOrKey(m_entity, description, key));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserVariantByDescriptionAndOrKey()", description, key);
			return obj;
		}

		/// <summary>
		/// Find UserVariant by Template, Description and/or Key
		/// </summary>
		/// <param name="template">Criterion for Vari_Template_FK</param>
		/// <param name="description">Criterion for Vari_Description</param>
		/// <param name="key">Criterion for Vari_Key</param>
		/// <returns>Found Object</returns>
		public UserVariant FindUserVariantByTemplateAndDescriptionAndOrKey(System.Guid template, string description, string key)
		{
			UserVariant obj = null;
			try
			{
				obj = new UserVariant(UserVariant.FindByTemplateAndDescriptionAndOrKey(m_entity, template, description, key));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserVariantByTemplateAndDescriptionAndOrKey()", template, description, key);
			return obj;
		}

		/// <summary>
		/// Create new UserVariant
		/// </summary>
		/// <param name="description">Optional new value for Vari_Description</param>
		/// <param name="key">Optional new value for Vari_Key</param>
		/// <param name="seekFirst">Seek first in case target is unknown</param>
		/// <returns>New Object</returns>
		public UserVariant NewUserVariant(string description = "New Variant Description", string key = "New Variant", bool seekFirst = false)
		{
			UserVariant obj = null;
			try
			{
				// The search matches on description and key; the new variant is built from the
				// same two values.
				if (seekFirst) obj = new UserVariant(UserVariant.FindByDescriptionAndOrKey(m_entity, description, key));
				if (!DetectDeleted("NewUserVariant()", obj)) obj = new UserVariant(description, key);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserVariant()", description, key, seekFirst);
			return obj;
		}

		/// <summary>
		/// Create new UserVariant
		/// </summary>
		/// <param name="template">Optional new value for Vari_Template_FK</param>
		/// <param name="description">Optional new value for Vari_Description</param>
		/// <param name="key">Optional new value for Vari_Key</param>
		/// <param name="seekFirst">Seek first in case target is unknown</param>
		/// <returns>New Object</returns>
		public UserVariant NewUserVariant(System.Guid template, string description, string key, bool seekFirst = false)
		{
			UserVariant obj = null;
			try
			{
				if (seekFirst) obj = new UserVariant(UserVariant.FindByTemplateAndDescriptionAndOrKey(m_entity, template, description, key));
				// Template narrows only the search and appears in the error report; the new
				// variant is built from description and key alone.
				if (!DetectDeleted("NewUserVariant()", obj)) obj = new UserVariant(description, key);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserVariant()", template, description, key, seekFirst);
			return obj;
		}

		/// <summary>
		/// Create new UserVariant
		/// </summary>
		/// <param name="obj">Optional new singular value for UserVariant</param>
		/// <returns>New Object</returns>
		public UserVariant NewUserVariant(USRVAR obj)
		{
			UserVariant o = null;
			try
			{
				o = new UserVariant(obj);
				CurrentState = o.ObjectState;
				InstallCallBacks(o);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserVariant()", obj);
			return o;
		}
		/// <summary>
		/// Cast
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns></returns>
		public UserVariant Cast(USRVAR obj)
		{
			// Cast goes through NewUserVariant, with the same state, callback and error handling.
			return (NewUserVariant(obj));
		}

		#endregion
		#region '    UserClass    '
		//
		// Object: USER.UserClass
		//

		/// <summary>
		/// read USRCLASSS
		/// </summary>
		/// <param name="criteria">Criteria for Type Filter (LINQ)</param>
		/// <param name="orderBy">Order By Specifications (LINQ)</param>
		/// <param name="skip">Skip (rows) = 0 means from first row</param>
		/// <param name="take">Take (rows) = 0 means take all rows</param>
		/// <returns>USRCLASSS filtered Object</returns>
		public USRCLASS[] USRCLASSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			USRCLASS[] data = null;
			try
			{
				data = UserClass.USRCLASSS(m_entity, criteria, orderBy, skip, take);
				// An empty result is a success with a count of 0; a null array is reported as an
				// error.
				CurrentState = new ObjectState(true, data.Length);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("USRCLASSS()", criteria, orderBy, skip, take);
			return (data);
		}

		/// <summary>
		/// GetWorkingClasses
		/// </summary>
		/// <param name="template">template</param>
		/// <param name="systemDatabase">system</param>
		public USRCLASS[] GetWorkingClasses(Guid template, SystemDatabase systemDatabase, string classKey = null, string classType = null)
		{
			// There is no try/catch here, unlike in the other members: exceptions, including the
			// one from a null systemDatabase, reach the caller, and CurrentState is left as it
			// was.
			return (systemDatabase.GetWorkingClasses(template, this, classKey, classType));
		}

		// Find
		/// <summary>
		/// Find UserClass by PK
		/// </summary>
		/// <param name="pk">PK filter specification: pk</param>
		/// <returns>UserClass object</returns>
		public UserClass FindUserClassByPK(System.Guid pk)
		{
			UserClass obj = null;
			try
			{
				// The user lookup runs first; its state stays current only when the fallback below
				// is not taken.
				obj = new UserClass(BaseObjects<UserClass, USRCLASS>.FindByPK((ObjectContext)m_entity, pk));
				CurrentState = obj.ObjectState;
				// When the user database has no class under this primary key and a metadata
				// database is attached, a copy of the metadata class with the same key is returned
				// instead. Without a metadata database the not-found wrapper from the user lookup
				// is returned unchanged.
				if ((!UserClass.IsFound(obj)) && (MetaDatabase != null))
				{
					MetaClass meta = m_metaDatabase.FindMetaClassByPK(pk);
					// From here on CurrentState holds the outcome of the metadata lookup, not the
					// user lookup, so DetectError below reports on the metadata search for this
					// key.
					CurrentState = m_metaDatabase.CurrentState;
					obj = new UserClass();
					// The copy keeps the metadata key, so a later lookup with this key goes
					// through the fallback again for as long as no row with that key exists in the
					// user database.
					obj.PrimaryKey = meta.PrimaryKey;
					// Each field is copied one by one, so a field added to the class has to be
					// added here too, or it keeps its default value in the copy.
					obj.Data.CLASS_Template_FK = meta.Data.CLASS_Template_FK;
					obj.Data.CLASS_Key = meta.Data.CLASS_Key;
					obj.Data.CLASS_Type = meta.Data.CLASS_Type;
					obj.Data.CLASS_NumberFrom = meta.Data.CLASS_NumberFrom;
					obj.Data.CLASS_NumberTo = meta.Data.CLASS_NumberTo;
					obj.Data.CLASS_Color = meta.Data.CLASS_Color;
					obj.Data.CLASS_TextA = meta.Data.CLASS_TextA;
					obj.Data.CLASS_TextB = meta.Data.CLASS_TextB;
					obj.Data.CLASS_SortOrder = meta.Data.CLASS_SortOrder;
					obj.Data.CLASS_SysData = meta.Data.CLASS_SysData;
					// The copy is tagged with source 2 and marked not insertable, which keeps it a
					// read-only copy rather than a new user row.
					obj.Data.V_CLASS_Source = 2;
					obj.Insertable = false;
				}
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserClassByPK()", pk);
			return obj;
		}

		/// <summary>
		/// Find UserClass by Key and/or Type and/or Number
		/// </summary>
		/// <param name="key">Criterion for Class_Key</param>
		/// <param name="type">Criterion for Class_Type</param>
		/// <param name="number">Criterion for Class_...</param>
		/// <returns>Found Object</returns>
		public UserClass FindUserClassByKeyAndOrTypeAndOrNumber(string key, string type, decimal? number)
		{
			UserClass obj = null;
			try
			{
				obj = new UserClass(UserClass.FindByKeyAndOrTypeAndOrNumber(m_entity, key, type, number));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserClassByKeyAndOrTypeAndOrNumber()", key, type, number);
			return obj;
		}

		/// <summary>
		/// Find UserClass by Template, Key and/or Type and/or Number
		/// </summary>
		/// <param name="template">Criterion for Class_Template_FK</param>
		/// <param name="key">Criterion for Class_Key</param>
		/// <param name="type">Criterion for Class_Type</param>
		/// <param name="number">Criterion for Class_...</param>
		/// <returns>Found Object</returns>
		public UserClass FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(System.Guid template, string key, string type, decimal? number)
		{
			UserClass obj = null;
			try
			{
				obj = new UserClass(UserClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber()", template, key, type, number);
			return obj;
		}

		/// <summary>
		/// Create new UserClass
		/// </summary>
		/// <param name="key">Optional new value for Class_Key</param>
		/// <param name="type">Optional new value for Class_Type</param>
		/// <param name="number">Optional new value for Class_...</param>
		/// <returns>New Object</returns>
		public UserClass NewUserClass(string key = "New Class", string type = "UKN", decimal number = 0m)
		{
			UserClass obj = null;
			try
			{
				// Called with no arguments, this gives key "New Class", type "UKN" and number 0,
				// with no template.
				obj = new UserClass(key, type, number);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserClass()", key, type, number);
			return obj;
		}

		/// <summary>
		/// Create new UserClass
		/// </summary>
		/// <param name="template">Optional new value for Class_Template_FK</param>
		/// <param name="key">Optional new value for Class_Key</param>
		/// <param name="type">Optional new value for Class_Type</param>
		/// <param name="number">Optional new value for Class_...</param>
		/// <param name="seekFirst">Seek first in case target is unknown</param>
		/// <returns>New Object</returns>
		public UserClass NewUserClass(System.Guid template, string key = "New Class", string type = "UKN", decimal number = 0m, bool seekFirst = false)
		{
			UserClass obj = null;
			try
			{
				// Here number is a plain decimal, so the search always gets a value, 0 by default,
				// and never null as the public Find method allows.
				if (seekFirst) obj = new UserClass(UserClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
				// Unlike the variant overload, the template is passed on to the new object as well
				// as to the search.
				if (!DetectDeleted("NewUserClass()", obj)) obj = new UserClass(template, key, type, number);
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (Exception e) { CurrentState = new ObjectState(e); }
			DetectError("NewUserClass()", template, key, type, number, seekFirst);
			return obj;
		}

		#endregion
	}
	#endregion
}
