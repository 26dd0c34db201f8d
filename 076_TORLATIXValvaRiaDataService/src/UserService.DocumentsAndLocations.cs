/*
 * Service operations on the UserService partial class for legs, Docu records, DocuX records and
 * _Location records, each a thin wrapper around one business-layer call that receives the shared
 * m_entity field. Every method traces its name and arguments and runs that one call inside a try
 * block. On an exception it logs through Error and turns the exception into a return object of the
 * method's result type, and it calls Close in the finally block. Insert, update and delete methods
 * also call Save(ref ret) before Close, so Save sees either the success state or the exception
 * state and may replace it. Query, find and construction methods skip Save, and the short-list
 * methods return null on failure.
 */
using System;
using System.ServiceModel;
using System.Data.Common;
using System.Reflection;
using System.Xml.Serialization;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
	#region UserService
	public sealed partial class UserService : TORLATIX.ValvaRia.DataService.IUserService
	{
		/// <summary>
		/// NoInlining keeps MethodBase.GetCurrentMethod() returning this method rather than a
		/// caller it could be inlined into, so the name passed to Trace, Error and Close is
		/// InsertLeg; every method below carries the attribute for the same reason.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState InsertLeg(Leg leg)
		{
			// Trace receives the method name and the raw arguments before any work, so the call is
			// recorded even when the business call throws.
			Trace(MethodBase.GetCurrentMethod().Name, leg);

			// Starts as null so the finally block has a value to pass to Save whichever branch
			// ran.
			ObjectState ret = null;
			try
			{
				ret = BaseObjects.Insert(m_entity, leg);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				// The exception becomes an ObjectState return value instead of propagating, so a
				// service caller receives the failure as data.
				ret = new ObjectState(ex);
			}
			finally
			{
				// Save runs after both success and failure; because ret is passed by ref it may
				// replace the ObjectState, and whatever it leaves is what the method returns.
				// Close comes after it, so it follows the save attempt.
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState UpdateLeg(Leg leg)
		{
			Trace(MethodBase.GetCurrentMethod().Name, leg);

			ObjectState ret = null;
			try
			{
				// Update uses the generic BaseObjects.Update with the shared m_entity, while
				// deletion below goes through Leg.Delete instead.
				ret = BaseObjects.Update(m_entity, leg);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState DeleteLeg(Leg leg, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace(MethodBase.GetCurrentMethod().Name, leg, undoPoint, user, workstation, options);

			ObjectState ret = null;
			try
			{
				// Deletion is handed to Leg's static Delete along with the undo point, user,
				// workstation and options flags, which are passed through unchanged; this method
				// does not interpret them.
				ret = Leg.Delete(m_entity, leg, undoPoint, user, workstation, options);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Docu DOCUS(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			Docu ret = null;
			try
			{
				// The query result from Docu.DOCUS is wrapped in a new Docu, so callers get a Docu
				// on success and, through the catch, on failure.
				ret = new Docu(Docu.DOCUS(m_entity, criteria, orderBy, skip, take));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new Docu(ex);
			}
			finally
			{
				// Read methods call only Close; there is no Save because nothing was written.
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public NavigatorObjects[] DOCUNavigatorShortList(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			NavigatorObjects[] ret = null;
			try
			{
				// Criteria, ordering and the skip/take paging values are passed straight through
				// without checks here.
				ret = Docu.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				// Unlike the Docu-returning methods, short lists have no exception-carrying form,
				// so failure is reported as null and the exception reaches only Error.
				ret = null;
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TreeViewObjects[] DOCUTreeViewShortList(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			TreeViewObjects[] ret = null;
			try
			{
				ret = Docu.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = null;
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Docu FindDocuByPK(Guid pk)
		{
			Trace(MethodBase.GetCurrentMethod().Name, pk);

			Docu ret = null;
			try
			{
				// The key lookup result is wrapped in a Docu the same way as query results; what
				// the wrapper holds when no row matches is decided by the Docu constructor.
				ret = new Docu(Docu.FindByPK(m_entity, pk));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new Docu(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Docu FindDocuByNameAndPath(string fileName, string filePath)
		{
			Trace(MethodBase.GetCurrentMethod().Name, fileName, filePath);

			Docu ret = null;
			try
			{
				// File name and path are passed as separate arguments, so the lookup needs both
				// parts.
				ret = new Docu(Docu.FindByNameAndPath(m_entity, fileName, filePath));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new Docu(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Docu NewDocu1(string fileName, string filePath, string type, bool seekFirst)
		{
			Trace(MethodBase.GetCurrentMethod().Name, fileName, filePath, type, seekFirst);

			Docu ret = null;
			try
			{
				// With seekFirst true, an existing Docu with the same name and path is looked up
				// first. If a match exists and IsValid accepts it, the stored Docu is returned; if
				// there is no match, IsValid fails and a fresh Docu is built. With seekFirst
				// false, ret is still null when IsValid is checked.
				if (seekFirst)
					ret = new Docu(Docu.FindByNameAndPath(m_entity, fileName, filePath));
				// The type argument is used only on this path, when a fresh Docu is built; a found
				// Docu is returned as loaded.
				if (!BaseObjects.IsValid(ret))
					ret = new Docu(fileName, filePath, type);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new Docu(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Docu NewDocu2(Data.EF.DOCU _object)
		{
			Trace(MethodBase.GetCurrentMethod().Name, _object);

			Docu ret = null;
			try
			{
				// Wraps a caller-supplied data object directly; no lookup or m_entity access
				// happens here, and no Save is called.
				ret = new Docu(_object);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new Docu(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState InsertDocu(Docu docu)
		{
			Trace(MethodBase.GetCurrentMethod().Name, docu);

			ObjectState ret = null;
			try
			{
				// Same insert, save and close sequence as InsertLeg, applied to a Docu.
				ret = BaseObjects.Insert(m_entity, docu);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState UpdateDocu(Docu docu)
		{
			Trace(MethodBase.GetCurrentMethod().Name, docu);

			ObjectState ret = null;
			try
			{
				ret = BaseObjects.Update(m_entity, docu);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState DeleteDocu(Docu docu, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace(MethodBase.GetCurrentMethod().Name, docu, undoPoint, user, workstation, options);

			ObjectState ret = null;
			try
			{
				// Same delete pass-through as DeleteLeg, applied to a Docu through Docu.Delete.
				ret = Docu.Delete(m_entity, docu, undoPoint, user, workstation, options);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DocuX DOCUXS(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			DocuX ret = null;
			try
			{
				// DocuX queries follow the Docu pattern, with the static DOCUXS result wrapped in
				// a new DocuX.
				ret = new DocuX(DocuX.DOCUXS(m_entity, criteria, orderBy, skip, take));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new DocuX(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DocuX FindDocuXByPK(Guid pk)
		{
			Trace(MethodBase.GetCurrentMethod().Name, pk);

			DocuX ret = null;
			try
			{
				ret = new DocuX(DocuX.FindByPK(m_entity, pk));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new DocuX(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DocuX FindDocuXByObjectAndDocument(Guid tableDir, Guid record, Guid document)
		{
			Trace(MethodBase.GetCurrentMethod().Name, tableDir, record, document);

			DocuX ret = null;
			try
			{
				// A DocuX is located by three Guids together: table directory, record and
				// document.
				ret = new DocuX(DocuX.FindByObjectAndDocument(m_entity, tableDir, record, document));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new DocuX(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DocuX NewDocuX1(Guid tableDir, Guid record, Guid document, bool seekFirst)
		{
			Trace(MethodBase.GetCurrentMethod().Name, tableDir, record, document, seekFirst);

			DocuX ret = null;
			try
			{
				// Same find-or-create rule as NewDocu1: with seekFirst true, a matching DocuX is
				// reused if IsValid accepts it; otherwise a new one is built from the same three
				// Guids used for the search.
				if (seekFirst)
					ret = new DocuX(DocuX.FindByObjectAndDocument(m_entity, tableDir, record, document));
				if (!BaseObjects.IsValid(ret))
					ret = new DocuX(tableDir, record, document);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new DocuX(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public DocuX NewDocuX2(Data.EF.DOCUX _object)
		{
			Trace(MethodBase.GetCurrentMethod().Name, _object);

			DocuX ret = null;
			try
			{
				// Builds a DocuX from a caller-supplied data object with no lookup.
				ret = new DocuX(_object);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new DocuX(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState InsertDocuX(DocuX docuX)
		{
			Trace(MethodBase.GetCurrentMethod().Name, docuX);

			ObjectState ret = null;
			try
			{
				// Insert, update and delete for DocuX mirror the Docu methods, each ending with
				// Save and then Close.
				ret = BaseObjects.Insert(m_entity, docuX);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState UpdateDocuX(DocuX docuX)
		{
			Trace(MethodBase.GetCurrentMethod().Name, docuX);

			ObjectState ret = null;
			try
			{
				ret = BaseObjects.Update(m_entity, docuX);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ObjectState DeleteDocuX(DocuX docuX, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace(MethodBase.GetCurrentMethod().Name, docuX, undoPoint, user, workstation, options);

			ObjectState ret = null;
			try
			{
				ret = DocuX.Delete(m_entity, docuX, undoPoint, user, workstation, options);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public _Location LOCATIONS(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			_Location ret = null;
			try
			{
				// Location queries follow the same wrap-the-result pattern, with _Location as the
				// result type.
				ret = new _Location(_Location.LOCATIONS(m_entity, criteria, orderBy, skip, take));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new _Location(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public NavigatorObjects[] LOCATIONNavigatorShortList(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			NavigatorObjects[] ret = null;
			try
			{
				// As with the Docu short lists, failure returns null rather than an object
				// carrying the error.
				ret = _Location.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = null;
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public TreeViewObjects[] LOCATIONTreeViewShortList(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

			TreeViewObjects[] ret = null;
			try
			{
				ret = _Location.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = null;
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public _Location FindLocationByPK(Guid pk)
		{
			Trace(MethodBase.GetCurrentMethod().Name, pk);

			_Location ret = null;
			try
			{
				ret = new _Location(_Location.FindByPK(m_entity, pk));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new _Location(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public _Location FindLocationByLocation(string countryName, string cityName, string streetName, string community, string district)
		{
			Trace(MethodBase.GetCurrentMethod().Name, countryName, cityName, streetName, community, district);

			_Location ret = null;
			try
			{
				// All five address parts are passed to _Location.FindByLocation in this order; how
				// empty or null parts are matched is up to that method.
				ret = new _Location(_Location.FindByLocation(m_entity, countryName, cityName, streetName, community, district));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new _Location(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public _Location FindLocationByKey(string key)
		{
			Trace(MethodBase.GetCurrentMethod().Name, key);

			_Location ret = null;
			try
			{
				// Looks up a location by a single string key, which is passed unchanged.
				ret = new _Location(_Location.FindByKey(m_entity, key));
			}
			catch(Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new _Location(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name);
			}

			return ret;
		}
	}
	#endregion
}
