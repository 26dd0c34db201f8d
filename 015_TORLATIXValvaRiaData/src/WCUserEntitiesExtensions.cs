/*
 * Extension methods that connect stored project records to the Entity Framework object layer. A
 * project row is turned into connection settings, with its stored password decrypted, and then
 * wrapped in a DataConnector. Other methods find the ObjectContext that owns an entity, prepare
 * string queries through EFQueryHelper and wrap their failures, attach or detach entities on a
 * WCUSEREntities context, resolve media file paths with a fallback to the project folder, and read
 * string length limits from the conceptual model. No state is shared; each method works only on
 * its arguments.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;

namespace TORLATIX.ValvaRia.Data
{
    public static class WCUSEREntitiesExtensions
    {
        /// <summary>
        /// All settings come from GetConnectionInfo, so a failure while decrypting the password
        /// surfaces here.
        /// </summary>
        public static DataConnector CreateDataConnector(this PROJDIR project)
        {
            ConnectionInfo connection = project.GetConnectionInfo();

            return new DataConnector(connection);
        }

        public static ConnectionInfo GetConnectionInfo(this PROJDIR project)
        {
            // A null or empty stored password becomes an empty string without calling CryptoCoder;
            // otherwise the stored text is decrypted, with null passed as the second argument.
            string password = String.IsNullOrEmpty(project.PDIR_Password) ? String.Empty : new CryptoCoder().DecryptString(project.PDIR_Password, null);

            // CoreLib.ToInt is given 0 as its default, so when the stored authentication text
            // cannot be converted the value 0 is cast to AuthenticationType.
            return new ConnectionInfo()
            {
                DatabaseTypeText = project.PDIR_DatabaseType,
                Authentication = (AuthenticationType)CoreLib.ToInt(project.PDIR_Authentication, 0),
                ServerOrPath = project.PDIR_ServerOrPath,
                Service = project.PDIR_Service,
                DatabaseName = project.PDIR_Database,
                UserName = project.PDIR_User,
                Password = password,
                Encrypted = CoreLib.ToBool(project.PDIR_Encrypted),
                Options = project.PDIR_DatabaseOption
            };
        }

        /// <summary>
        /// Returns null when the instance or OBJ_Complex_Shape is null. Otherwise it removes spaces
        /// and upper-cases the text, but not the argument, so the argument must already be
        /// upper-case with no spaces. For example, "CoordinateSystemIndication": "Network" becomes
        /// "COORDINATESYSTEMINDICATION":"NETWORK", which matches the argument "NETWORK" but not
        /// "Network".
        /// </summary>
        public static bool? IsDWAImportCoordinateSystemSpecified(this IMainSewerObject inst, string dwaCoordinateSystem)
        {
            // "CoordinateSystemIndication":"Network"
            return inst?.OBJ_Complex_Shape?.Replace(" ", "").ToUpper().Contains("\"COORDINATESYSTEMINDICATION\":\"" + dwaCoordinateSystem + "\"");
        }

        /// <summary>
        /// The context is reached through the first related end: a source query built from it
        /// carries its ObjectContext. A detached entity gives no ObjectQuery and causes the second
        /// exception.
        /// </summary>
        public static ObjectContext GetContext(this EntityObject entityObject)
        {
            if (entityObject == null)
            {
                throw new ArgumentNullException("entity");
            }

            //Get object's state manager
            var relationship = ((IEntityWithRelationships)entityObject).RelationshipManager.GetAllRelatedEnds().FirstOrDefault();
            // An entity type with no relationships always fails here, even when it is attached.
            if (relationship == null)
            {
                throw new Exception("No relationships found");
            }

            ObjectQuery query = relationship.CreateSourceQuery() as ObjectQuery;
            if (query == null)
            {
                throw new Exception("The Entity is Detached");
            }

            return query.Context;
        }

        /// <summary>
        /// Returns null instead of throwing when the owning context is not of type T.
        /// </summary>
        public static T GetContext<T>(this EntityObject entityObject) where T : System.Data.Entity.Core.Objects.ObjectContext
        {
            return entityObject.GetContext() as T;
        }

        #region Query

        /// <summary>
        /// All three overloads forward to EFQueryHelper.PrepareQuery and rethrow any failure with
        /// the query text, keeping the cause as the inner exception. Errors raised later, while the
        /// returned IQueryable is enumerated, are not wrapped.
        /// </summary>
        public static System.Linq.IQueryable<T> QueryFromString<T>(this TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, string query, string queryJobInvoice = null)
        {
            try
            {
                return EFQueryHelper.PrepareQuery<T>(context, query, queryJobInvoice);
            }
            catch (Exception ex)
            {
                throw new Exception("PrepareQuery faild for: " + query, ex);
            }
        }

        public static System.Linq.IQueryable<T> QueryFromString<T>(this TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, string query, string subQuery, string subQueryKey)
        {
            try
            {
                return EFQueryHelper.PrepareQuery<T>(context, query, subQuery, subQueryKey);
            }
            catch (Exception ex)
            {
                throw new Exception("PrepareQuery faild for: " + query, ex);
            }
        }

        public static System.Linq.IQueryable<T> QueryFromString<T>(this TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, string query, string subQuery, string subQueryKey, string subQuery2, string subQueryKey2)
        {
            try
            {
                return EFQueryHelper.PrepareQuery<T>(context, query, subQuery, subQueryKey, subQuery2, subQueryKey2);
            }
            catch (Exception ex)
            {
                throw new Exception("PrepareQuery faild for: " + query, ex);
            }
        }

        /// <summary>
        /// Returns true only when this call attached the entity. Already-tracked entities and
        /// entities whose key container name starts with "WCMETA" are left untouched.
        /// </summary>
        public static bool AttachIfDetached(this WCUSEREntities context, EntityObject entity)
        {
            if (entity.EntityState != EntityState.Detached)
            {
                // Entity ist bereits attached
                return false;
            }

            // check if the entityKey belongs to an EntityObject defined in the WCMETA database.
            // it's quite hacky, but if the EntityKey.EntityContainerName starts with the string, it's safe to assume, the EntityObject belongs to the
            // WCMETA database (all names, which are used as context in msut regular ObjectsContext derived classes, should start with "WCMETA"
            if (entity.EntityKey.EntityContainerName.StartsWith("WCMETA"))
            {
                // the entity belongs to WCMETA database, don't attach it.
                return false;
            }

            //instead of attaching the doStatusType, 'Detach' the first instance of he same object (equal keys) and attach the new object...

            // Get reference to object if any is present
            EntityObject existingEntityReference = (context.GetObjectByKey(entity.EntityKey)) as EntityObject;

            // Detaching the tracked instance with the same key first lets Attach take the caller's
            // instance in its place rather than clash on the key.
            if (existingEntityReference != null)
            {
                // Detach existing reference
                context.Detach(existingEntityReference);
            }

            //new object always overwrites the detached object
            context.Attach(entity);

            return true;
        }

        /// <summary>
        /// TryGetObjectStateEntry leaves ose null for an entity this context does not track, so
        /// such entities are ignored.
        /// </summary>
        public static void DetachIfAttached(this WCUSEREntities context, EntityObject entity)
        {
            ObjectStateEntry ose;
            context.ObjectStateManager.TryGetObjectStateEntry(entity, out ose);
            if (ose != null && ose.State != EntityState.Detached)
            {
                context.Detach(entity);
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// The stored OMM_FilePath is used only if that directory exists on this machine. Otherwise
        /// type "CLI" maps to Video\Sec and any other type to Picture\Sec under projectPath. For
        /// example, projectPath C:\Proj, type CLI and file a.mpg give C:\Proj\Video\Sec\a.mpg.
        /// </summary>
        public static string GetFilePath(this SECOBSMM media, string projectPath)
        {
            string path = media.OMM_FilePath;

            if (!System.IO.Directory.Exists(path))
            {
                path = System.IO.Path.Combine(projectPath, media.OMM_Type == "CLI" ? "Video\\Sec" : "Picture\\Sec");
            }

            return System.IO.Path.Combine(path, media.OMM_FileName);
        }

        /// <summary>
        /// Same fallback as the section media overload, but the folders are Video\Nod and
        /// Picture\Nod.
        /// </summary>
        public static string GetFilePath(this NODOBSMM media, string projectPath)
        {
            string path = media.OMM_FilePath;

            if (!System.IO.Directory.Exists(path))
            {
                path = System.IO.Path.Combine(projectPath, media.OMM_Type == "CLI" ? "Video\\Nod" : "Picture\\Nod");
            }

            return System.IO.Path.Combine(path, media.OMM_FileName);
        }

        /// <summary>
        /// Sorts by V_POS_Type descending, then by ascending distance, then by sort order; the
        /// ordering runs only when the result is enumerated.
        /// </summary>
        public static IEnumerable<JOBPOS> RehabSortOrder(this IEnumerable<JOBPOS> collection)
        {
            return collection.OrderByDescending(t => t.V_POS_Type).ThenBy(t => t.POS_Distance).ThenBy(t => t.POS_SortOrder);
        }

        #endregion

        #region Context

        /// <summary>
        /// Returns null for missing arguments, for types that do not derive from EntityObject, for
        /// an unknown entity or property, for a non-String property, or when no MaxLength facet is
        /// present. Entities are matched by the CLR type's short Name, so its namespace is ignored.
        /// </summary>
        public static int? GetPropertyMaxLength(this WCUSEREntities context, Type entityType, string name)
        {
            if (context == null || entityType == null || string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (!entityType.IsSubclassOf(typeof(EntityObject)))
            {
                return null;
            }

            var maxLength = context.MetadataWorkspace
                ?.GetItems<EntityType>(DataSpace.CSpace)
                ?.FirstOrDefault(e => e.Name == entityType.Name)
                ?.Properties
                ?.FirstOrDefault(p => p.Name == name && p.TypeUsage.EdmType.Name == "String")
                ?.TypeUsage.Facets;

            if (maxLength != null && maxLength.TryGetValue("MaxLength", true, out var maxLengthValue))
            {
                // A facet value that is not an int yields null rather than a length.
                return maxLengthValue.Value as int?;
            }

            return null;
        }

        #endregion
    }
}
