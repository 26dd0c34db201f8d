/*
 * Wraps one technical asset row (TECHASST) and links it to participants, sections, nodes, jobs,
 * documents and a location. Static members work on a context directly: FindByKey checks tracked
 * entries before the store, and the short lists build Entity SQL or call GetObjects with optional
 * paging. Instance members build criteria strings from the asset's PrimaryKey and run them through
 * the OnSelectCallBack, OnNewCallBack or OnFindCallBack delegates, returning null when the needed
 * delegate is unset. The location is held only as the TEA_Location_REF key and is resolved again
 * on each GetLocation call.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class TechAsset : BaseObjects<TechAsset, Data.EF.TECHASST>
    {

        /// <summary>
        /// Creates a new, unsaved asset with a fresh TEA_PK and the given object key and type,
        /// which default to the literals shown.
        /// </summary>
        public TechAsset(string key = "New Technical Asset", string type = "UKN") : base(true)
        {
            m_object = new Data.EF.TECHASST[1];
            m_object[0] = new Data.EF.TECHASST();
            m_object[0].TEA_PK = Guid.NewGuid();
            m_object[0].TEA_ObjectKey = key;
            m_object[0].TEA_ObjectType = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Finds an asset by object key, compared case-insensitively; a null or empty key instead
        /// matches an asset whose key is null or empty. The same expression is used twice. It is
        /// compiled to test tracked entries in memory, and it is passed uncompiled to the store
        /// query so that the query can translate it.
        /// </summary>
        public static new Data.EF.TECHASST FindByKey(Data.EF.WCUSEREntities ent, string key)
        {
            // The null check keeps the in-memory test from calling Equals on a row that has no
            // key.
            Expression<Func<Data.EF.TECHASST, bool>> lExpr = entity => entity.TEA_ObjectKey != null && entity.TEA_ObjectKey.Equals(key, StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(key))
            {
                lExpr = entity => entity.TEA_ObjectKey == null || entity.TEA_ObjectKey == "";
            }
            Func<Data.EF.TECHASST, bool> lExprC = lExpr.Compile();
            foreach (ObjectStateEntry lCurEntity in ent.ObjectStateManager.GetObjectStateEntries((EntityState.Unchanged | EntityState.Added | EntityState.Modified) | EntityState.Deleted).Where(r => r.Entity.GetType() == typeof(Data.EF.TECHASST)))
            {
                Data.EF.TECHASST lRow = (Data.EF.TECHASST)lCurEntity.Entity;
                if (lExprC(lRow))
                {
                    // A tracked match pending deletion returns null and stops the search before
                    // the store is asked.
                    if (lCurEntity.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    return lRow;
                }
            }
            return ent.TECHASST.FirstOrDefault(lExpr);
        }

        public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // Routes deletion through DeleteUndo and passes all arguments on unchanged.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Returns navigation entries for assets that are not soft-deleted, selecting only TEA_PK.
        /// With criteria C and orderBy T0.TEA_SortOrder, the query reads SELECT T0.TEA_PK FROM
        /// WCUSEREntities.TECHASST AS T0 WHERE ((T0.TEA_Deleted Is Null) AND (C)) ORDER BY
        /// T0.TEA_SortOrder. Criteria and orderBy are inserted as text and must use the T0 alias.
        /// </summary>
        public static new NavigatorObjects[] NavigatorShortList(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string lQry = "";
            lQry += "SELECT T0.TEA_PK FROM WCUSEREntities.TECHASST AS T0 WHERE ((T0.TEA_Deleted Is Null)";
            if (!string.IsNullOrEmpty(criteria))
            {
                lQry += " AND (" + criteria + ")";
            }
            // Closes the outer bracket opened after WHERE, whether or not criteria were added.
            lQry += ")";
            if (!string.IsNullOrEmpty(orderBy))
            {
                lQry += " ORDER BY " + orderBy;
            }
            IQueryable<DbDataRecord> lQuery;
            // Skip and take are applied only when greater than zero, so zero or a negative value
            // means no offset or no limit. For example, skip 20 with take 10 returns the third
            // page of ten.
            if (skip > 0 && take > 0)
            {
                lQuery = new ObjectQuery<DbDataRecord>(lQry, ent, MergeOption).Skip(skip).Take(take);
            }
            else if (skip > 0)
            {
                lQuery = new ObjectQuery<DbDataRecord>(lQry, ent, MergeOption).Skip(skip);
            }
            else if (take > 0)
            {
                lQuery = new ObjectQuery<DbDataRecord>(lQry, ent, MergeOption).Take(take);
            }
            else
            {
                lQuery = new ObjectQuery<DbDataRecord>(lQry, ent, MergeOption);
            }
            return lQuery.ToNavigatorObjects().ToArray();
        }

        public static new TreeViewObjects[] TreeViewShortList(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Loads full rows through TECHASSTS and keeps only Value, Display and the object type,
            // which becomes the tree node's _Type.
            return TECHASSTS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects() { Value = r.Value, Display = r.Display, _Type = r.TEA_ObjectType }).ToArray();
        }

        /// <summary>
        /// Fetches this asset's participants in two steps: first the TAPX link rows whose
        /// TAPX_TechAsst_FK is this asset, then the participants whose P_PK is one of the linked
        /// references. Returns null when no select callback is set or the asset has no links. Skip
        /// and take page only the participant query.
        /// </summary>
        public Data.EF.PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if (OnSelectCallBack != null)
			{
                Data.EF.TAPX[] lPX = (Data.EF.TAPX[])OnSelectCallBack.Invoke(typeof(TechAssetPX), new object[] { "(T0.TAPX_TechAsst_FK = GUID '" + PrimaryKey.ToString() + "')", "", 0, 0 });
                if (lPX.Length> 0)
                {
                    // For caller criteria C and links to A and B, the finished string is (C) AND
                    // ((T0.P_PK = GUID 'A') OR (T0.P_PK = GUID 'B') ). Without C it is just the OR
                    // chain.
                    string lCriteria = (string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (");
                    foreach (Data.EF.TAPX lPX1 in lPX)
                    {
                        lCriteria += "(T0.P_PK = GUID '" + lPX1.TAPX_Participant_REF.ToString() + "') OR ";
                    }
                    if (lCriteria != "")
                    {
                        // Cuts the trailing OR left by the loop. The string is never empty here,
                        // because the loop ran at least once.
                        lCriteria = lCriteria.Substring(0, lCriteria.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(criteria))
                    {
                        lCriteria += ")";
                    }
                    Data.EF.PARTICIPANT[] result = (Data.EF.PARTICIPANT[])OnSelectCallBack.Invoke(typeof(Participant), new object[] { lCriteria , orderBy, skip, take });
                    foreach (Data.EF.PARTICIPANT lPArt in result)
                    {
                        // Copies the role from the first link row for this participant onto
                        // V_P_AsType, so each returned participant carries the role it is attached
                        // in.
                        lPArt.V_P_AsType = lPX.Where(r => r.TAPX_Participant_REF == lPArt.P_PK).Select(r => r.TAPX_Type).FirstOrDefault();
                    }
                    return result;
                }
            }
			return null;
		}

        /// <summary>
        /// Creates a TechAssetPX link from this asset to the participant with the given role
        /// through OnNewCallBack. Returns null when no callback is set or the participant fails
        /// IsValid.
        /// </summary>
        public TechAssetPX AddParticipantAs(Participant participant, string asType = "UKN")
		{
			if (OnNewCallBack!=null && IsValid(participant))
			{
                return (TechAssetPX)OnNewCallBack.Invoke(typeof(TechAssetPX), new object[] { "", PrimaryKey, participant.PrimaryKey, asType, true });
            }
			return null;
		}

        /// <summary>
        /// Returns sections whose OBJ_TechAsst_FK is this asset. Caller criteria are bracketed and
        /// ANDed in front, so criteria C gives (C) AND (T0.OBJ_TechAsst_FK = GUID '&lt;key&gt;').
        /// Returns null when no select callback is set.
        /// </summary>
        public Data.EF.SECTION[] SECTIONS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }
                criteria += "(T0.OBJ_TechAsst_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (Data.EF.SECTION[])OnSelectCallBack.Invoke(typeof(Section), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Same filter as SECTIONS, applied to nodes by passing the Node type to OnSelectCallBack.
        /// </summary>
        public Data.EF.NODE[] NODES(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }
                criteria += "(T0.OBJ_TechAsst_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (Data.EF.NODE[])OnSelectCallBack.Invoke(typeof(Node), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Both document members only pass their arguments to the base implementation.
        /// </summary>
        public override Data.EF.DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }
        public override DocuX AddDocument(Docu obj, bool exclusive = false)
        {
            return base.AddDocument(obj, exclusive);
        }


        /// <summary>
        /// Stores only the location's primary key, and an invalid location clears the reference.
        /// Nothing changes when this asset itself fails IsValid.
        /// </summary>
        public void SetLocation(_Location obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.TEA_Location_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.TEA_Location_REF = null;
                }
            }
        }

        /// <summary>
        /// Looks up the stored location key through OnFindCallBack on every call. Returns null when
        /// the callback is missing, this asset is invalid, no key is stored or the found location
        /// has a Deleted value.
        /// </summary>
        public _Location GetLocation()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.TEA_Location_REF.HasValue)
                {
                    BaseObjects lResult = OnFindCallBack.Invoke(typeof(_Location), (Guid)Data.TEA_Location_REF);
                    if (!lResult.Deleted.HasValue)
                    {
                        return (_Location)lResult;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns jobs whose JOB_TechAsst_REF is this asset, with caller criteria bracketed and
        /// ANDed in front as in SECTIONS.
        /// </summary>
        public Data.EF.JOB[] JOBS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }
                criteria += "(T0.JOB_TechAsst_REF = GUID '" + PrimaryKey.ToString() + "')";
                return (Data.EF.JOB[])OnSelectCallBack.Invoke(typeof(Data.EF.JOB), new object[] { criteria, orderBy, 0, 0 });
            }
            return null;
        }

        public TechAsset() : base()
		{           
        }
        public TechAsset(Data.EF.TECHASST obj) : base(obj)
        {
        }
        public TechAsset(Data.EF.TECHASST[] obj) : base(obj)
        {
        }
        public TechAsset(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Paged listing through GetObjects; TreeViewShortList builds on it.
        /// </summary>
        public static new Data.EF.TECHASST[] TECHASSTS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Ready-made orderBy strings that use the T0 alias expected by the short lists.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.TEA_SortOrder";
            public const string NameType = "T0.TEA_ObjectKey, T0.TEA_ObjectType";
            public const string GeoNameType = "T0.TEA_GEOName, T0.TEA_GEOType";
        }


        /// <summary>
        /// Property names of TECHASST, for use in criteria and sort strings.
        /// </summary>
        public const string TEA_PK = "TEA_PK";
        public const string TEA_TECHASST_REF = "TEA_TechAsst_REF";
        public const string TEA_OBJECTKEY = "TEA_ObjectKey";
        public const string TEA_OBJECTTYPE = "TEA_ObjectType";
        public const string TEA_OLDOBJECTTYPE = "TEA_OldObjectType";
        public const string TEA_SUBOBJECT1 = "TEA_SubObject1";
        public const string TEA_SUBOBJECT2 = "TEA_SubObject2";
        public const string TEA_LOCATION_REF = "TEA_Location_REF";
        public const string TEA_LISA_GUID = "TEA_LISA_GUID";
        public const string TEA_ORDER_ID = "TEA_Order_ID";
        public const string TEA_STATE = "TEA_State";
        public const string TEA_GEONAME = "TEA_GEOName";
        public const string TEA_GEOOBJECT = "TEA_GEOObject";
        public const string TEA_GEOSOFTWARE = "TEA_GEOSoftware";
        public const string TEA_GEOTYPE = "TEA_GEOType";
        public const string TEA_SHAPE_WKT = "TEA_Shape_WKT";
        public const string TEA_POLYGONTYPE = "TEA_PolygonType";
        public const string TEA_YEAROFCONSTRUCTION = "TEA_YearOfConstruction";
        public const string TEA_YEAROFCONSTRUCTIONTEXT = "TEA_YearOfConstructionText";
        public const string TEA_DRAINAGETYPE = "TEA_DrainageType";
        public const string TEA_SOILTYPE = "TEA_SoilType";
        public const string TEA_FLOODAREA = "TEA_FloodArea";
        public const string TEA_PROTECTIONAREA = "TEA_ProtectionArea";
        public const string TEA_WASTEWATERTYPE = "TEA_WasteWaterType";
        public const string TEA_GROUNDWATER = "TEA_GroundWater";
        public const string TEA_HAZARDSUBSTANCE = "TEA_HazardSubstance";
        public const string TEA_REHABTYPE = "TEA_RehabType";
        public const string TEA_OVERALLSCORE = "TEA_OverallScore";
        public const string TEA_OVERALLGRADE = "TEA_OverallGrade";
        public const string TEA_MEMO = "TEA_Memo";
        public const string TEA_REQXYACCURACY = "TEA_ReqXYAccuracy";
        public const string TEA_REQZACCURACY = "TEA_ReqZAccuracy";
        public const string TEA_FUNCTIONMASK = "TEA_FunctionMask";
        public const string TEA_ISDEFAULT = "TEA_IsDefault";
        public const string TEA_EXISTMAP = "TEA_ExistMap";
        public const string TEA_VVSNUMBER = "TEA_VVSNumber";
        public const string TEA_DISCOUNT = "TEA_Discount";
        public const string TEA_MAILMERGE = "TEA_MailMerge";
        public const string TEA_MAILLEVEL = "TEA_MailLevel";
        public const string TEA_MAILDATE = "TEA_MailDate";
        public const string TEA_DISPOMEMO = "TEA_DispoMemo";
        public const string TEA_RESPONSIBLE1_REF = "TEA_Responsible1_REF";
        public const string TEA_RESPONSIBLE2_REF = "TEA_Responsible2_REF";
        public const string TEA_DEFTEMPLATE_REF = "TEA_DefTemplate_REF";
        public const string TEA_FOREIGN_REF = "TEA_Foreign_REF";
        public const string TEA_PATH = "TEA_Path";
        public const string TEA_SORTORDER = "TEA_SortOrder";
        public const string TEA_SYSDATA = "TEA_SysData";
        public const string TEA_DELETED = "TEA_Deleted";
        public const string TEA_TIMESTAMP = "TEA_TimeStamp";
    } 
}
