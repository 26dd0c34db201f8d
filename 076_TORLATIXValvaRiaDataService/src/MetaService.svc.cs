/*
 * Exposes packer, directory, ObjFunc and MetaColumn operations as service methods that all share
 * one wrapper pattern around the business layer. Each method traces its name and arguments, hands
 * the work to a static business call on the shared m_entity context, and in a catch logs the
 * exception and turns it into an error-carrying result, so the exception never reaches the caller.
 * Insert, update and delete methods also call Save(ref output) in finally, so the save is
 * attempted, and may rewrite the result, even after a failure. Every method then ends with
 * Close(METHOD_PATH, false); lookups and factory methods never call Save.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Activation;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService {
 public sealed partial class MetaService : IMetaService {
  #region IPacker Implementation

  /// <summary>
  /// Inserts a packer through BaseObjects.Insert on m_entity. The NoInlining attribute, repeated on
  /// every method here, keeps each method as its own stack frame instead of being merged into its
  /// caller.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState InsertPacker(Packer packer) {
   Trace(METHOD_PATH, packer);
   ObjectState output = null;
   try {
    output = BaseObjects.Insert(m_entity, packer);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    // The exception becomes an ObjectState, so the caller sees the failure as a return value;
    // output is not null when Save runs after this path.
    output = new ObjectState(exc);
   } finally {
    // Save is in finally, so it also receives the error state from the catch; it takes output by
    // ref and may replace it, which is why it must come before the return.
    Save(ref output);
    // Close comes after Save, so the call is closed only once the save attempt is over.
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Same flow as InsertPacker, differing only in calling BaseObjects.Update.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState UpdatePacker(Packer packer) {
   Trace(METHOD_PATH, packer);
   ObjectState output = null;
   try {
    output = BaseObjects.Update(m_entity, packer);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Deletion goes through Packer.Delete rather than BaseObjects and passes undoPoint, user,
  /// workstation and options along with the object; the result is still saved in finally.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState DeletePacker(Packer packer, DateTime undoPoint, String user, String workstation, Int32 options) {
   Trace(METHOD_PATH, packer, undoPoint, user, workstation, options);
   ObjectState output = null;
   try {
    output = Packer.Delete(m_entity, packer, undoPoint, user, workstation, options);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  #endregion

  #region DIRECTORY Implementation

  /// <summary>
  /// Pages through directories by criteria and orderBy with skip and take, and wraps the result in
  /// one _Directory. On failure the caller gets a _Directory built from the exception instead.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public _Directory DIRECTORYS(string criteria, string orderBy, int skip, int take) {
   Trace(METHOD_PATH, criteria, orderBy, skip, take);
   _Directory output = null;
   try {
    output = new _Directory(_Directory.DIRECTORYS(m_entity, criteria, orderBy, skip, take));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new _Directory(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Unlike the methods that return a _Directory, the short lists report failure only as a null
  /// array after logging, so callers must test for null.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public NavigatorObjects[] DIRECTORYNavigatorShortList(String criteria, String orderBy, Int32 skip, Int32 take) {
   Trace(METHOD_PATH, criteria, orderBy, skip, take);
   NavigatorObjects[] output = null;
   try {
    output = _Directory.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = null;
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public TreeViewObjects[] DIRECTORYTreeViewShortList(String criteria, String orderBy, Int32 skip, Int32 take) {
   Trace(METHOD_PATH, criteria, orderBy, skip, take);
   TreeViewObjects[] output = null;
   try {
    // Same null-on-failure rule as the navigator list, with TreeViewObjects in place of
    // NavigatorObjects.
    output = _Directory.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = null;
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Wraps the FindByPK result for pk in a new _Directory; nothing is written, so no Save is made.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public _Directory FindDirectoryByPK(Guid pk) {
   Trace(METHOD_PATH, pk);
   _Directory output = null;
   try {
    output = new _Directory(_Directory.FindByPK(m_entity, pk));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new _Directory(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Looks up a directory by country, city, zip code and street, the same lookup NewDirectory1 runs
  /// when seekFirst is set.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public _Directory FindDirectoryByDirectory(string country, string city, string zipCode, string street) {
   Trace(METHOD_PATH, country, city, zipCode, street);
   _Directory output = null;
   try {
    output = new _Directory(_Directory.FindByDirectory(m_entity, country, city, zipCode, street));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new _Directory(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Returns a found directory or builds a new one from the four address parts; nothing here
  /// inserts it, so the result must go to InsertDirectory to be stored.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public _Directory NewDirectory1(string country, string city, string zipCode, string street, bool seekFirst) {
   Trace(METHOD_PATH, country, city, zipCode, street, seekFirst);
   _Directory output = null;
   try {
    // Example: seekFirst true and a lookup that passes IsValid returns the found record; if
    // seekFirst is false, no lookup runs and output is still null at the IsValid check below.
    if (seekFirst) output = new _Directory(_Directory.FindByDirectory(m_entity, country, city, zipCode, street));
    if (!BaseObjects.IsValid(output)) output = new _Directory(country, city, zipCode, street);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new _Directory(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }


  /// <summary>
  /// Wraps an existing DIRECTORY record in a _Directory; this method passes no m_entity and makes
  /// no lookup.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public _Directory NewDirectory2(DIRECTORY _object) {
   Trace(METHOD_PATH, _object);
   _Directory output = null;
   try {
    output = new _Directory(_object);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new _Directory(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Persists a _Directory with the same Insert, Save and Close order used for packers.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState InsertDirectory(_Directory  _directory) {
   Trace(METHOD_PATH,_directory);
   ObjectState output = null;
   try {
    output = BaseObjects.Insert(m_entity, _directory);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState UpdateDirectory(_Directory _directory) {
   Trace(METHOD_PATH,_directory);
   ObjectState output = null;
   try {
    output = BaseObjects.Update(m_entity, _directory);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Delete goes through _Directory.Delete with the undo and audit arguments; an exception becomes
  /// an ObjectState before Save runs.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState DeleteDirectory(_Directory _directory, DateTime undoPoint, String user, String workstation, Int32 options) {
   Trace(METHOD_PATH,_directory, undoPoint, user, workstation, options);
   ObjectState output = null;
   try {
    output = _Directory.Delete(m_entity, _directory, undoPoint, user, workstation, options);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  #endregion

  #region ObjFunc implementation

  /// <summary>
  /// Paged query over ObjFunc records, wrapped and failing the same way as DIRECTORYS.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjFunc OBJFUNCS(string criteria, string orderBy, int skip, int take) {
   Trace(METHOD_PATH, criteria, orderBy, skip, take);
   ObjFunc output = null;
   try {
    output = new ObjFunc(ObjFunc.OBJFUNCS(m_entity, criteria, orderBy, skip, take));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjFunc(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjFunc FindObjFuncByPK(Guid pk) {
   Trace(METHOD_PATH, pk);
   ObjFunc output = null;
   try {
    output = new ObjFunc(ObjFunc.FindByPK(m_entity, pk));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjFunc(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Finds an ObjFunc by its integer typeFlag alone.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjFunc FindObjFuncByTypeFlag(Int32 typeFlag) {
   Trace(METHOD_PATH, typeFlag);
   ObjFunc output = null;
   try {
    output = new ObjFunc(ObjFunc.FindByTypeFlag(m_entity, typeFlag));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjFunc(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Finds an ObjFunc by its function string, the second key besides typeFlag.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjFunc FindObjFuncByFunction(String function) {
   Trace(METHOD_PATH, function);
   ObjFunc output = null;
   try {
    output = new ObjFunc(ObjFunc.FindByFunction(m_entity, function));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjFunc(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// When seekFirst is set, the lookup uses typeFlag only, and function is used only to build a new
  /// ObjFunc.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjFunc NewObjFunc1(Int32 typeFlag, String function, Boolean seekFirst) {
   Trace(METHOD_PATH, typeFlag, function, seekFirst);
   ObjFunc output = null;
   try {
    // Example: if FindByTypeFlag for typeFlag 3 yields a valid ObjFunc, that record is returned
    // even when its function differs from the argument.
    if (seekFirst) output = new ObjFunc(ObjFunc.FindByTypeFlag(m_entity, typeFlag));
    if (!BaseObjects.IsValid(output)) output = new ObjFunc(typeFlag, function);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjFunc(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }


  /// <summary>
  /// Wraps an OBJFUNC record; like NewDirectory2, it neither looks up nor saves.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjFunc NewObjFunc2(OBJFUNC _object) {
   Trace(METHOD_PATH, _object);
   ObjFunc output = null;
   try {
    output = new ObjFunc(_object);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjFunc(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Inserts an ObjFunc; Save and Close run in finally, as they do for the other entity types.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState InsertObjFunc(ObjFunc objFunc) {
   Trace(METHOD_PATH, objFunc);
   ObjectState output = null;
   try {
    output = BaseObjects.Insert(m_entity, objFunc);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// Same as InsertObjFunc except for calling BaseObjects.Update.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState UpdateObjFunc(ObjFunc objFunc) {
   Trace(METHOD_PATH, objFunc);
   ObjectState output = null;
   try {
    output = BaseObjects.Update(m_entity, objFunc);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
   }

  /// <summary>
  /// Delete is routed through ObjFunc.Delete with the undo point and audit values, then saved in
  /// finally.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ObjectState DeleteObjFunc(ObjFunc objFunc, DateTime undoPoint, String user, String workstation, Int32 options) {
   Trace(METHOD_PATH, objFunc, undoPoint, user, workstation, options);
   ObjectState output = null;
   try {
    output = ObjFunc.Delete(m_entity, objFunc, undoPoint, user, workstation, options);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new ObjectState(exc);
   } finally {
    Save(ref output);
    Close(METHOD_PATH, false);
   }
   return output;
  }

  #endregion

  #region MetaColumn implementation

  /// <summary>
  /// Paged query over meta columns, wrapped into one MetaColumn, with the exception-to-object
  /// fallback on failure.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public MetaColumn METACOLS(string criteria, string orderBy, int skip, int take) {
   Trace(METHOD_PATH, criteria, orderBy, skip, take);
   MetaColumn output = null;
   try {
    output = new MetaColumn(MetaColumn.METACOLS(m_entity, criteria, orderBy, skip, take));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new MetaColumn(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public MetaColumn FindMetaColumnByPK(Guid pk) {
   Trace(METHOD_PATH, pk);
   MetaColumn output = null;
   try {
    output = new MetaColumn(MetaColumn.FindByPK(m_entity, pk));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new MetaColumn(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// A meta column is found by the pair of tableDir and column name.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public MetaColumn FindMetaColumnByTableDirAndColumn(Guid tableDir, string column) {
   Trace(METHOD_PATH, tableDir, column);
   MetaColumn output = null;
   try {
    output = new MetaColumn(MetaColumn.FindByTableDirAndColumn(m_entity, tableDir, column));
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new MetaColumn(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  /// <summary>
  /// The lookup uses tableDir and column only; indexColumn is used only when a new MetaColumn is
  /// built, so a found match is returned whatever indexColumn was passed.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public MetaColumn NewMetaColumn1(Guid tableDir, string column, string indexColumn, Boolean seekFirst) {
   Trace(METHOD_PATH, tableDir, column, indexColumn, seekFirst);
   MetaColumn output = null;
   try {
    if (seekFirst) output = new MetaColumn(MetaColumn.FindByTableDirAndColumn(m_entity, tableDir, column));
    // If seekFirst is false, output is still null when IsValid checks it, as in NewDirectory1.
    if (!BaseObjects.IsValid(output)) output = new MetaColumn(tableDir, column, indexColumn);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new MetaColumn(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }


  /// <summary>
  /// Wraps a METACOL record in a MetaColumn; on an exception it returns a MetaColumn built from the
  /// error, as the other factories do.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public MetaColumn NewMetaColumn2(METACOL _object) {
   Trace(METHOD_PATH, _object);
   MetaColumn output = null;
   try {
    output = new MetaColumn(_object);
   } catch (Exception exc) {
    Error(METHOD_PATH, exc);
    output = new MetaColumn(exc);
   } finally {
    Close(METHOD_PATH, false);
   }
   return output;
  }

  #endregion
 }
}
