/*
 * Exposes service operations for three record kinds: UGRights, _Program and ProgView. For each
 * kind there are paged queries, lookups by primary key, key or parent-and-key, in-memory
 * construction of new objects, and insert, update and, for UGRights and _Program, delete. Every
 * method follows one pattern: Trace logs the method name and arguments, the work runs against the
 * shared m_entity inside try, and any exception raised there goes to Error. That exception becomes
 * the returned object instead of being rethrown, and Close runs in finally. Insert, update and
 * delete also call Save(ref objectState) in finally before Close, so Save sees either the
 * operation's state or the error state.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        /// <summary>
        /// NoInlining keeps each of these methods as its own frame on the call stack. Every method
        /// passes ThisMethodName to Trace, Error and Close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights UGRIGHTSS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            // Trace is called before the try block, so an exception thrown by Trace itself is not
            // turned into an error result. Value-type arguments such as skip and take are boxed
            // into the object array.
            Trace(ThisMethodName, new Object[] { criteria, orderBy, skip, take });
            UGRights uGRights = null;
            try
            {
                // criteria, orderBy, skip and take go unchanged to the static UGRights.UGRIGHTSS
                // query against m_entity. Its result is wrapped in a new UGRights, so callers get
                // one object rather than the raw query result.
                uGRights = new UGRights(UGRights.UGRIGHTSS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception x)
            {
                // The exception is logged and then turned into the result, so a failed query
                // returns normally. Callers must inspect the returned object rather than rely on a
                // catch.
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                // Close runs on both the success and the failure path. Read-only methods like this
                // one have no Save step because nothing was changed.
                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights FindUGRightsByPK(Guid pk)
        {
            Trace(ThisMethodName, new Object[] { pk });
            UGRights uGRights = null;
            try
            {
                // The lookup result is wrapped in a new UGRights. A key that matches nothing still
                // yields an object rather than null unless the constructor throws.
                uGRights = new UGRights(UGRights.FindByPK(m_entity, pk));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights FindUGRightsByKey(String key)
        {
            Trace(ThisMethodName, new Object[] { key });
            UGRights uGRights = null;
            try
            {
                uGRights = new UGRights(UGRights.FindByKey(m_entity, key));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights FindUGRightsByUserGroupAndKey(Guid userGroup, String key)
        {
            Trace(ThisMethodName, new Object[] { userGroup, key });
            UGRights uGRights = null;
            try
            {
                // Both userGroup and key narrow the lookup, unlike FindUGRightsByKey, which
                // searches on key alone.
                uGRights = new UGRights(UGRights.FindByUserGroupAndKey(m_entity, userGroup, key));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights NewUGRights1(String key, String description)
        {
            Trace(ThisMethodName, new Object[] { key, description });
            UGRights uGRights = null;
            try
            {
                // The object is only built in memory. Nothing reaches the store until it is passed
                // to InsertUGRights, which is what calls Save.
                uGRights = new UGRights(key, description);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights NewUGRights2(UGRIGHTS _object)
        {
            Trace(ThisMethodName, new Object[] { _object });
            UGRights uGRights = null;
            try
            {
                // Wraps an existing UGRIGHTS entity object, for example one already loaded
                // elsewhere, without querying m_entity.
                uGRights = new UGRights(_object);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights NewUGRights3(Guid userGroup, String key, String description, Boolean seekFirst)
        {
            Trace(ThisMethodName, new Object[] { userGroup, key, description, seekFirst });
            UGRights uGRights = null;
            try
            {
                // With seekFirst true, an existing record for the group and key is looked up first
                // and kept if BaseObjects.IsValid accepts it. Otherwise a fresh object is built
                // from key and description. userGroup only steers the lookup and is not passed to
                // the new object's constructor.
                if (seekFirst) uGRights = new UGRights(UGRights.FindByUserGroupAndKey(m_entity, userGroup, key));
                if (!BaseObjects.IsValid(uGRights)) uGRights = new UGRights(key, description);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                uGRights = new UGRights(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return uGRights;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertUGRights(UGRights uGRights)
        {
            Trace(ThisMethodName, new Object[] { uGRights });
            ObjectState objectState = null;
            try
            {
                // The insert goes through the shared BaseObjects helper against m_entity. The
                // state it returns is what Save receives in the finally block.
                objectState = BaseObjects.Insert(m_entity, uGRights);
            }
            catch (Exception x)
            {
                // On failure objectState is replaced by an error state, and that error state, not
                // null, is what Save is then given.
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                // objectState is passed by reference, so Save can replace the state the caller
                // finally receives. Save runs before Close on both paths.
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateUGRights(UGRights uGRights)
        {
            Trace(ThisMethodName, new Object[] { uGRights });
            ObjectState objectState = null;
            try
            {
                // Same flow as InsertUGRights: BaseObjects.Update produces the state, and the
                // finally block saves it and closes.
                objectState = BaseObjects.Update(m_entity, uGRights);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteUGRights(UGRights uGRights, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            Trace(ThisMethodName, new Object[] { uGRights, undoPoint, user, workstation, options });
            ObjectState objectState = null;
            try
            {
                // Deletion uses the type's own static Delete rather than BaseObjects. undoPoint,
                // user, workstation and options are passed through unchanged, and their meaning is
                // decided inside UGRights.Delete.
                objectState = UGRights.Delete(m_entity, uGRights, undoPoint, user, workstation, options);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                // Save runs even when Delete threw, in which case it receives the error state
                // built in the catch.
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public _Program PROGRAMS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(ThisMethodName, new Object[] { criteria, orderBy, skip, take });
            _Program _program = null;
            try
            {
                // Same paging query as UGRIGHTSS but for programs: criteria, orderBy, skip and
                // take are forwarded unchanged and the result is wrapped in a new _Program.
                _program = new _Program(_Program.PROGRAMS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                _program = new _Program(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return _program;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public _Program FindProgramByPK(Guid pk)
        {
            Trace(ThisMethodName, new Object[] { pk });
            _Program _program = null;
            try
            {
                _program = new _Program(_Program.FindByPK(m_entity, pk));
            }
            catch (Exception x)
            {
                // A failed program lookup returns a _Program built from the exception, matching
                // the UGRights methods.
                Error(ThisMethodName, x);
                _program = new _Program(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return _program;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public _Program FindProgramByKey(String key)
        {
            Trace(ThisMethodName, new Object[] { key });
            _Program _program = null;
            try
            {
                _program = new _Program(_Program.FindByKey(m_entity, key));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                _program = new _Program(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return _program;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public _Program FindProgramByOrdinal(Int32 ordinal)
        {
            Trace(ThisMethodName, new Object[] { ordinal });
            _Program _program = null;
            try
            {
                // Programs can also be located by an integer ordinal, which is passed unchanged to
                // _Program.FindByOrdinal.
                _program = new _Program(_Program.FindByOrdinal(m_entity, ordinal));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                _program = new _Program(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return _program;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public _Program NewProgram1(String key, Boolean seekFirst)
        {
            Trace(ThisMethodName, new Object[] { key, seekFirst });
            _Program _program = null;
            try
            {
                // Unlike NewUGRights3, the seek uses key alone because programs have no parent
                // group here. If seekFirst is false or IsValid rejects the lookup result, a new
                // _Program is built from the key only.
                if (seekFirst) _program = new _Program(_Program.FindByKey(m_entity, key));
                if (!BaseObjects.IsValid(_program)) _program = new _Program(key);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                _program = new _Program(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return _program;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public _Program NewProgram2(PROGRAM _object)
        {
            Trace(ThisMethodName, new Object[] { _object });
            _Program _program = null;
            try
            {
                // Wraps an existing PROGRAM entity object directly, with no lookup against
                // m_entity.
                _program = new _Program(_object);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                _program = new _Program(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return _program;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertProgram(_Program _program)
        {
            Trace(ThisMethodName, new Object[] { _program });
            ObjectState objectState = null;
            try
            {
                // Programs are inserted through the same BaseObjects.Insert path as UGRights, and
                // Save in finally persists the outcome.
                objectState = BaseObjects.Insert(m_entity, _program);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateProgram(_Program _program)
        {
            Trace(ThisMethodName, new Object[] { _program });
            ObjectState objectState = null;
            try
            {
                // BaseObjects.Update returns the state that Save receives. An exception replaces
                // it with an error state before Save runs.
                objectState = BaseObjects.Update(m_entity, _program);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteProgram(_Program _program, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            Trace(ThisMethodName, new Object[] { _program, undoPoint, user, workstation, options });
            ObjectState objectState = null;
            try
            {
                // _Program.Delete receives the same undoPoint, user, workstation and options
                // arguments as UGRights.Delete, passed through unchanged.
                objectState = _Program.Delete(m_entity, _program, undoPoint, user, workstation, options);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView PROGVIEWS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(ThisMethodName, new Object[] { criteria, orderBy, skip, take });
            ProgView progView = null;
            try
            {
                // Paged view query: the arguments are forwarded to ProgView.PROGVIEWS and the
                // result is wrapped in a single ProgView.
                progView = new ProgView(ProgView.PROGVIEWS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView FindProgViewByPK(Guid pk)
        {
            Trace(ThisMethodName, new Object[] { pk });
            ProgView progView = null;
            try
            {
                progView = new ProgView(ProgView.FindByPK(m_entity, pk));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView FindProgViewByKey(String key)
        {
            Trace(ThisMethodName, new Object[] { key });
            ProgView progView = null;
            try
            {
                // Searches views by key alone. FindProgViewByProgramAndKey narrows the search to
                // one program.
                progView = new ProgView(ProgView.FindByKey(m_entity, key));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView FindProgViewByProgramAndKey(Guid _program, String key)
        {
            Trace(ThisMethodName, new Object[] { _program, key });
            ProgView progView = null;
            try
            {
                // Here _program is a Guid identifying the parent program, not a _Program object,
                // and it is forwarded with key to ProgView.FindByProgramAndKey.
                progView = new ProgView(ProgView.FindByProgramAndKey(m_entity, _program, key));
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView NewProgView1(String key, String type)
        {
            Trace(ThisMethodName, new Object[] { key, type });
            ProgView progView = null;
            try
            {
                // Builds an unsaved view from key and type. Nothing is stored until InsertProgView
                // is called.
                progView = new ProgView(key, type);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView NewProgView2(PROGVIEW _object)
        {
            Trace(ThisMethodName, new Object[] { _object });
            ProgView progView = null;
            try
            {
                // Wraps an existing PROGVIEW entity object without querying m_entity.
                progView = new ProgView(_object);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProgView NewProgView3(Guid _program, String key, String type, Boolean seekFirst)
        {
            Trace(ThisMethodName, new Object[] { _program, key, type, seekFirst });
            ProgView progView = null;
            try
            {
                // With seekFirst true, a view already stored under this program and key is reused
                // if IsValid accepts it. Otherwise a new view is built from key and type, and the
                // program Guid is not passed to that constructor.
                if (seekFirst) progView = new ProgView(ProgView.FindByProgramAndKey(m_entity, _program, key));
                if (!BaseObjects.IsValid(progView)) progView = new ProgView(key, type);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                progView = new ProgView(x);
            }
            finally
            {

                Close(ThisMethodName);
            }
            return progView;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertProgView(ProgView progView)
        {
            Trace(ThisMethodName, new Object[] { progView });
            ObjectState objectState = null;
            try
            {
                // Inserted through BaseObjects like the other kinds. The resulting state goes
                // through Save in finally before Close.
                objectState = BaseObjects.Insert(m_entity, progView);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateProgView(ProgView progView)
        {
            Trace(ThisMethodName, new Object[] { progView });
            ObjectState objectState = null;
            try
            {
                // Views are updated through BaseObjects.Update, and the finally block saves the
                // resulting or error state before Close.
                objectState = BaseObjects.Update(m_entity, progView);
            }
            catch (Exception x)
            {
                Error(ThisMethodName, x);
                objectState = new ObjectState(x);
            }
            finally
            {
                Save(ref objectState);

                Close(ThisMethodName);
            }
            return objectState;
        }
    }
}
