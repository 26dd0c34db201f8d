using System;
using System.Linq;

using TORLATIX.Data;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Database
{
	public partial class UserDatabase : Database
	{
		#region Methods

		/// <summary>
		/// Builds or reuses a project history entry. With seekFirst, the entry matching project,
		/// type and enteringDate is looked up first. The found entry is kept only when
		/// DetectDeleted returns true; otherwise a new one is built from shortText, type, status
		/// and enteringDate. So project only steers the lookup and is not passed to the new entry.
		/// </summary>
		ProjectHistory NewProjectHistory(string shortText, string type, string status, DateTime? enteringDate, Guid project, bool seekFirst)
		{
			ProjectHistory projectHistory = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					/// <remarks>
					/// entity is casted from the global Database level
					/// because many projects can exist on diffrent computers or in different
					/// sub-database files
					/// </remarks>
					projectHistory = new ProjectHistory(ProjectHistory.FindByProjectAndTypeAndDate(m_entity, project, type, enteringDate));
				}

				// if no existing 
				if (!DetectDeleted("NewProjectHistory()", projectHistory))
				{
					projectHistory = new ProjectHistory(shortText, type, status, enteringDate);
				}

				// The state comes from the wrapper itself rather than a fixed success. A reused
				// entry and a new one can therefore report different states.
				CurrentState = projectHistory.ObjectState;

				// Callbacks are installed last, after projectHistory is assigned. If this call
				// throws, the caller still gets the object back while CurrentState holds the
				// exception, so check CurrentState and not only the reference.
				InstallCallBacks(projectHistory);
			}
			catch (Exception ex)
			{
				// Exceptions are not rethrown. The method returns null or a partly set-up object,
				// and the error is kept only in CurrentState.
				CurrentState = new ObjectState(ex);
			}

			// Runs on both the success and the failure path, after one of them has set
			// CurrentState. It gets the method label and the call's arguments for the log.
			DetectError
			(
				"NewProjectHistory()"
			,
				shortText
			,
				type
			,
				status
			,
				enteringDate
			,
				project
			,
				seekFirst
			);

			return projectHistory;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names to cast global database project
		// to a historical project for example
		public ProjectHistory Cast(PROJHIST obj)
		{
			// Goes through the NewProjectHistory overload that takes the entity, so state and
			// callbacks are handled as for any other wrap.
			return NewProjectHistory(obj);
		}
		#endregion
		#region ProjectPX
		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public PROJECTPX[] PROJECTPXS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			// Stays null when the query throws, so callers must test for null or check
			// CurrentState before iterating.
			PROJECTPX[] res = null;

			try
			{
				// criteria, orderBy, skip and take are handed on unchanged, including the
				// empty-string and zero defaults.
				res = ProjectPX.PROJECTPXS(m_entity, criteria, orderBy, skip, take);

				// Success carries the row count: 25 rows give ObjectState(true, 25). An empty page
				// gives ObjectState(true, 0), which is still a success and not an error.
				CurrentState = new ObjectState(true, res.Length);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"PROJECTPXS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;		
		}

		public ProjectPX FindProjectPXByPK
		(
			Guid pk
		)
		{
			ProjectPX project = null;

			try
			{
				// The lookup result is wrapped whatever it returns. When no exception occurs, the
				// outcome of the lookup reaches the caller through the wrapper's ObjectState,
				// copied below.
				project = new ProjectPX(BaseObjects<ProjectPX, PROJECTPX>.FindByPK(m_entity, pk));

				CurrentState = project.ObjectState;

				InstallCallBacks(project);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindProjectPXByPK()"
				,
				pk
				);

			return project;
		}

		public ProjectPX FindProjectPXByProjectAndParticipant
		(
			Guid project
		,
			Guid participant
		,
			string asType
		)
		{
			ProjectPX projectPX = null;

			try
			{
				// The match includes asType, so the same project and participant under another
				// asType is a separate record.
				projectPX = new ProjectPX
				(
					ProjectPX.FindByProjectAndParticipant(m_entity, project, participant, asType)
				);

				CurrentState = projectPX.ObjectState;

				InstallCallBacks(projectPX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"FindProjectPXByProjectAndParticipant()"
			,
				project
			,
				participant
			,
				asType
			);

			return projectPX;
		}

		public ProjectPX NewProjectPX
		(
			Guid project
		,
			Guid participant
		,
			string asType
		,
			bool seekFirst = false
		)
		{
			ProjectPX projectPX = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					/// <remarks>
					/// entity is casted from the global Database level
					/// because many projects can exist on diffrent computers
					/// or in different sub-database files
					/// </remarks>
					projectPX = new ProjectPX
					(
						ProjectPX.FindByProjectAndParticipant(m_entity, project, participant, asType)
					);
				}

				// if no existing 
				if (!DetectDeleted("NewProjectPX()", projectPX))
				{
					// Built from the arguments whenever DetectDeleted returns false, which
					// replaces anything the seek found. Without seekFirst, projectPX is still null
					// when DetectDeleted is called.
					projectPX = new ProjectPX(project, participant, asType);
				}

				CurrentState = projectPX.ObjectState;

				InstallCallBacks(projectPX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewProjectPX()"
			,
				project
			,
				participant
			,
				asType
			,
				seekFirst
			);

			return projectPX;
		}

		public ProjectPX NewProjectPX
		(
			PROJECTPX obj
		)
		{
			ProjectPX project = null;

			try
			{
				project = new ProjectPX(obj);

				CurrentState = project.ObjectState;

				InstallCallBacks(project);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewProjectPX()"
			,
				obj
			);

			return project;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names to cast global database PROJECTPX
		// all casts are NewProjectPX() on an existing PROJECTPX
		public ProjectPX Cast(PROJECTPX obj)
		{
			// Takes the same path as NewProjectPX(PROJECTPX): wraps the entity, sets CurrentState
			// and installs callbacks.
			return NewProjectPX(obj);
		}
		#endregion
		#region TechAsset

		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public TECHASST[] TECHASSTS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			TECHASST[] res = null;

			try
			{
				// Same contract as PROJECTPXS: null on failure, and ObjectState(true, count) on
				// success even when the count is 0.
				res = TechAsset.TECHASSTS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"TECHASSTS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		/// <summary>
		/// Navigator Shortlist : minimal no-relations view of the TechAsset-class
		/// NOT csShared . NOT Auto-Cast !
		/// </summary>
		/// <returns></returns>
		public NavigatorObjects[] TECHASSTNavigatorShortList
		(
			string criteria	= ""
		,
			string orderBy	= ""
		,
			int skip		= 0
		,
			int take		= 0
		)
		{
			NavigatorObjects[] res = null;

			try
			{
				// Returns view rows, not wrapped TechAsset objects. No callbacks are installed on
				// them, and CurrentState only carries the count.
				res = TechAsset.NavigatorShortList(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"TECHASSTNavigatorShortList()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		/// <summary>
		/// Treevieww Shortlist : minimal no-relations view of the TechAsset-class
		/// NOT csShared . NOT Auto-Cast !
		/// </summary>
		/// <returns></returns>
		public TreeViewObjects[] TECHASSTTreeViewShortList
		(
			string criteria	= ""
		,
			string orderBy	= ""
		,
			int	skip		= 0
		,
			int take		= 0
		)
		{
			TreeViewObjects[] res = null;

			try
			{
				// Like the navigator list, these rows are not wrapped, so only the count is
				// recorded in CurrentState.
				res = TechAsset.TreeViewShortList(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"TECHASSTTreeViewShortList()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		public TechAsset FindTechAssetByPK
		(
			Guid pk
		)
		{
			TechAsset techAsset = null;

			try
			{
				// Any exception from the lookup or the wrapper ends in the catch below, and the
				// method then returns null.
				techAsset = new TechAsset(TechAsset.FindByPK(m_entity, pk));

				CurrentState = techAsset.ObjectState;

				InstallCallBacks(techAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindTechAssetByPK()"
				,
				pk
				);

			return techAsset;
		}

		public TechAsset FindTechAssetByKey
		(
			string key
		)
		{
			TechAsset techAsset = null;

			try
			{
				techAsset = new TechAsset(TechAsset.FindByKey(m_entity, key));

				CurrentState = techAsset.ObjectState;

				InstallCallBacks(techAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindTechAssetByKey()"
				,
				key
				);

			return techAsset;
		}

		public TechAsset NewTechAsset
		(
			string key = "New Technical Asset"
		,
			string type = "UKN"
		,
			bool seekFirst = false
		)
		{
			TechAsset techAsset = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// The seek is by key only and type plays no part in it. A found asset keeps
					// its stored type; the type argument applies only to a newly built asset.
					techAsset = new TechAsset(TechAsset.FindByKey(m_entity, key));
				}

				// if no existing 
				if (!DetectDeleted("NewTechAsset()", techAsset))
				{
					// Replaces the seek result whenever DetectDeleted returns false. The "New
					// Technical Asset" and "UKN" defaults are used as they stand.
					techAsset = new TechAsset(key, type);
				}

				CurrentState = techAsset.ObjectState;

				InstallCallBacks(techAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewTechAsset()"
			,
				key
			,
				type
			,
				seekFirst
			);

			return techAsset;
		}

		public TechAsset NewTechAsset
		(
			TECHASST obj
		)
		{
			TechAsset techAsset = null;

			try
			{
				techAsset = new TechAsset(obj);

				CurrentState = techAsset.ObjectState;

				InstallCallBacks(techAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"NewTechAsset()"
				,
				obj
				);

			return techAsset;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names when casting the global database technAsset,
		// all casts are NewTechAssert() on an existing TTECHASST
		public TechAsset Cast(TECHASST obj)
		{
			// Takes the same path as NewTechAsset(TECHASST), so a cast entity gets its state
			// recorded and callbacks installed.
			return NewTechAsset(obj);
		}
		#endregion
		#region TAPX
		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public TAPX[] TAPXS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			TAPX[] res = null;

			try
			{
				// Same contract as the other list methods: null on failure, and a count-bearing
				// success state otherwise.
				res = TechAssetPX.TAPXS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"TAPXS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		public TechAssetPX FindTechAssetPXByPK
		(
			Guid pk
		)
		{
			TechAssetPX techAssetPX = null;

			try
			{
				techAssetPX = new TechAssetPX(TechAssetPX.FindByPK(m_entity, pk));

				CurrentState = techAssetPX.ObjectState;

				InstallCallBacks(techAssetPX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"FindTechAssetPXByPK()"
			,
				pk
			);

			return techAssetPX;
		}

		public TechAssetPX FindTechAssetPXByTechAssetAndParticipant
		(
			Guid techAsset
		,
			Guid participant
		,
			string asType
		)
		{
			TechAssetPX techAssetPX = null;

			try
			{
				techAssetPX = new TechAssetPX
				(
					TechAssetPX.FindByTechAssetAndParticipantType(m_entity, techAsset, participant, asType)
				);

				CurrentState = techAssetPX.ObjectState;

				InstallCallBacks(techAssetPX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"FindTechAssetPXByTechAssetAndParticipant()"
			,
				techAsset
			,
				participant
			,
				asType
			);

			return techAssetPX;
		}

		public TechAssetPX NewTechAssetPX
		(
			Guid techAsset
		,
			Guid participant
		,
			string asType
		,
			bool seekFirst = false
		)
		{
			TechAssetPX techAssetPX = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// The lookup includes asType, as in NewProjectPX, so a participant under a
					// different asType is not reused.
					techAssetPX = new TechAssetPX
					(
						TechAssetPX.FindByTechAssetAndParticipantType(m_entity, techAsset, participant, asType)
					);
				}

				// if no existing 
				if (!DetectDeleted("NewTechAssetPX()", techAssetPX))
				{
					// Built from the three arguments when DetectDeleted returns false, discarding
					// any seek result.
					techAssetPX = new TechAssetPX(techAsset, participant, asType);
				}

				CurrentState = techAssetPX.ObjectState;

				InstallCallBacks(techAssetPX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewTechAssetPX()"
			,
				techAsset
			,
				participant
			,
				asType
			,
				seekFirst
			);

			return techAssetPX;
		}

		public TechAssetPX NewTechAssetPX
		(
			TAPX obj
		)
		{
			TechAssetPX techAssetPX = null;

			try
			{
				techAssetPX = new TechAssetPX(obj);

				CurrentState = techAssetPX.ObjectState;

				InstallCallBacks(techAssetPX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewTechAssetPX()"
			,
				obj
			);

			return techAssetPX;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names to cast global database TAPX
		// all casts are NewTechAssetPX() on an existing TAPX
		public TechAssetPX Cast(TAPX obj)
		{
			return NewTechAssetPX(obj);
		}
		#endregion
		#region GEOOBJ

		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public GEOOBJ[] GEOOBJS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			GEOOBJ[] res = null;

			try
			{
				res = GeoObject.GEOOBJS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"GEOOBJS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		public GeoObject FindGeoObjectByPK
		(
			Guid pk
		)
		{
			GeoObject geoObject = null;

			try
			{
				geoObject = new GeoObject(GeoObject.FindByPK(m_entity, pk));

				CurrentState = geoObject.ObjectState;

				InstallCallBacks(geoObject);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoObjectByPK()"
				,
				pk
				);

			return geoObject;
		}

		public GeoObject FindGeoObjectByKeyAndOrType
		(
			string key
		,
			string type
		)
		{
			GeoObject geoObject = null;

			try
			{
				geoObject = new GeoObject(
					GeoObject.FindByKeyAndOrType(m_entity, key, type));

				CurrentState = geoObject.ObjectState;

				InstallCallBacks(geoObject);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoObjectByKeyAndOrType()"
				,
				key
				, type
				);

			return geoObject;
		}

		public GeoObject FindGeoObjectByTableDirAndRecordAndKeyAndOrType
		(
			Guid tableDir
		,
			Guid record
		,
			string key
		,
			string type
		)
		{
			GeoObject geoObject = null;

			try
			{
				geoObject = new GeoObject(
					GeoObject.FindByTableDirAndRecordAndKeyAndOrType(m_entity, tableDir, record, key, type));

				CurrentState = geoObject.ObjectState;

				InstallCallBacks(geoObject);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoObjectByTableDirAndRecordAndType()"
				,
				tableDir
				, record
				, key
				, type
				);

			return geoObject;
		}

		public GeoObject NewGeoObject
		(
			string key = "New Geo Object"
		,
			string type = "UKN"
		,
			bool seekFirst = false
		)
		{
			GeoObject geoObject = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// This overload seeks by key and type only, with no tableDir or record. It can
					// therefore reuse an object tied to any record; the four-argument overload
					// keeps the seek within one record.
					geoObject = new GeoObject(
						GeoObject.FindByKeyAndOrType(m_entity, key, type));
				}

				// if no existing 
				if (!DetectDeleted("NewGeoObject()", geoObject))
				{
					// The "New Geo Object" and "UKN" defaults reach both the seek and the
					// constructor, so both use the same values.
					geoObject = new GeoObject(key, type);
				}

				CurrentState = geoObject.ObjectState;

				InstallCallBacks(geoObject);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewGeoObject()"
			, key
			, type
			);

			return geoObject;
		}

		public GeoObject NewGeoObject
		(
			GEOOBJ obj
		)
		{
			GeoObject geoObject = null;

			try
			{
				geoObject = new GeoObject(obj);

				CurrentState = geoObject.ObjectState;

				InstallCallBacks(geoObject);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"NewGeoObject()"
				,
				obj
				);

			return geoObject;
		}

		public GeoObject NewGeoObject
		(
			string key
		,
			string type
		,
			Guid tableDir
		,
			Guid record
		,
			bool seekFirst = false
		)
		{
			GeoObject geoObject = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// The seek and the constructor below use the same tableDir, record, key and
					// type. A reused object and a new one agree on all four.
					geoObject = new GeoObject(
						GeoObject.FindByTableDirAndRecordAndKeyAndOrType(m_entity, tableDir, record, key, type)
					);
				}

				// if no existing 
				if (!DetectDeleted("NewGeoObject()", geoObject))
				{
					geoObject = new GeoObject(tableDir, record, key, type);
				}

				CurrentState = geoObject.ObjectState;

				InstallCallBacks(geoObject);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewGeoObject()"
			,
				tableDir
			,
				record
			,
				key
			,
				type
			,
				seekFirst
			);

			return geoObject;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names to cast global database geoObject
		// all casts are NewGeoObject() on an existing GEOOBJ
		public GeoObject Cast(GEOOBJ obj)
		{
			return NewGeoObject(obj);
		}
		#endregion
		#region GEOOBJX

		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public GEOOBJX[] GEOOBJXS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			GEOOBJX[] res = null;

			try
			{
				// Same contract as the other list methods: null on failure, and ObjectState(true,
				// count) on success.
				res = GeoObjX.GEOOBJXS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"DOCUXS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		public GeoObjX FindGeoObjXByPK
		(
			Guid pk
		)
		{
			GeoObjX geoObjX = null;

			try
			{
				// Uses the generic primary-key lookup with the wrapper and entity types given
				// explicitly.
				geoObjX = new GeoObjX(BaseObjects<GeoObjX, GEOOBJX>.FindByPK(m_entity, pk));

				CurrentState = geoObjX.ObjectState;

				InstallCallBacks(geoObjX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoObjXByPK()"
				,
				pk
				);

			return geoObjX;
		}

		public GeoObjX FindGeoObjXByObjectAndGeoObject
		(
			Guid tableDir
		,
			Guid record
		,
			Guid geoObject
		)
		{
			GeoObjX geoObjX = null;

			try
			{
				geoObjX = new GeoObjX(
					GeoObjX.FindByObjectAndGeoObject(m_entity, tableDir, record, geoObject));

				CurrentState = geoObjX.ObjectState;

				InstallCallBacks(geoObjX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"FindGeoObjXByObjectAndGeoObject()"
			,
				tableDir
			,
				record
			,
				geoObject
			);

			return geoObjX;
		}

		public GeoObjX NewGeoObjX
		(
			Guid tableDir
		,
			Guid record
		,
			Guid geoObject
		,
			bool seekFirst = false
		)
		{
			GeoObjX geoObjX = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// The seek and the new link use the same tableDir, record and geoObject
					// triple. With seekFirst, a repeated call for the same triple returns the
					// existing link whenever DetectDeleted returns true.
					geoObjX = new GeoObjX(
						GeoObjX.FindByObjectAndGeoObject(m_entity, tableDir, record, geoObject));
				}

				// if no existing 
				if (!DetectDeleted("NewGeoObjX()", geoObjX))
				{
					geoObjX = new GeoObjX(tableDir, record, geoObject);
				}

				CurrentState = geoObjX.ObjectState;

				InstallCallBacks(geoObjX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewGeoObjX()"
			,
				tableDir
			,
				record
			,
				geoObject
			,
				seekFirst
			);

			return geoObjX;
		}

		public GeoObjX NewGeoObjX
		(
			GEOOBJX obj
		)
		{
			GeoObjX geoObjX = null;

			try
			{
				geoObjX = new GeoObjX(obj);

				CurrentState = geoObjX.ObjectState;

				InstallCallBacks(geoObjX);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"NewGeoObjX()"
				,
				obj
				);

			return geoObjX;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names to cast global database geoObjX
		// all casts are NewGeoObjX() on an existing GEOOBJX
		public GeoObjX Cast(GEOOBJX obj)
		{
			return NewGeoObjX(obj);
		}
		#endregion
		#region GEOAREA
		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public GEOAREA[] GEOAREAS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			GEOAREA[] res = null;

			try
			{
				res = GeoArea.GEOAREAS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"GEOAREAS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		public GeoArea FindGeoAreaByPK
		(
			Guid pk
		)
		{
			GeoArea geoArea = null;

			try
			{
				geoArea = new GeoArea(BaseObjects<GeoArea, GEOAREA>.FindByPK(m_entity, pk));

				CurrentState = geoArea.ObjectState;

				InstallCallBacks(geoArea);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoAreaByPK()"
				,
				pk
				);

			return geoArea;
		}

		/// <summary>
		/// Finds the GeoArea with the given parcel id and job using the context passed in the constructor
		/// </summary>
		/// <param name="parcelId"></param>
		/// <param name="jobRef"></param>
		/// <returns></returns>
		public GeoArea FindGeoAreaByParcelIdAndJob
		(
			string parcelId
		,
			Guid? jobRef
		)
		{
			GeoArea geoBia = null;

			try
			{
				// parcelId and jobRef are passed through as given, including a null jobRef.
				geoBia = new GeoArea(GeoArea.FindGeoAreaByParcelIdAndJob(m_entity, parcelId, jobRef));

				CurrentState = geoBia.ObjectState;

				InstallCallBacks(geoBia);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoAreaByParcelIdAndJob()"
				,
				parcelId
				, jobRef
				);

			return geoBia;
		}

		public GeoArea NewGeoArea
		(
			Guid? jobPk = null
		,
			string parcelId = "New GEA"
		,
			bool seekFirst = false
		)
		{
			GeoArea geoArea = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// The finder takes (parcelId, jobPk) while the constructor below takes (jobPk,
					// parcelId). Keep each order when editing either call. A null jobPk, the
					// default, is passed to both as it is.
					geoArea = new GeoArea(GeoArea.FindGeoAreaByParcelIdAndJob(m_entity, parcelId, jobPk));
				}

				// if no existing 
				if (!DetectDeleted("NewGeoArea()", geoArea))
				{
					// Built when DetectDeleted returns false, which replaces any area found by the
					// seek.
					geoArea = new GeoArea(jobPk, parcelId);
				}

				CurrentState = geoArea.ObjectState;

				InstallCallBacks(geoArea);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewGeoArea()"
			,
				jobPk
			,
				parcelId
			);

			return geoArea;
		}

		public GeoArea NewGeoArea
		(
			GEOAREA obj
		)
		{
			GeoArea geoArea = null;

			try
			{
				geoArea = new GeoArea(obj);

				CurrentState = geoArea.ObjectState;

				InstallCallBacks(geoArea);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"NewGeoArea()"
				,
				obj
				);

			return geoArea;
		}

		// public in-line casting calls for easy of use by the user applications
		// to avoid long type names to cast global database GEOAREA
		// all casts are NewGeoArea() on an existing GEOAREA
		public GeoArea Cast(GEOAREA obj)
		{
			return NewGeoArea(obj);
		}
		#endregion
		#region GEOAREAASSET
		/// <summary>
		/// Use with care, the context references will be lost !
		/// Use of this function should be followed by as ToArray Lists
		/// To keep track with references
		/// </summary>
		/// <param name="criteria"></param>
		/// <param name="orderBy"></param>
		/// <param name="skip"></param>
		/// <param name="take"></param>
		/// <returns></returns>
		public GEOAREAASSET[] GEOAREAASSETS
		(
			string criteria		= ""
		,
			string orderBy		= ""
		,
			int skip			= 0
		,
			int take			= 0
		)
		{
			GEOAREAASSET[] res = null;

			try
			{
				res = GeoAreaAsset.GEOAREAASSETS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, res.Length);
			}
			catch(Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"GEOAREAASSETS()"
			,
				criteria
			,
				orderBy
			,
				skip
			,
				take
			);

			return res;
		}

		public GeoAreaAsset FindGeoAreaAssetByPK
		(
			Guid pk
		)
		{
			GeoAreaAsset geoAreaAsset = null;

			try
			{
				geoAreaAsset = new GeoAreaAsset(BaseObjects<GeoAreaAsset, GEOAREAASSET>.FindByPK(m_entity, pk));

				CurrentState = geoAreaAsset.ObjectState;

				InstallCallBacks(geoAreaAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoAreaAssetByPK()"
				,
				pk
				);

			return geoAreaAsset;
		}

		public GeoAreaAsset FindGeoAreaAssetByAssetAndGeoarea
		(
			Guid? asset = null
		,
			Guid? geoarea = null
		)
		{
			GeoAreaAsset geoAreaAsset = null;

			try
			{
				// Both keys are nullable, default to null and are passed to the finder unchanged.
				geoAreaAsset = new GeoAreaAsset(GeoAreaAsset.FindByAssetAndGeoarea(m_entity, asset, geoarea));

				CurrentState = geoAreaAsset.ObjectState;

				InstallCallBacks(geoAreaAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
				(
				"FindGeoAreaAssetByAsset()"
				,
				asset
				);

			return geoAreaAsset;
		}

        public GeoAreaAsset NewGeoAreaAsset
		(
			Guid? asset = null
		,
			Guid? geoarea = null
		,
			string type = "UKN"
		,
			bool seekFirst = false
		)
		{
			GeoAreaAsset geoAreaAsset = null;

			try
			{
				// if need to seek first
				if (seekFirst)
				{
					// The seek matches asset and geoarea only. A found link keeps its stored type;
					// the type argument is used only when a new link is built below.
					geoAreaAsset = new GeoAreaAsset(GeoAreaAsset.FindByAssetAndGeoarea(m_entity, asset, geoarea));
				}

				// if no existing 
				if (!DetectDeleted("GeoAreaAsset()", geoAreaAsset))
				{
					// Both keys may be null, as their defaults are, and go to the constructor
					// unchanged together with type.
					geoAreaAsset = new GeoAreaAsset(asset, geoarea, type);
				}

				CurrentState = geoAreaAsset.ObjectState;

				InstallCallBacks(geoAreaAsset);
			}
			catch (Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError
			(
				"NewGeoAreaAsset()"
			,
				asset
			,
				geoarea
			,
				type
			,
				seekFirst
			);

			return geoAreaAsset;
		}
        #endregion
	}
}
