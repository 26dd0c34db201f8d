using System;
using System.Linq;
using System.Data;

using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;

using TORLATIX.Core.UI;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Database
{
    public partial class SystemDatabase : Database, IDisposable
    {
        #region UGROUP - Virtual Table/Entity UGroup
        /// <summary>
        /// Answer an array of UGROUPS records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching UGROUP records</returns>
        public UGROUP[] UGROUPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Stays null unless the lookup completes, so a failed call returns null, not an empty
            // array.
            UGROUP[] _ugroups = null;

            try
            {
                _ugroups = UserGroup.UGROUPS(m_entity, criteria, orderBy, skip, take);
                // Length is read inside the try. If the lookup returns null, the resulting
                // NullReferenceException is caught, an error is recorded and null is returned. On
                // success the state carries true and the number of records returned.
                CurrentState = new ObjectState(true, _ugroups.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // This runs after the try/catch, so both the success state and the error state pass
            // through it. The name string and the argument array are what a failure report shows;
            // keep them in step with the signature when parameters change.
            DetectError("UGROUPS()", new object[] { criteria, orderBy, skip, take });

            return _ugroups;
        }

        /// <summary>
        /// Answers the UserGroup entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>UserGroup entity</returns>
        public UserGroup FindUserGroupByPK(Guid pk)
        {
            UserGroup _ugroup = null;

            try
            {
                // The lookup result is always wrapped, and the state comes from the wrapper's
                // ObjectState rather than from this method. A lookup that returns without throwing
                // is reported however the wrapper describes it. If the lookup or the constructor
                // throws, nothing is assigned and null is returned.
                _ugroup = new UserGroup(UserGroup.FindByPK(m_entity, pk));
                CurrentState = _ugroup.ObjectState;
                // Callbacks are installed after the state is taken from the wrapper. If this call
                // throws, _ugroup is already assigned, so the method returns a non-null wrapper
                // while CurrentState holds the error. Callers should check CurrentState, not only
                // for null.
                InstallCallBacks(_ugroup);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // The primary key is the only argument reported, so a failure shows which Guid was
            // asked for.
            DetectError("FindUserGroupByPK()", new object[] { pk });

            return _ugroup;
        }

        /// <summary>
        /// Answers the UserGroup entity with the given Key (string)
        /// </summary>
        /// <returns>UserGroup entity</returns>
        public UserGroup FindUserGroupByKey(string key)
        {
            UserGroup _ugroup = null;

            try
            {
                _ugroup = new UserGroup(UserGroup.FindByKey(m_entity, key));
                CurrentState = _ugroup.ObjectState;
                InstallCallBacks(_ugroup);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindUserGroupByKey()", new object[] { key });

            return _ugroup;
        }

        /// <summary>
        /// Answers a new instance of the UserGroup entity (UGROUP entity) with the given Key (string)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead, or new instance will be answer if no record with such key
        /// exist in the database.
        /// </summary>
        /// <returns>UserGroup entity</returns>
        public UserGroup NewUserGroup(string key = "New User Group", int level = 5, string description = null, bool seekFirst = false)
        {
            UserGroup _ugroup = null;

            try
            {
                if (seekFirst)
                {
                    // Runs only when seekFirst is true. If it throws, the catch records the error
                    // and no fresh instance is built.
                    _ugroup = new UserGroup(UserGroup.FindByKey(m_entity, key));
                }
                // When seekFirst is false, _ugroup is still null here, so DetectDeleted receives
                // null. A fresh UserGroup is built only when it returns false; when it returns
                // true, the looked-up instance is kept as the result. If it returned true for
                // null, reading ObjectState below would throw and the catch would record an error.
                if (!DetectDeleted("NewUserGroup()", _ugroup))
                {
                    // Built from key, level and description only. Nothing found by the lookup
                    // above carries over into this instance.
                    _ugroup = new UserGroup(key, level, description);
                }
                CurrentState = _ugroup.ObjectState;
                InstallCallBacks(_ugroup);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // The reported arguments are key, level and seekFirst; description does not appear in
            // the report.
            DetectError("NewUserGroup()", new object[] { key, level, seekFirst });

            return _ugroup;
        }

        /// <summary>
        /// Answer a new instance of the UserGroup entity from a given UGROUP instance
        /// Instance does not exist in the database.
        /// </summary>
        /// <returns>UserGroup entity</returns>
        public UserGroup NewUserGroup(UGROUP obj)
        {
            UserGroup _ugroup = null;

            try
            {
                // Wraps the given UGROUP without consulting the database. A constructor exception
                // leaves null as the result.
                _ugroup = new UserGroup(obj);
                CurrentState = _ugroup.ObjectState;
                InstallCallBacks(_ugroup);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewUserGroup()", new object[] { obj });

            return _ugroup;
        }

        /// <summary>
        /// Answer a new instance of the UserGroup entity with the state flag set to exist in database
        /// from a given UGROUP instance.
        /// </summary>
        /// <returns>UserGroup entity</returns>
        public UserGroup Cast(UGROUP obj)
        {
            // Cast only delegates to NewUserGroup(UGROUP). Any in-database flag comes from the
            // UserGroup(UGROUP) constructor, and failures are reported under "NewUserGroup()", not
            // "Cast".
            return NewUserGroup(obj);
        }
        #endregion
        #region USER - Virtual Table/Entity User
        /// <summary>
        /// Answer an array of USERS records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching USER records</returns>
        public USER[] USERS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            USER[] _users = null;

            try
            {
                _users = User.USERS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, _users.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("USERS()", new object[] { criteria, orderBy, skip, take });

            return _users;
        }
        /// <summary>
        /// Answer an array of USERS to a given user group records. The level is concatenated with ' - '
        /// for an improved user experience as a display on nice readable drop down lists.
        /// </summary>
        /// <returns>Matching USER records</returns>
        public USER[] USERSToLevel(int level, bool emptyItem)
        {
            USER[] _users = null;

            try
            {
                // The state count is the returned array's length as produced by User.USERSToLevel.
                // level and emptyItem are passed through unchanged.
                _users = User.USERSToLevel(m_entity, level, emptyItem);
                CurrentState = new ObjectState(true, _users.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("USERSToLevel()", new object[] { level, emptyItem });

            return _users;
        }
        /// <summary>
        /// Answer an array of USERS to a given user group records. The level is concatenated with ' - '
        /// for an improved user experience as a display on nice readable drop down lists.
        /// But this function does not return users with the level matching of Admin bit mask (001A)
        /// </summary>
        /// <returns>Matching USER records</returns>
        public USER[] USERSNoAdmins(bool emptyItem)
        {
            USER[] _users = null;

            try
            {
                // No level argument here. Which users are left out is decided entirely by
                // User.USERSNoAdmins.
                _users = User.USERSNoAdmins(m_entity, emptyItem);
                CurrentState = new ObjectState(true, _users.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("USERSNoAdmins()", new object[] { emptyItem });

            return _users;
        }

        /// <summary>
        /// Answers the User entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>User entity</returns>
        public User FindUserByPK(Guid pk)
        {
            User _user = null;

            try
            {
                _user = new User(User.FindByPK(m_entity, pk));
                CurrentState = _user.ObjectState;
                InstallCallBacks(_user);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindUserByPK()", new object[] { pk });

            return _user;
        }

        /// <summary>
        /// Answers a User entity with the given Key (string)
        /// </summary>
        /// <returns>User entity</returns>
        public User FindUserByKey(string key)
        {
            User _user = null;

            try
            {
                _user = new User(User.FindByKey(m_entity, key));
                CurrentState = _user.ObjectState;
                InstallCallBacks(_user);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindUserByKey()", new object[] { key });

            return _user;
        }

        /// <summary>
        /// Answers a User entity with the given Key (string)
        /// within the user group with a given key (string).
        /// </summary>
        /// <returns>User entity</returns>
        public User FindUserByUserGroupAndKey(Guid userGroup, string key)
        {
            User _user = null;

            try
            {
                _user = new User(User.FindByUserGroupAndKey(m_entity, userGroup, key));
                CurrentState = _user.ObjectState;
                InstallCallBacks(_user);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindUserByUserGroupAndKey()", new object[] { userGroup, key });

            return _user;
        }

        /// <summary>
        /// Answers a new instance of the User entity (USER entity) with the given Key (string)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead, or new instance will be answer if no record with such key
        /// exist in the database.
        /// </summary>
        /// <returns>User entity</returns>
        public User NewUser(string key = "New User", string password = null, string description = null, bool seekFirst = false)
        {
            User _user = null;

            try
            {
                if (seekFirst)
                {
                    // Looks up by key alone across all user groups. The private overload below
                    // narrows the lookup by group.
                    _user = new User(User.FindByKey(m_entity, key));
                }
                // Same rule as NewUserGroup: with seekFirst false this receives null. Only a false
                // result replaces the value with a fresh User; a true result keeps the instance
                // found by key.
                if (!DetectDeleted("NewUser()", _user))
                {
                    _user = new User(key, password, description);
                }
                CurrentState = _user.ObjectState;
                InstallCallBacks(_user);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // All three NewUser overloads report under "NewUser()". Only the length and content of
            // the argument array tell them apart in a report.
            DetectError("NewUser()", new object[] { key, password, description, seekFirst });

            return _user;
        }

        /// <summary>
        /// Answer a new instance of the User entity from a given USER instance
        /// Instance does not exist in the database.
        /// </summary>
        /// <returns>User entity</returns>
        public User NewUser(USER obj)
        {
            User _user = null;

            try
            {
                _user = new User(obj);
                CurrentState = _user.ObjectState;
                InstallCallBacks(_user);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewUser()", new object[] { obj });

            return _user;
        }

        /// <summary>
        /// Answers a new instance of the User entity (USER entity) with the given Key (string)
        /// For a given userGroup (Guid)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead, or new instance will be answer if no record with such key
        /// exist in the database.
        /// </summary>
        /// <returns>User entity</returns>
        User NewUser(string key, string password, string description, Guid userGroup, bool seekFirst)
        {
            // This overload has no access modifier, so it is private to SystemDatabase across its
            // partial parts. Its seekFirst lookup is scoped by userGroup as well as key.
            User _user = null;

            try
            {
                if (seekFirst)
                {
                    _user = new User(User.FindByUserGroupAndKey(m_entity, userGroup, key));
                }
                // The lookup above is scoped by userGroup and key. A true result from
                // DetectDeleted keeps that instance; a false result, or no lookup at all, leads to
                // a fresh User.
                if (!DetectDeleted("NewUser()", _user))
                {
                    _user = new User(key, password, description);
                }
                CurrentState = _user.ObjectState;
                InstallCallBacks(_user);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // This array has five entries, against four for the public key-based overload and one
            // for the USER overload.
            DetectError("NewUser()", new object[] { key, password, description, userGroup, seekFirst });

            return _user;
        }

        /// <summary>
        /// Answer a new instance of the User entity with the state flag set to exist in database
        /// from a given USER instance.
        /// </summary>
        /// <returns>User entity</returns>
        public User Cast(USER obj)
        {
            // Only delegates to NewUser(USER), so errors appear under "NewUser()". The state flag
            // depends on the User(USER) constructor.
            return NewUser(obj);
        }
        #endregion
        #region PROGRAM - Virtual Table/Entity Program
        /// <summary>
        /// Answer an array of PROGRAM records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching PROGRAM records</returns>
        public PROGRAM[] PROGRAMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            PROGRAM[] _programs = null;

            try
            {
                _programs = Business._Program.PROGRAMS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, _programs.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("PROGRAMS()", new object[] { criteria, orderBy, skip, take });

            return _programs;
        }

        /// <summary>
        /// Answers the _Program entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>_Program entity</returns>
        public _Program FindProgramByPK(Guid pk)
        {
            _Program _program = null;

            try
            {
                // Unlike the other finders, this goes through the generic BaseObjects lookup,
                // which needs m_entity as an ObjectContext. If that explicit conversion fails at
                // run time, the exception is caught like any lookup failure and null is returned.
                _program = new _Program(BaseObjects<_Program, PROGRAM>.FindByPK((ObjectContext)m_entity, pk));
                CurrentState = _program.ObjectState;
                InstallCallBacks(_program);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindProgramByPK()", new object[] { pk });

            return _program;
        }

        /// <summary>
        /// Answers the _Program entity with the given Key (string)
        /// </summary>
        /// <returns>_Program entity</returns>
        public _Program FindProgramByKey(string key)
        {
            _Program _program = null;

            try
            {
                // This key lookup uses _Program's own FindByKey with m_entity as is, without the
                // ObjectContext conversion used by the primary key lookup.
                _program = new _Program(_Program.FindByKey(m_entity, key));
                CurrentState = _program.ObjectState;
                InstallCallBacks(_program);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindProgramByKey()", new object[] { key });

            return _program;
        }

        /// <summary>
        /// Answers a new instance of the _Program entity (PROGRAM entity) with the given Key (string)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead, or new instance will be answer if no record with such key
        /// exist in the database.
        /// </summary>
        /// <returns>_Program entity</returns>
        public _Program NewProgram(string key = "New Program", bool seekFirst = false)
        {
            _Program _program = null;

            try
            {
                if (seekFirst)
                {
                    _program = new _Program(_Program.FindByKey(m_entity, key));
                }
                // With seekFirst false this receives null. A fresh _Program is built only when
                // DetectDeleted returns false.
                if (!DetectDeleted("NewProgram()", _program))
                {
                    _program = new _Program(key);
                }
                CurrentState = _program.ObjectState;
                InstallCallBacks(_program);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewProgram()", new object[] { key, seekFirst });

            return _program;
        }

        /// <summary>
        /// Answer a new instance of the _Program entity from a given PROGRAM instance
        /// Instance does not exist in the database.
        /// </summary>
        /// <returns>_Program entity</returns>
        public _Program NewProgram(PROGRAM obj)
        {
            _Program _program = null;

            try
            {
                _program = new _Program(obj);
                CurrentState = _program.ObjectState;
                InstallCallBacks(_program);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewProgram()", new object[] { obj });

            return _program;
        }

        /// <summary>
        /// Answer a new instance of the _Program entity with the state flag set to exist in database
        /// from a given PROGRAM instance.
        /// </summary>
        /// <returns>_Program entity</returns>
        public _Program Cast(PROGRAM obj)
        {
            // Only delegates to NewProgram(PROGRAM), so errors appear under "NewProgram()".
            return NewProgram(obj);
        }
        #endregion
        #region PROGVIEW - Virtual Table/Entity Progview
        /// <summary>
        /// Answer an array of PROGVIEW records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching PROGVIEW records</returns>
        public PROGVIEW[] PROGVIEWS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            PROGVIEW[] _progviews = null;

            try
            {
                _progviews = ProgView.PROGVIEWS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, _progviews.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("PROGVIEWS()", new object[] { criteria, orderBy, skip, take });

            return _progviews;
        }

        /// <summary>
        /// Answers the ProgView entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>ProgView entity</returns>
        public ProgView FindProgViewByPK(Guid pk)
        {
            ProgView _progview = null;

            try
            {
                _progview = new ProgView(ProgView.FindByPK(m_entity, pk));
                CurrentState = _progview.ObjectState;
                InstallCallBacks(_progview);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindProgViewByPK()", new object[] { pk });

            return _progview;
        }

        /// <summary>
        /// Answers the ProgView entity with the given Key (string)
        /// </summary>
        /// <returns>ProgView entity</returns>
        public ProgView FindProgViewByKey(string key)
        {
            ProgView _progview = null;

            try
            {
                _progview = new ProgView(ProgView.FindByKey(m_entity, key));
                CurrentState = _progview.ObjectState;
                InstallCallBacks(_progview);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindProgViewByKey()", new object[] { key });

            return _progview;
        }

        /// <summary>
        /// Answers a ProgView entity with the given Key (string)
        /// within the program with a given key (string).
        /// </summary>
        /// <returns>ProgView entity</returns>
        public ProgView FindProgViewByProgramAndKey(Guid program, string key)
        {
            ProgView _progview = null;

            try
            {
                _progview = new ProgView(ProgView.FindByProgramAndKey(m_entity, program, key));
                CurrentState = _progview.ObjectState;
                InstallCallBacks(_progview);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindProgViewByProgramAndKey()", new object[] { program, key });

            return _progview;
        }

        /// <summary>
        /// Answers a new instance of the ProgView entity (PROGVIEW entity) with the given Key (string)
        /// </summary>
        /// <returns>ProgView entity</returns>
        public ProgView NewProgView(string key = "New ProgView", string type = "UKN")
        {
            ProgView _progview = null;

            try
            {
                // Always a fresh instance, with no lookup and no seekFirst. Reusing an existing
                // view goes through the private overload taking a program id.
                _progview = new ProgView(key, type);
                CurrentState = _progview.ObjectState;
                InstallCallBacks(_progview);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewProgView()", new object[] { key, type });

            return _progview;
        }

        /// <summary>
        /// Answer a new instance of the ProgView entity from a given PROGVIEW instance
        /// Instance does not exist in the database.
        /// </summary>
        /// <returns>ProgView entity</returns>
        public ProgView NewProgView(PROGVIEW obj)
        {
            ProgView _progview = null;

            try
            {
                _progview = new ProgView(obj);
                CurrentState = _progview.ObjectState;
                InstallCallBacks(_progview);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewProgView()", new object[] { obj });

            return _progview;
        }

        /// <summary>
        /// Answers a new instance of the ProgView entity (PROGVIEW entity) with the given Key (string)
        /// For a given program (Guid)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead.
        /// </summary>
        /// <returns>ProgView entity</returns>
        ProgView NewProgView(string key, string type, Guid program, bool seekFirst)
        {
            // Private overload, since it has no access modifier. It is the only ProgView creator
            // that can look up an existing view, scoped by program and key.
            ProgView _progview = null;

            try
            {
                if (seekFirst)
                {
                    _progview = new ProgView(ProgView.FindByProgramAndKey(m_entity, program, key));
                }
                // Keeps the instance found by program and key only when DetectDeleted returns
                // true; otherwise a fresh ProgView is made from key and type.
                if (!DetectDeleted("NewProgView()", _progview))
                {
                    _progview = new ProgView(key, type);
                }
                CurrentState = _progview.ObjectState;
                InstallCallBacks(_progview);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewProgView()", new object[] { key, type, program, seekFirst });

            return _progview;
        }

        /// <summary>
        /// Answer a new instance of the ProgView entity with the state flag set to exist in database
        /// from a given PROGVIEW instance.
        /// </summary>
        /// <returns>ProgView entity</returns>
        public ProgView Cast(PROGVIEW obj)
        {
            // Only delegates to NewProgView(PROGVIEW), so errors appear under "NewProgView()".
            return NewProgView(obj);
        }
        #endregion
        #region TYPE - Virtual Table/Entity Type
        /// <summary>
        /// Answer an array of TYPES records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching TYPES records</returns>
        public TYPE[] TYPES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TYPE[] _types = null;

            try
            {
                _types = Business._Type.TYPES(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, _types.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("TYPES()", new object[] { criteria, orderBy, skip, take });

            return _types;
        }

        /// <summary>
        /// Answer an array of TYPES records formatted of a given type name sorted by 'sortType'
        /// TypeName: MEC.TYPE_NAME_REPORT, MEC.TYPE_NAME_VIEW_MODE, MEC.TYPE_NAME_MEASURE_DISPLAY, MEC.TYPE_NAME_SEGMENT_MATERIAL, or MEC.TYPE_NAME_SEGMENT_DIMENSION
        /// sortType: 'sortKey', 'sortDescription', 'sortShortKey', 'sortShortDescription'
        /// </summary>
        /// <returns>Matching TYPES records</returns>
        public TYPE[] TYPESByName(string typeName, string orderBy = "", bool emptyItem = false)
        {
            TYPE[] _types = null;

            try
            {
                // orderBy is handed over as given, so an unrecognised sort name is handled, or
                // rejected, by _Type.TYPESByName. Any exception ends as an error state with a null
                // result.
                _types = Business._Type.TYPESByName(m_entity, typeName, orderBy, emptyItem);
                CurrentState = new ObjectState(true, _types.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("TYPESByName()", new object[] { typeName, orderBy, emptyItem });

            return _types;
        }

        /// <summary>
        /// Answer an array of Type Names formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching Type Names records</returns>
        public string[] TYPENames(bool emptyItem = false)
        {
            string[] _names = null;

            try
            {
                _names = Business._Type.TYPENames(m_entity, emptyItem);
                // The state count is the number of names returned, not a count of TYPE records.
                CurrentState = new ObjectState(true, _names.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("TYPENames()", new object[] { emptyItem });

            return _names;
        }


        /// <summary>
        /// Answers the Type entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>Type entity</returns>
        public _Type FindTypeByPK(Guid pk)
        {
            _Type _type = null;

            try
            {
                _type = new _Type(_Type.FindByPK(m_entity, pk));
                CurrentState = _type.ObjectState;
                InstallCallBacks(_type);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindTypeByPK()", new object[] { pk });

            return _type;
        }

        /// <summary>
        /// Answers the Type entity with with given name (name) and key (Code)
        /// </summary>
        /// <returns>Type entity</returns>
        public _Type FindTypeByNameAndCode(string name, string code)
        {
            _Type _type = null;

            try
            {
                // Matches on both name and code; the same code under another type name is a
                // different record.
                _type = new _Type(_Type.FindByNameAndCode(m_entity, name, code));
                CurrentState = _type.ObjectState;
                InstallCallBacks(_type);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindTypeByNameAndCode()", new object[] { name, code });

            return _type;
        }

        /// <summary>
        /// Answer a new instance of the Type entity or an already known instance
        /// from the database (if found)
        /// </summary>
        /// <returns>Type entity</returns>
        public _Type NewType(string name = "New Type Name", string code = "New Type Code", bool seekFirst = false)
        {
            _Type _type = null;

            try
            {
                if (seekFirst)
                {
                    _type = new _Type(_Type.FindByNameAndCode(m_entity, name, code));
                }
                // The seekFirst lookup matches both name and code. Only a false result here builds
                // a fresh _Type from them.
                if (!DetectDeleted("NewType()", _type))
                {
                    _type = new _Type(name, code);
                }
                CurrentState = _type.ObjectState;
                // Callbacks go onto the kept instance, found or fresh, never onto both.
                InstallCallBacks(_type);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewType()", new object[] { name, code, seekFirst });

            return _type;
        }

        /// <summary>
        /// Answer a new instance of the Type entity from a given TYPE instance
        /// Instance does not exist in the database.
        /// </summary>
        /// <returns>Type entity</returns>
        public _Type NewType(TYPE obj)
        {
            _Type _type = null;

            try
            {
                _type = new _Type(obj);
                CurrentState = _type.ObjectState;
                InstallCallBacks(_type);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewType()", new object[] { obj });

            return _type;
        }

        /// <summary>
        /// Answer a new instance of the Type entity with the state flag set to exist in database
        /// from a given TYPE instance.
        /// </summary>
        /// <returns>Type entity</returns>
        public _Type Cast(TYPE obj)
        {
            // Only delegates to NewType(TYPE), so errors appear under "NewType()".
            return NewType(obj);
        }
        #endregion
        #region CR - Virtual Table/Entity CryptoRule
        /// <summary>
        /// Answer an array of CRS records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching CRS records</returns>
        public CR[] CRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            CR[] _cryptorules = null;

            try
            {
                _cryptorules = CryptoRule.CRS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, _cryptorules.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("CRS()", new object[] { criteria, orderBy, skip, take });

            return _cryptorules;
        }

        /// <summary>
        /// Answers the CryptoRule entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        public CryptoRule FindCryptoRuleByPK(Guid pk)
        {
            CryptoRule _cryptorule = null;

            try
            {
                _cryptorule = new CryptoRule(CryptoRule.FindByPK(m_entity, pk));
                CurrentState = _cryptorule.ObjectState;
                InstallCallBacks(_cryptorule);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindCryptoRuleByPK()", new object[] { pk });

            return _cryptorule;
        }

        /// <summary>
        /// Answers the CryptoRule entity with the given column name
        /// CUSTADDR_CUSTOMER, CUSTADDR_SNAME, CUSTADDR_NUMBER, CUSTADDR_SSTREET,
        /// CUSTADDR_SPLACE, ASSET_GNUM, SECTOR_NUM, CUSTADDR_WHOW, CUSTADDR_CTEL_NUM,
        /// CUSTADDR_BTEL_NUM, CUSTADDR_PCODE, CUSTADDR_FAX_NUM, CUSTADDR_PREPARED,
        /// CUSTADDR_AUTHORIZED, CUSTADDR_MOBILE, CUSTADDR_HEMAIL, CUSTADDR_DISTRICT,
        /// CUSTADDR_CITY, CUSTADDR_URL_LINK, INSPECTOR_CODE, 
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        public CryptoRule FindCryptoRuleByColumnName(string column)
        {
            CryptoRule _cryptorule = null;

            try
            {
                // The lookup key is the column name alone. FindCryptoRuleByTablerDirAndColumnName
                // narrows it by table dir as well.
                _cryptorule = new CryptoRule(CryptoRule.FindByColumnName(m_entity, column));
                CurrentState = _cryptorule.ObjectState;
                InstallCallBacks(_cryptorule);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindCryptoRuleByColumnName()", new object[] { column });

            return _cryptorule;
        }

        /// <summary>
        /// Answers the CryptoRule entity with the given table dir guid and column name
        /// CUSTADDR_CUSTOMER, CUSTADDR_SNAME, CUSTADDR_NUMBER, CUSTADDR_SSTREET,
        /// CUSTADDR_SPLACE, ASSET_GNUM, SECTOR_NUM, CUSTADDR_WHOW, CUSTADDR_CTEL_NUM,
        /// CUSTADDR_BTEL_NUM, CUSTADDR_PCODE, CUSTADDR_FAX_NUM, CUSTADDR_PREPARED,
        /// CUSTADDR_AUTHORIZED, CUSTADDR_MOBILE, CUSTADDR_HEMAIL, CUSTADDR_DISTRICT,
        /// CUSTADDR_CITY, CUSTADDR_URL_LINK, INSPECTOR_CODE, 
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        public CryptoRule FindCryptoRuleByTablerDirAndColumnName(Guid tableDir, string column)
        {
            CryptoRule _cryptorule = null;

            try
            {
                // The match is on both tableDir and column, so the same column name can be looked
                // up per table dir.
                _cryptorule = new CryptoRule(CryptoRule.FindByTableDirAndColumnName(m_entity, tableDir, column));
                CurrentState = _cryptorule.ObjectState;
                InstallCallBacks(_cryptorule);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindCryptoRuleByTableDirAndColumnName()", new object[] { tableDir, column });

            return _cryptorule;
        }

        /// <summary>
        /// Answer a new instance of the CryptoRule entity
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        public CryptoRule NewCryptoRule(string column = "New CryptoLib Rule", string levelMask = "0000000000")
        {
            CryptoRule _cryptorule = null;

            try
            {
                // Always a fresh rule, with no lookup. Reusing an existing rule goes through the
                // private overload taking a table dir.
                _cryptorule = new CryptoRule(column, levelMask);
                CurrentState = _cryptorule.ObjectState;
                InstallCallBacks(_cryptorule);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewCryptoRule()", new object[] { column, levelMask });

            return _cryptorule;
        }

        /// <summary>
        /// Answer a new instance of the CryptoRule entity from a given CR instance
        /// Instance does not exist in the database.
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        public CryptoRule NewCryptoRule(CR obj)
        {
            CryptoRule _cryptorule = null;

            try
            {
                _cryptorule = new CryptoRule(obj);
                CurrentState = _cryptorule.ObjectState;
                InstallCallBacks(_cryptorule);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewCryptoRule()", new object[] { obj });

            return _cryptorule;
        }

        /// <summary>
        /// Answer a new instance of the CryptoRule entity for a given column within a given table dir (Guid)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead.
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        CryptoRule NewCryptoRule(string column, string levelMask, Guid tableDir, bool seekFirst)
        {
            // Private overload, since it has no access modifier. It is the only CryptoRule creator
            // that can look up an existing rule, scoped by table dir and column.
            CryptoRule _cryptorule = null;

            try
            {
                if (seekFirst)
                {
                    _cryptorule = new CryptoRule(CryptoRule.FindByTableDirAndColumnName(m_entity, tableDir, column));
                }
                // The seekFirst lookup is scoped by table dir and column. A true result keeps it;
                // otherwise a fresh rule is built from column and levelMask.
                if (!DetectDeleted("NewCryptoRule()", _cryptorule))
                {
                    _cryptorule = new CryptoRule(column, levelMask);
                }
                CurrentState = _cryptorule.ObjectState;
                InstallCallBacks(_cryptorule);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewCryptoRule()", new object[] { column, levelMask, tableDir, seekFirst });

            return _cryptorule;
        }

        /// <summary>
        /// Answer a new instance of the CryptoRule entity with the state flag set to exist in database
        /// from a given CR instance.
        /// </summary>
        /// <returns>CryptoRule entity</returns>
        public CryptoRule Cast(CR obj)
        {
            // Only delegates to NewCryptoRule(CR), so errors appear under "NewCryptoRule()".
            return NewCryptoRule(obj);
        }
        #endregion
        #region INI - Virtual Table/Entity Initialize
        /// <summary>
        /// Answer an array of INIS records formatted to match the filter criteria
        /// </summary>
        /// <returns>Matching INIS records</returns>
        public INI[] INIS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            INI[] _initializes = null;

            try
            {
                _initializes = Initialize.INIS(m_entity, criteria, orderBy, skip, take);
                // Same contract as the other list methods: a null array from Initialize.INIS
                // becomes an error state through the Length read.
                CurrentState = new ObjectState(true, _initializes.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("INIS()", new object[] { criteria, orderBy, skip, take });

            return _initializes;
        }

        /// <summary>
        /// Answers the Initialize entity with the given pK pimary key (Guid)
        /// </summary>
        /// <returns>Initialize entity</returns>
        public Initialize FindInitializeByPK(Guid pk)
        {
            Initialize _initialize = null;

            try
            {
                _initialize = new Initialize(Initialize.FindByPK(m_entity, pk));
                CurrentState = _initialize.ObjectState;
                InstallCallBacks(_initialize);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindInitializeByPK()", new object[] { pk });

            return _initialize;
        }

        /// <summary>
        /// Answers the Initialize entity with the given Section (string) and Key (string)
        /// </summary>
        /// <returns>Initialize entity</returns>
        public Initialize FindInitializeBySectionAndKey(string section, string key)
        {
            Initialize _initialize = null;

            try
            {
                // Matches on section and key only, so program and user play no part in this
                // lookup.
                _initialize = new Initialize(Initialize.FindBySectionAndKey(m_entity, section, key));
                CurrentState = _initialize.ObjectState;
                InstallCallBacks(_initialize);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindInitializeBySectionAndKey()", new object[] { section, key });

            return _initialize;
        }

        /// <summary>
        /// Answers the Initialize entity with the given Section (string) Key (string), Program (Guid) and User (Guid)
        /// </summary>
        /// <returns>Initialize entity</returns>
        public Initialize FindInitializeByInitialize(string section, string key, Guid? program, Guid? user)
        {
            Initialize _initialize = null;

            try
            {
                // program and user are nullable and passed through unchanged. How a null id is
                // matched is up to Initialize.FindByInitialize.
                _initialize = new Initialize(Initialize.FindByInitialize(m_entity, section, key, program, user));
                CurrentState = _initialize.ObjectState;
                InstallCallBacks(_initialize);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // Nullable ids are reported as given, so a null program or user shows up as null in
            // the report.
            DetectError("FindInitializeByInitialize()", new object[] { section, key, program, user });

            return _initialize;
        }

        /// <summary>
        /// Answers a new instance of the Initialize entity (INI entity) with the given Section (string) and Key (string)
        /// Set the 'seekFirst' parameter to true to check if the item already exist in the database
        /// and answers this instance instead, or new instance will be answer if no record with such key
        /// exist in the database.
        /// </summary>
        /// <returns>Initialize entity</returns>
        public Initialize NewInitialize(string section = "New Section", string key = "New Section Key", bool seekFirst = false)
        {
            Initialize _initialize = null;

            try
            {
                if (seekFirst)
                {
                    _initialize = new Initialize(Initialize.FindBySectionAndKey(m_entity, section, key));
                }
                // The seekFirst lookup matches on section and key only, not on program or user. A
                // true result keeps that instance.
                if (!DetectDeleted("NewInitialize()", _initialize))
                {
                    // The last two constructor arguments are passed as null.
                    // FindInitializeByInitialize, by contrast, also matches on program and user.
                    _initialize = new Initialize(section, key, null, null);
                }
                CurrentState = _initialize.ObjectState;
                // Callbacks are installed on whichever instance is kept, found or fresh.
                InstallCallBacks(_initialize);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewInitialize()", new object[] { section, key, seekFirst });

            return _initialize;
        }
        #endregion
    }
}
