/*
 * Exposes create, lookup, list, insert, update and delete operations for section reports,
 * inspections and observations, each handing m_entity to static helpers on SecReport,
 * SecInspection, SecObservation or BaseObjects. Every method has one shape: Trace logs its name
 * and arguments, the work runs in a try, any exception goes to Error, and Close runs in finally.
 * Failures come back as an object built from the exception, except in the two short-list methods,
 * which return null. Insert, update and delete also call Save on the resulting ObjectState in
 * finally, before Close. The seekFirst factories reuse a matching stored record when one is found
 * and otherwise build a fresh object; none of the New methods calls Save.
 */
using System;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        /// <summary>
        /// Wraps an already loaded SECREP row in a SecReport without querying m_entity; a
        /// constructor failure is returned as a SecReport carrying the exception, not thrown.
        /// </summary>
        public SecReport NewSecReport2(SECREP _object)
        {
            Trace("NewSecReport2", new object[] { _object });
            SecReport retVal = null;
            try
            {
                retVal = new SecReport(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecReport2", ex);
                retVal = new SecReport(ex);
            }
            finally
            {
                // Close runs after both the normal and the exception path, so every call is closed
                // exactly once whatever the outcome.
                Close("NewSecReport2", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Get-or-create keyed by section, method, type and date: with seekFirst set, a stored
        /// match that passes IsValid is returned; otherwise a new report is built. The result is
        /// not saved here; persisting it takes a separate InsertSecReport or UpdateSecReport call.
        /// </summary>
        public SecReport NewSecReport3(Guid section, string method, string type, DateTime? date, bool seekFirst)
        {
            Trace("NewSecReport3", new object[] { section, method, type, date, seekFirst });
            SecReport retVal = null;
            try
            {
                // With seekFirst false the lookup is skipped entirely and retVal reaches the
                // validity check below still null.
                if (seekFirst)
                    retVal = new SecReport(SecReport.FindBySectionAndMethodAndTypeAndDate(m_entity, section, method, type, date));

                // Catches both the skipped lookup and a lookup whose wrapped result IsValid
                // rejects. The section Guid is used only for the search; the fallback report is
                // built from method, type and date alone.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecReport(method, type, date);
            }
            catch (Exception ex)
            {
                Error("NewSecReport3", ex);
                retVal = new SecReport(ex);
            }
            finally
            {
                Close("NewSecReport3", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same get-or-create flow as NewSecReport3, but the stored record is searched by tech
        /// asset instead of section.
        /// </summary>
        public SecReport NewSecReport4(Guid techAsset, string method, string type, DateTime? date, bool seekFirst)
        {
            Trace("NewSecReport4", new object[] { techAsset, method, type, date, seekFirst });
            SecReport retVal = null;
            try
            {
                if (seekFirst)
                    retVal = new SecReport(SecReport.FindByTechAssetAndMethodAndTypeAndDate(m_entity, techAsset, method, type, date));

                // As in NewSecReport3, the techAsset Guid does not reach the new report; only
                // method, type and date are carried over.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecReport(method, type, date);
            }
            catch (Exception ex)
            {
                Error("NewSecReport4", ex);
                retVal = new SecReport(ex);
            }
            finally
            {
                Close("NewSecReport4", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same get-or-create flow keyed by job; with seekFirst false a fresh report is always
        /// built from method, type and date.
        /// </summary>
        public SecReport NewSecReport5(Guid job, string method, string type, DateTime? date, bool seekFirst)
        {
            Trace("NewSecReport5", new object[] { job, method, type, date, seekFirst });
            SecReport retVal = null;
            try
            {
                if (seekFirst)
                    retVal = new SecReport(SecReport.FindByJobAndMethodAndTypeAndDate(m_entity, job, method, type, date));

                // The job Guid only narrows the lookup and is not passed to the fallback
                // constructor.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecReport(method, type, date);
            }
            catch (Exception ex)
            {
                Error("NewSecReport5", ex);
                retVal = new SecReport(ex);
            }
            finally
            {
                Close("NewSecReport5", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Adds the report through BaseObjects.Insert on m_entity and returns the resulting
        /// ObjectState; a thrown exception becomes an ObjectState holding that exception instead.
        /// </summary>
        public ObjectState InsertSecReport(SecReport secReport)
        {
            Trace("InsertSecReport", new object[] { secReport });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Insert(m_entity, secReport);
            }
            catch (Exception ex)
            {
                Error("InsertSecReport", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save runs on both paths and takes retVal by ref, so the ObjectState the caller
                // receives is whatever Save leaves in retVal, which may differ from what Insert
                // returned.
                Save(ref retVal);
                // Close comes after Save so the save step finishes before the call is closed.
                Close("InsertSecReport", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Mirrors InsertSecReport with BaseObjects.Update, including Save by ref and then Close in
        /// finally, so the same ObjectState rules apply.
        /// </summary>
        public ObjectState UpdateSecReport(SecReport secReport)
        {
            Trace("UpdateSecReport", new object[] { secReport });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Update(m_entity, secReport);
            }
            catch (Exception ex)
            {
                Error("UpdateSecReport", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("UpdateSecReport", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Deletion goes through SecReport.Delete rather than BaseObjects, receiving the undo
        /// point, user, workstation and options exactly as passed; this method does no checking of
        /// them.
        /// </summary>
        public ObjectState DeleteSecReport(SecReport secReport, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSecReport", new object[] { secReport, undoPoint, user, workstation, options });
            ObjectState retVal = null;
            try
            {
                retVal = SecReport.Delete(m_entity, secReport, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSecReport", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save sees either the delete result or the error state built in the catch, and
                // may replace it through the ref parameter.
                Save(ref retVal);
                Close("DeleteSecReport", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Runs a query over inspections with caller-supplied criteria, ordering, skip and take,
        /// and wraps the whole result in one SecInspection; paging values are passed through
        /// unchanged.
        /// </summary>
        public SecInspection SECINSPS(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECINSPS", new object[] { criteria, orderBy, skip, take });
            SecInspection retVal = null;
            try
            {
                retVal = new SecInspection(SecInspection.SECINSPS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECINSPS", ex);
                // The error is carried inside the returned SecInspection, so callers inspect that
                // object rather than catch an exception.
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("SECINSPS", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Returns the navigator short list for inspections using the same criteria, ordering and
        /// paging arguments as SECINSPS.
        /// </summary>
        public NavigatorObjects[] SECINSPNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECINSPNavigatorShortList", new object[] { criteria, orderBy, skip, take });
            NavigatorObjects[] retVal = null;
            try
            {
                retVal = SecInspection.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error("SECINSPNavigatorShortList", ex);
                // Unlike the single-object methods, failure here is visible only through Error and
                // a null array, so callers must treat null as an error rather than as an empty
                // result.
                retVal = null;
            }
            finally
            {
                Close("SECINSPNavigatorShortList", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Tree-view counterpart of SECINSPNavigatorShortList with identical arguments and the same
        /// null-on-failure behaviour.
        /// </summary>
        public TreeViewObjects[] SECINSPTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECINSPTreeViewShortList", new object[] { criteria, orderBy, skip, take });
            TreeViewObjects[] retVal = null;
            try
            {
                retVal = SecInspection.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error("SECINSPTreeViewShortList", ex);
                // Null again stands for failure; an empty array would come only from
                // TreeViewShortList itself.
                retVal = null;
            }
            finally
            {
                Close("SECINSPTreeViewShortList", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Looks up one inspection by primary key and wraps the lookup result in a SecInspection; a
        /// lookup exception becomes an error-carrying SecInspection.
        /// </summary>
        public SecInspection FindSecInspectionByPK(Guid pk)
        {
            Trace("FindSecInspectionByPK", new object[] { pk });
            SecInspection retVal = null;
            try
            {
                retVal = new SecInspection(SecInspection.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecInspectionByPK", ex);
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("FindSecInspectionByPK", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Searches by key, type and date with no section given, so a match is not limited to any
        /// one section.
        /// </summary>
        public SecInspection FindSecInspectionByKeyAndTypeAndDate(string key, string type, DateTime? date)
        {
            Trace("FindSecInspectionByKeyAndTypeAndDate", new object[] { key, type, date });
            SecInspection retVal = null;
            try
            {
                retVal = new SecInspection(SecInspection.FindByKeyAndTypeAndDate(m_entity, key, type, date));
            }
            catch (Exception ex)
            {
                Error("FindSecInspectionByKeyAndTypeAndDate", ex);
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("FindSecInspectionByKeyAndTypeAndDate", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same search narrowed to one section; NewSecInspection3 reuses exactly this lookup for
        /// its seek step.
        /// </summary>
        public SecInspection FindSecInspectionBySectionAndKeyAndTypeAndDate(Guid section, string key, string type, DateTime? date)
        {
            Trace("FindSecInspectionBySectionAndKeyAndTypeAndDate", new object[] { section, key, type, date });
            SecInspection retVal = null;
            try
            {
                retVal = new SecInspection(SecInspection.FindBySectionAndKeyAndTypeAndDate(m_entity, section, key, type, date));
            }
            catch (Exception ex)
            {
                Error("FindSecInspectionBySectionAndKeyAndTypeAndDate", ex);
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("FindSecInspectionBySectionAndKeyAndTypeAndDate", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Always builds a new inspection from key, type and date with no lookup and without
        /// m_entity; nothing is written.
        /// </summary>
        public SecInspection NewSecInspection1(string key, string type, DateTime? date)
        {
            Trace("NewSecInspection1", new object[] { key, type, date });
            SecInspection retVal = null;
            try
            {
                retVal = new SecInspection(key, type, date);
            }
            catch (Exception ex)
            {
                Error("NewSecInspection1", ex);
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("NewSecInspection1", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Wraps an existing SECINSP row, like NewSecReport2 does for reports.
        /// </summary>
        public SecInspection NewSecInspection2(SECINSP _object)
        {
            Trace("NewSecInspection2", new object[] { _object });
            SecInspection retVal = null;
            try
            {
                retVal = new SecInspection(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecInspection2", ex);
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("NewSecInspection2", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Get-or-create for inspections: with seekFirst set, a valid stored match for section,
        /// key, type and date is returned; otherwise the result matches NewSecInspection1.
        /// </summary>
        public SecInspection NewSecInspection3(Guid section, string key, string type, DateTime? date, bool seekFirst)
        {
            Trace("NewSecInspection3", new object[] { section, key, type, date, seekFirst });
            SecInspection retVal = null;
            try
            {
                if (seekFirst)
                    retVal = new SecInspection(SecInspection.FindBySectionAndKeyAndTypeAndDate(m_entity, section, key, type, date));

                // Also reached when seekFirst is false, since retVal is then still null; the
                // section Guid is not given to the new inspection.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecInspection(key, type, date);
            }
            catch (Exception ex)
            {
                Error("NewSecInspection3", ex);
                retVal = new SecInspection(ex);
            }
            finally
            {
                Close("NewSecInspection3", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same insert-then-Save-then-Close sequence as InsertSecReport, applied to an inspection.
        /// </summary>
        public ObjectState InsertSecInspection(SecInspection secInspection)
        {
            Trace("InsertSecInspection", new object[] { secInspection });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Insert(m_entity, secInspection);
            }
            catch (Exception ex)
            {
                Error("InsertSecInspection", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save may replace retVal through the ref parameter, so the caller gets the state
                // after Save rather than the raw Insert result.
                Save(ref retVal);
                Close("InsertSecInspection", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same update sequence as UpdateSecReport; an exception from Update still leads to Save on
        /// the error state.
        /// </summary>
        public ObjectState UpdateSecInspection(SecInspection secInspection)
        {
            Trace("UpdateSecInspection", new object[] { secInspection });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Update(m_entity, secInspection);
            }
            catch (Exception ex)
            {
                Error("UpdateSecInspection", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("UpdateSecInspection", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Deletes through SecInspection.Delete with the caller's undo point, user, workstation and
        /// options, then saves and closes as the other write methods do.
        /// </summary>
        public ObjectState DeleteSecInspection(SecInspection secInspection, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSecInspection", new object[] { secInspection, undoPoint, user, workstation, options });
            ObjectState retVal = null;
            try
            {
                retVal = SecInspection.Delete(m_entity, secInspection, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSecInspection", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("DeleteSecInspection", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Observation counterpart of SECINSPS: criteria, ordering and paging pass straight through
        /// and the whole result is wrapped in one SecObservation.
        /// </summary>
        public SecObservation SECOBSS(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECOBSS", new object[] { criteria, orderBy, skip, take });
            SecObservation retVal = null;
            try
            {
                retVal = new SecObservation(SecObservation.SECOBSS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECOBSS", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("SECOBSS", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Looks up a single observation by primary key; errors come back inside the returned
        /// SecObservation.
        /// </summary>
        public SecObservation FindSecObservationByPK(Guid pk)
        {
            Trace("FindSecObservationByPK", new object[] { pk });
            SecObservation retVal = null;
            try
            {
                retVal = new SecObservation(SecObservation.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecObservationByPK", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("FindSecObservationByPK", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Distance is nullable and both distance and opCode are passed on as given; how a null
        /// distance or opCode affects the match is decided inside FindByDistanceAndOrOpCode.
        /// </summary>
        public SecObservation FindSecObservationByDistanceAndOrOpCode(decimal? distance, string opCode)
        {
            Trace("FindSecObservationByDistanceAndOrOpCode", new object[] { distance, opCode });
            SecObservation retVal = null;
            try
            {
                retVal = new SecObservation(SecObservation.FindByDistanceAndOrOpCode(m_entity, distance, opCode));
            }
            catch (Exception ex)
            {
                Error("FindSecObservationByDistanceAndOrOpCode", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("FindSecObservationByDistanceAndOrOpCode", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same search limited to one inspection; NewSecObservation3 uses this lookup for its seek
        /// step.
        /// </summary>
        public SecObservation FindSecObservationByInspectionAndDistanceAndOrOpCode(Guid inspection, decimal? distance, string opCode)
        {
            Trace("FindSecObservationByInspectionAndDistanceAndOrOpCode", new object[] { inspection, distance, opCode });
            SecObservation retVal = null;
            try
            {
                retVal = new SecObservation(SecObservation.FindByInspectionAndDistanceAndOrOpCode(m_entity, inspection, distance, opCode));
            }
            catch (Exception ex)
            {
                Error("FindSecObservationByInspectionAndDistanceAndOrOpCode", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("FindSecObservationByInspectionAndDistanceAndOrOpCode", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Builds a fresh observation from distance and opCode only, with no lookup and nothing
        /// saved.
        /// </summary>
        public SecObservation NewSecObservation1(decimal? distance, string opCode)
        {
            Trace("NewSecObservation1", new object[] { distance, opCode });
            SecObservation retVal = null;
            try
            {
                retVal = new SecObservation(distance, opCode);
            }
            catch (Exception ex)
            {
                Error("NewSecObservation1", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("NewSecObservation1", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Wraps an existing SECOBS row in a SecObservation, as the other New...2 methods do for
        /// their types.
        /// </summary>
        public SecObservation NewSecObservation2(SECOBS _object)
        {
            Trace("NewSecObservation2", new object[] { _object });
            SecObservation retVal = null;
            try
            {
                retVal = new SecObservation(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecObservation2", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("NewSecObservation2", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Get-or-create for observations: with seekFirst set, a valid stored match within the
        /// inspection is returned; otherwise a new observation is built.
        /// </summary>
        public SecObservation NewSecObservation3(Guid inspection, decimal? distance, string opCode, bool seekFirst)
        {
            Trace("NewSecObservation3", new object[] { inspection, distance, opCode, seekFirst });
            SecObservation retVal = null;
            try
            {
                if (seekFirst)
                    retVal = new SecObservation(SecObservation.FindByInspectionAndDistanceAndOrOpCode(m_entity, inspection, distance, opCode));

                // Reached with null when seekFirst is false; the inspection Guid only narrows the
                // search and is not passed to the new observation.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecObservation(distance, opCode);
            }
            catch (Exception ex)
            {
                Error("NewSecObservation3", ex);
                retVal = new SecObservation(ex);
            }
            finally
            {
                Close("NewSecObservation3", false);
            }
            return (retVal);
        }
    }
}
