/*
 * Exposes service operations for table-directory entries, user groups and users by handing each
 * call to a static method on the matching business type, together with the shared m_entity
 * context. Every method follows one pattern: Trace the method name and arguments, run the business
 * call inside try, and on any exception log it with Error and return an object built from that
 * exception. A finally block then calls Close with false, so errors reach the caller inside the
 * returned object rather than as thrown exceptions. Insert, Update and Delete methods also call
 * Save(ref result) in that finally block before Close, so Save runs after both success and
 * failure.
 */
namespace TORLATIX.ValvaRia.DataService {
  using System;
  using System.ServiceModel;
  using System.Data.Entity.Core.Objects;
  using TORLATIX.ValvaRia.Business;
  using TORLATIX.ValvaRia.Data.EF;
  using System.Data.Entity.Core.Objects.DataClasses;
  using System.Reflection;
  using System.Runtime.CompilerServices;

  public sealed partial class SystemService : ISystemService {
    
    // ********************************
    // TableDir
    // ********************************
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableDir FindTableDirByPK( Guid pk ) {
      // GetCurrentMethod is evaluated inside this method's own body, and the NoInlining attribute
      // on each method keeps that body from being merged into a caller, so the traced, logged and
      // closed name stays this method's name.
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { pk } );
      TableDir result = null;
      try {
        // An exception from the lookup or from the wrapping constructor lands in the same catch,
        // so both produce an error-carrying TableDir.
        result = new TableDir( TableDir.FindByPK( m_entity, pk ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        // The returned object wraps the exception, so a caller checks the result it gets back
        // instead of catching; result is never left null on this path.
        result = new TableDir( e );
      } finally {
        // Close runs on success and on failure alike; read-only methods like this one never call
        // Save, so nothing fetched here is written back.
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableDir FindTableDirByKey( String key ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { key } );
      TableDir result = null;
      try {
        // Same pattern as FindTableDirByPK, but the record is located by its key string instead of
        // its Guid.
        result = new TableDir( TableDir.FindByKey( m_entity, key ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new TableDir( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableDir FindTableDirByOrdinal( Int32 ordinal ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { ordinal } );
      TableDir result = null;
      try {
        // The ordinal is passed through unchecked, so a negative or unknown value is left to
        // TableDir.FindByOrdinal to handle.
        result = new TableDir( TableDir.FindByOrdinal( m_entity, ordinal ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new TableDir( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableDir NewTableDir1( String key, Int32 ordinal, String schema, Int32 creationOrder, Boolean seekFirst ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { key, ordinal, schema, creationOrder, seekFirst } );
      TableDir result = null;
      try {
        // With seekFirst true, an existing entry with this key is looked up first; when seekFirst
        // is false, the lookup is skipped and result is still null when the IsValid check below
        // runs.
        if (seekFirst)
          result = new TableDir(TableDir.FindByKey( m_entity, key ));
        // Only when no valid entry came back is a fresh TableDir built from all four values. When
        // an existing entry is found, the ordinal, schema and creationOrder arguments are ignored.
        // Either way nothing is stored here, because neither Insert nor Save is called, so the
        // caller must pass the result to InsertTableDir.
        if (!BaseObjects.IsValid(result))
          result = new TableDir(key, ordinal, schema, creationOrder);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new TableDir( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableDir NewTableDir2( TABLEDIR _object ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { _object } );
      TableDir result = null;
      try {
        // Wraps an entity object the caller already holds, without a lookup through m_entity.
        result = new TableDir( _object );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new TableDir( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertTableDir( TableDir tableDir ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { tableDir} );
      ObjectState result = null;
      try {
        // TableDir.Insert produces the ObjectState itself; this method only adds tracing, error
        // capture, saving and closing around it.
        result = TableDir.Insert( m_entity, tableDir);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        // Save is called after the catch has run, so it also gets the error-built ObjectState;
        // result is passed by ref, so Save can change what this method returns.
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateTableDir( TableDir tableDir ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { tableDir} );
      ObjectState result = null;
      try {
        // The outcome of the update is reported only through the returned ObjectState, and Save in
        // the finally block runs whether it succeeded or not.
        result = TableDir.Update( m_entity, tableDir);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteTableDir( TableDir tableDir, DateTime undoPoint, String user, String workstation, Int32 options ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { tableDir, undoPoint, user, workstation, options } );
      ObjectState result = null;
      try {
        // undoPoint, user, workstation and options are forwarded unchanged, and the last argument
        // of Delete is always null from this method.
        result = TableDir.Delete( m_entity, tableDir, undoPoint, user, workstation, options, null );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    // ********************************
    // UserGroup
    // ********************************
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserGroup UGROUPS( String criteria, String orderBy, Int32 skip, Int32 take ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take } );
      UserGroup result = null;
      try {
        // criteria, orderBy, skip and take go straight to UserGroup.UGROUPS, and the whole result
        // set is wrapped in one UserGroup object. For example, skip 20 with take 10 is handed on
        // as is, with no range check here.
        result = new UserGroup( UserGroup.UGROUPS( m_entity, criteria, orderBy, skip, take ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new UserGroup( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserGroup FindUserGroupByPK( Guid pk ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { pk } );
      UserGroup result = null;
      try {
        // A lookup by Guid primary key; any exception, including one raised by the wrapping
        // constructor, is turned into an error-carrying UserGroup.
        result = new UserGroup( UserGroup.FindByPK( m_entity, pk ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new UserGroup( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserGroup FindUserGroupByKey( String key ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { key } );
      UserGroup result = null;
      try {
        // Same as FindUserGroupByPK, but the group is found by its key string.
        result = new UserGroup( UserGroup.FindByKey( m_entity, key ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new UserGroup( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserGroup NewUserGroup1( String key, Int32 level, String description, Boolean seekFirst ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { key, level, description, seekFirst } );
      UserGroup result = null;
      try {
        // When seekFirst is true, a group already stored under this key is returned as found, and
        // the level and description arguments are not applied to it.
        if (seekFirst)
          result = new UserGroup(UserGroup.FindByKey( m_entity, key ));
        // A new group is built only if no valid group came back; it exists only in memory until it
        // is passed to InsertUserGroup.
        if (!BaseObjects.IsValid(result))
          result = new UserGroup(key, level, description);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new UserGroup( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserGroup NewUserGroup2( UGROUP _object ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { _object } );
      UserGroup result = null;
      try {
        // Wraps a caller-supplied entity object directly, with no lookup through m_entity.
        result = new UserGroup( _object );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new UserGroup( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertUserGroup( UserGroup userGroup ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { userGroup} );
      ObjectState result = null;
      try {
        // The business call returns the ObjectState; Save in the finally block then runs on that
        // state or on the error state from the catch.
        result = UserGroup.Insert( m_entity, userGroup);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateUserGroup( UserGroup userGroup ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { userGroup} );
      ObjectState result = null;
      try {
        // Update errors come back inside the ObjectState, and Save still runs on it in the finally
        // block.
        result = UserGroup.Update( m_entity, userGroup);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteUserGroup( UserGroup userGroup, DateTime undoPoint, String user, String workstation, Int32 options ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { userGroup, undoPoint, user, workstation, options } );
      ObjectState result = null;
      try {
        // The trailing null argument is fixed here, as in the other Delete methods in this class.
        result = UserGroup.Delete( m_entity, userGroup, undoPoint, user, workstation, options, null );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    // ********************************
    // User
    // ********************************
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User USERS( String criteria, String orderBy, Int32 skip, Int32 take ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { criteria, orderBy, skip, take } );
      User result = null;
      try {
        // The query arguments are forwarded unchanged, and the returned list is wrapped in one
        // User object.
        result = new User( User.USERS( m_entity, criteria, orderBy, skip, take ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User FindUserByPK( Guid pk ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { pk } );
      User result = null;
      try {
        // A failed lookup or wrap returns a User that carries the exception instead of throwing.
        result = new User( User.FindByPK( m_entity, pk ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User FindUserByKey( String key ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { key } );
      User result = null;
      try {
        // Finds a user by key alone, with no user group involved; FindUserByUserGroupAndKey
        // narrows the search to one group.
        result = new User( User.FindByKey( m_entity, key ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User FindUserByUserGroupAndKey( Guid userGroup, String key ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { userGroup, key } );
      User result = null;
      try {
        // The key is matched together with the group's Guid, so the same key under a different
        // group does not match here.
        result = new User( User.FindByUserGroupAndKey( m_entity, userGroup, key ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User NewUser1( String key, String password, String description ) {
      // The password is replaced by "***" in the traced arguments so it is not written by Trace,
      // but the real value is still passed to the constructor below.
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { key, "***", description } );
      User result = null;
      try {
        // Builds a user with no group reference set and no seek step; NewUser3 adds both of these.
        result = new User(key, password, description);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User NewUser2( USER _object ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { _object } );
      User result = null;
      try {
        // Wraps an existing entity object as a User without touching m_entity.
        result = new User( _object );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User NewUser3( Guid userGroup, String key, String password, String description, Boolean seekFirst ) {
      // As in NewUser1, the password is masked before it is traced.
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { userGroup, key, "***", description, seekFirst } );
      User result = null;
      try {
        // The seek searches within the given group, so an existing user with this key in another
        // group is not returned.
        if (seekFirst)
          result = new User(User.FindByUserGroupAndKey( m_entity, userGroup, key ));
        if (!BaseObjects.IsValid(result)) {
          result = new User(key, password, description);
          // The group foreign key is set only on a newly built user; a user found by the seek
          // already belongs to userGroup, because the lookup matched on it.
          result.Data.USER_UserGroup_FK = userGroup;
        }
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertUser( User user ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { user} );
      ObjectState result = null;
      try {
        // As with the other inserts, saving is done in the finally block, not here, so Save still
        // runs when Insert throws.
        result = User.Insert( m_entity, user);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateUser( User user ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { user} );
      ObjectState result = null;
      try {
        // Update result or error state is handed to Save before Close in the finally block.
        result = User.Update( m_entity, user);
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteUser( User user, DateTime undoPoint, String _user, String workstation, Int32 options ) {
      // _user is the name string forwarded to Delete, distinct from the user object being deleted;
      // it fills the same argument slot as the user string in the other Delete methods.
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { user, undoPoint, _user, workstation, options } );
      ObjectState result = null;
      try {
        // The trailing null argument matches DeleteTableDir and DeleteUserGroup.
        result = User.Delete( m_entity, user, undoPoint, _user, workstation, options, null );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new ObjectState( e );
      } finally {
        Save(ref result);
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User USERSToLevel( Int32 level, Boolean emptyItem ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { level, emptyItem } );
      User result = null;
      try {
        // level and emptyItem are forwarded unchanged to User.USERSToLevel, and the list it
        // returns is wrapped in one User object.
        result = new User( User.USERSToLevel( m_entity, level, emptyItem ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public User USERSNoAdmins( Boolean emptyItem ) {
      Trace( MethodInfo.GetCurrentMethod().Name, new object[] { emptyItem } );
      User result = null;
      try {
        // Same pattern as USERSToLevel, with emptyItem as the only argument passed to the business
        // query.
        result = new User( User.USERSNoAdmins( m_entity, emptyItem ) );
      } catch(Exception e) {
        Error( MethodInfo.GetCurrentMethod().Name, e );
        result = new User( e );
      } finally {
        Close( MethodInfo.GetCurrentMethod().Name, false );
      }
      return result;
    }
  }
}
