/*
 * Wraps the section-inspection entities (SecPX, SecStatistics, SecReport, SecInspection,
 * SecObservation, SecObsMM, SecMes) in lookup, list and creation calls that share one
 * error-handling pattern against the m_entity context. Each method builds its result inside a try
 * block, stores the outcome in the shared CurrentState field, and then passes its own name and
 * arguments to DetectError. Single-object methods wrap what a static finder or constructor returns
 * and attach callbacks through InstallCallBacks, while list methods return raw entity arrays and
 * record only their length. The private seekFirst overloads look up an existing row first and ask
 * DetectDeleted whether to keep it or build a new one. Because CurrentState is overwritten on
 * every call, a caller must read it before making the next call.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Database
{
	public partial class UserDatabase : Database, IDisposable
	{
		#region SecPX

		//
		// From SecPX
		//

		public SecPX FindSecPXByObjectAndParticipant(Guid tableDir, Guid @record, Guid participant, string asType)
		{
			// Starts as null, so a failure in the finder or in the wrapper constructor makes the
			// method return null, with the error held in CurrentState.
			SecPX obj = null;

			try
			{
				// The static finder queries the shared m_entity context with all four keys, and
				// its result is handed straight to the wrapper constructor; any exception from
				// either step goes to the catch block.
				obj = new SecPX(SecPX.FindByObjectAndParticipant(m_entity, tableDir, @record, participant, asType));

				// CurrentState is one field shared by every method in this class, so this value
				// replaces whatever the previous call left there.
				CurrentState = obj.ObjectState;
				// obj is already assigned at this point, so if InstallCallBacks throws, the caller
				// gets a non-null object while CurrentState holds the exception.
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				// The exception is turned into a state instead of being rethrown, so callers
				// detect failure by checking CurrentState or a null result, not with try/catch.
				CurrentState = new ObjectState(ex);
			}

			// Placed after the try/catch so it runs on both success and failure, always with the
			// method name and the exact arguments the caller passed.
			DetectError("FindSecPXByObjectAndParticipant()", tableDir, @record, participant, asType);

			return obj;
		}

		#endregion

		/// <summary>
		/// With seekFirst true, an existing row matching the four keys is wrapped first; the fresh
		/// constructor then replaces it only when DetectDeleted returns false for that wrapper.
		/// </summary>
		public SecPX NewSecPX(Guid tableDir, Guid @record, Guid participant, string asType, bool seekFirst = false)
		{
			SecPX obj = null;

			try
			{
				// When seekFirst is false this lookup is skipped, so DetectDeleted below is handed
				// a null obj.
				if (seekFirst)
					obj = new SecPX(SecPX.FindByObjectAndParticipant(m_entity, tableDir, @record, participant, asType));

				// The result of DetectDeleted decides the outcome: on false, whatever the lookup
				// produced is discarded and a new SecPX is built from the same four key values.
				if (!DetectDeleted("NewSecPX()", obj))
					obj = new SecPX(tableDir, @record, participant, asType);

				// If obj is still null here, reading ObjectState throws, the catch records that
				// exception, and the method returns null.
				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecPX()", tableDir, @record, participant, asType, seekFirst);

			return obj;
		}

		/// <summary>
		/// Wraps an entity row that has already been loaded instead of querying m_entity, then
		/// attaches callbacks in the same way as the finders.
		/// </summary>
		public SecPX NewSecPX(SECPX obj)
		{
			SecPX item = null;

			try
			{
				item = new SecPX(obj);

				CurrentState = item.ObjectState;
				InstallCallBacks(item);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecPX()", obj);

			return item;
		}

		/// <summary>
		/// Each entity type has its own Cast overload, so overload resolution lets any fetched row
		/// be turned into its wrapper through one method name; this one simply forwards to
		/// NewSecPX.
		/// </summary>
		public SecPX Cast(SECPX obj)
		{
			return NewSecPX(obj);
		}

		#region SecStatistics

		//
		// From SECSTAT
		//

		public SECSTAT[] SECSTATS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			// Stays null if the query throws, so callers must test for null before reading the
			// array.
			SECSTAT[] list = null;

			try
			{
				// criteria, orderBy, skip and take are passed unchanged to the static query; their
				// defaults ("" and 0) are also forwarded as they are, with no interpretation here.
				list = SecStatistics.SECSTATS(m_entity, criteria, orderBy, skip, take);

				// The success state carries the row count: for example, a query that returns 12
				// rows records (true, 12). A null array would throw on Length and be recorded as
				// an error.
				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECSTATS()", criteria, orderBy, skip, take);

			return list;
		}


		public SecStatistics FindSecStatisticsByPK(Guid pk)
		{
			SecStatistics obj = null;

			try
			{
				// The key is not checked here; when nothing is found, the outcome depends on what
				// the finder returns and on how the wrapper constructor handles it.
				obj = new SecStatistics(SecStatistics.FindByPK(m_entity, pk));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecStatisticsByPK()", pk);

			return obj;
		}

		public SecStatistics FindSecStatisticsByType(string type)
		{
			SecStatistics obj = null;

			try
			{
				obj = new SecStatistics(SecStatistics.FindByType(m_entity, type));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecStatisticsByType()", type);

			return obj;
		}

		public SecStatistics FindSecStatisticsByInspectionAndType(Guid inspection, string type)
		{
			SecStatistics obj = null;

			try
			{
				obj = new SecStatistics(SecStatistics.FindByInspectionAndType(m_entity, inspection, type));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecStatisticsByInspectionAndType()", inspection, type);

			return obj;
		}
		#endregion

		/// <summary>
		/// Without an argument the new record's type is "UKN"; nothing is read from m_entity.
		/// </summary>
		public SecStatistics NewSecStatistics(string type = "UKN")
		{
			SecStatistics obj = null;

			try
			{
				obj = new SecStatistics(type);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecStatistics()", type);

			return obj;
		}

		public SecStatistics NewSecStatistics(SECSTAT obj)
		{
			SecStatistics item = null;

			try
			{
				item = new SecStatistics(obj);

				CurrentState = item.ObjectState;
				InstallCallBacks(item);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecStatistics()", obj);

			return item;
		}

		/// <summary>
		/// Same find-then-decide sequence as NewSecPX, but the lookup key is the inspection id
		/// together with the type, and any replacement object is built from the type alone.
		/// </summary>
		private SecStatistics NewSecStatistics(string type, Guid inspection, bool seekFirst)
		{
			SecStatistics obj = null;

			try
			{
				if (seekFirst)
					obj = new SecStatistics(SecStatistics.FindByInspectionAndType(m_entity, inspection, type));

				// A new object created here holds only the type; the inspection id is used for the
				// lookup and is not passed to the constructor.
				if (!DetectDeleted("NewSecStatistics()", obj))
					obj = new SecStatistics(type);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecStatistics()", type, inspection, seekFirst);

			return obj;
		}

		/// <summary>
		/// Forwards to the SECSTAT overload of NewSecStatistics, so a Cast result behaves exactly
		/// like a wrapped row.
		/// </summary>
		public SecStatistics Cast(SECSTAT obj)
		{
			return NewSecStatistics(obj);
		}

		#region SecReport

		//
		// From SECREP
		//

		public SECREP[] SECREPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SECREP[] list = null;

			try
			{
				list = SecReport.SECREPS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECREPS()", criteria, orderBy, skip, take);

			return list;
		}


		public SecReport FindSecReportByPK(Guid pk)
		{
			SecReport obj = null;

			try
			{
				obj = new SecReport(SecReport.FindByPK(m_entity, pk));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecReportByPK()", pk);

			return obj;
		}

		/// <summary>
		/// date is nullable and is passed to the finder as is, so a null date is part of the lookup
		/// criteria and is not replaced with a default.
		/// </summary>
		public SecReport FindSecReportByMethodAndTypeAndDate(string method, string type, DateTime? date)
		{
			SecReport obj = null;

			try
			{
				obj = new SecReport(SecReport.FindByMethodAndTypeAndDate(m_entity, method, type, date));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecReportByMethodAndTypeAndDate()", method, type, date);

			return obj;
		}

		/// <summary>
		/// Narrows the previous lookup by adding the owning section id in front of method, type and
		/// date.
		/// </summary>
		public SecReport FindSecReportBySectionAndMethodAndTypeAndDate(Guid section, string method, string type, DateTime? date)
		{
			SecReport obj = null;

			try
			{
				obj = new SecReport(SecReport.FindBySectionAndMethodAndTypeAndDate(m_entity, section, method, type, date));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecReportBySectionAndMethodAndTypeAndDat()", section, method, type, date);

			return obj;
		}
		#endregion

		/// <summary>
		/// All three parameters are optional; a call with no arguments creates a report named "New
		/// Section Report" of type "UKN" dated at the moment of the call.
		/// </summary>
		public SecReport NewSecReport(string method = "New Section Report", string type = "UKN", DateTime? date = null)
		{
			SecReport obj = null;

			try
			{
				// A missing date becomes the local DateTime.Now before construction, and
				// DetectError below receives this filled-in date rather than the null the caller
				// passed.
				if (!date.HasValue)
					date = DateTime.Now;

				obj = new SecReport(method, type, date);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecReport()", method, type, date);

			return obj;
		}

		/// <summary>
		/// The section id is used only for the seekFirst lookup; a replacement report is built from
		/// method, type and date, and this overload leaves a null date unfilled.
		/// </summary>
		private SecReport NewSecReport(string method, string type, DateTime? date, Guid section, bool seekFirst)
		{
			SecReport obj = null;

			try
			{
				if (seekFirst)
					obj = new SecReport(SecReport.FindBySectionAndMethodAndTypeAndDate(m_entity, section, method, type, date));

				// Returning false from DetectDeleted discards the looked-up report, so the caller
				// receives a new unsaved object even when a row was found.
				if (!DetectDeleted("NewSecReport()", obj))
					obj = new SecReport(method, type, date);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecReport()", method, type, date, section);

			return obj;
		}

		public SecReport NewSecReport(SECREP obj)
		{
			SecReport item = null;

			try
			{
				item = new SecReport(obj);

				CurrentState = item.ObjectState;
				InstallCallBacks(item);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecReport()", obj);

			return item;
		}

		public SecReport Cast(SECREP obj)
		{
			return NewSecReport(obj);
		}

		#region SecInspection

		//
		// From SECINSP
		//

		public SECINSP[] SECINSPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SECINSP[] list = null;

			try
			{
				list = SecInspection.SECINSPS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECINSPS()", criteria, orderBy, skip, take);

			return list;
		}

		/// <summary>
		/// Returns the lightweight NavigatorObjects projection from SecInspection rather than full
		/// SECINSP rows, with the same criteria, paging and count recording as SECINSPS.
		/// </summary>
		public NavigatorObjects[] SECINSPNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			NavigatorObjects[] list = null;

			try
			{
				list = SecInspection.NavigatorShortList(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECINSPNavigatorShortList()", criteria, orderBy, skip, take);

			return list;
		}

		/// <summary>
		/// Same pattern, but projected to TreeViewObjects; the row count is stored in CurrentState
		/// in the same way.
		/// </summary>
		public TreeViewObjects[] SECINSPTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			TreeViewObjects[] list = null;

			try
			{
				list = SecInspection.TreeViewShortList(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECINSPTreeViewShortList()", criteria, orderBy, skip, take);

			return list;
		}

		public SecInspection FindSecInspectionByPK(Guid pk)
		{
			SecInspection obj = null;

			try
			{
				obj = new SecInspection(SecInspection.FindByPK(m_entity, pk));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecInspectionByPK()", pk);

			return obj;
		}

		/// <summary>
		/// key, type and date together form the lookup; the date stays nullable all the way to the
		/// finder.
		/// </summary>
		public SecInspection FindSecInspectionByKeyAndTypeAndDate(string key, string type, DateTime? date)
		{
			SecInspection obj = null;

			try
			{
				obj = new SecInspection(SecInspection.FindByKeyAndTypeAndDate(m_entity, key, type, date));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecInspectionByKeyAndTypeAndDate()", key, type, date);

			return obj;
		}

		/// <summary>
		/// Adds the section id to the key/type/date lookup; the private seekFirst overload uses
		/// this same finder.
		/// </summary>
		public SecInspection FindSecInspectionBySectionAndKeyAndTypeAndDate(Guid section, string key, string type, DateTime? date)
		{
			SecInspection obj = null;

			try
			{
				obj = new SecInspection(SecInspection.FindBySectionAndKeyAndTypeAndDate(m_entity, section, key, type, date));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecInspectionBySectionAndKeyAndTypeAndDate()", section, key, type, date);

			return obj;
		}
		#endregion

		/// <summary>
		/// Unlike NewSecReport, a null date is passed to the constructor unchanged, so the new
		/// inspection's date is whatever SecInspection does with null.
		/// </summary>
		public SecInspection NewSecInspection(string key = "New Inspection", string type = "UKN", DateTime? date = null)
		{
			SecInspection obj = null;

			try
			{
				obj = new SecInspection(key, type, date);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecInspection()", key, type, date);

			return obj;
		}

		public SecInspection NewSecInspection(SECINSP obj)
		{
			SecInspection item = null;

			try
			{
				item = new SecInspection(obj);

				CurrentState = item.ObjectState;
				InstallCallBacks(item);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecInspection()", obj);

			return item;
		}

		/// <summary>
		/// The find-then-decide sequence for inspections: the section and key/type/date lookup runs
		/// only when seekFirst is true, and a replacement is built from key, type and date alone.
		/// </summary>
		private SecInspection NewSecInspection(string key, string type, DateTime? date, Guid section, bool seekFirst)
		{
			SecInspection obj = null;

			try
			{
				if (seekFirst)
					obj = new SecInspection(SecInspection.FindBySectionAndKeyAndTypeAndDate(m_entity, section, key, type, date));

				// Only a false result from DetectDeleted creates the replacement; in every other
				// case the looked-up wrapper, or null, continues to the state assignment.
				if (!DetectDeleted("NewSecInspection()", obj))
					obj = new SecInspection(key, type, date);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecInspection()", key, type, date, section, seekFirst);

			return obj;
		}

		/// <summary>
		/// Forwards to NewSecInspection(SECINSP), so the callbacks and the state update match that
		/// overload.
		/// </summary>
		public SecInspection Cast(SECINSP obj)
		{
			return NewSecInspection(obj);
		}

		#region SecObservation

		//
		// From SECOBS
		//

		public SECOBS[] SECOBSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SECOBS[] list = null;

			try
			{
				list = SecObservation.SECOBSS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECOBSS()", criteria, orderBy, skip, take);

			return list;
		}

		public SecObservation FindSecObservationByPK(Guid pk)
		{
			SecObservation obj = null;

			try
			{
				obj = new SecObservation(SecObservation.FindByPK(m_entity, pk));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObservationByPK()", pk);

			return obj;
		}

		/// <summary>
		/// Both distance and opCode may be null; they are passed unchanged to a finder whose name
		/// says it matches on either or both.
		/// </summary>
		public SecObservation FindSecObservationByDistanceAndOrOpCode(decimal? distance, string opCode)
		{
			SecObservation obj = null;

			try
			{
				obj = new SecObservation(SecObservation.FindByDistanceAndOrOpCode(m_entity, distance, opCode));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObservationByDistanceAndOpCode()", distance, opCode);

			return obj;
		}

		/// <summary>
		/// Limits the distance/opCode lookup to one inspection; the private NewSecObservation
		/// overload calls the same finder when seekFirst is true.
		/// </summary>
		public SecObservation FindSecObservationByInspectionAndDistanceAndOrOpCode(Guid inspection, decimal? distance, string opCode)
		{
			SecObservation obj = null;

			try
			{
				obj = new SecObservation(SecObservation.FindByInspectionAndDistanceAndOrOpCode(m_entity, inspection, distance, opCode));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObservationByInspectionAndDistanceAndOrOpCode()", inspection, distance, opCode);

			return obj;
		}

		/// <summary>
		/// Calls FindByInspectionAnd2ndKey, which widens the match to text and memo as well as
		/// inspection, distance and opCode, so two observations at the same distance and code can
		/// be told apart.
		/// </summary>
		public SecObservation FindSecObservationBy2ndKey(Guid inspection, decimal? distance, string opCode, string text, string memo)
		{
			SecObservation obj = null;

			try
			{
				obj = new SecObservation(SecObservation.FindByInspectionAnd2ndKey(m_entity, inspection, distance, opCode, text, memo));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObservationBy2ndKey()", inspection, distance, opCode, text, memo);

			return obj;
		}

		#endregion

		/// <summary>
		/// Both arguments default to null, so a call with no arguments builds an observation with
		/// no distance and no code.
		/// </summary>
		public SecObservation NewSecObservation(decimal? distance = null, string opCode = null)
		{
			SecObservation obj = null;

			try
			{
				obj = new SecObservation(distance, opCode);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecObservation()", distance, opCode);

			return obj;
		}

		public SecObservation NewSecObservation(SECOBS obj)
		{
			SecObservation item = null;

			try
			{
				item = new SecObservation(obj);

				CurrentState = item.ObjectState;
				InstallCallBacks(item);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecObservation()", obj);

			return item;
		}
		/// <summary>
		/// The seekFirst lookup uses inspection, distance and opCode but not text or memo; a
		/// replacement is built from distance and opCode alone.
		/// </summary>
		private SecObservation NewSecObservation(decimal? distance, string opCode, Guid inspection, bool seekFirst)
		{
			SecObservation obj = null;

			try
			{
				if (seekFirst)
					obj = new SecObservation(SecObservation.FindByInspectionAndDistanceAndOrOpCode(m_entity, inspection, distance, opCode));

				// As in the other seekFirst overloads, the lookup result is kept or replaced
				// according to DetectDeleted alone.
				if (!DetectDeleted("NewSecObservation()", obj))
					obj = new SecObservation(distance, opCode);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecObservation()", distance, opCode, inspection, seekFirst);

			return obj;
		}

		/// <summary>
		/// Forwards to NewSecObservation(SECOBS) to wrap a SECOBS row that has already been loaded.
		/// </summary>
		public SecObservation Cast(SECOBS obj)
		{
			return NewSecObservation(obj);
		}

		#region SecObsMM

		//
		// From SECOBSMM
		//

		public SECOBSMM[] SECOBSMMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			SECOBSMM[] list = null;

			try
			{
				list = SecObsMM.SECOBSMMS(m_entity, criteria, orderBy, skip, take);

				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECOBSMMS()", criteria, orderBy, skip, take);

			return list;
		}

		public SecObsMM FindSecObsMMByPK(Guid pk)
		{
			SecObsMM obj = null;

			try
			{
				obj = new SecObsMM(SecObsMM.FindByPK(m_entity, pk));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObsMMByPK()", pk);

			return obj;
		}

		/// <summary>
		/// Looks up a multimedia record by file name alone, without limiting it to one observation.
		/// </summary>
		public SecObsMM FindSecObsMMByFileName(string fileName)
		{
			SecObsMM obj = null;

			try
			{
				obj = new SecObsMM(SecObsMM.FindByFileName(m_entity, fileName));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObsMMByFileName()", fileName);

			return obj;
		}

		/// <summary>
		/// Limits the file-name lookup to a single observation; the private NewSecObsMM overload
		/// uses this finder.
		/// </summary>
		public SecObsMM FindSecObsMMByObservationAndFileName(Guid observation, string fileName)
		{
			SecObsMM obj = null;

			try
			{
				obj = new SecObsMM(SecObsMM.FindByObservationAndFileName(m_entity, observation, fileName));

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("FindSecObsMMByObservationAndFileName()", observation, fileName);

			return obj;
		}
		#endregion

		/// <summary>
		/// Defaults give a placeholder file name and type "UKN"; nothing is written to or read from
		/// m_entity here.
		/// </summary>
		public SecObsMM NewSecObsMM(string fileName = "New Multi Media File", string type = "UKN")
		{
			SecObsMM obj = null;

			try
			{
				obj = new SecObsMM(fileName, type);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecObsMM()", fileName, type);

			return obj;
		}

		public SecObsMM NewSecObsMM(SECOBSMM obj)
		{
			SecObsMM item = null;

			try
			{
				item = new SecObsMM(obj);

				CurrentState = item.ObjectState;
				InstallCallBacks(item);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecObsMM()", obj);

			return item;
		}

		/// <summary>
		/// The lookup matches on the observation and the file name, while a replacement is built
		/// from file name and type, so the type plays no part in finding an existing row.
		/// </summary>
		private SecObsMM NewSecObsMM(string fileName, string type, Guid observation, bool seekFirst)
		{
			SecObsMM obj = null;

			try
			{
				if (seekFirst)
					obj = new SecObsMM(SecObsMM.FindByObservationAndFileName(m_entity, observation, fileName));

				// A false result from DetectDeleted replaces the found record with a new one built
				// from fileName and type.
				if (!DetectDeleted("NewSecObsMM()", obj))
					obj = new SecObsMM(fileName, type);

				CurrentState = obj.ObjectState;
				InstallCallBacks(obj);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("NewSecObsMM()", fileName, type, observation, seekFirst);

			return obj;
		}

		/// <summary>
		/// Forwards to NewSecObsMM(SECOBSMM); the overload is chosen by the entity type of the
		/// argument.
		/// </summary>
		public SecObsMM Cast(SECOBSMM obj)
		{
			return NewSecObsMM(obj);
		}

		#region SecMes

		//
		// From SECMES
		//

		public SECMES[] SECMESS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
		{
			// SecMes has only this list query in this class, with no finder, constructor wrapper
			// or Cast overload.
			SECMES[] list = null;

			try
			{
				list = SecMes.SECMESS(m_entity, criteria, orderBy, skip, take);

				// Records success with the number of returned SECMES rows, e.g. (true, 0) for an
				// empty result; a null result throws on Length and is recorded as an error.
				CurrentState = new ObjectState(true, list.Length);
			}
			catch (System.Exception ex)
			{
				CurrentState = new ObjectState(ex);
			}

			DetectError("SECMESS()", criteria, orderBy, skip, take);

			return list;
		}

		#endregion

	}
}
