/*
 * Wraps the PARTICIPANT entity of the WCMETAEntities context in a BaseObjects-derived business
 * object. It adds lookups, listing, deletion and links. Lookups first scan entries the context
 * already tracks, so unsaved additions are found and pending deletions hide a row, and only then
 * query the database. Links to a parent participant, terms of payment, history entries and packers
 * are GUID references on the wrapped entity. Reading or creating the linked objects goes through
 * the OnFindCallBack, OnSelectCallBack and OnNewCallBack delegates, so those methods return null
 * until the delegates are set.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContractAttribute()]
    [DefaultPropertyAttribute("Name")]
    public sealed class Participant : BaseObjects<Participant, PARTICIPANT>
    {

        #region field name definitions

        /// <summary>
        /// Column names of PARTICIPANT as string constants, each value spelled in the entity's
        /// casing, e.g. P_PARTICIPANT_REF holds "P_Participant_REF", the column the subordinate
        /// filter in DeleteRelatedObjects compares with a parent key.
        /// </summary>
        public const string P_PK = "P_PK";
        public const string P_PARTICIPANT_REF = "P_Participant_REF";
        public const string P_KEY = "P_Key";
        public const string P_TYPE = "P_Type";
        public const string P_ADDRESSTYPE = "P_AddressType";
        public const string P_LANGUAGE = "P_Language";
        public const string P_DISPLAY = "P_Display";
        public const string P_TITLE = "P_Title";
        public const string P_NAME1 = "P_Name1";
        public const string P_NAME2 = "P_Name2";
        public const string P_NAME3 = "P_Name3";
        public const string P_NAME4 = "P_Name4";
        public const string P_ADDRESS1 = "P_Address1";
        public const string P_ADDRESS2 = "P_Address2";
        public const string P_ADDRESS3 = "P_Address3";
        public const string P_ADDRESS4 = "P_Address4";
        public const string P_POBOX = "P_POBox";
        public const string P_ZIPCODE = "P_ZipCode";
        public const string P_CITY = "P_City";
        public const string P_COUNTRY = "P_Country";
        public const string P_MAILMASK = "P_MailMask";
        public const string P_ADDRESSNO = "P_AddressNo";
        public const string P_SALUTATION = "P_Salutation";
        public const string P_REFERENCE = "P_Reference";
        public const string P_RESPONSIBLE = "P_Responsible";
        public const string P_RESPONSIBLE1_REF = "P_Responsible1_REF";
        public const string P_RESPONSIBLE2_REF = "P_Responsible2_REF";
        public const string P_MEMOEXT = "P_MemoExt";
        public const string P_MEMOINT = "P_MemoInt";
        public const string P_LOGOFILE = "P_LogoFile";
        public const string P_LOGOIMAGE = "P_LogoImage";
        public const string P_HEADERTEXT = "P_HeaderText";
        public const string P_FOOTERTEXT = "P_FooterText";
        public const string P_PROMOTEXT = "P_PromoText";
        public const string P_LETTERTITLE = "P_LetterTitle";
        public const string P_DISCOUNT = "P_Discount";
        public const string P_ORDERREQUIRED = "P_OrderRequired";
        public const string P_PARTIALINVOICE = "P_PartialInvoice";
        public const string P_PREPAYMENT = "P_Prepayment";
        public const string P_CUSTOMERLEVEL = "P_CustomerLevel";
        public const string P_TERMSOFPAYMENT_REF = "P_TermsOfPayment_REF";
        public const string P_FUNCTIONMASK = "P_FunctionMask";
        public const string P_SECURED = "P_Secured";
        public const string P_ISCLIENT = "P_IsClient";
        public const string P_ISCONTRACTOR = "P_IsContractor";
        public const string P_ISMANAGER = "P_IsManager";
        public const string P_ISMANDATOR = "P_IsMandator";
        public const string P_ISDEFAULT = "P_IsDefault";
        public const string P_PHONE = "P_Phone";
        public const string P_FAX = "P_Fax";
        public const string P_MOBILE = "P_Mobile";
        public const string P_EMAIL = "P_Email";
        public const string P_WEBLINK = "P_WebLink";
        public const string P_USERGROUP = "P_UserGroup";
        public const string P_USERNAME = "P_UserName";
        public const string P_PASSWORD = "P_Password";
        public const string P_LANID = "P_LanID";
        public const string P_FOREIGN_REF = "P_Foreign_REF";
        public const string P_SORTORDER = "P_SortOrder";
        public const string P_SYSDATA = "P_SysData";
        public const string P_DELETED = "P_Deleted";
        public const string P_TIMESTAMP = "P_TimeStamp";

        #endregion

        #region simple fields and vitual properties

        public const string V_P_ASTYPE = "V_P_AsType";
        public const string V_P_CONTROL = "V_P_Control";

        #endregion

        /// <summary>
        /// standard constructor
        /// </summary>
        public Participant(string key = null, string name = "New Participant", string address = null, string city = null, string type = "UKN")
            : base(true)
        {
            // The defaults give a participant named New Participant of type UKN with no key,
            // address or city. A fresh GUID becomes P_PK, so two constructed participants never
            // share a primary key even when all their other fields are equal.
            m_object = new PARTICIPANT[1];
            m_object[0] = new PARTICIPANT();
            m_object[0].P_PK = Guid.NewGuid();
            m_object[0].P_Key = key;
            m_object[0].P_Name1 = name;
            m_object[0].P_Address1 = address;
            m_object[0].P_City = city;
            m_object[0].P_Type = type;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #region Table Specific Methods

        /// <summary>
        /// Compares P_Key ignoring case, so "ab1" finds a participant keyed "AB1", and a null or
        /// empty key returns null at once. Tracked entries in every state are checked first, which
        /// finds participants added but not yet saved. If the first match is marked Deleted, the
        /// result is null without asking the database, even though the row may still exist there.
        /// The database is queried only when no tracked entry matches.
        /// </summary>
        public static PARTICIPANT FindByKey(WCMETAEntities ent, string key)
        {
            if (string.IsNullOrEmpty(key)) return null;

            foreach (var ose in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PARTICIPANT))))
            {
                PARTICIPANT p = (PARTICIPANT)ose.Entity;

                if (key.Equals(p.P_Key, StringComparison.OrdinalIgnoreCase))
                {
                    return (ose.State == System.Data.Entity.EntityState.Deleted) ? null : p;
                }
            }

            return ent.PARTICIPANT.FirstOrDefault(r => r.P_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Name, address and city each filter only when non-empty, and at least one of the three
        /// must be given, otherwise the result is null; type alone is not enough. Name, address and
        /// city compare exactly, while type ignores case. Example: name "A", address null, city "B"
        /// and type "ukn" match the first participant named A in city B of type UKN, whatever its
        /// address. Tracked entries win over the database as in FindByKey.
        /// </summary>
        public static PARTICIPANT FindByParticipant(WCMETAEntities ent, string name, string address, string city, string type)
        {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(address) && string.IsNullOrEmpty(city))
                return null;

            foreach (var ose in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PARTICIPANT))))
            {
                PARTICIPANT p = (PARTICIPANT)ose.Entity;

                if (string.IsNullOrEmpty(name) || (p.P_Name1 == name))
                    if (string.IsNullOrEmpty(address) || (p.P_Address1 == address))
                        if (string.IsNullOrEmpty(city) || (p.P_City == city))
                            if (string.IsNullOrEmpty(type) || type.Equals(p.P_Type, StringComparison.OrdinalIgnoreCase))
                            {
                                return (ose.State == System.Data.Entity.EntityState.Deleted) ? null : p;
                            }
            }

            return ent.PARTICIPANT.FirstOrDefault(r => (string.IsNullOrEmpty(name) || (r.P_Name1 == name)) &&
                                                        (string.IsNullOrEmpty(address) || (r.P_Address1 == address)) &&
                                                        (string.IsNullOrEmpty(city) || (r.P_City == city)) &&
                                                        (string.IsNullOrEmpty(type) || r.P_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }

        #endregion

        /// <summary>
        /// options is a bit mask, and both tests here hold exactly when bit 2 is set. In that case
        /// subordinates go to the delete callback with bit 8 added, then BaseObjects.Delete runs
        /// with the original options. Without bit 2 the subordinates are still handed on, and the
        /// participant goes through DeleteUndo. Example: options 3 gives subordinates 11 and then
        /// Delete; options 1 gives subordinates 9 and then DeleteUndo.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // delete cascade
            if (((options & 2) == 2) || ((options & 3) == 3))
            {
                // user wants to delete cascade
                if ((options & 2) != 0)
                {
                    DeleteRelatedObjects(ent, obj, (options | 8), reference);
                }

                // delete physical
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }

            // delete always related, undo ?
            DeleteRelatedObjects(ent, obj, (options | 8), reference);

            // undeletable object force undo
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other ObjectContext. Only direct children
        /// are selected, meaning participants whose P_Participant_REF equals obj's key as an entity
        /// SQL GUID literal. Each child is wrapped in a new Participant for obj.OnDeleteCallBack,
        /// and deeper levels depend on that callback.
        /// </summary>
        private static void DeleteRelatedObjects(ObjectContext ent, BaseObjects obj, int options, Guid? reference)
        {
            // convert from .net 2 style
            WCMETAEntities wcmetaEnt = (WCMETAEntities)ent;

            // delete all subordinated participants
            foreach (PARTICIPANT p in PARTICIPANTS(wcmetaEnt, "T0.P_Participant_REF = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
            {
                obj.OnDeleteCallBack(new Participant(p), options, reference);
            }
        }

        /// <summary>
        /// Selects only P_PK of rows with a null P_Deleted, so soft-deleted participants never
        /// appear. criteria and orderBy are inserted verbatim and must use alias T0. The criteria
        /// are bracketed so that an OR inside them cannot bypass the deleted filter. Example:
        /// "T0.P_Type = 'UKN'" gives WHERE ((T0.P_Deleted Is Null) AND (T0.P_Type = 'UKN')).
        /// </summary>
        public static NavigatorObjects[] NavigatorShortList(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            string where = "";

            where += "SELECT T0.P_PK FROM WCMETAEntities.PARTICIPANT AS T0 WHERE ((T0.P_Deleted Is Null)";

            if (!string.IsNullOrEmpty(criteria))
                where += " AND (" + criteria + ")";

            where += ")";

            if (!string.IsNullOrEmpty(orderBy))
                where += " ORDER BY " + orderBy;

            IQueryable<DbDataRecord> data;

            // skip 20 with take 10 returns rows 21 to 30, and skip 20 with take 0 returns every
            // row from 21 on. skip 0 with take 10 returns the first 10. Any other mix, such as
            // both 0 or a negative skip, returns all rows.
            if ((skip > 0) && (take > 0))
            {
                data = new ObjectQuery<DbDataRecord>(where, ent, MergeOption).Skip<DbDataRecord>(skip).Take<DbDataRecord>(take);
            }
            else if (skip > 0)
            {
                data = new ObjectQuery<DbDataRecord>(where, ent, MergeOption).Skip<DbDataRecord>(skip);
            }
            else if ((skip == 0) && (take > 0))
            {
                data = new ObjectQuery<DbDataRecord>(where, ent, MergeOption).Take<DbDataRecord>(take);
            }
            else
            {
                data = new ObjectQuery<DbDataRecord>(where, ent, MergeOption);
            }

            return data.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Goes through PARTICIPANTS rather than its own query, so it loads whole entities and
        /// applies no deleted filter of its own. Each entity maps to Value, Display and P_Type as
        /// _Type.
        /// </summary>
        public static TreeViewObjects[] TreeViewShortList(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return PARTICIPANTS(ent, criteria, orderBy, skip, take).Select(
                    r => new TreeViewObjects() { Value = r.Value, Display = r.Display, _Type = r.P_Type }).ToArray();
        }

        /// <summary>
        /// Acts only on a valid participant. Passing null or an invalid object clears
        /// P_Participant_REF and so detaches it from its parent. Only the entity field changes;
        /// nothing is saved here.
        /// </summary>
        public void SetParentParticipant(Participant obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.P_Participant_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.P_Participant_REF = null;
                }
            }
        }

        /// <summary>
        /// Needs OnFindCallBack, a valid object and a stored reference. A parent whose Deleted is
        /// set counts as absent and yields null.
        /// </summary>
        public Participant GetParentParticipant()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.P_Participant_REF != null)
            {
                BaseObjects parent = OnFindCallBack(typeof(Participant), (Guid)Data.P_Participant_REF);
                return (parent.Deleted == null) ? ((Participant)parent) : null;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as SetParentParticipant for P_TermsOfPayment_REF.
        /// </summary>
        public void SetTermsOfPayment(TermsOfPayment obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    Data.P_TermsOfPayment_REF = obj.PrimaryKey;
                }
                else
                {
                    Data.P_TermsOfPayment_REF = null;
                }
            }
        }

        /// <summary>
        /// Mirrors GetParentParticipant for TermsOfPayment, and soft-deleted terms yield null.
        /// </summary>
        public TermsOfPayment GetTermsOfPayment()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.P_TermsOfPayment_REF != null)
            {
                BaseObjects parent = OnFindCallBack(typeof(TermsOfPayment), (Guid)Data.P_TermsOfPayment_REF);
                return (parent.Deleted == null) ? ((TermsOfPayment)parent) : null;
            }
            return null;
        }

        /// <summary>
        /// Caller criteria are bracketed and ANDed with the owner filter, e.g. "T0.X = 1" becomes
        /// (T0.X = 1) AND (T0.H_Participant_FK = GUID '&lt;key&gt;'), so criteria can narrow the
        /// set but never widen it. With no callback the result is null, not an empty array.
        /// </summary>
        public PARTHIST[] PARTHISTSS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!String.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += "(T0.H_Participant_FK = GUID '" + PrimaryKey.ToString() + "')";

                return (PARTHIST[])OnSelectCallBack((Type)typeof(PartHistory), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// An omitted enteringDate becomes local DateTime.Now. H_Participant_FK is set on a valid
        /// result after the callback, so the link holds whatever the callback filled in.
        /// </summary>
        public PartHistory NewHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                if (enteringDate == null)
                    enteringDate = DateTime.Now;

                PartHistory obj = (PartHistory)OnNewCallBack((Type)typeof(PartHistory), "", shortText, type, status, (DateTime)enteringDate, PrimaryKey, seekFirst);

                if (IsValid(obj)) ((PARTHIST)obj.Data).H_Participant_FK = (Guid)PrimaryKey;

                return obj;
            }

            return null;
        }

        /// <summary>
        /// Links run through PAC_Manufacturer_FK, and criteria combine exactly as in PARTHISTSS.
        /// </summary>
        public PACKER[] PACKERS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!String.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += "(T0.PAC_Manufacturer_FK = GUID '" + PrimaryKey.ToString() + "')";

                return (PACKER[])OnSelectCallBack((Type)typeof(Packer), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Same flow as NewHistory: key and description go to OnNewCallBack, then
        /// PAC_Manufacturer_FK is set on a valid result.
        /// </summary>
        public Packer NewPacker(string key = "New Packer", string description = "New Packer", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                Packer obj = (Packer)OnNewCallBack((Type)typeof(Packer), (string)"", (string)key, (string)description, (Guid)PrimaryKey, (bool)seekFirst);

                if (IsValid(obj)) ((PACKER)obj.Data).PAC_Manufacturer_FK = (Guid)PrimaryKey;

                return obj;
            }

            return null;
        }

        #region constructor

        /// <summary>
        /// redim an unititialized object
        /// </summary>
        public Participant()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// create an initialized object
        /// </summary>
        /// <param name="obj"></param>
        public Participant(PARTICIPANT obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps existing entities. Only the default-argument constructor allocates a new entity
        /// and key.
        /// </summary>
        public Participant(PARTICIPANT[] obj)
            : base(obj)
        {
        }

        #region constructor for standard Error handling

        public Participant(Exception err)
            : base(err)
        {
        }

        #endregion

        #region static functions

        /// <summary>
        /// Typed entry to GetObjects, and criteria use alias T0 as in DeleteRelatedObjects.
        /// </summary>
        public static PARTICIPANT[] PARTICIPANTS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        public static class SortOrderBy
        {
            public const string Default = "T0.P_SortOrder";

            public const string NameAddressCity = "T0.P_Name1, T0.P_Name2, T0.P_Address1, T0.P_City";
            public const string CityAddressName = "T0.P_City, T0.P_Address1, T0.P_Name1, T0.P_Name2";
        }

        #endregion
    }
}
