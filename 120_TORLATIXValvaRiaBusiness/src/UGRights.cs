/*
 * Wraps rows of the UGRIGHTS entity set, each granting a user group view, edit, add, delete and
 * execute flags under a key, as a business object built on BaseObjects. Instances hold an array of
 * entity rows, and most members read or write only its first element; the property overrides route
 * through that element and swallow access failures. Static helpers take a WCSYSEntities context:
 * they look rows up by key or primary key, page through rows with Entity SQL, count them and find
 * the highest sort order. Lookups by key search entities already tracked by the context before
 * querying the store, so pending adds and deletes are seen. CreateEntityKey must run after UGR_PK
 * is set, because it copies the current PrimaryKey into the key.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using TORLATIX.ValvaRia.Data;
using EF = TORLATIX.ValvaRia.Data.EF;

///
/// User Rights 
/// 
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Business wrapper for one or more UGRIGHTS rows; element 0 of the wrapped array is the
	/// current row for every per-row property and both indexers.
	/// </summary>
	[Serializable]
	[DefaultProperty("Name")]
	[DataContract]
	public sealed class UGRights : BaseObjects
	{
        /// <summary>
        /// Entity SQL ORDER BY expressions on alias T0, suitable as the orderBy argument of
        /// UGRIGHTSS.
        /// </summary>
        public static class SortOrderBy {
            public const string Default = "T0.UGR_SortOrder";
            public const string Name = "T0.UGR_Key";
            public const string Description = "T0.UGR_Description";
        }

		public const string OBJECT_NAME				="UGRights";
		public const string TABLE_NAME				="UGRIGHTS";
		/// <summary>The Entity SQL pieces of the counting reads (the rights, alias T0).</summary>
		private const string SELECT_COUNT = "SELECT VALUE ";
		private const string SELECT_COUNT_1 = "SELECT VALUE COUNT(0) FROM WCSYSEntities." + TABLE_NAME + " AS T0";
		/// <summary>
		/// Column names; UGR_PK also serves as the key member name when FindByPK and
		/// CreateEntityKey build entity keys.
		/// </summary>
		public const string UGR_PK					="UGR_PK";
		public const string UGR_USERGROUP_FK		="UGR_UserGroup_FK";
		public const string UGR_KEY					="UGR_Key";
		public const string UGR_DESCRIPTION		    ="UGR_Description";
		public const string UGR_ALLOWVIEW			="UGR_AllowView";
		public const string UGR_ALLOWEDIT			="UGR_AllowEdit";
        public const string UGR_ALLOWADD            = "UGR_AllowAdd";
		public const string UGR_ALLOWDELETE		    ="UGR_AllowDelete";
		public const string UGR_ALLOWEXECUTE		="UGR_AllowExecute";
        public const string UGR_LANG_REF			= "UGR_Lang_REF";
        public const string UGR_SORTORDER			= "UGR_SortOrder";
		public const string UGR_SYSDATA			    ="UGR_SysData";
		public const string UGR_DELETED			    ="UGR_Deleted";
		public const string UGR_TIMESTAMP			="UGR_TimeStamp";

		/// <summary>
		/// The wrapped rows. Constructors always set it, but the array can be null or hold a null
		/// element, which is why most accessors guard with try blocks.
		/// </summary>
		private EF.UGRIGHTS[] m_object=null;


		[MethodImpl(MethodImplOptions.NoInlining)]
		public UGRights(string key="New User Group Rights",string description=null): base(true) 
		{
            // A new right gets a fresh GUID before its entity key is built, since CreateEntityKey
            // reads PrimaryKey.
            m_object=new EF.UGRIGHTS[1];
			m_object[0]=new EF.UGRIGHTS();
            m_object[0].UGR_PK = Guid.NewGuid();
            m_object[0].UGR_Key =key;
            m_object[0].UGR_Description = description;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EF.UGRIGHTS FindByKey(EF.WCSYSEntities ent, string key)
		{
			if(string.IsNullOrEmpty(key))
				return null;

			// Scans every entity the context tracks, in all four states, so a row added or deleted
			// but not yet saved is found before the store is queried.
			IEnumerable<ObjectStateEntry> results=ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added|EntityState.Modified|EntityState.Unchanged | EntityState.Deleted).Where(r=>r.Entity.GetType().Equals(typeof(EF.UGRIGHTS)));
			EF.UGRIGHTS row;
			foreach(ObjectStateEntry x in results)
			{
				row=(EF.UGRIGHTS)x.Entity;
				// The first tracked row whose key matches ignoring case decides the result; if
				// that entry is pending deletion the method returns null without querying the
				// store.
				if(key.Equals(row.UGR_Key,StringComparison.OrdinalIgnoreCase))
				{
					if(x.State==EntityState.Deleted)
						return null;
					else
						return row;
				}
			}

			// Reached only when no tracked row matched; the store row is then loaded through the
			// context.
			return ent.UGRIGHTS.FirstOrDefault(r => r.UGR_Key.Equals(key,StringComparison.OrdinalIgnoreCase));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EF.UGRIGHTS FindByUserGroupAndKey(EF.WCSYSEntities ent, Guid userGroup, string key)
		{
			if(string.IsNullOrEmpty(key))
				return null;

			IEnumerable<ObjectStateEntry> results=ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added|EntityState.Modified|EntityState.Unchanged | EntityState.Deleted).Where(r=>r.Entity.GetType().Equals(typeof(EF.UGRIGHTS)));
			EF.UGRIGHTS row;
			foreach(ObjectStateEntry x in results)
			{
				row=(EF.UGRIGHTS)x.Entity;
				// Same tracked-first search as FindByKey, but a row must match both the user group
				// and the key, so the same key can exist once per group.
				if(row.UGR_UserGroup_FK==userGroup && key.Equals(row.UGR_Key,StringComparison.OrdinalIgnoreCase))
				{
					if(x.State==EntityState.Deleted)
						return null;
					else
						return row;
				}
			}

			return ent.UGRIGHTS.FirstOrDefault(r => r.UGR_UserGroup_FK==userGroup && r.UGR_Key.Equals(key,StringComparison.OrdinalIgnoreCase));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObjectState Delete(ObjectContext ent,BaseObjects obj,DateTime undoPoint,string user,string workstation,int options,Guid? reference=null)
		{
			// Options above 1 take BaseObjects.Delete; 0, 1 and negative values take DeleteUndo.
			// Both receive the same arguments.
			if(options>1)
			{
				return BaseObjects.Delete(ent,obj,undoPoint,user,workstation,options,reference);
			}
			else
				return BaseObjects.DeleteUndo(ent,obj,undoPoint,user,workstation,options,reference);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public UserGroup GetUserGroup()	
		{
			if(IsValid(this))
			{
				// The group is resolved through OnFindCallBack by the stored foreign key; a group
				// whose Deleted date is set is treated as absent and yields null.
				BaseObjects obj=OnFindCallBack(typeof(UserGroup),Data.UGR_UserGroup_FK);
				if(!obj.Deleted.HasValue)
					return (UserGroup)obj;
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUserGroup(UserGroup obj)
		{
			if(IsValid(this))
			{
				// The foreign key is written only when both this right and the group are valid;
				// otherwise the call does nothing and reports nothing.
				if(IsValid(obj))
					Data.UGR_UserGroup_FK=obj.PrimaryKey;
			}
		}

		[DataMember]
		public override string Name { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => typeof(EF.UGRIGHTS).Name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

		[DataMember]
		public override Guid? NameGuid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Looks for a field on WCSYSGuid named after Name and parses its value as a GUID;
                // with no such field the result is null.
                FieldInfo field = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCSYSGuid).GetField(Name);
			    return field != null ? new Guid(field.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCSYSGuid)).ToString()) : (Guid?)null;
		    }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }


		[DataMember]
		[Browsable(false)]
		public override System.Data.Entity.Core.EntityKey EntityKey {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { 
                // When the wrapped array is null or empty the base class key is returned instead
                // of an exception.
                try { return  m_object[0].EntityKey; } 
                catch { return base.EntityKey; } 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { try { m_object[0].EntityKey=value; } catch { } }
        }

        [DataMember]
        [Browsable(false)]
        [ReadOnly(true)]
        public override System.Data.Entity.EntityState EntityState { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { 
                try { return  m_object[0].EntityState; } 
                catch { return  base.EntityState; } 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [Browsable(false)]
        public override object[] Object { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_object; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { } 
        }

		[DataMember]
		public EF.UGRIGHTS Data { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { 
                try {
                    // Null when the array or its first element is missing; the catch also covers
                    // an empty array.
                    if(m_object!=null)
                        return m_object[0];
                } catch { } 
                return  null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { try { if(m_object!=null) m_object[0]=value; } catch { } }
        }

		[DataMember]
		public EF.UGRIGHTS[] DataSet { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_object; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_object=value; } 
        }

		[DataMember]		
		public override Guid PrimaryKey {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { 
                try { return  m_object[0].UGR_PK; } 
                catch { return  Guid.Empty; } 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { try { m_object[0].UGR_PK=value; CreateEntityKey(); } catch { } }
        }

		[DataMember]		
		public override int SortOrder {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { try { return m_object[0].UGR_SortOrder.Value; } catch (Exception) { return 0; } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_object[0].UGR_SortOrder= value; }
        }

		[DataMember]
		public override decimal? SysData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { try { return m_object[0].UGR_SysData.Value; } catch (Exception) { return null; } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_object[0].UGR_SysData=value; }
        }
		
		[DataMember]
		public override DateTime? Deleted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                try { return m_object[0].UGR_Deleted; } catch { return default(DateTime?); } 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { try { m_object[0].UGR_Deleted=value; } catch { } }
        }
		

        [DataMember]
        public override bool Found
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Data != null && !Insertable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.Found = value; }
        }

		[DataMember]
		public override DateTime? TimeStamp {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { try { return  m_object[0].UGR_TimeStamp; } catch { return  default(DateTime?); } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { try { m_object[0].UGR_TimeStamp =value; } catch { } }
        }


        /// <summary>
        /// Field numbers run from 1 to 14 in the column order of the constants above; 0 or anything
        /// above 14 throws.
        /// </summary>
        public override object this[int fieldNo] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                switch (fieldNo)
                {
                    case 1: return m_object[0].UGR_PK;
                    case 2: return m_object[0].UGR_UserGroup_FK;
                    case 3: return m_object[0].UGR_Key;
                    case 4: return m_object[0].UGR_Description;
                    case 5: return m_object[0].UGR_AllowView;
                    case 6: return m_object[0].UGR_AllowEdit;
                    case 7: return m_object[0].UGR_AllowAdd;
                    case 8: return m_object[0].UGR_AllowDelete;
                    case 9: return m_object[0].UGR_AllowExecute;
                    case 10: return m_object[0].UGR_Lang_REF;
                    case 11: return m_object[0].UGR_SortOrder;
                    case 12: return m_object[0].UGR_SysData;
                    case 13: return m_object[0].UGR_Deleted;
                    case 14: return m_object[0].UGR_TimeStamp;
                    default:
                        throw new Exception("field #" + fieldNo.ToString() + " ist not found");
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                try
                {
                    switch (fieldNo)
                    {
                        // Casts are strict: a null value for cases 1 and 2 throws, and a boxed
                        // value of another type such as a long for case 11 throws as well.
                        case 1: m_object[0].UGR_PK = (Guid)value; break;
                        case 2: m_object[0].UGR_UserGroup_FK = (Guid)value; break;
                        // Text fields pass through CoreLib.ToString with limits 100 for the key,
                        // 2000 for the description and 20 for the language reference.
                        case 3: m_object[0].UGR_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 4: m_object[0].UGR_Description = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
                        case 5: m_object[0].UGR_AllowView = (bool?)value; break;
                        case 6: m_object[0].UGR_AllowEdit = (bool?)value; break;
                        case 7: m_object[0].UGR_AllowAdd = (bool?)value; break;
                        case 8: m_object[0].UGR_AllowDelete = (bool?)value; break;
                        case 9: m_object[0].UGR_AllowExecute = (bool?)value; break;
                        case 10: m_object[0].UGR_Lang_REF = ValvaRiaBusiness.CoreLib.ToString(value, 20); break;
                        case 11: m_object[0].UGR_SortOrder = (int?)value; break;
                        case 12: m_object[0].UGR_SysData = (decimal?)value; break;
                        case 13: m_object[0].UGR_Deleted = (DateTime?)value; break;
                        case 14: m_object[0].UGR_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new Exception("field #" + fieldNo.ToString() + " ist not found");
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        public override object this[string fieldName] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Names are upper-cased first, so any casing matches; a null name throws before
                // the switch.
                switch (fieldName.ToUpper())
                {
                    case "UGR_PK": return m_object[0].UGR_PK;
                    case "UGR_USERGROUP_FK": return m_object[0].UGR_UserGroup_FK;
                    case "UGR_KEY": return m_object[0].UGR_Key;
                    case "UGR_DESCRIPTION": return m_object[0].UGR_Description;
                    case "UGR_ALLOWVIEW": return m_object[0].UGR_AllowView;
                    case "UGR_ALLOWEDIT": return m_object[0].UGR_AllowEdit;
                    case "UGR_ALLOWADD": return m_object[0].UGR_AllowAdd;
                    case "UGR_ALLOWDELETE": return m_object[0].UGR_AllowDelete;
                    case "UGR_ALLOWEXECUTE": return m_object[0].UGR_AllowExecute;
                    case "UGR_LANG_REF": return m_object[0].UGR_Lang_REF;
                    case "UGR_SORTORDER": return m_object[0].UGR_SortOrder;
                    case "UGR_SYSDATA": return m_object[0].UGR_SysData;
                    case "UGR_DELETED": return m_object[0].UGR_Deleted;
                    case "UGR_TIMESTAMP": return m_object[0].UGR_TimeStamp;
                }
                throw new Exception("ERR 5001 : Field " + fieldName + " ist unbekannt");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                try {
                    switch (fieldName.ToUpper()) {
                        case "UGR_PK": m_object[0].UGR_PK = (Guid)value; break;
                        case "UGR_USERGROUP_FK": m_object[0].UGR_UserGroup_FK = (Guid)value; break;
                        case "UGR_KEY": m_object[0].UGR_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case "UGR_DESCRIPTION": m_object[0].UGR_Description = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
                        case "UGR_ALLOWVIEW": m_object[0].UGR_AllowView = (bool?)value; break;
                        case "UGR_ALLOWEDIT": m_object[0].UGR_AllowEdit = (bool?)value; break;
                        case "UGR_ALLOWADD": m_object[0].UGR_AllowAdd = (bool?)value; break;
                        case "UGR_ALLOWDELETE": m_object[0].UGR_AllowDelete = (bool?)value; break;
                        case "UGR_ALLOWEXECUTE": m_object[0].UGR_AllowExecute = (bool?)value; break;
                        case "UGR_LANG_REF": m_object[0].UGR_Lang_REF = ValvaRiaBusiness.CoreLib.ToString(value, 20); break;
                        case "UGR_SORTORDER": m_object[0].UGR_SortOrder = (int?)value; break;
                        case "UGR_SYSDATA": m_object[0].UGR_SysData = (decimal?)value; break;
                        case "UGR_DELETED": m_object[0].UGR_Deleted = (DateTime?)value; break;
                        // UGR_CHECKSUM is accepted by the setter only and writes the same
                        // timestamp column as UGR_TIMESTAMP; the getter rejects it.
                        case "UGR_TIMESTAMP":
                        case "UGR_CHECKSUM": m_object[0].UGR_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new Exception("ERR 5001 : Field " + fieldName + " ist unbekannt");
                    }
                } catch (Exception err) {
                    throw err;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public UGRights() : base(true)
		{
            // Empty row with no primary key and no entity key; unlike the key constructor it
            // leaves UGR_PK at its default.
            m_object = new EF.UGRIGHTS[1];
			m_object[0]=new EF.UGRIGHTS();
            ObjectState = new ObjectState(true, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UGRights(EF.UGRIGHTS obj) : base(false)
		{
            m_object = new EF.UGRIGHTS[1];
			m_object[0]=obj;

			// A null row still gives a one-slot array holding null; the object state then reports
			// 0 rows.
			if(obj==null)
                ObjectState = new ObjectState(true, 0);
			else
			{
				// A key is created only when the row has none, so a row already attached to a
				// context keeps its own key.
				if(EntityKey==null)
					CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UGRights(EF.UGRIGHTS[] obj) : base(false)
		{
            m_object = obj;

            // The array is taken as given, and its length becomes the row count reported by the
            // object state.
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UGRights(Exception err) : base(false)
		{
            // Carries an error instead of data; Data returns null and Found is false.
            m_object = new EF.UGRIGHTS[1];
			m_object[0]=null;
            ObjectState = new ObjectState(err);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EF.UGRIGHTS[] UGRIGHTSS(EF.WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			// Paging needs a stable order, so any skip or non-zero take without an explicit order
			// sorts by T0.UGR_SortOrder.
			if(string.IsNullOrEmpty(orderBy) && (skip>0 || take!=0))
				orderBy=(T0+"."+UGR_SORTORDER);

			string query="";
			// A negative take is a flag. If skip equals take, both
			// are reset to 0 and every row is returned. Otherwise take becomes positive, so skip 0
			// and take -10 returns the first 10 rows.
			if(take<0)
			{
				if(skip==take)
					skip=take=0;
				else
					take*=-1;

				// Criteria and orderBy are inserted into Entity SQL as written and must refer to
				// the row alias T0, for example T0.UGR_Key = 'X'.
				query="SELECT VALUE T0 FROM "+ent.DefaultContainerName+"."+TABLE_NAME+" AS T0 ";
				if(!string.IsNullOrEmpty(criteria))
					query+=" WHERE ("+criteria+") ";
			}
			else
			{
				query="SELECT VALUE T0 FROM "+ent.DefaultContainerName+"."+TABLE_NAME+" AS T0 ";
				if(!string.IsNullOrEmpty(criteria))
					query+=" WHERE ("+criteria+") ";

				query+=" ";
			}

			if(!string.IsNullOrEmpty(orderBy))
				query+=" ORDER BY "+orderBy;

			// The query uses the class-wide MergeOption, so results may be tracked by the context
			// that FindByKey later scans.
			ObjectQuery<EF.UGRIGHTS> rdr=new ObjectQuery<EF.UGRIGHTS>(query,ent,MergeOption);

			// For example skip 20 and take 10 returns rows 21 to 30; skip 5 and take 0 returns
			// everything after row 5; a negative skip with take 0 returns all rows.
			if(skip>=0 && take>0)
				return rdr.Skip(skip).Take(take).ToArray();
			else if(skip>0)
				return rdr.Skip(skip).ToArray();
			else
				return rdr.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EF.UGRIGHTS FindByPK(EF.WCSYSEntities ent, Guid pk)
		{
			object item=null;
			// The key is built from the container type name, the table name and UGR_PK;
			// TryGetObjectByKey checks the context's cache before the store, and a miss yields
			// null.
			if(ent.TryGetObjectByKey(new EntityKey(typeof(EF.WCSYSEntities).Name + "." + TABLE_NAME,UGR_PK,pk),out item))
				return (EF.UGRIGHTS)item;
			else
				return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int MaxSortOrder(EF.WCSYSEntities ent)
		{
			// A no-tracking probe reads at most 500 keys; only its count decides which branch
			// runs.
			if(new ObjectQuery<EF.UGRIGHTS>(SELECT_COUNT+T0+"."+UGR_KEY+" FROM WCSYSEntities."+TABLE_NAME+" AS "+T0,ent,MergeOption.NoTracking).Top("500").Count()==0)
				return ent.UGRIGHTS.Count();
			else
				return ent.UGRIGHTS.Select(r=>r.UGR_SortOrder).Max().GetValueOrDefault();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Count(EF.WCSYSEntities ent,string criteria)
		{
			// COUNT over all rows, narrowed by criteria on alias T0 when given, for example
			// T0.UGR_AllowView = true.
			string query=SELECT_COUNT_1;
			if(!string.IsNullOrEmpty(criteria))
				query+=" WHERE ("+criteria+")";
			query+=" ";

			ObjectQuery<int> rdr=new ObjectQuery<int>(query,ent,MergeOption.NoTracking);
			// The COUNT query returns a single value, taken as the only element of the array.
			return rdr.ToArray()[0];
		}


		/// <summary>
		/// Casting
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UGRights Cast(EF.UGRIGHTS obj)
		{
			// A null row produces a wrapper that reports 0 rows rather than returning null.
			return new UGRights(obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Gives the entity type name for every instance, since Name ignores the row.
			return Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new Type GetType()
		{
			// Hides object.GetType only for calls through a UGRights reference; calls through a
			// base or object reference still reach the runtime method.
			return typeof(UGRights);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] properties = typeof(EF.UGRIGHTS).GetProperties();
            // Keeps only the mapped column properties, which all carry the UGR_ prefix, dropping
            // the rest of the entity's properties.
            return properties.Where(r => r.Name.StartsWith("UGR_")).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateEntityKey()
        {
            EntityKey key = new EntityKey();
            key.EntityContainerName = typeof(EF.WCSYSEntities).Name.ToString();
            key.EntitySetName = typeof(EF.UGRIGHTS).Name;
            // The key value is read from PrimaryKey, so UGR_PK must already hold the final value;
            // PrimaryKey's setter calls this again after any change.
            key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(UGR_PK, PrimaryKey) };
            EntityKey = key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Passing a context of another type makes the cast throw InvalidCastException.
            return MaxSortOrder((EF.WCSYSEntities)ent);
        }
    }
}
