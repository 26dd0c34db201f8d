/*
 * Wraps REHABILITATION rows in a sealed BaseObjects<Rehabilitation, REHABILITATION> class with
 * pass-through constructors and REHA_ field-name constants. FindByRehab looks up one row by up to
 * four text keys. It first scans every REHABILITATION the context tracks in any state, and only if
 * none matches does it query the database. REHABILITATIONS delegates list queries to the inherited
 * GetObjects.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Common;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class Rehabilitation : BaseObjects<Rehabilitation, REHABILITATION>
    {
        #region Constructors

        public Rehabilitation()
        {
        }//Rehabilitation

        public Rehabilitation(REHABILITATION obj) : base(obj)
        {
        }//Rehabilitation

        public Rehabilitation(REHABILITATION[] obj) : base(obj)
        {
        }//Rehabilitation

        public Rehabilitation(Exception err) : base(err)
        {
        }//Rehabilitation

        #endregion
        #region Constants

        public const string REHA_PK = "REHA_PK";
        public const string REHA_ORDINAL = "REHA_Ordinal";
        public const string REHA_COUNTRY = "REHA_Country";
        public const string REHA_LANGUAGE = "REHA_Language";
        public const string REHA_BASETYPE = "REHA_BaseType";
        public const string REHA_CUSTOMTYPE = "REHA_CustomType";
        public const string REHA_VERSION = "REHA_Version";
        public const string REHA_CREATED = "REHA_Created";
        public const string REHA_UPDATED = "REHA_Updated";
        public const string REHA_DESCRIPTION = "REHA_Description";
        public const string REHA_CATALOG_REF = "REHA_Catalog_REF";
        public const string REHA_CATPRO_REF = "REHA_CatPro_REF";
        public const string REHA_TEMPLATE_REF = "REHA_Template_REF";
        public const string REHA_STYLE = "REHA_Style";
        public const string REHA_MEMO = "REHA_Memo";
        public const string REHA_DEFAULTCURRENCY = "REHA_DefaultCurrency";
        public const string REHA_DEFAULTLENGTHUNIT = "REHA_DefaultLengthUnit";
        public const string REHA_SORTORDER = "REHA_SortOrder";
        public const string REHA_SYSDATA = "REHA_SysData";
        public const string REHA_DELETED = "REHA_Deleted";
        public const string REHA_TIMESTAMP = "REHA_TimeStamp";
        /// <summary>
        /// V_REHA_Key is the only constant here whose value does not start with REHA_; it is kept
        /// as it stands.
        /// </summary>
        public const string V_REHA_KEY = "V_REHA_Key";

        #endregion

        #region  REHABILITATION STATIC
        /// <summary>
        /// find single entity by ctx, base type, custom type, country and language
        /// </summary>
        public static REHABILITATION FindByRehab(WCMETAEntities ent, string baseType, string custType, string country, string language)
        {
            // Holds the tracked entity being tested, so the filters below can read its fields.
            REHABILITATION itm;

            // Walks tracked entries in the Added, Modified, Unchanged and Deleted states, keeping
            // only REHABILITATION objects, so rows added but not yet saved can be found.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(REHABILITATION))))
            {
                itm = (REHABILITATION)entry.Entity;

                // A null or empty argument switches its filter off; a given one must match
                // ignoring case, so baseType "x" with country "de" matches a row with
                // REHA_BaseType "X" and REHA_Country "DE" whatever its custom type and language. A
                // null field never equals a given argument.
                if (!(string.IsNullOrEmpty(baseType)) && !baseType.Equals(itm.REHA_BaseType, StringComparison.OrdinalIgnoreCase)) continue;
                if (!(string.IsNullOrEmpty(custType)) && !custType.Equals(itm.REHA_CustomType, StringComparison.OrdinalIgnoreCase)) continue;
                if (!(string.IsNullOrEmpty(country)) && !country.Equals(itm.REHA_Country, StringComparison.OrdinalIgnoreCase)) continue;
                if (!(string.IsNullOrEmpty(language)) && !language.Equals(itm.REHA_Language, StringComparison.OrdinalIgnoreCase)) continue;

                // skip removed entities 
                if (entry.State == EntityState.Deleted) return null;

                // The first tracked match ends the search. A match in the Deleted state yields
                // null before this point, so the database is not queried for it.
                return itm;
            }

            // Runs only when no tracked entry matched, applying the same optional,
            // case-insensitive filters to the stored rows and returning the first hit or null.
            return ent.REHABILITATION.FirstOrDefault(r =>
                (string.IsNullOrEmpty(baseType) || (r.REHA_BaseType.Equals(baseType, StringComparison.OrdinalIgnoreCase))) &&
                (string.IsNullOrEmpty(custType) || (r.REHA_CustomType.Equals(custType, StringComparison.OrdinalIgnoreCase))) &&
                (string.IsNullOrEmpty(country) || (r.REHA_Country.Equals(country, StringComparison.OrdinalIgnoreCase))) &&
                (string.IsNullOrEmpty(language) || (r.REHA_Language.Equals(language, StringComparison.OrdinalIgnoreCase)))
                );
        }

        /// <summary>
        /// Delegates to GetObjects and returns entities rather than wrappers.
        /// </summary>
        public static REHABILITATION[] REHABILITATIONS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    } // Rehabilitation
} // TORLATIX.ValvaRia.Business
