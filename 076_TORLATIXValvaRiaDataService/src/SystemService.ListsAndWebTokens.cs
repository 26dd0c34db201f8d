/*
 * Exposes service operations for system columns, system list items, web tokens and web spool
 * entries, all working on the shared entity context m_entity. Every method follows the same
 * envelope. Trace records the method name and arguments, a static helper or BaseObjects does the
 * work inside try, and any exception goes to Error and is turned into a result object that carries
 * it. The finally block always calls Close. Insert, Update and Delete methods also call Save(ref
 * result) before Close, while reads and the New* factories never call Save, so failures reach
 * callers inside the returned object rather than as exceptions from the method body.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        #region SysColumn

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so MethodBase.GetCurrentMethod()
        /// reports this method's name to Trace, Error and Close rather than the name of a caller it
        /// could have been inlined into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSysColumn(SysColumn sysColumn)
        {
            // Tracing happens before any work, so a call that later fails is still logged with the
            // arguments it received.
            Trace(MethodBase.GetCurrentMethod().Name, sysColumn);

            // Starts as null, but both the try path and the catch path assign it, so a result
            // object is always reached before Save and Close.
            ObjectState result = null;

            try
            {
                // BaseObjects.Insert works against the shared m_entity context and returns the
                // ObjectState that is handed to Save below.
                result = BaseObjects.Insert(m_entity, sysColumn);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                // Wrapping the exception in an ObjectState means the failure is returned to the
                // caller as data, and Save in finally still receives a non-null result.
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs in finally, so it is called after both success and a caught exception.
                // Because result is passed by ref, Save can replace the value that this method
                // returns.
                Save(ref result);
                // Close must come after Save, since it is the last step of every method in this
                // class and runs on every path.
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSysColumn(SysColumn sysColumn)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sysColumn);

            ObjectState result = null;

            try
            {
                // Same envelope as InsertSysColumn. Only the BaseObjects call differs, so both
                // Save and Close run in the same order.
                result = BaseObjects.Update(m_entity, sysColumn);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSysColumn(SysColumn sysColumn, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sysColumn, undoPoint, user, workstation, options);

            ObjectState result = null;

            try
            {
                // Deletion goes through the type's own static Delete rather than BaseObjects, and
                // undoPoint, user, workstation and options are passed through unchanged.
                result = SysColumn.Delete(m_entity, sysColumn, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save runs even if Delete threw, with the error ObjectState built in the catch
                // block.
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        #endregion

        #region SysList

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysListItem SYSLISTS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

            SysListItem result = null;

            try
            {
                // The helper's query result is passed to a SysListItem constructor, so the method
                // returns one SysListItem object built from whatever SYSLISTS produced, not the
                // raw query result.
                result = new SysListItem(SysListItem.SYSLISTS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                // On failure the caller still gets a SysListItem, built from the exception, rather
                // than null.
                result = new SysListItem(ex);
            }
            finally
            {
                // Read methods call only Close, with no Save, because nothing in the context was
                // changed here.
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysListItem SysListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem)
        {
            Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take, emptyItem);

            SysListItem result = null;

            try
            {
                // A header item is built from fixed literals and Guid.Empty, and the actual list
                // of types is attached to it on the next line.
                result = new SysListItem("NAME", Guid.Empty, "NAME", "NAME");
                // The helper's return value is cast to object[]. If it is some other type, the
                // cast throws InvalidCastException, which the catch below turns into an error item
                // instead of a partly filled result.
                result.MiscData = ((object[])SysListItem.SysListTypes(m_entity, criteria, orderBy, skip, take, emptyItem));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new SysListItem(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysListItem FindSysListItemByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod().Name, pk);

            SysListItem result = null;

            try
            {
                // The primary-key lookup result is wrapped in a new SysListItem, the same way the
                // list query is wrapped above.
                result = new SysListItem(SysListItem.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new SysListItem(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysListItem FindSysListItemByNameAndVariantAndItemAndOrCaption(string listName, Guid? variant, string item, string caption)
        {
            Trace(MethodBase.GetCurrentMethod().Name, listName, variant, item, caption);

            SysListItem result = null;

            try
            {
                // listName, the optional variant, item and caption are passed to the finder
                // exactly as received.
                result = new SysListItem(SysListItem.FindByNameAndVariantAndItemAndOrCaption(m_entity, listName, variant, item, caption));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new SysListItem(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysListItem NewSysListItem1(string listName, Guid? variant, string item, string caption, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod().Name, listName, variant, item, caption, seekFirst);

            SysListItem result = null;

            try
            {
                // When seekFirst is true, an existing item matching the same four values is looked
                // up first, so calling twice with the same arguments can return the stored item
                // instead of a second new one.
                if (seekFirst)
                    result = new SysListItem(SysListItem.FindByNameAndVariantAndItemAndOrCaption(m_entity, listName, variant, item, caption));

                // With seekFirst false, IsValid receives null here. When the lookup did not yield
                // a valid item, a fresh SysListItem is built from the arguments. This method calls
                // neither Insert nor Save, so storing the item needs a later InsertSysListItem
                // call.
                if (!BaseObjects.IsValid(result))
                    result = new SysListItem(listName, variant, item, caption);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new SysListItem(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysListItem NewSysListItem2(SYSLIST _object)
        {
            Trace(MethodBase.GetCurrentMethod().Name, _object);

            SysListItem result = null;

            try
            {
                // Wraps an existing SYSLIST entity object in the business-layer SysListItem. No
                // query is run against m_entity.
                result = new SysListItem(_object);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new SysListItem(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertSysListItem(SysListItem sysListItem)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sysListItem);

            ObjectState result = null;

            try
            {
                // Same insert envelope as InsertSysColumn, ending with Save then Close in finally.
                result = BaseObjects.Insert(m_entity, sysListItem);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSysListItem(SysListItem sysListItem)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sysListItem);

            ObjectState result = null;

            try
            {
                // Update followed by Save in finally, the same as UpdateSysColumn.
                result = BaseObjects.Update(m_entity, sysListItem);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSysListItem(SysListItem sysListItem, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sysListItem, undoPoint, user, workstation, options);

            ObjectState result = null;

            try
            {
                // Uses SysListItem's own Delete with the undo point, user, workstation and options
                // values, the same way DeleteSysColumn does.
                result = SysListItem.Delete(m_entity, sysListItem, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        #endregion

        #region WebToken

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebToken WEBTOKENS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

            WebToken result = null;

            try
            {
                // The paged query result, built from criteria, orderBy, skip and take, is wrapped
                // in a single WebToken object, the same way SYSLISTS wraps its result.
                result = new WebToken(WebToken.WEBTOKENS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                // Query failures come back as a WebToken built from the exception, so callers
                // cannot rely on a thrown error to detect them.
                result = new WebToken(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebToken FindWebTokenByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod().Name, pk);

            WebToken result = null;

            try
            {
                // Primary-key lookup wrapped in a WebToken. Like the other finders, it calls Close
                // but never Save.
                result = new WebToken(WebToken.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebToken(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebToken FindWebTokenByUserAndLastAccess(Guid user, DateTime? lastAccess)
        {
            Trace(MethodBase.GetCurrentMethod().Name, user, lastAccess);

            WebToken result = null;

            try
            {
                // lastAccess is nullable and is forwarded to the finder as it is, together with
                // the user Guid.
                result = new WebToken(WebToken.FindByUserAndLastAccess(m_entity, user, lastAccess));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebToken(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebToken NewWebToken1(Guid user, DateTime? lastAccess, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod().Name, user, lastAccess, seekFirst);

            WebToken result = null;

            try
            {
                // With seekFirst set, a token for the same user and lastAccess is looked up before
                // a new one is made.
                if (seekFirst)
                    result = new WebToken(WebToken.FindByUserAndLastAccess(m_entity, user, lastAccess));

                // If no valid token was found, or no lookup ran, a new WebToken is built from user
                // and lastAccess. It is not stored here, because no Insert or Save is called.
                if (!BaseObjects.IsValid(result))
                    result = new WebToken(user, lastAccess);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebToken(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebToken NewWebToken2(WEBTOKEN _object)
        {
            Trace(MethodBase.GetCurrentMethod().Name, _object);

            WebToken result = null;

            try
            {
                // Wraps a WEBTOKEN entity object in a business WebToken without touching the
                // context.
                result = new WebToken(_object);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebToken(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertWebToken(WebToken webToken)
        {
            Trace(MethodBase.GetCurrentMethod().Name, webToken);

            ObjectState result = null;

            try
            {
                // Insert through BaseObjects, after which the finally block saves and closes in
                // that order.
                result = BaseObjects.Insert(m_entity, webToken);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateWebToken(WebToken webToken)
        {
            Trace(MethodBase.GetCurrentMethod().Name, webToken);

            ObjectState result = null;

            try
            {
                // Update of the token, with Save called in finally whether or not the update
                // threw.
                result = BaseObjects.Update(m_entity, webToken);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteWebToken(WebToken webToken, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod().Name, webToken, undoPoint, user, workstation, options);

            ObjectState result = null;

            try
            {
                // WebToken's static Delete receives the undo and audit arguments unchanged. Save
                // still runs after a failure, with the error ObjectState.
                result = WebToken.Delete(m_entity, webToken, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        #endregion

        #region WebSpool

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSpool WEBSPOOLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);

            WebSpool result = null;

            try
            {
                // Paged spool query with the same criteria, orderBy, skip and take shape as the
                // other list methods, wrapped in one WebSpool object.
                result = new WebSpool(WebSpool.WEBSPOOLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebSpool(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSpool FindWebSpoolByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod().Name, pk);

            WebSpool result = null;

            try
            {
                // Primary-key lookup of a spool entry, wrapped the same way as FindWebTokenByPK.
                result = new WebSpool(WebSpool.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebSpool(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSpool FindWebSpoolBySessionIDAndOrUserID(Guid sessionID, string userID)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sessionID, userID);

            WebSpool result = null;

            try
            {
                // The session Guid and userID string are both forwarded to the finder, whose name
                // says it matches on the session and/or the user.
                result = new WebSpool(WebSpool.FindBySessionIDAndOrUserID(m_entity, sessionID, userID));
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebSpool(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSpool NewWebSpool1(Guid sessionID, string userID, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod().Name, sessionID, userID, seekFirst);

            WebSpool result = null;

            try
            {
                // When seekFirst is true, an existing spool entry for this session and user is
                // looked up first.
                if (seekFirst)
                    result = new WebSpool(WebSpool.FindBySessionIDAndOrUserID(m_entity, sessionID, userID));

                // Falls back to a new unsaved WebSpool built from sessionID and userID whenever
                // the lookup was skipped or returned something IsValid rejects.
                if (!BaseObjects.IsValid(result))
                    result = new WebSpool(sessionID, userID);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebSpool(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSpool NewWebSpool2(WEBSPOOL _object)
        {
            Trace(MethodBase.GetCurrentMethod().Name, _object);

            WebSpool result = null;

            try
            {
                // Wraps a WEBSPOOL entity object in a business WebSpool. No query is made and
                // nothing is saved.
                result = new WebSpool(_object);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new WebSpool(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertWebSpool(WebSpool webSpool)
        {
            Trace(MethodBase.GetCurrentMethod().Name, webSpool);

            ObjectState result = null;

            try
            {
                // Inserts the spool entry through BaseObjects. Save and Close then run in finally
                // on both the success path and the error path.
                result = BaseObjects.Insert(m_entity, webSpool);
            }
            catch (Exception ex)
            {
                Error(MethodBase.GetCurrentMethod().Name, ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod().Name, false);
            }

            return result;
        }

        #endregion
    }
}
