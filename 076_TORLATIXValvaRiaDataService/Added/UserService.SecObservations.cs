// The user service's operations between NewSecObservation3 (UserService.SectionInspections.cs) and NewSecMes1 (UserService.SectionMeasurements.cs),
// which IUserService declares and no file of the service holds: written like their lateral counterparts.
using System;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        /// <summary>
        /// Adds a SecObservation through BaseObjects.Insert and reports the outcome as an
        /// ObjectState. A failure also comes back as an ObjectState, built from the exception, and
        /// is not thrown to the caller.
        /// </summary>
        public ObjectState InsertSecObservation(SecObservation secObservation)
        {
            // Arguments are traced on entry as an object array in declared order. The Close call
            // in finally pairs with this call even when the body throws.
            Trace("InsertSecObservation", new object[] { secObservation });
            // Either the try or the catch assigns this before the return. The only way out without
            // an ObjectState is an exception raised inside the catch or finally blocks.
            ObjectState retVal = null;
            try
            {
                // m_entity is the field that every operation in this class hands to the business
                // layer. Insert receives it together with the object to add.
                retVal = BaseObjects.Insert(m_entity, secObservation);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here. The caller sees it only through the
                // returned ObjectState.
                Error("InsertSecObservation", ex);
                // ObjectState has a constructor that takes the exception, so a failed insert still
                // yields a non-null ObjectState, and Save then receives it.
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save runs in finally, so it follows both a successful insert and a caught
                // failure, and always before Close. retVal is passed by ref, so whatever Save
                // leaves in it is what the method returns.
                Save(ref retVal);
                Close("InsertSecObservation", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same shape as InsertSecObservation, with BaseObjects.Update in place of Insert. The
        /// save-then-close order in finally is kept.
        /// </summary>
        public ObjectState UpdateSecObservation(SecObservation secObservation)
        {
            Trace("UpdateSecObservation", new object[] { secObservation });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Update(m_entity, secObservation);
            }
            catch (Exception ex)
            {
                Error("UpdateSecObservation", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("UpdateSecObservation", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Deletion goes through SecObservation.Delete instead of BaseObjects. undoPoint, user,
        /// workstation and options are passed on unchanged and are not checked here.
        /// </summary>
        public ObjectState DeleteSecObservation(SecObservation secObservation, DateTime undoPoint, string user, string workstation, int options)
        {
            // The DateTime and int arguments are boxed into the trace array along with the object.
            Trace("DeleteSecObservation", new object[] { secObservation, undoPoint, user, workstation, options });
            ObjectState retVal = null;
            try
            {
                retVal = SecObservation.Delete(m_entity, secObservation, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSecObservation", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                // Save runs after the delete whether Delete returned normally or its exception was
                // caught.
                Save(ref retVal);
                Close("DeleteSecObservation", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Query form. criteria, orderBy, skip and take go to SecObsMM.SECOBSMMS as given, and the
        /// result set that comes back is wrapped in one SecObsMM.
        /// </summary>
        public SecObsMM SECOBSMMS(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECOBSMMS", new object[] { criteria, orderBy, skip, take });
            SecObsMM retVal = null;
            try
            {
                retVal = new SecObsMM(SecObsMM.SECOBSMMS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECOBSMMS", ex);
                // On failure the SecObsMM is built from the exception. Callers get a SecObsMM in
                // both cases and must inspect it to tell a result from an error.
                retVal = new SecObsMM(ex);
            }
            finally
            {
                // Read operations close in finally but never call Save, unlike the Insert, Update
                // and Delete operations.
                Close("SECOBSMMS", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Looks up a SecObsMM by primary key and wraps the result. A failed lookup returns a
        /// SecObsMM built from the exception.
        /// </summary>
        public SecObsMM FindSecObsMMByPK(Guid pk)
        {
            Trace("FindSecObsMMByPK", new object[] { pk });
            SecObsMM retVal = null;
            try
            {
                retVal = new SecObsMM(SecObsMM.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecObsMMByPK", ex);
                retVal = new SecObsMM(ex);
            }
            finally
            {
                Close("FindSecObsMMByPK", false);
            }
            return (retVal);
        }

        public SecObsMM FindSecObsMMByFileName(string fileName)
        {
            Trace("FindSecObsMMByFileName", new object[] { fileName });
            SecObsMM retVal = null;
            try
            {
                // The file name alone is the key here. FindSecObsMMByObservationAndFileName
                // narrows the same search to one observation.
                retVal = new SecObsMM(SecObsMM.FindByFileName(m_entity, fileName));
            }
            catch (Exception ex)
            {
                Error("FindSecObsMMByFileName", ex);
                retVal = new SecObsMM(ex);
            }
            finally
            {
                Close("FindSecObsMMByFileName", false);
            }
            return (retVal);
        }

        public SecObsMM FindSecObsMMByObservationAndFileName(Guid observation, string fileName)
        {
            Trace("FindSecObsMMByObservationAndFileName", new object[] { observation, fileName });
            SecObsMM retVal = null;
            try
            {
                // Both keys go to FindByObservationAndFileName, and NewSecObsMM3 reuses this
                // lookup when seekFirst is true.
                retVal = new SecObsMM(SecObsMM.FindByObservationAndFileName(m_entity, observation, fileName));
            }
            catch (Exception ex)
            {
                Error("FindSecObsMMByObservationAndFileName", ex);
                retVal = new SecObsMM(ex);
            }
            finally
            {
                Close("FindSecObsMMByObservationAndFileName", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Builds a SecObsMM from fileName and type. This method neither inserts nor saves, so
        /// storing the object takes a later InsertSecObsMM call.
        /// </summary>
        public SecObsMM NewSecObsMM1(string fileName, string type)
        {
            Trace("NewSecObsMM1", new object[] { fileName, type });
            SecObsMM retVal = null;
            try
            {
                retVal = new SecObsMM(fileName, type);
            }
            catch (Exception ex)
            {
                Error("NewSecObsMM1", ex);
                retVal = new SecObsMM(ex);
            }
            finally
            {
                Close("NewSecObsMM1", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Wraps a SECOBSMM instance in a SecObsMM. As elsewhere, a constructor failure is logged
        /// and returned as an error-built SecObsMM.
        /// </summary>
        public SecObsMM NewSecObsMM2(SECOBSMM _object)
        {
            Trace("NewSecObsMM2", new object[] { _object });
            SecObsMM retVal = null;
            try
            {
                retVal = new SecObsMM(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecObsMM2", ex);
                retVal = new SecObsMM(ex);
            }
            finally
            {
                Close("NewSecObsMM2", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Find-or-create. With seekFirst true it first looks for an entry matching this
        /// observation and fileName, and it builds a new one only when the lookup result is not
        /// accepted as valid.
        /// </summary>
        public SecObsMM NewSecObsMM3(Guid observation, string fileName, string type, bool seekFirst)
        {
            Trace("NewSecObsMM3", new object[] { observation, fileName, type, seekFirst });
            SecObsMM retVal = null;
            try
            {
                // With seekFirst false no lookup runs, and retVal is still null when it reaches
                // the IsValid check.
                if (seekFirst)
                    retVal = new SecObsMM(SecObsMM.FindByObservationAndFileName(m_entity, observation, fileName));

                // A found object is kept only if IsValid accepts it. Otherwise the result is built
                // from fileName and type, and observation is not passed to it.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecObsMM(fileName, type);
            }
            catch (Exception ex)
            {
                Error("NewSecObsMM3", ex);
                retVal = new SecObsMM(ex);
            }
            finally
            {
                Close("NewSecObsMM3", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Insert for SecObsMM follows the SecObservation insert exactly: BaseObjects.Insert, then
        /// Save and Close in finally.
        /// </summary>
        public ObjectState InsertSecObsMM(SecObsMM secObsMM)
        {
            Trace("InsertSecObsMM", new object[] { secObsMM });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Insert(m_entity, secObsMM);
            }
            catch (Exception ex)
            {
                Error("InsertSecObsMM", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("InsertSecObsMM", false);
            }
            return (retVal);
        }

        public ObjectState UpdateSecObsMM(SecObsMM secObsMM)
        {
            Trace("UpdateSecObsMM", new object[] { secObsMM });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Update(m_entity, secObsMM);
            }
            catch (Exception ex)
            {
                Error("UpdateSecObsMM", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("UpdateSecObsMM", false);
            }
            return (retVal);
        }

        /// <summary>
        /// As with DeleteSecObservation, the type's own static Delete does the removal, and
        /// undoPoint, user, workstation and options pass through untouched.
        /// </summary>
        public ObjectState DeleteSecObsMM(SecObsMM secObsMM, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSecObsMM", new object[] { secObsMM, undoPoint, user, workstation, options });
            ObjectState retVal = null;
            try
            {
                retVal = SecObsMM.Delete(m_entity, secObsMM, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSecObsMM", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("DeleteSecObsMM", false);
            }
            return (retVal);
        }

        /// <summary>
        /// SecObsStat queries mirror the SecObsMM ones. The arguments go to SecObsStat.SECOBSSTATS
        /// unchanged, and the result is wrapped in one SecObsStat.
        /// </summary>
        public SecObsStat SECOBSSTATS(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECOBSSTATS", new object[] { criteria, orderBy, skip, take });
            SecObsStat retVal = null;
            try
            {
                retVal = new SecObsStat(SecObsStat.SECOBSSTATS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECOBSSTATS", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("SECOBSSTATS", false);
            }
            return (retVal);
        }

        public SecObsStat FindSecObsStatByPK(Guid pk)
        {
            Trace("FindSecObsStatByPK", new object[] { pk });
            SecObsStat retVal = null;
            try
            {
                retVal = new SecObsStat(SecObsStat.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecObsStatByPK", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("FindSecObsStatByPK", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Keyed on type alone. FindSecObsStatByObservationAndType adds the observation to the key.
        /// </summary>
        public SecObsStat FindSecObsStatByType(string type)
        {
            Trace("FindSecObsStatByType", new object[] { type });
            SecObsStat retVal = null;
            try
            {
                retVal = new SecObsStat(SecObsStat.FindByType(m_entity, type));
            }
            catch (Exception ex)
            {
                Error("FindSecObsStatByType", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("FindSecObsStatByType", false);
            }
            return (retVal);
        }

        public SecObsStat FindSecObsStatByObservationAndType(Guid observation, string type)
        {
            Trace("FindSecObsStatByObservationAndType", new object[] { observation, type });
            SecObsStat retVal = null;
            try
            {
                retVal = new SecObsStat(SecObsStat.FindByObservationAndType(m_entity, observation, type));
            }
            catch (Exception ex)
            {
                Error("FindSecObsStatByObservationAndType", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("FindSecObsStatByObservationAndType", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Builds a SecObsStat from type only. Inserting it is a separate InsertSecObsStat call.
        /// </summary>
        public SecObsStat NewSecObsStat1(string type)
        {
            Trace("NewSecObsStat1", new object[] { type });
            SecObsStat retVal = null;
            try
            {
                retVal = new SecObsStat(type);
            }
            catch (Exception ex)
            {
                Error("NewSecObsStat1", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("NewSecObsStat1", false);
            }
            return (retVal);
        }

        public SecObsStat NewSecObsStat2(SECOBSSTAT _object)
        {
            Trace("NewSecObsStat2", new object[] { _object });
            SecObsStat retVal = null;
            try
            {
                retVal = new SecObsStat(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecObsStat2", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("NewSecObsStat2", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Same find-or-create rule as NewSecObsMM3, with type as the only key besides observation.
        /// </summary>
        public SecObsStat NewSecObsStat3(Guid observation, string type, bool seekFirst)
        {
            Trace("NewSecObsStat3", new object[] { observation, type, seekFirst });
            SecObsStat retVal = null;
            try
            {
                if (seekFirst)
                    retVal = new SecObsStat(SecObsStat.FindByObservationAndType(m_entity, observation, type));

                // When IsValid rejects retVal, a new SecObsStat is built from type alone, and
                // observation is not carried over.
                if (!BaseObjects.IsValid(retVal))
                    retVal = new SecObsStat(type);
            }
            catch (Exception ex)
            {
                Error("NewSecObsStat3", ex);
                retVal = new SecObsStat(ex);
            }
            finally
            {
                Close("NewSecObsStat3", false);
            }
            return (retVal);
        }

        /// <summary>
        /// Insert, update and delete for SecObsStat repeat the SecObservation pattern, each ending
        /// with Save and then Close in finally.
        /// </summary>
        public ObjectState InsertSecObsStat(SecObsStat secObsStat)
        {
            Trace("InsertSecObsStat", new object[] { secObsStat });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Insert(m_entity, secObsStat);
            }
            catch (Exception ex)
            {
                Error("InsertSecObsStat", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("InsertSecObsStat", false);
            }
            return (retVal);
        }

        public ObjectState UpdateSecObsStat(SecObsStat secObsStat)
        {
            Trace("UpdateSecObsStat", new object[] { secObsStat });
            ObjectState retVal = null;
            try
            {
                retVal = BaseObjects.Update(m_entity, secObsStat);
            }
            catch (Exception ex)
            {
                Error("UpdateSecObsStat", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("UpdateSecObsStat", false);
            }
            return (retVal);
        }

        public ObjectState DeleteSecObsStat(SecObsStat secObsStat, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSecObsStat", new object[] { secObsStat, undoPoint, user, workstation, options });
            ObjectState retVal = null;
            try
            {
                // SecObsStat.Delete receives undoPoint, user, workstation and options unchanged.
                retVal = SecObsStat.Delete(m_entity, secObsStat, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSecObsStat", ex);
                retVal = new ObjectState(ex);
            }
            finally
            {
                Save(ref retVal);
                Close("DeleteSecObsStat", false);
            }
            return (retVal);
        }

        /// <summary>
        /// SecMes queries pass criteria, orderBy, skip and take straight to SecMes.SECMESS and wrap
        /// the result in one SecMes.
        /// </summary>
        public SecMes SECMESS(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECMESS", new object[] { criteria, orderBy, skip, take });
            SecMes retVal = null;
            try
            {
                retVal = new SecMes(SecMes.SECMESS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECMESS", ex);
                retVal = new SecMes(ex);
            }
            finally
            {
                Close("SECMESS", false);
            }
            return (retVal);
        }

        public SecMes FindSecMesByPK(Guid pk)
        {
            Trace("FindSecMesByPK", new object[] { pk });
            SecMes retVal = null;
            try
            {
                // The FindByPK result goes straight into the SecMes constructor. Whatever it
                // returns for an unknown key is wrapped as is.
                retVal = new SecMes(SecMes.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecMesByPK", ex);
                retVal = new SecMes(ex);
            }
            finally
            {
                Close("FindSecMesByPK", false);
            }
            return (retVal);
        }

        /// <summary>
        /// date is nullable and is passed on as given, including null. How a null name, type or
        /// date affects the search is left to FindByNameAndOrTypeAndOrDate.
        /// </summary>
        public SecMes FindSecMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date)
        {
            Trace("FindSecMesByNameAndOrTypeAndOrDate", new object[] { name, type, date });
            SecMes retVal = null;
            try
            {
                retVal = new SecMes(SecMes.FindByNameAndOrTypeAndOrDate(m_entity, name, type, date));
            }
            catch (Exception ex)
            {
                Error("FindSecMesByNameAndOrTypeAndOrDate", ex);
                retVal = new SecMes(ex);
            }
            finally
            {
                Close("FindSecMesByNameAndOrTypeAndOrDate", false);
            }
            return (retVal);
        }

        /// <summary>
        /// The same search with an inspection Guid added ahead of name, type and date. That key is
        /// always passed, since a Guid cannot be null.
        /// </summary>
        public SecMes FindSecMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date)
        {
            Trace("FindSecMesByInspectionAndNameAndOrTypeAndOrDate", new object[] { inspection, name, type, date });
            SecMes retVal = null;
            try
            {
                retVal = new SecMes(SecMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
            }
            catch (Exception ex)
            {
                Error("FindSecMesByInspectionAndNameAndOrTypeAndOrDate", ex);
                retVal = new SecMes(ex);
            }
            finally
            {
                // Close runs in finally here too, so it runs before a SecMes built from an
                // exception is returned.
                Close("FindSecMesByInspectionAndNameAndOrTypeAndOrDate", false);
            }
            return (retVal);
        }
    }
}
