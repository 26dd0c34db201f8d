using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using System.Data;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ComponentModel;

using System.Reflection;

using System.IO;
using System.Xml.Serialization;

using TORLATIX.Core;

using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// State object for CUD requests for Business objects.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public partial class BaseObjects
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Business.BaseObjects";

        private object[] m_object;
        private ObjectState m_objectState;
        private bool m_insertable;
        protected int m_control;
        [ThreadStatic]
        private static int m_currentLevel;
        private static BaseObjects_OnCopyError m_onCopyError;
        private static MergeOption m_mergeOption;

        protected event BaseObjects_OnSelect m_onSelectCallBack;
        [System.ComponentModel.Browsable(false)]
        public BaseObjects_OnSelect OnSelectCallBack
        {
            get { return m_onSelectCallBack; }
            set { m_onSelectCallBack = value; }
        }

        protected event BaseObjects_OnFind m_onFindCallBack;
        [System.ComponentModel.Browsable(false)]
        public BaseObjects_OnFind OnFindCallBack
        {
            get { return m_onFindCallBack; }
            set { m_onFindCallBack = value; }
        }

        protected event BaseObjects_OnNew m_onNewCallBack;
        [System.ComponentModel.Browsable(false)]
        public BaseObjects_OnNew OnNewCallBack
        {
            get { return m_onNewCallBack; }
            set { m_onNewCallBack = value; }
        }

        protected event BaseObjects_OnAttach m_onAttachCallBack;
        [System.ComponentModel.Browsable(false)]
        public BaseObjects_OnAttach OnAttachCallBack
        {
            get { return m_onAttachCallBack; }
            set { m_onAttachCallBack = value; }
        }

        protected event BaseObjects_OnDelete m_onDelteCallBack;
        public BaseObjects_OnDelete OnDeleteCallBack
        {
            get { return m_onDelteCallBack; }
            set { m_onDelteCallBack = value; }
        }


        public virtual string Name { get { return null; } set { } }
        public virtual Guid? NameGuid { get { return null; } set { } }

        /// <summary>
        /// Entity key of LINQ object in concern
        /// </summary>
        public virtual System.Data.Entity.Core.EntityKey EntityKey { get { return null; } set { } }
        /// <summary>
        /// Entity state of LINQ object in concern
        /// </summary>
        public virtual System.Data.Entity.EntityState EntityState { get { return System.Data.Entity.EntityState.Detached; } set { } }

        public virtual Guid PrimaryKey { get { return Guid.Empty; } set { } }
        public virtual object[] Object
        {
            get { return m_object; }
            set { m_object = value; }
        }
        [DataMember]
        public virtual ObjectState ObjectState
        {
            get { return m_objectState; }
            set { m_objectState = value; }
        }
        public virtual int SortOrder { get { return 0; } set { } }
        public virtual Decimal? SysData { get { return null; } set { } }
        public virtual DateTime? Deleted { get { return null; } set { } }
        [DataMember]
        public virtual bool Found { get { return false; } set { } }
        public virtual DateTime? TimeStamp { get { return null; } set { } }

        public virtual object this[int fieldNo] { get { return null; } set { } }
        public virtual object this[string fieldName] { get { return null; } set { } }

        [DataMember]
        public bool Insertable
        {
            get { return m_insertable; }
            set { m_insertable = value; }
        }
        /// <summary>
        /// The object is a member of a list. The sort order is fixed readonly property of the member.
        /// Otherwise the sort order has to be initialized by a insert method to the next free value.
        /// </summary>
        [DataMember]
        public bool BypassSortOrder
        {
            get { return ((m_control & 0x0001) == 0x0001); }
            set { if (value) m_control |= 0x0001; else m_control &= ~0x0001; }
        }

        /// <summary>
        /// The last change information sysdata needs to be established.
        /// </summary>
        [DataMember]
        public bool BypassSysData
        {
            get { return ((m_control & 0x0002) == 0x0002); }
            set { if (value) m_control |= 0x0002; else m_control &= ~0x0002; }
        }

        /// <summary>
        /// The timestamp information needs to be established. Consider changes between this pc and the database server.
        /// Default case is always true. Use only in exceptional cases.
        /// </summary>
        [DataMember]
        public bool BypassTimeStamp
        {
            get { return ((m_control & 0x0004) == 0x0004); }
            set { if (value) m_control |= 0x0004; else m_control &= ~0x0004; }
        }

        /// <summary>
        /// The property or record valid function can be opened before a C,U,D Action will be performed.
        /// </summary>
        [DataMember]
        public bool BypassValidation
        {
            get { return ((m_control & 0x0010) == 0x0010); }
            set { if (value) m_control |= 0x0010; else m_control &= ~0x0010; }
        }

        public BaseObjects(bool insertable)
        {
            m_insertable = insertable;
        }

        /// <summary>
        /// Select Participants of this table and this record.
        /// </summary>
        /// <param name="criteria">selection criteria</param>
        /// <param name="orderBy">sorting order</param>
        /// <param name="skip">if bigger 0 skip records. Without "orderBy" skip has no meaning!</param>
        /// <param name="take">if bigger 0 only the first "take" records will be returned. Without "orderBy" takee has no meaning!</param>
        /// <returns>new list of records</returns>
        protected PARTICIPANT[] S_PARTICIPANTS(string criteria, string orderBy, int skip, int take)
        {
            if (OnSelectCallBack != null)
            {
                SECPX[] secPx = (SECPX[]) OnSelectCallBack(typeof(SecPX), "(" + ESQL.EqualGUID("OPX_TableDir_REF") + " '" + NameGuid.ToString() + "') AND (" + ESQL.EqualGUID("OPX_Record_REF") + " '" + PrimaryKey.ToString() + "')", "", 0, 0);
                if (secPx.Length > 0)
                {
                    string c = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (SECPX r in secPx)
                    {
                        c += "(" + ESQL.EqualGUID("P_PK") + " '" + r.OPX_Participant_REF.ToString() + "') OR ";
                    }
                    if (c != "")
                    {
                        c = c.Substring(0, c.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(criteria))
                    {
                        c += ")";
                    }
                    PARTICIPANT[] participant = (PARTICIPANT[])OnSelectCallBack(typeof(Participant), c, orderBy, skip, take);
                    if (participant != null)
                    {
                        foreach (PARTICIPANT p in participant)
                        {
                            p.V_P_AsType = (from r in secPx where r.OPX_Participant_REF == p.P_PK select r.OPX_Type).FirstOrDefault();
                        }
                    }
                    return participant;
                }
            }
            return null;
        }

        /// <summary>
        /// add a new participant by alias type to current record of concering table.
        /// </summary>
        /// <param name="participant">foreign key participant</param>
        /// <param name="asType">alias type</param>
        /// <returns>new record</returns>
        protected SecPX S_AddParticipantAs(Participant participant, string asType)
        {
            if (OnNewCallBack != null)
            {
                if (IsValid(participant))
                {
                    return (SecPX) OnNewCallBack(typeof(SecPX), "", this.NameGuid, this.PrimaryKey, participant.PrimaryKey, asType, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Select Participants of this table and this record.
        /// </summary>
        /// <param name="criteria">selection criteria</param>
        /// <param name="orderBy">sorting order</param>
        /// <param name="skip">if bigger 0 skip records. Without "orderBy" skip has no meaning!</param>
        /// <param name="take">if bigger 0 only the first "take" records will be returned. Without "orderBy" takee has no meaning!</param>
        /// <returns>new list of records</returns>
        protected PARTICIPANT[] N_PARTICIPANTS(string criteria, string orderBy, int skip, int take)
        {
            if (OnSelectCallBack != null)
            {
                NODPX[] ndpx = (NODPX[])OnSelectCallBack(typeof(NodePX), "(" + ESQL.EqualGUID("OPX_TableDir_REF") + " '" + NameGuid.ToString() + "') AND (" + ESQL.EqualGUID("OPX_Record_REF") + " '" + PrimaryKey.ToString() + "')", "", 0, 0);
                if (ndpx.Length > 0)
                {
                    string c = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (NODPX r in ndpx)
                    {
                        c += "(" + ESQL.EqualGUID("P_PK") + " '" + r.OPX_Participant_REF.ToString() + "') OR ";
                    }
                    if (c != "")
                    {
                        c = c.Substring(0, c.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(criteria))
                    {
                        c += ")";
                    }
                    PARTICIPANT[] participant = (PARTICIPANT[])OnSelectCallBack(typeof(Participant), c, orderBy, skip, take);
                    foreach (PARTICIPANT p in participant)
                    {
                        p.V_P_AsType = (from r in ndpx where r.OPX_Participant_REF == p.P_PK select r.OPX_Type).FirstOrDefault();
                    }
                    return participant;
                }
            }
            return null;
        }

        /// <summary>
        /// add a new participant by alias type to current node.
        /// </summary>
        /// <param name="participant">foreign key participant</param>
        /// <param name="asType">alias type</param>
        /// <returns>new record</returns>
        protected NodePX N_AddParticipantAs(Participant participant, string asType)
        {
            if (OnNewCallBack != null)
            {
                if (IsValid(participant))
                {
                    return (NodePX) OnNewCallBack(typeof(NodePX), "", this, participant.PrimaryKey, asType, true);
                }
            }
            return null;
        }

        /// <summary>
        /// Select Documents of this table and this record.
        /// </summary>
        /// <param name="criteria">selection criteria</param>
        /// <param name="orderBy">sorting order</param>
        /// <param name="skip">if bigger 0 skip records. Without "orderBy" skip has no meaning!</param>
        /// <param name="take">if bigger 0 only the first "take" records will be returned. Without "orderBy" takee has no meaning!</param>
        /// <returns>new list of records</returns>
        public virtual DOCU[] DOCUMENTS(string criteria, string orderBy, int skip, int take)
        {
            if (OnSelectCallBack != null)
            {
                DOCUX[] docx = (DOCUX[])OnSelectCallBack(typeof(DocuX), "(" + ESQL.EqualGUID("DX_Record_REF") + " '" + PrimaryKey.ToString() + "')", "", 0, 0);
                if (docx.Length > 0)
                {
                    string c = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (DOCUX r in docx)
                    {
                        c += "(" + ESQL.EqualGUID("DOC_PK") + " '" + r.DX_Docu_FK.ToString() + "') OR ";
                    }
                    if (c != "")
                    {
                        c = c.Substring(0, c.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(criteria))
                    {
                        c += ")";
                    }
                    DOCU[] docus = (DOCU[])OnSelectCallBack(typeof(Docu), c, orderBy, skip, take);
                    return docus;
                }
            }
            return null;
        }

        /// <summary>
        /// Add a document to this NODE.
        /// </summary>
        /// <param name="obj">foreign key</param>
        /// <param name="exclusive">exclusive means "1:1" the document will be the owner of this node, not exclusive means "1:n" other nodes could share this document.</param>
        /// <returns>DocuX or null (if failed or exclusive)</returns>
        public virtual DocuX AddDocument(Docu obj, bool exclusive)
        {
            DocuX result = null;
            if (IsValid(obj))
            {
                if (exclusive)
                {
                    obj.Data.DOC_TableDir_REF = this.NameGuid;
                    obj.Data.DOC_Record_REF = this.PrimaryKey;
                }
                else
                {
                    if (OnNewCallBack != null)
                    {
                        result = (DocuX)OnNewCallBack(typeof(DocuX), "", this.NameGuid, this.PrimaryKey, obj.PrimaryKey, true);
                        if (IsValid(result))
                        {
                            result.Data.DX_Docu_FK = obj.PrimaryKey;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Select all GeoObjects of this concerning table and this record.
        /// </summary>
        /// <param name="criteria">selection criteria</param>
        /// <param name="orderBy">sorting order</param>
        /// <param name="skip">if bigger 0 skip records. Without "orderBy" skip has no meaning</param>
        /// <param name="take">if bigger 0 only the first "take" records will be returned</param>
        /// <returns>list of records</returns>
        public virtual GEOOBJ[] GEOOBJS(string criteria, string orderBy, int skip, int take)
        {
            if (OnSelectCallBack != null)
            {
                GEOOBJX[] geoX = (GEOOBJX[])OnSelectCallBack(typeof(GeoObjX), "(" + ESQL.EqualGUID("GOX_Record_REF") + " '" + PrimaryKey.ToString() + "')", "", 0, 0);
                if (geoX.Length > 0)
                {
                    string c = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (GEOOBJX r in geoX)
                    {
                        c += "(" + ESQL.EqualGUID("GO_PK") + " '" + r.GOX_GeoObject_FK.ToString() + "') OR ";
                    }
                    if (c != "")
                    {
                        c = c.Substring(0, c.Length - 3);
                    }
                    if (!string.IsNullOrEmpty(criteria))
                    {
                        c += ")";
                    }
                    GEOOBJ[] geoObjs = (GEOOBJ[])OnSelectCallBack(typeof(GeoObject), c, orderBy, skip, take);
                    return geoObjs;
                }
            }
            return null;
        }

        /// <summary>
        /// create a new geo object instance (in memory) and a new relation to this
        /// </summary>
        /// <param name="key">alias key</param>
        /// <param name="type">alias type</param>
        /// <param name="seekFirst">if true then try to add existing geo obj, else try to insert new geo obj</param>
        /// <returns>instance of business object "GeoObj" or null (if failed)</returns>
        public virtual GeoObject NewGeoObject(string key = "New Geo Object", string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                GeoObject result = (GeoObject)OnNewCallBack(typeof(GeoObject), "", key, type, this.NameGuid, this.PrimaryKey, seekFirst);
                if (IsValid(result))
                {
                    result.Data.GO_TableDir_REF = this.NameGuid.Value;
                    result.Data.GO_Record_REF = this.PrimaryKey;
                }
                return result;
            }
            return null;
        }

        public virtual GeoObjX AddGeoObject(GeoObject obj, bool exclusive)
        {
            GeoObjX result = null;
            if (IsValid(obj))
            {
                if (OnNewCallBack != null)
                {
                    result = (GeoObjX)OnNewCallBack(typeof(GeoObjX), "", this.NameGuid, this.PrimaryKey, obj.PrimaryKey, true);
                    if (IsValid(result))
                    {
                        result.Data.GOX_GeoObject_FK = obj.PrimaryKey;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Metainfo from a class (not global)
        /// </summary>
        /// <returns>MetaInfo of class (incl. inheritance)</returns>
        public virtual PropertyInfo[] GetFieldProperties()
        {
            return null;
        }


        public string Dump(string newLine = "\r\n")
        {
            PropertyInfo[] properties = GetFieldProperties();
            string s = "";
            foreach (PropertyInfo p in properties)
            {
                s += p.Name + " = " + this[p.Name]?.ToString() + newLine;
            }
            return s;
        }

        internal virtual int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
        {
            return 0;
        }

        /// <summary>
        /// insert new data object to context cache
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">data object</param>
        /// <returns>status information</returns>
        public static ObjectState Insert(ObjectContext ent, BaseObjects obj)
        {
            // The state starts out as executed with one record. Every failure path sets Executed
            // to false and Records to 0, so the caller only needs to read the returned state and
            // never sees a thrown exception.
            ObjectState s = new ObjectState(true, 1);

            try
            {
                // Bit 0x0010 is BypassValidation. When it is set, the IsValid check is skipped, so
                // an object marked as deleted can still be inserted.
                if (((obj.m_control & 0x0010) != 0x0010) && !IsValid(obj))
                {
                    throw GenerateError("Insert", 1);
                }
                if (obj.m_insertable)
                {
                    if (obj.PrimaryKey == Guid.Empty)
                    {
                        throw GenerateError("Insert", 2);
                    }
                    // Bit 0x0001 is BypassSortOrder. Sections and nodes take the next free sort
                    // order for their OBJ_Type. Every other type takes the highest existing sort
                    // order plus one, and the base MaxSortOrder returns 0, which gives 1.
                    if ((obj.m_control & 0x0001) != 0x0001)
                    {
                        if (obj is Section)
                        {
                            Section section = (Section)obj;
                            obj.SortOrder = section.NextAvailableSortOrder((WCUSEREntities)ent, section.Data.OBJ_Type);
                        }
                        else if (obj is Node)
                        {
                            Node node = (Node)obj;
                            obj.SortOrder = node.NextAvailableSortOrder((WCUSEREntities)ent, node.Data.OBJ_Type);
                        }
                        else
                        {
                            obj.SortOrder = obj.MaxSortOrder(ent) + 1;
                        }
                    }
                    // Bit 0x0002 is BypassSysData. When it is clear, the insert stamps SysData
                    // with the current local time.
                    if ((obj.m_control & 0x0002) != 0x0002)
                    {
                        // SysData is the local time as a decimal of the form yyyyMMddHHmmss plus
                        // seven fraction digits. For example, 2024-03-05 14:07:09.1234567 gives
                        // 20240305140709.1234567.
                        Decimal syd = Decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000;
                        obj.SysData = syd;
                    }
                    // The record goes into the entity set named by Name, and only the first
                    // element of Object is added. The flag is then cleared, so a second Insert
                    // call skips the add and only reports the state.
                    ent.AddObject(obj.Name, obj.Object[0]);
                    obj.Insertable = false;
                }
                s.EntityState = obj.EntityState;
                s.SortOrder = obj.SortOrder;
                s.SysData = obj.SysData;
            }
            catch (InvalidOperationException io)
            {
                s.Executed = false;
                s.DuplicateException = true;
                s.Records = 0;
                s.Exception = io.Message;
                if (io.InnerException != null)
                {
                    s.InnerException = io.InnerException.Message;
                }
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.DuplicateException = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
            }
            return s;
        }

        /// <summary>
        /// update existing data object to context cache (not to table itselve!)
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">data object</param>
        /// <returns>status information</returns>
        public static ObjectState Update(ObjectContext ent, BaseObjects obj)
        {
            ObjectState s = new ObjectState(true, 1);

            try
            {
                if (((obj.m_control & 0x0010) != 0x0010) && !IsValid(obj))
                {
                    throw GenerateError("Update", 1);
                }
                // Only an object that is no longer insertable can be updated. An object that was
                // never inserted fails with error 6.
                if (!obj.m_insertable)
                {
                    if (obj.PrimaryKey == Guid.Empty)
                    {
                        throw GenerateError("Update", 2);
                    }
                    // The object has to be present in the context cache, or the update fails with
                    // error 5 and NotFoundException set. This changes the cache only; nothing is
                    // written to the table until the context saves.
                    object found;
                    if (ent.TryGetObjectByKey(obj.EntityKey, out found))
                    {
                        // Update by memory Object in CLient (virtual object)
                        EntityObject o = (EntityObject)obj.Object[0];
                        // An entity that is still in the Added state is already tracked with its
                        // current values, so ApplyCurrentValues is skipped for it.
                        if (o.EntityState != System.Data.Entity.EntityState.Added)
                        {
                            ent.ApplyCurrentValues(obj.Name, o);
                        }
                        s.EntityState = obj.EntityState;
                    }
                    else
                    {
                        s.NotFoundException = true;
                        throw GenerateError("Update", 5);
                    }
                }
                else
                {
                    throw GenerateError("Update", 6);
                }
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
            }
            return s;
        }

        /// <summary>
        /// delete existing data object from context cache (not from table itselve!)
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">data object</param>
        /// <param name="undoPoint">depricated</param>
        /// <param name="user">depricated</param>
        /// <param name="workstation">depricated</param>
        /// <param name="options">bit 0: read only; bit1: detach from repository; bit2: when attached then delete by "flag remove"; bit3: no trash log</param>
        /// <param name="reference">reference to parent</param>
        /// <returns>object state</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, System.Int32 options, Guid? reference = null)
        {
            ObjectState s = new ObjectState(true, 1);
            try
            {
                // Delete checks IsLegal instead of IsValid, so a record that is already marked as
                // deleted can still be removed.
                if (((obj.m_control & 0x0010) != 0x0010) && !IsLegal(obj))
                {
                    throw GenerateError("Delete", 1);
                }
                // When both bit 0 and bit 1 of options are set, the object is only detached from
                // the context. It is not deleted and no trash entry is written.
                if ((options & 0x0003) == 0x0003)
                {
                    ent.Detach(obj.Object[0]);
                }
                else
                {
                    object x;
                    ent.TryGetObjectByKey(obj.EntityKey, out x);
                    if (x != null)
                    {
                        // The state is read after DeleteObject, so it reports Deleted for a
                        // tracked entity, or Detached when an Added entity is discarded.
                        ent.DeleteObject(x); // v6

                        s.EntityState = (x as EntityObject).EntityState;

                        // Bit 0x0008 of options suppresses the trash log entry.
                        if ((options & 0x0008) != 0x0008)
                        {
                            RegisterDelete(ent, obj, "DEL", undoPoint, user, workstation, options, reference);
                        }
                    }
                    else
                    {
                        s.NotFoundException = true;
                        s.Records = 0;
                    }
                }
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
            }
            return s;
        }

        internal static ObjectState DeleteCollection(ObjectContext ent, BaseObjects objCollection, DateTime undoPoint, string user, string workstation, System.Int32 options, Guid? reference = null)
        {
            // Records counts the successful deletions. A failure in one element does not stop the
            // loop, and the Exception field keeps only the message of the last failure.
            ObjectState state = new ObjectState(true, 0);
            foreach (object obj in objCollection.Object)
            {
                try
                {
                    ent.DeleteObject(obj); // v6

                    state.EntityState = (obj as EntityObject).EntityState;
                    state.Records++;
                }
                catch (Exception e)
                {
                    state.Executed = false;
                    state.Exception = e.Message;
                    if (e.InnerException != null)
                    {
                        state.InnerException = e.InnerException.Message;
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// This soft delete sets Deleted to undoPoint and pushes the change into the cache. The
        /// trash entry is written with state "MRK" instead of "DEL".
        /// </summary>
        public static ObjectState DeleteUndo(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, System.Int32 options, Guid? reference = null)
        {
            ObjectState s = new ObjectState(true, 1);
            try
            {
                if (((obj.m_control & 0x0010) != 0x0010) && !IsLegal(obj))
                {
                    // The error reports "Update" as the function name.
                    throw GenerateError("Update", 1);
                }
                object x;
                ent.TryGetObjectByKey(obj.EntityKey, out x);
                if (x != null)
                {
                    obj.Deleted = undoPoint;
                    ent.ApplyCurrentValues(obj.Name, obj.Object[0]);
                    s.EntityState = (x as EntityObject).EntityState;

                    if ((options & 0x0008) != 0x0008)
                    {
                        RegisterDelete(ent, obj, "MRK", undoPoint, user, workstation, options, reference);
                    }
                }
                else
                {
                    s.NotFoundException = true;
                    s.Records = 0;
                }
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
            }
            return s;
        }

        /// <summary>
        /// Writes deletion events into TrashLog table (USRTRASH).
        /// Features:
        ///   (1) With this functionality you will be able to compare different versions of the DB and so you know which objects are new or updated or Juceanel.
        ///   (2) With this you also have a means to synchronize the DB with other ('foreign') DBs. This is a major feature (but an extensive requirement, too, of course).
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">target object to delete</param>
        /// <param name="trashState">deleted or updated=marked as deleted</param>
        /// <param name="undoPoint">date of action</param>
        /// <param name="user">ValvaRia user</param>
        /// <param name="workstation">back reference</param>
        /// <param name="options">options</param>
        /// <param name="reference">reference to parent record</param>
        private static void RegisterDelete(ObjectContext ent, BaseObjects obj, string trashState, DateTime undoPoint, string user, string workstation, System.Int32 options, Guid? reference = null)
        {
            try
            {
                TrashObjects t = null;

                // The exact context type picks which trash table is used. A context of any other
                // type, including a subclass, leaves t null, and IsLegal then skips the whole log.
                if (ent.GetType().Equals(typeof(WCUSEREntities)))
                {
                    WCUSEREntities c = (WCUSEREntities)ent;
                    // The lookup is by table directory and record, so there is at most one trash
                    // row per record. A later delete or mark updates the existing row instead of
                    // adding another.
                    USRTRASH u = UserTrash.FindUserTrashByTableDirAndRecord(c, obj.NameGuid.Value, obj.PrimaryKey);
                    if (u == null)
                    {
                        t = new UserTrash(obj.NameGuid.Value, obj.PrimaryKey, undoPoint, null, null, "UKN", null, "UKN", null);
                    }
                    else
                    {
                        t = new UserTrash(u);
                    }
                }
                else if (ent.GetType().Equals(typeof(WCMETAEntities)))
                {
                    WCMETAEntities c = (WCMETAEntities)ent;
                    METATRASH m = MetaTrash.FindMetaTrashByTableDirAndRecord(c, obj.NameGuid.Value, obj.PrimaryKey);
                    if (m == null)
                    {
                        t = new MetaTrash(obj.NameGuid.Value, obj.PrimaryKey, undoPoint, null, null, "UKN", null, "UKN", null);
                    }
                    else
                    {
                        t = new MetaTrash(m);
                    }
                }
                else if (ent.GetType().Equals(typeof(WCCATEntities)))
                {
                    WCCATEntities c = (WCCATEntities)ent;
                    CATTRASH s = CatTrash.FindCatTrashByTableDirAndRecord(c, obj.NameGuid.Value, obj.PrimaryKey);
                    if (s == null)
                    {
                        t = new CatTrash(obj.NameGuid.Value, obj.PrimaryKey, undoPoint, null, null, "UKN", null, "UKN", null);
                    }
                    else
                    {
                        t = new CatTrash(s);
                    }
                }
                else if (ent.GetType().Equals(typeof(WCSYSEntities)))
                {
                    WCSYSEntities c = (WCSYSEntities)ent;
                    SYSTRASH y = SysTrash.FindSysTrashByTableDirAndRecord(c, obj.NameGuid.Value, obj.PrimaryKey);
                    if (y == null)
                    {
                        t = new SysTrash(obj.NameGuid.Value, obj.PrimaryKey, undoPoint, null, null, "UKN", null, "UKN", null);
                    }
                    else
                    {
                        t = new SysTrash(y);
                    }
                }

                if (IsLegal(t))
                {
                    t["T_Type"] = ("TRS");
                    t["T_UndoPoint"] = undoPoint;
                    if (!string.IsNullOrEmpty(user))
                    {
                        t["T_User"] = user;
                    }
                    if (!string.IsNullOrEmpty(workstation))
                    {
                        t["T_Workstation"] = workstation;
                    }
                    t["T_State"] = trashState;
                    if (reference != null)
                    {
                        t["T_Reference_REF"] = reference;
                    }

                    // The memo is only filled when it is empty, so a memo already on a trash row
                    // is kept. A new memo has the form "<TDIR_Key>(<primary key>)".
                    string memo = (t["T_Memo"]?.ToString() ?? "");
                    if (memo == "")
                    {
                        memo = "" + (from r in ValvaRiaData.TABLES.TABLEDIRList where r.TDIR_PK == obj.NameGuid.Value select r.TDIR_Key).FirstOrDefault();
                        memo = memo + "(" + obj.PrimaryKey.ToString() + ")";
                        t["T_Memo"] = memo;
                    }
                    // Found decides whether the trash row is updated or inserted. Neither result
                    // is checked.
                    if (t.Found)
                    {
                        Update(ent, t);
                    }
                    else
                    {
                        Insert(ent, t);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lazy (recursive algorithm) loading (through the whole tree) of the required entities from database by entity reference.
        /// </summary>
        /// <param name="obj">object to load</param>
        /// <param name="tablesToLoad">a family/group table array</param>
        /// <param name="loadingLevel">loading depth (0, 1, 2) max</param>
        private static void LazyLoad(EntityObject obj, string[] tablesToLoad, int loadingLevel)
        {
            // m_currentLevel is unsigned integer or shall be set to 'zero' and loadingLevel is 'negativ' layer.
            if (m_currentLevel < loadingLevel)
            {
                m_currentLevel++;

                EntityReference entityReference;
                RelatedEnd relatedEnd;

                // the object owns "lazy" properties and these are "Reference" collections organized in hierarchical tree.
                foreach (PropertyInfo p in obj.GetType().GetProperties().Where(pi => (pi.PropertyType.BaseType == typeof(EntityReference)) || ((pi.PropertyType.IsGenericType) && (pi.PropertyType.GetGenericTypeDefinition() == typeof(EntityCollection<>)))))
                {
                    // Level(0) <= 0 has to be the first project table (one higher than this given des table).
                    // ""      or the properties has to be in the given family table group 
                    // [NodeObjects], [Sewer Network] or [Locating Object]
                    if ((loadingLevel >= 0) || (p.Name.In(tablesToLoad)))
                    {
                        if (p.PropertyType.BaseType.Equals(typeof(EntityReference)))
                        {
                            entityReference = p.GetValue(obj, null) as EntityReference;
                            if ((entityReference != null) && (!entityReference.IsLoaded))
                            {
                                // The static MergeOption decides how the loaded rows merge with
                                // entities that are already cached.
                                entityReference.Load(m_mergeOption);
                            }
                        }
                        else
                        {
                            relatedEnd = p.GetValue(obj, null) as RelatedEnd;
                            if ((relatedEnd != null) && (!relatedEnd.IsLoaded))
                            {
                                relatedEnd.Load(m_mergeOption);
                                // Only collections recurse into their children. Single references
                                // are loaded but not followed any further.
                                IEnumerator relatedEndEnum = relatedEnd.GetEnumerator();
                                while (relatedEndEnum.MoveNext())
                                {
                                    LazyLoad(relatedEndEnum.Current as EntityObject, tablesToLoad, loadingLevel);
                                }
                            }
                        }
                    }
                }
                m_currentLevel--;
            }
        }

        /// <summary>
        /// Attach a corresponding choosable entity object to context cache if an object was not found in the cache.
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">object that has to be attached from</param>
        /// <param name="tablesToLoad">a family/group table array</param>
        /// <returns>attached data object or not</returns>
        public static BaseObjects Attach(ObjectContext ent, BaseObjects obj, string[] tablesToLoad)
        {
            ObjectState s = new ObjectState(true, 1);
            try
            {
                if (!IsValid(obj))
                {
                    throw GenerateError("Attach", 1);
                }
                if (obj.PrimaryKey == Guid.Empty)
                {
                    throw GenerateError("Attach", 2);
                }
                object x;
                ent.TryGetObjectByKey(obj.EntityKey, out x);
                if (x != null)
                {
                    // Starting at -2 with a limit of -1 allows exactly one LazyLoad pass: -2 is
                    // less than -1, and the counter then becomes -1.
                    m_currentLevel = -2; // Start Layer(0) = "" or not the first layer.
                    LazyLoad(x as EntityObject, tablesToLoad, -1);  // Layer(0) = 0
                }
                else
                {
                    s.NotFoundException = true;
                    throw GenerateError("Attach", 5);
                }
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
                // ObjectState is only overwritten on failure. On success the object keeps whatever
                // state it had before.
                obj.ObjectState = s;
            }
            return obj;
        }

        /// <summary>
        /// Attach a corresponding choosable entity object to context cache if an object was not found in the cache.
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">object that has to be attached from</param>
        /// <param name="loadingLevel">loading depth</param>
        /// <returns>attached data object or not</returns>
        public static BaseObjects Attach(ObjectContext ent, BaseObjects obj, int loadingLevel)
        {
            ObjectState s = new ObjectState(true, 1);
            try
            {
                if (!IsValid(obj))
                {
                    throw GenerateError("Attach", 1);
                }
                if (obj.PrimaryKey == Guid.Empty)
                {
                    throw GenerateError("Attach", 2);
                }
                object x;
                ent.TryGetObjectByKey(obj.EntityKey, out x);
                if (x != null)
                {
                    // Starting at 0, the nesting depth of LazyLoad is bounded by loadingLevel. A
                    // level of 0 or less loads nothing.
                    m_currentLevel = 0; // Start Layer(0) = 0
                    LazyLoad(x as EntityObject, null, loadingLevel); // Layer(0) = 0
                }
                else
                {
                    s.NotFoundException = true;
                    throw GenerateError("Attach", 5);
                }
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
                obj.ObjectState = s;
            }
            return obj;
        }

        /// <summary>
        /// Detach a corresponding choosable entity object to context cache if an object was found in the cache.
        /// </summary>
        /// <param name="ent">database context</param>
        /// <param name="obj">object that has to be detached from</param>
        public static void Detach(ObjectContext ent, BaseObjects obj)
        {
            ObjectState s = new ObjectState(true, 1);
            try
            {
                if (!IsValid(obj))
                {
                    throw GenerateError("Detach", 1);
                }
                if (obj.PrimaryKey == Guid.Empty)
                {
                    throw GenerateError("Detach", 2);
                }
                ent.Detach(obj.Object[0]);
            }
            catch (Exception e)
            {
                s.Executed = false;
                s.Records = 0;
                s.Exception = e.Message;
                if (e.InnerException != null)
                {
                    s.InnerException = e.InnerException.Message;
                }
                obj.ObjectState = s;
            }
        }

        /// <summary>
        /// check if selected record is legal without user table directory (sec criteria and rec criteria independent).
        /// </summary>
        /// <param name="obj">target object</param>
        /// <returns>true or false</returns>
        public static bool IsLegal(BaseObjects obj)
        {
            if (obj != null)
            {
                if (obj.Object != null)
                {
                    if (obj.Object[0] != null)
                    {
                        if (obj.PrimaryKey != Guid.Empty) // nicht leer
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// check if selected record is valid without sec and rec criteria (legal + (m_deleted = null)).
        /// </summary>
        /// <param name="obj">target object</param>
        /// <returns>true or false</returns>
        public static bool IsValid(BaseObjects obj)
        {
            if (obj != null)
            {
                if (obj.Object != null)
                {
                    if (obj.Object[0] != null)
                    {
                        // Valid means legal and not marked as deleted. IsNew and IsDeleted split
                        // valid or legal objects further using the Insertable flag.
                        if ((obj.PrimaryKey != Guid.Empty) && (obj.Deleted == null)) // nicht leer und nicht geloescht
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// check if selected record is found (valid + !m_insertable).
        /// </summary>
        /// <param name="obj">target object</param>
        /// <returns>true or false</returns>
        [Obsolete("This methode is unsafe and obsolete. Use the 'IsNew()' or '!IsNew()' method instead!")]
        public static bool IsFound(BaseObjects obj)
        {
            if (obj != null)
            {
                if (obj.Object != null)
                {
                    if (obj.Object[0] != null)
                    {
                        if (obj.PrimaryKey != Guid.Empty) // nicht leer
                        {
                            return (!obj.Insertable); // hat bereits Daten
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// check if selected record is deleted (legal + (m_deleted != null) 
        /// + !m_insertable).
        /// </summary>
        /// <param name="obj">target object</param>
        /// <returns>true or false</returns>
        public static bool IsDeleted(BaseObjects obj)
        {
            if (obj != null)
            {
                if (obj.Object != null)
                {
                    if (obj.Object[0] != null)
                    {
                        if (obj.PrimaryKey != Guid.Empty) // nicht leer
                        {
                            if (obj.Deleted != null) // geloescht
                            {
                                return !obj.Insertable; // hat bereits Daten
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// check if selected record is new (legal + (m_deleted = null)
        /// + m_insertable).
        /// </summary>
        /// <param name="obj">target object</param>
        /// <returns>true or false</returns>
        public static bool IsNew(BaseObjects obj)
        {
            if (obj != null)
            {
                if (obj.Object != null)
                {
                    if (obj.Object[0] != null)
                    {
                        if (obj.PrimaryKey != Guid.Empty) // nicht leer
                        {
                            if (obj.Deleted == null) // nicht geloescht
                            {
                                return obj.Insertable; // noch hat noch keine Daten
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Generate error message function
        /// </summary>
        /// <param name="functionName">function name</param>
        /// <param name="number">exception number</param>
        /// <param name="inner">exception</param>
        /// <param name="textParams">text param</param>
        /// <returns></returns>
        private static TORLATIXGeneralException GenerateError(string functionName, int number, Exception inner = null, params object[] textParams)
        {
            Logging.FunctionEntry(CLASS_NAME, "GenerateError");
            string message = "#UNSPECIFIED";
            ExceptionSeverity severity = ExceptionSeverity.None;
            switch (number)
            {
                case 1:
                    message = Translation.Msg(CLASS_NAME, "ErrInvalidObject", "Invalid (missing or non initialized) data object!");
                    severity = ExceptionSeverity.CriticalError;
                    break;
                case 2:
                    message = Translation.Msg(CLASS_NAME, "ErrInvalidPrimaryKey", "Invalid (missing or non initialized) primary key!");
                    severity = ExceptionSeverity.CriticalError;
                    break;
                case 3:
                    message = Translation.Msg(CLASS_NAME, "ErrOneRecordType", "Only one record for this type of entity object allowed!");
                    severity = ExceptionSeverity.CriticalError;
                    break;
                case 4:
                    message = Translation.Msg(CLASS_NAME, "ErrParamXForeignKey", "The ParamX('PARAMX') object needs at least one foreign key!");
                    severity = ExceptionSeverity.CriticalError;
                    break;
                case 5:
                    message = Translation.Msg(CLASS_NAME, "ErrObjectNotFound", "Data object (record) was not found!");
                    severity = ExceptionSeverity.CriticalError;
                    break;
                case 6:
                    message = Translation.Msg(CLASS_NAME, "ErrObjectNotInserted", "Data object (record) is not yet inserted!");
                    severity = ExceptionSeverity.CriticalError;
                    break;
                default:
                    break;
            }
            TORLATIXGeneralException ex = ExceptionHandling.CreateException(CLASS_NAME, functionName, number, message, inner);
            ex.TextParams = textParams;
            ex.Severity = (int)severity;
            Logging.FunctionExit(CLASS_NAME, "GenerateError");
            return ex;
        }

        public static void Clear(BaseObjects obj)
        {
            if (IsValid(obj))
            {
                // After this, IsValid and IsLegal return false for the object, because they check
                // Object[0].
                obj.Object[0] = null;
            }
        }

        public static PropertyInfo GetProperty(BaseObjects obj, string name)
        {
            if (IsValid(obj))
            {
                return obj.Object[0].GetType().GetProperty(name);
            }
            return null;
        }

        /// <summary>
        /// For a BaseObjects instance this returns its Data property if one exists. For any other
        /// value, or when there is no such property, it returns the argument unchanged.
        /// </summary>
        public static object DataObject(object obj)
        {
            if ((obj != null) && (obj is BaseObjects))
            {
                PropertyInfo p = obj.GetType().GetProperty("Data");
                if (p != null)
                {
                    return p.GetValue(obj, null);
                }
            }
            return obj;
        }

        public static BaseObjects_OnCopyError OnCopyError
        {
            get
            {
                return m_onCopyError;
            }
            set
            {
                m_onCopyError = value;
            }
        }

        public virtual object CopyFrom(DataRow source, string fieldName, object _default = null)
        {
            object oValue = null;
            try
            {
                oValue = source[fieldName];
                // DBNull, null and any value whose text is empty are all replaced by _default.
                if ((oValue == DBNull.Value) || ((oValue ?? "").ToString() == ""))
                {
                    oValue = _default;
                }
                // Floating values are stored as Decimal by parsing their text, and 16 to 64 bit
                // integers are stored as int. An Int64 outside the int range makes the parse fail,
                // and the failure goes to the copy error callback.
                if ((oValue is Double) || (oValue is Single) || (oValue is Single))
                {
                    this[fieldName] = Decimal.Parse((oValue ?? "").ToString());
                }
                else if ((oValue is Int16) || (oValue is Int32) || oValue is Int64)
                {
                    this[fieldName] = int.Parse((oValue ?? "").ToString());
                }
                else
                {
                    this[fieldName] = oValue;
                }
            }
            catch (Exception e)
            {
                if (m_onCopyError != null)
                {
                    m_onCopyError(fieldName + " = " + (oValue ?? "").ToString(), this, null, e);
                }
            }
            try
            {
                return this[fieldName];
            }
            catch (Exception e)
            {
                if (m_onCopyError != null)
                {
                    m_onCopyError(fieldName + " = " + (oValue ?? "").ToString(), this, null, e);
                }
            }
            return null;
        }
        public virtual object CopyTo(DataRow destination, string fieldName, object _default = null)
        {
            object oValue = null;
            try
            {
                oValue = this[fieldName];
                // An empty text is replaced by _default, and a null is written to the row as
                // DBNull.
                if ((oValue ?? "").ToString() == "")
                {
                    oValue = _default;
                }
                if (oValue == null)
                {
                    oValue = DBNull.Value;
                }
                destination[fieldName] = oValue;
            }
            catch (Exception e)
            {
                if (m_onCopyError != null)
                {
                    m_onCopyError(fieldName + " = " + (oValue ?? "").ToString(), this, null, e);
                }
            }

            try
            {
                return destination[fieldName];
            }
            catch (Exception e)
            {
                if (m_onCopyError != null)
                {
                    m_onCopyError(fieldName + " = " + (oValue ?? "").ToString(), this, null, e);
                }
            }
            return null;
        }

        public virtual Dictionary<string, BaseReader.FieldProperty> CreateReaderMapping()
        {
            Dictionary<string, BaseReader.FieldProperty> mappedFields = new Dictionary<string, BaseReader.FieldProperty>();

            foreach (PropertyInfo p in GetFieldProperties())
            {
                // Keys are upper-case property names. Two properties that differ only in case
                // would make Add throw.
                mappedFields.Add(p.Name.ToUpperInvariant(), new BaseReader.FieldProperty { Name = p.Name, Type = p.PropertyType.ToString() });
            }
            return mappedFields;
        }
        public virtual void FillFromReader(BaseReader reader)
        {
            object oValue;

            if (reader != null)
            {
                foreach (KeyValuePair<string, BaseReader.FieldProperty> s in reader.Fields)
                {
                    oValue = null;
                    try
                    {
                        // Name from Wm_objtable.wm_regfield_name
                        if (s.Key.StartsWith("V_") == false)
                        {
                            oValue = reader.GetValue(s.Key);     // value from database
                            if (oValue != null)
                            {
                                switch (s.Value.Type.ToUpperInvariant())
                                {
                                    case "INT":
                                    case "INT32":
                                    case "SYSTEM.INT32":
                                    case "SORT_TYPE":
                                        // Unknown type names fall through, so the raw reader value
                                        // is assigned without conversion. A null value leaves the
                                        // field unchanged.
                                        oValue = CoreLib.ToInt(oValue, 0);
                                        break;
                                    case "BIGINT":
                                    case "INT64":
                                    case "SYSTEM.INT64":
                                    case "LONG":
                                        oValue = CoreLib.ToLong(oValue, 0L);
                                        break;
                                    case "BIT":
                                    case "BOOL":
                                    case "BOOLEAN":
                                    case "SYSTEM.BOOLEAN":
                                        oValue = CoreLib.ToBool(oValue);
                                        break;
                                    case "FLOAT":
                                    case "SYSTEM.FLOAT":
                                        oValue = CoreLib.ToFloat(oValue, 4, 0.0000f);
                                        break;
                                    case "DECIMAL":
                                    case "SYSTEM.DECIMAL":
                                    case "DECIMAL_TYPE":
                                    case "SYS_TYPE":
                                        oValue = CoreLib.ToDecimal(oValue, 4, Decimal.Zero);
                                        break;
                                    case "CHAR":
                                    case "SYSTEM.CHAR":
                                    case "BITMASK_TYPE":
                                        oValue = reader.GetValue<char>(s.Key);
                                        break;
                                    case "GUID":
                                    case "SYSTEM.GUID":
                                    case "UNIQUEIDENTIFIER":
                                    case "REC_GUID":
                                        oValue = CoreLib.ToGuid(oValue, null);
                                        break;
                                    case "DATETIME":
                                    case "SYSTEM.DATETIME":
                                    case "SMALLDATETIME":
                                        oValue = CoreLib.ToDateTime(oValue, null);
                                        break;
                                    case "BYTE[]":
                                    case "SYSTEM.BYTE[]":
                                    case "VARBINARY":
                                    case "SONAR_TYPE":
                                        oValue = reader.GetValue<byte[]>(s.Key);
                                        break;
                                    default:
                                        break;
                                }
                                this[s.Key] = oValue; // converted value into the concerning object
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public static string ToXml(BaseObjects obj)
        {
            string result = null;

            if ((obj != null) && (obj.Object != null) && (obj.Object[0] != null))
            {
                try
                {
                    // The XmlSerializer takes a .NET type and generates XML handling code to match its exact 
                    // structure, including any child types it might have. The XmlSerializer is designed such that 
                    // it allows you control over the generated XML, by applying attributes onto the classes, that 
                    // the XmlSerializer can look for (for instance the XmlRootAttribute attribute which tells the 
                    // serializer how to name that root node).

                    XmlSerializer xmlSerializer = new XmlSerializer(obj.Object[0].GetType());
                    using (StringWriter sw = new StringWriter())
                    {
                        xmlSerializer.Serialize(sw, obj.Object[0]);
                        result = sw.ToString();
                    }
                }
                catch
                {
                }
            }
            return result;
        }


        /// <summary>
        /// This setting is static and shared by every lazy load in the process.
        /// </summary>
        public static MergeOption MergeOption
        {
            set { m_mergeOption = value; }
            get { return m_mergeOption; }
        }
    }
}
