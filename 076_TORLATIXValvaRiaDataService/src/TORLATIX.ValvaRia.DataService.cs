/*
 * Wraps MetaUX, CatalogDir, CatalogUX and TableDir operations of SystemService around
 * business-layer calls that all share the m_entity context. Every method has the same shape: it
 * traces its name and arguments, does one business call inside try, and calls Close with its own
 * name in finally. On an exception it calls Error and returns an object built from that exception,
 * so failures come back as values rather than thrown errors. Readers and factories wrap whatever
 * the lookup returns in a new business object. Insert, Update and Delete return an ObjectState and
 * also call Save with that state before Close.
 */
using System;
using System.Data.Entity.Core.Objects;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        #region TYPES

        #region METAUX

        /// <summary>
        /// Gets a MetaUX for a metaDir and user pair. With seekFirst set, it first looks up a
        /// stored row for that pair through m_entity, and it builds a new object from the two ids
        /// only when the lookup gives nothing valid. Nothing here calls Save, so storing a new
        /// object is left to InsertMetaUX.
        /// </summary>
        public Business.MetaUX NewMetaUX1(Guid metaDir, Guid user, bool seekFirst)
        {
            Trace("NewMetaUX1", metaDir, user, seekFirst);
            Business.MetaUX result = null;
            try
            {
                if (seekFirst)
                    result = new Business.MetaUX(Business.MetaUX.FindByMetaDirAndUser(m_entity,
                        metaDir, user));

                // IsValid is the test for whether the looked-up record can be reused. For example,
                // if metaDir A and user B already have a stored MetaUX, that one is returned;
                // otherwise a fresh MetaUX(A, B) takes its place.
                if (!result.IsValid())
                    result = new Business.MetaUX(metaDir, user);
            }
            catch (Exception ex)
            {
                this.Error("NewMetaUX1", ex);
                // The MetaUX built from the exception replaces any partial result, so callers see
                // failure through the returned object, not through an exception.
                result = new Business.MetaUX(ex);
            }
            finally
            {
                this.Close("NewMetaUX1");
            }

            return result;
        }

        /// <summary>
        /// Wraps an entity object the caller already holds in a business MetaUX, without any
        /// lookup, Save or use of m_entity.
        /// </summary>
        public Business.MetaUX NewMetaUX2(METAUX _object)
        {
            Trace("NewMetaUX2", new object[] { _object });
            Business.MetaUX result = null;
            try
            {
                result = new Business.MetaUX(_object);
            }
            catch (Exception ex)
            {
                this.Error("NewMetaUX2", ex);
                result = new Business.MetaUX(ex);
            }
            finally
            {
                this.Close("NewMetaUX2");
            }

            return result;
        }

        /// <summary>
        /// Adds the MetaUX through the generic BaseObjects.Insert on the shared context, and its
        /// ObjectState becomes the result.
        /// </summary>
        public ObjectState InsertMetaUX(Business.MetaUX metaUX)
        {
            Trace("InsertMetaUX", metaUX);
            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(this.m_entity, metaUX);
            }
            catch (Exception ex)
            {
                this.Error("InsertMetaUX", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save sits in finally, so it runs after both success and failure with whatever
                // state the try or catch left. Because result is passed by ref, Save can replace
                // the state the caller gets back.
                this.Save(ref result);
                this.Close("InsertMetaUX");
            }

            return result;
        }

        /// <summary>
        /// Same flow as InsertMetaUX, but through BaseObjects.Update: the state from the update, or
        /// one built from the exception, is passed to Save before Close.
        /// </summary>
        public ObjectState UpdateMetaUX(Business.MetaUX metaUX)
        {
            Trace("UpdateMetaUX", metaUX);
            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(this.m_entity, metaUX);
            }
            catch (Exception ex)
            {
                this.Error("UpdateMetaUX", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("UpdateMetaUX");
            }

            return result;
        }

        /// <summary>
        /// Deletion goes through the MetaUX type's own static Delete rather than BaseObjects.
        /// undoPoint, user, workstation and options reach it unchanged, and this method does not
        /// read or check them.
        /// </summary>
        public ObjectState DeleteMetaUX(Business.MetaUX metaUX, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteMetaUX", metaUX, undoPoint, user, workstation, options);
            ObjectState result = null;
            try
            {
                result = Business.MetaUX.Delete(this.m_entity,
                    metaUX,
                    undoPoint,
                    user, workstation, options);
            }
            catch (Exception ex)
            {
                this.Error("DeleteMetaUX", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("DeleteMetaUX");
            }

            return result;
        }

        #endregion METAUX

        #region CATDIR

        /// <summary>
        /// Runs a filtered and paged CatalogDir query: criteria, orderBy, skip and take go
        /// unchanged to the business CATDIRS, and its result is wrapped in a single CatalogDir for
        /// the caller.
        /// </summary>
        public CatalogDir CATDIRS(string criteria, string orderBy, int skip, int take)
        {
            Trace("CATDIRS", criteria, orderBy, skip, take);
            CatalogDir result = null;
            try
            {
                result = new CatalogDir(Business.CatalogDir.CATDIRS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                this.Error("CATDIRS", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("CATDIRS");
            }

            return result;
        }

        /// <summary>
        /// Returns base-type data inside an otherwise blank CatalogDir. The list ends up in
        /// MiscData, not in the object's own fields.
        /// </summary>
        public CatalogDir CatalogBaseTypes(string criteria, string orderBy, int skip, int take, bool emptyItem)
        {
            Trace("CatalogBaseTypes", criteria, orderBy, skip, take, emptyItem);
            CatalogDir result = null;
            try
            {
                // All six constructor arguments are null, which is the same six-argument form
                // NewCatalogDir1 uses with real values. The blank object exists only to carry
                // MiscData.
                result = new CatalogDir(null, null, null, null, null, null);
                // emptyItem is passed through to the business query as given, along with the
                // paging and sort values.
                result.MiscData = Business.CatalogDir.CatalogBaseTypes(m_entity, criteria, orderBy, skip, take, emptyItem);
            }
            catch (Exception ex)
            {
                this.Error("CatalogBaseTypes", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("CatalogBaseTypes");
            }

            return result;
        }

        /// <summary>
        /// Looks up one CatalogDir by primary key and wraps the result. Nothing here checks for an
        /// empty Guid or a missing row; that is left to the business lookup and to the returned
        /// object.
        /// </summary>
        public CatalogDir FindCatalogDirByPK(Guid pk)
        {
            Trace("FindCatalogDirByPK", pk);
            CatalogDir result = null;
            try
            {
                result = new CatalogDir(Business.CatalogDir.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                this.Error("FindCatalogDirByPK", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("FindCatalogDirByPK");
            }

            return result;
        }

        /// <summary>
        /// Same as FindCatalogDirByPK, but the lookup uses the string key.
        /// </summary>
        public CatalogDir FindCatalogDirByKey(string key)
        {
            Trace("FindCatalogDirByKey", key);
            CatalogDir result = null;
            try
            {
                result = new CatalogDir(Business.CatalogDir.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                this.Error("FindCatalogDirByKey", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("FindCatalogDirByKey");
            }

            return result;
        }

        /// <summary>
        /// Passes key, type and version to the business finder, which decides how the three values
        /// combine into a match.
        /// </summary>
        public CatalogDir FindCatalogDirByKeyAndOrTypeAndOrVersion(string key, string type, string version)
        {
            Trace("FindCatalogDirByKeyAndOrTypeAndOrVersion", key, type, version);
            CatalogDir result = null;
            try
            {
                result = new CatalogDir(Business.CatalogDir.FindByKeyAndOrTypeAndOrVersion(m_entity, key, type, version));
            }
            catch (Exception ex)
            {
                this.Error("FindCatalogDirByKeyAndOrTypeAndOrVersion", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("FindCatalogDirByKeyAndOrTypeAndOrVersion");
            }

            return result;
        }

        /// <summary>
        /// Finds a catalog directory by the five catalog fields: base type, customer type, country,
        /// language and object type. The same lookup is reused by NewCatalogDir1.
        /// </summary>
        public CatalogDir FindCatalogDirByCatalog(string baseType, string custType, string country, string language, string objType)
        {
            Trace("FindCatalogDirByCatalog", baseType, custType, country, language, objType);
            CatalogDir result = null;
            try
            {
                result = new CatalogDir(Business.CatalogDir.FindByCatalog(m_entity,
                    baseType, custType, country, language, objType));
            }
            catch (Exception ex)
            {
                this.Error("FindCatalogDirByCatalog", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("FindCatalogDirByCatalog");
            }

            return result;
        }

        /// <summary>
        /// Gets or builds a CatalogDir for a catalog combination. The seekFirst lookup uses only
        /// the five catalog fields, and key is used only when building a new object. So a stored
        /// entry that matches those five fields is returned even if its key differs from the one
        /// passed in.
        /// </summary>
        public CatalogDir NewCatalogDir1(string baseType, string custType, string country, string language, string objType, string key, bool seekFirst)
        {
            Trace("NewCatalogDir1", baseType, custType, country, language, objType, key, seekFirst);
            CatalogDir result = null;
            try
            {
                if (seekFirst)
                    result = new CatalogDir(Business.CatalogDir.FindByCatalog(m_entity,
                    baseType, custType, country, language, objType));

                // When the wrapped lookup is not valid, a new CatalogDir is built from all six
                // values. It is not stored here; InsertCatalogDir does that.
                if (!result.IsValid())
                    result = new CatalogDir(baseType, custType, country, language, objType, key);
            }
            catch (Exception ex)
            {
                this.Error("NewCatalogDir1", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("NewCatalogDir1");
            }

            return result;
        }

        /// <summary>
        /// Wraps a CATDIR entity object the caller already holds. It does no lookup and no Save.
        /// </summary>
        public CatalogDir NewCatalogDir2(CATDIR _object)
        {
            Trace("NewCatalogDir2", new object[] { _object });
            CatalogDir result = null;
            try
            {
                result = new CatalogDir(_object);
            }
            catch (Exception ex)
            {
                this.Error("NewCatalogDir2", ex);
                result = new CatalogDir(ex);
            }
            finally
            {
                this.Close("NewCatalogDir2");
            }

            return result;
        }

        /// <summary>
        /// Stores a new CatalogDir through BaseObjects.Insert. As with the other writes, the
        /// ObjectState goes through Save in finally before Close.
        /// </summary>
        public ObjectState InsertCatalogDir(CatalogDir catalogDir)
        {
            Trace("InsertCatalogDir", catalogDir);
            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(this.m_entity, catalogDir);
            }
            catch (Exception ex)
            {
                this.Error("InsertCatalogDir", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("InsertCatalogDir");
            }

            return result;
        }

        /// <summary>
        /// Updates the CatalogDir through BaseObjects.Update. The resulting state, or one built
        /// from the exception, is what Save receives.
        /// </summary>
        public ObjectState UpdateCatalogDir(CatalogDir catalogDir)
        {
            Trace("UpdateCatalogDir", catalogDir);
            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(this.m_entity, catalogDir);
            }
            catch (Exception ex)
            {
                this.Error("UpdateCatalogDir", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("UpdateCatalogDir");
            }

            return result;
        }

        /// <summary>
        /// Deletes through the CatalogDir type's own static Delete. The undo point, user,
        /// workstation and options are handed over unchanged, and the outcome is then saved like
        /// the other writes.
        /// </summary>
        public ObjectState DeleteCatalogDir(CatalogDir catalogDir, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteCatalogDir", catalogDir, undoPoint, user, workstation, options);
            ObjectState result = null;
            try
            {
                result = Business.CatalogDir.Delete(m_entity,
                    catalogDir,
                    undoPoint,
                    user, workstation, options);
            }
            catch (Exception ex)
            {
                this.Error("DeleteCatalogDir", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("DeleteCatalogDir");
            }

            return result;
        }

        #endregion CATDIR

        #region CATUX

        /// <summary>
        /// Paged CatalogUX query, with criteria, orderBy, skip and take passed straight through. It
        /// has no emptyItem flag, unlike CatalogBaseTypes.
        /// </summary>
        public CatalogUX CATUXS(string criteria, string orderBy, int skip, int take)
        {
            Trace("CATUXS", criteria, orderBy, skip, take);
            CatalogUX result = null;
            try
            {
                result = new CatalogUX(CatalogUX.CATUXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                this.Error("CATUXS", ex);
                result = new CatalogUX(ex);
            }
            finally
            {
                this.Close("CATUXS");
            }

            return result;
        }

        /// <summary>
        /// Primary-key lookup for a CatalogUX, wrapped in the same way as the CatalogDir finders.
        /// </summary>
        public CatalogUX FindCatalogUXByPK(Guid pk)
        {
            Trace("FindCatalogUXByPK", pk);
            CatalogUX result = null;
            try
            {
                result = new CatalogUX(Business.CatalogUX.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                this.Error("FindCatalogUXByPK", ex);
                result = new CatalogUX(ex);
            }
            finally
            {
                this.Close("FindCatalogUXByPK");
            }

            return result;
        }

        /// <summary>
        /// Looks up the CatalogUX that links one catalog directory to one user. NewCatalogUX1 uses
        /// the same lookup before it creates a new entry.
        /// </summary>
        public CatalogUX FindCatalogUXByCatalogDirAndUser(Guid catalogDir, Guid user)
        {
            Trace("FindCatalogUXByCatalogDirAndUser", catalogDir, user);
            CatalogUX result = null;
            try
            {
                result = new CatalogUX(Business.CatalogUX.FindByCatalogDirAndUser(m_entity,
                    catalogDir, user));
            }
            catch (Exception ex)
            {
                this.Error("FindCatalogUXByCatalogDirAndUser", ex);
                result = new CatalogUX(ex);
            }
            finally
            {
                this.Close("FindCatalogUXByCatalogDirAndUser");
            }

            return result;
        }

        /// <summary>
        /// Catalog counterpart of NewMetaUX1. With seekFirst set, the existing entry for the
        /// catalogDir and user pair is reused when IsValid accepts it; otherwise a new CatalogUX is
        /// built from the two ids.
        /// </summary>
        public CatalogUX NewCatalogUX1(Guid catalogDir, Guid user, bool seekFirst)
        {
            Trace("NewCatalogUX1", catalogDir, user, seekFirst);
            CatalogUX result = null;
            try
            {
                if (seekFirst)
                    result = new CatalogUX(Business.CatalogUX.FindByCatalogDirAndUser(m_entity,
                    catalogDir, user));

                if (!result.IsValid())
                    result = new CatalogUX(catalogDir, user);
            }
            catch (Exception ex)
            {
                this.Error("NewCatalogUX1", ex);
                result = new CatalogUX(ex);
            }
            finally
            {
                this.Close("NewCatalogUX1");
            }

            return result;
        }

        /// <summary>
        /// Wraps a CATUX entity object the caller already holds in a CatalogUX, without touching
        /// m_entity.
        /// </summary>
        public CatalogUX NewCatalogUX2(CATUX _object)
        {
            Trace("NewCatalogUX2", new object[] { _object });
            CatalogUX result = null;
            try
            {
                result = new CatalogUX(_object);
            }
            catch (Exception ex)
            {
                this.Error("NewCatalogUX2", ex);
                result = new CatalogUX(ex);
            }
            finally
            {
                this.Close("NewCatalogUX2");
            }

            return result;
        }

        /// <summary>
        /// Generic insert of a CatalogUX through BaseObjects, followed by Save in finally.
        /// </summary>
        public ObjectState InsertCatalogUX(CatalogUX catalogUX)
        {
            Trace("InsertCatalogUX", catalogUX);
            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(this.m_entity, catalogUX);
            }
            catch (Exception ex)
            {
                this.Error("InsertCatalogUX", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("InsertCatalogUX");
            }

            return result;
        }

        /// <summary>
        /// Generic update of a CatalogUX through BaseObjects, followed by Save in finally.
        /// </summary>
        public ObjectState UpdateCatalogUX(CatalogUX catalogUX)
        {
            Trace("UpdateCatalogUX", catalogUX);
            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(this.m_entity, catalogUX);
            }
            catch (Exception ex)
            {
                this.Error("UpdateCatalogUX", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("UpdateCatalogUX");
            }

            return result;
        }

        /// <summary>
        /// Deletes through the CatalogUX type's own static Delete, passing the undo point and audit
        /// arguments unchanged. The resulting state is saved before Close.
        /// </summary>
        public ObjectState DeleteCatalogUX(CatalogUX catalogUX, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace("DeleteCatalogUX", catalogUX, undoPoint, user, workstation, options);
            ObjectState result = null;
            try
            {
                result = Business.CatalogUX.Delete(this.m_entity,
                    catalogUX, undoPoint,
                    user, workstation, options);
            }
            catch (Exception ex)
            {
                this.Error("DeleteCatalogUX", ex);
                result = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref result);
                this.Close("DeleteCatalogUX");
            }

            return result;
        }

        #endregion CATUX

        #region TABLEDIR

        /// <summary>
        /// Paged TableDir query, with criteria, orderBy, skip and take passed unchanged. Like the
        /// other readers, it does not call Save.
        /// </summary>
        public TableDir TABLEDIRS(string criteria, string orderBy, int skip, int take)
        {
            Trace("TABLEDIRS", criteria, orderBy, skip, take);
            TableDir result = null;
            try
            {
                result = new TableDir(TableDir.TABLEDIRS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                this.Error("TABLEDIRS", ex);
                result = new TableDir(ex);
            }
            finally
            {
                this.Close("TABLEDIRS");
            }

            return result;
        }

        /// <summary>
        /// Lists TableDir entries for one schema name, passing emptyItem through to the business
        /// query. The result or the error comes back wrapped in a TableDir.
        /// </summary>
        public TableDir TABLEDIRSBySchema(string schemaName, bool emptyItem)
        {
            Trace("TABLEDIRSBySchema", schemaName, emptyItem);
            TableDir result = null;
            try
            {
                result = new TableDir(TableDir.TABLEDIRSBySchema(m_entity, schemaName, emptyItem));
            }
            catch (Exception ex)
            {
                this.Error("TABLEDIRSBySchema", ex);
                result = new TableDir(ex);
            }
            finally
            {
                this.Close("TABLEDIRSBySchema");
            }

            return result;
        }

        #endregion TABLEDIR
        #endregion TYPES
    }
}
