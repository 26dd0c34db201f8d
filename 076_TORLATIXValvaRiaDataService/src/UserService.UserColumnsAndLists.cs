/*
 * Implements the service operations for three kinds of user records (symbols, columns and list
 * items) by passing each call to static methods of the matching business type, together with the
 * m_entity context that every method here shares. Every method has the same shape: Trace records
 * the method and its arguments, the work runs inside try, any exception goes to Error and becomes
 * a result object built from that exception instead of being rethrown, and Close runs in finally.
 * The lookup and New methods return a business object. Insert, Update and Delete return an
 * ObjectState and also call Save in finally before Close. NewUserSymbol3, NewUserColumn3 and
 * NewUserListItem1 can look up an existing record first and build a new one only when that lookup
 * gives nothing IsValid accepts.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region [ USRSYMBOL ]

        // Metodo che restituisce l'oggetto BusinessObject UserSymbol in base ai criteri passati come parametro
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol FindUserSymbolByTemplateAndIconIDAndOrType(System.Guid template, string iconID, string type)
        {
            // The current method is passed so the trace names this operation, and the NoInlining
            // attribute keeps GetCurrentMethod from reporting a caller if the JIT inlined this
            // body; the arguments follow in parameter order.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { template, iconID, type });

            // Every path through try or catch assigns a newly constructed UserSymbol here, so the
            // caller never receives this initial null.
            UserSymbol result = null;

            try
            {
                // The finder runs against m_entity, the context shared by every method in this
                // class, and whatever it returns goes to the UserSymbol constructor; that wrapper
                // is what the caller receives.
                result = new UserSymbol(UserSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failed lookup reaches the client
                // only through the error-carrying object built on the next line.
                Error(MethodInfo.GetCurrentMethod(), e);

                // Success and failure use the same return type, so callers must inspect the
                // returned object instead of catching an exception.
                result = new UserSymbol(e);
            }
            finally
            {
                // Close is in finally, so it runs after both the success path and the catch path,
                // matching the Trace at entry.
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserSymbol sulla base della is Primary Key
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol NewUserSymbol1(string iconID, string type, string key)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { iconID, type, key });

            UserSymbol result = null;

            // This variant takes no template and performs no lookup; iconID, type and key go
            // straight to the constructor.
            try
            {
                if (!UserSymbol.IsValid(result))
                    result = new UserSymbol(iconID, type, key);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserSymbol(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserSymbol sulla base dell'entity Data Model
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol NewUserSymbol2(USRSYMBOL _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });

            UserSymbol result = null;

            try
            {
                // The business object is built from an entity the caller already holds, so
                // m_entity is not used here.
                result = new UserSymbol(_object);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserSymbol(e);
            }
            finally
            {
                // Close runs whether the constructor succeeded or threw.
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserSymbol (opzionalmente prova a cercare un UserSymbol esistente)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol NewUserSymbol3(System.Guid template, string iconID, string type, string key, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { template, iconID, type, key, seekFirst });

            UserSymbol result = null;

            try
            {
                // Only template, iconID and type take part in the search, and key does not. For
                // example, with seekFirst true and a valid match, the found symbol is returned and
                // the key argument has no effect.
                if (seekFirst)
                    result = new UserSymbol(UserSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));

                // When seekFirst is false, result is still null here. A lookup that yields an
                // invalid object is discarded too. The new symbol receives the template as well as
                // iconID, type and key.
                if (!UserSymbol.IsValid(result))
                    result = new UserSymbol(template, iconID, type, key);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserSymbol(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per inserire un nuovo UserSymbol 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUserSymbol(UserSymbol usrSymbol)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { usrSymbol });

            ObjectState result = null;

            try
            {
                // Insert receives the shared context and the client's object, and its ObjectState
                // becomes the value sent back.
                result = UserSymbol.Insert(m_entity, usrSymbol);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save runs in finally on both success and failure, and it takes result by
                // reference, so it can replace the ObjectState returned. The order is Save, then
                // Close.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per modificare l'UserSymbol selezionato 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUserSymbol(UserSymbol usrSymbol)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { usrSymbol });

            ObjectState result = null;

            try
            {
                // Update works through the same m_entity as every other method, and its
                // ObjectState is the starting value that Save below receives.
                result = UserSymbol.Update(m_entity, usrSymbol);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // As in InsertUserSymbol, Save may reassign result, and it runs even after the
                // catch has replaced result with an error state.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per cancellare l'UserSymbol selezionato 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUserSymbol(UserSymbol usrSymbol, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { usrSymbol, undoPoint, user, workstation, options });

            ObjectState result = null;

            try
            {
                // undoPoint, user, workstation and options pass unchanged to the business layer,
                // and this method does not check them.
                result = UserSymbol.Delete(m_entity, usrSymbol, undoPoint, user, workstation, options);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save runs after Delete whether or not Delete threw, so it also receives the
                // error ObjectState from the catch.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        #endregion

        #region [ USRCOL ]

        // Metodo che restituisce l'oggetto BusinessObject UserColumn in base ai criteri passati come parametro
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn USRCOLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });

            UserColumn result = null;

            try
            {
                // criteria, orderBy, skip and take pass through untouched, and the query outcome
                // is wrapped by one UserColumn constructor call, so a single UserColumn carries it
                // back.
                result = new UserColumn(UserColumn.USRCOLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                // A failed query returns a UserColumn built from the exception, not an empty
                // result.
                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce l'oggetto BusinessObject UserColumn in base alla sua is Primary Key
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn FindUserColumnByPK(System.Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });

            UserColumn result = null;

            try
            {
                // The lookup uses the Guid key alone.
                result = new UserColumn(UserColumn.FindByPK(m_entity, pk));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce l'oggetto BusinessObject UserColumn in base ai criteri passati come parametro
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn FindUserColumnByBinding(Nullable<System.Guid> boundTableDir, string boundColumn)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { boundTableDir, boundColumn });

            UserColumn result = null;

            try
            {
                // boundTableDir is nullable and is forwarded as is, so a null value reaches
                // FindByBinding unchanged.
                result = new UserColumn(UserColumn.FindByBinding(m_entity, boundTableDir, boundColumn));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce l'oggetto BusinessObject UserColumn in base alla Primary Key alternativa
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn FindUserColumnByTemplateAndProgViewAndBinding(System.Guid template, System.Guid programView, Nullable<System.Guid> boundTableDir, string boundColumn)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { template, programView, boundTableDir, boundColumn });

            UserColumn result = null;

            try
            {
                // This is the same four-part finder that NewUserColumn3 calls when seekFirst is
                // true.
                result = new UserColumn(UserColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserColumn (variante 1)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn NewUserColumn1(Nullable<System.Guid> boundTableDir, string boundColumn, string caption)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { boundTableDir, boundColumn, caption });

            UserColumn result = null;

            // No template or program view is given in this variant; only the binding and the
            // caption reach the constructor.
            try
            {
                if (!UserColumn.IsValid(result))
                    result = new UserColumn(boundTableDir, boundColumn, caption);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserColumn (variante 2)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn NewUserColumn2(USRCOL _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });

            UserColumn result = null;

            try
            {
                // The object is built from a USRCOL entity the caller supplies, with no query
                // through m_entity.
                result = new UserColumn(_object);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserColumn (variante 3)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserColumn NewUserColumn3(System.Guid template, System.Guid programView, Nullable<System.Guid> boundTableDir, string boundColumn, string caption, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { template, programView, boundTableDir, boundColumn, caption, seekFirst });

            UserColumn result = null;

            try
            {
                // The search uses template, programView, boundTableDir and boundColumn but not
                // caption. For example, with seekFirst true and a valid stored column, that column
                // is returned as found and the caption argument has no effect.
                if (seekFirst)
                    result = new UserColumn(UserColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));

                // result is null here when seekFirst is false, or the looked-up object otherwise;
                // anything IsValid rejects is replaced by a new column built from all five values.
                if (!UserColumn.IsValid(result))
                    result = new UserColumn(template, programView, boundTableDir, boundColumn, caption);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserColumn(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per inserire un nuovo UserColumn 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUserColumn(UserColumn userColumn)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { userColumn });

            ObjectState result = null;

            try
            {
                // The business-layer Insert works on the shared context, and its ObjectState is
                // what Save receives next.
                result = UserColumn.Insert(m_entity, userColumn);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save takes result by reference, so the state returned can differ from the one
                // Insert or the catch produced.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per modificare il UserColumn selezionato 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUserColumn(UserColumn userColumn)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { userColumn });

            ObjectState result = null;

            try
            {
                // Update gets the caller's object unchanged, and any exception from it turns into
                // an error ObjectState below.
                result = UserColumn.Update(m_entity, userColumn);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // The order is the same as the other write methods: Save first, then Close, both
                // in finally.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per cancellare il UserColumn selezionato 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUserColumn(UserColumn userColumn, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { userColumn, undoPoint, user, workstation, options });

            ObjectState result = null;

            try
            {
                // The four audit-style arguments go through as given, next to the context and the
                // column.
                result = UserColumn.Delete(m_entity, userColumn, undoPoint, user, workstation, options);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save runs even when Delete threw, and it then receives the error state built in
                // the catch.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        #endregion

        #region [ USRLIST ]

        // Metodo che restituisce l'oggetto BusinessObject UserListItem in base ai criteri passati come parametro
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserListItem USRLISTS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });

            UserListItem result = null;

            try
            {
                // Same pass-through as USRCOLS: the four query arguments go unchanged to the
                // business layer, and one UserListItem wraps the outcome.
                result = new UserListItem(UserListItem.USRLISTS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserListItem(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce l'oggetto BusinessObject UserListItem in base ai criteri passati come parametro
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserListItem UserListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take, emptyItem });

            UserListItem result = null;

            try
            {
                // A container item is built first from fixed values, and the list types go into
                // its MiscData on the next line instead of being wrapped by a constructor.
                result = new UserListItem("List", Guid.Empty, "List", "List");
                // The cast to object[] throws InvalidCastException if UserListTypes returns
                // anything else; the catch then discards the container and returns an error item.
                // emptyItem is forwarded unchanged.
                result.MiscData = (object[])UserListItem.UserListTypes(m_entity, criteria, orderBy, skip, take, emptyItem);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                // On any failure the caller gets this error item, not the partly filled container.
                result = new UserListItem(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce l'oggetto BusinessObject UserListItem in base alla sua is Primary Key
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserListItem FindUserListItemByPK(System.Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });

            UserListItem result = null;

            try
            {
                // The lookup uses the Guid key alone, through the shared context.
                result = new UserListItem(UserListItem.FindByPK(m_entity, pk));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserListItem(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce l'oggetto BusinessObject UserListItem in base alla sua is Primary Key alternativa
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserListItem FindUserListItemByNameAndVariantAndItemAndOrCaption(string listName, Nullable<System.Guid> variant, string item, string caption)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { listName, variant, item, caption });

            UserListItem result = null;

            try
            {
                // caption is one of the search values here, together with the list name, the
                // nullable variant and the item.
                result = new UserListItem(UserListItem.FindByNameAndVariantAndItemAndOrCaption(m_entity, listName, variant, item, caption));
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserListItem(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserListItem (opzionalmente prova a cercare un UserListItem esistente)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserListItem NewUserListItem1(string listName, Nullable<System.Guid> variant, string item, string caption, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { listName, variant, item, caption, seekFirst });

            UserListItem result = null;

            try
            {
                // Unlike the symbol and column variants, every input, caption included, feeds both
                // the lookup and any new item built below.
                if (seekFirst)
                    result = new UserListItem(UserListItem.FindByNameAndVariantAndItemAndOrCaption(m_entity, listName, variant, item, caption));

                // result is null when seekFirst is false; a looked-up item that IsValid rejects is
                // also replaced by a new one from the same four values.
                if (!UserListItem.IsValid(result))
                    result = new UserListItem(listName, variant, item, caption);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserListItem(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo che restituisce una nuova istanza dell'oggetto BusinessObject UserListItem sulla base dell'entity Data Model
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserListItem NewUserListItem2(USRLIST _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });

            UserListItem result = null;

            try
            {
                // The item is built from a USRLIST entity the caller supplies, and m_entity is not
                // used.
                result = new UserListItem(_object);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new UserListItem(e);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per inserire un nuovo UserListItem 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUserListItem(UserListItem userListItem)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { userListItem });

            ObjectState result = null;

            try
            {
                // Insert receives the shared context and the client's item, and its ObjectState is
                // passed to Save by reference below.
                result = UserListItem.Insert(m_entity, userListItem);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save runs on both the success and the failure path, before Close, and it may
                // reassign the state returned.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per modificare il UserListItem selezionato 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUserListItem(UserListItem userListItem)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { userListItem });

            ObjectState result = null;

            try
            {
                // Any exception from Update becomes an ObjectState in the catch and still goes
                // through Save.
                result = UserListItem.Update(m_entity, userListItem);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save comes first and Close second in finally, matching the other write
                // operations.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        // Metodo utilizzato in fase di SUBMIT per cancellare il UserListItem selezionato 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUserListItem(UserListItem userListItem, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { userListItem, undoPoint, user, workstation, options });

            ObjectState result = null;

            try
            {
                // undoPoint, user, workstation and options go to the business layer unchanged,
                // along with the item and context.
                result = UserListItem.Delete(m_entity, userListItem, undoPoint, user, workstation, options);
            }
            catch (Exception e)
            {
                Error(MethodInfo.GetCurrentMethod(), e);

                result = new ObjectState(e);
            }
            finally
            {
                // Save runs after Delete whether or not Delete threw, so it may receive either the
                // delete result or the error state from the catch.
                Save(ref result);

                Close(MethodInfo.GetCurrentMethod());
            }

            return result;
        }

        #endregion
    }
}
