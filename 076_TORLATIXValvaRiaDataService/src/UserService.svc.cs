/*
 * Exposes service operations for node measurement points, sections, section sockets and section
 * history, each passing the shared m_entity context to a static Business method. Every operation
 * has the same shape: Trace records the operation name and arguments, the business call runs
 * inside try, and any exception is logged through Error. The exception is then turned into a
 * result object built from it, or into null for the two short-list methods. Close runs in finally
 * with the same name. Insert, update and delete operations also call Save(ref retValue) in finally
 * before Close, while lookups, listings and the New... builders never call Save.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        //NodeMesPoint
        #region NodeMesPoint

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState UpdateNodeMesPoint(Business.NodeMesPoint nodeMesPoint)
        {
            // The operation name given to Trace, Error and Close is the same literal, so the log
            // entries for one call can be matched by name.
            Trace("UpdateNodeMesPoint", nodeMesPoint);
            // Starts as null and is always reassigned, either by the business call or by the catch
            // block, before finally reads it.
            Business.ObjectState retValue = null;
            try
            {
                // Update goes through the generic BaseObjects helper, while the delete below uses
                // a NodeMesPoint-specific method.
                retValue = Business.BaseObjects.Update(m_entity, nodeMesPoint);
            }
            catch (Exception ex)
            {
                // The exception is logged first and then wrapped in an ObjectState, so it does not
                // leave the try block and the caller gets a result object carrying it.
                Error("UpdateNodeMesPoint", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Save runs on both the success and the failure path, after retValue is set.
                // Because it takes the result by reference, it can replace the object that the
                // return below hands back.
                Save(ref retValue);
                // Close comes after Save, so it is the last step of every call, including failed
                // ones.
                Close("UpdateNodeMesPoint");
            }
            return retValue;
        }

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so each operation
        /// keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState DeleteNodeMesPoint(Business.NodeMesPoint nodeMesPoint, DateTime undoPoint, string user, string workstation, int options)
        {
            // All five arguments, including the undo point, user, workstation and options, go into
            // the trace before the delete runs.
            Trace("DeleteNodeMesPoint", nodeMesPoint, undoPoint, user, workstation, options);
            Business.ObjectState retValue = null;
            try
            {
                // The undo point, user, workstation and options are passed through unchanged to
                // the NodeMesPoint-specific Delete.
                retValue = Business.NodeMesPoint.Delete(m_entity, nodeMesPoint, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteNodeMesPoint", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Runs even when Delete threw, with retValue then holding the wrapped exception.
                Save(ref retValue);
                Close("DeleteNodeMesPoint");
            }
            return retValue;
        }

        #endregion

        //Section
        #region Section

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section SECTIONS(string criteria, string orderBy, int skip, int take)
        {
            // Listing operations take a criteria string, an ordering string and skip/take paging
            // values. For example, skip 20 and take 10 forward exactly those numbers to the
            // business query.
            Trace("SECTIONS", criteria, orderBy, skip, take);
            Business.Section retValue = null;
            try
            {
                // The query result is wrapped in a single Business.Section object rather than
                // returned as an array, so the wrapper carries whatever SECTIONS produced.
                retValue = new Business.Section(Business.Section.SECTIONS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECTIONS", ex);
                // On failure the caller still gets a Section, one built from the exception,
                // instead of null.
                retValue = new Business.Section(ex);
            }
            finally
            {
                // Read operations have no Save step, only Close.
                Close("SECTIONS");
            }
            return retValue;
        }

        /// <summary>
        /// Returns navigator entries for sections with the same criteria, ordering and paging
        /// parameters as SECTIONS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.NavigatorObjects[] SECTIONNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECTIONNavigatorShortList", criteria, orderBy, skip, take);
            Business.NavigatorObjects[] retValue = null;
            try
            {
                // The array comes straight from Business.Section.NavigatorShortList without a
                // wrapper object.
                retValue = Business.Section.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error("SECTIONNavigatorShortList", ex);
                // Unlike the lookups, a failure here yields null, and the exception is recorded
                // only through Error.
                retValue = null;
            }
            finally
            {
                Close("SECTIONNavigatorShortList");
            }
            return retValue;
        }

        /// <summary>
        /// Same shape as the navigator list, but the entries are tree-view objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.TreeViewObjects[] SECTIONTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace("SECTIONTreeViewShortList", criteria, orderBy, skip, take);
            Business.TreeViewObjects[] retValue = null;
            try
            {
                retValue = Business.Section.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error("SECTIONTreeViewShortList", ex);
                // Failure again yields null rather than an error-carrying object.
                retValue = null;
            }
            finally
            {
                Close("SECTIONTreeViewShortList");
            }
            return retValue;
        }

        /// <summary>
        /// Looks a section up by its Guid primary key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section FindSectionByPK(Guid pk)
        {
            Trace("FindSectionByPK", pk);
            Business.Section retValue = null;
            try
            {
                // The FindByPK result is always passed to the Section constructor, so the caller
                // receives a Section wrapper whether or not a match exists.
                retValue = new Business.Section(Business.Section.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSectionByPK", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("FindSectionByPK");
            }
            return retValue;
        }

        /// <summary>
        /// Looks a section up by its string key alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section FindSectionByKey(string key)
        {
            Trace("FindSectionByKey", key);
            Business.Section retValue = null;
            try
            {
                // Same wrapping as the primary-key lookup, with the key string passed unchanged.
                retValue = new Business.Section(Business.Section.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                Error("FindSectionByKey", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("FindSectionByKey");
            }
            return retValue;
        }

        /// <summary>
        /// Narrows the key lookup to one project Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section FindSectionByProjectAndKey(Guid project, string key)
        {
            Trace("FindSectionByProjectAndKey", project, key);
            Business.Section retValue = null;
            try
            {
                // Both the project Guid and the key go to FindByProjectAndKey as given.
                retValue = new Business.Section(Business.Section.FindByProjectAndKey(m_entity, project, key));
            }
            catch (Exception ex)
            {
                Error("FindSectionByProjectAndKey", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("FindSectionByProjectAndKey");
            }
            return retValue;
        }

        /// <summary>
        /// The leg is optional, so this lookup can run with or without it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section FindSectionByProjectAndLegAndKey(Guid project, Guid? leg, string key)
        {
            Trace("FindSectionByProjectAndLegAndKey", project, leg, key);
            Business.Section retValue = null;
            try
            {
                // The nullable leg Guid is converted to a string before the query: a null leg
                // stays null through ?., and a set leg becomes its default Guid text form, for
                // example "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
                retValue = new Business.Section(Business.Section.FindByProjectAndLegAndKey(m_entity, project, leg?.ToString(), key));
            }
            catch (Exception ex)
            {
                Error("FindSectionByProjectAndLegAndKey", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("FindSectionByProjectAndLegAndKey");
            }
            return retValue;
        }

        /// <summary>
        /// Builds a section object from a key and type, optionally reusing an existing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section NewSection1(string key, string type, bool seekFirst)
        {
            Trace("NewSection1", key, type, seekFirst);
            Business.Section retValue = null;
            try
            {
                // Only when seekFirst is true does this look for an existing section with the key;
                // otherwise retValue is still null at the next line.
                if (seekFirst) retValue = new Business.Section(Business.Section.FindByKey(m_entity, key));
                // IsValid decides whether to keep the looked-up section. If it rejects the value,
                // including the null left when seekFirst is false, a fresh Section is built from
                // key and type. No Save runs here, so this step alone writes nothing.
                if (!Business.Section.IsValid(retValue)) retValue = new Business.Section(key, type);
            }
            catch (Exception ex)
            {
                Error("NewSection1", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("NewSection1");
            }
            return retValue;
        }

        /// <summary>
        /// Wraps an EF SECTION entity supplied by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section NewSection2(Data.EF.SECTION _object)
        {
            Trace("NewSection2", _object);
            Business.Section retValue = null;
            try
            {
                // No lookup or database call is made, and the given entity goes straight into the
                // constructor.
                retValue = new Business.Section(_object);
            }
            catch (Exception ex)
            {
                Error("NewSection2", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("NewSection2");
            }
            return retValue;
        }

        /// <summary>
        /// Same find-or-create flow as NewSection1, but the lookup is scoped to a project.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.Section NewSection3(Guid project, string key, string type, bool seekFirst)
        {
            Trace("NewSection3", project, key, type, seekFirst);
            Business.Section retValue = null;
            try
            {
                // With seekFirst true, the existing section is searched by project and key
                // together. The same key in another project is not reused.
                if (seekFirst) retValue = new Business.Section(Business.Section.FindByProjectAndKey(m_entity, project, key));
                // The fallback constructor receives only key and type, the same as NewSection1.
                if (!Business.Section.IsValid(retValue)) retValue = new Business.Section(key, type);
            }
            catch (Exception ex)
            {
                Error("NewSection3", ex);
                retValue = new Business.Section(ex);
            }
            finally
            {
                Close("NewSection3");
            }
            return retValue;
        }

        /// <summary>
        /// Inserts a section and returns the ObjectState from the business layer, or one built from
        /// the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState InsertSection(Business.Section section)
        {
            Trace("InsertSection", section);
            Business.ObjectState retValue = null;
            try
            {
                // Uses the Section-specific Insert, not the generic BaseObjects helper used for
                // sockets.
                retValue = Business.Section.Insert(m_entity, section);
            }
            catch (Exception ex)
            {
                Error("InsertSection", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Save follows the insert in finally, as in all write operations.
                Save(ref retValue);
                Close("InsertSection");
            }
            return retValue;
        }

        /// <summary>
        /// Updates a section through the Section-specific Update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState UpdateSection(Business.Section section)
        {
            Trace("UpdateSection", section);
            Business.ObjectState retValue = null;
            try
            {
                // Section has its own Update, whereas node measurement points and sockets use
                // BaseObjects.Update.
                retValue = Business.Section.Update(m_entity, section);
            }
            catch (Exception ex)
            {
                Error("UpdateSection", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Save runs before Close, on both outcomes.
                Save(ref retValue);
                Close("UpdateSection");
            }
            return retValue;
        }

        /// <summary>
        /// Deletes a section with the same undo and audit parameters as the other deletes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState DeleteSection(Business.Section section, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSection", section, undoPoint, user, workstation, options);
            Business.ObjectState retValue = null;
            try
            {
                // The undo point, user, workstation and options are passed through to
                // Section.Delete unchanged.
                retValue = Business.Section.Delete(m_entity, section, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSection", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // A failed delete still reaches Save, with the wrapped exception as its result.
                Save(ref retValue);
                Close("DeleteSection");
            }
            return retValue;
        }

        #endregion

        //SecSocket
        #region SecSocket

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecSocket SECSOCS(string criteria, string orderBy, int skip, int take)
        {
            // Listing for section sockets, with the same criteria and paging pattern as SECTIONS.
            Trace("SECSOCS", criteria, orderBy, skip, take);
            Business.SecSocket retValue = null;
            try
            {
                // The query result is wrapped in a single SecSocket object.
                retValue = new Business.SecSocket(Business.SecSocket.SECSOCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECSOCS", ex);
                // Failure returns a SecSocket built from the exception.
                retValue = new Business.SecSocket(ex);
            }
            finally
            {
                Close("SECSOCS");
            }
            return retValue;
        }

        /// <summary>
        /// Looks up a section socket by its Guid primary key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecSocket FindSecSocketByPK(Guid pk)
        {
            Trace("FindSecSocketByPK", pk);
            Business.SecSocket retValue = null;
            try
            {
                // The result is wrapped in SecSocket whether or not a record matched.
                retValue = new Business.SecSocket(Business.SecSocket.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecSocketByPK", ex);
                retValue = new Business.SecSocket(ex);
            }
            finally
            {
                Close("FindSecSocketByPK");
            }
            return retValue;
        }

        /// <summary>
        /// Wraps a caller-supplied EF SECSOC entity without querying the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecSocket NewSecSocket2(Data.EF.SECSOC _object)
        {
            Trace("NewSecSocket2", _object);
            Business.SecSocket retValue = null;
            try
            {
                // The entity goes straight into the SecSocket constructor.
                retValue = new Business.SecSocket(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecSocket2", ex);
                retValue = new Business.SecSocket(ex);
            }
            finally
            {
                Close("NewSecSocket2");
            }
            return retValue;
        }

        /// <summary>
        /// Inserts a section socket through the generic insert path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState InsertSecSocket(Business.SecSocket secSocket)
        {
            Trace("InsertSecSocket", secSocket);
            Business.ObjectState retValue = null;
            try
            {
                // Sockets have no type-specific insert call here; the generic BaseObjects.Insert
                // is used.
                retValue = Business.BaseObjects.Insert(m_entity, secSocket);
            }
            catch (Exception ex)
            {
                Error("InsertSecSocket", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Save follows the insert on both success and failure.
                Save(ref retValue);
                Close("InsertSecSocket");
            }
            return retValue;
        }

        /// <summary>
        /// Updates a section socket through the generic update path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState UpdateSecSocket(Business.SecSocket secSocket)
        {
            Trace("UpdateSecSocket", secSocket);
            Business.ObjectState retValue = null;
            try
            {
                // Same generic helper as the node measurement point update.
                retValue = Business.BaseObjects.Update(m_entity, secSocket);
            }
            catch (Exception ex)
            {
                Error("UpdateSecSocket", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Save runs before Close, on both outcomes.
                Save(ref retValue);
                Close("UpdateSecSocket");
            }
            return retValue;
        }

        /// <summary>
        /// Deletes a section socket with undo and audit parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.ObjectState DeleteSecSocket(Business.SecSocket secSocket, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteSecSocket", secSocket, undoPoint, user, workstation, options);
            Business.ObjectState retValue = null;
            try
            {
                // Delete is type-specific even though insert and update for sockets are generic.
                retValue = Business.SecSocket.Delete(m_entity, secSocket, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteSecSocket", ex);
                retValue = new Business.ObjectState(ex);
            }
            finally
            {
                // Save also runs when the delete threw.
                Save(ref retValue);
                Close("DeleteSecSocket");
            }
            return retValue;
        }

        #endregion

        //SecHistory
        #region SecHistory

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecHistory SECHISTS(string criteria, string orderBy, int skip, int take)
        {
            // Listing for section history entries with criteria, ordering and skip/take paging.
            Trace("SECHISTS", criteria, orderBy, skip, take);
            Business.SecHistory retValue = null;
            try
            {
                // The query result is wrapped in one SecHistory object.
                retValue = new Business.SecHistory(Business.SecHistory.SECHISTS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("SECHISTS", ex);
                // Failure returns a SecHistory built from the exception.
                retValue = new Business.SecHistory(ex);
            }
            finally
            {
                Close("SECHISTS");
            }
            return retValue;
        }

        /// <summary>
        /// Looks up a history entry by its Guid primary key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecHistory FindSecHistoryByPK(Guid pk)
        {
            Trace("FindSecHistoryByPK", pk);
            Business.SecHistory retValue = null;
            try
            {
                // The lookup result is always wrapped in SecHistory.
                retValue = new Business.SecHistory(Business.SecHistory.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error("FindSecHistoryByPK", ex);
                retValue = new Business.SecHistory(ex);
            }
            finally
            {
                Close("FindSecHistoryByPK");
            }
            return retValue;
        }

        /// <summary>
        /// Finds a history entry by type and an optional entering date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecHistory FindSecHistoryByTypeAndDate(string type, DateTime? enteringDate)
        {
            Trace("FindSecHistoryByTypeAndDate", type, enteringDate);
            Business.SecHistory retValue = null;
            try
            {
                // enteringDate stays nullable and is passed as given, so a missing date reaches
                // FindByTypeAndDate as null.
                retValue = new Business.SecHistory(Business.SecHistory.FindByTypeAndDate(m_entity, type, enteringDate));
            }
            catch (Exception ex)
            {
                Error("FindSecHistoryByTypeAndDate", ex);
                retValue = new Business.SecHistory(ex);
            }
            finally
            {
                Close("FindSecHistoryByTypeAndDate");
            }
            return retValue;
        }

        /// <summary>
        /// Adds a section Guid to the type and date lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecHistory FindSecHistoryBySectionAndTypeAndDate(Guid section, string type, DateTime? enteringDate)
        {
            Trace("FindSecHistoryBySectionAndTypeAndDate", section, type, enteringDate);
            Business.SecHistory retValue = null;
            try
            {
                // The section, type and nullable date are passed unchanged to the business query.
                retValue = new Business.SecHistory(Business.SecHistory.FindBySectionAndTypeAndDate(m_entity, section, type, enteringDate));
            }
            catch (Exception ex)
            {
                Error("FindSecHistoryBySectionAndTypeAndDate", ex);
                retValue = new Business.SecHistory(ex);
            }
            finally
            {
                Close("FindSecHistoryBySectionAndTypeAndDate");
            }
            return retValue;
        }

        /// <summary>
        /// Builds a history entry from short text, type, status and an optional date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecHistory NewSecHistory1(string shortText, string type, string status, DateTime? enteringDate)
        {
            Trace("NewSecHistory1", shortText, type, status, enteringDate);
            Business.SecHistory retValue = null;
            try
            {
                // Only the constructor runs. Nothing is looked up or saved, so persisting needs a
                // separate call.
                retValue = new Business.SecHistory(shortText, type, status, enteringDate);
            }
            catch (Exception ex)
            {
                Error("NewSecHistory1", ex);
                retValue = new Business.SecHistory(ex);
            }
            finally
            {
                Close("NewSecHistory1");
            }
            return retValue;
        }

        /// <summary>
        /// Wraps a caller-supplied EF SECHIST entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Business.SecHistory NewSecHistory2(Data.EF.SECHIST _object)
        {
            Trace("NewSecHistory2", _object);
            Business.SecHistory retValue = null;
            try
            {
                // No database access here, only construction from the given entity.
                retValue = new Business.SecHistory(_object);
            }
            catch (Exception ex)
            {
                Error("NewSecHistory2", ex);
                retValue = new Business.SecHistory(ex);
            }
            finally
            {
                Close("NewSecHistory2");
            }
            return retValue;
        }

        #endregion
    }
}
