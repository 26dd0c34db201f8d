/*
 * Keeps program and user configuration entries (section, key, value and control flags) in the
 * inherited local table and synchronises them with the INI entries of the system database held in
 * the static GlobalConfig. Load merges database entries into the table after the base load. Save
 * writes rows flagged SaveLocal and Modified back to the database before the base save runs. The
 * delete methods remove matching entries both locally and in the database. Move retargets rows and
 * flags them Modified so the next Save writes them, and Dispose calls Save.
 */
using System;
using System.Data;
using System.Linq;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
  /// <summary>
  /// PrgramConfig
  /// </summary>
  public class ProgramConfig : BaseConfig, IDisposable
  {
    /// <summary>
    /// Shared by all instances; while it is null, Load, Save and the delete methods skip every
    /// database step.
    /// </summary>
    private static SystemDatabase m_globalConfig;
    /// <summary>
    /// 
    /// </summary>
    public static SystemDatabase GlobalConfig
    {
      get { return m_globalConfig; }
      set { m_globalConfig = value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="programID"></param>
    /// <param name="name"></param>
    public ProgramConfig(Guid? programID, string name = "Program.config") : base(programID, name) 
    {
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public override bool Load()
    {
      string location = $"{TORLATIX.Core.Core.AssemblyInfo[0]}.ProgramConfig";
      Logging.FunctionEntry(location, "Load");
      // The base load fills m_table first, so entries already there win over database entries in
      // both merge passes below. Whenever GlobalConfig is set, the method returns true regardless
      // of what the base load returned.
      bool retVal = base.Load();
      if (m_globalConfig != null)
      {
        //
        // load INIS from Database and transfer into local table
        //  INCLUDE (T0.INI_Program_FK{Guid?}, T0.INI_User_FK{Guid?})
        //
        string condition, filter;
        DataTable inis = new DataTable("INIS");

        DataConnector connector = null;
        TORLATIX.Data.ConnectionInfo info = m_globalConfig.Connector.InformationEx;
        // SQL CE connections get the READONLY option instead of the configured options.
        if (info.DatabaseType == TORLATIX.Data.DatabaseType.SqlCE)
        {
          connector = new DataConnector(info.DatabaseType, info.DataSource, info.DatabaseName, info.UserName, info.Password, info.IntegratedSecurity, info.Encrypted, "READONLY");
        }
        else
        {
          connector = new DataConnector(info.DatabaseType, info.DataSource, info.DatabaseName, info.UserName, info.Password, info.IntegratedSecurity, info.Encrypted, info.Options);
        }

        IDbConnection conn = connector.Connection;
        // A failure to open the connection is swallowed, so Load carries on.
        if (conn.State != ConnectionState.Open)
        {
          try
          {
            conn.Open();
          }
          catch
          {
          }
        }
        SystemDatabase db = new SystemDatabase(new DataConnector(connector, "WCSYS", true), false);

        // First pass: entries matching the current program and/or user are copied with the INI_
        // column prefix.
        if (m_programID.HasValue || m_userID.HasValue)
        {
          var query = db.Entity.INI.AsQueryable();
          if (m_programID.HasValue)
          {
            query = query.Where(x => x.INI_Program_FK == m_programID);
          }
          if (m_userID.HasValue)
          {
            query = query.Where(x => x.INI_User_FK == m_userID);
          }
          inis = query
            .CopyEntityObjectToDataTable("INIS", ValvaRiaExtensions.ExportContext.None, "INI_");

          for (int r = 0; r < inis.Rows.Count; r++)
          {
            condition = "";
            if (inis.Rows[r]["INI_Program_FK"] != DBNull.Value)
            {
              condition += "(INI_Program_FK = '" + inis.Rows[r]["INI_Program_FK"]?.ToString() + "') AND ";
            }
            if (inis.Rows[r]["INI_User_FK"] != DBNull.Value)
            {
              condition += "(INI_User_FK = '" + inis.Rows[r]["INI_User_FK"]?.ToString() + "') AND ";
            }
            condition += "(INI_Section = '" + inis.Rows[r]["INI_Section"]?.ToString() + "') AND (INI_Key = '" + inis.Rows[r]["INI_Key"]?.ToString() + "') AND ";
            // The condition ends in " AND ", and Substring cuts those five characters. For
            // example, "(INI_Section = 'A') AND (INI_Key = 'B') AND " becomes "(INI_Section = 'A')
            // AND (INI_Key = 'B')". A row is added only when no local row has the same keys and
            // scope.
            if (m_table.Select(condition.Substring(0, condition.Length - 5)).Length == 0)
            {
              DataRow row = m_table.NewRow();
              row["INI_Section"] = inis.Rows[r]["INI_Section"];
              row["INI_Key"] = inis.Rows[r]["INI_Key"];
              row["INI_Value"] = inis.Rows[r]["INI_Value"];
              row["INI_Control"] = inis.Rows[r]["INI_Control"];
              row["INI_Program_FK"] = inis.Rows[r]["INI_Program_FK"];
              row["INI_User_FK"] = inis.Rows[r]["INI_User_FK"];
              m_table.Rows.Add(row);
            }
          }
        }

        // Second pass: entries lacking a program key or a user key. Each is added only when no row
        // with the same section and key exists in any scope, so entries already present take
        // precedence, and it is stored with both keys cleared.
        inis.Clear();
        inis = db.Entity.INI
          .Where(x => x.INI_Program_FK == null || x.INI_User_FK == null)
          .CopyEntityObjectToDataTable("INIS", ValvaRiaExtensions.ExportContext.None, "INI_");

        for (int r = 0; r < inis.Rows.Count; r++)
        {
          filter = "(INI_Section = '" + inis.Rows[r]["INI_Section"]?.ToString() + "') AND (INI_Key = '" + inis.Rows[r]["INI_Key"]?.ToString() + "')";
          if (m_table.Select(filter).Length == 0)
          {
            DataRow row = m_table.NewRow();
            row["INI_Section"] = inis.Rows[r]["INI_Section"];
            row["INI_Key"] = inis.Rows[r]["INI_Key"];
            row["INI_Value"] = inis.Rows[r]["INI_Value"];
            row["INI_Control"] = inis.Rows[r]["INI_Control"];
            row["INI_Program_FK"] = DBNull.Value;
            row["INI_User_FK"] = DBNull.Value;
            m_table.Rows.Add(row);
          }
        }
        // Accepting changes marks the merged rows as unchanged, so they don't count as local
        // edits.
        m_table.AcceptChanges();
        retVal = true;
      }
      return retVal;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public override bool Save()
    {
      // Locking m_table serialises Save calls on the same table, including calls made through
      // Dispose.
      lock (m_table)
      {
        string location = $"{TORLATIX.Core.Core.AssemblyInfo[0]}.ProgramConfig";
        Logging.FunctionEntry(location, "Save");

        if (m_globalConfig != null)
        {
          // On a read-only connection all database writes and control-value updates are skipped,
          // and only the base save runs.
          if (!m_globalConfig.Connector.InformationEx.ReadOnly)
          {
            int control;
            Guid? programID, userID;
            User user = null;

            foreach (DataRow row in m_table.Rows)
            {
              control = CoreLib.ToInt(row["INI_Control"],0);
              // Only rows flagged both SaveLocal and Modified are written; the Modified bit is cleared from
              // the control value that is stored both in the database and locally.
              if (((control & (int)ConfigControl.SaveLocal) != 0) && ((control & (int)ConfigControl.Modified) != 0))
              {
                control &= ~(int)ConfigControl.Modified;
                // Rows keyed to a program or user are written with their own keys. An empty or
                // null key cell becomes a null Guid?, and the user is looked up only when a user
                // key is present.
                if (((control & (int)ConfigControl.ProgramKey) != 0) || ((control & (int)ConfigControl.UserKey) != 0))
                {

                      programID = (row["INI_Program_FK"]?.ToString() ?? "") != "" ? new Guid(row["INI_Program_FK"]?.ToString() ?? "") : (Guid?)null;
                      userID = (row["INI_User_FK"]?.ToString() ?? "") != "" ? new Guid(row["INI_User_FK"]?.ToString() ?? "") : (Guid?)null;
                      if (userID.HasValue)
                      {
                        user = m_globalConfig.FindUserByPK(userID.Value);
                      }
                      // The record is written only when User.IsValid accepts the current user
                      // value. NewInitialize reports through Found whether the entry exists, which
                      // chooses Update over Insert.
                      if (User.IsValid(user))
                      {
                        Initialize record = m_globalConfig.NewInitialize(row["INI_Section"]?.ToString() ?? "", row["INI_Key"]?.ToString() ?? "", programID, userID, true);
                        record.Data.INI_Value = row["INI_Value"]?.ToString() ?? "";
                        record.Data.INI_Control = (int?)control;
                        if (record.Found)
                        {
                          m_globalConfig.Update(record, DataServiceChannels.DataUpdate);
                        }
                        else
                        {
                          m_globalConfig.Insert(record, DataServiceChannels.DataUpdate);
                        }
                      }
                }
                else
                {
                      // All other rows are written as global entries with both keys null.
                      Initialize record = m_globalConfig.NewInitialize(row["INI_Section"]?.ToString() ?? "", row["INI_Key"]?.ToString() ?? "", null, null, true);
                      if (((Initialize)record != null && Initialize.IsValid(record) == true))
                      {
                        record.Data.INI_Value = row["INI_Value"]?.ToString() ?? "";
                        record.Data.INI_Control = (int?)control;
                        if (record.Found)
                        {
                          m_globalConfig.Update(record, DataServiceChannels.DataUpdate);
                        }
                        else
                        {
                          m_globalConfig.Insert(record, DataServiceChannels.DataUpdate);
                        }
                      }
                }
              }
              // Every row gets its control value written back, so processed rows lose the Modified flag
              // even when the database write was skipped.
              row.BeginEdit();
              row["INI_Control"] = (int)control;
              row.EndEdit();
            }
            m_table.AcceptChanges();
            // Commit runs before Rollback, so the writes queued above are committed first.
            m_globalConfig.Commit(true);
            m_globalConfig.Rollback();
          }
        }

        // The base save runs inside the lock whether or not the database was reached.
        return base.Save();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public void Dispose()
    {
      // Disposing therefore writes pending modified rows, to the database as well when
      // GlobalConfig is set and writable.
      Save();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="section"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public override bool DeleteAllKeys(string section, string key)
    {
      bool retVal = true;
      //
      // Delete local content
      //
      try
      {
        // The key is matched with LIKE, so wildcards in it can remove many keys. The loop always
        // deletes the first view entry because each delete shrinks the filtered view. The filter
        // stays set on DefaultView afterwards.
        m_table.DefaultView.RowFilter = "(INI_Section = '" + section + "') AND (INI_Key LIKE '" + key + "')";
        while (m_table.DefaultView.Count > 0)
        {
          m_table.DefaultView.Delete(0);
        }
        m_table.AcceptChanges();
      }
      catch (Exception)
      {
        retVal = false;
      }
      //
      // Update against SystemDB
      //
      try
      {
        // A local failure still lets the database part run; a failure in either part makes the
        // result false.
        if (m_globalConfig != null)
        {
          // Entries are removed for every program and user, not only for the current ones.
          string condition = "(T0.INI_Section = '" + EscapeQuotes(section) + "') AND (T0.INI_Key LIKE '" + EscapeQuotes(key) + "')";
          var inis = m_globalConfig.INIS(condition);
          foreach (var ini in inis)
          {
            // Validation is bypassed so that each matching record is deleted as found.
            Initialize record = m_globalConfig.Cast(ini);
            record.BypassValidation = true;
            m_globalConfig.Delete(record, DataServiceChannels.DataDelete);
          }
          m_globalConfig.Commit(true);
        }
      }
      catch (Exception)
      {
        retVal = false;
      }
      return retVal;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="section"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public override bool DeleteUserKeys(string section, string key)
    {
      bool retVal = true;
      //
      // Delete local content
      //
      try
      {
        // Without a user ID, only the program key filters, so matching entries of every user of
        // the program are removed. A null m_programID prints as an empty string, which gives
        // INI_Program_FK = ''.
        if (!m_userID.HasValue)
        {
          m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID.ToString() + "') AND (INI_Section = '" + section + "') AND (INI_Key LIKE '" + key + "')";
        }
        else
        {
          m_table.DefaultView.RowFilter = "(INI_Program_FK = '" + m_programID.ToString() + "') AND (INI_User_FK = '" + m_userID.ToString() + "') AND (INI_Section = '" + section + "') AND (INI_Key LIKE '" + key + "')";
        }
        while (m_table.DefaultView.Count > 0)
        {
          m_table.DefaultView.Delete(0);
        }
        m_table.AcceptChanges();
      }
      catch (Exception)
      {
        retVal = false;
      }
      //
      // Update against SystemDB
      //
      try
      {
        if (m_globalConfig != null)
        {
          string condition;
          if (!m_userID.HasValue)
          {
            // The database condition mirrors the local filter, using GUID literals and escaped
            // section and key.
            condition = "(T0.INI_Program_FK = GUID'" + m_programID.ToString() + "') AND (T0.INI_Section = '" + EscapeQuotes(section) + "') AND (T0.INI_Key LIKE '" + EscapeQuotes(key) + "')";
          }
          else
          {
            condition = "(T0.INI_Program_FK = GUID'" + m_programID.ToString() + "') AND (T0.INI_User_FK = GUID'" + m_userID.ToString() + "') AND (T0.INI_Section = '" + EscapeQuotes(section) + "') AND (T0.INI_Key LIKE '" + EscapeQuotes(key) + "')";
          }
          var inis = m_globalConfig.INIS(condition);
          foreach (var ini in inis)
          {
            Initialize record = m_globalConfig.Cast(ini);
            record.BypassValidation = true;
            m_globalConfig.Delete(record, DataServiceChannels.DataDelete);
          }
          m_globalConfig.Commit(true);
        }
      }
      catch (Exception)
      {
        retVal = false;
      }
      return retVal;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="section"></param>
    /// <param name="key"></param>
    /// <param name="targetUser"></param>
    /// <param name="targetControl"></param>
    public void Move(string section, string key, Guid? targetUser, ConfigControl targetControl)
    {
      // The view is defined by section and key, which the loop doesn't change, so every row stays
      // in the view while it is edited.
      m_table.DefaultView.RowFilter = "INI_Section = '" + section + "' AND INI_Key LIKE '" + key + "'";
      if (m_table.DefaultView.Count > 0)
      {
        for (int r = 0; r < m_table.DefaultView.Count; r++)
        {
          DataRow row = m_table.DefaultView[r].Row;
          row.BeginEdit();
          // A null targetUser leaves the user key as it was, and the program key is never changed.
          // The control value below is replaced outright, so any flags the row had before are
          // dropped.
          if (targetUser.HasValue)
          {
            row["INI_User_FK"] = targetUser;
          }
          // The Modified flag is added so the next Save writes the moved row with its new scope and
          // user.
          row["INI_Control"] = (int)targetControl | (int)ConfigControl.Modified;
          row.EndEdit();
        }
        // Accepting changes keeps only the new values; the Modified flag is what later carries them to
        // the database.
        m_table.AcceptChanges();
      }
    }

    /// <summary>
    /// Get the System.Type
    /// </summary>
    /// <returns></returns>
    public new System.Type GetType()
    {
      // Hides object.GetType for calls made through a ProgramConfig reference.
      return typeof(TORLATIX.ValvaRia.ProgramConfig);
    }

    /// <summary>
    /// Doubles single quotes for use in the database conditions; for example, O'Neil becomes
    /// O''Neil, and null stays null.
    /// </summary>
    private static string EscapeQuotes(string value)
    {
      return value?.Replace("'", "''");
    }
  }
}
