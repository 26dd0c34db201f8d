/*
 * Wraps SECTION entity rows in a business object built on BaseObjects, with static lookups, paged
 * lists and delete logic, plus instance links to related records. The static finders look through
 * the context's tracked entries before they query the store. The list methods build Entity SQL
 * text over alias T0, AND the caller's criteria onto a fixed filter, and page with Skip and Take
 * only when those values are positive. Instance getters, child lists and child creators work
 * through OnFindCallBack, OnSelectCallBack and OnNewCallBack, and return null when that callback
 * is unset. Setters write keys into Data only when this object is valid. The string constants give
 * the column names used to write criteria and orderBy text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// These attributes are read by serializers and by designer tools such as a property grid. The
    /// logic in this class does not read them.
    /// </summary>
    [Serializable()]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class Section : BaseObjects<Section, SECTION>
    {
        /// <summary>
        /// Compiled once per type and reused on every call, so only the context and the skip count
        /// change between runs. Each run returns at most 100 rows whose OBJ_Deleted is null,
        /// ordered by OBJ_SortOrder. For example, skip 200 yields rows 201 to 300 of that order.
        /// </summary>
        private static readonly Func<WCUSEREntities, int, IQueryable<SECTION>> seccomp = CompiledQuery.Compile((WCUSEREntities ctx, int skip) =>
        ctx.SECTION.Where((r) => r.OBJ_Deleted == null).OrderBy((r) => r.OBJ_SortOrder).Skip(skip).Take(100));

        /// <summary>
        /// Builds a new, unsaved section: base(true) is called, then a one-element entity array is
        /// created and filled with a fresh GUID key, the given key text and the type code. The
        /// object is then marked with ObjectState(true).
        /// </summary>
        public Section(string key = "New Section", string type = "UKN") : base(true)
        {

            m_object = new SECTION[1];
            m_object[0] = new SECTION();
            // Every new section gets its own random GUID here, so two sections built with the same
            // key text still have different primary keys.
            m_object[0].OBJ_PK = Guid.NewGuid();
            m_object[0].OBJ_Key = key;
            m_object[0].OBJ_Type = type;

            // The key, key text and type are all assigned before CreateEntityKey runs, so it sees
            // the filled-in entity.
            CreateEntityKey();
            this.ObjectState = new ObjectState(true);
            
        }

        /// <summary>
        /// Runs the compiled seccomp query with the given skip and materialises the rows into an
        /// array. The page is fixed at 100 rows in non-deleted sort order.
        /// </summary>
        public static SECTION[] SECTIONS_C(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return seccomp(ent, skip).ToArray();
        }

        /// <summary>
        /// Finds one section by key, ignoring case. Entities the context already tracks as Added,
        /// Modified or Unchanged are checked first, so a section created or renamed in memory but
        /// not yet saved is found before the store is queried. Returns null for a null or empty
        /// key.
        /// </summary>
        public static SECTION FindByKey(WCUSEREntities ent, string key)
        {
            if (String.IsNullOrEmpty(key))
                return null;

            SECTION c;

            // Only entries whose runtime type is exactly SECTION pass this filter, because
            // GetType().Equals does not match subclasses. ToArray takes a snapshot so the loop is
            // not tied to the state manager while it runs.
            ObjectStateEntry[] _loc = ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged).Where(r => r.Entity.GetType().Equals(typeof(SECTION))).ToArray();
            foreach (ObjectStateEntry loc in _loc)
            {
                c = (SECTION)loc.Entity;
                // The comparison is ordinal and ignores case, so "S-01" matches a tracked "s-01".
                // A tracked section whose OBJ_Key is null never matches. When several tracked
                // sections share a key, the first one in enumeration order is returned.
                if (key.Equals(c.OBJ_Key, StringComparison.OrdinalIgnoreCase))
                {
                    switch (loc.State)
                    {
                        case System.Data.Entity.EntityState.Deleted: return null;
                        default: return (SECTION) loc.Entity;
                    }
                }
            }

            // Runs only when no tracked entity matched. It asks the store for the first SECTION
            // with that key, or returns null if none exists. Unlike the paged query, this lookup
            // does not test OBJ_Deleted.
            return ent.SECTION.FirstOrDefault(r => r.OBJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Works like FindByKey, but a match also needs OBJ_Project_FK to equal the given project.
        /// The same key can therefore be found separately in each project. A tracked match is
        /// returned before the store is queried.
        /// </summary>
        public static SECTION FindByProjectAndKey(WCUSEREntities ent, Guid project, string key)
        {
            if (String.IsNullOrEmpty(key))
                return null;

            SECTION c;

            // The same exact-type snapshot of tracked SECTION entries as FindByKey, taken before
            // any project or key test is applied.
            ObjectStateEntry[] _loc = ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged).Where(r => r.Entity.GetType().Equals(typeof(SECTION))).ToArray();
            foreach (ObjectStateEntry loc in _loc)
            {
                c = (SECTION)loc.Entity;
                // Both tests must pass. A section with a null project key never equals the
                // non-null project GUID, so it is skipped even when its key matches.
                if (c.OBJ_Project_FK == project && key.Equals(c.OBJ_Key, StringComparison.OrdinalIgnoreCase))
                {
                    switch (loc.State)
                    {
                        case System.Data.Entity.EntityState.Deleted: return null;
                        default: return (SECTION)loc.Entity;
                    }
                }
            }

            // The store fallback applies the same project and case-insensitive key conditions as
            // the tracked search above.
            return ent.SECTION.FirstOrDefault(r => r.OBJ_Project_FK == project && r.OBJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds a third condition on OBJ_Group, the leg, when leg is given. With a null or empty
        /// leg this behaves exactly like FindByProjectAndKey. Otherwise the project, the group
        /// (ignoring case) and the key (ignoring case) must all match, first among tracked entries
        /// and then in the store.
        /// </summary>
        public static SECTION FindByProjectAndLegAndKey(WCUSEREntities ent, Guid project, string leg, string key)
        {
            if (String.IsNullOrEmpty(key))
                return null;

            SECTION c;

            // Left as a lazy sequence, not an array. Only one of the two branches below runs, so
            // the state manager is enumerated once per call.
            IEnumerable<ObjectStateEntry> _loc = ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged).Where(r => r.Entity.GetType().Equals(typeof(SECTION)));
            // An empty leg means "any leg", not "a leg that is empty". Sections with any OBJ_Group
            // value can match in this branch.
            if (String.IsNullOrEmpty(leg))
            {
                foreach (ObjectStateEntry loc in _loc)
                {
                    c = (SECTION)loc.Entity;
                    if (c.OBJ_Project_FK == project && key.Equals(c.OBJ_Key, StringComparison.OrdinalIgnoreCase))
                    {
                        switch (loc.State)
                        {
                            case System.Data.Entity.EntityState.Deleted: return null;
                            default: return (SECTION)loc.Entity;
                        }
                    }
                }

                return ent.SECTION.FirstOrDefault(r => r.OBJ_Project_FK == project && r.OBJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
            }
            else {
                // A section whose OBJ_Group is null never matches here, because leg.Equals(null)
                // is false.
                foreach (ObjectStateEntry loc in _loc)
                {
                    c = (SECTION)loc.Entity;
                    if (c.OBJ_Project_FK == project && leg.Equals(c.OBJ_Group, StringComparison.OrdinalIgnoreCase) && key.Equals(c.OBJ_Key, StringComparison.OrdinalIgnoreCase))
                    {
                        switch (loc.State)
                        {
                            case System.Data.Entity.EntityState.Deleted: return null;
                            default: return (SECTION)loc.Entity;
                        }
                    }
                }

                // Store fallback for the leg branch, with the same three conditions as the tracked
                // search just above.
                return ent.SECTION.FirstOrDefault(r => r.OBJ_Project_FK == project && r.OBJ_Group.Equals(leg, StringComparison.OrdinalIgnoreCase) && r.OBJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Passes straight through to the shared BaseObjects insert. Section adds no checks of its
        /// own before inserting.
        /// </summary>
        public static ObjectState Insert(WCUSEREntities ent, BaseObjects obj)
        {
            return BaseObjects.Insert(ent, obj);
        }

        /// <summary>
        /// Passes straight through to the shared BaseObjects update, with no Section-specific
        /// checks.
        /// </summary>
        public static ObjectState Update(WCUSEREntities ent, BaseObjects obj)
        {
            return BaseObjects.Update(ent, obj);
        }

        /// <summary>
        /// options picks the path. A value above 1 performs a full delete through
        /// BaseObjects.Delete, and bit 2 also cascades the delete to this section's inspections
        /// first. A value of 1 or less goes to BaseObjects.DeleteUndo. For example, options 3
        /// cascades and then deletes, options 4 deletes without cascading, and options 1 takes the
        /// undo path. The undo point, user, workstation and reference are passed on unchanged in
        /// every case.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                // The cascade runs before the section itself is deleted. Each inspection is
                // wrapped in a SecInspection and handed to OnDeleteCallBack with bit 8 added, so
                // options 3 reaches each child as 11.
                if ((options & 2) != 0)
                {
                    // The criteria text selects inspection rows whose INS_Section_FK equals this
                    // section's primary key. The key is appended below, followed by a closing
                    // quote.
                    string cmd = @"T0.INS_Section_FK = GUID'";
                    foreach (SECINSP r in SecInspection.SECINSPS((WCUSEREntities)ent, cmd + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new SecInspection(r), options | 8, reference);
                }
                // Both the cascade case and the plain case (options above 1 with bit 2 clear) end
                // here, passing the original options, not the child value with bit 8 added.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        public static SECTION[] SECTIONSEx(WCUSEREntities ent, string criteria, string orderBy, int skip, int take, string[] fromWhere, string[] _operator, int clauses)
        {
            throw new Exception("This will no longer work!");
        }

        /// <summary>
        /// Returns only the primary keys of non-deleted sections, converted by ToNavigatorObjects,
        /// for a light navigator list. With criteria "T0.OBJ_Type = 'X'" and orderBy "T0.OBJ_Key",
        /// the text becomes "SELECT T0.OBJ_PK FROM WCUSEREntities.SECTION AS T0 WHERE
        /// ((T0.OBJ_Deleted Is Null) AND (T0.OBJ_Type = 'X')) ORDER BY T0.OBJ_Key".
        /// </summary>
        public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string cmd = "";

            // The first parenthesis opened here is closed after the optional criteria. The deleted
            // filter and the caller's clause therefore form one grouped WHERE condition.
            cmd += "SELECT T0.OBJ_PK FROM WCUSEREntities.SECTION AS T0 WHERE ((T0.OBJ_Deleted Is Null)";

            // Caller criteria is inserted as Entity SQL text and must use the T0 alias. The
            // surrounding parentheses keep an OR inside it from escaping the deleted filter.
            if (!String.IsNullOrEmpty(criteria))
                cmd += " AND (" + criteria + ")";

            // Closes the outer WHERE group whether or not any criteria was added.
            cmd += ")";

            if (!String.IsNullOrEmpty(orderBy))
                cmd += " ORDER BY " + orderBy;

            IQueryable<DbDataRecord> query;

            // Only positive values page the query: skip 0 with take 50 gives the first 50 rows,
            // and skip 0 with take 0 returns every row. Negative values are treated like zero.
            // MergeOption comes from the inherited members.
            if (skip > 0 && take > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Skip<DbDataRecord>(skip).Take<DbDataRecord>(take);
            else if (skip > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Skip<DbDataRecord>(skip);
            else if (take > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Take<DbDataRecord>(take);
            else
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption);

            // ToNavigatorObjects turns each one-column record into a navigator entry, and ToArray
            // runs the query against the store.
            return query.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Lists section record references from the SECPX participant-link table instead of from
        /// SECTION itself. Rows are limited to those whose OPX_TableDir_REF equals the fixed GUID.
        /// Criteria, orderBy and paging are added the same way as in NavigatorShortList.
        /// </summary>
        public static NavigatorObjects[] NavigatorShortListByParticipant(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string cmd = "";

            // The GUID literal is compared exactly as written; the criteria a caller passes is
            // ANDed onto it inside the same outer parentheses.
            cmd += "SELECT T0.OPX_Record_REF FROM WCUSEREntities.SECPX AS T0 WHERE ((T0.OPX_TableDir_REF = GUID '8524D730-9D96-4F03-9504-FBA7C6861EEB')";

            if (!String.IsNullOrEmpty(criteria))
                cmd += " AND (" + criteria + ")";

            cmd += ")";

            if (!String.IsNullOrEmpty(orderBy))
                cmd += " ORDER BY " + orderBy;

            IQueryable<DbDataRecord> query;

            if (skip > 0 && take > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Skip<DbDataRecord>(skip).Take<DbDataRecord>(take);
            else if (skip > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Skip<DbDataRecord>(skip);
            else if (take > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Take<DbDataRecord>(take);
            else
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption);

            return query.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Lists INS_Section_FK values from non-deleted SECINSP rows, giving the sections that have
        /// inspections. There is no DISTINCT, so a section with three matching inspections appears
        /// three times. Criteria and orderBy may refer to any inspection column through T0.
        /// </summary>
        public static NavigatorObjects[] NavigatorShortListByInspection(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string cmd = "";

            // Inspections whose INS_Deleted is set are always excluded, before any caller criteria
            // is applied.
            cmd += "SELECT T0.INS_Section_FK FROM WCUSEREntities.SECINSP AS T0 WHERE ((T0.INS_Deleted Is Null)";

            if (!String.IsNullOrEmpty(criteria))
                cmd += " AND (" + criteria + ")";

            cmd += ")";

            if (!String.IsNullOrEmpty(orderBy))
                cmd += " ORDER BY " + orderBy;

            IQueryable<DbDataRecord> query;

            if (skip > 0 && take > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Skip<DbDataRecord>(skip).Take<DbDataRecord>(take);
            else if (skip > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Skip<DbDataRecord>(skip);
            else if (take > 0)
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption).Take<DbDataRecord>(take);
            else
                query = new ObjectQuery<DbDataRecord>(cmd, ent, MergeOption);

            return query.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Loads full SECTION rows through SECTIONS and then maps each one to its primary key, key
        /// text and type for a tree view. The paging and filtering rules are therefore those of the
        /// inherited GetObjects.
        /// </summary>
        public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return SECTIONS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects() { Value = r.OBJ_PK, Display = r.OBJ_Key, _Type = r.OBJ_Type }).ToArray();
        }

        /// <summary>
        /// Maps the OBJ_FlowDir code to a flag: 1 gives true, 2 gives false, and null or any other
        /// value gives null. The other three direction helpers are all derived from this result.
        /// </summary>
        public Nullable<bool> IsFromNodeUpper()
        {
            Nullable<bool> t = null;
            if (Data.OBJ_FlowDir.HasValue)
            {
                switch (Data.OBJ_FlowDir.Value)
                {
                    case 1: t = true; break; // From To
                    case 2: t = false; break;   // To FROM
                }
            }

            return t;
        }

        /// <summary>
        /// Negates IsFromNodeUpper but keeps null as null. FlowDir 1 gives false, FlowDir 2 gives
        /// true, and an unknown direction stays unknown.
        /// </summary>
        public Nullable<bool> IsToNodeUpper()
        {
            Nullable<bool> t = IsFromNodeUpper();
            // The cast is needed so both branches of the conditional have type bool?. Without it,
            // null and a plain bool cannot share one result type.
            return !t.HasValue ? null : (Nullable<bool>)!t.Value;
        }

        /// <summary>
        /// The from node is lower exactly when the to node is upper. With FlowDir 2 this returns
        /// true.
        /// </summary>
        public Nullable<bool> IsFromNodeLower()
        {
            return IsToNodeUpper();
        }

        /// <summary>
        /// The to node is lower exactly when the from node is upper. With FlowDir 1 this returns
        /// true, and with FlowDir 2 it returns false.
        /// </summary>
        public Nullable<bool> IsToNodeLower()
        {
            return IsFromNodeUpper();
        }

        /// <summary>
        /// Returns one more than the highest OBJ_SortOrder among non-deleted sections of the given
        /// type, or 1 when no such section has a sort order. For example, a maximum of 7 gives 8.
        /// The query reads the store, so sections added to the context but not yet saved are not
        /// counted.
        /// </summary>
        public int NextAvailableSortOrder(WCUSEREntities ent, string type)
        {
            // Max over a nullable column returns null when there are no rows, so an empty type
            // does not throw here.
            Nullable<int> _max = ent.SECTION.Where(f => f.OBJ_Type == type && !f.OBJ_Deleted.HasValue).Max(r => r.OBJ_SortOrder);
            return (_max.HasValue) ? _max.Value + 1 : 1;
        }

        /// <summary>
        /// Links this section to a project only when both objects are valid. Unlike the other
        /// setters, passing an invalid project leaves the existing project key unchanged instead of
        /// clearing it.
        /// </summary>
        public void SetProject(Project obj)
        {
            if (IsValid(this) && IsValid(obj))
            {
                Data.OBJ_Project_FK = obj.PrimaryKey;
            }
        }

        /// <summary>
        /// Resolves OBJ_Project_FK through OnFindCallBack. Returns null when there is no callback,
        /// this object is invalid, no project is linked, or the found project has Deleted set.
        /// </summary>
        public Project GetProject()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_Project_FK != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Project), Data.OBJ_Project_FK.Value);
                    // A project marked deleted is reported as no project, even though the foreign
                    // key still points to it.
                    return !obj.Deleted.HasValue ? (Project)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Valid asset: its key is stored. Invalid or null asset: the link is cleared. Nothing
        /// changes when this section itself is invalid. The other Set methods below follow the same
        /// pattern for their own reference column.
        /// </summary>
        public void SetTechAsset(TechAsset obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_TechAsst_FK = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_TechAsst_FK = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_TechAsst_FK through OnFindCallBack, with the same null cases as GetProject:
        /// no callback, invalid object, no link, or a found asset that is marked deleted.
        /// </summary>
        public TechAsset GetTechAsset()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_TechAsst_FK != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(TechAsset), Data.OBJ_TechAsst_FK.Value);
                    return !obj.Deleted.HasValue ? (TechAsset)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Stores the parent section's key in OBJ_Section_REF. Nothing here checks that obj differs
        /// from this section, or that a chain of parents does not loop back.
        /// </summary>
        public void SetParentSection(Section obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_Section_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_Section_REF = null;
                }
            }
        }

        /// <summary>
        /// Looks the parent up through OnFindCallBack. It returns null when the link is empty or
        /// the parent is marked deleted.
        /// </summary>
        public Section GetParentSection()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_Section_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Section), Data.OBJ_Section_REF.Value);
                    return !obj.Deleted.HasValue ? (Section)obj : null;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Sets or clears the upstream end's node reference. IsFromNodeUpper tells whether that end
        /// is the upper one.
        /// </summary>
        public void SetFromNode(Node obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_FromNode_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_FromNode_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_FromNode_REF through OnFindCallBack. A node marked deleted is returned as
        /// null.
        /// </summary>
        public Node GetFromNode()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_FromNode_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Node), Data.OBJ_FromNode_REF.Value);
                    return !obj.Deleted.HasValue ? (Node)obj : null;
                }
            }
            return null;
        }
        /// <summary>
        /// Sets or clears OBJ_ToNode_REF under the same validity rules as SetFromNode.
        /// </summary>
        public void SetToNode(Node obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_ToNode_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_ToNode_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_ToNode_REF. It returns null when there is no callback, no link, or the node
        /// is marked deleted.
        /// </summary>
        public Node GetToNode()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_ToNode_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Node), Data.OBJ_ToNode_REF.Value);
                    return !obj.Deleted.HasValue ? (Node)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets or clears the from-location reference. Only this object's Data changes; the
        /// location object itself is not touched.
        /// </summary>
        public void SetFromLocation(_Location obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_FromLocation_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_FromLocation_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_FromLocation_REF through OnFindCallBack, hiding locations marked deleted.
        /// </summary>
        public _Location GetFromLocation()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_FromLocation_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Location), Data.OBJ_FromLocation_REF.Value);
                    return !obj.Deleted.HasValue ? (_Location)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets or clears the to-location reference under the same rules as SetFromLocation.
        /// </summary>
        public void SetToLocation(_Location obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_ToLocation_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_ToLocation_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_ToLocation_REF, returning null for an empty link or a deleted location.
        /// </summary>
        public _Location GetToLocation()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_ToLocation_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Location), Data.OBJ_ToLocation_REF.Value);
                    return !obj.Deleted.HasValue ? (_Location)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// The section holds three separate point references: from, mid and to. Each has its own
        /// setter and getter following the same validity rules.
        /// </summary>
        public void SetFromPoint(_Point obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_FromPoint_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_FromPoint_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_FromPoint_REF through OnFindCallBack as a _Point, hiding deleted points.
        /// </summary>
        public _Point GetFromPoint()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_FromPoint_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Point), Data.OBJ_FromPoint_REF.Value);
                    return !obj.Deleted.HasValue ? (_Point)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets or clears the mid-point reference. It is independent of the from and to points.
        /// </summary>
        public void SetMidPoint(_Point obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_MidPoint_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_MidPoint_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_MidPoint_REF, returning null for an empty link or a deleted point.
        /// </summary>
        public _Point GetMidPoint()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_MidPoint_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Point), Data.OBJ_MidPoint_REF.Value);
                    return !obj.Deleted.HasValue ? (_Point)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets or clears the to-point reference under the shared setter rules.
        /// </summary>
        public void SetToPoint(_Point obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.OBJ_ToPoint_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.OBJ_ToPoint_REF = null;
                }
            }
        }

        /// <summary>
        /// Resolves OBJ_ToPoint_REF, returning null for an empty link or a deleted point.
        /// </summary>
        public _Point GetToPoint()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.OBJ_ToPoint_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Point), Data.OBJ_ToPoint_REF.Value);
                    return !obj.Deleted.HasValue ? (_Point)obj : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards to the inherited S_PARTICIPANTS helper with the same filter, ordering and
        /// paging arguments.
        /// </summary>
        public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return S_PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Forwards to the inherited S_AddParticipantAs helper. The link type defaults to "UKN"
        /// when none is given.
        /// </summary>
        public SecPX AddParticipantAs(Participant participant, string asType = "UKN")
        {
            return S_AddParticipantAs(participant, asType);
        }

        /// <summary>
        /// Overrides only to forward to the base class, so document listing behaves as it does for
        /// every BaseObjects type.
        /// </summary>
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Forwards to the base AddDocument. exclusive defaults to false here.
        /// </summary>
        public override DocuX AddDocument(Docu obj, bool exclusive = false)
        {
            return base.AddDocument(obj, exclusive);
        }

        /// <summary>
        /// The section filter is always ANDed onto the caller's criteria. For example, criteria "X"
        /// becomes "(X) AND (T0.INS_Section_FK = GUID '&lt;pk&gt;')", and an empty criteria becomes
        /// the filter alone. Returns null when no select callback is set.
        /// </summary>
        public SECINSP[] SECINSPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!String.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += @"(T0.INS_Section_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (SECINSP[])OnSelectCallBack(typeof(SecInspection), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates an inspection through OnNewCallBack, passing this section's key as the owner,
        /// then sets INS_Section_FK itself. Returns null when no creator callback is set. With
        /// seekFirst set, the flag is passed on to the creator unchanged.
        /// </summary>
        public SecInspection NewInspection(string key = "New Inspection", string type = "UKN", DateTime? date = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // A missing date becomes the current local time, so the creator always receives a
                // concrete date.
                if (!date.HasValue) date = DateTime.Now;
                SecInspection obj = (SecInspection)OnNewCallBack(typeof(SecInspection), "", key, type, date, PrimaryKey, seekFirst);

                // The owner key is written only to a valid result. An invalid result, such as an
                // error-wrapping object, is still returned to the caller unchanged.
                if (IsValid(obj))
                {
                    obj.Data.INS_Section_FK = PrimaryKey;
                }

                return obj;
            }

            return null;
        }

        /// <summary>
        /// Same criteria AND-ing as SECINSPS, but filtering reports on REP_Section_REF. For
        /// example, criteria "X" becomes "(X) AND (T0.REP_Section_REF = GUID '&lt;pk&gt;')".
        /// Returns null when no select callback is set.
        /// </summary>
        public SECREP[] SECREPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!String.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += @"(T0.REP_Section_REF = GUID '" + PrimaryKey.ToString() + "')";
                return (SECREP[])OnSelectCallBack(typeof(SecReport), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a report through OnNewCallBack and links it through REP_Section_REF. The first
        /// text argument is the method name, and a missing date defaults to now, as in
        /// NewInspection.
        /// </summary>
        public SecReport NewReport(string method = "New Report Method", string type = "UKN", DateTime? date = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                if (!date.HasValue) date = DateTime.Now;
                SecReport obj = (SecReport)OnNewCallBack(typeof(SecReport), "", method, type, date, PrimaryKey, seekFirst);

                if (IsValid(obj))
                {
                    obj.Data.REP_Section_REF = PrimaryKey;
                }

                return obj;
            }

            return null;
        }

        /// <summary>
        /// Same criteria AND-ing as SECINSPS, but filtering history rows on H_Section_FK.
        /// </summary>
        public SECHIST[] HISTORYS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!String.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += @"(T0.H_Section_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (SECHIST[])OnSelectCallBack(typeof(SecHistory), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a history entry through OnNewCallBack. Unlike NewInspection and NewReport, the
        /// entering date is not defaulted and is passed on even when null, and a status argument is
        /// passed as well.
        /// </summary>
        public SecHistory NewHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                SecHistory obj = (SecHistory)OnNewCallBack(typeof(SecHistory), "", shortText, type, status, enteringDate, PrimaryKey, seekFirst);
                if (IsValid(obj))
                {
                    // Links a valid history entry to this section after creation, whatever key the
                    // creator assigned.
                    obj.Data.H_Section_FK = PrimaryKey;
                }
                return obj;
            }

            return null;
        }

        /// <summary>
        /// Forwards geo-object listing to the base class unchanged.
        /// </summary>
        public override GEOOBJ[] GEOOBJS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.GEOOBJS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Forwards to the base AddGeoObject. Unlike AddDocument, exclusive has no default and must
        /// be given.
        /// </summary>
        public override GeoObjX AddGeoObject(GeoObject obj, bool exclusive)
        {
            return base.AddGeoObject(obj, exclusive);
        }

        /// <summary>
        /// Parameterless constructor that only calls base(). Unlike the key/type constructor, it
        /// creates no SECTION and no GUID here.
        /// </summary>
        public Section()
            : base()
        {
        }

        /// <summary>
        /// Wraps one existing SECTION entity through the base constructor. No new key is generated.
        /// </summary>
        public Section(SECTION obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps an array of existing SECTION entities through the base constructor.
        /// </summary>
        public Section(SECTION[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Builds a section object around an exception through the base constructor. This is the
        /// kind of invalid result that the IsValid checks in the callers above screen out.
        /// </summary>
        public Section(Exception err)
            : base(err)
        {
        }

        /// <summary>
        /// Static listing entry point that forwards to the inherited GetObjects. TreeViewShortList
        /// depends on its filtering and paging.
        /// </summary>
        public static SECTION[] SECTIONS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Ready-made orderBy strings that use the T0 alias expected by the query text in this
        /// class. Default gives "T0.OBJ_SortOrder" and NameType gives "T0.OBJ_Key, T0.OBJ_Type".
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = @"T0." + OBJ_SORTORDER;
            public const string NameType = @"T0." + OBJ_KEY + @", T0." + OBJ_TYPE;
            public const string TypeName = @"T0." + OBJ_TYPE + @", T0." + OBJ_KEY;
        }

        /// <summary>
        /// Column names used to write criteria and orderBy text. They must match the SECTION
        /// entity's property names exactly, because they are inserted into Entity SQL unchecked.
        /// </summary>
        public const string OBJ_PK = @"OBJ_PK";
        public const string OBJ_PROJECT_FK = @"OBJ_Project_FK";
        public const string OBJ_TECHASST_FK = @"OBJ_TechAsst_FK";
        public const string OBJ_PROPERTY_REF = @"OBJ_Property_REF";
        public const string OBJ_SECTION_REF = @"OBJ_Section_REF";
        public const string OBJ_KEY = @"OBJ_Key";
        public const string OBJ_TYPE = @"OBJ_Type";
        public const string OBJ_ZONE = @"OBJ_Zone";
        public const string OBJ_SUBZONE = @"OBJ_SubZone";
        public const string OBJ_NETWORK = @"OBJ_Network";
        public const string OBJ_GROUP = @"OBJ_Group";
        public const string OBJ_PLRSUFFIX = @"OBJ_PLRSuffix";
        public const string OBJ_OLDKEY = @"OBJ_OldKey";
        public const string OBJ_NUMBER = @"OBJ_Number";
        public const string OBJ_STATE = @"OBJ_State";
        public const string OBJ_ASSETNUMBER = @"OBJ_AssetNumber";
        public const string OBJ_CERTIFICATE = @"OBJ_Certificate";
        public const string OBJ_IMPORTANCE = @"OBJ_Importance";
        public const string OBJ_LENGTH = @"OBJ_Length";
        public const string OBJ_CMPLENGTH = @"OBJ_CMPLength";
        public const string OBJ_REALLENGTH = @"OBJ_RealLength";
        public const string OBJ_LENGTHREF = @"OBJ_LengthRef";
        public const string OBJ_PROPERTYLINE = @"OBJ_PropertyLine";
        public const string OBJ_CLEANOUT = @"OBJ_CleanOut";
        public const string OBJ_CLEANOUTRIMINVERT = @"OBJ_CleanOutRimInvert";
        public const string OBJ_TAPLOCATION = @"OBJ_TapLocation";
        public const string OBJ_LIBRARYID = @"OBJ_LibraryID";
        public const string OBJ_SHAPE = @"OBJ_Shape";
        public const string OBJ_SIZE1 = @"OBJ_Size1";
        public const string OBJ_SIZE2 = @"OBJ_Size2";
        public const string OBJ_SIZE3 = @"OBJ_Size3";
        public const string OBJ_SIZE4 = @"OBJ_Size4";
        public const string OBJ_UNIT = @"OBJ_Unit";
        public const string OBJ_PROFILE = @"OBJ_Profile";
        public const string OBJ_PROFILESTATE = @"OBJ_ProfileState";
        public const string OBJ_DRAINAGE = @"OBJ_Drainage";
        public const string OBJ_DRAINAGEAREA = @"OBJ_DrainageArea";
        public const string OBJ_WASTEWATERTYPE = @"OBJ_WasteWaterType";
        public const string OBJ_FOREIGNWATER = @"OBJ_ForeignWater";
        public const string OBJ_GROUNDWATER = @"OBJ_GroundWater";
        public const string OBJ_SECTIONTYPE = @"OBJ_SectionType";
        public const string OBJ_SITUATION = @"OBJ_Situation";
        public const string OBJ_LOCALITY = @"OBJ_Locality";
        public const string OBJ_USAGE = @"OBJ_Usage";
        public const string OBJ_SYSTEM = @"OBJ_System";
        public const string OBJ_OWNERSHIP = @"OBJ_Ownership";
        /// <summary>
        /// The column that IsFromNodeUpper reads. Codes 1 and 2 decide the direction; any other
        /// value leaves it unknown.
        /// </summary>
        public const string OBJ_FLOWDIR = @"OBJ_FlowDir";
        public const string OBJ_COUNTRYKEY = @"OBJ_CountryKey";
        public const string OBJ_COUNTRY = @"OBJ_Country";
        public const string OBJ_DISTRICTKEY = @"OBJ_DistrictKey";
        public const string OBJ_DISTRICT = @"OBJ_District";
        public const string OBJ_COMMUNITYKEY = @"OBJ_CommunityKey";
        public const string OBJ_COMMUNITY = @"OBJ_Community";
        public const string OBJ_CITYKEY = @"OBJ_CityKey";
        public const string OBJ_CITY = @"OBJ_City";
        public const string OBJ_STREETKEY = @"OBJ_StreetKey";
        public const string OBJ_STREET = @"OBJ_Street";
        public const string OBJ_DIVISIONKEY = @"OBJ_DivisionKey";
        public const string OBJ_DIVISION = @"OBJ_Division";
        public const string OBJ_FROMNODE_REF = @"OBJ_FromNode_REF";
        public const string OBJ_FROMNODEDEPTH = @"OBJ_FromNodeDepth";
        public const string OBJ_FROMNODEINVERT = @"OBJ_FromNodeInvert";
        public const string OBJ_TONODE_REF = @"OBJ_ToNode_REF";
        public const string OBJ_TONODEDEPTH = @"OBJ_ToNodeDepth";
        public const string OBJ_TONODEINVERT = @"OBJ_ToNodeInvert";
        public const string OBJ_GROUNDDISTANCE = @"OBJ_GroundDistance";
        public const string OBJ_FROMLOCATION_REF = @"OBJ_FromLocation_REF";
        public const string OBJ_TOLOCATION_REF = @"OBJ_ToLocation_REF";
        public const string OBJ_FROMPOINT_REF = @"OBJ_FromPoint_REF";
        public const string OBJ_MIDPOINT_REF = @"OBJ_MidPoint_REF";
        public const string OBJ_TOPOINT_REF = @"OBJ_ToPoint_REF";
        public const string OBJ_FROMMAP = @"OBJ_FromMap";
        public const string OBJ_TOMAP = @"OBJ_ToMap";
        public const string OBJ_MIDDEPTH = @"OBJ_MidDepth";
        public const string OBJ_VERTICALDATUM = @"OBJ_VerticalDatum";
        public const string OBJ_CATCHMENT = @"OBJ_Catchment";
        public const string OBJ_FLOODAREA = @"OBJ_FloodArea";
        public const string OBJ_PROTECTIONAREA = @"OBJ_ProtectionArea";
        public const string OBJ_AREAFIXED = @"OBJ_AreaFixed";
        public const string OBJ_AREAROOF = @"OBJ_AreaRoof";
        public const string OBJ_AREATOTAL = @"OBJ_AreaTotal";
        public const string OBJ_PIPETYPE = @"OBJ_PipeType";
        public const string OBJ_PIPELENGTH = @"OBJ_PipeLength";
        public const string OBJ_PIPEHEIGHTORDIA = @"OBJ_PipeHeightOrDia";
        public const string OBJ_PIPEJOINTLENGTH = @"OBJ_PipeJointLength";
        public const string OBJ_PIPETHICKNESS = @"OBJ_PipeThickness";
        public const string OBJ_PIPECOUNT = @"OBJ_PipeCount";
        public const string OBJ_SPECIALPIPE = @"OBJ_SpecialPipe";
        public const string OBJ_STEEP = @"OBJ_Steep";
        public const string OBJ_CONNECTIONTYPE = @"OBJ_ConnectionType";
        public const string OBJ_FIXING = @"OBJ_Fixing";
        public const string OBJ_CONTROL = @"OBJ_Control";
        public const string OBJ_CONNECTIONNAME = @"OBJ_ConnectionName";
        public const string OBJ_MATERIAL = @"OBJ_Material";
        public const string OBJ_PROTECTION = @"OBJ_Protection";
        public const string OBJ_PROTECTIONMATERIAL = @"OBJ_ProtectionMaterial";
        public const string OBJ_WATERLEVELPROTECTION = @"OBJ_WaterLevelProtection";
        public const string OBJ_WATERFLOW = @"OBJ_WaterFlow";
        public const string OBJ_WATERCONSUMPTION = @"OBJ_WaterConsumption";
        public const string OBJ_LINING = @"OBJ_Lining";
        public const string OBJ_LININGTYPE = @"OBJ_LiningType";
        public const string OBJ_LININGMATERIAL = @"OBJ_LiningMaterial";
        public const string OBJ_LININGSELFSUPPORTING = @"OBJ_LiningSelfSupporting";
        public const string OBJ_STORAGE = @"OBJ_Storage";
        public const string OBJ_RATING = @"OBJ_Rating";
        public const string OBJ_RATEDPRESSURE = @"OBJ_RatedPressure";
        public const string OBJ_PRESSTESTPROCESS = @"OBJ_PressTestProcess";
        public const string OBJ_DECLINATION = @"OBJ_Declination";
        public const string OBJ_SURFACE = @"OBJ_Surface";
        public const string OBJ_COVERAGE = @"OBJ_Coverage";
        public const string OBJ_SOILTYPE = @"OBJ_SoilType";
        public const string OBJ_CHANNELGULLY = @"OBJ_ChannelGully";
        public const string OBJ_CHANNELTYPE = @"OBJ_ChannelType";
        public const string OBJ_FRICTIONCOEFFICIENT = @"OBJ_FrictionCoefficient";
        public const string OBJ_ROUGHNESSCOEFFICIENT = @"OBJ_RoughnessCoefficient";
        public const string OBJ_CONSTRUCTIONDATE = @"OBJ_ConstructionDate";
        public const string OBJ_CONSTRUCTIONYEARTEXT = @"OBJ_ConstructionYearText";
        public const string OBJ_STARTUPDATE = @"OBJ_StartupDate";
        public const string OBJ_RENEWDATE = @"OBJ_RenewDate";
        public const string OBJ_POPULATION = @"OBJ_Population";
        public const string OBJ_TAKEOFFREFERENCE = @"OBJ_TakeOffReference";
        public const string OBJ_FINALCATEGORY = @"OBJ_FinalCategory";
        public const string OBJ_CRITICALITY = @"OBJ_Criticality";
        public const string OBJ_JOINTINGMETHOD = @"OBJ_JointingMethod";
        public const string OBJ_COATINGMETHOD = @"OBJ_CoatingMethod";
        public const string OBJ_ACCESSPOINT = @"OBJ_AccessPoint";
        public const string OBJ_INFLOWDRYWATER = @"OBJ_InflowDryWater";
        public const string OBJ_INFLOWFOREIGNWATER = @"OBJ_InflowForeignWater";
        public const string OBJ_INFLOWWASTEWATER = @"OBJ_InflowWasteWater";
        public const string OBJ_INFLOWINDUSTRYWATER = @"OBJ_InflowIndustryWater";
        public const string OBJ_INFLOWRAINWATER = @"OBJ_InflowRainWater";
        public const string OBJ_INFLOWDOMESTICWATER = @"OBJ_InflowDomesticWater";
        public const string OBJ_INFLOWCRAFTWATER = @"OBJ_InflowCraftWater";
        public const string OBJ_INSPINTERVAL = @"OBJ_InspInterval";
        public const string OBJ_FLUSHINTERVAL = @"OBJ_FlushInterval";
        public const string OBJ_REPAIRCOSTFACTOR = @"OBJ_RepairCostFactor";
        public const string OBJ_OVERALLCOSTFACTOR = @"OBJ_OverallCostFactor";
        public const string OBJ_MEASURING = @"OBJ_Measuring";
        public const string OBJ_RETAININCIDENCE = @"OBJ_RetainIncidence";
        public const string OBJ_ALTCOORD1 = @"OBJ_AltCoord1";
        public const string OBJ_ALTCOORD2 = @"OBJ_AltCoord2";
        public const string OBJ_ALTNODE1 = @"OBJ_AltNode1";
        public const string OBJ_ALTNODE2 = @"OBJ_AltNode2";
        public const string OBJ_DISTANCE = @"OBJ_Distance";
        public const string OBJ_OFFSET = @"OBJ_Offset";
        public const string OBJ_CLOCKPOS = @"OBJ_ClockPos";
        public const string OBJ_AXIALANGLE = @"OBJ_AxialAngle";
        public const string OBJ_TANGENTANGLE = @"OBJ_TangentAngle";
        public const string OBJ_TRANSFORMMATRIX = @"OBJ_TransformMatrix";
        public const string OBJ_SHAPE_WKT = @"OBJ_Shape_WKT";
        public const string OBJ_COMPLEX_SHAPE = @"OBJ_Complex_Shape";
        public const string OBJ_GEO_PROCESSDESCRIPTION = @"OBJ_Geo_ProcessDescription";
        public const string OBJ_GEO_OBJART = @"OBJ_Geo_ObjArt";
        public const string OBJ_GEO_OBJECTTYPE = @"OBJ_Geo_ObjectType";
        public const string OBJ_GEO_POSITIONACCURACY = @"OBJ_Geo_PositionAccuracy";
        public const string OBJ_GEO_HEIGHTACCURACY = @"OBJ_Geo_HeightAccuracy";
        public const string OBJ_GEO_COMMENT = @"OBJ_Geo_Comment";
        public const string OBJ_SPARE1 = @"OBJ_Spare1";
        public const string OBJ_SPARE2 = @"OBJ_Spare2";
        public const string OBJ_SPARE3 = @"OBJ_Spare3";
        public const string OBJ_SPARE4 = @"OBJ_Spare4";
        public const string OBJ_SPARE5 = @"OBJ_Spare5";
        public const string OBJ_SPARE6 = @"OBJ_Spare6";
        public const string OBJ_SPARE7 = @"OBJ_Spare7";
        public const string OBJ_SPARE8 = @"OBJ_Spare8";
        public const string OBJ_SPARE9 = @"OBJ_Spare9";
        public const string OBJ_SPARE10 = @"OBJ_Spare10";
        public const string OBJ_SPARE11 = @"OBJ_Spare11";
        public const string OBJ_SPARE12 = @"OBJ_Spare12";
        public const string OBJ_SPARE13 = @"OBJ_Spare13";
        public const string OBJ_SPARE14 = @"OBJ_Spare14";
        public const string OBJ_SPARE15 = @"OBJ_Spare15";
        public const string OBJ_SPARE16 = @"OBJ_Spare16";
        public const string OBJ_SPARE17 = @"OBJ_Spare17";
        public const string OBJ_SPARE18 = @"OBJ_Spare18";
        public const string OBJ_SPARE19 = @"OBJ_Spare19";
        public const string OBJ_SPARE20 = @"OBJ_Spare20";
        public const string OBJ_FUNCTIONMASK = @"OBJ_FunctionMask";
        public const string OBJ_MEMO = @"OBJ_Memo";
        public const string OBJ_DATASTATE = @"OBJ_DataState";
        public const string OBJ_INCLINATION = @"OBJ_Inclination";
        public const string OBJ_DIFFICULTY = @"OBJ_Difficulty";
        public const string OBJ_GROUPNO = @"OBJ_GroupNo";
        public const string OBJ_SATTYPE = @"OBJ_SatType";
        public const string OBJ_SATSOILTYPE = @"OBJ_SatSoilType";
        public const string OBJ_WORKGROUP = @"OBJ_WorkGroup";
        public const string OBJ_GAEBSTATUS = @"OBJ_GAEBStatus";
        public const string OBJ_MERGESTATUS = @"OBJ_MERGEStatus";
        public const string OBJ_WORKSTATUS = @"OBJ_WORKStatus";
        public const string OBJ_CLIENTKEY = @"OBJ_ClientKey";
        public const string OBJ_OUTFALL = @"OBJ_Outfall";
        public const string OBJ_PERFORATED = @"OBJ_Perforated";
        public const string OBJ_POROUS = @"OBJ_Porous";
        public const string OBJ_LANDOWNER = @"OBJ_LandOwner";
        public const string OBJ_FLOWCERTAINTY = @"OBJ_FlowCertainty";
        public const string OBJ_CONNECTIONCERTAINTY = @"OBJ_ConnectionCertainty";
        public const string OBJ_ROUTENUMBER = @"OBJ_RouteNumber";
        public const string OBJ_SECTIONID = @"OBJ_SectionID";
        public const string OBJ_SECTIONNAME = @"OBJ_SectionName";
        public const string OBJ_SEWERID = @"OBJ_SewerID";
        public const string OBJ_SEWERNAME = @"OBJ_SewerName";
        public const string OBJ_BUILDINGID = @"OBJ_BuildingID";
        public const string OBJ_FROMCONNECTIONPOINTNAME = @"OBJ_FromConnectionPointName";
        public const string OBJ_FROMCONNECTIONPOINTID = @"OBJ_FromConnectionPointID";
        public const string OBJ_TOCONNECTIONPOINTNAME = @"OBJ_ToConnectionPointName";
        public const string OBJ_TOCONNECTIONPOINTID = @"OBJ_ToConnectionPointID";
        public const string OBJ_PRIORITYREGISTER = @"OBJ_PriorityRegister";
        public const string OBJ_FOREIGN_REF = @"OBJ_Foreign_REF";
        public const string OBJ_LEGORDER = @"OBJ_LegOrder";
        public const string OBJ_COF = @"OBJ_CoF";
        public const string OBJ_MATERIALBST = @"OBJ_MaterialBST";
        public const string OBJ_DIMBST = @"OBJ_DimBST";
        public const string OBJ_FROMOFFSET = @"OBJ_FromOffset";
        public const string OBJ_TOOFFSET = @"OBJ_ToOffset";
        /// <summary>
        /// Used by SortOrderBy.Default and by NextAvailableSortOrder when it computes the next free
        /// value within a type.
        /// </summary>
        public const string OBJ_SORTORDER = @"OBJ_SortOrder";
        public const string OBJ_SYSDATA = @"OBJ_SysData";
        public const string OBJ_SYSCONTROL = @"OBJ_SysControl";
        /// <summary>
        /// The column that the paged query, NavigatorShortList and NextAvailableSortOrder test for
        /// null to leave out rows marked deleted.
        /// </summary>
        public const string OBJ_DELETED = @"OBJ_Deleted";
        public const string OBJ_TIMESTAMP = @"OBJ_TimeStamp";
        /// <summary>
        /// The V_ names follow the same rule as the rest: each string must match a column name
        /// exactly when it is used in criteria or orderBy text.
        /// </summary>
        public const string V_OBJ_HASSCANS = @"V_OBJ_HasScans";
        public const string V_OBJ_HASVIDEO = @"V_OBJ_HasVideo";
        public const string V_OBJ_HASMEASUREMENT = @"V_OBJ_HasMeasurement";
        public const string V_OBJ_HASSAT = @"V_OBJ_HasSat";
        public const string V_OBJ_HASMHPROTOCOL = @"V_OBJ_HasMHProtocol";
        public const string V_OBJ_HASCOMBINEDORABANDONED = @"V_OBJ_HasCombinedOrAbandoned";
        public const string V_OBJ_HASMULTIINSPECTIONS = @"V_OBJ_HasMultiInspections";
        public const string V_OBJ_GROUPFULLNAME = @"V_OBJ_GroupFullName";
        public const string V_OBJ_SHAPE_WKT_X = @"V_OBJ_Shape_WKT_X";
        public const string V_OBJ_SHAPE_WKT_Y = @"V_OBJ_Shape_WKT_Y";
        public const string V_OBJ_SHAPE_WKT_Z = @"V_OBJ_Shape_WKT_Z";
        public const string V_OBJ_LASTINSPECTIONDATE = @"V_OBJ_LastInspectionDate";
        public const string V_OBJ_RISK = @"V_OBJ_Risk";
    }
}
