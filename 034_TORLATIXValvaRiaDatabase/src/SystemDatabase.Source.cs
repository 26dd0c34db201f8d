/*
 * Builds picker item lists from the system list and catalog tables, and registers user and meta
 * databases. The two list methods follow one pattern: an optional blank first row, a filter string
 * with escaped literals, rows read in sort-order sequence, the first row's value handed back as
 * the default, and an optional final sort. The register methods open the target database, read its
 * version record, and pass the result to SetProjectDir or SetMetaDir.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
    public partial class SystemDatabase : Database, IDisposable
    {
        /// <summary>
        /// Gibt <br />
        /// - benutzerdefinierte Liste  <br />
        /// zurück
        /// </summary>
        /// <param name="listName">Liste</param>
        /// <param name="sort">Sortieren</param>
        /// <param name="empty">Leerzeile</param>
        /// <param name="_default">Standardeintrag</param>
        public List<AdvancedItem> CreateListSource(string listName, bool sort, bool empty, out object _default)
        {
            _default = null;
            var value = "";
            List<AdvancedItem> result = new List<AdvancedItem>();
            if (empty)
            {
                // The blank row has a null value, so callers can tell it apart from real entries.
                result.Add(new AdvancedItem(new string[] { "" }, null, 0));
            }
            // Single quotes are doubled so a name like O'Brien stays inside the SQL literal. A
            // null listName becomes an empty literal, not an error.
            var filter = $"{"LIST_Name".EqualSTRING()} '{listName?.Replace("'", "''")}'";
            var orders = "T0.LIST_SortOrder";
            foreach (var list in SYSLISTS(filter, orders))
            {
                // LIST_Internal takes priority, and LIST_Item is used only when it is null.
                value = list.LIST_Internal == null ? list.LIST_Item : list.LIST_Internal;
                // The default is the first row in LIST_SortOrder order. It is taken before the
                // optional sort, so it may not be the first item shown.
                if (_default == null)
                {
                    _default = value;
                }
                result.Add(new AdvancedItem(new string[] { list.LIST_Caption }, value, value));
            }
            if (sort)
            {
                // With empty set, the blank row is sorted along with the other items, so it is not
                // sure to stay first.
                result.Sort(new MultiItemComparer());
            }
            return result;
        }

        /// <summary>
        /// Gibt <br />
        /// - Kataloge  <br />
        /// zurück
        /// </summary>
        /// <param name="baseType">Basis</param>
        /// <param name="country">Land</param>
        /// <param name="language">Sprache</param>
        /// <param name="objectType">Objekttype</param>
        /// <param name="sort">Sortieren</param>
        /// <param name="empty">Leerzeile</param>
        /// <param name="_default">Standardeintrag</param>
        public List<AdvancedItem> CreateCatalogSource(string baseType, string country, string language, string objectType, bool sort, bool empty, out object _default)
        {
            _default = null;
            List<AdvancedItem> result = new List<AdvancedItem>();
            if (empty)
            {
                result.Add(new AdvancedItem(new string[] { "" }, null, 0));
            }
            // All four conditions must match. Each null argument becomes an empty literal, which
            // filters on that exact value and does not skip the condition.
            var filter = $"({"CDIR_BaseType".EqualSTRING()} '{baseType?.Replace("'", "''")}') AND ({"CDIR_Country".EqualSTRING()} '{country?.Replace("'", "''")}') AND ({"CDIR_Language".EqualSTRING()} '{language?.Replace("'", "''")}') AND ({"CDIR_ObjectType".EqualSTRING()} '{objectType?.Replace("'", "''")}')";
            var orders = "T0.CDIR_SortOrder";
            foreach (var cat in CATDIRS(filter, orders))
            {
                if (_default == null)
                {
                    // The default is the raw CDIR_PK, while each item carries CDIR_PK.ToString().
                    // Callers comparing the two must allow for the type difference.
                    _default = cat.CDIR_PK;
                }
                result.Add(new AdvancedItem(new string[] { cat.CDIR_Key }, cat.CDIR_PK.ToString(), 0));
            }
            if (sort)
            {
                result.Sort(new MultiItemComparer());
            }
            return result;
        }

        /// <summary>
        /// Returns null when connInfo is invalid or the connection fails. Otherwise it registers
        /// the database's current project, keyed by its primary key.
        /// </summary>
        public ProjectDir RegisterUserDb(ConnectionInfo connInfo, string processName, bool globalVisible = true, bool webVisible = true)
        {
            if (ConnectionInfo.IsValid(connInfo))
            {
                DataConnector dataConnector = new(connInfo);
                if (dataConnector.TryConnect() == CheckStateType.Connected)
                {
                    // The "WCUSER" connector is derived from the tested connection. Version() is
                    // called before CurrentProject(), and its result is not used.
                    UserDatabase userDatabase = new(new DataConnector(dataConnector, "WCUSER"), false);
                    userDatabase.Version();
                    Project project = userDatabase.CurrentProject();
                    return SetProjectDir(project, globalVisible, webVisible, connInfo, project.PrimaryKey, processName);
                }
            }
            return null;
        }

        public MetaDir RegisterMetaDb(ConnectionInfo connInfo, string processName, bool globalVisible = true, bool webVisible = true)
        {
            if (ConnectionInfo.IsValid(connInfo))
            {
                DataConnector dataConnector = new(connInfo);
                if (dataConnector.TryConnect() == CheckStateType.Connected)
                {
                    MetaDatabase metaDatabase = new(new DataConnector(dataConnector, "WCMETA"), false);
                    MetaVers d = metaDatabase.Version();
                    // The label is DataSource joined with DatabaseName, or else with UserName. For
                    // example, "srv" and "meta" give "srv/meta" or "srv\meta", depending on the
                    // platform separator.
                    var db = connInfo.DataSource;
                    if (!string.IsNullOrEmpty(connInfo.DatabaseName))
                    {
                        db = System.IO.Path.Combine(connInfo.DataSource, connInfo.DatabaseName);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(connInfo.UserName))
                        {
                            db = System.IO.Path.Combine(connInfo.DataSource, connInfo.UserName);
                        }
                    }
                    // The meta database's version GUID identifies this registration.
                    return SetMetaDir(db, globalVisible, webVisible, connInfo, d.Data.VER_GUID, processName);
                }
            }
            return null;
        }
    }
}
