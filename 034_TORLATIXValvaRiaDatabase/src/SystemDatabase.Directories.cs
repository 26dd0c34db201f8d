/*
 * Exposes query, lookup and creation calls for host, meta, catalog and table directory records and
 * their per-user UX records, all against the shared m_entity context. Each call hands m_entity and
 * its arguments to a static helper on the matching business type, wraps any single result in a
 * business object, copies that object's ObjectState into CurrentState and installs callbacks on
 * it. Any exception is caught and stored in CurrentState instead of propagating, and DetectError
 * then runs with a method label and the call's arguments. Because every call overwrites
 * CurrentState, it describes only the most recent call and must be read before the next one.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Database wrapper on SYS entities
    /// </summary>
    public partial class SystemDatabase : Database, IDisposable
    {
        #region Methods
        /// <summary>
        /// New HostDir obj
        /// </summary>
        public HostDir NewHostDir(string key = "New Host Process Entry", string type = "UKN", bool seekFirst = false)
        {
            // Starts null so that, when seekFirst is false, DetectDeleted receives null, and an
            // exception thrown before any assignment makes the method return null.
            HostDir newObj = null;

            // The lookup, the construction and the callback setup all sit inside this try, so
            // their failures reach the caller through CurrentState rather than as exceptions.
            try
            {
                // The seek matches on key only; type is used solely when a fresh entry has to be
                // built below.
                if (seekFirst)
                {
                    // The helper's result is wrapped directly with no match check here, so
                    // whatever it yields for an unknown key goes straight into DetectDeleted.
                    newObj = new HostDir(HostDir.FindByKey(m_entity, key));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewHostDir()", newObj))
                {
                    // Reached only when DetectDeleted returns false, whether newObj is a wrapped
                    // lookup result or still null. For example, NewHostDir("Proc", "UKN", true)
                    // keeps the wrapped result for "Proc" when DetectDeleted returns true, and
                    // otherwise returns new HostDir("Proc", "UKN").
                    newObj = new HostDir(key, type);
                }

                // CurrentState takes the returned object's own ObjectState, so the reported
                // outcome comes from the object rather than from the mere absence of an exception.
                CurrentState = newObj.ObjectState;
                // Runs after CurrentState is set. If this step throws, the catch replaces
                // CurrentState, but newObj still holds the built object, so the caller gets a
                // non-null result paired with an error state.
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                // The exception is kept as state rather than rethrown; newObj keeps whatever value
                // it had when the throw happened.
                this.CurrentState = new ObjectState(ecp);
            }

            // Runs on both the success path and the caught-exception path, after CurrentState is
            // final, and receives the label plus every argument of the call.
            this.DetectError("NewHostDir()", key, type, seekFirst);

            // The result can be null, a found entry or a new one; only CurrentState separates a
            // failed call from a successful one.
            return newObj;
        }

        /// <summary>
        /// New HostDir obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public HostDir NewHostDir(HOSTDIR obj)
        {
            // Stays null if the HostDir constructor throws on obj.
            HostDir newObj = null;

            try
            {
                // Wraps an already loaded row instead of querying m_entity. Cast(HOSTDIR) also
                // routes here, so both share this state and callback handling.
                newObj = new HostDir(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // Only the source row is passed, under the same label used by the key-based overload.
            this.DetectError("NewHostDir()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to HostDir
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public HostDir Cast(HOSTDIR obj)
        {
            // Delegates entirely to NewHostDir(obj), so a cast also overwrites CurrentState and
            // installs callbacks, and it yields null if wrapping fails.
            return NewHostDir(obj);
        }

        /// <summary>
        /// Returns HOSTUX rows
        /// </summary>
        public HOSTUX[] HOSTUXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Stays null when the query throws, so on failure a caller gets null rather than an
            // empty array.
            HOSTUX[] retVal = null;

            try
            {
                // criteria, orderBy, skip and take pass through unchanged; what empty strings and
                // zeros mean is decided inside HostUX.HOSTUXS.
                retVal = HostUX.HOSTUXS(this.m_entity, criteria, orderBy, skip, take);
                // Only the row count is recorded; for example, 12 rows give ObjectState(true, 12).
                // If the helper returned null, reading Length would throw, and the catch would
                // record that exception.
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // Receives the same four query arguments whether or not the query succeeded.
            this.DetectError("HOSTUX()", criteria, orderBy, skip, take);

            return retVal;
        }

        /// <summary>
        /// Search for host app by key
        /// </summary>
        /// <param name="pk">Key</param>
        public HostUX FindHostUXByPK(Guid pk)
        {
            // Null only if the lookup or the wrapping throws.
            HostUX findObj = null;

            try
            {
                // The lookup result is wrapped without a null or match check here, so a not-found
                // outcome can only show up through the wrapped object's ObjectState or as a caught
                // exception.
                findObj = new HostUX(HostUX.FindByPK(m_entity, pk));
                this.CurrentState = findObj.ObjectState;
                // Callbacks are installed on every wrapped result before it is returned.
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindHostUXByPK()", pk);

            return findObj;
        }

        /// <summary>
        /// Search for host user by user and dir
        /// </summary>
        /// <param name="hostDir">Host dir</param>
        /// <param name="user">User</param>
        public HostUX FindHostUXByHostDirAndUser(Guid hostDir, Guid user)
        {
            // Null only when the lookup or the constructor throws.
            HostUX findObj = null;

            try
            {
                // Both keys are Guids, so swapping hostDir and user still compiles; the helper
                // receives them in host-dir-then-user order.
                findObj = new HostUX(HostUX.FindByHostDirAndUser(m_entity, hostDir, user));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                // The failure is kept in CurrentState; findObj stays null because construction
                // never completed.
                this.CurrentState = new ObjectState(ecp);
            }

            // Both Guids are passed so a failed pairing lookup can be identified.
            this.DetectError("FindHostUXByHostDirAndUser()", hostDir, user);

            return findObj;
        }

        /// <summary>
        /// New HostUX obj
        /// </summary>
        public HostUX NewHostUX(Guid hostDir, Guid user, bool seekFirst = false)
        {
            // Null at the DetectDeleted call whenever seekFirst is false.
            HostUX newObj = null;

            try
            {
                // The seek uses the same host-dir-and-user lookup as FindHostUXByHostDirAndUser,
                // so an existing pairing can be returned instead of a second record being built.
                if (seekFirst)
                {
                    // The wrapped lookup result goes to DetectDeleted unchecked, exactly as in
                    // NewHostDir.
                    newObj = new HostUX(HostUX.FindByHostDirAndUser(m_entity, hostDir, user));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewHostUX()", newObj))
                {
                    // A fresh record linked to the two given keys; when seekFirst is false, this
                    // is the only assignment newObj gets.
                    newObj = new HostUX(hostDir, user);
                }

                // The state comes from whichever object survived: the found one or the fresh one.
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // seekFirst is included so it can be seen whether an existing pairing was sought.
            this.DetectError("NewHostUX()", hostDir, user, seekFirst);

            return newObj;
        }

        /// <summary>
        /// New HostUX obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public HostUX NewHostUX(HOSTUX obj)
        {
            // Stays null if the HostUX constructor throws on obj.
            HostUX newObj = null;

            try
            {
                // Wraps a loaded HOSTUX row without touching m_entity; Cast(HOSTUX) comes through
                // here.
                newObj = new HostUX(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewHostUX()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to HostUX
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public HostUX Cast(HOSTUX obj)
        {
            // Identical in effect to NewHostUX(obj), including the overwrite of CurrentState.
            return NewHostUX(obj);
        }

        /// <summary>
        /// Returns METADIR rows
        /// </summary>
        public METADIR[] METADIRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null on failure, not an empty array.
            METADIR[] retVal = null;

            try
            {
                // The query arguments reach MetaDir.METADIRS unchanged, and only the array length
                // becomes part of CurrentState.
                retVal = MetaDir.METADIRS(m_entity, criteria, orderBy, skip, take);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("METADIRS()", criteria, orderBy, skip, take);

            return retVal;
        }

        /// <summary>
        /// Returns METADIR rows WITH AN EMPTY ITEM FIRST for combo boxes
        /// </summary>
        public METADIR[] METADIRSSpecial(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
        {
            // Null on failure.
            METADIR[] retVal = null;

            try
            {
                // Whether a leading empty entry appears is decided by the helper from emptyItem,
                // which defaults to false here.
                retVal = MetaDir.METADIRSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem);
                // The count is the array length, so any entry the helper adds for emptyItem is
                // counted too.
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("METADIRSSpecial()", criteria, orderBy, skip, take, emptyItem);

            return retVal;
        }

        /// <summary>
        /// Returns METADIR rows by user
        /// </summary>
        public METADIR[] METADIRSByUser(User user, string criteria = "", string orderBy = "")
        {
            // Null on failure.
            METADIR[] retVal = null;

            try
            {
                // Unlike METADIRS, this offers no skip or take, and it passes the User object
                // itself rather than a key.
                retVal = MetaDir.METADIRSByUser(m_entity, user, criteria, orderBy);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // The User object is handed over along with the two filters.
            this.DetectError("METADIRSByUser()", user, criteria, orderBy);

            return retVal;
        }

        /// <summary>
        /// Search for meta dir by key
        /// </summary>
        /// <param name="pk">Key</param>
        public MetaDir FindMetaDirByPK(Guid pk)
        {
            // Null only if the lookup or the wrapping throws.
            MetaDir findObj = null;

            try
            {
                // Primary-key lookup; the result is wrapped unchecked like the other finders.
                findObj = new MetaDir(MetaDir.FindByPK(m_entity, pk));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindMetaDirByPK()", pk);

            return findObj;
        }

        /// <summary>
        /// Search for meta dir by key
        /// </summary>
        /// <param name="key">Key</param>
        public MetaDir FindMetaDirByKey(string key)
        {
            // Null only on an exception.
            MetaDir findObj = null;

            try
            {
                // This is the same key lookup that NewMetaDir performs when seekFirst is true.
                findObj = new MetaDir(MetaDir.FindByKey(m_entity, key));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindMetaDirByKey()", key);

            return findObj;
        }

        /// <summary>
        /// Search for meta dir by server, service and database
        /// </summary>
        /// <param name="serverOrPath">ServerOrPath</param>
        /// <param name="service">Service</param>
        /// <param name="database">Database</param>
        public MetaDir FindMetaDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database)
        {
            // Null only on an exception.
            MetaDir findObj = null;

            try
            {
                // All three arguments are strings passed positionally in server, service, database
                // order, so a swapped argument compiles silently.
                findObj = new MetaDir(MetaDir.FindByServerAndServiceAndDatabase(m_entity, serverOrPath, service, database));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // All three strings are passed so the failing combination can be seen.
            this.DetectError("FindMetaDirByServerAndServiceAndDatabase()", serverOrPath, service, database);

            return findObj;
        }

        /// <summary>
        /// New MetaDir obj
        /// </summary>
        public MetaDir NewMetaDir(string key = "New Meta Database Entry", string type = "UKN", bool seekFirst = false)
        {
            // Null at the DetectDeleted call whenever seekFirst is false.
            MetaDir newObj = null;

            try
            {
                // Follows the same seek-then-create flow as NewHostDir, seeking by key only.
                if (seekFirst)
                {
                    // The wrapped lookup result is kept only if DetectDeleted returns true.
                    newObj = new MetaDir(MetaDir.FindByKey(m_entity, key));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewMetaDir()", newObj))
                {
                    // When the caller omits them, the defaults "New Meta Database Entry" and "UKN"
                    // apply.
                    newObj = new MetaDir(key, type);
                }

                // Takes the state of whichever object survived the seek.
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewMetaDir()", key, type, seekFirst);

            return newObj;
        }

        /// <summary>
        /// New MetaDir obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public MetaDir NewMetaDir(METADIR obj)
        {
            // Stays null if the MetaDir constructor throws on obj.
            MetaDir newObj = null;

            try
            {
                // Wraps a loaded METADIR row; Cast(METADIR) comes through here.
                newObj = new MetaDir(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewMetaDir()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to MetaDir
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public MetaDir Cast(METADIR obj)
        {
            // Same effect as NewMetaDir(obj), CurrentState included.
            return NewMetaDir(obj);
        }

        /// <summary>
        /// Returns METAUX rows
        /// </summary>
        public METAUX[] METAUXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null on failure.
            METAUX[] retVal = null;

            try
            {
                // The filters and paging go through unchanged to MetaUX.METAUXS.
                retVal = MetaUX.METAUXS(m_entity, criteria, orderBy, skip, take);
                // The row count is recorded in CurrentState; zero rows give ObjectState(true, 0).
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("METAUX()", criteria, orderBy, skip, take);

            return retVal;
        }

        /// <summary>
        /// Search for meta UX by key
        /// </summary>
        /// <param name="pk">Key</param>
        public MetaUX FindMetaUXByPK(Guid pk)
        {
            // Null only on an exception.
            MetaUX findObj = null;

            try
            {
                // Primary-key lookup, wrapped without a match check.
                findObj = new MetaUX(MetaUX.FindByPK(m_entity, pk));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindMetaUXByPK()", pk);

            return findObj;
        }

        /// <summary>
        /// Search for meta UX by meta dir and user
        /// </summary>
        /// <param name="metaDir">Meta dir</param>
        /// <param name="user">User</param>
        public MetaUX FindMetaUXByMetaDirAndUser(Guid metaDir, Guid user)
        {
            // Null only on an exception.
            MetaUX findObj = null;

            try
            {
                // Both keys are Guids in meta-dir-then-user order; a swap still compiles.
                findObj = new MetaUX(MetaUX.FindByMetaDirAndUser(m_entity, metaDir, user));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindMetaUXByMetaDirAndUser()", metaDir, user);

            return findObj;
        }

        /// <summary>
        /// New MetaUX obj
        /// </summary>
        public MetaUX NewMetaUX(Guid metaDir, Guid user, bool seekFirst = false)
        {
            // Null at the DetectDeleted call whenever seekFirst is false.
            MetaUX newObj = null;

            try
            {
                if (seekFirst)
                {
                    // The seek uses the meta-dir-and-user pair, the same lookup as
                    // FindMetaUXByMetaDirAndUser.
                    newObj = new MetaUX(MetaUX.FindByMetaDirAndUser(m_entity, metaDir, user));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewMetaUX()", newObj))
                {
                    // Built from the two keys only when DetectDeleted returns false.
                    newObj = new MetaUX(metaDir, user);
                }

                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewMetaUX()", metaDir, user, seekFirst);

            return newObj;
        }

        /// <summary>
        /// New MetaUX obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public MetaUX NewMetaUX(METAUX obj)
        {
            // Stays null if the MetaUX constructor throws.
            MetaUX newObj = null;

            try
            {
                // Wraps a loaded METAUX row; Cast(METAUX) comes through here.
                newObj = new MetaUX(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewMetaUX()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to MetaUX
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public MetaUX Cast(METAUX obj)
        {
            // Same effect as NewMetaUX(obj).
            return NewMetaUX(obj);
        }

        /// <summary>
        /// Returns CATDIR rows
        /// </summary>
        public CATDIR[] CATDIRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null on failure.
            CATDIR[] retVal = null;

            try
            {
                // The arguments are forwarded unchanged to CatalogDir.CATDIRS.
                retVal = CatalogDir.CATDIRS(m_entity, criteria, orderBy, skip, take);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("CATDIRS()", criteria, orderBy, skip, take);

            return retVal;
        }

        /// <summary>
        /// Returns CATDIR rows WITH AN EMPTY ITEM FIRST for combo boxes
        /// </summary>
        public CATDIR[] CATDIRSSpecial(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
        {
            // Null on failure.
            CATDIR[] retVal = null;

            try
            {
                // emptyItem defaults to false here and is interpreted by the helper.
                retVal = CatalogDir.CATDIRSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem);
                // Any entry the helper adds is included in the recorded length.
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("CATDIRSSpecial()", criteria, orderBy, skip, take, emptyItem);

            return retVal;
        }

        /// <summary>
        /// Returns CATDIR rows by user
        /// </summary>
        public CATDIR[] CATDIRSByUser(User user, string criteria = "", string orderBy = "")
        {
            // Null on failure.
            CATDIR[] retVal = null;

            try
            {
                // Takes the User object and offers no paging, like METADIRSByUser.
                retVal = CatalogDir.CATDIRSByUser(m_entity, user, criteria, orderBy);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("CATDIRSByUser()", user, criteria, orderBy);

            return retVal;
        }

        /// <summary>
        /// Returns sorted array os catalog base type values
        /// </summary>
        public string[] CatalogBaseTypes(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
        {
            // Null on failure.
            string[] retVal = null;

            try
            {
                // This returns strings, not rows, and uses the same filter, paging and emptyItem
                // arguments as CATDIRSSpecial.
                retVal = CatalogDir.CatalogBaseTypes(m_entity, criteria, orderBy, skip, take, emptyItem);
                // CurrentState still gets the array length; five strings give ObjectState(true,
                // 5).
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("CatalogBaseTypes()", criteria, orderBy, skip, take, emptyItem);

            return retVal;
        }

        /// <summary>
        /// Search for CatalogDir dir by key
        /// </summary>
        /// <param name="pk">Key</param>
        public CatalogDir FindCatalogDirByPK(Guid pk)
        {
            // Null only on an exception.
            CatalogDir findObj = null;

            try
            {
                // Primary-key lookup, wrapped without a match check.
                findObj = new CatalogDir(CatalogDir.FindByPK(m_entity, pk));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindCatalogDirByPK()", pk);

            return findObj;
        }

        /// <summary>
        /// Search for CatalogDir dir by key
        /// </summary>
        /// <param name="key">Key</param>
        public CatalogDir FindCatalogDirByKey(string key)
        {
            // Null only on an exception.
            CatalogDir findObj = null;

            try
            {
                // This key lookup is not the one NewCatalogDir uses for its seek; that method
                // matches on catalog attributes instead.
                findObj = new CatalogDir(CatalogDir.FindByKey(m_entity, key));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindCatalogDirByKey()", key);

            return findObj;
        }

        /// <summary>
        /// Search for CatalogDir dir by key and Type
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="type">Type</param>
        /// <param name="version">Version</param>
        public CatalogDir FindCatalogDirByKeyAndOrTypeAndOrVersion(string key, string type, string version)
        {
            // Null only on an exception.
            CatalogDir findObj = null;

            try
            {
                // All three strings are forwarded as given; how empty or null values affect the
                // match is up to the helper.
                findObj = new CatalogDir(CatalogDir.FindByKeyAndOrTypeAndOrVersion(m_entity, key, type, version));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FFindCatalogDirByKeyAndOrTypeAndOrVersion()", key, type, version);

            return findObj;
        }

        /// <summary>
        /// Search for CatalogDir dir by catalog specifics
        /// </summary>
        /// <param name="baseType">base type</param>
        /// <param name="custType">Customer type</param>
        /// <param name="country">Country</param>
        /// <param name="language">Language</param>
        /// <param name="objType">Object type</param>
        public CatalogDir FindCatalogDirByCatalog(string baseType, string custType, string country,
                                          string language, string objType)
        {
            // Null only on an exception.
            CatalogDir findObj = null;

            try
            {

                // The five attributes are forwarded in baseType, custType, country, language,
                // objType order, the same order NewCatalogDir uses for its seek.
                findObj = new CatalogDir(CatalogDir.FindByCatalog(m_entity, baseType, custType, country, language, objType));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // All five attributes are passed so the failing combination can be identified.
            this.DetectError("FindCatalogDirByCatalog()", baseType, custType, country, language, objType);

            return findObj;

        }

        /// <summary>
        /// New CatalogDir obj
        /// </summary>
        public CatalogDir NewCatalogDir(string baseType = "Base Type", string customType = "Custom Type", string country = "UKN", string language = "UKN", string objectType = "UKN", string key = null, bool seekFirst = false)
        {
            // Null at the DetectDeleted call whenever seekFirst is false.
            CatalogDir newObj = null;

            try
            {
                // Unlike the other New methods, the seek matches on the five catalog attributes
                // rather than on key, so key plays no part in finding an existing entry.
                if (seekFirst)
                {
                    // A found entry keeps its stored key, even if a different key was passed.
                    newObj = new CatalogDir(CatalogDir.FindByCatalog(m_entity, baseType, customType, country, language, objectType));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewCatalogDir()", newObj))
                {
                    // key, null by default, is used only when a new entry is built here; the other
                    // five defaults are "Base Type", "Custom Type" and "UKN" for each of the
                    // remaining three.
                    newObj = new CatalogDir(baseType, customType, country, language, objectType, key);
                }

                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // All seven arguments are passed, including the unused-for-seek key.
            this.DetectError("NewCatalogDir()", baseType, customType, country, language, objectType, key, seekFirst);

            return newObj;
        }

        /// <summary>
        /// New CatalogDir obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public CatalogDir NewCatalogDir(CATDIR obj)
        {
            // Stays null if the CatalogDir constructor throws.
            CatalogDir newObj = null;

            try
            {
                // Wraps a loaded CATDIR row; Cast(CATDIR) comes through here.
                newObj = new CatalogDir(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewCatalogDir()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to CatalogDir
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public CatalogDir Cast(CATDIR obj)
        {
            // Same effect as NewCatalogDir(obj).
            return NewCatalogDir(obj);
        }

        /// <summary>
        /// Returns CATUX rows
        /// </summary>
        public CATUX[] CATUXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null on failure.
            CATUX[] retVal = null;

            try
            {
                // The arguments are forwarded unchanged to CatalogUX.CATUXS.
                retVal = CatalogUX.CATUXS(m_entity, criteria, orderBy, skip, take);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("CATUX()", criteria, orderBy, skip, take);

            return retVal;
        }

        /// <summary>
        /// Search for catalog UX by key
        /// </summary>
        /// <param name="pk">Key</param>
        public CatalogUX FindCatalogUXByPK(Guid pk)
        {
            // Null only on an exception.
            CatalogUX findObj = null;

            try
            {
                // Primary-key lookup, wrapped without a match check.
                findObj = new CatalogUX(CatalogUX.FindByPK(m_entity, pk));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindCatalogUXByPK()", pk);

            return findObj;
        }

        /// <summary>
        /// Search for catalog UX by catalog dir and user
        /// </summary>
        /// <param name="catDir">Cat dir</param>
        /// <param name="user">User</param>
        public CatalogUX FindCatalogUXByCatalogDirAndUser(Guid catDir, Guid user)
        {
            // Null only on an exception.
            CatalogUX findObj = null;

            try
            {
                // Both keys are Guids in catalog-dir-then-user order; a swap still compiles.
                findObj = new CatalogUX(CatalogUX.FindByCatalogDirAndUser(m_entity, catDir, user));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindCatalogUXByCatalogDirAndUser()", catDir, user);

            return findObj;
        }

        /// <summary>
        /// New CatalogUX obj
        /// </summary>
        public CatalogUX NewCatalogUX(Guid catDir, Guid user, bool seekFirst = false)
        {
            // Null at the DetectDeleted call whenever seekFirst is false.
            CatalogUX newObj = null;

            try
            {
                if (seekFirst)
                {
                    // The seek uses the catalog-dir-and-user pair, matching
                    // FindCatalogUXByCatalogDirAndUser.
                    newObj = new CatalogUX(CatalogUX.FindByCatalogDirAndUser(m_entity, catDir, user));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewCatalogUX()", newObj))
                {
                    // Built from the two keys only when DetectDeleted returns false.
                    newObj = new CatalogUX(catDir, user);
                }

                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewCatalogUX()", catDir, user, seekFirst);

            return newObj;
        }

        /// <summary>
        /// New CatalogUX obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public CatalogUX NewCatalogUX(CATUX obj)
        {
            // Stays null if the CatalogUX constructor throws.
            CatalogUX newObj = null;

            try
            {
                // Wraps a loaded CATUX row; Cast(CATUX) comes through here.
                newObj = new CatalogUX(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewCatalogUX()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to CatalogUX
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public CatalogUX Cast(CATUX obj)
        {
            // Same effect as NewCatalogUX(obj).
            return NewCatalogUX(obj);
        }


        /// <summary>
        /// Returns TABLEDIR rows
        /// </summary>
        public TABLEDIR[] TABLEDIRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null on failure.
            TABLEDIR[] retVal = null;

            try
            {
                // The arguments are forwarded unchanged to TableDir.TABLEDIRS.
                retVal = TableDir.TABLEDIRS(m_entity, criteria, orderBy, skip, take);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("TABLEDIRS()", criteria, orderBy, skip, take);

            return retVal;
        }

        /// <summary>
        /// Returns TABLEDIR rows by schema
        /// </summary>
        public TABLEDIR[] TABLEDIRSBySchema(string schemaName = null, bool emptyItem = false)
        {
            // Null on failure.
            TABLEDIR[] retVal = null;

            try
            {
                // schemaName defaults to null and is forwarded as is, together with emptyItem; no
                // filter, ordering or paging is offered.
                retVal = TableDir.TABLEDIRSBySchema(m_entity, schemaName, emptyItem);
                this.CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("TABLEDIRSBySchema()", schemaName, emptyItem);

            return retVal;
        }

        /// <summary>
        /// Search for table dir by key
        /// </summary>
        /// <param name="pk">Key</param>
        public TableDir FindTableDirByPK(Guid pk)
        {
            // Null only on an exception.
            TableDir findObj = null;

            try
            {
                // Primary-key lookup, wrapped without a match check.
                findObj = new TableDir(TableDir.FindByPK(m_entity, pk));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindTableDirByPK()", pk);

            return findObj;
        }

        /// <summary>
        /// Search for table dir by key
        /// </summary>
        /// <param name="key">Key</param>
        public TableDir FindTableDirByKey(string key)
        {
            // Null only on an exception.
            TableDir findObj = null;

            try
            {
                // This is the same key lookup that NewTableDir uses when seekFirst is true.
                findObj = new TableDir(TableDir.FindByKey(m_entity, key));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindTableDirByKey()", key);

            return findObj;
        }

        /// <summary>
        /// Search for table dir by ordinal
        /// </summary>
        /// <param name="ordinal">Ordinal</param>
        public TableDir FindTableDirByOrdinal(int ordinal)
        {
            // Null only on an exception.
            TableDir findObj = null;

            try
            {
                // The ordinal is passed straight through; zero or negative values get no special
                // handling here.
                findObj = new TableDir(TableDir.FindByOrdinal(m_entity, ordinal));
                this.CurrentState = findObj.ObjectState;
                InstallCallBacks(findObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("FindTableDirByOrdinal()", ordinal);

            return findObj;
        }


        /// <summary>
        /// New TableDir obj
        /// </summary>
        public TableDir NewTableDir(string key = "New Table Entry", int ordinal = 0, string schema = "Unknown", int creationOrder = 0, bool seekFirst = false)
        {
            // Null at the DetectDeleted call whenever seekFirst is false.
            TableDir newObj = null;

            try
            {
                // The seek uses key only, so ordinal, schema and creationOrder are ignored
                // whenever an existing entry is kept.
                if (seekFirst)
                {
                    // For example, NewTableDir("T1", 3, "Main", 2, true) returns the entry found
                    // for "T1", with its stored ordinal, if DetectDeleted returns true, not a new
                    // entry with ordinal 3.
                    newObj = new TableDir(TableDir.FindByKey(m_entity, key));
                }

                //detect deleted state
                if (!this.DetectDeleted("NewTableDir()", newObj))
                {
                    // All four values apply only here; the defaults are "New Table Entry", 0,
                    // "Unknown" and 0.
                    newObj = new TableDir(key, ordinal, schema, creationOrder);
                }

                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            // All five arguments are passed, including seekFirst, so the path taken can be told
            // apart.
            this.DetectError("NewTableDir()", key, ordinal, schema, creationOrder, seekFirst);

            return newObj;
        }

        /// <summary>
        /// New TableDir obj based on EF code-first
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public TableDir NewTableDir(TABLEDIR obj)
        {
            // Stays null if the TableDir constructor throws.
            TableDir newObj = null;

            try
            {
                // Wraps a loaded TABLEDIR row; Cast(TABLEDIR) comes through here.
                newObj = new TableDir(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ecp)
            {
                this.CurrentState = new ObjectState(ecp);
            }

            this.DetectError("NewTableDir()", obj);

            return newObj;
        }


        /// <summary>
        /// Cast obj from EF code-first to TableDir
        /// </summary>
        /// <param name="obj">Source object</param>
        /// <returns></returns>
        public TableDir Cast(TABLEDIR obj)
        {
            // Same effect as NewTableDir(obj), so a cast also overwrites CurrentState.
            return NewTableDir(obj);
        }

        #endregion
    }
}
