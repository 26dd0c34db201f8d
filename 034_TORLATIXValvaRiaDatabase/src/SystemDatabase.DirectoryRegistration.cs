/*
 * Registers or refreshes directory records for satellite databases, hosts and catalogs in the
 * system database, and builds type lists for combo sources. Each Set method follows one sequence:
 * look the record up by primary key, fall back to a natural key, restore a soft-deleted match, and
 * insert and commit a minimal record if none exists. It then overwrites the record's properties
 * from the connection info and the current application context, updates and commits again. A null
 * origin returns null without touching the database, and a record is returned only when the final
 * Commit yields a positive count.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// SYSTEM (METADIRS, HOSTDIRS, CATDIRS)
    /// </summary>
    public partial class SystemDatabase : Database, IDisposable
    {

        #region Methods

        /// <summary>
        /// Upserts the meta-directory entry for a database connection; metaOrigin serves both as
        /// the preferred primary key and as the stored reference guid.
        /// </summary>
        public MetaDir SetMetaDir(string key, bool globalVisible, bool webVisible, ConnectionInfo connInfo, Guid? metaOrigin, string lastProcess, Guid? mandator = null)
        {
            if (metaOrigin != null)
            {
                // System Informations
                var metaServerOrPath = connInfo.ServerOrPath;
                // Server, service and database together form the natural key used when the
                // primary-key lookup misses.
                var metaService = connInfo.Service;
                var metaDatabase = connInfo.DatabaseName;
                //
                MetaDir item = null;
                if (metaOrigin != null) { item = this.FindMetaDirByPK((Guid)metaOrigin); }
                // Fallback: an entry registered under another guid but with the same connection
                // triple is reused; it keeps its own primary key, while MDIR_GUID_REF is later
                // overwritten with metaOrigin.
                if (!BaseObjects.IsFound(item)) { item = this.FindMetaDirByServerAndServiceAndDatabase(metaServerOrPath, metaService, metaDatabase); }
                // A soft-deleted match is restored rather than duplicated, so the IsFound check
                // below then skips creation.
                if (BaseObjects.IsDeleted(item)) { this.UndoDelete(item); }
                // Create if not exist
                if (!BaseObjects.IsFound(item))
                {
                    // Creates a placeholder with type "UKN" and a key cut to 100 characters; the
                    // full property set is written further down for both new and existing entries.
                    item = this.NewMetaDir(CoreLib.MaxStringR(key, 100), "UKN", false);
                    // Using the origin guid as primary key lets the next call find this entry
                    // directly by PK.
                    if (metaOrigin != null) { item.PrimaryKey = (Guid)metaOrigin; }
                    item.Data.MDIR_ServerOrPath = connInfo.ServerOrPath;
                    item.Data.MDIR_Service = connInfo.Service;
                    item.Data.MDIR_Database = connInfo.DatabaseName;
                    item.Data.MDIR_CreationDate = DateTime.Now;
                    this.Insert(item);
                    // Committing the insert first means the later Update always works on a stored
                    // record, whether it was new or found.
                    this.Commit();
                }
                // Main Propertyies
                if (mandator != null && mandator != Guid.Empty) { item.Data.MDIR_Mandator_FK = mandator; } else { item.Data.MDIR_Mandator_FK = null; }
                // The key is cut to 100 characters here, the same as at creation.
                item.Data.MDIR_Key = CoreLib.MaxStringR(key, 100);
                // The description is the connection's text form, cut to 100 characters.
                item.Data.MDIR_Description = CoreLib.MaxStringR(connInfo.ToString(), 100);
                item.Data.MDIR_GlobalVisible = globalVisible;
                item.Data.MDIR_WebVisible = webVisible;
                item.Data.MDIR_Usage = (int)DataBaseUsage.SATELITE_SYSTEM;
                // HostDir
                item.Data.MDIR_Status = (int)HostDirState.Ok;
                // Records the workstation that last registered the entry.
                item.Data.MDIR_Workstation_ID = Core.Core.Application.WorkstationID;
                // DataBase Informations
                item.Data.MDIR_DatabaseType = connInfo.DatabaseTypeText;
                item.Data.MDIR_ServerOrPath = connInfo.ServerOrPath;
                item.Data.MDIR_Service = connInfo.Service;
                item.Data.MDIR_Database = connInfo.DatabaseName;
                item.Data.MDIR_User = connInfo.UserName;
                // The password is stored only in the form returned by EncryptString, never as
                // given.
                item.Data.MDIR_Password = ValvaRiaDatabase.CryptoLib.EncryptString(connInfo.Password);
                item.Data.MDIR_Authentication = (int)connInfo.Authentication;
                item.Data.MDIR_Encrypted = connInfo.Encrypted;
                item.Data.MDIR_DatabaseOption = connInfo.Options;
                // Overwritten on every call, so after a fallback match this holds the latest
                // origin, not the primary key.
                item.Data.MDIR_GUID_REF = metaOrigin;
                // ValvaRiaData
                item.Data.MDIR_Owner = Core.Core.Application.UserName;
                item.Data.MDIR_LastUsed = DateTime.Now;
                item.Data.MDIR_LastUsedBy = Core.Core.Application.UserName;
                item.Data.MIDR_LastProcess = lastProcess;
                // Collector Settings
                if (item.Data.MDIR_Ordinal_ID == null) { item.Data.MDIR_Ordinal_ID = item.Data.MDIR_SortOrder; }
                // The result depends on this final commit; a commit returning zero or less yields
                // null even though the entry exists.
                this.Update(item);
                if (this.Commit() > 0) { return item; }
            }
            // Reached when metaOrigin is null or the final commit reports no rows.
            return null;
        }

        /// <summary>
        /// Same sequence as SetMetaDir for host entries, except that the connection's database name
        /// is kept as the host's process.
        /// </summary>
        public HostDir SetHostDir(string key, bool globalVisible, bool webVisible, ConnectionInfo connInfo, Guid? hostOrigin, string lastProcess, Guid? mandator)
        {
            if (hostOrigin != null)
            {
                // System Informations
                var hostServerOrPath = connInfo.ServerOrPath;
                var hostService = connInfo.Service;
                // Server, service and process (the database name) form the fallback key for this
                // lookup.
                var hostProcess = connInfo.DatabaseName;
                //
                HostDir item = null;
                if (hostOrigin != null) { item = this.FindHostDirByPK((Guid)hostOrigin); }
                if (!BaseObjects.IsFound(item)) { item = this.FindHostDirByServerAndServiceAndProcess(hostServerOrPath, hostService, hostProcess); }
                if (BaseObjects.IsDeleted(item)) { this.UndoDelete(item); }
                // Create if not exist
                if (!BaseObjects.IsFound(item))
                {
                    // New host entries get the key cut to 100 characters and the placeholder type
                    // "UKN".
                    item = this.NewHostDir(CoreLib.MaxStringR(key, 100), "UKN", false);
                    if (hostOrigin != null) { item.PrimaryKey = (Guid)hostOrigin; }
                    item.Data.HDIR_ServerOrPath = connInfo.ServerOrPath;
                    item.Data.HDIR_Service = connInfo.Service;
                    item.Data.HDIR_Process = connInfo.DatabaseName;
                    item.Data.HDIR_CreationDate = DateTime.Now;
                    this.Insert(item);
                    this.Commit();
                }                // Main Properties
                // Guid.Empty is treated like null, so the entry ends with no mandator rather than
                // an empty-guid reference.
                if (mandator != null && mandator != Guid.Empty) { item.Data.HDIR_Mandator_FK = mandator; } else { item.Data.HDIR_Mandator_FK = null; }
                item.Data.HDIR_Key = CoreLib.MaxStringR(key, 100);
                // Unlike the meta entry, the host type is reset to "UKN" on every call, not only
                // at creation.
                item.Data.HDIR_Type = "UKN";
                item.Data.HDIR_Description = CoreLib.MaxStringR(connInfo.ToString(), 100);
                item.Data.HDIR_GlobalVisible = globalVisible;
                item.Data.HDIR_WebVisible = webVisible;
                item.Data.HDIR_Usage = (int)DataBaseUsage.SATELITE_SYSTEM;
                // HostDir
                item.Data.HDIR_Status = (int)HostDirState.Ok;
                item.Data.HDIR_Workstation_ID = Core.Core.Application.WorkstationID;
                // DataBase Informations
                item.Data.HDIR_ServiceType = connInfo.DatabaseTypeText;
                item.Data.HDIR_ServerOrPath = connInfo.ServerOrPath;
                item.Data.HDIR_Service = connInfo.Service;
                item.Data.HDIR_Process = connInfo.DatabaseName;
                item.Data.HDIR_User = connInfo.UserName;
                // As for meta entries, only the encrypted password is kept.
                item.Data.HDIR_Password = ValvaRiaDatabase.CryptoLib.EncryptString(connInfo.Password);
                item.Data.HDIR_Authentication = (int)connInfo.Authentication;
                item.Data.HDIR_Encrypted = connInfo.Encrypted;
                // Host entries store no database option, unlike meta and catalog entries.
                item.Data.HDIR_GUID_REF = hostOrigin;
                // ValvaRiaData
                item.Data.HDIR_Owner = Core.Core.Application.UserName;
                item.Data.HDIR_LastUsed = DateTime.Now;
                item.Data.HDIR_LastUsedBy = Core.Core.Application.UserName;
                // Remembers which process last registered this host.
                item.Data.HDIR_LastProcess = lastProcess;
                // Collector Settings
                if (item.Data.HDIR_Ordinal_ID == null) { item.Data.HDIR_Ordinal_ID = item.Data.HDIR_SortOrder; }
                this.Update(item);
                // Returns the host only when the final commit returns a positive count.
                if (this.Commit() > 0) { return item; }
            }
            return null;
        }

        /// <summary>
        /// Upserts the directory entry for a catalog; the lookup and new primary key come from
        /// catalog.PrimaryKey, and catalogOrigin only gates the call and fills CDIR_GUID_REF.
        /// </summary>
        public CatalogDir SetCatalogDir(Catalog catalog, bool globalVisible, bool webVisible, ConnectionInfo connInfo, Guid? catalogOrigin, string lastProcess, Guid? mandator)
        {
            if (catalogOrigin != null)
            {
                // System Informations
                var catalogKey = CoreLib.MaxStringR(Catalog.CreateKey(catalog), 100);
                //
                CatalogDir item = this.FindCatalogDirByPK(catalog.PrimaryKey);
                // The fallback key comes from Catalog.CreateKey and is cut to 100 characters, so
                // two catalogs whose keys share the first 100 characters would match the same
                // entry.
                if (!BaseObjects.IsFound(item)) { item = this.FindCatalogDirByKey(catalogKey); }
                // Restores a soft-deleted catalog entry instead of inserting a second one.
                if (BaseObjects.IsDeleted(item)) { this.UndoDelete(item); }
                // Create if not exist
                if (!BaseObjects.IsFound(item))
                {
                    // Placeholder with fixed base and custom type texts; the catalog's real values
                    // replace them below.
                    item = this.NewCatalogDir("Base Type", "Custom Type", "UKN", "UKN", "UKN", null, false);
                    // The entry shares the catalog's primary key, which keeps the PK lookup above
                    // consistent across calls.
                    item.PrimaryKey = catalog.PrimaryKey;
                    item.Data.CDIR_Key = catalogKey;
                    item.Data.CDIR_ServerOrPath = connInfo.ServerOrPath;
                    item.Data.CDIR_Service = connInfo.Service;
                    item.Data.CDIR_Database = connInfo.DatabaseName;
                    this.Insert(item);
                    // Committed before the property copy, as in the other Set methods.
                    this.Commit();
                }
                // Main Properties
                if (mandator != null && mandator != Guid.Empty) { item.Data.CDIR_Mandator_FK = mandator; } else { item.Data.CDIR_Mandator_FK = null; }
                item.Data.CDIR_Key = catalogKey;
                item.Data.CDIR_BaseType = catalog.Data.CAT_BaseType;
                item.Data.CDIR_CustomType = catalog.Data.CAT_CustomType;
                item.Data.CDIR_Country = catalog.Data.CAT_Country;
                item.Data.CDIR_Language = catalog.Data.CAT_Language;
                item.Data.CDIR_ObjectType = catalog.Data.CAT_ObjectType;
                item.Data.CDIR_Version = catalog.Data.CAT_Version;
                item.Data.CDIR_CreationDate = catalog.Data.CAT_Created;
                item.Data.CDIR_Description = catalog.Data.CAT_Description;
                // Empty catalog descriptions fall back to the connection text, cut to 100
                // characters.
                if (string.IsNullOrEmpty(item.Data.CDIR_Description)) { item.Data.CDIR_Description = CoreLib.MaxStringR(connInfo.ToString(), 100); }
                item.Data.CDIR_Installed = catalog.Data.CAT_IsInstalled;
                item.Data.CDIR_Visible = globalVisible;
                item.Data.CDIR_WebVisible = webVisible;
                item.Data.CDIR_Usage = (int)DataBaseUsage.SATELITE_SYSTEM;
                // HostDir
                item.Data.CDIR_Status = (int)HostDirState.Ok;
                item.Data.CDIR_Workstation_ID = Core.Core.Application.WorkstationID;
                // DataBase Informations
                item.Data.CDIR_DatabaseType = connInfo.DatabaseTypeText;
                // The server set at creation is cleared here on every call, and user and password
                // are cleared too, so catalog entries keep no server or credentials.
                item.Data.CDIR_ServerOrPath = null;
                item.Data.CDIR_Service = connInfo.Service;
                item.Data.CDIR_Database = connInfo.DatabaseName;
                item.Data.CDIR_User = null;
                item.Data.CDIR_Password = null;
                item.Data.CDIR_Authentication = (int)connInfo.Authentication;
                item.Data.CDIR_Encrypted = connInfo.Encrypted;
                item.Data.CDIR_DatabaseOption = connInfo.Options;
                // Catalog entries set neither owner nor ordinal, unlike meta and host entries.
                item.Data.CDIR_GUID_REF = catalogOrigin;
                // ValvaRiaData
                item.Data.CDIR_LastUsed = DateTime.Now;
                item.Data.CDIR_LastUsedBy = Core.Core.Application.UserName;
                item.Data.CDIR_LastProcess = lastProcess;
                // Collector Settings
                this.Update(item);
                // Returns the entry only when the final commit returns a positive count.
                if (this.Commit() > 0) { return item; }
            }
            return null;
        }

        /// <summary>
        /// Builds list items for every type row returned for typeName, optionally filtered and
        /// sorted; no matching rows yield an empty list.
        /// </summary>
        public List<AdvancedItem> CreateTypeSource(string typeName, bool sort, TypeCombo_OnExclude exclude = null)
        {
            List<AdvancedItem> result = new List<AdvancedItem>();
            foreach (TYPE type in this.TYPESByName(typeName))
            {
                if (exclude == null)
                {
                    // The description is the single text column, Display is the shown text, and
                    // TYP_Code is passed in both final arguments.
                    result.Add(new AdvancedItem(new string[] { type.TYP_Description }, type.Display, type.TYP_Code, type.TYP_Code));
                }
                else
                {
                    // The exclude callback gets this database and the type code; true drops the
                    // type.
                    if (!exclude(this, type.TYP_Code))
                    {
                        result.Add(new AdvancedItem(new string[] { type.TYP_Description }, type.Display, type.TYP_Code, type.TYP_Code));
                    }
                }
            }
            // Sorting happens after filtering, using MultiItemComparer; with sort false the order
            // of TYPESByName is kept.
            if (sort) { result.Sort(new MultiItemComparer()); }
            return result;
        }

        #endregion

    }
}
