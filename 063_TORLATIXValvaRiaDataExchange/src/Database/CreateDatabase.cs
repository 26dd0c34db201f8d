/*
 * Sets up and maintains the user and meta databases of a project and reads directory data from the
 * connected system database into tables and property objects. Each operation builds a
 * ConnectionInfo from DbConnectionProperties through one of the Set*DataConnectorInfo methods,
 * which decrypt the stored password, and then opens a DataConnector and a UserDatabase or
 * MetaDatabase on it. Write paths update or insert, call Commit, and call Rollback when
 * CurrentState.Executed is false. Failures are reported by setting configInfo.ErrorMessage or
 * writing to an ErrorLogger rather than by throwing. Methods that read the system database return
 * early when Common.Application.Environment.SystemDatabase is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using IO = System.IO;
namespace TORLATIX.ValvaRia.DataExchange.Database
{
  public class CreateDatabase
  {
    /// <summary>
    /// One static decoder shared by all instances; the three Set*DataConnectorInfo methods use it
    /// to turn a stored password into the one placed in the ConnectionInfo.
    /// </summary>
    internal static CryptoCoder CryptoLib = new CryptoCoder();
    //######################################################################
    public void CreateUserDatabase(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
    {
      ConnectionInfo connectionInfo = new ConnectionInfo();
      // Only the user-side fields of dbConnectionProperties (Wcuser*) feed this connection; the
      // database file location comes separately from WcuserPath.
      connectionInfo = SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      UserDatabase.Create(ValvaRiaEditions.MostRecent, connectionInfo, dbConnectionProperties.WcuserPath);
      DataConnector tempdc = new DataConnector(connectionInfo);
      // After creation, a UserDatabase is built on a second DataConnector made from tempdc with
      // CreateMode.UseExistingConnection; the object is not kept past this method.
      UserDatabase tempdb = new UserDatabase(new DataConnector(tempdc, CreateMode.UseExistingConnection), false);
    }
    //##########################################################################
    public void CreateMetaDatabase(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
    {
      ConnectionInfo connectionInfo = new ConnectionInfo();
      // Mirrors CreateUserDatabase but takes every setting from the Wcmeta* fields and WcmetaPath.
      connectionInfo = SetMetaDataConnectorInfo(connectionInfo, dbConnectionProperties);
      MetaDatabase.Create(ValvaRiaEditions.MostRecent, connectionInfo, dbConnectionProperties.WcmetaPath);
      DataConnector tempdc = new DataConnector(connectionInfo);
      MetaDatabase tempdb = new MetaDatabase(new DataConnector(tempdc, CreateMode.UseExistingConnection), false);
    }

    //##########################################################
    public void ConnectNewDatabaseToWcsys(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbConnectionProperties)
    {
      ConnectionInfo connectionInfo = new ConnectionInfo();
      connectionInfo = SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      // The user database is registered first with the user connection settings as they are.
      Common.Application.Environment.SystemDatabase.RegisterUserDb(connectionInfo);
      // The same ConnectionInfo is then reused for the meta database with only the name changed,
      // so server, type, user and password still come from the user settings. Example:
      // WcmetaDatabase "proj_meta.mdf" gives DatabaseName "proj_meta".
      connectionInfo.DatabaseName = IO.Path.GetFileNameWithoutExtension(dbConnectionProperties.WcmetaDatabase);
      Common.Application.Environment.SystemDatabase.RegisterMetaDb(connectionInfo);
    }
    //##############################################################################
    public void UpdateVirtualFields(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbConnectionProperties)
    {
      CreateDatabase cdb = new CreateDatabase();
      ConnectionInfo connectionInfo = new ConnectionInfo();
      // A new CreateDatabase instance supplies the connection settings; it holds no state of its
      // own, so this matches calling the method on this instance.
      connectionInfo = cdb.SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      DataConnector dc = new DataConnector(connectionInfo);
      UserDatabase db = new UserDatabase(new DataConnector(dc, CreateMode.UseExistingConnection), false);
      db.UpdateVirtualFields();
    }
    //##############################################################################
    public void UpdatObservationText(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbConnectionProperties, bool overwriteExistingObservationText = true)
    {
      CreateDatabase cdb = new CreateDatabase();
      ConnectionInfo connectionInfo = new ConnectionInfo();
      CatalogHelperRelation chr = new CatalogHelperRelation();
      string catalogChanged = string.Empty;
      // catalogChanged starts empty and is passed by value, so the section pass and the node pass
      // each start with no cached catalog and the node pass prepares its first catalog again.
      connectionInfo = cdb.SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      DataConnector dc = new DataConnector(connectionInfo);
      UserDatabase userDb = new UserDatabase(new DataConnector(dc, CreateMode.UseExistingConnection), false);
      // Section observations are processed completely before node observations; each observation
      // is committed on its own, so a failure in one does not stop the rest.
      SetSecObservationText(configInfo, userDb, chr, catalogChanged, overwriteExistingObservationText);
      SetNodObservationText(configInfo, userDb, chr, catalogChanged, overwriteExistingObservationText);
    }

    /// <summary>
    /// Walks every section observation, resolves the catalog of its inspection and regenerates its
    /// text from the catalog and opcode. catalogHelper is reused while consecutive observations
    /// resolve to the same key. Example: keys A, A, B call PrepareCatalogHelper twice, once for A
    /// and once for B.
    /// </summary>
    private void SetSecObservationText(ConfigInfo configInfo, UserDatabase userDb, CatalogHelperRelation chr, string catalogChanged, bool overwriteExistingObservationText = true)
    {
      SECOBS[] obsList = userDb.SECOBSS();
      CatalogHelper catalogHelper = null;
      foreach (SECOBS obs in obsList)
      {
        // With overwriting off, any observation whose text is not blank or whitespace keeps its
        // text and is not looked up or written.
        if (!overwriteExistingObservationText && !String.IsNullOrWhiteSpace(obs.OBS_Observation))
        {
          continue;
        }
        string catalogKey = GetSecCatalog(obs,userDb);
        string thisCatalogKey = chr.GetCatalogKey(catalogKey, configInfo);
        // The cached key is updated even when PrepareCatalogHelper returns null, so later
        // observations with the same key are skipped without another prepare attempt.
        if (!thisCatalogKey.Equals(catalogChanged))
        {
          catalogHelper = chr.PrepareCatalogHelper(thisCatalogKey, false);
          catalogChanged = thisCatalogKey;
        }
        if (catalogHelper == null)
        {
          continue;
        }
        // Text is only generated for observations that have an opcode; those without one are left
        // untouched and not written.
        if (String.IsNullOrEmpty(obs.OBS_OpCode))
        {
          continue;
        }
        obs.OBS_Observation = catalogHelper.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);
        DoSecobs(userDb, obs, configInfo);
      }
    }
    /// <summary>
    /// Writes one observation and commits at once. On failure it rolls back and overwrites
    /// ErrorMessage, so after the loop only the last failed text is reported.
    /// </summary>
    private void DoSecobs(UserDatabase userDb, SECOBS obs, ConfigInfo configInfo)
    {
      userDb.Update(userDb.Cast(obs), ValvaRiaEditions.MostRecent);
      userDb.Commit();
      if (!userDb.CurrentState.Executed)
      {
        userDb.Rollback();
        configInfo.ErrorMessage = "Fehler beim Schreiben von: " + obs.OBS_Observation;
      }
    }

    private void SetNodObservationText(ConfigInfo configInfo, UserDatabase userDb, CatalogHelperRelation chr, string catalogChanged, bool overwriteExistingObservationText = true)
    {
      // Same algorithm as SetSecObservationText, applied to node observations and their
      // inspections in NODINSP.
      NODOBS[] obsList = userDb.NODOBSS();
      CatalogHelper catalogHelper = null;
      foreach (NODOBS obs in obsList)
      {
        if (!overwriteExistingObservationText && !String.IsNullOrWhiteSpace(obs.OBS_Observation))
        {
          continue;
        }
        string catalogKey = GetNodCatalog(obs,userDb);
        string thisCatalogKey = chr.GetCatalogKey(catalogKey, configInfo);
        if (!thisCatalogKey.Equals(catalogChanged))
        {
          catalogHelper = chr.PrepareCatalogHelper(thisCatalogKey, false);
          catalogChanged = thisCatalogKey;
        }
        if (catalogHelper == null)
        {
          continue;
        }
        if (String.IsNullOrEmpty(obs.OBS_OpCode))
        {
          continue;
        }
        obs.OBS_Observation = catalogHelper.Catalog.GenerateObservationText(obs.OBS_OpCode, obs);

        DoNodobs(userDb, obs, configInfo);
      }
    }
    /// <summary>
    /// Node counterpart of DoSecobs with the same commit, rollback and error message behaviour.
    /// </summary>
    private static void DoNodobs(UserDatabase userDb, NODOBS obs, ConfigInfo configInfo)
    {
      userDb.Update(userDb.Cast(obs), ValvaRiaEditions.MostRecent);
      userDb.Commit();
      if (!userDb.CurrentState.Executed)
      {
        userDb.Rollback();
        configInfo.ErrorMessage = configInfo.ErrorMessage = "Fehler beim Schreiben von: " + obs.OBS_Observation;
      }
    }
    //##############################################################################
    public void RunUpdateProfile(ConfigInfo configInfo, DbConnectionProperties dbSettings)
    {
      // Without a connected system database the profile cannot be read, so the method only sets an
      // error message and leaves the user database unchanged.
      if (Common.Application.Environment.SystemDatabase == null)
      {
        configInfo.ErrorMessage = "Die Datei kann nicht importiert werden, da ValvaRia nicht verbunden ist.";
        return;
      }
      CreateDatabase cdb = new CreateDatabase();
      ConnectionInfo connectionInfo = new ConnectionInfo();
      connectionInfo = cdb.SetUserDataConnectorInfo(connectionInfo, dbSettings);
  
      DataConnector dc = new DataConnector(connectionInfo);
      UserDatabase db = new UserDatabase(new DataConnector(dc, CreateMode.UseExistingConnection), false  );
      // The profile is taken from the system database and applied to the user database, then
      // committed as one unit.
      db.SetProfile(Common.Application.Environment.SystemDatabase);

      db.Commit();
        if (!db.CurrentState.Executed)
        {
          db.Rollback();
          configInfo.ErrorMessage = "Fehler beim Profil setzen (RunUpdateProfile)";
        }
    }
    //###########################################################################

    private static string GetSecCatalog(SECOBS obs,UserDatabase userDb)
    {
      // The foreign key is turned into text and parsed back into a Guid for the comparison in the
      // query.
      string obsInspection = obs.OBS_Inspection_FK.ToString();
      var catalogList = from n in userDb.Entity.SECINSP
                        where n.INS_PK.Equals(new Guid(obsInspection))
                        select new { n.INS_Catalog_REF };
      string catalogKey = string.Empty;
      // If several inspections match, the last one read wins; if none match, the empty string is
      // returned and GetCatalogKey receives an empty key.
      foreach (var nod in catalogList)
      {
        catalogKey = nod.INS_Catalog_REF.ToString();
      }
      return catalogKey;
    }
    //############################################################################
    private static string GetNodCatalog(NODOBS obs,UserDatabase userDb)
    {
      string obsInspection = obs.OBS_Inspection_FK.ToString();
      var catalogList = from n in userDb.Entity.NODINSP
                        where n.INS_PK.Equals(new Guid(obsInspection))
                        select new { n.INS_Catalog_REF };

      string catalogKey = string.Empty;
      foreach (var nod in catalogList)
      {
        catalogKey = nod.INS_Catalog_REF.ToString();
      }
      return catalogKey;
    }

    //#########################################################################
    public void ReadAllProjectDatabase(ConfigInfo configInfo, FileName fileName, ErrorLogger errorLogger=null)
    {
      // Unlike RunUpdateProfile, a missing connection is only written to the logger, and only when
      // one was given; fileName.ExistingDatabases is then left unchanged.
      if (Common.Application.Environment.SystemDatabase == null)
      {
        if (errorLogger != null)
        {
          errorLogger.WriteTextLine(DateTime.Now.ToString() + "Die Datei kann nicht importiert werden, da ValvaRia nicht verbunden ist.");
          errorLogger.Flush();
        }
        return;
      }
      // Every column is added without a type, so the table holds string columns that are filled
      // one row per project directory of the current user.
      var t = new DataTable();
      t.Columns.Add("PDIR_PK");
      t.Columns.Add("PDIR_Key");
      t.Columns.Add("PDIR_Database");
      t.Columns.Add("PDIR_DatabaseType");
      t.Columns.Add("PDIR_ServerOrPath");
      t.Columns.Add("PDIR_Service");
      t.Columns.Add("PDIR_User");
      t.Columns.Add("PDIR_Password");
      t.Columns.Add("PDIR_Authentication");
      t.Columns.Add("PDIR_GUID_REF");
      // Only directories returned for Common.Application.CurrentUser are listed; the two empty
      // strings are passed as they stand.
      PROJDIR[] PROJDIRS = Common.Application.Environment.SystemDatabase.PROJDIRSByUser(Common.Application.CurrentUser, "", "");
      foreach (var dir in PROJDIRS)
      {
        var r = t.NewRow();
        r["PDIR_PK"] = dir.PDIR_PK.ToString();
        r["PDIR_Key"] = dir.PDIR_Key;
        r["PDIR_Database"] = dir.PDIR_Database;
        r["PDIR_DatabaseType"] = dir.PDIR_DatabaseType;
        r["PDIR_ServerOrPath"] = dir.PDIR_ServerOrPath;
        r["PDIR_Service"] = dir.PDIR_Service;
        r["PDIR_User"] = dir.PDIR_User;
        // The password is copied as stored in the directory entry; it is not decrypted here.
        r["PDIR_Password"] = dir.PDIR_Password;
        r["PDIR_Authentication"] = dir.PDIR_Authentication;
        r["PDIR_GUID_REF"] = dir.PDIR_GUID_REF;
        t.Rows.Add(r);
      }
      fileName.ExistingDatabases = t;
    }

    //#########################################################################
    public void GetTemplateCatalogues(ConfigInfo configInfo, FileName fileName)
    {
      if (Common.Application.Environment.SystemDatabase == null)
      {
        return;
      }
      // Builds a table of template catalogues with primary key and catalog reference stored as
      // strings, and hands it to fileName.TemplateCatalogues.
      var t = new DataTable("SYSTPL");
      t.Columns.Add("TPL_PK");
      t.Columns.Add("TPL_Catalog_REF");
      t.Columns.Add("TPL_Key");


      SYSTPL[] syscat = Common.Application.Environment.SystemDatabase.SYSTPLS("", "", 0, 0);
      foreach (var dir in syscat)
      {
        var r = t.NewRow();
        r["TPL_PK"] = dir.TPL_PK.ToString();
        r["TPL_Catalog_REF"] = dir.TPL_Catalog_REF.ToString();
        r["TPL_Key"] = dir.TPL_Key;
        t.Rows.Add(r);
      }
      fileName.TemplateCatalogues = t;
    }
    //#########################################################################
    public void GetCatalogues(ConfigInfo configInfo, FileName fileName)
    {
      if (Common.Application.Environment.SystemDatabase == null)
      {
        return;
      }
      var t = new DataTable("CATDIR");
      t.Columns.Add("CDIR_PK");
      t.Columns.Add("CDIR_Key");
      t.Columns.Add("CDIR_CustomType");
      t.Columns.Add("CDIR_Country");
      t.Columns.Add("CDIR_Language");

      // All catalog directories are read with empty filters and zeros; the resulting table goes to
      // configInfo, not to fileName.
      CATDIR[] catdirs = Common.Application.Environment.SystemDatabase.CATDIRS("", "", 0, 0);
      foreach (var dir in catdirs)
      {
        var r = t.NewRow();
        r["CDIR_PK"] = dir.CDIR_PK;
        r["CDIR_Key"] = dir.CDIR_Key;
        r["CDIR_CustomType"] = dir.CDIR_CustomType;
        r["CDIR_Country"] = dir.CDIR_Country;
        r["CDIR_Language"] = dir.CDIR_Language;
        t.Rows.Add(r);
      }
      configInfo.CatalogsVx = t;
    }
    //#########################################################################
    public List<string> GetPresetMetaDatabaseProperties(Guid choosenGuid)
    {
      // Returns an empty list both when no system database is connected and when no meta directory
      // has the given key.
      var databaseProperties = new List<string>();
      if (Common.Application.Environment.SystemDatabase == null)
      {
        return databaseProperties;
      }
      METADIR[] metaDirs = Common.Application.Environment.SystemDatabase.METADIRS("", "", 0, 0);
      foreach (var dir in metaDirs)
      {
        // Each matching directory appends seven entries in fixed order: key, database, server with
        // service, user, password, database type, authentication. Callers rely on this position
        // order.
        if (dir.MDIR_PK.Equals(choosenGuid))
        {
          databaseProperties.Add(dir.MDIR_Key);
          databaseProperties.Add(dir.MDIR_Database);
          var tempString = dir.MDIR_ServerOrPath;
          // The service is appended only when it has non-whitespace text. Example: server "srv"
          // and service "inst" give "srv\inst"; service "  " gives "srv".
          if (dir.MDIR_Service != null && dir.MDIR_Service.Trim() != "")
          {
            tempString += "\\" + dir.MDIR_Service;
          }
          databaseProperties.Add(tempString);
          databaseProperties.Add(dir.MDIR_User);
          databaseProperties.Add(dir.MDIR_Password);
          databaseProperties.Add(dir.MDIR_DatabaseType);
          databaseProperties.Add((dir.MDIR_Authentication).ToString());
        }
      }
      return databaseProperties;
    }

    public void GetSysCtx(ConfigInfo configInfo, FileName fileName)
    {
      if (Common.Application.Environment.SystemDatabase == null)
      {
        return;
      }
      // Collects each catalog-directory and template pairing of the system database into
      // configInfo.SysCtx.
      var t = new DataTable("SYSCTX");
      t.Columns.Add("CTX_CatalogDir_FK");
      t.Columns.Add("CTX_Template_FK");
      SYSCTX[] sysctxs = Common.Application.Environment.SystemDatabase.SYSCTXS("", "", 0, 0);
      foreach (var ctx in sysctxs)
      {
        var r = t.NewRow();
        r["CTX_CatalogDir_FK"] = ctx.CTX_CatalogDir_FK;
        r["CTX_Template_FK"] = ctx.CTX_Template_FK;
        t.Rows.Add(r);
      }
      configInfo.SysCtx = t;
    }
    //########################################################################
    internal void DeleteDatabase(DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger)
    {
      var connectionInfo = new ConnectionInfo();
      connectionInfo = SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      // Only SQL Server databases are dropped; for any other type the method does nothing.
      if ((connectionInfo.DatabaseType == DatabaseType.SqlServer))
      {
        // The connection targets master because a database cannot be dropped while connected to
        // it; the timeout is ten seconds.
        var connection = new SqlConnection(new SqlConnectionStringBuilder { PersistSecurityInfo = false, UserID = connectionInfo.UserName ?? "", Password = connectionInfo.Password ?? "", InitialCatalog = "master", DataSource = connectionInfo.ServerOrPath ?? "", ConnectTimeout = 10 }.ConnectionString);
        try
        {
          // The name is bracket-quoted with each "]" doubled, so "a]b" becomes "[a]]b]"; a null
          // name becomes "[]".
          var c = "DROP DATABASE " + string.Format("[{0}]", (dbConnectionProperties.WcuserDatabase ?? string.Empty).Replace("]", "]]"));
          using (connection)
          {
            using (var cmd = new SqlCommand(c, connection))
            {
              // Clearing the pools releases idle pooled connections to the database, which would
              // otherwise keep it in use and make DROP DATABASE fail.
              SqlConnection.ClearAllPools();
              connection.Open();
              cmd.ExecuteNonQuery();
              connection.Close();
            }
            // The closed connection is reopened for the meta database; if dropping the user
            // database throws, control goes to the catch and the meta database is not dropped.
            c = "DROP DATABASE " + string.Format("[{0}]", (dbConnectionProperties.WcmetaDatabase ?? string.Empty).Replace("]", "]]"));
            using (var cmd = new SqlCommand(c, connection))
            {
              SqlConnection.ClearAllPools();
              connection.Open();
              cmd.ExecuteNonQuery();
              connection.Close();
            }
          }
        }
        catch (Exception e)
        {
          errorLogger.WriteTextLine(DateTime.Now.ToString() + "\t" + e.Message);
          errorLogger.Flush();
          return;
        }
      }
    }

    public void WriteProjectHistory(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
    {
      var connectionInfo = new ConnectionInfo();
      connectionInfo = SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      DataConnector dc = new DataConnector(connectionInfo);
      UserDatabase db = new UserDatabase(new DataConnector(dc, CreateMode.UseExistingConnection), false);

      // The entry is dated with today's date without time, and the person entering is set from the
      // application user name.
      ProjectHistory history = db.NewProjectHistory("Datenimport", "Datenimport", "",
                                                    DateTime.Today);
      // When the returned history object is not valid, nothing is written and no error is
      // reported.
      if (!BaseObjects.IsValid(history)) return;
      // TransExport must hold a Guid string; Guid.Parse throws otherwise, before anything is
      // written.
      Guid proPk = Guid.Parse(configInfo.TransExport);
      history.Data.H_PersonEntering = TORLATIX.Core.Core.Application.UserName;
      history.Data.H_Project_FK = proPk;
      history.Data.H_Concerning = "Datenimport";
      history.Data.H_Memo = configInfo.ImportMessage;
      
      // An existing entry is updated and a new one inserted, then committed as one unit and rolled
      // back if the commit did not execute.
      if (history.Found)
        db.Update(history, ValvaRiaEditions.MostRecent);
      else
        db.Insert(history, ValvaRiaEditions.MostRecent);
      db.Commit();

      if (!db.CurrentState.Executed)
      {
        db.Rollback();
      }
    }

    /// <summary>
    /// Reads the first row of the VALVARIA table in the user database and copies the meta database
    /// and system connection settings from it into dbProperties.
    /// </summary>
    public void GetMetaDatabaseName(string projectPk, DbConnectionProperties dbProperties, ErrorLogger errorLogger)
    {
      int rep = 0;
      var connectionInfo = new ConnectionInfo();
      connectionInfo = SetUserDataConnectorInfo(connectionInfo, dbProperties);
      DataConnector dc = new DataConnector(connectionInfo);
      dc.Open();
      var cmd = dc.Connection.CreateCommand();
      cmd.CommandText = "Select * from VALVARIA";
      IDataReader dataReader = null;
      // The query is retried after reopening the connection. Each failure raises rep, and the loop
      // breaks once rep exceeds 3, so at most four attempts are made.
      while (dataReader == null)
      {
        try
        {
          dataReader = cmd.ExecuteReader();
        }
        catch
        {
          rep++;
          dataReader = null;
          if (rep > 3)
          {
            break;
          }
          dc.Open();
          if ((dc.Connection.State == ConnectionState.Closed))
          {
            dc.Connection.Open();
          }
        }
      }
      // After the retries fail, the command and connector are closed and dbProperties stays
      // unchanged.
      if (dataReader == null)
      {
        cmd.Dispose();
        dc.Close();
        return;
      }
      if (dataReader.Read())
      {
        // The WIN_Name column supplies both the meta key and the meta database name.
        dbProperties.WcmetaKey = (dataReader["WIN_Name"]).ToString();
        dbProperties.WcmetaDatabase = (dataReader["WIN_Name"]).ToString();
        dbProperties.WcmetaServer = (dataReader["WCSYS_Server"]).ToString();
        // The service is appended to the server with a backslash only when it is not blank, as in
        // GetPresetMetaDatabaseProperties.
        if ((dataReader["WCSYS_Service"]).ToString().Trim() != "")
        {
          dbProperties.WcmetaServer += "\\" + (dataReader["WCSYS_Service"]).ToString();
        }
        dbProperties.WcmetaUsername = (dataReader["WCSYS_User"]).ToString();
        dbProperties.WcmetaPassword = (dataReader["WCSYS_Password"]).ToString();
        // Type and authentication are stored as text in the row and converted by TypeConverter.
        dbProperties.WcmetaDbType = TypeConverter.SetDbType( (dataReader["WCSYS_DatabaseType"]).ToString());
        dbProperties.WcmetaAutentication = TypeConverter.GetAuthenticationType((dataReader["WCSYS_Authentification"]).ToString());
        // Only the first row is read; any further rows are ignored.
        dbProperties.WcuserPath = (dataReader["WCSYS_UserPath"]).ToString();
      }

      dataReader.Close();
      dataReader.Dispose();
      dataReader = null;
      cmd.Dispose();
      cmd = null;
      dc.Close();
    }

    /// <summary>
    /// Fills the given ConnectionInfo from the Wcuser* fields and returns the same object, so
    /// callers may ignore the return value or reassign it.
    /// </summary>
    public ConnectionInfo SetUserDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
    {
      info.DatabaseType = dbProperties.WcuserDbType;
      info.DataSource = dbProperties.WcuserServer;
      info.DatabaseName = dbProperties.WcuserDatabase;
      info.Authentication = dbProperties.WcuserAutentication;
      info.UserName = dbProperties.WcuserUsername;
      try
      {
        // If decryption throws, the stored value is used as the password unchanged, so both
        // encrypted and plain stored passwords produce a connection setting.
        info.Password = CryptoLib.DecryptString(dbProperties.WcuserPassword);
      }
      catch
      {
        info.Password = dbProperties.WcuserPassword;
      }
      return info;
    }
    public ConnectionInfo SetMetaDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
    {
      // Same mapping as SetUserDataConnectorInfo, taken from the Wcmeta* fields.
      info.DatabaseType = dbProperties.WcmetaDbType;
      info.DataSource = dbProperties.WcmetaServer;
      info.DatabaseName = dbProperties.WcmetaDatabase;
      info.Authentication = dbProperties.WcmetaAutentication;
      info.UserName = dbProperties.WcmetaUsername;
      try
      {
        info.Password = CryptoLib.DecryptString(dbProperties.WcmetaPassword);
      }
      catch
      {
        info.Password = dbProperties.WcmetaPassword;
      }
      return info;
    }
    public ConnectionInfo SetSysDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
    {
      info.DatabaseType = dbProperties.WcsysDbType;
      info.DataSource = dbProperties.WcsysServer;
      // The database name comes from WcuserKey, while all other settings come from the Wcsys*
      // fields.
      info.DatabaseName = dbProperties.WcuserKey;
      info.Authentication = dbProperties.WcsysAutentication;
      info.UserName = dbProperties.WcsysUsername;
      try
      {
        info.Password = CryptoLib.DecryptString(dbProperties.WcsysPassword);
      }
      catch
      {
        info.Password = dbProperties.WcsysPassword;
      }
      return info;
    }
  }  
}
