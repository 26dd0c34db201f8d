/*
 * Gives the service layer create, find, query, insert, update and delete operations for SecMes,
 * SecMesPoint, SecUdc and SecUdf objects, each one a thin wrapper around a Business-layer call
 * that runs against the shared m_entity context. Every method has the same shape. Trace records
 * the method constant and the arguments, then the business call runs in an inner try. Any
 * exception goes to Error and is turned into a result object built from that exception, so callers
 * get a value back instead of a thrown fault. The finally block always calls Close, and the
 * insert, update and delete methods call Save(ref result) before Close, so saving is attempted
 * even after a failed business call.
 */
using System;
using System.ServiceModel;

using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region SECMES

        /// <summary>
        /// Builds a SecMes from name, type and date without passing m_entity, and nothing is saved
        /// here. To persist it, the caller has to send the returned object to InsertSecMes.
        /// </summary>
        public SecMes NewSecMes1(string name, string type, DateTime? date)
        {
            // This constant names the operation for the Trace, Error and Close calls below. Each
            // method has its own value, so copy-pasting a method without changing it would merge
            // two operations in the logs.
            const string method = "<unreadable:56672>";
            // The arguments are boxed into an object array in declaration order, and a date with
            // no value is traced as null.
            Trace(method, new object[] { name, type, date });
            // Starts as null, and every path through the try assigns it, so a caller never
            // receives null from a successful or failed construction.
            SecMes result = null;
            try
            {
                try
                {
                    result = new SecMes(name, type, date);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    // A failed construction does not reach the caller as an exception. The caller
                    // gets a SecMes carrying the exception and must inspect the returned object to
                    // see that it failed.
                    result = new SecMes(ex);
                }
            }
            finally
            {
                // Runs whether construction succeeded or went through the catch. These read-only
                // and constructor methods do not call Save, so m_entity is left unsaved.
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Wraps an existing Data.EF.SECMES row in the business SecMes type. Use this when the row
        /// is already loaded, so no lookup through m_entity is needed.
        /// </summary>
        public SecMes NewSecMes2(Data.EF.SECMES _object)
        {
            const string method = "<unreadable:56700>";
            Trace(method, new object[] { _object });
            SecMes result = null;
            try
            {
                try
                {
                    result = new SecMes(_object);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMes(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Find-or-create. With seekFirst true and a valid match found, that existing record is
        /// returned. In every other case a fresh SecMes is built from name, type and date.
        /// </summary>
        public SecMes NewSecMes3(Guid inspection, string name, string type, DateTime? date, bool seekFirst)
        {
            const string method = "<unreadable:56728>";
            Trace(method, new object[] { inspection, name, type, date, seekFirst });
            SecMes result = null;
            try
            {
                try
                {
                    // The lookup result is wrapped even when nothing matched, so this line alone
                    // does not say whether a record was found. The validity check on the next line
                    // decides.
                    if (seekFirst) result = new SecMes(SecMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
                    // If seekFirst is false, result is still null when it reaches this check. The
                    // inspection key is used only in the lookup and is not given to the
                    // constructor, so a newly built SecMes carries no inspection from this call.
                    if (!BaseObjects.IsValid(result)) result = new SecMes(name, type, date);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMes(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Adds the SecMes through the generic BaseObjects.Insert on m_entity. The resulting
        /// ObjectState then goes through Save before it is returned.
        /// </summary>
        public ObjectState InsertSecMes(SecMes secMes)
        {
            const string method = "<unreadable:56756>";
            Trace(method, new object[] { secMes });
            ObjectState result = null;
            try
            {
                try
                {
                    result = BaseObjects.Insert(m_entity, secMes);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    // The exception becomes an ObjectState so that Save below still receives a
                    // non-null state to work with.
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                // Save takes the state by reference. It runs after a successful insert and after a
                // caught failure alike, and it can replace the ObjectState that is finally
                // returned.
                Save(ref result);
                // Close comes after Save in every write method. Moving it earlier would close
                // before the save attempt.
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Same flow as InsertSecMes, but it calls BaseObjects.Update, so the object is expected to
        /// already exist in m_entity.
        /// </summary>
        public ObjectState UpdateSecMes(SecMes secMes)
        {
            const string method = "<unreadable:56788>";
            Trace(method, new object[] { secMes });
            ObjectState result = null;
            try
            {
                try
                {
                    result = BaseObjects.Update(m_entity, secMes);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Deletion goes through the type-specific SecMes.Delete rather than BaseObjects. The
        /// undoPoint, user, workstation and options values are passed to it unchanged.
        /// </summary>
        public ObjectState DeleteSecMes(SecMes secMes, DateTime undoPoint, string user, string workstation, int options)
        {
            const string method = "<unreadable:56820>";
            Trace(method, new object[] { secMes, undoPoint, user, workstation, options });
            ObjectState result = null;
            try
            {
                try
                {
                    result = SecMes.Delete(m_entity, secMes, undoPoint, user, workstation, options);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                // Runs even if SecMes.Delete threw, in which case the saved state is the exception
                // state built in the catch.
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        #endregion SECMES

        #region SECMESPOINT

        /// <summary>
        /// Passes criteria, orderBy, skip and take straight to SecMesPoint.SECMPS on m_entity.
        /// Whatever that returns is wrapped in a single SecMesPoint, and the filtering, ordering
        /// and slicing all happen in that business call.
        /// </summary>
        public SecMesPoint SECMPS(string criteria, string orderBy, int skip, int take)
        {
            const string method = "<unreadable:56852>";
            Trace(method, new object[] { criteria, orderBy, skip, take });
            SecMesPoint result = null;
            try
            {
                try
                {
                    // No validation happens here, so a null or malformed criteria string reaches
                    // SECMPS as is. Any exception it throws becomes an exception-built
                    // SecMesPoint.
                    result = new SecMesPoint(SecMesPoint.SECMPS(m_entity, criteria, orderBy, skip, take));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Looks up one point by primary key. A key that matches nothing still returns a wrapper,
        /// and the caller must check its validity.
        /// </summary>
        public SecMesPoint FindSecMesPointByPK(Guid pk)
        {
            const string method = "<unreadable:56872>";
            Trace(method, new object[] { pk });
            SecMesPoint result = null;
            try
            {
                try
                {
                    result = new SecMesPoint(SecMesPoint.FindByPK(m_entity, pk));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Looks up a point by measurement and number. The state is nullable and is passed along
        /// unchanged.
        /// </summary>
        public SecMesPoint FindSecMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state)
        {
            const string method = "<unreadable:56918>";
            Trace(method, new object[] { measurement, number, state });
            SecMesPoint result = null;
            try
            {
                try
                {
                    result = new SecMesPoint(SecMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Looks up a point by measurement and coordinates. Each of x, y and z may be null and is
        /// passed to the business lookup as given.
        /// </summary>
        public SecMesPoint FindSecMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z)
        {
            const string method = "<unreadable:57020>";
            Trace(method, new object[] { measurement, x, y, z });
            SecMesPoint result = null;
            try
            {
                try
                {
                    result = new SecMesPoint(SecMesPoint.FindByMeasurementAndPoint(m_entity, measurement, x, y, z));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Builds a point from number and state alone. No measurement is attached and m_entity is
        /// not used.
        /// </summary>
        public SecMesPoint NewSecMesPoint1(int number, int? state)
        {
            const string method = "<unreadable:57100>";
            Trace(method, new object[] { number, state });
            SecMesPoint result = null;
            try
            {
                try
                {
                    result = new SecMesPoint(number, state);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Wraps an existing Data.EF.SECMP row without querying m_entity.
        /// </summary>
        public SecMesPoint NewSecMesPoint2(Data.EF.SECMP _object)
        {
            const string method = "<unreadable:57138>";
            Trace(method, new object[] { _object });
            SecMesPoint result = null;
            try
            {
                try
                {
                    result = new SecMesPoint(_object);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Builds a point from coordinates and state, with no number or measurement given.
        /// </summary>
        public SecMesPoint NewSecMesPoint3(decimal? x, decimal? y, decimal? z, int? state)
        {
            const string method = "<unreadable:57176>";
            Trace(method, new object[] { x, y, z, state });
            SecMesPoint result = null;
            try
            {
                try
                {
                    result = new SecMesPoint(x, y, z, state);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Find-or-create for points. With seekFirst true and a match by measurement, number and
        /// state, that point is returned. Otherwise a new point is built from number and state
        /// only.
        /// </summary>
        public SecMesPoint NewSecMesPoint4(int number, int? state, Guid measurement, bool seekFirst)
        {
            const string method = "<unreadable:57214>";
            Trace(method, new object[] { number, state, measurement, seekFirst });
            SecMesPoint result = null;
            try
            {
                try
                {
                    // The measurement is used only for this lookup.
                    if (seekFirst) result = new SecMesPoint(SecMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
                    // If the lookup found nothing, the new point does not receive the measurement,
                    // so a point created by this branch is not tied to the measurement that was
                    // searched.
                    if (!BaseObjects.IsValid(result)) result = new SecMesPoint(number, state);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecMesPoint(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Inserts through BaseObjects.Insert and then saves, following the same Save-then-Close
        /// order as InsertSecMes.
        /// </summary>
        public ObjectState InsertSecMesPoint(SecMesPoint secMesPoint)
        {
            const string method = "<unreadable:57252>";
            Trace(method, new object[] { secMesPoint });
            ObjectState result = null;
            try
            {
                try
                {
                    result = BaseObjects.Insert(m_entity, secMesPoint);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Updates through BaseObjects.Update. Save runs in the finally block even when the update
        /// threw.
        /// </summary>
        public ObjectState UpdateSecMesPoint(SecMesPoint secMesPoint)
        {
            const string method = "<unreadable:57294>";
            Trace(method, new object[] { secMesPoint });
            ObjectState result = null;
            try
            {
                try
                {
                    result = BaseObjects.Update(m_entity, secMesPoint);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Deletes through SecMesPoint.Delete with the same undo point, user, workstation and
        /// options arguments as the other deletes in this class.
        /// </summary>
        public ObjectState DeleteSecMesPoint(SecMesPoint secMesPoint, DateTime undoPoint, string user, string workstation, int options)
        {
            const string method = "<unreadable:57336>";
            Trace(method, new object[] { secMesPoint, undoPoint, user, workstation, options });
            ObjectState result = null;
            try
            {
                try
                {
                    result = SecMesPoint.Delete(m_entity, secMesPoint, undoPoint, user, workstation, options);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                // The ObjectState passed to Save is either the one from Delete or the exception
                // state built in the catch.
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        #endregion SECMESPOINT

        #region SECUDC

        /// <summary>
        /// Runs the SecUdc query with criteria, orderBy, skip and take passed through unchanged,
        /// and wraps the whole result in one SecUdc object.
        /// </summary>
        public SecUdc SECUDCS(string criteria, string orderBy, int skip, int take)
        {
            const string method = "<unreadable:17586>";
            Trace(method, new object[] { criteria, orderBy, skip, take });
            SecUdc result = null;
            try
            {
                try
                {
                    result = new SecUdc(SecUdc.SECUDCS(m_entity, criteria, orderBy, skip, take));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdc(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Looks up a SecUdc by primary key. A failed lookup is reported through an exception-built
        /// SecUdc rather than a thrown exception.
        /// </summary>
        public SecUdc FindSecUdcByPK(Guid pk)
        {
            const string method = "<unreadable:17608>";
            Trace(method, new object[] { pk });
            SecUdc result = null;
            try
            {
                try
                {
                    result = new SecUdc(SecUdc.FindByPK(m_entity, pk));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdc(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Looks up a SecUdc by its description text. The description is passed as given, with no
        /// trimming or null check here.
        /// </summary>
        public SecUdc FindSecUdcByDescription(string description)
        {
            const string method = "<unreadable:17644>";
            Trace(method, new object[] { description });
            SecUdc result = null;
            try
            {
                try
                {
                    result = new SecUdc(SecUdc.FindByDescription(m_entity, description));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdc(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Find-or-create by description. Because the same description is both the lookup key and
        /// the constructor argument, the returned object has that description whether it was found
        /// or newly built.
        /// </summary>
        public SecUdc NewSecUdc1(string description, bool seekFirst)
        {
            const string method = "<unreadable:17698>";
            Trace(method, new object[] { description, seekFirst });
            SecUdc result = null;
            try
            {
                try
                {
                    // When seekFirst is false, the lookup is skipped and result stays null for the
                    // validity check below.
                    if (seekFirst) result = new SecUdc(SecUdc.FindByDescription(m_entity, description));
                    // Building a new SecUdc here does not insert it. A caller that needs it stored
                    // must still call InsertSecUdc.
                    if (!BaseObjects.IsValid(result)) result = new SecUdc(description);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdc(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Wraps an existing Data.EF.SECUDC row in the business SecUdc type.
        /// </summary>
        public SecUdc NewSecUdc2(Data.EF.SECUDC _object)
        {
            const string method = "<unreadable:17726>";
            Trace(method, new object[] { _object });
            SecUdc result = null;
            try
            {
                try
                {
                    result = new SecUdc(_object);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdc(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Inserts the SecUdc through BaseObjects.Insert, then Save and Close run in the finally
        /// block.
        /// </summary>
        public ObjectState InsertSecUdc(SecUdc secUdc)
        {
            const string method = "<unreadable:17754>";
            Trace(method, new object[] { secUdc });
            ObjectState result = null;
            try
            {
                try
                {
                    result = BaseObjects.Insert(m_entity, secUdc);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Updates the SecUdc through BaseObjects.Update, with the same error wrapping and save
        /// order as the other writes.
        /// </summary>
        public ObjectState UpdateSecUdc(SecUdc secUdc)
        {
            const string method = "<unreadable:17786>";
            Trace(method, new object[] { secUdc });
            ObjectState result = null;
            try
            {
                try
                {
                    result = BaseObjects.Update(m_entity, secUdc);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Deletes through the type-specific SecUdc.Delete rather than BaseObjects, passing
        /// undoPoint, user, workstation and options through.
        /// </summary>
        public ObjectState DeleteSecUdc(SecUdc secUdc, DateTime undoPoint, string user, string workstation, int options)
        {
            const string method = "<unreadable:17818>";
            Trace(method, new object[] { secUdc, undoPoint, user, workstation, options });
            ObjectState result = null;
            try
            {
                try
                {
                    result = SecUdc.Delete(m_entity, secUdc, undoPoint, user, workstation, options);
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new ObjectState(ex);
                }
            }
            finally
            {
                Save(ref result);
                Close(method, false);
            }
            return result;
        }

        #endregion SECUDC

        #region SECUDF

        /// <summary>
        /// Runs the SecUdf query with the four query arguments passed through, and wraps the result
        /// in a single SecUdf.
        /// </summary>
        public SecUdf SECUDFS(string criteria, string orderBy, int skip, int take)
        {
            const string method = "<unreadable:17850>";
            Trace(method, new object[] { criteria, orderBy, skip, take });
            SecUdf result = null;
            try
            {
                try
                {
                    // As with the other query methods, nothing is saved here and no Save call
                    // follows.
                    result = new SecUdf(SecUdf.SECUDFS(m_entity, criteria, orderBy, skip, take));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdf(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        /// <summary>
        /// Looks up a SecUdf by primary key. Only query and lookup operations are exposed for
        /// SecUdf in this part of the class.
        /// </summary>
        public SecUdf FindSecUdfByPK(Guid pk)
        {
            const string method = "<unreadable:17872>";
            Trace(method, new object[] { pk });
            SecUdf result = null;
            try
            {
                try
                {
                    result = new SecUdf(SecUdf.FindByPK(m_entity, pk));
                }
                catch (Exception ex)
                {
                    Error(method, ex);
                    result = new SecUdf(ex);
                }
            }
            finally
            {
                Close(method, false);
            }
            return result;
        }

        #endregion SECUDF
    }
}
