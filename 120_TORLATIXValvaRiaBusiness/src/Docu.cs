using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
   /// <summary>
   /// This object encapsulates the functionality of a Document record.
   /// </summary>
   [Serializable]
   [DataContract()]
   [DefaultProperty("Name")]
   public sealed class Docu : BaseObjects<Docu, Data.EF.DOCU>
   {
      #region Public column name constants
      /// <summary>
      /// Primary key column name.
      /// </summary>
      public const string DOC_PK = "DOC_PK";
      /// <summary>
      /// Foreign key column name. Described the type of record this document is associated with.
      /// </summary>
      public const string DOC_TABLEDIR_REF = "DOC_TableDir_REF";
      /// <summary>
      /// Foreign key column name. Described the record this document is associated with.
      /// </summary>
      public const string DOC_RECORD_REF = "DOC_Record_REF";
      /// <summary>
      /// Type of document, departes from the type of record it is associated with. CANO: Closed AVI N Output; SPF: Survey Processed File; PAF: Periodic Assessment File 
      /// </summary>
      public const string DOC_TYPE = "DOC_Type";
      /// <summary>
      /// The version of the application that generated the document.
      /// </summary>
      public const string DOC_VERSION = "DOC_Version";
      /// <summary>
      /// Document Key. Departes from the type of document it is referring to.
      /// </summary>
      public const string DOC_KEY = "DOC_Key";
      /// <summary>
      /// Description of the document.
      /// </summary>
      public const string DOC_DESCRIPTION = "DOC_Description";
      /// <summary>
      /// Host folder of the document.
      /// </summary>
      public const string DOC_HOSTDIR_REF = "DOC_HostDir_REF";
      /// <summary>
      /// File path of the document.
      /// </summary>
      public const string DOC_FILEPATH = "DOC_FilePath";
      /// <summary>
      /// File name of the document.
      /// </summary>
      public const string DOC_FILENAME = "DOC_FileName";
      /// <summary>
      /// File type of the document.
      /// </summary>
      public const string DOC_FILETYPE = "DOC_FileType";
      /// <summary>
      /// Generation source of the document: REP (Report), LPT (LPT Method), XML (XML Method)...
      /// </summary>
      public const string DOC_SOURCE = "DOC_Source";
      /// <summary>
      /// Generation process. VD-OFF: CCTV Survey Report
      /// </summary>
      public const string DOC_PROCESS = "DOC_Process";
      /// <summary>
      /// Creation date of the document.
      /// </summary>
      public const string DOC_CREATIONDATE = "DOC_CreationDate";
      /// <summary>
      /// Creation time of the document.
      /// </summary>
      public const string DOC_CREATIONTIME = "DOC_CreationTime";
      /// <summary>
      /// Creator of the document.
      /// </summary>
      public const string DOC_CREATOR = "DOC_Creator";
      /// <summary>
      /// Document status: "CR": Created; "PB": Published, "PU": Private
      /// </summary>
      public const string DOC_STATE = "DOC_State";
      /// <summary>
      /// Aggregated test result information about the document.
      /// </summary>
      public const string DOC_TESTJOURNAL = "DOC_TestJournal";
      /// <summary>
      /// Aggregated meta information about the document.
      /// </summary>
      public const string DOC_METADATA = "DOC_MetaData";
      /// <summary>
      /// Embedded picture to be used as a document preview image.
      /// </summary>
      public const string DOC_PREVIEW = "DOC_Preview";
      /// <summary>
      /// Open text comment about the document.
      /// </summary>
      public const string DOC_MEMO = "DOC_Memo";
      /// <summary>
      /// Consolidated key referencing a foreign object.
      /// </summary>
      public const string DOC_FOREIGN_REF = "DOC_Foreign_REF";
      /// <summary>
      /// Default sort order column name.
      /// </summary>
      public const string DOC_SORTORDER = "DOC_SortOrder";
      /// <summary>
      /// System data column name.
      /// </summary>
      public const string DOC_SYSDATA = "DOC_SysData";
      /// <summary>
      /// Soft delete flag column name.
      /// </summary>
      public const string DOC_DELETED = "DOC_Deleted";
      /// <summary>
      /// Time stamp column name.
      /// </summary>
      public const string DOC_TIMESTAMP = "DOC_TimeStamp";
      #endregion

      #region Public constructors
      /// <summary>
      /// Default constructor.
      /// </summary>
      public Docu(string fileName = "New Document", string filePath = null, string type = "UKN")
         : base(true)
      {
         m_object = new Data.EF.DOCU[1];
         m_object[0] = new Data.EF.DOCU();
         m_object[0].DOC_PK = Guid.NewGuid();
         m_object[0].DOC_FileName = fileName;
         m_object[0].DOC_FilePath = filePath;
         m_object[0].DOC_Type = type;

         CreateEntityKey();
         ObjectState = new ObjectState(true, 1);
      }
      /// <summary>
      /// Empty constructor.
      /// </summary>
      public Docu()
      {
      }
      /// <summary>
      /// Constructor wrapping a single data object.
      /// </summary>
      /// <param name="obj">System data object.</param>
      public Docu(Data.EF.DOCU obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor wrapping a list of data objects.
      /// </summary>
      /// <param name="obj">System data objects.</param>
      public Docu(Data.EF.DOCU[] obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor carrying an error.
      /// </summary>
      /// <param name="err">Error to carry.</param>
      public Docu(Exception err)
         : base(err)
      {
      }
      #endregion

      #region Public methods
      /// <summary>
      /// Finds a Document within the local context.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="fileName">Document file name.</param>
      /// <param name="filePath">Document file path.</param>
      /// <returns>
      /// Reference to the object if found in the local context.
      /// </returns>
      public static Data.EF.DOCU FindByNameAndPath(Data.EF.WCUSEREntities ent, string fileName, string filePath)
      {
         //If there's no filepath specified we can search for any path.
         if (string.IsNullOrEmpty(fileName))
            return null;
         Data.EF.DOCU res;
         foreach (ObjectStateEntry row in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted) //Search locally first
                                          .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.DOCU))))
         {
            res = (Data.EF.DOCU)row.Entity;
            if (fileName.Equals(res.DOC_FileName, StringComparison.OrdinalIgnoreCase))
            {
               if (string.IsNullOrEmpty(filePath) || filePath.Equals(res.DOC_FilePath, StringComparison.OrdinalIgnoreCase))
               {
                  if (row.State == EntityState.Deleted) //If the object is marked for deletion, we treat it as it doesn't exist locally
                     return null;
                  return res;
               }
            }               
         }
         if (string.IsNullOrEmpty(filePath))
            return ent.DOCU.FirstOrDefault(t => t.DOC_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
         return ent.DOCU.FirstOrDefault(r => r.DOC_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase) && r.DOC_FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));
      }
      /// <summary>
      /// Searches a Docu object based on a foreign key reference. Returns the first found.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="foreignKey">DOC_Record_REF.</param>
      /// <returns>Located project reference.</returns>
      public static Data.EF.DOCU FindByForeignKey(Data.EF.WCUSEREntities ent, Guid foreignKey)
      {
         if (Guid.Empty.Equals(foreignKey))
            return null;
         Data.EF.DOCU e;
         foreach (ObjectStateEntry row in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted) //Search locally first
                                          .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.DOCU))))
         {
            e = (Data.EF.DOCU)row.Entity;
            if (foreignKey.Equals(e.DOC_Record_REF))
            {
               if (row.State == EntityState.Deleted) //If the object is marked for deletion, we treat it as it doesn't exist locally
                  return null;
               return e;
            }
         }
         return ent.DOCU.FirstOrDefault(r => r.DOC_Record_REF == foreignKey);
      }
      /// <summary>
      /// Marks an object for deletion.
      /// </summary>
      /// <param name="ent">System object context.</param>
      /// <param name="obj">System data object.</param>
      /// <param name="undoPoint">UTC timestamp consistent with undo</param>
      /// <param name="user">User performing the operation.</param>
      /// <param name="workstation">Workstation from which the user performs the operation.</param>
      /// <param name="options">Bit field with the delete options.</param>
      /// <returns>Object reference.</returns>
      public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
      {
         return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
      }
      /// <summary>
      /// Returns the records matching a list of conditions optimizing performance.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="criteria">Filter criteria.</param>
      /// <param name="orderBy">Sort criteria.</param>
      /// <param name="skip">Number of result records to skip.</param>
      /// <param name="take">Maximum number of records to return.</param>
      /// <returns>Array with the located objects.</returns>
      public static NavigatorObjects[] NavigatorShortList(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
      {
         var sql = "";
         sql += "SELECT T0.DOC_PK FROM WCUSEREntities.DOCU AS T0";
         sql += " WHERE ((T0.DOC_Deleted Is Null)";
         if (!string.IsNullOrEmpty(criteria))
            sql += " AND (" + criteria + ")";
         sql += ")";

         if (!string.IsNullOrEmpty(orderBy)) //Added conditional order by construction
            sql = sql + " ORDER BY " + orderBy;
         else if (skip > 0 || take > 0)
            sql = sql + " ORDER BY " + SortOrderBy.Default;
         if (skip >= 0 && take > 0)
            return new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Skip(skip).Take(take).ToNavigatorObjects().ToArray();
         if (skip > 0)
            return new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Skip(skip).ToNavigatorObjects().ToArray();
         return new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).ToNavigatorObjects().ToArray();
      }
      /// <summary>
      /// Returns the records matching a list of conditions optimizing performance.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="criteria">Filter criteria.</param>
      /// <param name="orderBy">Sort criteria.</param>
      /// <param name="skip">Number of result records to skip.</param>
      /// <param name="take">Maximum number of records to return.</param>
      /// <returns>Array with the located objects.</returns>
      public static TreeViewObjects[] TreeViewShortList(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
      {
         return DOCUS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects() { Value = r.Value, Display = r.Display, _Type = r.DOC_Type, Parent = r.DOC_Record_REF }).ToArray();
      }

      /// <summary>
      /// Returns the records matching a list of conditions.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="criteria">Filter criteria.</param>
      /// <param name="orderBy">Sort criteria.</param>
      /// <param name="skip">Number of result records to skip.</param>
      /// <param name="take">Maximum number of records to return.</param>
      /// <returns>Array with the located objects.</returns>
      public static Data.EF.DOCU[] DOCUS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
      {
         return GetObjects(ent, criteria, orderBy, skip, take);
      }

      /// <summary>
      /// Sorting options
      /// </summary>
      public static class SortOrderBy
      {
         /// <summary>
         /// Order by the order encoded in the database
         /// </summary>
         public const string Default = "T0.DOC_SortOrder";
         /// <summary>
         /// Order by key
         /// </summary>
         public const string NameType = "T0.DOC_Key, T0.DOC_Type";
         /// <summary>
         /// Order by type
         /// </summary>
         public const string TypeName = "T0.DOC_Type, T0.DOC_Key";
      }
      #endregion
   }
}
