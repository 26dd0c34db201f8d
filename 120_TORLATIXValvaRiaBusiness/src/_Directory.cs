/*
 * Wraps DIRECTORY rows, which hold country, city, zip code and street fields, in a sealed
 * BaseObjects<_Directory, DIRECTORY> class. A constructor builds one new row in memory with a
 * fresh Guid key. FindByDirectory searches the entities the context already tracks before querying
 * the database. NavigatorShortList builds an Entity SQL query over the alias T0, which the
 * SortOrderBy strings also use, and pages it. TreeViewShortList reshapes the rows that DIRECTORYS
 * returns, and Delete chooses between two inherited delete routines by its options value.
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
    public sealed class _Directory : BaseObjects<_Directory, DIRECTORY>
    {
        /// <summary>
        /// Ready-made ORDER BY texts that refer to the T0 alias, so they fit the query built in
        /// NavigatorShortList.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.DIR_SortOrder";
            public const string CountryCityStreet = "T0.DIR_Country, T0.DIR_City, T0.DIR_Street";
            public const string CountryZipCityStreet = "T0.DIR_Country, T0.DIR_ZipCode, T0.DIR_City, T0.DIR_Street";
        }
        #region Constructors

        /// <summary>
        /// Because a parameterless constructor also exists, new _Directory() picks that one; these
        /// defaults apply only when at least one argument is given, so new _Directory("DE") yields
        /// city "New City" with null zip code and street.
        /// </summary>
        public _Directory(string country = "UKN", string city = "New City", string zipCode = null, string street = null) : base(true)
        {
            // Replaces the wrapped rows with a single new entity, so this instance always holds
            // exactly one row.
            m_object = new DIRECTORY[1];
            m_object[0] = new DIRECTORY();
            // assign primary key
            m_object[0].DIR_PK = Guid.NewGuid();
            // The key was set just before, so the row has its Guid before CreateEntityKey runs
            // after all fields are assigned.
            m_object[0].DIR_Country = country;
            m_object[0].DIR_City = city;
            m_object[0].DIR_ZipCode = zipCode;
            m_object[0].DIR_Street = street;

            // and finally
            CreateEntityKey();
            // Marks the state with true and a count of 1, matching the one row created above.
            ObjectState = new ObjectState(true, 1);
        }//_Directory

        public _Directory()
        {
        }//_Directory

        public _Directory(DIRECTORY obj) : base(obj)
        {
        }//_Directory

        public _Directory(DIRECTORY[] obj) : base(obj)
        {
        }//_Directory

        public _Directory(Exception err) : base(err)
        {
        }//_Directory

        #endregion
        #region Constants

        public const string DIR_PK = "DIR_PK";
        public const string DIR_COUNTRY = "DIR_Country";
        public const string DIR_CITY = "DIR_City";
        public const string DIR_ZIPCODE = "DIR_ZipCode";
        public const string DIR_STREET = "DIR_Street";
        public const string DIR_NUMBER = "DIR_Number";
        public const string DIR_SORTORDER = "DIR_SortOrder";
        public const string DIR_SYSDATA = "DIR_SysData";
        public const string DIR_DELETED = "DIR_Deleted";
        public const string DIR_TIMESTAMP = "DIR_TimeStamp";

        #endregion
        #region  DIRECTORY STATIC

        /// <summary>
        /// find single entity by ctx, country, city, zipcode, street
        /// </summary>
        public static DIRECTORY FindByDirectory(WCMETAEntities ent, string country, string city, string zipCode, string street)
        {
            // Holds each tracked DIRECTORY while its fields are tested.
            DIRECTORY itm;

            // Covers tracked entries in the Added, Modified, Unchanged and Deleted states, so
            // unsaved new rows are found before the database is asked.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(DIRECTORY))))
            {
                itm = (DIRECTORY)entry.Entity;

                // An empty or null argument disables its filter; given ones must match exactly
                // with ==, so "Berlin" does not match a tracked "berlin".
                if (!(string.IsNullOrEmpty(country)) && itm.DIR_Country != country) continue;
                if (!(string.IsNullOrEmpty(city)) && itm.DIR_City != city) continue;
                if (!(string.IsNullOrEmpty(zipCode)) && itm.DIR_ZipCode != zipCode) continue;
                if (!(string.IsNullOrEmpty(street)) && itm.DIR_Street != street) continue;

                // skip removed entities 
                if (entry.State == EntityState.Deleted) return null;

                // The first tracked match is returned. A Deleted match returns null earlier and
                // ends the search without a database query.
                return itm;
            }

            // Reached only when no tracked entry matched; applies the same optional filters to
            // stored rows and returns the first or null.
            return ent.DIRECTORY.FirstOrDefault(r =>
                (string.IsNullOrEmpty(country) || (r.DIR_Country == country)) &&
                (string.IsNullOrEmpty(city) || (r.DIR_City == city)) &&
                (string.IsNullOrEmpty(zipCode) || (r.DIR_ZipCode == zipCode)) &&
                (string.IsNullOrEmpty(street) || (r.DIR_Street == street))
            );

        }

        /// <summary>
        /// Default function for recoverable delete. DIRECTORY keeps undoPoint field
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options 2 and above use the plain delete; 1, 0 and negative values go to DeleteUndo
            // with the undo point.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        public static NavigatorObjects[] NavigatorShortList(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            string command = "";
            // Only DIR_PK is selected, and rows with a DIR_Deleted value are always excluded.
            command += "SELECT T0.DIR_PK FROM WCMETAEntities.DIRECTORY AS T0 WHERE ((T0.DIR_Deleted Is Null)";
            if (!string.IsNullOrEmpty(criteria))
            {
                // criteria is inserted as Entity SQL text, so it must refer to the alias T0, for
                // example T0.DIR_City = 'X'.
                command += " AND (" + criteria + ")";
            }
            // Closes the outer parenthesis opened after WHERE. With empty criteria the clause is
            // just ((T0.DIR_Deleted Is Null)).
            command += ")";
            if (!string.IsNullOrEmpty(orderBy))
            {
                // orderBy is appended verbatim; the SortOrderBy constants fit here.
                command += " ORDER BY " + orderBy;
            }

            IQueryable<DbDataRecord> qry;
            // skip 20 with take 10 returns rows 21 to 30, and skip 5 with take 0 returns
            // everything from the sixth row. A negative skip, or zero skip with zero take, applies
            // no paging.
            if (skip >= 0 && take > 0)
                qry = new ObjectQuery<DbDataRecord>(command, ent, BaseObjects.MergeOption).Skip(skip).Take(take);
            else if (skip > 0)
                qry = new ObjectQuery<DbDataRecord>(command, ent, BaseObjects.MergeOption).Skip(skip);
            else
                qry = new ObjectQuery<DbDataRecord>(command, ent, BaseObjects.MergeOption);

            // ToNavigatorObjects turns the single-column records into navigator entries, and
            // ToArray runs the query.
            return qry.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Generic function to return an array of TreeViewObjects
        /// </summary>
        public static TreeViewObjects[] TreeViewShortList(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // The rows are fetched by DIRECTORYS, and each one's Value and Display are copied into
            // a new TreeViewObjects.
            return DIRECTORYS(ent, criteria, orderBy, skip, take).Select(r =>
                new TreeViewObjects()
                {
                    Value = r.Value,
                    Display = r.Display
                }).ToArray();
        }
        //TreeViewShortList

        public static DIRECTORY[] DIRECTORYS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Shared by TreeViewShortList; arguments pass to GetObjects unchanged.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    } // _Directory
} // TORLATIX.ValvaRia.Business
