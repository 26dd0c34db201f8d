using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class Catalog : BaseObjects<Catalog, CATALOG>
    {
        #region /* CONSTANTS */

        // --- TABLE CONSTANTS ---
        public const string CAT_PK = "CAT_PK";
        public const string CAT_CATALOG_REF = "CAT_Catalog_REF";
        public const string CAT_PROFILE_REF = "CAT_Profile_REF";
        public const string CAT_ORDINAL = "CAT_Ordinal";
        public const string CAT_COUNTRY = "CAT_Country";
        public const string CAT_LANGUAGE = "CAT_Language";
        public const string CAT_OBJECTTYPE = "CAT_ObjectType";
        public const string CAT_BASETYPE = "CAT_BaseType";
        public const string CAT_CUSTOMTYPE = "CAT_CustomType";
        public const string CAT_VERSION = "CAT_Version";
        public const string CAT_CREATED = "CAT_Created";
        public const string CAT_UPDATED = "CAT_Updated";
        public const string CAT_DESCRIPTION = "CAT_Description";
        public const string CAT_PUBLISHER = "CAT_Publisher";
        public const string CAT_COPYRIGHT = "CAT_Copyright";
        public const string CAT_ISCUSTOM = "CAT_IsCustom";
        public const string CAT_ISINSTALLED = "CAT_IsInstalled";
        public const string CAT_ISCLONED = "CAT_IsCloned";
        public const string CAT_ALLOWEDIT = "CAT_AllowEdit";
        public const string CAT_STYLE = "CAT_Style";
        public const string CAT_SORTORDER = "CAT_SortOrder";
        public const string CAT_SYSDATA = "CAT_SysData";
        public const string CAT_DELETED = "CAT_Deleted";
        public const string CAT_TIMESTAMP = "CAT_TimeStamp";

        // --- CALCULATED CONSTANTS ---
        public const string V_CAT_KEY = "V_CAT_Key";

        #endregion // CONSTANTS

        #region /* PROPERTIES */

        public string Standard
        {
            get
            {
                try
                {
                    // Catalogues are identified by joining these five fields with underscores, in
                    // the order FindByKey splits them. A null field becomes an empty segment. The
                    // catch returns null when m_object is null or empty.
                    return m_object[0].CAT_BaseType + "_" + m_object[0].CAT_CustomType + "_" + m_object[0].CAT_Country + "_" + m_object[0].CAT_Language + "_" + m_object[0].CAT_ObjectType;
                }
                catch { }
                return null;
            }
        }

        // --- NOT STORED IN DATABASE DEPENDED PROPERTIES ---
        private string m_databaseName = null;
        /// <summary>
        /// This value is kept only in memory. It is not part of the CATALOG row and is not saved.
        /// </summary>
        public string DatabaseName
        {
            get { return m_databaseName; }
            set { m_databaseName = value; }
        }

        #endregion // PROPERTIES

        #region /* NEW */

        /// <summary>
        ///     Neuer Katalog mit allen Standardwerten vorbesetzt.
        /// </summary>
        public Catalog(string baseType = "Unknown", string custType = "Unknown", string country = "UKN", string language = "UKN",
            string objType = "UKN", string description = "New Catalog")
            : base(true)
        {
            // --- CREATE OBJECT AND SET STANDARD VALUES ---
            m_object = new CATALOG[1];                                                      // Neues EF Object initialisieren
            m_object[0] = new CATALOG();
            m_object[0].CAT_PK = Guid.NewGuid();                                            // Primary Ky
            m_object[0].CAT_Country = country;
            m_object[0].CAT_Language = language;
            m_object[0].CAT_ObjectType = objType;
            m_object[0].CAT_BaseType = baseType;
            m_object[0].CAT_CustomType = custType;
            m_object[0].CAT_Version = "1.0.0.0";
            m_object[0].CAT_Created = DateTime.Now;
            m_object[0].CAT_Description = description;
            m_object[0].CAT_Publisher = "Example Publisher Ltd., 1 Sample Street, Exampletown";
            m_object[0].CAT_Copyright = "(c)Copyright Example Publisher Ltd., 1 Sample Street, Exampletown";
            m_object[0].CAT_IsCustom = false;
            m_object[0].CAT_IsInstalled = false;
            m_object[0].CAT_AllowEdit = false;
            m_object[0].CAT_Style = 0;

            // The entity key must exist before the object is attached to the context.
            // ObjectState(true, 1) tracks this single new row so that changes can be undone.
            CreateEntityKey();                                                              // neuen EntityKey erstellen (notwendig für Context)
            ObjectState = new ObjectState(true, 1);                                         // ObjektStatus instantiieren für Änderungen mit Undo-Möglichkeit
        }

        #endregion // NEW

        // --------------------------
        // SPECIAL SEARCHES & EXISTS
        // --------------------------

        #region /* FIND */

        /// <summary>
        ///     Ein Catalog findet anhand der Ordinalnummer.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="ordinal"></param>
        /// <returns></returns>
        public static CATALOG FindByOrdinal(WCCATEntities ent, int ordinal)
        {
            // --- SUCHE ZUERST IM CONTEXT (NEU HINZUGEFÜGT, GEÄNDERT ODER UNVERÄNDERT) ---
            foreach (ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(CATALOG))))
            {
                var catalog = (CATALOG)r.Entity;
                if (catalog.CAT_Ordinal == ordinal)                                     // Catalog gefunden
                {
                    // The state filter above also passes Deleted entries, so a catalogue deleted
                    // in the context is reported as missing here instead of being read from the
                    // table below.
                    if (r.State == System.Data.Entity.EntityState.Deleted)              // Catalog wurde gelöscht
                        return null;
                    return catalog;                                                     // Catalog gefunden --> ok
                }
            }

            // --- SUCHE KATALOG UND TEILE IN TABELLEN ---
            return ent.CATALOG.FirstOrDefault(r => r.CAT_Ordinal == ordinal);
        }

        /// <summary>
        ///     Ein Catalog findet anhand der Filter's.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="baseType"></param>
        /// <param name="custType"></param>
        /// <param name="country"></param>
        /// <param name="language"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static CATALOG FindByCatalog(WCCATEntities ent, string baseType, string custType, string country, string language, string objType)
        {
            // --- SUCHE ZUERST IM CONTEXT (NEU HINZUGEFÜGT, GEÄNDERT ODER UNVERÄNDERT) ---
            foreach (ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(CATALOG))))
            {
                var catalog = (CATALOG)r.Entity;

                if ((string.IsNullOrEmpty(baseType) || baseType.Equals(catalog.CAT_BaseType, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(custType) || custType.Equals(catalog.CAT_CustomType, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(country) || country.Equals(catalog.CAT_Country, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(language) || language.Equals(catalog.CAT_Language, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(objType) || objType.Equals(catalog.CAT_ObjectType, StringComparison.OrdinalIgnoreCase)))
                {
                    // As in FindByOrdinal, a catalogue deleted in the context is reported as
                    // missing here.
                    if (r.State == System.Data.Entity.EntityState.Deleted)              // Catalog wurde gelöscht
                        return null;
                    return catalog;                                                     // Catalog gefunden --> ok
                }
            }

            // --- SUCHE IN TABELLEN ---
            return ent.CATALOG.FirstOrDefault(r => (string.IsNullOrEmpty(baseType) || r.CAT_BaseType.Equals(baseType, StringComparison.OrdinalIgnoreCase)) &&
                                                   (string.IsNullOrEmpty(custType) || r.CAT_CustomType.Equals(custType, StringComparison.OrdinalIgnoreCase)) &&
                                                   (string.IsNullOrEmpty(country) || r.CAT_Country.Equals(country, StringComparison.OrdinalIgnoreCase)) &&
                                                   (string.IsNullOrEmpty(language) || r.CAT_Language.Equals(language, StringComparison.OrdinalIgnoreCase)) &&
                                                   (string.IsNullOrEmpty(objType) || r.CAT_ObjectType.Equals(objType, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        ///     Ein Catalog finden anhand des Keys.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static CATALOG FindByKey(WCCATEntities ent, string key)
        {
            // --- KEY PRÜFEN ---
            if (!string.IsNullOrEmpty(key))
            {
                // The key has the same shape as Standard:
                // BaseType_CustomType_Country_Language_ObjectType. For example, "A_B_DE_de_X" is
                // split into five filters. If any part contains an underscore itself, the parts
                // shift and the search fails or matches the wrong catalogue. Parts after the fifth
                // are ignored.
                string[] keys = key.Split('_');                                         // Key auftrennen
                // With fewer than five parts the key is rejected and null is returned, and no
                // wildcard search is made.
                if (keys.Length >= 5)
                {
                    return FindByCatalog(ent, keys[0], keys[1], keys[2], keys[3], keys[4]);   // CASTE und Suche
                }
            }
            return null;
        }

        #endregion // FIND

        #region /* DELETE */

        /// <summary>
        ///     Physisch oder simuliert löschen von Objekten
        /// </summary>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation,
            int options, Guid? reference = null)
        {
            // Options above 1 delete the catalogue: bit 2 also removes its dependants first.
            // Options 0 or 1 restore an earlier deletion through DeleteUndo instead.
            if (options > 1)                                                            // Delete Object: Undo / Phisical
            {
                // Dependants are removed before the catalogue row so that no parameter, class or
                // rating is left pointing at a deleted catalogue. Each one is handed to
                // OnDeleteCallBack with bit 0x08 added to the caller's options, so the dependant
                // delete can be told apart from a top-level delete.
                if ((options & 2) != 0)                                                 // Phisical Delete: Clean & Delete
                {
                    // --- DELETE PARAMETERS (QUERY DB) ---
                    foreach (PARAM param in Param.PARAMS((WCCATEntities)ent, "T0.PARAM_Catalog_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new Param(param), options | 0x08, reference);

                    // --- DELETE CLASSES (QUERY DB) ---
                    foreach (CLASS _class in Class.CLASSES((WCCATEntities)ent, "T0.CLASS_Catalog_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new Class(_class), options | 0x08, reference);

                    // --- DELETE RATINGS (QUERY DB) ---
                    foreach (RATING rating in Rating.RATINGS((WCCATEntities)ent, "T0.RAT_Catalog_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new Rating(rating), options | 0x08, reference);

                    // --- DELETE RATOBJS (QUERY DB) ---
                    foreach (RATOBJ ratObj in RatingObject.RATOBJS((WCCATEntities)ent, "T0.RAO_Catalog_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new RatingObject(ratObj), options | 0x08, reference);

                    // --- DELETE RATOVRS (QUERY DB) ---
                    foreach (RATOVR ratOvr in RatingOverall.RATOVRS((WCCATEntities)ent, "T0.RAV_Catalog_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new RatingOverall(ratOvr), options | 0x08, reference);

                    // --- DELETE RATPARAMS (QUERY DB) ---
                    foreach (RATPARAM ratParam in RatingParam.RATPARAMS((WCCATEntities)ent, "T0.RAP_Catalog_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new RatingParam(ratParam), options | 0x08, reference);
                }

                // --- DELETE CATALOG OBJECT ---
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else                                                                        // Undo Delete: Restauration
            {
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }

        #endregion // DELETE

        // --------------------------
        // CREATE & CAST & EXISTS
        // --------------------------

        /// <summary>
        ///     Key aus Catalog
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public static string CreateKey(Catalog catalog)
        {
            // An invalid catalogue returns null rather than a partial key.
            if (IsValid(catalog))
            {
                return catalog.Data.BuildKey();
            }
            return null;
        }

        /// <summary>
        ///     Key aus CATALOG
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public static string CreateKey(CATALOG catalog)
        {
            // The raw EF row is wrapped so that the same validity check and key builder are used
            // for both overloads.
            return Catalog.CreateKey(new Catalog(catalog));
        }

        // -----------------------------
        // NON STATIC AUXILIARY OBJECTS
        // -----------------------------

        #region /* AUXILIARY OBJECT ARRAYS */

        /// <summary>
        ///     Gibt alle CLASSES des aktuellen Krieteriums im Catalog im Array Format zurück.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public CLASS[] CLASSES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Wenn OnSelectCallback besteht gibt Array von EF Objects
            if (OnSelectCallBack != null)
            {
                // The caller's criteria are ANDed with a restriction to this catalogue, so a
                // caller can narrow the result but never widen it to other catalogues. Without
                // OnSelectCallBack the result is null, not an empty array.
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += "(T0.CLASS_Catalog_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (CLASS[])OnSelectCallBack(typeof(Class), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        ///     Gibt alle PARAMS des aktuellen Krieteriums im Catalog im Array Format zurück.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public PARAM[] PARAMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Wenn OnSelectCallback besteht gibt Array von EF Objects
            if (OnSelectCallBack != null)
            {
                // Same rule as CLASSES: the result is always restricted to this catalogue's
                // parameters.
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += "(T0.PARAM_Catalog_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (PARAM[])OnSelectCallBack(typeof(Param), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        ///     Gibt alle CODETYPES des aktuellen Krieteriums im Catalog im Array Format zurück.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public CT[] CODETYPES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Wenn OnSelectCallback besteht gibt Array von EF Objects
            if (OnSelectCallBack != null)
            {
                // Same rule as CLASSES: the result is always restricted to this catalogue's code
                // types.
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += "(T0.CT_Catalog_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (CT[])OnSelectCallBack(typeof(CodeType), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        ///     Gibt alle Catalog Profilen des akutellen Kriteriums im Empty Array Format zurück.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public CATPRO[] PROFILES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Wenn OnSelectCallback besteht gibt Array von EF Objects
            if (OnSelectCallBack != null)
            {
                // --- PROFILE REFERENCES ---
                const string CPXCRT = "(T0.CPX_Catalog_FK = GUID '{0}')";              // CatProX Criteria
                // --- MATCH ALL CPXCRT ---
                var cpxs = (CPX[])OnSelectCallBack(typeof(CpX), new object[] { String.Format(CPXCRT, PrimaryKey.ToString()), "", 0, 0 });
                // Profiles are linked through CPX rows, so the profile keys are collected first.
                // The result is null when the catalogue has no links; cpxs is assumed to be
                // non-null here.
                if (cpxs.Length > 0)
                {
                    if (!string.IsNullOrEmpty(criteria))
                        criteria = "(" + criteria + ") AND ";
                    // This builds "(… OR … OR )". The Substring call then cuts off the trailing "
                    // OR " (4 characters) before the closing bracket is added. For example, two
                    // links give "((T0.PRO_PK = GUID 'a') OR (T0.PRO_PK = GUID 'b'))".
                    criteria += "(";
                    const string PROCRT = "(T0.PRO_PK = GUID '{0}') OR ";
                    foreach (CPX cpx in cpxs)
                        criteria += String.Format(PROCRT, cpx.CPX_Profile_FK.ToString());
                    return (CATPRO[])OnSelectCallBack(typeof(CatPro), new object[] { criteria.Substring(0, criteria.Length - 4) + ")", orderBy, skip, take });
                }
            }
            return null;
        }

        /// <summary>
        ///     Gibt CatalogProfile Start
        /// </summary>
        /// <returns></returns>
        public CatPro StartProfile()
        {
            if (OnSelectCallBack != null)
            {
                // --- PROFILE REFERENCES ---
                const string CPXCRT = "(T0.CPX_Catalog_FK = GUID '{0}')";              // CatProX Criteria
                // Sorting by IsStart descending puts a start link first, so cpxs[0] is the start
                // profile if there is one. Otherwise it is whichever link comes first.
                const string CPXORD = "T0.CPX_IsStart DESC";

                // --- LESE START PROFILE ID ---
                var cpxs = (CPX[])OnSelectCallBack(typeof(CpX), new object[] { String.Format(CPXCRT, PrimaryKey.ToString()), CPXORD, 0, 0 });
                // Both callbacks are needed: the select returns raw rows, and OnNewCallBack wraps
                // the first row in a CatPro.
                if (cpxs.Length > 0 && OnNewCallBack != null)
                {
                    // --- PROFILE REFERENCES ---
                    const string PROCRT = "(T0.PRO_PK = GUID '{0}')";                  // CatPro Criteria

                    // --- LESE PROFIL ---
                    var pros = (CATPRO[])OnSelectCallBack(typeof(CatPro), new object[] { String.Format(PROCRT, cpxs[0].CPX_Profile_FK), "", 0, 0 });
                    if (pros.Length > 0)
                        return (CatPro)OnNewCallBack(typeof(CatPro), new object[] { pros[0] });
                }
            }
            return null;
        }

        /// <summary>
        ///     Gibt CatProfile ValvaRia
        /// </summary>
        /// <returns></returns>
        public CatPro ValvaRiaProfile()
        {
            if (OnSelectCallBack != null)
            {
                // --- PROFILE REFERENCES ---
                const string CPXCRT = "(T0.CPX_Catalog_FK = GUID '{0}')";              // CatProX Criteria
                // Sorting by IsValvaRia descending puts the flagged link first. If no link is
                // flagged, the first link is returned anyway.
                const string CPXORD = "T0.CPX_IsValvaRia DESC";

                // --- LESE VALVARIA PROFILE ID ---
                var cpxs = (CPX[])OnSelectCallBack(typeof(CpX), new object[] { String.Format(CPXCRT, PrimaryKey.ToString()), CPXORD, 0, 0 });
                if (cpxs.Length > 0 && OnNewCallBack != null)
                {
                    // --- PROFILE REFERENCES ---
                    const string PROCRT = "(T0.PRO_PK = GUID '{0}')";                  // CatPro Criteria

                    // --- LESE PROFIL ---
                    var pros = (CATPRO[])OnSelectCallBack(typeof(CatPro), new object[] { String.Format(PROCRT, cpxs[0].CPX_Profile_FK), "", 0, 0 });
                    if (pros.Length > 0)
                        return (CatPro)OnNewCallBack(typeof(CatPro), new object[] { pros[0] });
                }
            }
            return null;
        }

        #endregion // AUXILIARY OBJECT ARRAYS

        #region /* AUXILIARY OBJECT FACTORY NEW & CAST */

        /// <summary>
        ///     Neuer Class im Context.
        /// </summary>
        public Class NewClass(string item = "New Class", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var _class = (Class)OnNewCallBack(typeof(Class), new object[] { "", item, PrimaryKey, seekFirst });
                // The foreign key is set again after creation so that the new class belongs to
                // this catalogue even if the factory left it unset. If the callback returned null,
                // this line throws.
                if (_class.Data != null)
                    _class.Data.CLASS_Catalog_FK = PrimaryKey;
                return _class;
            }
            return null;
        }

        /// <summary>
        ///     Neuer Class im Context aus DB Objekt
        /// </summary>
        public Class NewClass(CLASS obj)
        {
            if (OnNewCallBack != null)
                return (Class)OnNewCallBack(typeof(Class), new object[] { obj });
            return null;
        }

        /// <summary>
        ///     Neuer Class im Context aus DB Objekt
        /// </summary>
        public Class Cast(CLASS obj)
        {
            // --- CREATE NEW CLASS ---
            return NewClass(obj);
        }

        /// <summary>
        ///     Neuer CodeType im Context.
        /// </summary>
        public CodeType NewCodeType(int typeFlag = 0, string description = "New Code Type", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var ct = (CodeType)OnNewCallBack(typeof(CodeType), new object[] { "", typeFlag, description, PrimaryKey, seekFirst });
                // This is the same foreign-key rule as NewClass, applied to code types.
                if (ct.Data != null)
                    ct.Data.CT_Catalog_FK = PrimaryKey;
                return ct;
            }
            return null;
        }

        /// <summary>
        ///     Neuer CodeType im Context
        /// </summary>
        public CodeType NewCodeType(CT obj)
        {
            if (OnNewCallBack != null)
                return (CodeType)OnNewCallBack(typeof(CodeType), new object[] { obj });
            return null;
        }

        /// <summary>
        ///     Neuer CodeType im Context
        /// </summary>
        public CodeType Cast(CT obj)
        {
            return NewCodeType(obj);
        }

        /// <summary>
        ///     Neuer Param im Context.
        /// </summary>
        public Param NewParam(string dataType = "UKN", string placeholder = "@UKN", string caption = "New Param", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var param = (Param)OnNewCallBack(typeof(Param), new object[] { "", dataType, placeholder, caption, PrimaryKey, seekFirst });
                // This is the same foreign-key rule as NewClass, applied to parameters.
                if (param.Data != null)
                    param.Data.PARAM_Catalog_FK = PrimaryKey;
                return param;
            }
            return null;
        }

        /// <summary>
        ///     Neuer Param im Context.
        /// </summary>
        public Param NewParam(PARAM obj)
        {
            if (OnNewCallBack != null)
                return (Param)OnNewCallBack(typeof(Param), new object[] { obj });
            return null;
        }

        /// <summary>
        ///     Neuer Param im Context
        /// </summary>
        public Param Cast(PARAM obj)
        {
            return NewParam(obj);
        }

        /// <summary>
        ///     Neuer Profile im Context
        /// </summary>
        public CatPro Cast(CATPRO obj)
        {
            if (OnNewCallBack != null)
                return (CatPro)OnNewCallBack(typeof(CatPro), new object[] { obj });
            return null;
        }

        #endregion // AUXILIARY OBJECT FACTORY NEW & CAST

        #region /* CONSTRUCTORS */

        /// <summary>
        ///     Empty Constructor
        /// </summary>
        public Catalog() : base()
        {
        }

        /// <summary>
        ///     Mit SEF Object
        /// </summary>
        public Catalog(CATALOG obj)
            : base(obj)
        {
        }

        /// <summary>
        ///     Mit EF Objectarray
        /// </summary>
        public Catalog(CATALOG[] obj)
            : base(obj)
        {
        }

        /// <summary>
        ///     Error
        /// </summary>
        public Catalog(Exception err)
            : base(err)
        {
        }

        #endregion // CONSTRUCTORS

        #region /* IQUERYABLE ARRAYS */

        /// <summary>
        ///     Gibt alle Catalog im Array Format zurück.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public static CATALOG[] CATALOGS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion // IQUERYABLE ARRAYS
    }
}
