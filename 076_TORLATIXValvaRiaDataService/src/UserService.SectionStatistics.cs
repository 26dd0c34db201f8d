/*
 * Exposes service operations for section history, SecPX, section statistics and section report
 * records by forwarding each call to static members of the business classes, passing the
 * instance's m_entity. Every method follows one pattern: Trace on entry, the business call inside
 * try, Error logging plus a result object built from the caught exception, and Close in finally.
 * Query and New methods wrap what the business layer returns in a new business object. Insert,
 * Update and Delete methods return an ObjectState and also call Save(ref result) before Close, so
 * the result can be changed there before it is returned.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;


namespace TORLATIX.ValvaRia.DataService
{
	/// <summary>
	/// Alapértelmezett <see cref="UserService"/> szerviz osztály.
	/// </summary>
	/// <remarks>
	/// A [ServiceBehavior] attribútum definiálja a szerviz viselkedését.
	/// A szerviz munkamenetenként (InstanceContextMode.PerSession) jön létre, egy-szálú (ConcurrencyMode.Single) és 
	/// adott címszűrő szerint szűri a bejövő üzeneteket (AddressFilterMode.Any).
	/// 
	/// A szerviztpus interfésze felfogható forhlééríásként a kliens számára, lehetővé téve a szolgáltatás aktiválását.
	/// Ahhoz, hogy adott osztály egy szerviz típusa legyen, öröklődnie kell az interfésztől.
	/// 
	/// Adott szerviztípushoz meghivatkozott <see cref="UserService"/> szerviz létrehozásáért a 
	/// 
	/// TORLATIX.ValvaRia.DataService.ServiceHostFactory
	/// 
	/// szerviz hoszt gyári osztály felelős.
	/// 
	/// Az <see cref="IUserService"/> interfészban felsorolt szolgáltatások, mint metódusok implementációjáért 
	/// egyszálú környezetben adott üzleti objektuma üzleti adatkezelői és/vagy adatelérési szervízei felelősek.
	/// </remarks>
	public sealed partial class UserService : IUserService
	{
		#region services of SecHistory

		/// <summary>
		/// Returns either the history entry found for section, type and enteringDate or a newly
		/// built one. This method itself calls neither Insert nor Save, so a new entry must be
		/// passed to InsertSecHistory to be stored.
		/// </summary>
		public SecHistory NewSecHistory3(Guid section, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst)
		{
			Trace("NewSecHistory-Enter", section, shortText, type, status, enteringDate, seekFirst);
			SecHistory result = null;
			try
			{
				// When seekFirst is false this line is skipped, and result is still null when it
				// reaches the IsValid check below.
				if (seekFirst) result = new SecHistory(SecHistory.FindBySectionAndTypeAndDate(m_entity, section, type, enteringDate));
				// A looked-up entry is kept only if BaseObjects.IsValid accepts it. Otherwise a
				// new entry is built from shortText, type, status and enteringDate.
				if (!BaseObjects.IsValid(result)) result = new SecHistory(shortText, type, status, enteringDate);
			}
			catch (Exception x)
			{
				Error("NewSecHistory-Error", x);
				// The exception is wrapped in a SecHistory, so the client receives it as the
				// return value rather than as an exception leaving this method.
				result = new SecHistory(x);
			}
			finally
			{
				Close("NewSecHistory-Exit");
			}
			return result;
		}
		/// <summary>
		/// Insertion goes through the generic BaseObjects.Insert. The same call shape is used for
		/// SecPX and SecStatistics below.
		/// </summary>
		public ObjectState InsertSecHistory(SecHistory secHistory)
		{
			Trace("InsertSecHistory-Enter", secHistory);
			ObjectState result = null;
			try
			{
				result = BaseObjects.Insert(m_entity, secHistory);
			}
			catch (Exception x)
			{
				Error("InsertSecHistory-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				// Save runs in finally after both the success path and the catch path. It receives
				// result by reference, so it can replace even an ObjectState built from an
				// exception before that state is returned. It always runs before Close.
				Save(ref result);
				Close("InsertSecHistory-Exit");
			}
			return result;
		}
		public ObjectState UpdateSecHistory(SecHistory secHistory)
		{
			Trace("UpdateSecHistory-Enter", secHistory);
			ObjectState result = null;
			try
			{
				result = BaseObjects.Update(m_entity, secHistory);
			}
			catch (Exception x)
			{
				Error("UpdateSecHistory-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("UpdateSecHistory-Exit");
			}
			return result;
		}
		/// <summary>
		/// Deletion goes through SecHistory.Delete rather than BaseObjects. The undo point, user,
		/// workstation and options are forwarded unchanged, and their meaning is decided there.
		/// </summary>
		public ObjectState DeleteSecHistory(SecHistory secHistory, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace("DeleteSecHistory-Enter", secHistory, undoPoint, user, workstation, options);
			ObjectState result = null;
			try
			{
				result = SecHistory.Delete(m_entity, secHistory, undoPoint, user, workstation, options);
			}
			catch (Exception x)
			{
				Error("DeleteSecHistory-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("DeleteSecHistory-Exit");
			}
			return result;
		}

		#endregion
		#region services of SecPX

		/// <summary>
		/// The criteria, ordering and skip/take values are passed unchanged to SecPX.SECPXS. Its
		/// whole result is wrapped in a single SecPX object rather than returned as a list of
		/// objects.
		/// </summary>
		public SecPX SECPXS(string criteria, string orderBy, int skip, int take)
		{
			Trace("SECPXS-Enter", criteria, orderBy, skip, take);
			SecPX secPX = null;
			try
			{
				secPX = new SecPX(SecPX.SECPXS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception x)
			{
				Error("SECPXS-Error", x);
				secPX = new SecPX(x);
			}
			finally
			{
				Close("SECPXS-Exit");
			}
			return secPX;
		}
		/// <summary>
		/// What comes back when no row has this key is decided by SecPX.FindByPK and the SecPX
		/// constructor, not by this method.
		/// </summary>
		public SecPX FindSecPXByPK(Guid pk)
		{
			Trace("FindSecPXByPK-Enter", pk);
			SecPX result = null;
			try
			{
				result = new SecPX(SecPX.FindByPK(m_entity, pk));
			}
			catch (Exception x)
			{
				Error("FindSecPXByPK-Error", x);
				result = new SecPX(x);
			}
			finally
			{
				Close("FindSecPXByPK-Exit");
			}
			return result;
		}
		/// <summary>
		/// The four values tableDir, record, participant and asType form the lookup key. NewSecPX1
		/// reuses the same key when seekFirst is true.
		/// </summary>
		public SecPX FindSecPXByObjectAndParticipant(Guid tableDir, Guid record, Guid participant, string asType)
		{
			Trace("FindSecPXByObjectAndParticipant-Enter", tableDir, record, participant, asType);
			SecPX result = null;
			try
			{
				result = new SecPX(SecPX.FindByObjectAndParticipant(m_entity, tableDir, record, participant, asType));
			}
			catch (Exception x)
			{
				Error("FindSecPXByObjectAndParticipant-Error", x);
				result = new SecPX(x);
			}
			finally
			{
				Close("FindSecPXByObjectAndParticipant-Exit");
			}
			return result;
		}
		/// <summary>
		/// Uses the same seek-then-create flow as NewSecHistory3. If the lookup is skipped or fails
		/// IsValid, a new SecPX is built from the same four values that were used for the lookup.
		/// </summary>
		public SecPX NewSecPX1(Guid tableDir, Guid record, Guid participant, string asType, bool seekFirst)
		{
			Trace("NewSecPX-Enter", tableDir, record, participant, asType, seekFirst);
			SecPX result = null;
			try
			{
				if (seekFirst) result = new SecPX(SecPX.FindByObjectAndParticipant(m_entity, tableDir, record, participant, asType));
				if (!BaseObjects.IsValid(result)) result = new SecPX(tableDir, record, participant, asType);
			}
			catch (Exception x)
			{
				Error("NewSecPX-Error", x);
				result = new SecPX(x);
			}
			finally
			{
				Close("NewSecPX-Exit");
			}
			return result;
		}
		/// <summary>
		/// Wraps a SECPX data object supplied by the caller without touching m_entity. It writes
		/// the same "NewSecPX" trace labels as NewSecPX1, so log entries from the two cannot be
		/// told apart by label.
		/// </summary>
		public SecPX NewSecPX2(SECPX _object)
		{
			Trace("NewSecPX-Enter", _object);
			SecPX result = null;
			try
			{
				result = new SecPX(_object);
			}
			catch (Exception x)
			{
				Error("NewSecPX-Error", x);
				result = new SecPX(x);
			}
			finally
			{
				Close("NewSecPX-Exit");
			}
			return result;
		}
		public ObjectState InsertSecPX(SecPX secPX)
		{
			Trace("InsertSecPX-Enter", secPX);
			ObjectState result = null;
			try
			{
				result = BaseObjects.Insert(m_entity, secPX);
			}
			catch (Exception x)
			{
				Error("InsertSecPX-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				// As with the other write operations, Save receives the ObjectState by reference
				// after either path.
				Save(ref result);
				Close("InsertSecPX-Exit");
			}
			return result;
		}
		public ObjectState UpdateSecPX(SecPX secPX)
		{
			Trace("UpdateSecPX-Enter", secPX);
			ObjectState result = null;
			try
			{
				result = BaseObjects.Update(m_entity, secPX);
			}
			catch (Exception x)
			{
				Error("UpdateSecPX-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("UpdateSecPX-Exit");
			}
			return result;
		}
		/// <summary>
		/// Deletion goes through the type's own SecPX.Delete rather than BaseObjects, with the
		/// audit-style arguments forwarded unchanged.
		/// </summary>
		public ObjectState DeleteSecPX(SecPX secPX, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace("DeleteSecPX-Enter", secPX, undoPoint, user, workstation, options);
			ObjectState result = null;
			try
			{
				result = SecPX.Delete(m_entity, secPX, undoPoint, user, workstation, options);
			}
			catch (Exception x)
			{
				Error("DeleteSecPX-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("DeleteSecPX-Exit");
			}
			return result;
		}

		#endregion
		#region services of SecStatistics

		/// <summary>
		/// Passes the paging and filter arguments straight to SecStatistics.SECSTATS and wraps the
		/// result in one SecStatistics object. Unlike the write operations, it never calls Save.
		/// </summary>
		public SecStatistics SECSTATS(string criteria, string orderBy, int skip, int take)
		{
			Trace("SECSTATS-Enter", criteria, orderBy, skip, take);
			SecStatistics secStatistics = null;
			try
			{
				secStatistics = new SecStatistics(SecStatistics.SECSTATS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception x)
			{
				Error("SECSTATS-Error", x);
				secStatistics = new SecStatistics(x);
			}
			finally
			{
				Close("SECSTATS-Exit");
			}
			return secStatistics;
		}
		public SecStatistics FindSecStatisticsByPK(Guid pk)
		{
			Trace("FindSecStatisticsByPK-Enter", pk);
			SecStatistics result = null;
			try
			{
				result = new SecStatistics(SecStatistics.FindByPK(m_entity, pk));
			}
			catch (Exception x)
			{
				Error("FindSecStatisticsByPK-Error", x);
				result = new SecStatistics(x);
			}
			finally
			{
				Close("FindSecStatisticsByPK-Exit");
			}
			return result;
		}
		/// <summary>
		/// Looks up by type alone. Whether several matches are possible, and which one is returned,
		/// is decided by SecStatistics.FindByType.
		/// </summary>
		public SecStatistics FindSecStatisticsByType(string type)
		{
			Trace("FindSecStatisticsByType-Enter", type);
			SecStatistics result = null;
			try
			{
				result = new SecStatistics(SecStatistics.FindByType(m_entity, type));
			}
			catch (Exception x)
			{
				Error("FindSecStatisticsByType-Error", x);
				result = new SecStatistics(x);
			}
			finally
			{
				Close("FindSecStatisticsByType-Exit");
			}
			return result;
		}
		/// <summary>
		/// Uses the inspection and type pair as the lookup key. NewSecStatistics3 uses the same
		/// pair when it seeks first.
		/// </summary>
		public SecStatistics FindSecStatisticsByInspectionAndType(Guid inspection, string type)
		{
			Trace("FindSecStatisticsByInspectionAndType-Enter", inspection, type);
			SecStatistics result = null;
			try
			{
				result = new SecStatistics(SecStatistics.FindByInspectionAndType(m_entity, inspection, type));
			}
			catch (Exception x)
			{
				Error("FindSecStatisticsByInspectionAndType-Error", x);
				result = new SecStatistics(x);
			}
			finally
			{
				Close("FindSecStatisticsByInspectionAndType-Exit");
			}
			return result;
		}
		/// <summary>
		/// Builds a fresh SecStatistics from type only, with no lookup. Like the other New methods,
		/// it stores nothing.
		/// </summary>
		public SecStatistics NewSecStatistics1(string type)
		{
			Trace("NewSecStatistics-Enter", type);
			SecStatistics result = null;
			try
			{
				result = new SecStatistics(type);
			}
			catch (Exception x)
			{
				Error("NewSecStatistics-Error", x);
				result = new SecStatistics(x);
			}
			finally
			{
				Close("NewSecStatistics-Exit");
			}
			return result;
		}
		public SecStatistics NewSecStatistics2(SECSTAT _object)
		{
			Trace("NewSecStatistics-Enter", _object);
			SecStatistics result = null;
			try
			{
				result = new SecStatistics(_object);
			}
			catch (Exception x)
			{
				Error("NewSecStatistics-Error", x);
				result = new SecStatistics(x);
			}
			finally
			{
				Close("NewSecStatistics-Exit");
			}
			return result;
		}
		/// <summary>
		/// Works like NewSecPX1. With seekFirst true, an existing statistics record for the
		/// inspection and type is returned if IsValid accepts it. Otherwise a new one is
		/// constructed.
		/// </summary>
		public SecStatistics NewSecStatistics3(Guid inspection, string type, bool seekFirst)
		{
			Trace("NewSecStatistics-Enter", inspection, type, seekFirst);
			SecStatistics result = null;
			try
			{
				// With seekFirst false, result stays null here, and the next line decides whether
				// to construct a new object.
				if (seekFirst) result = new SecStatistics(SecStatistics.FindByInspectionAndType(m_entity, inspection, type));
				if (!BaseObjects.IsValid(result)) result = new SecStatistics(type);
			}
			catch (Exception x)
			{
				Error("NewSecStatistics-Error", x);
				result = new SecStatistics(x);
			}
			finally
			{
				Close("NewSecStatistics-Exit");
			}
			return result;
		}
		/// <summary>
		/// Returns the ObjectState from BaseObjects.Insert. If an exception is thrown, it returns
		/// one built from that exception instead, and in both cases Save is applied in finally.
		/// </summary>
		public ObjectState InsertSecStatistics(SecStatistics secStatistics)
		{
			Trace("InsertSecStatistics-Enter", secStatistics);
			ObjectState result = null;
			try
			{
				result = BaseObjects.Insert(m_entity, secStatistics);
			}
			catch (Exception x)
			{
				Error("InsertSecStatistics-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("InsertSecStatistics-Exit");
			}
			return result;
		}
		public ObjectState UpdateSecStatistics(SecStatistics secStatistics)
		{
			Trace("UpdateSecStatistics-Enter", secStatistics);
			ObjectState result = null;
			try
			{
				result = BaseObjects.Update(m_entity, secStatistics);
			}
			catch (Exception x)
			{
				Error("UpdateSecStatistics-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("UpdateSecStatistics-Exit");
			}
			return result;
		}
		/// <summary>
		/// Uses the type-specific SecStatistics.Delete, following the same forwarding and Save
		/// order as the other delete operations.
		/// </summary>
		public ObjectState DeleteSecStatistics(SecStatistics secStatistics, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace("DeleteSecStatistics-Enter", secStatistics, undoPoint, user, workstation, options);
			ObjectState result = null;
			try
			{
				result = SecStatistics.Delete(m_entity, secStatistics, undoPoint, user, workstation, options);
			}
			catch (Exception x)
			{
				Error("DeleteSecStatistics-Error", x);
				result = new ObjectState(x);
			}
			finally
			{
				Save(ref result);
				Close("DeleteSecStatistics-Exit");
			}
			return result;
		}

		#endregion
		#region services of SecReport

		/// <summary>
		/// Report queries follow the same pass-through paging pattern as SECPXS and SECSTATS. Only
		/// query, lookup and creation operations exist for SecReport here, with no Insert, Update
		/// or Delete.
		/// </summary>
		public SecReport SECREPS(string criteria, string orderBy, int skip, int take)
		{
			Trace("SECREPS-Enter", criteria, orderBy, skip, take);
			SecReport secReport = null;
			try
			{
				secReport = new SecReport(SecReport.SECREPS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception x)
			{
				Error("SECREPS-Error", x);
				secReport = new SecReport(x);
			}
			finally
			{
				Close("SECREPS-Exit");
			}
			return secReport;
		}
		public SecReport FindSecReportByPK(Guid pk)
		{
			Trace("FindSecReportByPK-Enter", pk);
			SecReport result = null;
			try
			{
				result = new SecReport(SecReport.FindByPK(m_entity, pk));
			}
			catch (Exception x)
			{
				Error("FindSecReportByPK-Error", x);
				result = new SecReport(x);
			}
			finally
			{
				Close("FindSecReportByPK-Exit");
			}
			return result;
		}
		/// <summary>
		/// The date is nullable and is forwarded as is, so how a null date is matched is decided by
		/// SecReport.FindByMethodAndTypeAndDate.
		/// </summary>
		public SecReport FindSecReportByMethodAndTypeAndDate(string method, string type, DateTime? date)
		{
			Trace("FindSecReportByMethodAndTypeAndDate-Enter", method, type, date);
			SecReport result = null;
			try
			{
				result = new SecReport(SecReport.FindByMethodAndTypeAndDate(m_entity, method, type, date));
			}
			catch (Exception x)
			{
				Error("FindSecReportByMethodAndTypeAndDate-Error", x);
				result = new SecReport(x);
			}
			finally
			{
				Close("FindSecReportByMethodAndTypeAndDate-Exit");
			}
			return result;
		}
		/// <summary>
		/// Narrows the method, type and date lookup to one section by adding the section key as the
		/// first criterion.
		/// </summary>
		public SecReport FindSecReportBySectionAndMethodAndTypeAndDate(Guid section, string method, string type, DateTime? date)
		{
			Trace("FindSecReportBySectionAndMethodAndTypeAndDate-Enter", section, method, type, date);
			SecReport result = null;
			try
			{
				result = new SecReport(SecReport.FindBySectionAndMethodAndTypeAndDate(m_entity, section, method, type, date));
			}
			catch (Exception x)
			{
				Error("FindSecReportBySectionAndMethodAndTypeAndDate-Error", x);
				result = new SecReport(x);
			}
			finally
			{
				Close("FindSecReportBySectionAndMethodAndTypeAndDate-Exit");
			}
			return result;
		}
		/// <summary>
		/// Always constructs a new report from method, type and date. It has no seekFirst option,
		/// so it never checks for an existing report with the same values.
		/// </summary>
		public SecReport NewSecReport1(string method, string type, DateTime? date)
		{
			Trace("NewSecReport1-Enter", method, type, date);
			SecReport result = null;
			try
			{
				result = new SecReport(method, type, date);
			}
			catch (Exception x)
			{
				Error("NewSecReport1-Error", x);
				result = new SecReport(x);
			}
			finally
			{
				Close("NewSecReport1-Exit");
			}
			return result;
		}

		#endregion

	}
}
