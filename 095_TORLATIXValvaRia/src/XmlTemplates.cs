/*
 * Reads template descriptions from the template catalog, converts a chosen template into row lists
 * for the SYSTPL, SYSCOL, SYSLIST, SYSCLASS and SYSCTX system tables, and writes them into a
 * system database. Storing first deletes the rows the model will replace, then tries a bulk
 * transfer over the raw connector and falls back to entity-context inserts if any table fails. A
 * second class keeps per-user copies of the data folder under CitrixMode and guards projects with
 * a lock file holding the owner's user name. Its lock checks depend on static flags that callers
 * must set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using TORLATIX.ValvaRia.Template.Conversion.EFDTO;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// Stateless helpers; every member is static and works only on its arguments and the catalog
    /// provider.
    /// </summary>
    public static class XmlTemplates
    {

        /// <summary>
        /// Distinct runs on the anonymous type, which compares all four properties by value, so
        /// catalog files agreeing on id, key, title and units give one row. Files differing in any
        /// of them give separate rows that may share a TPL_PK. Units map as: exactly "Imperial"
        /// gives "ft"; anything else, null included, gives "m".
        /// </summary>
        public static List<SYSTPL> GetAllSYSTPL()
        {
            return TemplateCatalogProvider.Instance.TemplateFiles.Select(t => new
            {
                TemplateId = t.TemplateId,
                TemplateKey = t.TemplateKey,
                TemplateTitle = t.TemplateTitle,
                TemplateSystemOfUnits = t.TemplateSystemOfUnits
            })
            .Distinct()
            .ToList()
            .Select(t => new SYSTPL 
            { 
                TPL_PK = t.TemplateId, 
                TPL_Key = t.TemplateKey, 
                TPL_Unit = (t.TemplateSystemOfUnits == "Imperial") ? "ft" : "m", 
                TPL_Description = t.TemplateTitle 
            })
            .ToList();
        }

        /// <summary>
        /// Looks the template up by key and converts it; a null result from the lookup gives an
        /// empty model rather than null.
        /// </summary>
        public static EFDTOModel GetTemplateEFModel(Guid templatePk)
        {
            return GetTemplateEFModel(GetWCTemplate(templatePk));
        }

        /// <summary>
        /// Returns a fresh empty model for null input, so callers never receive null from here.
        /// </summary>
        public static EFDTOModel GetTemplateEFModel(WCTemplate wcTemplate)
        {
            if (wcTemplate == null)
            {
                return new EFDTOModel();
            }
            else
            {
                return TemplateConverter.Convert(wcTemplate);
            }
        }

        /// <summary>
        /// Uses the provider's static lookup, not the Instance used by GetAllSYSTPL.
        /// </summary>
        public static WCTemplate GetWCTemplate(Guid templatePk)
        {
            return TemplateCatalogProvider.GetWCTemplate(templatePk);
        }


        /// <summary>
        /// Order matters. Old rows go first so inserts don't collide. The direct path stops at the
        /// first failing table, leaving earlier tables written (for example SYSTPL and SYSCOL in,
        /// SYSLIST failed). The second delete clears those before the entity path adds everything
        /// again. Nothing is caught here, so an exception from the entity path reaches the caller.
        /// </summary>
        public static void StoreEFModel(EFDTOModel efDtoModel, SystemDatabase sysdb)
        {
            DeleteEFModelOnSystemDatabase(efDtoModel, sysdb);

            //try to store model to database using db connector directly, which is much faster
            if (!StoreEFModelDbDirect(efDtoModel, sysdb))
            {
                //if it don't work use standard entity framework method
                DeleteEFModelOnSystemDatabase(efDtoModel, sysdb);
                // Adds all five tables again from the model and commits them in one SaveChanges.
                StoreEFModelEntityContext(efDtoModel, sysdb);
            }
        }

        /// <summary>
        /// Removes rows tied to the model's template keys, plus list rows matched only by
        /// LIST_Name. Any list row whose name appears in the model is deleted, whichever template
        /// uses it. SYSTPL is removed last, after the rows that point at it.
        /// </summary>
        private static void DeleteEFModelOnSystemDatabase(EFDTOModel efDtoModel, SystemDatabase sysdb)
        {
            var templatePks = efDtoModel.SYSTPL.Select(t => t.TPL_PK).Distinct().ToList();

            var listNames = efDtoModel.SYSLIST.Select(t => t.LIST_Name).Distinct().ToList();

            // The local key list becomes an IN filter in the store query. DeleteObject only marks
            // rows; nothing leaves the database until SaveChanges below.
            sysdb.Entity.SYSCTX.Where(t => templatePks.Contains(t.CTX_Template_FK)).ForEach(t => sysdb.Entity.SYSCTX.DeleteObject(t));
            sysdb.Entity.SYSCLASS.Where(t => templatePks.Contains(t.CLASS_Template_FK)).ForEach(t => sysdb.Entity.SYSCLASS.DeleteObject(t));
            sysdb.Entity.SYSLIST.Where(t => listNames.Contains(t.LIST_Name)).ForEach(t => sysdb.Entity.SYSLIST.DeleteObject(t));
            sysdb.Entity.SYSCOL.Where(t => templatePks.Contains(t.COL_Template_FK)).ForEach(t => sysdb.Entity.SYSCOL.DeleteObject(t));
            sysdb.Entity.SYSTPL.Where(t => templatePks.Contains(t.TPL_PK)).ForEach(t => sysdb.Entity.SYSTPL.DeleteObject(t));

            // One save commits every marked deletion from all five tables together.
            sysdb.Entity.SaveChanges();
        }

        /// <summary>
        /// Entity-context path. Lists are filtered by name, so all item rows of one list are added
        /// or skipped together. Example: the model holds lists "A" and "B" and the table already
        /// has "B"; only the rows of "A" are added. Templates are added before the tables that
        /// reference them.
        /// </summary>
        private static void StoreEFModelEntityContext(EFDTOModel efDtoModel, SystemDatabase sysdb)
        {
            var existingLists = sysdb.Entity.SYSLIST.Select(t => t.LIST_Name).Distinct().ToList();

            efDtoModel.SYSTPL.ForEach(t => sysdb.Entity.SYSTPL.AddObject(MapSYSTPL(t)));
            efDtoModel.SYSCOL.ForEach(t => sysdb.Entity.SYSCOL.AddObject(MapSYSCOL(t)));
            
            efDtoModel.SYSLIST.Where(t => !existingLists.Contains(t.LIST_Name)).ForEach(t => sysdb.Entity.SYSLIST.AddObject(MapSYSLIST(t)));

            efDtoModel.SYSCLASS.ForEach(t => sysdb.Entity.SYSCLASS.AddObject(MapSYSCLASS(t)));
            efDtoModel.SYSCTX.ForEach(t => sysdb.Entity.SYSCTX.AddObject(MapSYSCTX(t)));

            // Changes are saved and accepted, so the context holds no pending rows after the save.
            sysdb.Entity.SaveChanges();
        }

        /// <summary>
        /// Bulk path. Each table becomes a transfer collection whose field names come from the DTO
        /// type and whose rows come from each DTO's GetValues. Tables are sent parents first:
        /// SYSTPL, SYSCOL, SYSLIST, SYSCLASS, SYSCTX. The existing list names are read through the
        /// entity context before any row is sent.
        /// </summary>
        private static bool StoreEFModelDbDirect(EFDTOModel efDtoModel, SystemDatabase sysdb)
        {
            var existingLists = sysdb.Entity.SYSLIST.Select(t => t.LIST_Name).Distinct().ToList();

            // Opens the connection only when it is Closed; the method leaves it open on return, on
            // both success and failure.
            if (sysdb.Connector.State == System.Data.ConnectionState.Closed)
                sysdb.Connector.Open();

            TORLATIX.Data.DbDataTransferCollection sysTpl = new TORLATIX.Data.DbDataTransferCollection("SYSTPL");
            sysTpl.SetFields(EFDTOSYSTPL.GetFieldNames());
            // GetValues must yield values in the same order as GetFieldNames above, or values land
            // in the wrong columns.
            sysTpl.AddRange(efDtoModel.SYSTPL.Select(t => new TORLATIX.Data.DbDataTransferCollection.DbDataTransferItem(t.GetValues())));
            // A failure in any table returns false, so the entity framework path is tried.
            if (!sysdb.Connector.Connector.Proceed(sysTpl))
                return false;


            TORLATIX.Data.DbDataTransferCollection sysCol = new TORLATIX.Data.DbDataTransferCollection("SYSCOL");
            sysCol.SetFields(EFDTOSYSCOL.GetFieldNames());
            sysCol.AddRange(efDtoModel.SYSCOL.Select(t => new TORLATIX.Data.DbDataTransferCollection.DbDataTransferItem(t.GetValues())));
            if (!sysdb.Connector.Connector.Proceed(sysCol))
                return false;

            TORLATIX.Data.DbDataTransferCollection sysList = new TORLATIX.Data.DbDataTransferCollection("SYSLIST");
            sysList.SetFields(EFDTOSYSLIST.GetFieldNames());
            // Uses the same name filter as the entity path, so lists already in SYSLIST are not
            // sent again.
            sysList.AddRange(efDtoModel.SYSLIST.Where(t => !existingLists.Contains(t.LIST_Name)).Select(t => new TORLATIX.Data.DbDataTransferCollection.DbDataTransferItem(t.GetValues())));
            if (!sysdb.Connector.Connector.Proceed(sysList))
                return false;

            TORLATIX.Data.DbDataTransferCollection sysClass = new TORLATIX.Data.DbDataTransferCollection("SYSCLASS");
            sysClass.SetFields(EFDTOSYSCLASS.GetFieldNames());
            sysClass.AddRange(efDtoModel.SYSCLASS.Select(t => new TORLATIX.Data.DbDataTransferCollection.DbDataTransferItem(t.GetValues())));
            if (!sysdb.Connector.Connector.Proceed(sysClass))
                return false;

            TORLATIX.Data.DbDataTransferCollection sysCtx = new TORLATIX.Data.DbDataTransferCollection("SYSCTX");
            sysCtx.SetFields(EFDTOSYSCTX.GetFieldNames());
            sysCtx.AddRange(efDtoModel.SYSCTX.Select(t => new TORLATIX.Data.DbDataTransferCollection.DbDataTransferItem(t.GetValues())));
            if (!sysdb.Connector.Connector.Proceed(sysCtx))
                return false;

            // Reached only after all five tables transferred without a failure.
            return true;
        }

        /// <summary>
        /// Field-by-field copy from DTO to entity. A column added to both types must be added here
        /// too, or the entity path leaves it at its default.
        /// </summary>
        private static SYSTPL MapSYSTPL(EFDTOSYSTPL obj)
        {
            return new SYSTPL()
            {
                TPL_PK = obj.TPL_PK,
                TPL_Type = obj.TPL_Type,
                TPL_Description = obj.TPL_Description,
                TPL_Key = obj.TPL_Key,
                TPL_Unit = obj.TPL_Unit,
                TPL_Version = obj.TPL_Version,
                TPL_DefaultOSD = obj.TPL_DefaultOSD,
                TPL_DefaultSecClassField = obj.TPL_DefaultSecClassField,
                TPL_DefaultSecClassName = obj.TPL_DefaultSecClassName,
                TPL_DefaultSecRehabField = obj.TPL_DefaultSecRehabField,
                TPL_DefaultSecRehabName = obj.TPL_DefaultSecRehabName,
                TPL_DefaultSecColorField = obj.TPL_DefaultSecColorField,
                TPL_DefaultLatClassField = obj.TPL_DefaultLatClassField,
                TPL_DefaultLatClassName = obj.TPL_DefaultLatClassName,
                TPL_DefaultLatRehabField = obj.TPL_DefaultLatRehabField,
                TPL_DefaultLatRehabName = obj.TPL_DefaultLatRehabName,
                TPL_DefaultLatColorField = obj.TPL_DefaultLatColorField,
                TPL_DefaultNodClassField = obj.TPL_DefaultNodClassField,
                TPL_DefaultNodClassName = obj.TPL_DefaultNodClassName,
                TPL_DefaultNodRehabField = obj.TPL_DefaultNodRehabField,
                TPL_DefaultNodRehabName = obj.TPL_DefaultNodRehabName,
                TPL_DefaultNodColorField = obj.TPL_DefaultNodColorField
            };
        }

        /// <summary>
        /// Same one-to-one copy for column definitions, including the template key that ties each
        /// column to its SYSTPL row.
        /// </summary>
        private static SYSCOL MapSYSCOL(EFDTOSYSCOL obj)
        {
            return new SYSCOL()
            {
                COL_PK = obj.COL_PK,
                COL_BackColor = obj.COL_BackColor,
                COL_Bound_Column = obj.COL_Bound_Column,
                COL_Bound_TableDir_REF = obj.COL_Bound_TableDir_REF,
                COL_Caption = obj.COL_Caption,
                COL_ControlType = obj.COL_ControlType,
                COL_DataSource = obj.COL_DataSource,
                COL_DataSourceSortField = obj.COL_DataSourceSortField,
                COL_DataSourceType = obj.COL_DataSourceType,
                COL_DataType = obj.COL_DataType,
                COL_Default = obj.COL_Default,
                COL_DisplayFmt = obj.COL_DisplayFmt,
                COL_Export_ID = obj.COL_Export_ID,
                COL_ForeColor = obj.COL_ForeColor,
                COL_InputFmt = obj.COL_InputFmt,
                COL_Length = obj.COL_Length,
                COL_Mandatory = obj.COL_Mandatory,
                COL_MinLength = obj.COL_MinLength,
                COL_Precision = obj.COL_Precision,
                COL_ProgView_FK = obj.COL_ProgView_FK,
                COL_RangeFrom = obj.COL_RangeFrom,
                COL_RangeTo = obj.COL_RangeTo,
                COL_ReadOnly = obj.COL_ReadOnly,
                COL_GroupLevel = obj.COL_GroupLevel,
                COL_SortOrder = obj.COL_SortOrder,
                COL_Steps = obj.COL_Steps,
                COL_Template_FK = obj.COL_Template_FK,
                COL_TextAlign = obj.COL_TextAlign,
                COL_ToolTip = obj.COL_ToolTip,
                COL_TransferTo = obj.COL_TransferTo,
                COL_Unit = obj.COL_Unit,
                COL_ValueTransfer = obj.COL_ValueTransfer,
                COL_TabIndex = obj.COL_TabIndex,
                COL_Visible = obj.COL_Visible,
                COL_Width = obj.COL_Width,
                COL_Valid = obj.COL_Valid
            };
        }

        /// <summary>
        /// Copies one list item row; several rows with the same LIST_Name form one list.
        /// </summary>
        private static SYSLIST MapSYSLIST(EFDTOSYSLIST obj)
        {
            return new SYSLIST()
            {
                LIST_PK = obj.LIST_PK,
                LIST_Caption = obj.LIST_Caption,
                LIST_Color = obj.LIST_Color,
                LIST_Internal = obj.LIST_Internal,
                LIST_Item = obj.LIST_Item,
                LIST_Name = obj.LIST_Name,
                LIST_SortOrder = obj.LIST_SortOrder
            };
        }

        /// <summary>
        /// Copies one class row, keyed to its template through CLASS_Template_FK.
        /// </summary>
        private static SYSCLASS MapSYSCLASS(EFDTOSYSCLASS obj)
        {
            return new SYSCLASS()
            {
                CLASS_PK = obj.CLASS_PK,
                CLASS_ButtonCaption = obj.CLASS_ButtonCaption,
                CLASS_ButtonColor = obj.CLASS_ButtonColor,
                CLASS_Color = obj.CLASS_Color,
                CLASS_Description = obj.CLASS_Description,
                CLASS_Key = obj.CLASS_Key,
                CLASS_NumberFrom = obj.CLASS_NumberFrom,
                CLASS_NumberTo = obj.CLASS_NumberTo,
                CLASS_Template_FK = obj.CLASS_Template_FK,
                CLASS_TextA = obj.CLASS_TextA,
                CLASS_TextB = obj.CLASS_TextB,
                CLASS_Type = obj.CLASS_Type
            };
        }

        /// <summary>
        /// Copies the three fields that link a template to a catalog directory.
        /// </summary>
        private static SYSCTX MapSYSCTX(EFDTOSYSCTX obj)
        {
            return new SYSCTX()
            {
                CTX_PK = obj.CTX_PK,
                CTX_Template_FK = obj.CTX_Template_FK,
                CTX_CatalogDir_FK = obj.CTX_CatalogDir_FK
            };
        }
    }

    /// <summary>
    /// All members are static, so the flags below are shared process-wide by every caller.
    /// </summary>
    public class MultiUserManagement
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.MultiUserManagement";

        /// <summary>
        /// Compared case-sensitively against "SQLITE" in the lock checks; any other value turns
        /// file locking off unless NasSync is set.
        /// </summary>
        public static string databaseType { get; set; }
        /// <summary>
        /// Read from the core application on every access, not cached.
        /// </summary>
        public static bool ViewerMode { get { return TORLATIX.Core.Core.Application.ViewerMode; } }

        /// <summary>
        /// When true, locking applies in every mode, and an existing lock file blocks even its own
        /// owner.
        /// </summary>
        public static bool NasSync { get; set; }

        /// <summary>
        /// Recursive copy that overwrites existing files of the same name. Throws
        /// DirectoryNotFoundException when the source is missing. Without copySubDirs only the
        /// top-level files are copied.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Clears attributes such as read-only on the folder and on every file and folder below it
        /// first, because a recursive delete fails on read-only files.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            dir.Attributes = FileAttributes.Normal;

            foreach (var info in dir.GetFileSystemInfos("*", SearchOption.AllDirectories))
            {
                info.Attributes = FileAttributes.Normal;
            }
            dir.Delete(true);
        }

        /// <summary>
        /// Only acts under CitrixMode. On first use it creates the user folder, copies the whole
        /// data root into it, writes an empty "&lt;user&gt;.sys" marker and repoints the SQLite
        /// path. Later calls compare the marker's write time with Update.xml in the shared
        /// Common\Updates. A newer Update.xml means the shared Common has changed. If Update.xml is
        /// missing, its FileInfo reports the earliest file time, so no refresh happens.
        /// </summary>
        public static void CheckUserConfig(string documentsRootPathFromConfig)
        {
            if (!TORLATIXCommon.Application.CitrixMode) return;
            // Example: a root of "...\TORLATIX" for user "anna" gives "...\TORLATIX-anna".
            string userDirPath = documentsRootPathFromConfig + "-" + Environment.UserName;
            string originalDirPath = V9DataStructure.RootFolder;
            if (!Directory.Exists(userDirPath))
            {
                Directory.CreateDirectory(userDirPath);
                DirectoryCopy(originalDirPath, userDirPath, true);
                File.Create(userDirPath + "\\" + Environment.UserName + ".sys").Close();
                UpdateSysDatabasePathForCitrix(userDirPath);
            }
            if (File.Exists(userDirPath + "\\" + Environment.UserName + ".sys"))
            {
                FileInfo userDirInfo = new FileInfo(userDirPath + "\\" + Environment.UserName + ".sys");
                FileInfo originalDirInfo = new FileInfo(originalDirPath + "\\Common\\Updates\\Update.xml");
                if (originalDirInfo.LastWriteTime > userDirInfo.LastWriteTime)
                {
                    // The old Common is moved aside before the fresh copy, so stale files can't
                    // mix with new ones. It stays in Common_save until the copy has finished.
                    Directory.Move(userDirPath + "\\Common", userDirPath + "\\Common_save");
                    DirectoryCopy(originalDirPath + "\\Common", userDirPath + "\\Common", true);
                    File.Delete(userDirPath + "\\" + Environment.UserName + ".sys");
                    // Recreating the marker stamps it with the refresh time. The next check then
                    // compares against this refresh.
                    File.Create(userDirPath + "\\" + Environment.UserName + ".sys").Close();
                    DeleteDirectory(userDirPath + "\\Common_save");
                }
            }
        }

        /// <summary>
        /// Edits the Program.config inside the user's copy, not the shared one. The connection used
        /// is the one stored for the config's LastDirectory login entry. Only SQLite connections
        /// are changed; both the login info and the config file are saved afterwards.
        /// </summary>
        private static void UpdateSysDatabasePathForCitrix(string userDataRootPath)
        {
            ProgramConfig programConfig = new ProgramConfig(Guid.Empty, Path.Combine(userDataRootPath, "ValvaRiaVX", "Config", "Program.config"));
            string workingDir = programConfig.GetFirstLoginString("LastDirectory", "");
            TORLATIX.Data.ConnectionInfo connInfo = TORLATIX.ValvaRia.ValvaRiaLib.GetLoginConnectionInfo(workingDir, programConfig);
            if (connInfo.DatabaseType == TORLATIX.Data.DatabaseType.SQLite)
            {
                // Only SQLite paths under the public TORLATIX folder are redirected to the user's
                // own folder. Other paths and other database types stay unchanged.
                connInfo.DataSource = connInfo.DataSource.Replace("C:\\Users\\Public\\Documents\\TORLATIX\\", "C:\\Users\\Public\\Documents\\TORLATIX-" + Environment.UserName + "\\");
                TORLATIX.ValvaRia.ValvaRiaLib.SaveLoginConnectionInfo(connInfo, workingDir, false, programConfig);
                programConfig.Save();
            }
        }

        /// <summary>
        /// The lock is "lock.lck" in the project folder, and its first line names the owner.
        /// Returns true when locking is off, when no lock exists (one is then written for the
        /// current user), or when the current user owns it and NasSync is off. userName is set only
        /// when a lock file exists. Example: a file naming user B, read by user C, gives false and
        /// userName "B".
        /// </summary>
        public static bool LockProject(string projectPath, ref string userName)
        {
            bool canLock = true;
            if (NasSync || (TORLATIXCommon.Application.CitrixMode && !ViewerMode && databaseType == "SQLITE"))
            {
                string lockFile = Path.Combine(projectPath, "lock.lck");
                if (File.Exists(lockFile))
                {
                    TextReader trReader = new StreamReader(lockFile);
                    userName = trReader.ReadLine();
                    trReader.Close();
                    // Under NasSync any existing lock blocks; otherwise only another user's lock
                    // does.
                    if (NasSync || Environment.UserName != userName)
                    {
                        canLock = false;
                    }
                }
                else
                {
                    StreamWriter swWriter = new StreamWriter(lockFile);
                    swWriter.WriteLine(Environment.UserName);
                    swWriter.Close();
                }
            }
            return canLock;
        }

        /// <summary>
        /// Deletes the lock only when its first line matches the current user; another owner gives
        /// false. Returns true when locking is off or no lock file exists.
        /// </summary>
        public static bool UnlockProject(string projectPath)
        {
            if (NasSync || (TORLATIXCommon.Application.CitrixMode && !ViewerMode && databaseType == "SQLITE"))
            {
                string lockFile = Path.Combine(projectPath, "lock.lck");
                if (File.Exists(lockFile))
                {
                    TextReader trReader = new StreamReader(lockFile);
                    string userName = trReader.ReadLine();
                    trReader.Close();
                    if (userName != Environment.UserName)
                    {
                        return false;
                    }
                    else
                    {
                        File.Delete(lockFile);
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Adds no members, so it behaves exactly like BackgroundWorker.
    /// </summary>
    public class BackgroundProcess : System.ComponentModel.BackgroundWorker
    { }
}
