/*
 * Removes or restores records across every table of one schema (catalog, user, meta or system),
 * using the TABLEDIR rows read from the assigned SystemDatabase to know which tables exist. Each
 * public operation builds a database object for the chosen schema and walks its tables in
 * descending creation order. For each table it finds, by reflection, a list method named after the
 * table key and a Cast overload for the returned items, then deletes or undeletes each item and
 * commits once per table. SystemDatabase must be set before any call, and ShowProgress is an
 * optional callback that only DeleteMarked reports to.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace TORLATIX.ValvaRia.Database
{
  /// <summary>
  /// Keeps only two references set through properties, so one instance can run several operations
  /// in a row against different schemas and connectors.
  /// </summary>
  public class DatabaseCleaner : IDisposable
  {
    #region Private members

    /// <summary>
    /// Source of the TABLEDIR rows; while it is null, DeleteAll, DeleteMarked and DeleteUndo do
    /// nothing and return true.
    /// </summary>
    private SystemDatabase m_systemDatabase = null;
    /// <summary>
    /// Optional callback; while it is null, UpdateProgress drops every message.
    /// </summary>
    private Core_ShowProgress m_showProgress;

    #endregion Private members


    #region Construction

    /// <summary>
    /// Nothing is set up here, so the SystemDatabase property has to be assigned before any delete
    /// operation can take effect.
    /// </summary>
    public DatabaseCleaner()
    {
    }

    #endregion Construction


    #region IDisposable methods

    /// <summary>
    /// There is nothing to release, because the class holds only the two references exposed by its
    /// properties.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion IDisposable methods


    #region Public methods

    /// <summary>
    /// Builds the name of the database list method for a table key by appending "S", then replaces
    /// names that are not simple plurals. For example "CLASS" becomes "CLASSS" and then "CLASSES",
    /// "LIST" becomes "LISTITEMS", and an unlisted key such as "BASECODE" stays "BASECODES". The
    /// comparisons are exact string matches. A result that names no public method makes the callers
    /// skip that table without an error.
    /// </summary>
    private string ListMapping(string table)
    {
      string listSelection = table + "S";

      if (listSelection == "CLASSS")
      {
        listSelection = "CLASSES";
      }
      else if (listSelection == "PTS")
      {
        listSelection = "PARAMTYPES";
      }
      else if (listSelection == "CTS")
      {
        listSelection = "CODETYPES";
      }
      else if (listSelection == "CATPROS")
      {
        listSelection = "PROFILES";
      }
      else if (listSelection == "COLS")
      {
        listSelection = "COLUMNS";
      }
      else if (listSelection == "LCS")
      {
        listSelection = "LISTCLASSES";
      }
      else if (listSelection == "LISTS")
      {
        listSelection = "LISTITEMS";
      }
      else if (listSelection == "DATS")
      {
        listSelection = "DATAARRAYTYPES";
      }

      return listSelection;
    }

    /// <summary>
    /// Deletes every row of each table in the schema except the skipped keys. Later-created tables
    /// are emptied before earlier ones because of the descending order. It returns false if any
    /// single Delete fails or any per-table commit does not execute, but it keeps going through the
    /// remaining tables. A schema type not handled by the switch leaves database null, and the
    /// method returns true.
    /// </summary>
    public bool DeleteAll(WCSchemaType schemaType, DataConnector connector)
    {
      bool deletingExecuted = true;

      if (m_systemDatabase != null)
      {
        Database database = null;
        TABLEDIR[] tabledirs = null;
        string[] skippedTables = null;

        switch (schemaType)
        {
          case WCSchemaType.Catalog:
            // The copied connector is bound to the schema name, so all list, delete and commit
            // calls below act on that schema only.
            database = new CatalogDatabase(new DataConnector(connector, "WCCAT", true), false);
            // The schema filter and sort use the alias T0, which is the same alias the row filters
            // in DeleteMarked and DeleteUndo rely on.
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCCAT'", "T0.TDIR_CreationOrder DESC", 0, 0);
            // The trash, log and version tables and these named tables are never touched by the
            // loop below.
            skippedTables = new string[] { "CATTRASH", "CATLOG", "CATVER", "CATALOG" };
            break;
          case WCSchemaType.User:
            database = new UserDatabase(new DataConnector(connector, "WCUSER", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCUSER'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "USRTRASH", "USRLOG", "USRVER", "PROJECT" };
            break;
          case WCSchemaType.Meta:
            database = new MetaDatabase(new DataConnector(connector, "WCMETA", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCMETA'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "METATRASH", "METALOG", "METAVER" };
            break;
          case WCSchemaType.System:
            database = new SystemDatabase(new DataConnector(connector, "WCSYS", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCSYS'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "SYSTRASH", "SYSLOG", "SYSVER" };
            break;
        }

        if ((database != null) && (tabledirs != null) && (tabledirs.Length > 0))
        {
          foreach (TABLEDIR tabledir in tabledirs)
          {
            if (!tabledir.TDIR_Key.In<string>(skippedTables))
            {
              string listMapping = ListMapping(tabledir.TDIR_Key);
              string columnPrefix = string.IsNullOrEmpty(tabledir.TDIR_TargetPrefix) ? tabledir.TDIR_OriginalPrefix : tabledir.TDIR_TargetPrefix;

              // A null result means the schema's database type has no list method of that name, so
              // the table is passed over.
              var methodInfo = database.GetType().GetMethod(listMapping);
              if (methodInfo != null)
              {
                // No filter and no order are passed here, unlike DeleteMarked and DeleteUndo,
                // which restrict the query to rows with a Deleted value.
                var values = (Array)methodInfo.Invoke(database, new object[] { null, null, -1, -1 });
                if ((values != null) && (values.Length > 0))
                {
                  var methodCastback = (System.Reflection.MethodInfo)null;

                  foreach (var value in values)
                  {
                    // The Cast overload is looked up from the runtime type of the first item and
                    // then reused for the rest of the table. If no overload matches, the lookup is
                    // tried again for each item, and every item is skipped while it stays null.
                    if (methodCastback == null)
                    {
                      methodCastback = database.GetType().GetMethod("Cast", new Type[] { value.GetType() });
                    }

                    if (methodCastback != null)
                    {
                      var baseObject = (ValvaRia.Business.BaseObjects)methodCastback.Invoke(database, new object[] { value });
                      // The flag is set on each object before it is handed to Delete.
                      baseObject.BypassValidation = true;

                      // A failed Delete only clears the result flag, and the remaining items are
                      // still processed.
                      if (!database.Delete(baseObject, 2))
                      {
                        deletingExecuted = false;
                      }
                    }
                  }

                  // One commit covers all deletes queued for this table. Its outcome is read from
                  // CurrentState, so a failed commit here does not stop later tables.
                  database.Commit(false, false);

                  if (!database.CurrentState.Executed)
                  {
                    deletingExecuted = false;
                  }
                }
              }
            }
          }
        }
      }

      return deletingExecuted;
    }

    /// <summary>
    /// Permanently removes only rows already marked as deleted, and reports progress while it runs.
    /// Rows are selected by a non-null Deleted column and then checked again with IsDeleted. For
    /// the catalog schema, it afterwards removes CHAREXT and PARAMX rows whose references no longer
    /// match a parent row. The return value follows the same rules as DeleteAll.
    /// </summary>
    public bool DeleteMarked(WCSchemaType schemaType, DataConnector connector)
    {
      bool deletingExecuted = true;

      if (m_systemDatabase != null)
      {
        UpdateProgress("Start final deleting/cleaning...", 0);

        Database database = null;
        TABLEDIR[] tabledirs = null;
        string[] skippedTables = null;

        switch (schemaType)
        {
          case WCSchemaType.Catalog:
            database = new CatalogDatabase(new DataConnector(connector, "WCCAT", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCCAT'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "CATTRASH", "CATLOG", "CATVER", "CATALOG" };
            break;
          case WCSchemaType.User:
            database = new UserDatabase(new DataConnector(connector, "WCUSER", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCUSER'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "USRTRASH", "USRLOG", "USRVER", "PROJECT" };
            break;
          case WCSchemaType.Meta:
            database = new MetaDatabase(new DataConnector(connector, "WCMETA", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCMETA'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "METATRASH", "METALOG", "METAVER" };
            break;
          case WCSchemaType.System:
            database = new SystemDatabase(new DataConnector(connector, "WCSYS", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCSYS'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "SYSTRASH", "SYSLOG", "SYSVER" };
            break;
        }

        if ((database != null) && (tabledirs != null) && (tabledirs.Length > 0))
        {
          // A running count of cleaned tables, starting at 1, is passed as the progress value. For
          // example, the third table cleaned reports 3.
          int number = 1;

          foreach (TABLEDIR tabledir in tabledirs)
          {
            if (!tabledir.TDIR_Key.In<string>(skippedTables))
            {
              string listMapping = ListMapping(tabledir.TDIR_Key);
              // The target prefix wins when it is set, otherwise the original prefix is used; it
              // forms the name of the Deleted column.
              string columnPrefix = string.IsNullOrEmpty(tabledir.TDIR_TargetPrefix) ? tabledir.TDIR_OriginalPrefix : tabledir.TDIR_TargetPrefix;

              UpdateProgress("Cleaning table [" + listMapping + "]...", number++);

              var methodInfo = database.GetType().GetMethod(listMapping);
              if (methodInfo != null)
              {
                // With the prefix "BC_", this builds "T0.BC_Deleted Is Not Null".
                var whereCondition = ("T0." + columnPrefix) + "Deleted Is Not Null";
                var values = (Array)methodInfo.Invoke(database, new object[] { whereCondition, null, -1, -1 });
                if ((values != null) && (values.Length > 0))
                {
                  var methodCastback = (System.Reflection.MethodInfo)null;

                  foreach (var value in values)
                  {
                    if (methodCastback == null)
                    {
                      methodCastback = database.GetType().GetMethod("Cast", new Type[] { value.GetType() });
                    }

                    if (methodCastback != null)
                    {
                      var baseObject = (ValvaRia.Business.BaseObjects)methodCastback.Invoke(database, new object[] { value });

                      // The query result is filtered a second time on the object itself, so only
                      // items that IsDeleted confirms are removed.
                      if (ValvaRia.Business.BaseObjects.IsDeleted(baseObject))
                      {
                        baseObject.BypassValidation = true;

                        if (!database.Delete(baseObject, 2))
                        {
                          deletingExecuted = false;
                        }
                      }
                    }
                  }

                  database.Commit(false, false);

                  if (!database.CurrentState.Executed)
                  {
                    deletingExecuted = false;
                  }
                }
              }
            }
          }

          UpdateProgress("Cleaning done!", 99);

          // Orphan cleanup runs after the main loop, so child rows whose parents were just purged
          // and committed are found by the queries below.
          if (schemaType == WCSchemaType.Catalog)
          {
            UpdateProgress("Cleaning linked records...", 0);

            // Selects CHAREXT rows whose CE_CharExt_REF matches no existing CE_PK in the same
            // table.
            var charExts = (database as CatalogDatabase).CHAREXTS("(T0.CE_CharExt_REF Not In (SELECT VALUE T1.CE_PK FROM [CHAREXT] AS T1))", "", 0, 0);
            if (charExts != null)
            {
              // The milestones 30, 60 and 90 are fixed and are shown only when the matching query
              // returns a non-null result.
              UpdateProgress("Cleaning unlinked records from [CHAREXT]...", 30);

              foreach (CHAREXT charExt in charExts)
              {
                var baseObject = (database as CatalogDatabase).Cast(charExt);
                baseObject.BypassValidation = true;

                if (!database.Delete(baseObject, 2))
                {
                  deletingExecuted = false;
                }
              }

              database.Commit(false, false);

              if (!database.CurrentState.Executed)
              {
                deletingExecuted = false;
              }
            }

            // Selects PARAMX rows whose PX_BaseCode_REF matches no existing BASECODE key.
            var paramXs1 = (database as CatalogDatabase).PARAMXS("(T0.PX_BaseCode_REF Not In (SELECT VALUE T1.BC_PK FROM [BASECODE] AS T1))", "", 0, 0);
            if (paramXs1 != null)
            {
              UpdateProgress("Cleaning unlinked records from [PARAMX]...", 60);

              foreach (PARAMX paramX in paramXs1)
              {
                var baseObject = (database as CatalogDatabase).Cast(paramX);
                baseObject.BypassValidation = true;

                if (!database.Delete(baseObject, 2))
                {
                  deletingExecuted = false;
                }
              }

              database.Commit(false, false);

              if (!database.CurrentState.Executed)
              {
                deletingExecuted = false;
              }
            }

            // This runs after the CHAREXT commit, so PARAMX rows that pointed at the CHAREXT rows
            // just removed are also selected when that commit executed.
            var paramXs2 = (database as CatalogDatabase).PARAMXS("(T0.PX_CharExt_REF Not In (SELECT VALUE T1.CE_PK FROM [CHAREXT] AS T1))", "", 0, 0);
            if (paramXs2 != null)
            {
              UpdateProgress("Cleaning unlinked records from [PARAMX]...", 90);

              foreach (PARAMX paramX in paramXs2)
              {
                var baseObject = (database as CatalogDatabase).Cast(paramX);
                baseObject.BypassValidation = true;

                if (!database.Delete(baseObject, 2))
                {
                  deletingExecuted = false;
                }
              }

              database.Commit(false, false);

              if (!database.CurrentState.Executed)
              {
                deletingExecuted = false;
              }
            }
          }
        }

        // This message is sent even when no database was built for the schema type.
        UpdateProgress("Final deleting/cleaning done!", 99);
      }

      return deletingExecuted;
    }

    /// <summary>
    /// Restores rows marked as deleted, using the same table walk and Deleted-column filter as
    /// DeleteMarked, but calls UndoDelete instead of Delete. A non-null return from UndoDelete is
    /// counted as a failure and clears the result flag. A commit that does not execute also clears
    /// it.
    /// </summary>
    public bool DeleteUndo(WCSchemaType schemaType, DataConnector connector)
    {
      bool deletingExecuted = true;

      if (m_systemDatabase != null)
      {
        Database database = null;
        TABLEDIR[] tabledirs = null;
        string[] skippedTables = null;

        switch (schemaType)
        {
          case WCSchemaType.Catalog:
            database = new CatalogDatabase(new DataConnector(connector, "WCCAT", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCCAT'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "CATTRASH", "CATLOG", "CATVER", "CATALOG" };
            break;
          case WCSchemaType.User:
            database = new UserDatabase(new DataConnector(connector, "WCUSER", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCUSER'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "USRTRASH", "USRLOG", "USRVER", "PROJECT" };
            break;
          case WCSchemaType.Meta:
            database = new MetaDatabase(new DataConnector(connector, "WCMETA", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCMETA'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "METATRASH", "METALOG", "METAVER" };
            break;
          case WCSchemaType.System:
            database = new SystemDatabase(new DataConnector(connector, "WCSYS", true), false);
            tabledirs = m_systemDatabase.TABLEDIRS("T0.TDIR_Schema = 'WCSYS'", "T0.TDIR_CreationOrder DESC", 0, 0);
            skippedTables = new string[] { "SYSTRASH", "SYSLOG", "SYSVER" };
            break;
        }

        if ((database != null) && (tabledirs != null) && (tabledirs.Length > 0))
        {
          foreach (TABLEDIR tabledir in tabledirs)
          {
            if (!tabledir.TDIR_Key.In<string>(skippedTables))
            {
              string listMapping = ListMapping(tabledir.TDIR_Key);
              string columnPrefix = string.IsNullOrEmpty(tabledir.TDIR_TargetPrefix) ? tabledir.TDIR_OriginalPrefix : tabledir.TDIR_TargetPrefix;

              var methodInfo = database.GetType().GetMethod(listMapping);
              if (methodInfo != null)
              {
                // The filter uses the same prefix rule as DeleteMarked, so both operations see the
                // same set of marked rows.
                var whereCondition = ("T0." + columnPrefix) + "Deleted Is Not Null";
                var values = (Array)methodInfo.Invoke(database, new object[] { whereCondition, null, -1, -1 });
                if ((values != null) && (values.Length > 0))
                {
                  var methodCastback = (System.Reflection.MethodInfo)null;

                  foreach (var value in values)
                  {
                    if (methodCastback == null)
                    {
                      methodCastback = database.GetType().GetMethod("Cast", new Type[] { value.GetType() });
                    }

                    if (methodCastback != null)
                    {
                      var baseObject = (ValvaRia.Business.BaseObjects)methodCastback.Invoke(database, new object[] { value });

                      if (ValvaRia.Business.BaseObjects.IsDeleted(baseObject))
                      {
                        baseObject.BypassValidation = true;

                        // Processing continues after a non-null return, so one failed restore does
                        // not stop the others in the table.
                        if (database.UndoDelete(baseObject) != null)
                        {
                          deletingExecuted = false;
                        }
                      }
                    }
                  }

                  database.Commit(false, false);

                  if (!database.CurrentState.Executed)
                  {
                    deletingExecuted = false;
                  }
                }
              }
            }
          }
        }
      }

      return deletingExecuted;
    }

    /// <summary>
    /// Sends every message to the callback in black regular text. The value is passed through
    /// unchanged, so callers choose its scale: table counts in the main loop, and 0, 30, 60, 90 and
    /// 99 elsewhere.
    /// </summary>
    private void UpdateProgress(string text, int value)
    {
      if (ShowProgress != null)
      {
        ShowProgress(this, text, Color.Black, System.Drawing.FontStyle.Regular, value);
      }
    }

    #endregion Public methods


    #region Properties

    /// <summary>
    /// Browsable(false) keeps this property out of the designer's property grid.
    /// </summary>
    [Browsable(false)]
    public SystemDatabase SystemDatabase
    {
      get
      {
        return m_systemDatabase;
      }
      set
      {
        m_systemDatabase = value;
      }
    }

    /// <summary>
    /// The callback receives this cleaner as the sender, followed by the text, colour, font style
    /// and value.
    /// </summary>
    [Browsable(false)]
    public Core_ShowProgress ShowProgress
    {
      get
      {
        return m_showProgress;
      }
      set
      {
        m_showProgress = value;
      }
    }

    #endregion Properties
  }
}
