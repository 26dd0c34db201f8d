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
   /// This object encapsulates the functionality of a Location record.
   /// </summary>
   [Serializable]
   [DataContract()]
   [DefaultProperty("Name")]
   public sealed class _Location : BaseObjects<_Location, Data.EF.LOCATION>
   {
      #region Public column name constants
      /// <summary>
      /// Primary key column name.
      /// </summary>
      public const string LOC_PK = "LOC_PK";
      /// <summary>
      /// Alternate key column name.
      /// </summary>
      public const string LOC_KEY = "LOC_Key";
      /// <summary>
      /// Type of location record.
      /// </summary>
      public const string LOC_TYPE = "LOC_Type";
      /// <summary>
      /// Numeric identifier of the associated country in the police DB database.
      /// </summary>
      public const string LOC_COUNTRYKEY = "LOC_CountryKey";
      /// <summary>
      /// Country name.
      /// </summary>
      public const string LOC_COUNTRYNAME = "LOC_CountryName";
      /// <summary>
      /// Numeric identifier of the associated district in the police DB database.
      /// </summary>
      public const string LOC_DISTRICTKEY = "LOC_DistrictKey";
      /// <summary>
      /// District name.
      /// </summary>
      public const string LOC_DISTRICT = "LOC_District";
      /// <summary>
      /// Numeric identifier of the associated community in the police DB database.
      /// </summary>
      public const string LOC_COMMUNITYKEY = "LOC_CommunityKey";
      /// <summary>
      /// Community name.
      /// </summary>
      public const string LOC_COMMUNITY = "LOC_Community";
      /// <summary>
      /// Numeric identifier of the associated city in the police DB database.
      /// </summary>
      public const string LOC_CITYKEY = "LOC_CityKey";
      /// <summary>
      /// City name.
      /// </summary>
      public const string LOC_CITYNAME = "LOC_CityName";
      /// <summary>
      /// Numeric identifier of the associated street in the police DB database.
      /// </summary>
      public const string LOC_STREETKEY = "LOC_StreetKey";
      /// <summary>
      /// Street name.
      /// </summary>
      public const string LOC_STREETNAME = "LOC_StreetName";
      /// <summary>
      /// Division name.
      /// </summary>
      public const string LOC_DIVISION = "LOC_Division";
      /// <summary>
      /// Open text comment about the location.
      /// </summary>
      public const string LOC_MEMO = "LOC_Memo";
      /// <summary>
      /// Description of the ownership chain.
      /// </summary>
      public const string LOC_OWNERSHIP = "LOC_Ownership";
      /// <summary>
      /// Default sort order column name.
      /// </summary>
      public const string LOC_SORTORDER = "LOC_SortOrder";
      /// <summary>
      /// System data column name.
      /// </summary>
      public const string LOC_SYSDATA = "LOC_SysData";
      /// <summary>
      /// Soft delete flag column name.
      /// </summary>
      public const string LOC_DELETED = "LOC_Deleted";
      /// <summary>
      /// Time stamp column name.
      /// </summary>
      public const string LOC_TIMESTAMP = "LOC_TimeStamp";
      #endregion

      #region Public constructors
      /// <summary>
      /// Default constructor.
      /// </summary>
      public _Location(string countryName = null, string cityName = "New City", string streetName = null, string community = null, string district = null, string type = "UKN")
         : base(true)
      {
         m_object = new Data.EF.LOCATION[1];
         m_object[0] = new Data.EF.LOCATION();
         m_object[0].LOC_PK = Guid.NewGuid();
         m_object[0].LOC_Type = type;
         m_object[0].LOC_CountryName = countryName;
         m_object[0].LOC_CityName = cityName;
         m_object[0].LOC_StreetName = streetName;
         m_object[0].LOC_Community = community;
         m_object[0].LOC_District = district;

         CreateEntityKey();
         ObjectState = new ObjectState(true, 1);
      }
      /// <summary>
      /// Empty constructor.
      /// </summary>
      public _Location()
      {
      }
      /// <summary>
      /// Constructor wrapping a single data object.
      /// </summary>
      /// <param name="obj">System data object.</param>
      public _Location(Data.EF.LOCATION obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor wrapping a list of data objects.
      /// </summary>
      /// <param name="obj">System data objects.</param>
      public _Location(Data.EF.LOCATION[] obj)
         : base(obj)
      {
      }
      /// <summary>
      /// Constructor carrying an error.
      /// </summary>
      /// <param name="err">Error to carry.</param>
      public _Location(Exception err)
         : base(err)
      {
      }
      #endregion

      #region Public methods
      /// <summary>
      /// Finds a location within the local context by key.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="key">Location ID to find.</param>
      /// <returns>
      /// Reference to the object if found in the local context.
      /// </returns>
      public static Data.EF.LOCATION FindByKey(Data.EF.WCUSEREntities ent, string key)
      {
         if (string.IsNullOrEmpty(key))
            return null;
         Data.EF.LOCATION res;
         foreach (ObjectStateEntry row in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted) //Search locally first
                                          .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.LOCATION))))
         {
            res = (Data.EF.LOCATION)row.Entity;
            if (key.Equals(res.LOC_Key, StringComparison.OrdinalIgnoreCase))
            {
               if (row.State == EntityState.Deleted) //If the object is marked for deletion, we treat it as it doesn't exist locally
                  return null;
               return res;
            }
         }
         return ent.LOCATION.FirstOrDefault(r => r.LOC_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
      }
      /// <summary>
      /// Finds a location on the basis of the main components.
      /// </summary>
      /// <param name="ent">System ObjectContext.</param>
      /// <param name="countryName">Name of the country, can be NULL.</param>
      /// <param name="cityName">Name of the city, can be NULL.</param>
      /// <param name="streetName">Name of the street, can be NULL.</param>
      /// <param name="community">Name of the community, can be NULL.</param>
      /// <param name="district">Name of the district, can be NULL.</param>
      /// <returns>Located location, although NULL.</returns>
      public static Data.EF.LOCATION FindByLocation(Data.EF.WCUSEREntities ent, string countryName, string cityName, string streetName, string community = null, string district = null)
      {
         Data.EF.LOCATION res;
         foreach (ObjectStateEntry row in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted) //Search locally first
                                          .Where(r => r.Entity.GetType().Equals(typeof(Data.EF.LOCATION))))
         {
            res = (Data.EF.LOCATION)row.Entity;
            if ((string.IsNullOrEmpty(countryName) || countryName.Equals(res.LOC_CountryName, StringComparison.OrdinalIgnoreCase)) &&
                (string.IsNullOrEmpty(cityName) || cityName.Equals(res.LOC_CityName, StringComparison.OrdinalIgnoreCase)) &&
                (string.IsNullOrEmpty(streetName) || streetName.Equals(res.LOC_StreetName, StringComparison.OrdinalIgnoreCase)) &&
                (string.IsNullOrEmpty(community) || community.Equals(res.LOC_Community, StringComparison.OrdinalIgnoreCase)) &&
                (string.IsNullOrEmpty(district) || district.Equals(res.LOC_District, StringComparison.OrdinalIgnoreCase)))
            {
               if (row.State == EntityState.Deleted) //If the object is marked for deletion, we treat it as it doesn't exist locally
                  return null;
               return res;
            }
         }
         return ent.LOCATION.FirstOrDefault(r => (string.IsNullOrEmpty(countryName) || r.LOC_CountryName.Equals(countryName, StringComparison.OrdinalIgnoreCase)) &&
                                                 (string.IsNullOrEmpty(cityName) || r.LOC_CityName.Equals(cityName, StringComparison.OrdinalIgnoreCase)) &&
                                                 (string.IsNullOrEmpty(streetName) || r.LOC_StreetName.Equals(streetName, StringComparison.OrdinalIgnoreCase)) &&
                                                 (string.IsNullOrEmpty(community) || r.LOC_Community.Equals(community, StringComparison.OrdinalIgnoreCase)) &&
                                                 (string.IsNullOrEmpty(district) || r.LOC_District.Equals(district, StringComparison.OrdinalIgnoreCase)));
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
         return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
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
         sql += "SELECT T0.LOC_PK FROM WCUSEREntities.LOCATION AS T0";
         sql += " WHERE ((T0.LOC_Deleted Is Null)";
         if (!string.IsNullOrEmpty(criteria))
            sql += " AND (" + criteria + ")";
         sql += ")";

         if (!string.IsNullOrEmpty(orderBy)) //Added conditional order by construction
            sql = sql + " ORDER BY " + orderBy;
         if (skip > 0 && take > 0)
            return new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Skip(skip).Take(take).ToNavigatorObjects().ToArray();
         if (skip > 0)
            return new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Skip(skip).ToNavigatorObjects().ToArray();
         if (take > 0)
            return new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Take(take).ToNavigatorObjects().ToArray();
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
         return LOCATIONS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects() { Value = r.Value, Display = r.Display, _Type = r.LOC_Type }).ToArray();
      }

      /// <summary>
      /// Returns an object list of all optional documents.
      /// </summary>
      /// <param name="criteria">Filter expression ('WHERE' clause without the 'WHERE' literal).</param>
      /// <param name="orderBy">Order condition ('ORDER BY' clause without the 'ORDER BY' literal).</param>
      /// <param name="skip">skip the first N results.</param>
      /// <param name="take">Number of records requested.</param>
      /// <returns>Array with the located documents.</returns>
      public override Data.EF.DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
      {
         return base.DOCUMENTS(criteria, orderBy, skip, take);
      }
      /// <summary>
      /// Adds a document to the list of records.
      /// </summary>
      /// <param name="obj">Document object to add.</param>
      /// <param name="exclusive">FLAG true if the document is to be exclusive to this record, otherwise false.</param>
      /// <returns>Reference to the extension object.</returns>
      public override DocuX AddDocument(Docu obj, bool exclusive)
      {
         return base.AddDocument(obj, exclusive);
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
      public static Data.EF.LOCATION[] LOCATIONS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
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
         public const string Default = "T0.LOC_SortOrder";
         /// <summary>
         /// Order by city then street name
         /// </summary>
         public const string CityStreet = "T0.LOC_CityName, T0.LOC_StreetName";
         /// <summary>
         /// Order by class type and coordinates
         /// </summary>
         public const string Location = "T0.LOC_LocationName";
      }
      #endregion
   }
}
