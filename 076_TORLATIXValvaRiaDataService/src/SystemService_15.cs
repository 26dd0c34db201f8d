/*
 * Exposes service operations that list, find, build, insert, update and delete type, crypto rule
 * and initialize records, plus a delete for program views. They mostly forward to static methods
 * of the business classes or to BaseObjects, using the shared m_entity context. Every operation
 * has one shape: Trace records the name and arguments, the work runs in a try, any exception goes
 * to Error and is wrapped in a result object of the method's own return type, and Close runs in
 * finally with the method name. Insert, Update and Delete also call Save with the result by
 * reference before Close, on success and on failure alike. Finds, lists and New methods skip Save,
 * so callers get failures back as result objects rather than as thrown exceptions.
 */
using System;
using System.ServiceModel;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
namespace TORLATIX.ValvaRia.DataService { 
	public sealed partial class SystemService : ISystemService { 

		/// <summary>
		/// NoInlining keeps each operation as its own stack frame instead of letting the JIT fold
		/// it into a caller. Every public method in this file carries the same attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState DeleteProgView(ProgView progView, DateTime undoPoint, string user, string workstation, int options) {
			// The arguments are packed into an object array for Trace, so value types such as
			// undoPoint and options are boxed on every call.
			Trace("DeleteProgView", new object[] {progView, undoPoint, user, workstation, options});
			ObjectState ret = default(ObjectState);
			try {
				// The undo point, user, workstation and options go straight to ProgView.Delete.
				// Nothing is checked here, so a null progView reaches that method as it is.
				ret = ProgView.Delete(m_entity, progView, undoPoint, user, workstation, options);
			} catch (System.Exception e) {
				Error("DeleteProgView", e);
				// Wrapping the exception in an ObjectState hands the failure back as a return
				// value. Save in finally then sees this error state instead of a missing result.
				ret = new ObjectState(e);
			} finally {
				// Save runs after either branch and takes ret by reference, so the state finally
				// returned is whatever Save leaves in ret, not necessarily the one built above.
				Save(ref ret);
				// Close comes last, after Save, and gets the same operation name that was passed
				// to Trace and Error.
				Close("DeleteProgView");
			}
			return ret;
		}
		#region TYPE 

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type TYPES(string criteria, string orderBy, int skip, int take) {
			Trace("TYPES", new object[] {criteria,orderBy,skip,take});
			_Type ret = default(_Type);
			try {
				// criteria, orderBy, skip and take are forwarded unchanged, with no paging bounds
				// checked here. The query result is wrapped in a new _Type.
				ret = new _Type(_Type.TYPES(m_entity, criteria, orderBy, skip, take));
			} catch (System.Exception e) {
				Error("TYPES", e);
				ret = new _Type(e);
			} finally {
				// Lookups end with Close only. In this file Save is called only by the Insert,
				// Update and Delete operations.
				Close("TYPES");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type TYPESByName(string typeName, string orderBy, bool emptyItem) {
			Trace("TYPESByName", new object[] {typeName,orderBy,emptyItem});
			_Type ret = default(_Type);
			try {
				// emptyItem is handed to the business layer unchanged, and how it shapes the
				// result is decided there.
				ret = new _Type(_Type.TYPESByName(m_entity, typeName, orderBy, emptyItem));
			} catch (System.Exception e) {
				Error("TYPESByName", e);
				ret = new _Type(e);
			} finally {
				Close("TYPESByName");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type TYPENames(bool emptyItem) {
			Trace("TYPENames", new object[] {emptyItem});
			_Type ret = default(_Type);
			try {
				// The returned _Type is a carrier built from two fixed strings. The names
				// themselves travel in MiscData.
				ret = new _Type("Strings", "Strings");
				// The cast throws InvalidCastException unless TYPENames returns an object array
				// or, through array covariance, an array of a reference type. That exception is
				// caught below and returned as an error _Type.
				ret.MiscData = (object[])_Type.TYPENames(m_entity, emptyItem);
			} catch (System.Exception e) {
				Error("TYPENames", e);
				ret = new _Type(e);
			} finally {
				Close("TYPENames");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type FindTypeByPK(Guid pk) {
			Trace("FindTypeByPK", new object[] {pk});
			_Type ret = default(_Type);
			try {
				// The FindByPK result is wrapped in a new _Type as it comes back. This method does
				// no null or match check of its own.
				ret = new _Type(_Type.FindByPK(m_entity, pk));
			} catch (System.Exception e) {
				Error("FindTypeByPK", e);
				ret = new _Type(e);
			} finally {
				Close("FindTypeByPK");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type FindTypeByNameAndCode(string name, string code) {
			Trace("FindTypeByNameAndCode", new object[] {name,code});
			_Type ret = default(_Type);
			try {
				ret = new _Type(_Type.FindByNameAndCode(m_entity, name, code));
			} catch (System.Exception e) {
				Error("FindTypeByNameAndCode", e);
				ret = new _Type(e);
			} finally {
				Close("FindTypeByNameAndCode");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type NewType1(string name, string code, bool seekFirst) {
			Trace("NewType1", new object[] {name,code,seekFirst});
			_Type ret = default(_Type);
			try {
				// With seekFirst true, an existing type with the same name and code is looked up
				// first, so repeated calls can return the stored record instead of building a
				// second one.
				if (seekFirst)
					ret = new _Type(_Type.FindByNameAndCode(m_entity, name, code));
				// IsValid chooses between the found object and a new one; with seekFirst false,
				// ret still holds its default value at this check. This method calls neither
				// Insert nor Save, so a newly built _Type is stored only by a later InsertType.
				if (!BaseObjects.IsValid(ret))
					ret = new _Type(name, code);
			} catch (System.Exception e) {
				Error("NewType1", e);
				ret = new _Type(e);
			} finally {
				Close("NewType1");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _Type NewType2(TYPE _object) {
			Trace("NewType2", new object[] {_object});
			_Type ret = default(_Type);
			try {
				// Wraps an entity object the caller already holds; m_entity is not used and no
				// lookup happens.
				ret = new _Type(_object);
			} catch (System.Exception e) {
				Error("NewType2", e);
				ret = new _Type(e);
			} finally {
				Close("NewType2");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState InsertType(_Type _type) {
			Trace("InsertType", new object[] {_type});
			ObjectState ret = default(ObjectState);
			try {
				// Insert goes through the shared BaseObjects helper with the same m_entity
				// context. Save in finally then receives the resulting state, or the error state
				// from the catch.
				ret = BaseObjects.Insert(m_entity, _type);
			} catch (System.Exception e) {
				Error("InsertType", e);
				ret = new ObjectState(e);
			} finally {
				Save(ref ret);
				Close("InsertType");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState UpdateType(_Type _type) {
			Trace("UpdateType", new object[] {_type});
			ObjectState ret = default(ObjectState);
			try {
				// Update uses the same BaseObjects path as Insert, and its result passes through
				// Save in the same way.
				ret = BaseObjects.Update(m_entity, _type);
			} catch (System.Exception e) {
				Error("UpdateType", e);
				ret = new ObjectState(e);
			} finally {
				Save(ref ret);
				Close("UpdateType");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState DeleteType(_Type _type, DateTime undoPoint, string user, string workstation, int options) {
			Trace("DeleteType", new object[] {_type, undoPoint, user, workstation, options});
			ObjectState ret = default(ObjectState);
			try {
				// Unlike Insert and Update, Delete calls the type's own static method, which also
				// takes the undo point, user, workstation and options.
				ret = _Type.Delete(m_entity, _type, undoPoint, user, workstation, options);
			} catch (System.Exception e) {
				Error("DeleteType", e);
				ret = new ObjectState(e);
			} finally {
				Save(ref ret);
				Close("DeleteType");
			}
			return ret;
		}
		#endregion 

		#region CR 

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule CRS(string criteria, string orderBy, int skip, int take) {
			Trace("CRS", new object[] {criteria,orderBy,skip,take});
			CryptoRule ret = default(CryptoRule);
			try {
				// Same paging pass-through as TYPES: the arguments are unchecked and the result is
				// wrapped in one CryptoRule.
				ret = new CryptoRule(CryptoRule.CRS(m_entity, criteria, orderBy, skip, take));
			} catch (System.Exception e) {
				Error("CRS", e);
				ret = new CryptoRule(e);
			} finally {
				Close("CRS");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule FindCryptoRuleByPK(Guid pk) {
			Trace("FindCryptoRuleByPK", new object[] {pk});
			CryptoRule ret = default(CryptoRule);
			try {
				ret = new CryptoRule(CryptoRule.FindByPK(m_entity, pk));
			} catch (System.Exception e) {
				Error("FindCryptoRuleByPK", e);
				ret = new CryptoRule(e);
			} finally {
				Close("FindCryptoRuleByPK");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule FindCryptoRuleByColumnName(string column) {
			Trace("FindCryptoRuleByColumnName", new object[] {column});
			CryptoRule ret = default(CryptoRule);
			try {
				// Searches by column name alone. FindCryptoRuleByTableDirAndColumnName below
				// narrows the search to one table as well.
				ret = new CryptoRule(CryptoRule.FindByColumnName(m_entity, column));
			} catch (System.Exception e) {
				Error("FindCryptoRuleByColumnName", e);
				ret = new CryptoRule(e);
			} finally {
				Close("FindCryptoRuleByColumnName");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule FindCryptoRuleByTableDirAndColumnName(Guid tableDir, string column) {
			Trace("FindCryptoRuleByTableDirAndColumnName", new object[] {tableDir,column});
			CryptoRule ret = default(CryptoRule);
			try {
				ret = new CryptoRule(CryptoRule.FindByTableDirAndColumnName(m_entity, tableDir, column));
			} catch (System.Exception e) {
				Error("FindCryptoRuleByTableDirAndColumnName", e);
				ret = new CryptoRule(e);
			} finally {
				Close("FindCryptoRuleByTableDirAndColumnName");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule NewCryptoRule1(string column, string levelMask) {
			Trace("NewCryptoRule1", new object[] {column,levelMask});
			CryptoRule ret = default(CryptoRule);
			try {
				// Built from column and levelMask only, with no lookup and no table link.
				// NewCryptoRule3 is the variant that sets the table key.
				ret = new CryptoRule(column, levelMask);
			} catch (System.Exception e) {
				Error("NewCryptoRule1", e);
				ret = new CryptoRule(e);
			} finally {
				Close("NewCryptoRule1");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule NewCryptoRule2(CR _object) {
			Trace("NewCryptoRule2", new object[] {_object});
			CryptoRule ret = default(CryptoRule);
			try {
				ret = new CryptoRule(_object);
			} catch (System.Exception e) {
				Error("NewCryptoRule2", e);
				ret = new CryptoRule(e);
			} finally {
				Close("NewCryptoRule2");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CryptoRule NewCryptoRule3(Guid tableDir, string column, string levelMask, bool seekFirst) {
			Trace("NewCryptoRule3", new object[] {tableDir,column,levelMask,seekFirst});
			CryptoRule ret = default(CryptoRule);
			try {
				// seekFirst searches by the same table and column pair the new rule would carry.
				// When a stored rule is found, it is returned as it is, and the levelMask passed
				// in is not applied to it.
				if (seekFirst)
					ret = new CryptoRule(CryptoRule.FindByTableDirAndColumnName(m_entity, tableDir, column));
				// A newly built rule receives column and levelMask and is linked to tableDir.
				if (!BaseObjects.IsValid(ret)) {
					ret = new CryptoRule(column, levelMask);
					// The constructor used here takes only column and levelMask, so the table key
					// is written onto Data afterwards.
					ret.Data.CR_TableDir_FK = tableDir;
				}
			} catch (System.Exception e) {
				Error("NewCryptoRule3", e);
				ret = new CryptoRule(e);
			} finally {
				Close("NewCryptoRule3");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState InsertCryptoRule(CryptoRule cryptoRule) {
			Trace("InsertCryptoRule", new object[] {cryptoRule});
			ObjectState ret = default(ObjectState);
			try {
				// Same BaseObjects insert path as InsertType; Save in finally receives the state
				// whether the insert succeeded or threw.
				ret = BaseObjects.Insert(m_entity, cryptoRule);
			} catch (System.Exception e) {
				Error("InsertCryptoRule", e);
				ret = new ObjectState(e);
			} finally {
				Save(ref ret);
				Close("InsertCryptoRule");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState UpdateCryptoRule(CryptoRule cryptoRule) {
			Trace("UpdateCryptoRule", new object[] {cryptoRule});
			ObjectState ret = default(ObjectState);
			try {
				// Same BaseObjects update path as UpdateType, followed by Save in finally.
				ret = BaseObjects.Update(m_entity, cryptoRule);
			} catch (System.Exception e) {
				Error("UpdateCryptoRule", e);
				ret = new ObjectState(e);
			} finally {
				Save(ref ret);
				Close("UpdateCryptoRule");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectState DeleteCryptoRule(CryptoRule cryptoRule, DateTime undoPoint, string user, string workstation, int options) {
			Trace("DeleteCryptoRule", new object[] {cryptoRule, undoPoint, user, workstation, options});
			ObjectState ret = default(ObjectState);
			try {
				// Deletion goes through the CryptoRule static method with the undo point, user,
				// workstation and options, as DeleteType does for types.
				ret = CryptoRule.Delete(m_entity, cryptoRule, undoPoint, user, workstation, options);
			} catch (System.Exception e) {
				Error("DeleteCryptoRule", e);
				ret = new ObjectState(e);
			} finally {
				Save(ref ret);
				Close("DeleteCryptoRule");
			}
			return ret;
		}
		#endregion 

		#region INI 

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initialize INIS(string criteria, string orderBy, int skip, int take) {
			Trace("INIS", new object[] {criteria,orderBy,skip,take});
			Initialize ret = default(Initialize);
			try {
				// Same paging pass-through as TYPES and CRS, wrapped in a single Initialize.
				ret = new Initialize(Initialize.INIS(m_entity, criteria, orderBy, skip, take));
			} catch (System.Exception e) {
				Error("INIS", e);
				ret = new Initialize(e);
			} finally {
				Close("INIS");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initialize FindInitializeByPK(Guid pk) {
			Trace("FindInitializeByPK", new object[] {pk});
			Initialize ret = default(Initialize);
			try {
				ret = new Initialize(Initialize.FindByPK(m_entity, pk));
			} catch (System.Exception e) {
				Error("FindInitializeByPK", e);
				ret = new Initialize(e);
			} finally {
				Close("FindInitializeByPK");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initialize FindInitializeBySectionAndKey(string section, string key) {
			Trace("FindInitializeBySectionAndKey", new object[] {section,key});
			Initialize ret = default(Initialize);
			try {
				// Matches on section and key only. FindInitializeByInitialize below also takes
				// program and user.
				ret = new Initialize(Initialize.FindBySectionAndKey(m_entity, section, key));
			} catch (System.Exception e) {
				Error("FindInitializeBySectionAndKey", e);
				ret = new Initialize(e);
			} finally {
				Close("FindInitializeBySectionAndKey");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initialize FindInitializeByInitialize(string section, string key, Guid? program, Guid? user) {
			Trace("FindInitializeByInitialize", new object[] {section,key,program,user});
			Initialize ret = default(Initialize);
			try {
				// program and user are nullable and passed through unchanged, so null values reach
				// FindByInitialize as they are.
				ret = new Initialize(Initialize.FindByInitialize(m_entity, section, key, program, user));
			} catch (System.Exception e) {
				Error("FindInitializeByInitialize", e);
				ret = new Initialize(e);
			} finally {
				Close("FindInitializeByInitialize");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initialize NewInitialize1(string section, string key, bool seekFirst) {
			Trace("NewInitialize1", new object[] {section,key,seekFirst});
			Initialize ret = default(Initialize);
			try {
				// The seek uses section and key only, not program or user.
				if (seekFirst)
					ret = new Initialize(Initialize.FindBySectionAndKey(m_entity, section, key));
				// A new Initialize gets null for its last two constructor arguments. As with
				// NewType1, nothing is inserted or saved here.
				if (!BaseObjects.IsValid(ret))
					ret = new Initialize(section, key, null, null);
			} catch (System.Exception e) {
				Error("NewInitialize1", e);
				ret = new Initialize(e);
			} finally {
				Close("NewInitialize1");
			}
			return ret;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Initialize NewInitialize2(INI _object) {
			Trace("NewInitialize2", new object[] {_object});
			Initialize ret = default(Initialize);
			try {
				// Wraps a caller-supplied entity object without a lookup or Save, matching
				// NewType2 and NewCryptoRule2.
				ret = new Initialize(_object);
			} catch (System.Exception e) {
				Error("NewInitialize2", e);
				ret = new Initialize(e);
			} finally {
				Close("NewInitialize2");
			}
			return ret;
		}
		#endregion 
} }
