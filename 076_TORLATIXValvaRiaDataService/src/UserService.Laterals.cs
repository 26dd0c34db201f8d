/*
 * Provides the service operations for lateral sections, lateral connections, lateral history and
 * LsPX records as one part of the partial UserService class. Every operation follows the same
 * pattern. Trace records the method name and arguments, and the work then runs against the shared
 * m_entity context through static members of the business types or BaseObjects. Any exception goes
 * to Error and is wrapped into the returned object, and a finally block calls Close with false.
 * Insert, update and delete operations return an ObjectState and pass it to Save before Close,
 * while lookups and factories return a business object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Common;

using System.ServiceModel;
using System.ServiceModel.Dispatcher;

using TORLATIX.ValvaRia.Data.EF;

using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {

        /// <summary>
        /// NoInlining keeps this method from being folded into its caller, so
        /// MethodInfo.GetCurrentMethod() reports this method's own name to Trace, Error and Close.
        /// Every operation below carries the attribute for the same reason. This operation only
        /// wraps the supplied LS instance in a LateralSection and does no database work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection NewLateralSection2 (LS _object)
        {
            // Trace is called before the try block, so an exception thrown by Trace itself is not
            // caught here, and neither Error nor Close runs for it.
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { _object });

            LateralSection result = null;

            try
            {
                result = new LateralSection(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                // The failure is returned inside a LateralSection built from the exception rather
                // than rethrown, so the caller always receives an object and must inspect it to
                // tell success from failure.
                result = new LateralSection(ex);
            }
            finally
            {
                // Because Close sits in finally, it runs on both the success path and the
                // exception path.
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        /// <summary>
        /// Returns an existing lateral section when asked to and one exists; otherwise it builds a
        /// new one. For example, seekFirst true with a matching project and key returns the stored
        /// record. seekFirst false always falls through to the constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateralSection NewLateralSection3(Guid project, string key, string type, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name,
                new object[] { project, key, type, seekFirst }
            );

            LateralSection lateralSection = null;

            try
            {
                // The lookup is keyed on project and key only, and type plays no part in finding
                // the record.
                if (seekFirst)
                    lateralSection = new LateralSection(LateralSection.FindByProjectAndKey(m_entity, project, key));

                // This check also runs when seekFirst is false, with lateralSection still null.
                // Whenever BaseObjects.IsValid rejects the value, a fresh section is built from
                // key and type, and project is not passed to that constructor.
                if (!BaseObjects.IsValid(lateralSection))
                    lateralSection = new LateralSection(key, type);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                // An exception from either the lookup or the constructor replaces whatever was
                // built so far with an exception-carrying LateralSection.
                lateralSection = new LateralSection(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return lateralSection;
        }

        /// <summary>
        /// Insertion goes through the shared BaseObjects.Insert against m_entity, the same call
        /// used for LsConnection and LsHistory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertLateralSection(LateralSection lateralSection)
        {
            // result is declared before Trace and starts as null, so Save in finally always
            // receives the variable even if the try block never assigns it.
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lateralSection });

            try
            {
                result = BaseObjects.Insert(m_entity, lateralSection);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                // The exception is turned into an ObjectState, so Save below receives a failure
                // state instead of a success state.
                result = new ObjectState(ex);
            }
            finally
            {
                // Save takes result by ref and may replace it, so the value returned is whatever
                // Save leaves there. It runs before Close on both the success and the error path.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLateralSection(LateralSection lateralSection)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lateralSection });

            try
            {
                // Updating uses the generic BaseObjects.Update, unlike deletion, which goes
                // through a type-specific static method.
                result = BaseObjects.Update(m_entity, lateralSection);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        /// <summary>
        /// Deletion forwards undoPoint, user, workstation and options unchanged to
        /// LateralSection.Delete. This method does not check or interpret any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLateralSection(LateralSection lateralSection, DateTime undoPoint, string user, string workstation, int options)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lateralSection, undoPoint, user, workstation, options });

            try
            {
                result = LateralSection.Delete(m_entity, lateralSection, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs here even when Delete threw, because the catch has already replaced
                // result with an exception-based ObjectState.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        // Lateral Connectionstypes

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsConnection LSCS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query: criteria, orderBy, skip and take are handed unchanged to the static
            // LsConnection.LSCS. Its result is then wrapped in a new LsConnection, so validation
            // of those arguments happens only inside that static call.
            LsConnection result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take });

            try
            {
                // The static query result and the wrapper share a type name but not a role. The
                // static call produces the data, and the constructor builds the object returned to
                // the service caller.
                result = new LsConnection(LsConnection.LSCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsConnection(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsConnection FindLsConnectionByPK(Guid pk)
        {
            LsConnection result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { pk });

            try
            {
                // The primary-key lookup result is wrapped in a new LsConnection whether or not a
                // record was found. What an empty match looks like is decided by the constructor.
                result = new LsConnection(LsConnection.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsConnection(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsConnection FindLsConnectionByTypeAndKey(string type, string key)
        {
            LsConnection result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { type, key });

            try
            {
                // Note the argument order: type is passed before key, the reverse of
                // NewLsConnection1's parameter list.
                result = new LsConnection(LsConnection.FindByTypeAndKey(m_entity, type, key));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsConnection(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        /// <summary>
        /// Same seek-then-create pattern as NewLateralSection3, but the lookup uses both type and
        /// key, the same pair the fallback constructor receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsConnection NewLsConnection1(string key, string type, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name,
                new object[] { key, type, seekFirst }
            );

            LsConnection lsConnection = null;

            try
            {
                if (seekFirst)
                    lsConnection = new LsConnection(LsConnection.FindByTypeAndKey(m_entity, type, key));

                // When seekFirst is false, or the lookup result fails BaseObjects.IsValid, a new
                // connection is built from key and type.
                if (!BaseObjects.IsValid(lsConnection))
                    lsConnection = new LsConnection(key, type);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                lsConnection = new LsConnection(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return lsConnection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsConnection NewLsConnection2(LSC _object)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { _object });

            LsConnection result = null;

            try
            {
                // Only wraps the given LSC instance and does no database work. A failure from the
                // constructor becomes an exception-carrying LsConnection.
                result = new LsConnection(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsConnection(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertLsConnection(LsConnection lsConnection)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lsConnection });

            try
            {
                // Uses the shared BaseObjects.Insert, so the insert is applied through m_entity
                // and then handed to Save in finally.
                result = BaseObjects.Insert(m_entity, lsConnection);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs before Close on every path, so any state change Save makes to result
                // is in place before Close runs.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsConnection(LsConnection lsConnection)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lsConnection });

            try
            {
                // Updating goes through BaseObjects.Update. Save in finally runs afterward and
                // receives the resulting ObjectState.
                result = BaseObjects.Update(m_entity, lsConnection);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsConnection(LsConnection lsConnection, DateTime undoPoint, string user, string workstation, int options)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lsConnection, undoPoint, user, workstation, options });

            try
            {
                // The undo point, user, workstation and options go straight to the static
                // LsConnection.Delete, which builds the returned ObjectState.
                result = LsConnection.Delete(m_entity, lsConnection, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        // Lateral History

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory LSHISTS(string criteria, string orderBy, int skip, int take)
        {
            // Paged history query with the same four pass-through arguments as LSCS. The static
            // LsHistory.LSHISTS result is wrapped in a new LsHistory.
            LsHistory result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take });

            try
            {
                result = new LsHistory(LsHistory.LSHISTS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory FindLsHistoryByPK(Guid pk)
        {
            LsHistory result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { pk });

            try
            {
                // The primary-key lookup result is wrapped in a new LsHistory, and any exception
                // becomes an exception-carrying LsHistory instead.
                result = new LsHistory(LsHistory.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory FindLsHistoryByTypeAndDate(string type, DateTime? enteringDate)
        {
            LsHistory result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { type, enteringDate });

            try
            {
                // enteringDate is nullable and is forwarded as is, so a null date reaches
                // FindByTypeAndDate unchanged.
                result = new LsHistory(LsHistory.FindByTypeAndDate(m_entity, type, enteringDate));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory FindLsHistoryByLateralAndTypeAndDate(Guid lateral, string type, DateTime? enteringDate)
        {
            LsHistory result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lateral, type, enteringDate });

            try
            {
                // Adds the lateral Guid to the type-and-date lookup. This is the same call
                // NewLsHistory3 uses for its optional seek.
                result = new LsHistory(LsHistory.FindByLateralAndTypeAndDate(m_entity, lateral, type, enteringDate));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        /// <summary>
        /// Builds a history entry directly from its four values, without any lookup and without a
        /// lateral reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory NewLsHistory1(string shortText, string type, string status, DateTime? enteringDate)
        {
            LsHistory result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { shortText, type, status, enteringDate });

            try
            {
                result = new LsHistory(shortText, type, status, enteringDate);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory NewLsHistory2(LSHIST _object)
        {
            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { _object });

            LsHistory result = null;

            try
            {
                // Only wraps the given LSHIST instance. A constructor failure is returned as an
                // exception-carrying LsHistory.
                result = new LsHistory(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        /// <summary>
        /// Seek-then-create for history entries. lateral, type and enteringDate drive the lookup,
        /// while shortText and status are used only when a new entry has to be built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsHistory NewLsHistory3(Guid lateral, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod().Name,
                new object[] { lateral, shortText, type, status, enteringDate, seekFirst }
            );

            LsHistory lsHistory = null;

            try
            {
                if (seekFirst)
                    lsHistory = new LsHistory(LsHistory.FindByLateralAndTypeAndDate(m_entity, lateral, type, enteringDate));

                // The fallback constructor receives shortText, type, status and enteringDate but
                // not lateral. The lateral Guid therefore affects only which existing record may
                // be returned.
                if (!BaseObjects.IsValid(lsHistory))
                    lsHistory = new LsHistory(shortText, type, status, enteringDate);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                // An exception from the lookup or the constructor discards any partial result and
                // returns an exception-carrying LsHistory.
                lsHistory = new LsHistory(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return lsHistory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertLsHistory(LsHistory lsHistory)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lsHistory });

            try
            {
                // Inserts through the shared BaseObjects.Insert. Save in finally then runs on the
                // success state or the error state.
                result = BaseObjects.Insert(m_entity, lsHistory);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save before Close, as in every write operation in this class, with result passed
                // by ref so Save can change what is returned.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsHistory(LsHistory lsHistory)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lsHistory });

            try
            {
                // Updating goes through BaseObjects.Update, and the resulting ObjectState is
                // passed to Save and then returned.
                result = BaseObjects.Update(m_entity, lsHistory);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsHistory(LsHistory lsHistory, DateTime undoPoint, string user, string workstation, int options)
        {
            ObjectState result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { lsHistory, undoPoint, user, workstation, options });

            try
            {
                // Delete-specific arguments go unchanged to LsHistory.Delete. Unlike Insert and
                // Update, deletion does not use BaseObjects.
                result = LsHistory.Delete(m_entity, lsHistory, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX LSPXS(string criteria, string orderBy, int skip, int take)
        {
            // Paged LsPX query. criteria, orderBy, skip and take pass straight through to the
            // static LsPX.LSPXS, whose result is wrapped in a new LsPX.
            LsPX result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take });

            try
            {
                result = new LsPX(LsPX.LSPXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsPX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX FindLsPXByPK(Guid pk)
        {
            LsPX result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { pk });

            try
            {
                // The primary-key lookup is wrapped in a new LsPX, with the usual
                // exception-to-object fallback in the catch.
                result = new LsPX(LsPX.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsPX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX FindLsPXByObjectAndParticipant(Guid tableDir, Guid record, Guid participant, string asType)
        {
            LsPX result = null;

            Trace(MethodInfo.GetCurrentMethod().Name, new object[] { tableDir, record, participant, asType });

            try
            {
                // The lookup uses four values together: tableDir, record, participant and asType.
                result = new LsPX(LsPX.FindByObjectAndParticipant(m_entity, tableDir, record, participant, asType));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                result = new LsPX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }

        /// <summary>
        /// seekFirst is optional and defaults to false, so callers that omit it always get a
        /// freshly built LsPX without any lookup. Since C# compiles a default value into each call
        /// site, changing the default affects callers only after they are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX NewLsPX1(Guid tableDir, Guid record, Guid participant, string asType, 
            bool seekFirst = false)
        {
            Trace(MethodInfo.GetCurrentMethod().Name,
                new object[] { tableDir, record, participant, asType, seekFirst }
            );

            LsPX lsPX = null;

            try
            {
                if (seekFirst)
                    lsPX = new LsPX(LsPX.FindByObjectAndParticipant(m_entity, tableDir, record, participant, asType));

                // Unlike the other factories, the fallback constructor receives exactly the four
                // values used by the lookup. A new LsPX therefore matches the search it replaces.
                if (!BaseObjects.IsValid(lsPX))
                    lsPX = new LsPX(tableDir, record, participant, asType);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod().Name, ex);
                // On failure the partial result is replaced by an exception-carrying LsPX. Close
                // still runs in finally before this object is returned.
                lsPX = new LsPX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod().Name, false);
            }

            return lsPX;
        }


    }

}
