using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
   /// <summary>
   /// This object encapsulates the functionality of a Document Extension record.
   /// </summary>
   [Serializable]
   [DataContract()]
   [DefaultProperty("Name")]
   public sealed class DocuX : BaseObjects<DocuX, Data.EF.DOCUX>
   {
      #region Public column name constants
      /// <summary>
      /// Primary key column name.
      /// </summary>
      public const string DX_PK = "DX_PK";
      /// <summary>
      /// Foreign key column name. Establishes a link to the Document.
      /// </summary>
      public const string DX_DOCU_FK = "DX_Docu_FK";
      /// <summary>
      /// Foreign key column name. Describes the type of record this document is associated with.
      /// </summary>
      public const string DX_TABLEDIR_REF = "DX_TableDir_REF";
      /// <summary>
      /// Primary key column name. Describes the record this document is associated with.
      /// </summary>
      public const string DX_RECORD_REF = "DX_Record_REF";
      /// <summary>
      /// Visibility of the object to other users.
      /// </summary>
      public const string DX_VISIBILITY = "DX_Visibility";
      /// <summary>
      /// Time stamp column name.
      /// </summary>
      public const string DX_TIMESTAMP = "DX_TimeStamp";
      #endregion

      #region Public constructors
      /// <summary>
      /// Constructor that links a Document object to an Associated Entity.
      /// </summary>
      public DocuX(Guid tableDir, Guid record, Guid document)
         : base(true)
      {
         m_object = new Data.EF.DOCUX[1];
         m_object[0] = new Data.EF.DOCUX();
         m_object[0].DX_PK = Guid.NewGuid();
         m_object[0].DX_TableDir_REF = tableDir;
         m_object[0].DX_Record_REF = record;
         m_object[0].DX_Docu_FK = document;

         CreateEntityKey();
         ObjectState = new ObjectState(true, 1);
      }
      /// <summary>
      /// Empty constructor.
      /// </summary>
      public DocuX()
      {
      }
      /// <summary>
      /// Constructor wrapping a single data object.
      /// </summary>
      /// <param name="obj">System data object.</param>
      public DocuX(Data.EF.DOCUX obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor wrapping a list of data objects.
      /// </summary>
      /// <param name="obj">System data objects.</param>
      public DocuX(Data.EF.DOCUX[] obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor carrying an error.
      /// </summary>
      /// <param name="err">Error to carry.</param>
      public DocuX(Exception err)
         : base(err)
      {
      }
      #endregion

      #region Public methods
      /// <summary>
      /// Finds a document reference object within the context.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="tableDir">TableDir primary key.</param>
      /// <param name="record">Associated record primary key.</param>
      /// <param name="document">Document primary key.</param>
      /// <returns>
      /// Reference to the object if found in the local context.
      /// </returns>
      public static Data.EF.DOCUX FindByObjectAndDocument(Data.EF.WCUSEREntities ent, Guid tableDir, Guid record, Guid document)
      {
         Data.EF.DOCUX res;
         foreach (ObjectStateEntry row in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted) //Search locally first
                                          .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.DOCUX))))
         {
            res = (Data.EF.DOCUX)row.Entity;
            if (res.DX_TableDir_REF == tableDir && res.DX_Record_REF == record && res.DX_Docu_FK == document)
            {
               if (row.State == EntityState.Deleted) //If the object is marked for deletion, we treat it as it doesn't exist locally
                  return null;
               return res;
            }
         }
         return ent.DOCUX.FirstOrDefault(r => r.DX_TableDir_REF == tableDir && r.DX_Record_REF == record && r.DX_Docu_FK == document);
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
      /// Returns the records matching a list of conditions.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="criteria">Filter criteria.</param>
      /// <param name="orderBy">Sort criteria.</param>
      /// <param name="skip">Number of result records to skip.</param>
      /// <param name="take">Maximum number of records to return.</param>
      /// <returns>Array with the located objects.</returns>
      public static Data.EF.DOCUX[] DOCUXS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
      {
         return GetObjects(ent, criteria, orderBy, skip, take);
      }
      #endregion
   }//DocuX
}
