using System;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Class to interact with database across user tables
    /// Contains constructors that return business objects
    /// </summary>
    public partial class UserDatabase : Database, IDisposable
    {
        #region UserClass

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserClass NewUserClass(USRCLASS obj)
        {
            // Every wrapper in this class follows the same order: build the object, take its
            // state, install callbacks, and on any exception store that exception as the state.
            // DetectError runs last on both paths.
            UserClass myobj = null;
            try
            {
                myobj = new UserClass(obj);
                // The success state is not set here. It comes from the wrapper's own ObjectState,
                // so whatever its constructor recorded is what the caller sees.
                CurrentState = myobj.ObjectState;
                // Callbacks are installed after the state is taken. If this throws, the catch
                // replaces CurrentState with the exception, but myobj is already assigned and is
                // still returned.
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                // On an exception before myobj is assigned, the method returns null. The exception
                // is kept only in CurrentState, so callers must check the state rather than expect
                // a throw.
                CurrentState = new ObjectState(ex);

            }

            // Runs after CurrentState has been set on either path. It receives the method name and
            // the arguments of this call.
            DetectError("NewUserClass()", obj);
            return myobj;

        }


        /// <summary>
        /// Create a new business object, else sometimes find an existing one
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="type">Type</param>
        /// <param name="number">Number</param>
        /// <param name="template">Template</param>
        /// <param name="seekFirst">Whether to seek first. False means the function will create a new object regardless of previous existing versions</param>
        /// <returns></returns>
        private UserClass NewUserClass(string key, string type, decimal number, Guid template, bool seekFirst)
        {
            // Forwards to the template-first overload with the arguments reordered to fit its
            // signature. Key and type are both strings, so swapping them here would still compile
            // and bind silently.
            return NewUserClass(template, key, type, number, seekFirst);
        }

        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserClass Cast(USRCLASS obj)
        {
            // Has no logic of its own. It shares the state and error handling of
            // NewUserClass(obj).
            return NewUserClass(obj);
        }

        #endregion

        #region user symbol

        /// <summary>
        /// Finds object(s) related to those in table,USRSYMBOLS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRSYMBOL[] USRSYMBOLS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRSYMBOL[] myobj = null;
            try
            {
                // Criteria, ordering, skip and take are passed through unchanged, and the query
                // runs against the same m_entity context used by every call on this instance.
                myobj = UserSymbol.USRSYMBOLS(m_entity, criteria, orderBy, skip, take);
                // The success state carries the number of rows. For example, 12 matching symbols
                // gives ObjectState(true, 12). If the query returns null, reading Length throws
                // and the call is recorded as a failure.
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRSYMBOLS()", criteria, orderBy, skip, take);
            // After a failure this is null, not an empty array, so callers must test for null
            // before using Length.
            return myobj;

        }

        /// <summary>
        /// getworkingtemplate newer version with custom queries
        /// </summary>
        /// <param name="template"></param>
        /// <param name="systemDatabase"></param>
        /// <returns></returns>
        public USRSYMBOL[] GetWorkingSymbols(Guid template, SystemDatabase systemDatabase, string symbolType = null)
        {
            // Has no try/catch. CurrentState is not updated by this call, and any exception from
            // systemDatabase, including calling it on a null reference, reaches the caller.
            return systemDatabase.GetWorkingSymbols(template, this, symbolType);
        }

        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserSymbol FindUserSymbolByPK(Guid pk)
        {
            UserSymbol myobj = null;
            try
            {

                // Whatever FindByPK returns goes straight into the wrapper. Whether a missing row
                // counts as an error is decided by the wrapper's ObjectState, which then becomes
                // CurrentState.
                myobj = new UserSymbol(UserSymbol.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserSymbolByPK()", pk);
            return myobj;


        }
        /// <summary>
        /// Find an object by unique index 
        /// </summary>
        /// <param name="iconID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public UserSymbol FindUserSymbolByIconIDAndOrType(string iconID, string type)
        {
            UserSymbol myobj = null;
            try
            {

                // Both iconID and type are passed to the lookup as given. The wrapper's state
                // decides success, in the same way as the key lookup.
                myobj = new UserSymbol(UserSymbol.FindByIconIDAndOrType(m_entity, iconID, type));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserSymbolByIconIDAndOrType()", iconID, type);
            return myobj;


        }
        /// <summary>
        /// Find an object by unique index 
        /// </summary>
        /// <param name="template"></param>
        /// <param name="iconID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public UserSymbol FindUserSymbolByTemplateAndIconIDAndOrType(Guid template, string iconID, string type)
        {
            UserSymbol myobj = null;
            try
            {

                // The template narrows the lookup to one template. The same lookup is used by
                // NewUserSymbol when seekFirst is true, so both find the same record.
                myobj = new UserSymbol(UserSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserSymbolByTemplateAndIconIDAndOrType()", template, iconID, type);
            return myobj;


        }


        /// <summary>
        /// See UserTemplate.NewUserSymbol
        /// </summary>
        /// <param name="key">Key</param>
        public UserSymbol NewUserSymbol(string iconID = "New Symbol", string type = "UKN", string key = null)
        {
            // Starts as null so that DetectDeleted is always given a defined value.
            UserSymbol myobj = null;
            try
            {
                // A new symbol is built only when DetectDeleted returns false. This overload runs
                // no lookup first, so no stored symbol is picked up here.
                if (!DetectDeleted("NewUserSymbol()", myobj))
                {
                    myobj = new UserSymbol(iconID, type, key);
                }
                // If myobj is still null at this point, reading ObjectState throws. The catch then
                // records that exception, and the caller gets null with an error state.
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserSymbol()", iconID, type, key);
            return myobj;
        }

        /// <summary>
        /// See UserTemplate.NewUserSymbol
        /// </summary>
        /// <param name="key">Key</param>
        public UserSymbol NewUserSymbol(Guid template, string iconID = "New Symbol.bmp", string type = "UKN", string key = null, bool seekFirst = false)
        {
            // The default iconID here is "New Symbol.bmp", while the overload without a template
            // defaults to "New Symbol". Leaving out iconID therefore gives different values
            // depending on which overload is called.
            UserSymbol myobj = null;
            try
            {
                // With seekFirst, the stored match is wrapped first so that DetectDeleted can
                // decide whether to keep it. With seekFirst false, myobj is still null when
                // DetectDeleted runs.
                if (seekFirst)
                {
                    myobj = new UserSymbol(UserSymbol.FindByTemplateAndIconIDAndOrType(m_entity, template, iconID, type));
                }
                // A fresh symbol built from the same arguments replaces the wrapped lookup result
                // only when DetectDeleted returns false. When it returns true, the wrapped result
                // is what the caller receives.
                if (!DetectDeleted("NewUserSymbol()", myobj))
                {
                    myobj = new UserSymbol(template, iconID, type, key);
                }
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserSymbol()", template, iconID, type, key, seekFirst);
            return myobj;
        }

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserSymbol NewUserSymbol(USRSYMBOL obj)
        {
            UserSymbol myobj = null;
            try
            {
                myobj = new UserSymbol(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserSymbol()", obj);
            return myobj;

        }


        /// <summary>
        /// Create a new business object, else sometimes find an existing one
        /// </summary>
        /// <param name="iconID">Icon ID</param>
        /// <param name="type">Type</param>
        /// <param name="key">Key</param>
        /// <param name="template">Template</param>
        /// <param name="seekFirst">Whether to seek first. False means the function will create a new object regardless of previous existing versions</param>
        /// <returns></returns>
        public UserSymbol NewUserSymbol(string iconID, string type, string key, Guid template, bool seekFirst)
        {
            // Forwards to the template-first overload. The string arguments keep the same order
            // there, and swapping iconID and type would not be caught by the compiler.
            return NewUserSymbol(template, iconID, type, key, seekFirst);
        }

        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserSymbol Cast(USRSYMBOL obj)
        {
            return NewUserSymbol(obj);
        }

        #endregion

        #region user column

        /// <summary>
        /// Finds object(s) related to those in table,USRCOLS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRCOL[] USRCOLS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRCOL[] myobj = null;
            try
            {
                // Same rules as USRSYMBOLS: the state carries the row count, and after a failure
                // the return value is null.
                myobj = UserColumn.USRCOLS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRCOLS()", criteria, orderBy, skip, take);
            return myobj;

        }

        /// <summary>
        /// getworkingtemplate newer version with custom queries
        /// </summary>
        /// <param name="template"></param>
        /// <param name="systemDatabase"></param>
        /// <returns></returns>
        public USRCOL[] GetWorkingTemplate(Guid template, Guid? progView, SystemDatabase systemDatabase, bool evalProgViewType = false)
        {
            // Delegates to systemDatabase with this instance passed along. No state is recorded
            // here, and exceptions are not caught.
            return systemDatabase.GetWorkingTemplate(template, progView, this, evalProgViewType);
        }

        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserColumn FindUserColumnByPK(Guid pk)
        {
            UserColumn myobj = null;
            try
            {

                // A missing or failed column lookup shows up through the wrapper's ObjectState,
                // not as an exception from this method.
                myobj = new UserColumn(UserColumn.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserColumnByPK()", pk);
            return myobj;


        }
        /// <summary>
        /// Find an object by unique index 
        /// </summary>
        /// <param name="boundTableDir"></param>
        /// <param name="boundColumn"></param>
        /// <returns></returns>
        public UserColumn FindUserColumnByBinding(Guid? boundTableDir, string boundColumn)
        {
            UserColumn myobj = null;
            try
            {

                // boundTableDir may be null. It is passed to the lookup as it is.
                myobj = new UserColumn(UserColumn.FindByBinding(m_entity, boundTableDir, boundColumn));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserColumnByBinding()", boundTableDir, boundColumn);
            return myobj;


        }
        /// <summary>
        /// Find an object by unique index 
        /// </summary>
        /// <param name="template"></param>
        /// <param name="programView"></param>
        /// <param name="boundTableDir"></param>
        /// <param name="boundColumn"></param>
        /// <returns></returns>
        public UserColumn FindUserColumnByTemplateAndProgViewAndBinding(Guid template, Guid programView, Guid? boundTableDir, string boundColumn)
        {
            UserColumn myobj = null;
            try
            {
                // This is the same lookup used by NewUserColumn with seekFirst, so a record found
                // here is the one that call would reuse.
                myobj = new UserColumn(UserColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserColumnByTemplateAndProgViewAndBinding()", template, programView, boundTableDir, boundColumn);
            return myobj;
        }

        /// <summary>
        /// Create a new user column
        /// </summary>
        /// <param name="boundTableDir">Bound Table Dir</param>
        /// <param name="boundColumn">Bound Column</param>
        public UserColumn NewUserColumn(Guid? boundTableDir = null, string boundColumn = null, string caption = "New Column")
        {
            UserColumn myobj = null;
            try
            {
                // All three arguments may take their defaults. A column with no binding and the
                // caption "New Column" is then built.
                myobj = new UserColumn(boundTableDir, boundColumn, caption);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColumn()", boundTableDir, boundColumn, caption);
            return myobj;
        }

        /// <summary>
        /// Create a new user column, else sometimes find an existing one
        /// </summary>
        /// <param name="boundTableDir">Bound Table Dir</param>
        /// <param name="boundColumn">Bound Column</param>
        public UserColumn NewUserColumn(Guid template, Guid programView, Guid? boundTableDir, string boundColumn, string caption = "New Column", bool seekFirst = false)
        {
            UserColumn myobj = null;
            try
            {
                // Same seek-then-decide order as the symbol overload: the stored column for this
                // template, program view and binding is wrapped before DetectDeleted is asked.
                if (seekFirst)
                {
                    myobj = new UserColumn(UserColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
                }
                // When this is false, a new column replaces any wrapped match. The caption is used
                // only for that new column; a found column keeps its stored values.
                if (!DetectDeleted("NewUserColumn()", myobj))
                {
                    myobj = new UserColumn(template, programView, boundTableDir, boundColumn, caption);
                }
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);


            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColumn()", template, programView, boundTableDir, boundColumn, caption, seekFirst);
            return myobj;
        }

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserColumn NewUserColumn(USRCOL obj)
        {
            UserColumn myobj = null;
            try
            {
                myobj = new UserColumn(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColumn()", obj);
            return myobj;

        }


        /// <summary>
        /// Create a new business object, else sometimes find an existing one
        /// </summary>
        /// <param name="boundTableDir">Bound Table Dir</param>
        /// <param name="boundColumn">Bound Column</param>
        /// <param name="caption">Caption</param>
        /// <param name="template">Template</param>
        /// <param name="programView">Program View</param>
        /// <param name="seekFirst">Whether to seek first. False means the function will create a new object regardless of previous existing versions</param>
        /// <returns></returns>
        private UserColumn NewUserColumn(Guid? boundTableDir, string boundColumn, string caption, Guid template, Guid programView, bool seekFirst)
        {
            // This private overload repeats the body of the public template-first overload with
            // the parameters in another order. An edit to one needs the same edit to the other, or
            // the two paths will stop giving the same result.
            UserColumn myobj = null;
            try
            {
                if (seekFirst)
                {
                    myobj = new UserColumn(UserColumn.FindByTemplateAndProgViewAndBinding(m_entity, template, programView, boundTableDir, boundColumn));
                }
                // Same rule as the public overload: a new column is built only when DetectDeleted
                // returns false.
                if (!DetectDeleted("NewUserColumn()", myobj))
                {
                    myobj = new UserColumn(template, programView, boundTableDir, boundColumn, caption);
                }
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);


            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColumn()", boundTableDir, boundColumn, caption, template, programView, seekFirst);
            return myobj;
        }

        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserColumn Cast(USRCOL obj)
        {
            return NewUserColumn(obj);
        }

        #endregion

        #region user col ext

        /// <summary>
        /// Finds object(s) related to those in table,USRCOLEXTS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRCOLEXT[] USRCOLEXTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRCOLEXT[] myobj = null;
            try
            {
                // The success count is the length of the returned array. A failure leaves
                // CurrentState holding the exception and returns null.
                myobj = UserColExt.USRCOLEXTS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRCOLEXTS()", criteria, orderBy, skip, take);
            return myobj;

        }
        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserColExt FindUserColExtByPK(Guid pk)
        {
            UserColExt myobj = null;
            try
            {

                myobj = new UserColExt(UserColExt.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserColExtByPK()", pk);
            return myobj;


        }

        /// <summary>
        /// See UserColumn.NewUserColExt
        /// </summary>
        ///  <param name="column">Column</param>
        /// <param name="type">Type</param>
        public UserColExt NewUserColExt(Guid column, string type = "UKN")
        {
            UserColExt myobj = null;
            try
            {
                // type defaults to "UKN" when not given. The column key is passed as it is.
                myobj = new UserColExt(column, type);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColExt()", column, type);
            return myobj;
        }

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserColExt NewUserColExt(USRCOLEXT obj)
        {
            UserColExt myobj = null;
            try
            {
                myobj = new UserColExt(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColExt()", obj);
            return myobj;

        }


        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserColExt Cast(USRCOLEXT obj)
        {
            return NewUserColExt(obj);
        }

        #endregion

        #region user column conditions

        /// <summary>
        /// Finds object(s) related to those in table,USRCOLCONDS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRCOLCOND[] USRCOLCONDS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRCOLCOND[] myobj = null;
            try
            {
                // Same pattern as the other table readers: the count goes into the state, and a
                // failure gives null.
                myobj = UserColCond.USRCOLCONDS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRCOLCONDS()", criteria, orderBy, skip, take);
            return myobj;

        }
        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserColCond FindUserColCondByPK(Guid pk)
        {
            UserColCond myobj = null;
            try
            {

                myobj = new UserColCond(UserColCond.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserColCondByPK()", pk);
            return myobj;


        }

        /// <summary>
        /// See UserColExt.NewUserColCond
        /// </summary>
        public UserColCond NewUserColCond(Guid extension)
        {
            UserColCond myobj = null;
            try
            {
                // The extension key is the only input. A new condition is always built, with no
                // lookup first.
                myobj = new UserColCond(extension);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColCond()", extension);
            return myobj;
        }

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserColCond NewUserColCond(USRCOLCOND obj)
        {
            UserColCond myobj = null;
            try
            {
                myobj = new UserColCond(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserColCond()", obj);
            return myobj;

        }


        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserColCond Cast(USRCOLCOND obj)
        {
            return NewUserColCond(obj);
        }

        #endregion

        #region user list items

        /// <summary>
        /// Finds object(s) related to those in table,USRLISTS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRLIST[] USRLISTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRLIST[] myobj = null;
            try
            {
                // The count in the success state equals the number of list rows returned after
                // skip and take are applied by UserListItem.USRLISTS.
                myobj = UserListItem.USRLISTS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRLISTS()", criteria, orderBy, skip, take);
            return myobj;

        }

        /// <summary>
        /// Reads distinct list types in set.
        /// Uses the supplied options for filtering and final sorting.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public string[] UserListItemTypes(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
        {
            string[] myobj = null;
            try
            {
                // emptyItem is passed through to UserListTypes. The count in the state is the
                // length of whatever array it returns.
                myobj = UserListItem.UserListTypes(m_entity, criteria, orderBy, skip, take, emptyItem);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("UserListItemTypes()", criteria, orderBy, skip, take, emptyItem);
            // Null after a failure, so callers that bind this to a list must check it first.
            return myobj;
          
        }


        /// <summary>
        /// Wrappper method that calls SystemDatabase.GetWorkingList
        /// </summary>
        /// <param name="systemDatabase"></param>
        /// <returns></returns>
        public USRLIST[] GetWorkingList(string listName, SystemDatabase systemDatabase, Guid? variant = null)
        {
            // A thin wrapper over SystemDatabase.GetWorkingList that passes this instance. It
            // records no state and lets exceptions through.
            return systemDatabase.GetWorkingList(listName, this, variant);
        }

        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserListItem FindUserListItemByPK(Guid pk)
        {
            UserListItem myobj = null;
            try
            {

                // The result of the key lookup is wrapped as it is. The wrapper's state tells
                // whether a row was found.
                myobj = new UserListItem(UserListItem.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserListItemByPK()", pk);
            return myobj;


        }
        /// <summary>
        /// Find an object by unique index 
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="variant"></param>
        /// <param name="item"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public UserListItem FindUserListItemByNameAndVariantAndItemAndOrCaption(string listName, Guid? variant, string item, string caption)
        {
            UserListItem myobj = null;
            try
            {

                // variant may be null. Item and caption are passed to the lookup unchanged.
                myobj = new UserListItem(UserListItem.FindByNameAndVariantAndItemAndOrCaption(m_entity, listName, variant, item, caption));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserListItemByNameAndVariantAndItemAndOrCaption()", listName, variant, item, caption);
            return myobj;


        }

        /// <summary>
        /// Create a new business object, else sometimes find an existing one
        /// </summary>
        /// <param name="listName">List Name</param>
        /// <param name="variant">Variant</param>
        /// <param name="item">Item</param>
        /// <param name="caption">Caption</param>
        /// <param name="seekFirst">Whether to seek first. False means the function will create a new object regardless of previous existing versions</param>
        /// <returns></returns>
        public UserListItem NewUserListItem(string listName = "New List", Guid? variant = null, string item = null, string caption = "New List Item", bool seekFirst = false)
        {
            UserListItem myobj = null;
            try
            {
                // The lookup uses all four values, including caption. A different caption can
                // therefore miss an item that shares name, variant and item.
                if (seekFirst)
                {
                    myobj = new UserListItem(UserListItem.FindByNameAndVariantAndItemAndOrCaption(m_entity, listName, variant, item, caption));
                }
                // When this is false, a new list item replaces the wrapped match. When it is true,
                // the match found by the lookup is returned.
                if (!DetectDeleted("NewUserListItem()", myobj))
                {
                    // Built from the same four values that were used for the lookup, so a later
                    // seek with those values can find this item.
                    myobj = new UserListItem(listName, variant, item, caption);
                }
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserListItem()", listName, variant, item, caption, seekFirst);
            return myobj;


        }

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserListItem NewUserListItem(USRLIST obj)
        {
            UserListItem myobj = null;
            try
            {
                myobj = new UserListItem(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserListItem()", obj);
            return myobj;

        }



        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserListItem Cast(USRLIST obj)
        {
            return NewUserListItem(obj);
        }

        #endregion

        #region user trash

        /// <summary>
        /// Finds object(s) related to those in table,USRTRASHS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRTRASH[] USRTRASHS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRTRASH[] myobj = null;
            try
            {
                // Same reader pattern: success carries the row count, and failure stores the
                // exception and returns null.
                myobj = UserTrash.USRTRASHS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRTRASHS()", criteria, orderBy, skip, take);
            return myobj;

        }

        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserTrash FindUserTrashByPK(Guid pk)
        {
            UserTrash myobj = null;
            try
            {

                // A missing trash entry is reported through the wrapper's state, not by a throw
                // from this method.
                myobj = new UserTrash(UserTrash.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserTrashByPK()", pk);
            return myobj;


        }
        /// <summary>
        /// Find an object by table and record
        /// </summary>
        /// <param name="tableDir"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public UserTrash FindUserTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            UserTrash myobj = null;
            try
            {

                // The lookup takes both the table key and the record key. The two are passed in
                // that order and are not interchangeable, even though both are Guids.
                myobj = new UserTrash(UserTrash.FindUserTrashByTableDirAndRecord(m_entity, tableDir, record));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserTrashByTableDirAndRecord()", tableDir, record);
            return myobj;


        }
   

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserTrash NewUserTrash(USRTRASH obj)
        {
            UserTrash myobj = null;
            try
            {
                // Wraps an existing row. There is no constructor overload here that builds a trash
                // entry from plain values.
                myobj = new UserTrash(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserTrash()", obj);
            return myobj;

        }



        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserTrash Cast(USRTRASH obj)
        {
            return NewUserTrash(obj);
        }

        #endregion

        #region user logs

        /// <summary>
        /// Finds object(s) related to those in table,USRLOGS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRLOG[] USRLOGS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRLOG[] myobj = null;
            try
            {
                // Same reader pattern as the other tables: the state carries the count, and null
                // is returned after a failure.
                myobj = UserLog.USRLOGS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRLOGS()", criteria, orderBy, skip, take);
            return myobj;

        }

        /// <summary>
        /// Find an object by key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public UserLog FindUserLogByPK(Guid pk)
        {
            UserLog myobj = null;
            try
            {

                myobj = new UserLog(UserLog.FindByPK(m_entity, pk));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserLogByPK()", pk);
            return myobj;


        }
        /// <summary>
        /// Find an object by unique index 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public UserLog FindUserLogByKey(string key)
        {
            UserLog myobj = null;
            try
            {

                // The key string is passed unchanged, and the wrapper's state reports whether a
                // log was found.
                myobj = new UserLog(UserLog.FindByKey(m_entity, key));
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("FindUserLogByKey()", key);
            return myobj;
        }

        /// <summary>
        /// construct a new object given a business object - please use Cast first
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserLog NewUserLog(USRLOG obj)
        {
            UserLog myobj = null;
            try
            {
                myobj = new UserLog(obj);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserLog()", obj);
            return myobj;

        }


        /// <summary>
        /// Create a new user log
        /// </summary>
        ///  <param name="key">Key</param>
        /// <param name="type">Type</param>
        public UserLog NewUserLog(string key = "New User Log", string type = "UKN")
        {
            UserLog myobj = null;
            try
            {
                // key defaults to "New User Log" and type to "UKN" when they are not given.
                myobj = new UserLog(key, type);
                CurrentState = myobj.ObjectState;
                InstallCallBacks(myobj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("NewUserLog()", key, type);
            return myobj;
        }

        /// <summary>
        /// Better to call this function if you have an existing business object and want to cast it to your object or convert it while maintaining context
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public UserLog Cast(USRLOG obj)
        {
            return NewUserLog(obj);
        }

        #endregion

        #region user vers

        /// <summary>
        /// Finds object(s) related to those in table,USRVERS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public USRVER[] USRVERS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USRVER[] myobj = null;
            try
            {
                // Only a reader is provided for this table. The state carries the number of rows,
                // and after a failure the method returns null.
                myobj = UserVers.USRVERS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, myobj.Length);

            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);

            }

            DetectError("USRVERS()", criteria, orderBy, skip, take);
            return myobj;

        }

        #endregion

    }
}
