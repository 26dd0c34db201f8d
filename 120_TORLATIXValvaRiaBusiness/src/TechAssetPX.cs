using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
   /// <summary>
   /// This object encapsulates the functionality of a TechAsset Parameter Extension record.
   /// </summary>
   [Serializable]
   [DataContract()]
   [DefaultProperty("Name")]
   public sealed class TechAssetPX : BaseObjects<TechAssetPX, Data.EF.TAPX>
   {
      #region Public column name constants
      /// <summary>
      /// Primary key column name.
      /// </summary>
      public const string TAPX_PK = "TAPX_PK";
      /// <summary>
      /// Foreign key column name.
      /// </summary>
      public const string TAPX_TECHASST_FK = "TAPX_TechAsst_FK";
      /// <summary>
      /// The id of the Participant record expressing this feature.
      /// </summary>
      public const string TAPX_PARTICIPANT_REF = "TAPX_Participant_REF";
      /// <summary>
      /// The record type expressing this feature.
      /// </summary>
      public const string TAPX_TYPE = "TAPX_Type";
      /// <summary>
      /// Time stamp column name.
      /// </summary>
      public const string TAPX_TIMESTAMP = "TAPX_TimeStamp";
      #endregion

      #region Public constructors
      /// <summary>
      /// Default constructor.
      /// </summary>
      public TechAssetPX(Guid techAsset, Guid participant, string asType = "UKN")
         : base(true)
      {
         m_object = new Data.EF.TAPX[1];
         m_object[0] = new Data.EF.TAPX();
         m_object[0].TAPX_PK = Guid.NewGuid();
         m_object[0].TAPX_TechAsst_FK = techAsset;
         m_object[0].TAPX_Participant_REF = participant;
         m_object[0].TAPX_Type = asType;

         CreateEntityKey();
         ObjectState = new ObjectState(true, 1);
      }
      /// <summary>
      /// Empty constructor.
      /// </summary>
      public TechAssetPX()
      {
      }
      /// <summary>
      /// Constructor wrapping a single data object.
      /// </summary>
      /// <param name="obj">System data object.</param>
      public TechAssetPX(Data.EF.TAPX obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor wrapping a list of data objects.
      /// </summary>
      /// <param name="obj">System data objects.</param>
      public TechAssetPX(Data.EF.TAPX[] obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor carrying an error.
      /// </summary>
      /// <param name="err">Error to carry.</param>
      public TechAssetPX(Exception err)
         : base(err)
      {
      }
      #endregion

      #region Public methods
      /// <summary>
      /// Finds a TechAsset within the local context.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="techAsset">Key of the technical asset.</param>
      /// <param name="participant">Id of the participant.</param>
      /// <param name="asType">Type of the record.</param>
      /// <returns>
      /// Reference to the object if found in the local context.
      /// </returns>
      public static Data.EF.TAPX FindByTechAssetAndParticipantType(Data.EF.WCUSEREntities ent, Guid techAsset, Guid participant, string asType)
      {
         if (string.IsNullOrEmpty(asType))
            return null;
         Data.EF.TAPX res;
         foreach (ObjectStateEntry row in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted) //Search locally first
                                          .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.TAPX))))
         {
            res = (Data.EF.TAPX)row.Entity; 
            if (res.TAPX_TechAsst_FK == techAsset && res.TAPX_Participant_REF == participant && asType.Equals(res.TAPX_Type, StringComparison.OrdinalIgnoreCase))
            {
               if (row.State == EntityState.Deleted) //If the object is marked for deletion, we treat it as it doesn't exist locally
                  return null;
               return res;
            }
         }
         return ent.TAPX.FirstOrDefault(r => r.TAPX_TechAsst_FK == techAsset && r.TAPX_Participant_REF == participant && r.TAPX_Type.Equals(asType, StringComparison.OrdinalIgnoreCase));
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
      public static Data.EF.TAPX[] TAPXS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
      {
         return GetObjects(ent, criteria, orderBy, skip, take);
      }
      #endregion
   }
}
