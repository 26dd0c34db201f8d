/*
 * Wraps lookups, construction and writes for LsInspection, LsObservation and LsObsMM objects,
 * working against the shared m_entity field. Every method follows the same pattern. It calls Trace
 * with the current method and its arguments, then does the work in a try block. If that throws, it
 * calls Error and returns an object built from the exception instead of rethrowing. A finally
 * block calls Close. Insert, Update and Delete also call Save(ref _result) before Close, so a
 * write and its save are handled together. The New...3 methods can first look for an existing
 * record and fall back to a fresh object when the found one is not valid.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.DataService
{
	public sealed partial class UserService : IUserService
	{
		#region LsInspection functions

		/// <summary>
		/// NoInlining keeps this method as its own stack frame, so MethodInfo.GetCurrentMethod()
		/// reports this method rather than a caller it could have been inlined into. Trace, Error
		/// and Close all depend on that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsInspection FindLsInspectionByPK(Guid pk)
		{
			// Trace sits before the try block, so an exception thrown by Trace itself is not
			// turned into an error object.
			Trace(MethodInfo.GetCurrentMethod(), pk);

			// Starts as null because it is assigned in both the try and the catch branches, and
			// the compiler needs a definite value before the return.
			Business.LsInspection _result = null;
			try
			{
				// The static finder queries m_entity by primary key. Its result is always wrapped
				// in a new business object, so callers get an LsInspection instance whatever the
				// finder returns.
				_result = new Business.LsInspection(Business.LsInspection.FindByPK(m_entity, pk));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				// Failure is reported through the returned object built from the exception.
				// Callers must inspect the result rather than catch an exception.
				_result = new Business.LsInspection(ex);
			}
			finally
			{
				// Close runs after both success and failure, so every lookup ends with the same
				// call; it runs after the catch has already logged through Error.
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsInspection FindLsInspectionByKeyAndTypeAndDate(string key, string type, DateTime? date)
		{
			Trace(MethodInfo.GetCurrentMethod(), key, type, date);

			Business.LsInspection _result = null;
			try
			{
				// The nullable date is passed through unchanged, so a null date reaches the finder
				// as null.
				_result = new Business.LsInspection(Business.LsInspection.FindByKeyAndTypeAndDate(m_entity, key, type, date));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsInspection(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsInspection FindLsInspectionByLateralAndKeyAndTypeAndDate(Guid lateral, string key, string type, DateTime? date)
		{
			Trace(MethodInfo.GetCurrentMethod(), lateral, key, type, date);

			Business.LsInspection _result = null;
			try
			{
				// Same search as FindLsInspectionByKeyAndTypeAndDate, narrowed to the lateral Guid
				// given first.
				_result = new Business.LsInspection(Business.LsInspection.FindByLateralAndKeyAndTypeAndDate(m_entity, lateral, key, type, date));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsInspection(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsInspection NewLsInspection1(string key, string type, DateTime? date)
		{
			Trace(MethodInfo.GetCurrentMethod(), key, type, date);

			Business.LsInspection _result = null;
			try
			{
				// Unlike the finders, this constructor gets no m_entity, and Save is not called
				// here.
				_result = new Business.LsInspection(key, type, date);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsInspection(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsInspection NewLsInspection2(Data.EF.LSINSP _object)
		{
			Trace(MethodInfo.GetCurrentMethod(), _object);

			Business.LsInspection _result = null;
			try
			{
				// Wraps an existing LSINSP entity object supplied by the caller instead of
				// querying m_entity.
				_result = new Business.LsInspection(_object);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsInspection(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsInspection NewLsInspection3(Guid lateralSection, string key, string type, DateTime? date, bool seekFirst)
		{
			Trace(MethodInfo.GetCurrentMethod(), lateralSection, key, type, date, seekFirst);

			Business.LsInspection _result = null;
			try
			{
				// With seekFirst true, the record is looked up under lateralSection, key, type and
				// date. With seekFirst false, _result is still null at the next line.
				if (seekFirst) _result = new Business.LsInspection(Business.LsInspection.FindByLateralAndKeyAndTypeAndDate(m_entity, lateralSection, key, type, date));

				// The fallback relies on IsValid treating null as not valid when seekFirst is
				// false. The fresh object is built only from key, type and date, so lateralSection
				// is not passed to it.
				if (!Business.BaseObjects.IsValid(_result)) _result = new Business.LsInspection(key, type, date);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsInspection(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState InsertLsInspection(Business.LsInspection lsInspection)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsInspection);

			Business.ObjectState _result = null;
			try
			{
				// Insert receives m_entity and the caller's object and returns the ObjectState
				// that is later passed to Save.
				_result = Business.LsInspection.Insert(m_entity, lsInspection);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				// Even a failure state goes on to Save in the finally block.
				_result = new Business.ObjectState(ex);
			}
			finally
			{
				// Save takes _result by ref, so the state returned may be whatever Save leaves
				// there rather than what Insert produced. Save is called before Close.
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState UpdateLsInspection(Business.LsInspection lsInspection)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsInspection);

			Business.ObjectState _result = null;
			try
			{
				// Same flow as InsertLsInspection, with Update as the operation.
				_result = Business.LsInspection.Update(m_entity, lsInspection);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				// Save is called before Close, as in InsertLsInspection.
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState DeleteLsInspection(Business.LsInspection lsInspection, DateTime undoPoint, string user, string workstation, int options)
		{
			// The undo point, user, workstation and options are all traced before the delete is
			// attempted.
			Trace(MethodInfo.GetCurrentMethod(), lsInspection, undoPoint, user, workstation, options);

			Business.ObjectState _result = null;
			try
			{
				// undoPoint, user, workstation and options are passed unchanged to Delete; this
				// wrapper does not check them.
				_result = Business.LsInspection.Delete(m_entity, lsInspection, undoPoint, user, workstation, options);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				// Save is called before Close, as in InsertLsInspection.
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}



		#endregion



		#region LsObservation functions

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObservation LSOBSS(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

			Business.LsObservation _result = null;
			try
			{
				// criteria, orderBy, skip and take are passed straight to the static query.
				// Whatever it returns is wrapped in a single LsObservation.
				_result = new Business.LsObservation(Business.LsObservation.LSOBSS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObservation(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObservation FindLsObservationByPK(Guid pk)
		{
			Trace(MethodInfo.GetCurrentMethod(), pk);

			Business.LsObservation _result = null;
			try
			{
				// Primary key lookup, wrapped the same way as FindLsInspectionByPK.
				_result = new Business.LsObservation(Business.LsObservation.FindByPK(m_entity, pk));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObservation(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObservation FindLsObservationByDistanceAndOrOpCode(decimal? distance, string opCode)
		{
			Trace(MethodInfo.GetCurrentMethod(), distance, opCode);

			Business.LsObservation _result = null;
			try
			{
				// distance is nullable and is passed through as given, along with opCode.
				_result = new Business.LsObservation(Business.LsObservation.FindByDistanceAndOrOpCode(m_entity, distance, opCode));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObservation(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObservation NewLsObservation1(decimal? distance, string opCode)
		{
			Trace(MethodInfo.GetCurrentMethod(), distance, opCode);

			Business.LsObservation _result = null;
			try
			{
				// Built only from distance and opCode; m_entity is not passed.
				_result = new Business.LsObservation(distance, opCode);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObservation(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObservation NewLsObservation2(Data.EF.LSOBS _object)
		{
			Trace(MethodInfo.GetCurrentMethod(), _object);

			Business.LsObservation _result = null;
			try
			{
				// Wraps a caller-supplied LSOBS entity object.
				_result = new Business.LsObservation(_object);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObservation(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObservation NewLsObservation3(Guid inspection, decimal? distance, string opCode, bool seekFirst)
		{
			Trace(MethodInfo.GetCurrentMethod(), inspection, distance, opCode, seekFirst);

			Business.LsObservation _result = null;
			try
			{
				// The seek is scoped to the inspection Guid as well as distance and opCode. With
				// seekFirst false it is skipped and _result stays null.
				if (seekFirst) _result = new Business.LsObservation(Business.LsObservation.FindByInspectionAndDistanceAndOrOpCode(m_entity, inspection, distance, opCode));

				// The fresh object gets only distance and opCode. The inspection Guid used in the
				// seek is not passed to it.
				if (!Business.BaseObjects.IsValid(_result)) _result = new Business.LsObservation(distance, opCode);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObservation(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState InsertLsObservation(Business.LsObservation lsObservation)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsObservation);

			Business.ObjectState _result = null;
			try
			{
				// Insert result flows into Save in the finally block, as with inspections.
				_result = Business.LsObservation.Insert(m_entity, lsObservation);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState UpdateLsObservation(Business.LsObservation lsObservation)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsObservation);

			Business.ObjectState _result = null;
			try
			{
				// Update follows the same Save-then-Close order as InsertLsObservation.
				_result = Business.LsObservation.Update(m_entity, lsObservation);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState DeleteLsObservation(Business.LsObservation lsObservation, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsObservation, undoPoint, user, workstation, options);

			Business.ObjectState _result = null;
			try
			{
				// Delete gets the same undo point, user, workstation and options arguments as
				// DeleteLsInspection.
				_result = Business.LsObservation.Delete(m_entity, lsObservation, undoPoint, user, workstation, options);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}



		#endregion



		#region LsObsMM functions

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM LSOBSMMS(string criteria, string orderBy, int skip, int take)
		{
			Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

			Business.LsObsMM _result = null;
			try
			{
				// Paged query with the same four pass-through arguments as LSOBSS, wrapped in one
				// LsObsMM.
				_result = new Business.LsObsMM(Business.LsObsMM.LSOBSMMS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM FindLsObsMMByPK(Guid pk)
		{
			Trace(MethodInfo.GetCurrentMethod(), pk);

			Business.LsObsMM _result = null;
			try
			{
				// Primary key lookup, wrapped the same way as the other FindByPK wrappers.
				_result = new Business.LsObsMM(Business.LsObsMM.FindByPK(m_entity, pk));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM FindLsObsMMByFileName(string fileName)
		{
			Trace(MethodInfo.GetCurrentMethod(), fileName);

			Business.LsObsMM _result = null;
			try
			{
				// Searches by file name alone, without an observation Guid to narrow it.
				_result = new Business.LsObsMM(Business.LsObsMM.FindByFileName(m_entity, fileName));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM FindLsObsMMByObservationAndFileName(Guid observation, string fileName)
		{
			Trace(MethodInfo.GetCurrentMethod(), observation, fileName);

			Business.LsObsMM _result = null;
			try
			{
				// Narrows the file-name search to one observation. NewLsObsMM3 uses the same
				// finder when seekFirst is true.
				_result = new Business.LsObsMM(Business.LsObsMM.FindByObservationAndFileName(m_entity, observation, fileName));
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM NewLsObsMM1(string fileName, string type)
		{
			Trace(MethodInfo.GetCurrentMethod(), fileName, type);

			Business.LsObsMM _result = null;
			try
			{
				// Built from fileName and type; m_entity is not passed.
				_result = new Business.LsObsMM(fileName, type);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM NewLsObsMM2(Data.EF.LSOBSMM _object)
		{
			Trace(MethodInfo.GetCurrentMethod(), _object);

			Business.LsObsMM _result = null;
			try
			{
				// Wraps a caller-supplied LSOBSMM entity object.
				_result = new Business.LsObsMM(_object);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.LsObsMM NewLsObsMM3(Guid observation, string fileName, string type, bool seekFirst)
		{
			Trace(MethodInfo.GetCurrentMethod(), observation, fileName, type, seekFirst);

			Business.LsObsMM _result = null;
			try
			{
				// The seek matches only on observation and fileName, so type plays no part in
				// finding an existing record.
				if (seekFirst) _result = new Business.LsObsMM(Business.LsObsMM.FindByObservationAndFileName(m_entity, observation, fileName));

				// The fallback object takes fileName and type but not the observation Guid.
				if (!Business.BaseObjects.IsValid(_result)) _result = new Business.LsObsMM(fileName, type);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.LsObsMM(ex);
			}
			finally
			{
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState InsertLsObsMM(Business.LsObsMM lsObsMM)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsObsMM);

			Business.ObjectState _result = null;
			try
			{
				// Insert result goes through Save(ref) in the finally block, so Save may replace
				// it.
				_result = Business.LsObsMM.Insert(m_entity, lsObsMM);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Business.ObjectState UpdateLsObsMM(Business.LsObsMM lsObsMM)
		{
			Trace(MethodInfo.GetCurrentMethod(), lsObsMM);

			Business.ObjectState _result = null;
			try
			{
				// Update follows the same Save-then-Close sequence as the other write wrappers in
				// this class.
				_result = Business.LsObsMM.Update(m_entity, lsObsMM);
			}
			catch (Exception ex)
			{
				Error(MethodInfo.GetCurrentMethod(), ex);

				_result = new Business.ObjectState(ex);
			}
			finally
			{
				Save(ref _result);
				Close(MethodInfo.GetCurrentMethod(), false);
			}

			return _result;
		}



		#endregion

	}
}
