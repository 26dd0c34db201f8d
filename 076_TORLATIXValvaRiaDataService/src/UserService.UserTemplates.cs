/*
 * Exposes create, look-up, insert, update and delete operations for user templates, variants,
 * classes and symbols on the shared service, handing each request to static methods of the
 * business types along with the m_entity context. Every method has the same shape. It calls Trace
 * with the current method and its arguments, then does the business call inside try. On an
 * exception it calls Error and returns a result built from that exception rather than rethrowing
 * it. In finally it calls Close with false. Insert, update and delete also call Save(ref result)
 * just before Close, while the look-up and New methods never call Save, so what they build is
 * persisted only through the matching Insert.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.ServiceModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region User Template

        /// <summary>
        /// NoInlining keeps MethodInfo.GetCurrentMethod reporting this method rather than a caller
        /// it might be inlined into, so Trace, Error and Close receive the right method. The same
        /// reason applies to every attribute of this kind below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserTemplate NewUserTemplate4(SYSTPL _object)
        {
            // Trace receives the raw SYSTPL argument before any conversion, so a failing
            // construction is still preceded by a trace of its input.
            Trace(MethodInfo.GetCurrentMethod(), _object);

            UserTemplate result = null;

            try
            {
                // Wraps the given SYSTPL record in a UserTemplate; there is no query and no Save
                // here, so nothing is written by this call.
                result = new UserTemplate(_object);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                // The exception is turned into a UserTemplate instead of being thrown, so a caller
                // always gets an object back and must inspect it to tell success from failure.
                result = new UserTemplate(exp);
            }

            finally
            {
                // Runs after both the success and the error path; the false argument is passed the
                // same way by every method in this class.
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUserTemplate(UserTemplate userTemplate)
        {
            Trace(MethodInfo.GetCurrentMethod(), userTemplate);

            ObjectState result = null;
            try
            {
                // The shared m_entity context and the template go to the business Insert, and its
                // ObjectState becomes the result unchanged.
                result = UserTemplate.Insert(m_entity, userTemplate);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                // A failed insert still yields an ObjectState, now built from the exception, which
                // the finally block then hands to Save.
                result = new ObjectState(exp);
            }
            finally
            {
                // Save runs in finally, so it sees the result of both a successful insert and a
                // caught failure; passing by ref lets it replace result before it is returned.
                Save(ref result);
                // Close comes after Save, so the method is closed only once the save step for this
                // call has run.
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUserTemplate(UserTemplate userTemplate)
        {
            Trace(MethodInfo.GetCurrentMethod(), userTemplate);

            ObjectState result = null;
            try
            {
                // Same flow as InsertUserTemplate: the business Update decides the ObjectState,
                // and the finally block saves and closes whatever it returned.
                result = UserTemplate.Update(m_entity, userTemplate);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                // An update failure becomes an ObjectState carrying the exception, which is what
                // Save receives below.
                result = new ObjectState(exp);
            }
            finally
            {
                // Save before Close, as in every write method here, and on both outcomes.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUserTemplate(UserTemplate userTemplate, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), userTemplate, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                // undoPoint, user, workstation and options are passed through untouched; this
                // layer neither checks nor interprets them, so their meaning is set by
                // UserTemplate.Delete.
                result = UserTemplate.Delete(m_entity, userTemplate, undoPoint, user, workstation, options);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                // Deletion is followed by Save exactly like insert and update, so a delete is
                // handled through the same save step as the other writes.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        #endregion User Template

        #region User Variant

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant USRVARS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

            UserVariant result = null;
            try
            {
                // The static USRVARS query receives criteria, orderBy, skip and take as given, for
                // example skip 20 and take 10 for a third page of ten, and its result is wrapped
                // in a new UserVariant.
                result = new UserVariant(UserVariant.USRVARS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }
            finally
            {
                // Read methods only close; with no Save call, a query leaves nothing to persist.
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant FindUserVariantByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);

            UserVariant result = null;
            try
            {
                // The primary-key lookup result is wrapped in a fresh UserVariant before being
                // returned, just like the query above.
                result = new UserVariant(UserVariant.FindByPK(m_entity, pk));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant FindUserVariantByDescriptionAndOrKey(string description, string key)
        {
            Trace(MethodInfo.GetCurrentMethod(), description, key);

            UserVariant result = null;
            try
            {
                // Description and key are forwarded as received, so any handling of null or empty
                // values is left to FindByDescriptionAndOrKey.
                result = new UserVariant(UserVariant.FindByDescriptionAndOrKey(m_entity, description, key));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant FindUserVariantByTemplateAndDescriptionAndOrKey(Guid template, string description, string key)
        {
            Trace(MethodInfo.GetCurrentMethod(), template, description, key);

            UserVariant result = null;
            try
            {
                // Same lookup as the previous method with the template Guid added as a further
                // argument to the business query.
                result = new UserVariant(UserVariant.FindByTemplateAndDescriptionAndOrKey(m_entity, template, description, key));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant NewUserVariant1(string description, string key, bool seekFirst=false)
        {
            // seekFirst defaults to false, so a caller that omits it skips the lookup and always
            // gets a freshly constructed variant.
            Trace(MethodInfo.GetCurrentMethod(), description, key, seekFirst);

            UserVariant result = null;
            try
            {
                // With seekFirst true, an existing variant matching description and key is tried
                // first, letting callers reuse rather than duplicate an entry.
                if (seekFirst) result = new UserVariant(UserVariant.FindByDescriptionAndOrKey(m_entity, description, key));
                // When no valid variant came from the lookup, or no lookup ran, a new one is built
                // from description and key; it is only returned, so InsertUserVariant must be
                // called to store it.
                if (!BaseObjects.IsValid(result)) result = new UserVariant(description, key);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant NewUserVariant2(USRVAR _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), _object);

            UserVariant result = null;

            try
            {
                // Wraps an existing USRVAR record without touching the database, matching
                // NewUserTemplate4 and NewUserClass2.
                result = new UserVariant(_object);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }

            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserVariant NewUserVariant3(Guid template, string description, string key, bool seekFirst=false)
        {
            Trace(MethodInfo.GetCurrentMethod(), template, description, key, seekFirst);

            UserVariant result = null;
            try
            {
                // The template narrows the lookup only when seekFirst is true. Otherwise result
                // stays null for the check below, and the new variant is registered under template.
                if (seekFirst) result = new UserVariant(UserVariant.FindByTemplateAndDescriptionAndOrKey(m_entity, template, description, key));
                if (!BaseObjects.IsValid(result))
                {
                    result = new UserVariant(description, key);
                    // The constructor used here takes only description and key, so the template
                    // reference is written onto Data afterwards; a variant found by the lookup
                    // keeps the template it already had.
                    result.Data.VAR_Template_REF = template;
                }
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserVariant(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUserVariant(UserVariant userVariant)
        {
            Trace(MethodInfo.GetCurrentMethod(), userVariant);

            ObjectState result = null;
            try
            {
                // Insert, update and delete for variants follow the template pattern: business
                // call, error wrapped into ObjectState, then Save and Close in finally.
                result = UserVariant.Insert(m_entity, userVariant);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                // Save gets the variant insert result, or the error state from the catch block,
                // and may swap it through ref.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUserVariant(UserVariant userVariant)
        {
            Trace(MethodInfo.GetCurrentMethod(), userVariant);

            ObjectState result = null;
            try
            {
                // The business Update produces the ObjectState, and the finally block saves it
                // even when it came from an exception.
                result = UserVariant.Update(m_entity, userVariant);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUserVariant(UserVariant userVariant, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), userVariant, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                // The undo point, user, workstation and options pass straight through to
                // UserVariant.Delete.
                result = UserVariant.Delete(m_entity, userVariant, undoPoint, user, workstation, options);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                // Deleting a variant is saved the same way as inserting one.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        #endregion User Variant

        #region User Class

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass USRCLASSS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

            UserClass result = null;
            try
            {
                // Paged class query with the same four pass-through arguments as USRVARS, its
                // result wrapped in a new UserClass.
                result = new UserClass(UserClass.USRCLASSS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass FindUserClassByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);

            UserClass result = null;
            try
            {
                // Lookup by primary key, wrapped in a new UserClass; a failure comes back as a
                // UserClass built from the exception.
                result = new UserClass(UserClass.FindByPK(m_entity, pk));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass FindUserClassByKeyAndOrTypeAndOrNumber(string key, string type, decimal? number)
        {
            Trace(MethodInfo.GetCurrentMethod(), key, type, number);

            UserClass result = null;
            try
            {
                result = new UserClass(UserClass.FindByKeyAndOrTypeAndOrNumber(m_entity, key, type, number));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(Guid template, string key, string type, decimal? number)
        {
            Trace(MethodInfo.GetCurrentMethod(), template, key, type, number);

            UserClass result = null;
            try
            {
                // Adds the template Guid to the key, type and number lookup; NewUserClass3 reuses
                // this same call when seekFirst is true.
                result = new UserClass(UserClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass NewUserClass1(string key, string type, decimal number)
        {
            Trace(MethodInfo.GetCurrentMethod(), key, type, number);

            UserClass result = null;
            try
            {
                // Key, type and a non-nullable number go to the constructor, so a number is always
                // supplied, for example 0 rather than null.
                if (!BaseObjects.IsValid(result)) result = new UserClass(key, type, number);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass NewUserClass2(USRCLASS _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), _object);

            UserClass result = null;

            try
            {
                // Wraps an existing USRCLASS record without any query or save.
                result = new UserClass(_object);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }

            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserClass NewUserClass3(Guid template, string key, string type, decimal number, bool seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), template, key, type, number, seekFirst);

            UserClass result = null;
            try
            {
                // The non-nullable number converts implicitly to the decimal? the finder expects,
                // so 5 is passed as a present value 5, never as null.
                if (seekFirst) result = new UserClass(UserClass.FindByTemplateAndKeyAndOrTypeAndOrNumber(m_entity, template, key, type, number));
                // If nothing valid was found or no lookup ran, the four-argument constructor takes
                // the template directly, so no Data assignment is needed as in NewUserVariant3.
                if (!BaseObjects.IsValid(result)) result = new UserClass(template, key, type, number);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserClass(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUserClass(UserClass userClass)
        {
            Trace(MethodInfo.GetCurrentMethod(), userClass);

            ObjectState result = null;
            try
            {
                // Class writes mirror the variant writes: the static business method gets
                // m_entity, and its ObjectState is returned after Save and Close.
                result = UserClass.Insert(m_entity, userClass);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                // Save runs for both outcomes of the class insert, before Close.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUserClass(UserClass userClass)
        {
            Trace(MethodInfo.GetCurrentMethod(), userClass);

            ObjectState result = null;
            try
            {
                // An update error is wrapped into ObjectState just as for inserts, so callers read
                // success and failure from the same type.
                result = UserClass.Update(m_entity, userClass);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUserClass(UserClass userClass, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodInfo.GetCurrentMethod(), userClass, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                // The delete arguments pass through unchanged, as for templates and variants.
                result = UserClass.Delete(m_entity, userClass, undoPoint, user, workstation, options);
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new ObjectState(exp);
            }
            finally
            {
                // Saving in finally covers a delete that threw as well as one that succeeded.
                Save(ref result);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        #endregion User Class

        #region User Symbol

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol USRSYMBOLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

            UserSymbol result = null;
            try
            {
                // Symbols offer only reads in this class: a paged query, a key lookup and an icon
                // lookup, each wrapped in a new UserSymbol.
                result = new UserSymbol(UserSymbol.USRSYMBOLS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserSymbol(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol FindUserSymbolByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), pk);

            UserSymbol result = null;
            try
            {
                // Primary-key lookup for a symbol, wrapped like the other lookups; there is no
                // Save since nothing changes.
                result = new UserSymbol(UserSymbol.FindByPK(m_entity, pk));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserSymbol(exp);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSymbol FindUserSymbolByIconIDAndOrType(string iconID, string type)
        {
            Trace(MethodInfo.GetCurrentMethod(), iconID, type);

            UserSymbol result = null;
            try
            {
                // iconID and type are forwarded as received, so how either one narrows the match
                // is decided by FindByIconIDAndOrType.
                result = new UserSymbol(UserSymbol.FindByIconIDAndOrType(m_entity, iconID, type));
            }
            catch (Exception exp)
            {
                Error(MethodInfo.GetCurrentMethod(), exp);
                result = new UserSymbol(exp);
            }
            finally
            {
                // Closing in finally means the last symbol lookup also closes even when it fails
                // and returns a symbol built from the exception.
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return result;
        }

        #endregion User Symbol
    }
}
