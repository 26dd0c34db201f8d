/*
 * Wraps template, variant, context and class records behind small service methods that share one
 * shape: log the call with Trace, delegate to a static helper on the business type or to
 * BaseObjects using the shared m_entity context, and call Close in a finally block. An exception
 * raised inside a try block is passed to Error and turned into a result object built from that
 * exception, so callers inspect the returned object instead of catching. The New methods can first
 * look up an existing record and fall back to building a fresh one. Only the Insert, Update and
 * Delete methods call Save, always before Close; read and New methods never call Save.
 */
using TORLATIX.ValvaRia.Business;
using System;
using System.Data.Entity.Core.Objects;
using System.ServiceModel;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class SystemService : ISystemService
    {
        /// <summary>
        /// Returns an existing template when seekFirst is true and the lookup by key, type and
        /// version yields a record that BaseObjects.IsValid accepts; otherwise returns an object
        /// built from the same three values. Nothing in this method calls Save, so storing the
        /// result is left to InsertSysTemplate or UpdateSysTemplate.
        /// </summary>
        public SysTemplate NewSysTemplate1(string key, string type, string version, bool seekFirst)
        {
            // GetCurrentMethod().Name yields the plain method name, here NewSysTemplate1, so
            // Trace, Error and Close in this method are all tagged with the same string.
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, key, type, version, seekFirst);
            SysTemplate returnValue = null;
            try
            {
                // The lookup result is always wrapped in a new SysTemplate, so whether a match was
                // found is decided by the IsValid check on the next line rather than by a null
                // test.
                if (seekFirst) returnValue = new SysTemplate(SysTemplate.FindByKeyAndOrTypeAndOrVersion(m_entity, key, type, version));
                // When seekFirst is false, returnValue is still null here, so the fresh object is
                // built only if IsValid rejects null; when seekFirst is true, a lookup result that
                // IsValid rejects is discarded and replaced the same way.
                if (!BaseObjects.IsValid(returnValue)) returnValue = new SysTemplate(key, type, version);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                // The exception travels back inside a SysTemplate built from it, so callers
                // receive an object instead of a thrown error and must check that object rather
                // than rely on catch blocks.
                returnValue = new SysTemplate(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Wraps an entity row the caller already holds into the business type; no lookup runs and
        /// m_entity is not used.
        /// </summary>
        public SysTemplate NewSysTemplate2(TORLATIX.ValvaRia.Data.EF.SYSTPL _object)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, _object);
            SysTemplate returnValue = null;
            try
            {
                returnValue = new SysTemplate(_object);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysTemplate(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same flow as NewSysTemplate1, but the lookup also takes catalog. The catalog is used
        /// only by the lookup: on a miss the fallback constructor receives key, type and version
        /// alone, so the object built here carries no catalog from this call.
        /// </summary>
        public SysTemplate NewSysTemplate3(Guid catalog, string key, string type, string version, bool seekFirst)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, catalog, key, type, version, seekFirst);
            SysTemplate returnValue = null;
            try
            {
                if (seekFirst) returnValue = new SysTemplate(SysTemplate.FindByCatalogAndKeyAndOrTypeAndOrVersion(m_entity, catalog, key, type, version));
                if (!BaseObjects.IsValid(returnValue)) returnValue = new SysTemplate(key, type, version);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysTemplate(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// The Insert, Update and Delete methods share one shape: a helper produces an ObjectState,
        /// and the finally block passes it by reference to Save and then calls Close. Because Save
        /// sits in finally, it is reached both after success and after a caught exception, and with
        /// ref access it can replace the state the caller finally receives.
        /// </summary>
        public ObjectState InsertSysTemplate(SysTemplate sysTemplate)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysTemplate);
            ObjectState returnValue = null;
            try
            {
                returnValue = BaseObjects.Insert(m_entity, sysTemplate);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                // On this path Save receives the ObjectState built from the exception rather than
                // the initial null.
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same shape as InsertSysTemplate, with BaseObjects.Update doing the work against
        /// m_entity.
        /// </summary>
        public ObjectState UpdateSysTemplate(SysTemplate sysTemplate)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysTemplate);
            ObjectState returnValue = null;
            try
            {
                returnValue = BaseObjects.Update(m_entity, sysTemplate);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Deletion goes through the SysTemplate static helper rather than BaseObjects; undoPoint,
        /// user, workstation and options are forwarded unchanged, and the trailing argument is null
        /// from this entry point.
        /// </summary>
        public ObjectState DeleteSysTemplate(SysTemplate sysTemplate, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysTemplate, undoPoint, user, workstation, options);
            ObjectState returnValue = null;
            try
            {
                returnValue = SysTemplate.Delete(m_entity, sysTemplate, undoPoint, user, workstation, options, null);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Resolves the template for a country and language pair. Unlike the New methods, there is
        /// no IsValid check or fallback, so on a miss the caller receives whatever wrapping the
        /// lookup result produces.
        /// </summary>
        public SysTemplate DefaultTemplate(string country, string language)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, country, language);
            SysTemplate returnValue = null;
            try
            {
                returnValue = new SysTemplate(SysTemplate.DefaultTemplate(m_entity, country, language));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysTemplate(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Query entry point for variants. criteria, orderBy, skip and take are forwarded unchanged
        /// to SysVariant.SYSVARS and the result is wrapped in one SysVariant. This method does no
        /// checking of its own, so any filtering or paging rules are applied only by that helper.
        /// </summary>
        public SysVariant SYSVARS(string criteria, string orderBy, int skip, int take)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);
            SysVariant returnValue = null;
            try
            {
                returnValue = new SysVariant(SysVariant.SYSVARS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Looks up one variant by its Guid. The value is passed through without checks, and the
        /// wrapped result is returned as is, with no validity test.
        /// </summary>
        public SysVariant FindSysVariantByPK(Guid pk)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, pk);
            SysVariant returnValue = null;
            try
            {
                returnValue = new SysVariant(SysVariant.FindByPK(m_entity, pk));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Both strings are forwarded as given, null or empty included; how description and key
        /// combine in the search is decided by FindByDescriptionAndOrKey, not here.
        /// </summary>
        public SysVariant FindSysVariantByDescriptionAndOrKey(string description, string key)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, description, key);
            SysVariant returnValue = null;
            try
            {
                returnValue = new SysVariant(SysVariant.FindByDescriptionAndOrKey(m_entity, description, key));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same as FindSysVariantByDescriptionAndOrKey, with the template Guid passed first as an
        /// additional argument to the lookup.
        /// </summary>
        public SysVariant FindSysVariantByTemplateAndDescriptionAndOrKey(Guid template, string description, string key)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, template, description, key);
            SysVariant returnValue = null;
            try
            {
                returnValue = new SysVariant(SysVariant.FindByTemplateAndDescriptionAndOrKey(m_entity, template, description, key));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// seekFirst defaults to false here, while NewSysTemplate1 requires it. A call with only
        /// description and key therefore skips the lookup and reaches the IsValid check with
        /// returnValue still null.
        /// </summary>
        public SysVariant NewSysVariant1(string description, string key, bool seekFirst = false)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, description, key, seekFirst);
            SysVariant returnValue = null;
            try
            {
                if (seekFirst) returnValue = new SysVariant(SysVariant.FindByDescriptionAndOrKey(m_entity, description, key));
                if (!BaseObjects.IsValid(returnValue)) returnValue = new SysVariant(description, key);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Wraps a caller-supplied SYSVAR entity without touching m_entity.
        /// </summary>
        public SysVariant NewSysVariant2(TORLATIX.ValvaRia.Data.EF.SYSVAR _object)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, _object);
            SysVariant returnValue = null;
            try
            {
                returnValue = new SysVariant(_object);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// The template Guid only narrows the optional lookup. On a miss the new SysVariant is
        /// built from description and key alone, exactly as in NewSysVariant1, so the template is
        /// not carried into the fresh object by this call.
        /// </summary>
        public SysVariant NewSysVariant3(Guid template, string description, string key, bool seekFirst = false)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, template, description, key, seekFirst);
            SysVariant returnValue = null;
            try
            {
                if (seekFirst) returnValue = new SysVariant(SysVariant.FindByTemplateAndDescriptionAndOrKey(m_entity, template, description, key));
                if (!BaseObjects.IsValid(returnValue)) returnValue = new SysVariant(description, key);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysVariant(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Stores a variant through BaseObjects.Insert; Save and then Close run in the finally
        /// block in that order, matching InsertSysTemplate.
        /// </summary>
        public ObjectState InsertSysVariant(SysVariant sysVariant)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysVariant);
            ObjectState returnValue = null;
            try
            {
                returnValue = BaseObjects.Insert(m_entity, sysVariant);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same shape as UpdateSysTemplate, for variants.
        /// </summary>
        public ObjectState UpdateSysVariant(SysVariant sysVariant)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysVariant);
            ObjectState returnValue = null;
            try
            {
                returnValue = BaseObjects.Update(m_entity, sysVariant);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Forwards to SysVariant.Delete with a null trailing argument, like DeleteSysTemplate;
        /// options is an int passed through without any interpretation in this method.
        /// </summary>
        public ObjectState DeleteSysVariant(SysVariant sysVariant, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysVariant, undoPoint, user, workstation, options);
            ObjectState returnValue = null;
            try
            {
                returnValue = SysVariant.Delete(m_entity, sysVariant, undoPoint, user, workstation, options, null);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same forward-and-wrap query shape as SYSVARS, for context records; no argument is
        /// checked before reaching SysCTX.SYSCTXS.
        /// </summary>
        public SysCTX SYSCTXS(string criteria, string orderBy, int skip, int take)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);
            SysCTX returnValue = null;
            try
            {
                returnValue = new SysCTX(SysCTX.SYSCTXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysCTX(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Looks up one context by its Guid and wraps the result without a validity test.
        /// </summary>
        public SysCTX FindSysCTXByPK(Guid pk)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, pk);
            SysCTX returnValue = null;
            try
            {
                returnValue = new SysCTX(SysCTX.FindByPK(m_entity, pk));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysCTX(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// A context is looked up here by a catalog directory Guid together with a template Guid,
        /// both required and forwarded unchanged.
        /// </summary>
        public SysCTX FindSysCTXByCatalogDirAndTemplate(Guid catalogDir, Guid template)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, catalogDir, template);
            SysCTX returnValue = null;
            try
            {
                returnValue = new SysCTX(SysCTX.FindByCatalogDirAndTemplate(m_entity, catalogDir, template));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysCTX(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Unlike the template and variant fallbacks, the new SysCTX is built from the same two
        /// values used for the lookup. For example, with seekFirst true and a lookup result that
        /// IsValid rejects, the replacement is constructed from the same catalogDir and template
        /// that were searched.
        /// </summary>
        public SysCTX NewSysCTX1(Guid catalogDir, Guid template, bool seekFirst = false)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, catalogDir, template, seekFirst);
            SysCTX returnValue = null;
            try
            {
                if (seekFirst) returnValue = new SysCTX(SysCTX.FindByCatalogDirAndTemplate(m_entity, catalogDir, template));
                if (!BaseObjects.IsValid(returnValue)) returnValue = new SysCTX(catalogDir, template);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysCTX(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Wraps a caller-supplied SYSCTX entity without touching m_entity.
        /// </summary>
        public SysCTX NewSysCTX2(TORLATIX.ValvaRia.Data.EF.SYSCTX _object)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, _object);
            SysCTX returnValue = null;
            try
            {
                returnValue = new SysCTX(_object);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysCTX(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same shape as the other Insert methods: BaseObjects.Insert runs against m_entity, then
        /// Save and Close run in the finally block.
        /// </summary>
        public ObjectState InsertSysCTX(SysCTX sysCTX)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysCTX);
            ObjectState returnValue = null;
            try
            {
                returnValue = BaseObjects.Insert(m_entity, sysCTX);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Same shape as UpdateSysTemplate, for contexts.
        /// </summary>
        public ObjectState UpdateSysCTX(SysCTX sysCTX)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysCTX);
            ObjectState returnValue = null;
            try
            {
                returnValue = BaseObjects.Update(m_entity, sysCTX);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Deletes through SysCTX.Delete. The ObjectState it returns, or one built from a caught
        /// exception, is handed to Save before Close.
        /// </summary>
        public ObjectState DeleteSysCTX(SysCTX sysCTX, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, sysCTX, undoPoint, user, workstation, options);
            ObjectState returnValue = null;
            try
            {
                returnValue = SysCTX.Delete(m_entity, sysCTX, undoPoint, user, workstation, options, null);
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new ObjectState(e);
            }
            finally { Save(ref returnValue); Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }

        /// <summary>
        /// Forwards the four query arguments to SysClass.SYSCLASSS and wraps the result. As with
        /// the other read methods, the finally block calls only Close, not Save.
        /// </summary>
        public SysClass SYSCLASSS(string criteria, string orderBy, int skip, int take)
        {
            Trace(System.Reflection.MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);
            SysClass returnValue = null;
            try
            {
                returnValue = new SysClass(SysClass.SYSCLASSS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception e)
            {
                Error(System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                returnValue = new SysClass(e);
            }
            finally { Close(System.Reflection.MethodBase.GetCurrentMethod().Name); }
            return returnValue;
        }
    }
}
