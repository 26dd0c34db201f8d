/*
 * Provides service operations that delete LsObsMM records and query, build, insert, update and
 * delete LsObsStat and LsMes records, plus query and build LsMesPoint records. Every operation has
 * the same shape: it calls Trace with the method and its arguments, does its work against the
 * shared m_entity inside a try block, and calls Close in finally. A failure in that work is passed
 * to Error and turned into a returned object built from the exception, so callers see the failure
 * in the result rather than as a thrown exception. Operations that change data also call Save with
 * the state by reference before Close.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
    /// <summary>
    /// Implemention for the UserService contract.
    /// </summary>
    public sealed partial class UserService : IUserService
    {
        /// <summary>
        /// Hands the undo point, user, workstation and options unchanged to LsObsMM.Delete and
        /// returns the ObjectState that Delete produces. If Delete throws, the returned state is
        /// instead built from the exception.
        /// </summary>
        public ObjectState DeleteLsObsMM(LsObsMM lsObsMM, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { lsObsMM, undoPoint, user, workstation, options });
            ObjectState state = null;
            try
            {
                // Delete goes through the record type's own static method rather than BaseObjects,
                // which Insert and Update use, so any delete-specific rules live with the type.
                state = LsObsMM.Delete(m_entity, lsObsMM, undoPoint, user, workstation, options);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                // Save sits in finally ahead of Close, so it runs on success and on failure alike.
                // It receives the state by reference, so the ObjectState the caller gets back may
                // be one that Save replaced.
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Returns one LsObsStat wrapper built around whatever LsObsStat.LSOBSSTATS yields for the
        /// filter, sort order and paging values, which are passed through unchecked.
        /// </summary>
        public LsObsStat LSOBSSTATS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            LsObsStat LsObsStats = null;
            try
            {
                // Any validation or interpretation of criteria, orderBy, skip and take is left to
                // LsObsStat.LSOBSSTATS; a negative or zero take reaches it as given.
                LsObsStats = new LsObsStat((LsObsStat.LSOBSSTATS(m_entity, criteria, orderBy, skip, take)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStats = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStats;
        }

        /// <summary>
        /// Looks up a single LsObsStat by its Guid key and wraps the result. How the wrapper looks
        /// when no row matches depends on the LsObsStat constructor.
        /// </summary>
        public LsObsStat FindLsObsStatByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
            LsObsStat LsObsStat = null;
            try
            {
                LsObsStat = new LsObsStat(LsObsStat.FindByPK(m_entity, pk));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStat = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStat;
        }

        /// <summary>
        /// Wraps the result of LsObsStat.FindByType for the given type string, with the same error
        /// and Close handling as the other finders.
        /// </summary>
        public LsObsStat FindLsObsStatByType(string type)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { type });
            LsObsStat LsObsStat = null;
            try
            {
                LsObsStat = new LsObsStat((LsObsStat.FindByType(m_entity, type)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStat = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStat;
        }

        /// <summary>
        /// Looks up by both the observation Guid and the type string. NewLsObsStat3 reuses the same
        /// finder when asked to search first.
        /// </summary>
        public LsObsStat FindLsObsStatByObservationAndType(Guid observation, string type)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { type });
            LsObsStat LsObsStat = null;
            try
            {
                LsObsStat = new LsObsStat((LsObsStat.FindByObservationAndType(m_entity, observation, type)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStat = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStat;
        }

        /// <summary>
        /// Builds a fresh LsObsStat from a type string only. It does not touch m_entity and does
        /// not persist anything; InsertLsObsStat does that.
        /// </summary>
        public LsObsStat NewLsObsStat1(string type)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { type });
            LsObsStat LsObsStat = null;
            try
            {
                LsObsStat = new LsObsStat(type);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStat = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStat;
        }

        /// <summary>
        /// Wraps an existing LSOBSSTAT object in the business type without a lookup, so the caller
        /// supplies all of the data.
        /// </summary>
        public LsObsStat NewLsObsStat2(LSOBSSTAT _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
            LsObsStat LsObsStat = null;
            try
            {
                LsObsStat = new LsObsStat(_object);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStat = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStat;
        }

        /// <summary>
        /// Returns either an existing LsObsStat for the observation and type, or a new unsaved one
        /// built from the type alone.
        /// </summary>
        public LsObsStat NewLsObsStat3(Guid observation, string type, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { observation, type, seekFirst });
            LsObsStat LsObsStat = null;
            try
            {
                // The found record is wrapped before it is checked, so the following IsValid call
                // judges the wrapper, not the raw lookup result.
                if (seekFirst) LsObsStat = new LsObsStat(LsObsStat.FindByObservationAndType(m_entity, observation, type));
                // When seekFirst is false, the variable is still null here, so what IsValid
                // returns for null decides whether a new object is built. For example, with
                // seekFirst true and a valid match, the match is returned; if IsValid rejects it,
                // a new LsObsStat(type) replaces it and the observation Guid is not used.
                if (!BaseObjects.IsValid(LsObsStat)) LsObsStat = new LsObsStat(type);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsObsStat = new LsObsStat(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsObsStat;
        }

        /// <summary>
        /// Inserts through BaseObjects.Insert using the shared m_entity, then Save runs in finally
        /// with the resulting state.
        /// </summary>
        public ObjectState InsertLsObsStat(LsObsStat LsObsStat)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { LsObsStat });
            ObjectState state = null;
            try
            {
                // The state from Insert is what Save receives; on an exception, Save receives the
                // exception-built state instead.
                state = BaseObjects.Insert(m_entity, LsObsStat);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Updates an existing LsObsStat through BaseObjects.Update, following the same
        /// Save-then-Close order as the insert.
        /// </summary>
        public ObjectState UpdateLsObsStat(LsObsStat LsObsStat)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { LsObsStat });
            ObjectState state = null;
            try
            {
                state = BaseObjects.Update(m_entity, LsObsStat);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Same flow as DeleteLsObsMM, routed to LsObsStat.Delete with the undo point, user,
        /// workstation and options passed unchanged.
        /// </summary>
        public ObjectState DeleteLsObsStat(LsObsStat LsObsStat, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { LsObsStat, undoPoint, user, workstation, options });
            ObjectState state = null;
            try
            {
                state = LsObsStat.Delete(m_entity, LsObsStat, undoPoint, user, workstation, options);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Paged, sorted query for LsMes records. The single returned LsMes wraps whatever
        /// LsMes.LSMESS yields.
        /// </summary>
        public LsMes LSMESS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            LsMes LsMesss = null;
            try
            {
                LsMesss = new LsMes((LsMes.LSMESS(m_entity, criteria, orderBy, skip, take)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsMesss = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsMesss;
        }

        /// <summary>
        /// Finds one LsMes by its Guid key. Failures are reported through the LsMes(Exception)
        /// constructor.
        /// </summary>
        public LsMes FindLsMesByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
            LsMes lsMes = null;
            try
            {
                lsMes = new LsMes(LsMes.FindByPK(m_entity, pk));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMes = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMes;
        }

        /// <summary>
        /// Name and type are strings and date is nullable. How null or empty values narrow the
        /// search is decided inside LsMes.FindByNameAndOrTypeAndOrDate.
        /// </summary>
        public LsMes FindLsMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { name, type, date });
            LsMes lsMes = null;
            try
            {
                lsMes = new LsMes((LsMes.FindByNameAndOrTypeAndOrDate(m_entity, name, type, date)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMes = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMes;
        }

        /// <summary>
        /// Adds the inspection Guid to the name, type and date filters. NewLsMes3 calls the same
        /// finder when seekFirst is set.
        /// </summary>
        public LsMes FindLsMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { inspection, name, type, date });
            LsMes lsMes = null;
            try
            {
                lsMes = new LsMes((LsMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMes = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMes;
        }

        /// <summary>
        /// Builds an unsaved LsMes from name, type and an optional date; nothing is written until
        /// InsertLsMes is called.
        /// </summary>
        public LsMes NewLsMes1(string name, string type, DateTime? date)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { name, type, date });
            LsMes lsMes = null;
            try
            {
                lsMes = new LsMes(name, type, date);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMes = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMes;
        }

        /// <summary>
        /// Wraps a supplied LSMES object directly, with no lookup against m_entity.
        /// </summary>
        public LsMes NewLsMes2(LSMES _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
            LsMes lsMes = null;
            try
            {
                lsMes = new LsMes(_object);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMes = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMes;
        }

        /// <summary>
        /// Returns either an existing LsMes matched on inspection, name, type and date, or a new
        /// unsaved one.
        /// </summary>
        public LsMes NewLsMes3(Guid inspection, string name, string type, DateTime? date, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { inspection, name, type, date, seekFirst });
            LsMes lsMes = null;
            try
            {
                // The lookup runs only when seekFirst is true; otherwise the variable stays null
                // for the check below.
                if (seekFirst) lsMes = new LsMes(LsMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
				// The fallback LsMes is built from name, type and date only, so the inspection
				// Guid is not carried into it here.
				if (!BaseObjects.IsValid(lsMes)) lsMes = new LsMes(name, type, date);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMes = new LsMes(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMes;
        }

        /// <summary>
        /// Inserts an LsMes through BaseObjects.Insert; Save receives that state, or an
        /// exception-built one, before Close.
        /// </summary>
        public ObjectState InsertLsMes(LsMes lsMes)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { lsMes });
            ObjectState state = null;
            try
            {
                state = BaseObjects.Insert(m_entity, lsMes);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Updates an LsMes through BaseObjects.Update and returns the ObjectState after Save has
        /// had the chance to replace it.
        /// </summary>
        public ObjectState UpdateLsMes(LsMes lsMes)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { lsMes });
            ObjectState state = null;
            try
            {
                state = BaseObjects.Update(m_entity, lsMes);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Deletes through LsMes.Delete with the undo point and audit values, then saves and closes
        /// as the other write operations do.
        /// </summary>
        public ObjectState DeleteLsMes(LsMes lsMes, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { lsMes, undoPoint, user, workstation, options });
            ObjectState state = null;
            try
            {
                state = LsMes.Delete(m_entity, lsMes, undoPoint, user, workstation, options);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        /// <summary>
        /// Paged, sorted query for LsMesPoint records, wrapped in one LsMesPoint and returned even
        /// on failure.
        /// </summary>
        public LsMesPoint LSMPS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            LsMesPoint LsMesPointss = null;
            try
            {
                LsMesPointss = new LsMesPoint((LsMesPoint.LSMPS(m_entity, criteria, orderBy, skip, take)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); LsMesPointss = new LsMesPoint(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return LsMesPointss;
        }

        /// <summary>
        /// Finds one LsMesPoint by its Guid key and wraps the result.
        /// </summary>
        public LsMesPoint FindLsMesPointByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
            LsMesPoint lsMesPoint = null;
            try
            {
                lsMesPoint = new LsMesPoint(LsMesPoint.FindByPK(m_entity, pk));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMesPoint = new LsMesPoint(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMesPoint;
        }

        /// <summary>
        /// Searches within one measurement by point number, with an optional state. A null state is
        /// passed through for LsMesPoint.FindByMeasurementAndNumberAndOrState to interpret.
        /// </summary>
        public LsMesPoint FindLsMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { measurement, number, state });
            LsMesPoint lsMesPoint = null;
            try
            {
                lsMesPoint = new LsMesPoint((LsMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMesPoint = new LsMesPoint(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMesPoint;
        }

        /// <summary>
        /// Searches within one measurement by coordinates. Each of x, y and z may be null, and the
        /// finder decides how a null coordinate affects the match.
        /// </summary>
        public LsMesPoint FindLsMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { measurement, x, y, z });
            LsMesPoint lsMesPoint = null;
            try
            {
                lsMesPoint = new LsMesPoint((LsMesPoint.FindByMeasurementAndPoint(m_entity, measurement, x, y, z)));
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMesPoint = new LsMesPoint(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMesPoint;
        }

        /// <summary>
        /// Builds an unsaved LsMesPoint from a number and an optional state, with no measurement
        /// Guid attached by this call.
        /// </summary>
        public LsMesPoint NewLsMesPoint1(int number, int? state)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { number, state });
            LsMesPoint lsMesPoint = null;
            try
            {
                lsMesPoint = new LsMesPoint(number, state);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMesPoint = new LsMesPoint(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMesPoint;
        }

        /// <summary>
        /// Wraps a supplied LSMP object in the business type; like the other factories, it goes
        /// through Trace and Close but never Save.
        /// </summary>
        public LsMesPoint NewLsMesPoint2(LSMP _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
            LsMesPoint lsMesPoint = null;
            try
            {
                lsMesPoint = new LsMesPoint(_object);
            }
            catch (Exception ex) { Error(MethodInfo.GetCurrentMethod(), ex); lsMesPoint = new LsMesPoint(ex); }
            finally { Close(MethodInfo.GetCurrentMethod(), false); }
            return lsMesPoint;
        }

    }
}
