using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class Mandator : BaseObjects<Business.Mandator, TORLATIX.ValvaRia.Data.EF.MANDATOR>
    {
        
        public const string M_PK = "M_PK";
        public const string M_KEY = "M_Key";
        public const string M_DISPLAY = "M_Display";
        public const string M_TITLE = "M_Title";
        public const string M_NAME1 = "M_Name1";
        public const string M_NAME2 = "M_Name2";
        public const string M_ADDRESS1 = "M_Address1";
        public const string M_ADDRESS2 = "M_Address2";
        public const string M_POBOX = "M_POBox";
        public const string M_ZIPCODE = "M_ZipCode";
        public const string M_CITY = "M_City";
        public const string M_COUNTRY = "M_Country";
        public const string M_PHONE1 = "M_Phone1";
        public const string M_PHONE2 = "M_Phone2";
        public const string M_EMAIL = "M_Email";
        public const string M_HOMEPAGE = "M_Homepage";
        public const string M_LOGOFILE = "M_LogoFile";
        public const string M_LOGOIMAGE = "M_LogoImage";
        public const string M_CONTACT = "M_Contact";
        public const string M_MEMO = "M_Memo";
        public const string M_SORTORDER = "M_SortOrder";
        public const string M_SYSDATA = "M_SysData";
        public const string M_DELETED = "M_Deleted";
        public const string M_TIMESTAMP = "M_TimeStamp";

        [ReadOnly(true)]
        public static MANDATOR Empty
        {
            get 
            {
                // A new instance is built on every read, so a caller that changes the returned
                // record does not affect later reads.
                return new MANDATOR() { M_PK = Guid.Empty, M_Name1 = "<none>" };
            }

        }

        /// <summary>
        /// Column lists for the orderBy argument. They use the T0 alias, the same alias the
        /// criteria strings in this class use.
        /// </summary>
        public static class SortOrderBy { 
            public const string Default = "T0.M_SortOrder";
            public const string NameCity = "T0.M_Name1, T0.M_City";
            public const string CityName = "T0.M_City, T0.M_Name1";
        }

        public Mandator(string name = "New Mandator")
            : base(true)
	    {
            // The entity array always holds exactly one new record here, and it gets a fresh key
            // before CreateEntityKey so the entity key is built from that Guid rather than from an
            // empty one.
            m_object = new MANDATOR[1] { new MANDATOR() };
            m_object[0].M_PK = Guid.NewGuid();
            m_object[0].M_Name1 = name;
            CreateEntityKey();
            // Marks the object as new with one record, so a later save inserts it instead of
            // updating it.
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Liste aller Mandator-Datensätze unter Berücksichtigung der angegebenen Parameter.
        /// </summary>
        /// <param name="ent">Entity-Context</param>
        /// <param name="criteria">Kriterium gemäss ObjectQuery.Where</param>
        /// <param name="orderBy">Sortierung gemäss ObjectQuery.OrderBy</param>
        /// <param name="skip">Anzahl vorangehender Datensätze, die übersprungen werden</param>
        /// <param name="take">Anzahl der Zeilen, die zurück gegeben werden</param>
        /// <returns>Array mit Mandator-Datensätzen.</returns>
        public static MANDATOR[] MANDATORSSpecial(WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false) 
        {

            // With emptyItem set, Empty is placed at index 0 ahead of the query result. It is
            // added outside skip and take, so take 10 can return 11 items.
            if (emptyItem)
            {
                return Enumerable.Repeat(Empty, 1).Concat(MANDATORS(ent, criteria, orderBy, skip, take)).ToArray();
            }
            return MANDATORS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a tenant by M_Name1, ignoring case. A null or empty name returns null without
        /// touching the context or the store.
        /// </summary>
        public static MANDATOR FindByKey(WCSYSEntities ent, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;

            // Pending changes are searched first, so a tenant added or renamed in this context but
            // not yet saved is still found by its new name. The first match decides the result.
            foreach (var ose in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(MANDATOR))))
            {
                MANDATOR item = (MANDATOR)ose.Entity;
                if (name.Equals(item.M_Name1, StringComparison.OrdinalIgnoreCase))
                {
                    // A match that is marked for deletion counts as not found, even if the stored
                    // row still exists, so callers never get back a record that is about to go
                    // away.
                    if (ose.State == EntityState.Deleted) return null;
                    return item;
                }
            }

            // Reached only when no pending MANDATOR entry has this name; the store is then queried
            // for the first row with that name.
            return ent.MANDATOR.FirstOrDefault(r => r.M_Name1.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Options 0 and 1 take the undo delete path. Any value above 1 takes the direct delete,
        /// and bit 2 also clears the tenant link on related rows first.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1) //Spezielle Delete Options
            {
                // An options value of 4 is above 1 but lacks bit 2, so it deletes directly without
                // detaching anything; 2, 3 and 6 do detach.
                if ((options & 2) == 2)
                {
                    WCSYSEntities catEnt = (WCSYSEntities)ent;
                    // Each linked catalog, host, metadata and project folder and each process has
                    // its tenant key set to null and is updated before the tenant itself is
                    // deleted, so none of them keeps pointing at the removed key. Skip and take of
                    // -1 are passed to each folder query.
                    foreach (CATDIR item in CatalogDir.CATDIRS(catEnt, "T0.CDIR_Mandator_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        item.CDIR_Mandator_FK = null;
                        Update(ent, new CatalogDir(item));
                    }

                    WCSYSEntities hostEnt = (WCSYSEntities)ent;
                    foreach (HOSTDIR item in HostDir.HOSTDIRS(hostEnt, "T0.HDIR_Mandator_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        item.HDIR_Mandator_FK = null;
                        Update(ent, new HostDir(item));
                    }

                    WCSYSEntities metaEntHOSTDIR_Mandator_FK = (WCSYSEntities)ent;
                    foreach (METADIR item in MetaDir.METADIRS(metaEntHOSTDIR_Mandator_FK, "T0.MDIR_Mandator_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        item.MDIR_Mandator_FK = null;
                        Update(ent, new MetaDir(item));
                    }

                    WCSYSEntities projEnt = (WCSYSEntities)ent;
                    foreach (PROJDIR item in ProjectDir.PROJDIRS(projEnt, "T0.PDIR_Mandator_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        item.PDIR_Mandator_FK = null;
                        Update(ent, new ProjectDir(item));
                    }

                    WCSYSEntities procEnt = (WCSYSEntities)ent;
                    foreach (PROCESS item in _Process.PROCESSS(procEnt, "T0.PROC_Mandator_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        item.PROC_Mandator_FK = null;
                        Update(ent, new _Process(item));
                    }
                }

                // Runs after all detach updates have been queued on the same context, so they and
                // the delete go into that context together.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);

            }

        } //end save delete object

        /// <summary>
        /// Property liefert Daten aus T_PROJDIR wo Mandator = objekt.Mandator.
        /// </summary>
        /// <param name="criteria">Suchkriterium gemäss zugehörigem Objekt.</param>
        /// <param name="orderBy">Sortierung gemäss zugehörigem Objekt.</param>
        /// <param name="skip">Anzahl Zeilen, die als erstes übersprungen werden.</param>
        /// <param name="take">Anzahl Zeilen, die zurückgegeben werden.</param>
        /// <returns>PROJDIR-Array</returns>
        public PROJDIR[] PROJDIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {

            // Without a select callback these methods return null rather than an empty array, so
            // callers must check for null.
            if (OnSelectCallBack != null)
            {
                // The caller's criteria are kept and combined with the tenant filter by AND. For
                // example "T0.PDIR_Name = 'A'" becomes "(T0.PDIR_Name = 'A') AND
                // (T0.PDIR_Mandator_FK = GUID '<key>')". An empty or null criteria string leaves
                // only the tenant filter.
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + "(T0.PDIR_Mandator_FK = GUID '" + PrimaryKey.ToString() + "')";

                // The callback gets the business type and the four arguments in this order:
                // criteria, orderBy, skip, take. Its result is cast to the matching entity array.
                return (PROJDIR[])OnSelectCallBack.Invoke(typeof(Business.ProjectDir), new object[4] { criteria, orderBy, skip, take });
            }

            return null;

        } //end property PROJDIRS

        /// <summary>
        /// Property liefert Daten aus T_METADIR wo Mandator = objekt.Mandator.
        /// </summary>
        /// <param name="criteria">Suchkriterium gemäss zugehörigem Objekt.</param>
        /// <param name="orderBy">Sortierung gemäss zugehörigem Objekt.</param>
        /// <param name="skip">Anzahl Zeilen, die als erstes übersprungen werden.</param>
        /// <param name="take">Anzahl Zeilen, die zurückgegeben werden.</param>
        /// <returns>METADIR-Array</returns>
        public METADIR[] METADIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {

            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + "(T0.MDIR_Mandator_FK = GUID '" + PrimaryKey.ToString() + "')";

                return (METADIR[])OnSelectCallBack.Invoke(typeof(Business.MetaDir), new object[4] { criteria, orderBy, skip, take });
            }

            return null;

        } //end property METADIRS

        /// <summary>
        /// Property liefert Daten aus T_CATDIR wo Mandator = objekt.Mandator.
        /// </summary>
        /// <param name="criteria">Suchkriterium gemäss zugehörigem Objekt.</param>
        /// <param name="orderBy">Sortierung gemäss zugehörigem Objekt.</param>
        /// <param name="skip">Anzahl Zeilen, die als erstes übersprungen werden.</param>
        /// <param name="take">Anzahl Zeilen, die zurückgegeben werden.</param>
        /// <returns>CATDIR-Array</returns>
        public CATDIR[] CATDIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {

            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + "(T0.CDIR_Mandator_FK = GUID '" + PrimaryKey.ToString() + "')";

                return (CATDIR[])OnSelectCallBack.Invoke(typeof(Business.CatalogDir), new object[4] { criteria, orderBy, skip, take });
            }

            return null;

        } //end property CATDIRS

        /// <summary>
        /// Property liefert Daten aus T_HOSTDIR wo Mandator = objekt.Mandator.
        /// </summary>
        /// <param name="criteria">Suchkriterium gemäss zugehörigem Objekt.</param>
        /// <param name="orderBy">Sortierung gemäss zugehörigem Objekt.</param>
        /// <param name="skip">Anzahl Zeilen, die als erstes übersprungen werden.</param>
        /// <param name="take">Anzahl Zeilen, die zurückgegeben werden.</param>
        /// <returns>HOSTDIR-Array</returns>
        public HOSTDIR[] HOSTDIRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {

            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + "(T0.HDIR_Mandator_FK = GUID '" + PrimaryKey.ToString() + "')";

                return (HOSTDIR[])OnSelectCallBack.Invoke(typeof(Business.HostDir), new object[4] { criteria, orderBy, skip, take });

            }

            return null;

        } //end property HOSTDIRS

        /// <summary>
        /// Property liefert Daten aus T_CR wo Mandator = objekt.Mandator.
        /// </summary>
        /// <param name="criteria">Suchkriterium gemäss zugehörigem Objekt.</param>
        /// <param name="orderBy">Sortierung gemäss zugehörigem Objekt.</param>
        /// <param name="skip">Anzahl Zeilen, die als erstes übersprungen werden.</param>
        /// <param name="take">Anzahl Zeilen, die zurückgegeben werden.</param>
        /// <returns>CR-Array</returns>
        public CR[] CRS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {

            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + "(T0.CR_Mandator_FK = GUID '" + PrimaryKey.ToString() + "')";

                // The rules are read through the CryptoRule business type, and only those whose
                // CR_Mandator_FK equals this tenant's key are returned.
                return (CR[])OnSelectCallBack.Invoke(typeof(Business.CryptoRule), new object[4] { criteria, orderBy, skip, take });

            }

            return null;

        } //end property CRS


        public Mandator() { }
        public Mandator(MANDATOR obj) : base(obj) { }
        public Mandator(MANDATOR[] obj) : base(obj) { }
        public Mandator(Exception err) : base(err) { }
        /// <summary>
        /// Plain query with no placeholder item; MANDATORSSpecial builds on this one.
        /// </summary>
        public static MANDATOR[] MANDATORS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take) 
        { 
            return GetObjects(ent, criteria, orderBy, skip, take); 
        }

    }
}
