/*
 * Data-access wrappers on UserDatabase for multimedia observation nodes, measurements, measurement
 * points, sections, section sockets, section histories and SECPX records, all working against the
 * shared m_entity context. The methods share one shape. Work runs inside a try, CurrentState is
 * set from the resulting object or from a row count, and any exception is turned into an
 * ObjectState instead of being rethrown. DetectError then runs with the method name and arguments,
 * and ret is returned, which stays null when construction failed. Seek-first overloads look up an
 * existing record and keep it only when DetectDeleted returns true; otherwise they build a new
 * business object from the given values.
 */
#region Using Region
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
#endregion
#pragma warning disable 1591
namespace TORLATIX.ValvaRia.Database
{
public partial class UserDatabase
{

	#region PUBLIC METHODS
	/// <summary>
	/// NODOBSMM - > ADD / Object
	/// </summary>
	public NodeObsMM NewNodeObsMM(string fileName = "New Multi Media File", string type = "UKN")
	{
		// ret starts as null so that a failure in the constructor leaves the caller with null
		// while the exception goes into CurrentState.
		NodeObsMM ret = null;
		try
		{
						//no reqs
			ret = new NodeObsMM(fileName, type);
			// The database's CurrentState mirrors the new object's own state, so callers check
			// this UserDatabase after each call instead of the returned object.
			CurrentState = ret.ObjectState;
			// Callbacks are installed only when construction got this far; if the constructor
			// throws, this line is skipped and the object is never created.
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			// The exception is swallowed here and kept only as an ObjectState, so callers must
			// inspect CurrentState to learn of the failure.
			CurrentState = new ObjectState(ex);
		}
		// DetectError runs on both the success and failure paths and receives the method label
		// plus the argument values as an object array.
		DetectError("NewNodeObsMM()", new object[]{fileName, type});
		return ret;
	}

	/// <summary>
	/// NODOBSMM - > ADD / Entity
	/// </summary>
	public NodeObsMM NewNodeObsMM(NODOBSMM obj)
	{
		NodeObsMM ret = null;
		try
		{
						// Wraps an already loaded NODOBSMM entity in its business object instead
						// of creating new data.
						ret = new NodeObsMM(obj);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeObsMM()", new object[]{obj});
		return ret;
	}

	/// <summary>
	/// NODOBSMM - > ADD / Object
	/// </summary>
	public NodeObsMM NewNodeObsMM(string fileName, string type, Guid observation, bool seekFirst)
	{
		NodeObsMM ret = null;
		try
		{
			// With seekFirst false, ret is still null when DetectDeleted is called. The
			// observation Guid is used only for this lookup; the fresh object built below gets
			// just fileName and type.
			if (seekFirst)
			ret = new NodeObsMM(NodeObsMM.FindByObservationAndFileName(m_entity, observation, fileName));
			// When DetectDeleted returns false, the found object (or null) is discarded and
			// replaced by a new NodeObsMM. When it returns true, the object found by observation
			// and file name is kept.
			if (!DetectDeleted("NewNodeObsMM()", ret))
			ret = new NodeObsMM(fileName, type);
			// If ret were still null here, dereferencing it would throw inside the try, and
			// CurrentState would then come from that exception.
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeObsMM()", new object[]{fileName, type, observation, seekFirst});
		return ret;
	}
	/// <summary>
	/// NODOBSMM - > Cast
	/// </summary>
	public NodeObsMM Cast(NODOBSMM obj)
	{
		// Cast adds nothing of its own; it takes the entity overload's path, including callbacks
		// and state handling.
		return NewNodeObsMM (obj);
	}

	/// <summary>
	/// NODMES - > ADD
	/// </summary>
	public NODMES[] NODMESS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		NODMES[] ret = null;
		try
		{
			// The static helper runs the query against m_entity, with criteria, ordering and
			// paging passed through unchanged.
			ret = NodeMes.NODMESS(m_entity, criteria, orderBy, skip, take);
			// Success is recorded together with the number of rows returned. A null array from the
			// helper would throw on Length and be caught below.
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NODMESS()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	/// <summary>
	/// FindByPK - > SEEK
	/// </summary>
	public NodeMes FindNodeMesByPK(Guid pk)
	{
		NodeMes ret = null;
		try
		{
			// Primary-key lookup goes through the generic BaseObjects helper typed on the business
			// class and its entity, and the result is wrapped.
			ret = new NodeMes(BaseObjects<NodeMes, NODMES>.FindByPK(m_entity, pk));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindNodeMesByPK()", new object[]{pk});
		return ret;
	}

	/// <summary>
	/// FindByNameAndOrTypeAndOrDate - > SEEK
	/// </summary>
	public NodeMes FindNodeMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date)
	{
		NodeMes ret = null;
		try
		{
			// The name, type and date values, with date nullable, are handed to the static finder
			// as given; no filtering happens in this method.
			ret = new NodeMes(NodeMes.FindByNameAndOrTypeAndOrDate(m_entity, name, type, date));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindNodeMesByNameAndOrTypeAndOrDate()", new object[]{name, type, date});
		return ret;
	}

	/// <summary>
	/// FindByInspectionAndNameAndOrTypeAndOrDate - > SEEK
	/// </summary>
	public NodeMes FindNodeMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date)
	{
		NodeMes ret = null;
		try
		{
			// Same lookup as above, but scoped to one inspection Guid.
			ret = new NodeMes(NodeMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindNodeMesByInspectionAndNameAndOrTypeAndOrDate()", new object[]{inspection, name, type, date});
		return ret;
	}
	/// <summary>
	/// NODMES - > ADD / Object
	/// </summary>
	public NodeMes NewNodeMes(string name = "New Measurement", string type = "UKN", DateTime? date = null)
	{
		NodeMes ret = null;
		try
		{
						//no reqs
			ret = new NodeMes(name, type, date);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeMes()", new object[]{name, type, date});
		return ret;
	}

	/// <summary>
	/// NODMES - > ADD / Entity
	/// </summary>
	public NodeMes NewNodeMes(NODMES obj)
	{
		NodeMes ret = null;
		try
		{
						// Wraps an existing NODMES entity.
						ret = new NodeMes(obj);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeMes()", new object[]{obj});
		return ret;
	}

	/// <summary>
	/// NODMES - > ADD / Object
	/// </summary>
	NodeMes NewNodeMes(string name, string type, DateTime? date, Guid inspection, bool seekFirst)
	{
		// This overload has no access modifier, so it is private to UserDatabase and reachable
		// only from other members of the class.
		NodeMes ret = null;
		try
		{
			// The inspection Guid serves only the lookup; the new NodeMes created below receives
			// just name, type and date.
			if (seekFirst)
			ret = new NodeMes(NodeMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
			// The lookup result is kept only when DetectDeleted returns true; otherwise a new
			// measurement replaces it.
			if (!DetectDeleted("NewNodeMes()", ret))
			ret = new NodeMes(name, type, date);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSecMes()", new object[]{inspection, name, type, date, seekFirst});
		return ret;
	}
	/// <summary>
	/// NODMES - > Cast
	/// </summary>
	public NodeMes Cast(NODMES obj)
	{
		// Delegates to NewNodeMes(NODMES).
		return NewNodeMes (obj);
	}

	/// <summary>
	/// NODMP - > ADD
	/// </summary>
	public NODMP[] NODMPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		NODMP[] ret = null;
		try
		{
			// Measurement-point rows are listed through the same criteria, orderBy, skip and take
			// pass-through as the other list methods.
			ret = NodeMesPoint.NODMPS(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NODMPS()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	/// <summary>
	/// FindByPK - > SEEK
	/// </summary>
	public NodeMesPoint FindNodeMesPointByPK(Guid pk)
	{
		NodeMesPoint ret = null;
		try
		{
			// Generic primary-key lookup for NODMP, wrapped in NodeMesPoint.
			ret = new NodeMesPoint(BaseObjects<NodeMesPoint, NODMP>.FindByPK(m_entity, pk));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindNodeMesPointByPK()", new object[]{pk});
		return ret;
	}

	/// <summary>
	/// FindByMeasurementAndNumberAndOrState - > SEEK
	/// </summary>
	public NodeMesPoint FindNodeMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state)
	{
		NodeMesPoint ret = null;
		try
		{
			// Points can be found by their number within a measurement; state is nullable and
			// passed to the finder as given.
			ret = new NodeMesPoint(NodeMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindNodeMesPointByMeasurementAndNumberAndOrState()", new object[]{measurement, number, state});
		return ret;
	}

	/// <summary>
	/// FindByMeasurementAndPoint - > SEEK
	/// </summary>
	public NodeMesPoint FindNodeMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z)
	{
		NodeMesPoint ret = null;
		try
		{
			// Alternative lookup by the nullable x, y and z coordinates within a measurement.
			ret = new NodeMesPoint(NodeMesPoint.FindByMeasurementAndPoint(m_entity, measurement, x, y, z));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindNodeMesPointByMeasurementAndPoint()", new object[]{measurement, x, y, z});
		return ret;
	}
	/// <summary>
	/// NODMP - > ADD / Object
	/// </summary>
	public NodeMesPoint NewNodeMesPoint(int number, int? state = null)
	{
		NodeMesPoint ret = null;
		try
		{
						//no reqs
			ret = new NodeMesPoint(number, state);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeMesPoint()", new object[]{number, state});
		return ret;
	}

	/// <summary>
	/// NODMP - > ADD / Object
	/// </summary>
	public NodeMesPoint NewNodeMesPoint(decimal? x = null, decimal? y = null, decimal? z = null, int? state = null)
	{
		NodeMesPoint ret = null;
		try
		{
						//no reqs
			ret = new NodeMesPoint(x, y, z, state);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeMesPoint()", new object[]{x, y, z, state});
		return ret;
	}

	/// <summary>
	/// NODMP - > ADD / Entity
	/// </summary>
	public NodeMesPoint NewNodeMesPoint(NODMP obj)
	{
		NodeMesPoint ret = null;
		try
		{
						// Wraps an existing NODMP entity.
						ret = new NodeMesPoint(obj);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeMesPoint()", new object[]{obj});
		return ret;
	}

	/// <summary>
	/// NODMP - > ADD / Object
	/// </summary>
	NodeMesPoint NewNodeMesPoint(int number, int? state, Guid measurement, bool seekFirst)
	{
		// Private seek-first variant keyed on measurement, number and state.
		NodeMesPoint ret = null;
		try
		{
			if (seekFirst)
			ret = new NodeMesPoint(NodeMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
			// As in the other seek-first overloads, a new point is created from number and state
			// unless DetectDeleted returns true for the found one; the measurement Guid is not
			// passed to the constructor.
			if (!DetectDeleted("NewNodeMesPoint()", ret))
			ret = new NodeMesPoint(number, state);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewNodeMesPoint()", new object[]{number, state, measurement, seekFirst});
		return ret;
	}
	/// <summary>
	/// NODMP - > Cast
	/// </summary>
	public NodeMesPoint Cast(NODMP obj)
	{
		// Delegates to NewNodeMesPoint(NODMP).
		return NewNodeMesPoint (obj);
	}

	/// <summary>
	/// SECTION - > ADD
	/// </summary>
	public SECTION[] SECTIONS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		SECTION[] ret = null;
		try
		{
			// Returns raw SECTION entities rather than Section business objects.
			ret = Section.SECTIONS(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECTIONS()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	//SECTION - > ADD / EX	
	private SECTION[] SECTIONSEx(string criteria = "", string orderBy = "", int skip = 0, int take = 0, string[] where = null, string[] _operator = null, int select = 0)
	{
		SECTION[] ret = null;
		try
		{
			ret = Section.SECTIONSEx(m_entity, criteria, orderBy, skip, take, where, _operator, select);
			// Row count is stored in CurrentState the same way as in the plain list.
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECTIONS()", new object[]{criteria, orderBy, skip, take, where, _operator, select});
		return ret;
	}

	public NavigatorObjects[] SECTIONNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		NavigatorObjects[] ret = null;
		try
		{
			// Returns NavigatorObjects projections instead of SECTION rows; CurrentState still
			// holds the array length.
			ret = Section.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECTIONNavigatorShortList()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	public TreeViewObjects[] SECTIONTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		TreeViewObjects[] ret = null;
		try
		{
			// TreeViewObjects projections built by Section.TreeViewShortList from the same
			// criteria, ordering and paging arguments.
			ret = Section.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECTIONTreeViewShortList()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	/// <summary>
	/// FindByPK - > SEEK
	/// </summary>
	public Section FindSectionByPK(Guid pk)
	{
		Section ret = null;
		try
		{
			// Primary-key lookup for SECTION, wrapped in Section.
			ret = new Section(BaseObjects<Section, SECTION>.FindByPK(m_entity, pk));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSectionByPK()", new object[]{pk});
		return ret;
	}

	/// <summary>
	/// FindByKey - > SEEK
	/// </summary>
	public Section FindSectionByKey(string key)
	{
		Section ret = null;
		try
		{
			// Key-only lookup with no project scope.
			ret = new Section(Section.FindByKey(m_entity, key));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSectionByKey()", new object[]{key});
		return ret;
	}

	/// <summary>
	/// FindByProjectAndKey - > SEEK
	/// </summary>
	public Section FindSectionByProjectAndKey(Guid project, string key)
	{
		Section ret = null;
		try
		{
			// Lookup of a key within one project.
			ret = new Section(Section.FindByProjectAndKey(m_entity, project, key));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSectionByProjectAndKey()", new object[]{project, key});
		return ret;
	}

	/// <summary>
	/// FindByProjectAndLegAndKey - > SEEK
	/// </summary>
	public Section FindSectionByProjectAndLegAndKey(Guid project, string leg, string key)
	{
		Section ret = null;
		try
		{
			// Lookup that also takes a leg alongside project and key.
			ret = new Section(Section.FindByProjectAndLegAndKey(m_entity, project, leg, key));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSectionByProjectAndLegAndKey()", new object[]{project, leg, key});
		return ret;
	}
	/// <summary>
	/// SECTION - > ADD / Object
	/// </summary>
	public Section NewSection(string key = "New Section", string type = "UKN", bool seekFirst = false)
	{
		Section ret = null;
		try
		{
			// The public seek-first path searches by key alone, unlike the private overload below,
			// which scopes the search to a project. seekFirst defaults to false, so a plain call
			// always creates a new section.
			if (seekFirst)
			ret = new Section(Section.FindByKey(m_entity, key));
			if (!DetectDeleted("NewSection()", ret))
			ret = new Section(key, type);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSection()", new object[]{key, type, seekFirst});
		return ret;
	}

	/// <summary>
	/// SECTION - > ADD / Entity
	/// </summary>
	public Section NewSection(SECTION obj)
	{
		// Wraps an existing SECTION entity.
		Section ret = null;
		try
		{
						ret = new Section(obj);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSection()", new object[]{obj});
		return ret;
	}

	/// <summary>
	/// SECTION - > ADD / Object
	/// </summary>
	Section NewSection(string leg, string key, string type, Guid project, bool seekFirst)
	{
		Section ret = null;
		// A non-empty leg forces seekFirst to true, so a leg-qualified section is always looked up
		// before one is created. This happens before the try.
		if(!string.IsNullOrEmpty(leg))
			seekFirst=true;
		try
		{
			if(!string.IsNullOrEmpty(leg)){
				// The leg is folded into the key with a double underscore; for example, leg "L1"
				// and key "S10" give "L1__S10". That composite is used both for the project-scoped
				// search and as the key of any new section.
				var key2=leg + "__" + key;
				if (seekFirst)
				ret = new Section(Section.FindByProjectAndKey(m_entity, project, key2));
				if (!DetectDeleted("NewSection()", ret))
				ret = new Section(key2, type);
			}
			else
			{
				// Without a leg, the search depends on the caller's seekFirst and uses the plain
				// key.
				if (seekFirst)
				ret = new Section(Section.FindByProjectAndKey(m_entity, project, key));
				// This branch passes an empty method name to DetectDeleted.
				if (!DetectDeleted("", ret))
				ret = new Section(key, type);
			}
			// Both branches end here, so state and callbacks are handled once for whichever object
			// was kept or created.
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSection()", new object[]{leg, key, type, project, seekFirst});
		return ret;
	}
	/// <summary>
	/// SECTION - > Cast
	/// </summary>
	public Section Cast(SECTION obj)
	{
		// Delegates to NewSection(SECTION).
		return NewSection (obj);
	}

	/// <summary>
	/// SECSOC - > ADD
	/// </summary>
	public SECSOC[] SECSOCS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		SECSOC[] ret = null;
		try
		{
			// Socket rows are queried through SecSocket's static helper.
			ret = SecSocket.SECSOCS(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECSOCS()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	/// <summary>
	/// FindByPK - > SEEK
	/// </summary>
	public SecSocket FindSecSocketByPK(Guid pk)
	{
		SecSocket ret = null;
		try
		{
			// Generic primary-key lookup for SECSOC.
			ret = new SecSocket(BaseObjects<SecSocket, SECSOC>.FindByPK(m_entity, pk));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSecSocketByPK()", new object[]{pk});
		return ret;
	}

	/// <summary>
	/// SECSOC - > ADD / Entity
	/// </summary>
	public SecSocket NewSecSocket(SECSOC obj)
	{
		SecSocket ret = null;
		try
		{
						// Sockets can be built here only from an existing SECSOC entity; no
						// value-based constructor is offered in this class.
						ret = new SecSocket(obj);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSecSocket()", new object[]{obj});
		return ret;
	}
	/// <summary>
	/// SECSOC - > Cast
	/// </summary>
	public SecSocket Cast(SECSOC obj)
	{
		// Delegates to NewSecSocket(SECSOC).
		return NewSecSocket (obj);
	}

	/// <summary>
	/// SECHIST - > ADD
	/// </summary>
	public SECHIST[] SECHISTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		SECHIST[] ret = null;
		try
		{
			// History rows are queried through SecHistory's static helper.
			ret = SecHistory.SECHISTS(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECHISTS()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	/// <summary>
	/// FindByPK - > SEEK
	/// </summary>
	public SecHistory FindSecHistoryByPK(Guid pk)
	{
		SecHistory ret = null;
		try
		{
			// Generic primary-key lookup for SECHIST.
			ret = new SecHistory(BaseObjects<SecHistory, SECHIST>.FindByPK(m_entity, pk));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSecHistoryByPK()", new object[]{pk});
		return ret;
	}

	/// <summary>
	/// FindByTypeAndDate - > SEEK
	/// </summary>
	public SecHistory FindSecHistoryByTypeAndDate(string type, DateTime? enteringDate)
	{
		SecHistory ret = null;
		try
		{
			// Lookup by type and nullable entering date, not scoped to a section.
			ret = new SecHistory(SecHistory.FindByTypeAndDate(m_entity, type, enteringDate));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSecHistoryByTypeAndDate()", new object[]{type, enteringDate});
		return ret;
	}

	/// <summary>
	/// FindBySectionAndTypeAndDate - > SEEK
	/// </summary>
	public SecHistory FindSecHistoryBySectionAndTypeAndDate(Guid section, string type, DateTime? enteringDate)
	{
		SecHistory ret = null;
		try
		{
			// Same lookup scoped to one section Guid.
			ret = new SecHistory(SecHistory.FindBySectionAndTypeAndDate(m_entity, section, type, enteringDate));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSecHistoryBySectionTypeAndDate()", new object[]{section, type, enteringDate});
		return ret;
	}
	/// <summary>
	/// SECHIST - > ADD / Object
	/// </summary>
	public SecHistory NewSecHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null)
	{
		SecHistory ret = null;
		try
		{
						//no reqs
			ret = new SecHistory(shortText, type, status, enteringDate);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSecHistory()", new object[]{shortText, type, status, enteringDate});
		return ret;
	}

	/// <summary>
	/// SECHIST - > ADD / Entity
	/// </summary>
	public SecHistory NewSecHistory(SECHIST obj)
	{
		SecHistory ret = null;
		try
		{
						// Wraps an existing SECHIST entity.
						ret = new SecHistory(obj);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSecHistory()", new object[]{obj});
		return ret;
	}

	/// <summary>
	/// SECHIST - > ADD / Object
	/// </summary>
	SecHistory NewSecHistory(string shortText, string type, string status, DateTime? enteringDate, Guid section, bool seekFirst)
	{
		SecHistory ret = null;
		try
		{
			// Section, type and entering date drive the lookup; shortText and status play no part
			// in matching and are used only when a new history is built.
			if (seekFirst)
			ret = new SecHistory(SecHistory.FindBySectionAndTypeAndDate(m_entity, section, type, enteringDate));
			// The found history is kept only when DetectDeleted returns true; otherwise a new one
			// is built from the four values, without the section Guid.
			if (!DetectDeleted("NewSecHistory()", ret))
			ret = new SecHistory(shortText, type, status, enteringDate);
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("NewSecHistory()", new object[]{shortText, type, status, enteringDate, section, seekFirst});
		return ret;
	}
	/// <summary>
	/// SECHIST - > Cast
	/// </summary>
	public SecHistory Cast(SECHIST obj)
	{
		// Delegates to NewSecHistory(SECHIST).
		return NewSecHistory (obj);
	}

	/// <summary>
	/// SECPX - > ADD
	/// </summary>
	public SECPX[] SECPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
	{
		SECPX[] ret = null;
		try
		{
			// SECPX is the entity type and SecPX its business wrapper; the two names differ only
			// in letter case.
			ret = SecPX.SECPXS(m_entity, criteria, orderBy, skip, take);
			CurrentState = new ObjectState(true, ret.Length);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("SECPXS()", new object[]{criteria, orderBy, skip, take});
		return ret;
	}

	/// <summary>
	/// FindByPK - > SEEK
	/// </summary>
	public SecPX FindSecPXByPK(Guid pk)
	{
		SecPX ret = null;
		try
		{
			// Generic primary-key lookup typed on SecPX and SECPX.
			ret = new SecPX(BaseObjects<SecPX, SECPX>.FindByPK(m_entity, pk));
			CurrentState = ret.ObjectState;
			InstallCallBacks(ret);
		}
		catch (Exception ex)
		{
			CurrentState = new ObjectState(ex);
		}
		DetectError("FindSecPXByPK()", new object[]{pk});
		return ret;
	}
	#endregion

}
}
#pragma warning restore 1591
