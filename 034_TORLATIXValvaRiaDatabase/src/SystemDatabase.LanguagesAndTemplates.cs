/*
 * Wraps entity-layer queries and constructors for initialization entries, languages, system data
 * types, templates, variants and contexts, and returns either raw entity arrays or business
 * wrapper objects. Each method does its work inside a try block and records the outcome in the
 * shared CurrentState: the wrapper's own ObjectState, a success state with the row count, or a
 * state built from a caught exception. DetectError is then called with the method name and
 * arguments, and whatever was produced is returned, which is null if construction failed. Found or
 * created wrappers get InstallCallBacks before they are returned. The "New" methods that take
 * seekFirst try a lookup first and build a fresh object only when DetectDeleted returns false for
 * the lookup result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
namespace TORLATIX.ValvaRia.Database
{
    public partial class SystemDatabase : Database, IDisposable
    {
        /// <summary>
        /// Wraps an existing INI entity in an Initialize business object. If the constructor
        /// throws, newObj stays null, the exception is stored in CurrentState, and the caller
        /// receives null.
        /// </summary>
        public Initialize NewInitialize(INI obj)
        {
            Initialize newObj = null;
            try
            {
                newObj = new Initialize(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // Sits outside the try block so it runs after both success and failure. It receives
            // the method name and the input, which lets it report against the current
            // CurrentState.
            DetectError("NewInitialize()", obj);
            return newObj;
        }

        /// <summary>
        /// Creates an Initialize entry keyed by section and key, optionally scoped to a program and
        /// a user; null scopes are passed through unchanged.
        /// </summary>
        public Initialize NewInitialize(
            string section = "New Section",
            string key = "New Section Key",
            Guid? program = null,
            Guid? user = null,
            bool seekFirst = false
            )
        {
            Initialize newObj = null;
            try
            {
                // The lookup uses the same section, key, program and user that a fresh entry would
                // be created with. A found entry is therefore the one that would otherwise be
                // duplicated.
                if (seekFirst)
                {
                    newObj = new Initialize(Initialize.FindByInitialize(m_entity,
                        section, key, program, user));
                }
                // With seekFirst false, newObj is still null when it reaches DetectDeleted.
                // Whatever DetectDeleted returns for the found or null object decides whether it
                // is replaced by a fresh one.
                if (!DetectDeleted("NewInitialize()", newObj))
                {
                    // A fresh entry built here discards any lookup result, so the lookup only
                    // matters when DetectDeleted returns true for it.
                    newObj = new Initialize(section, key, program, user);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewInitialize()", section, key, program, user, seekFirst);
            return newObj;
        }

        /// <summary>
        /// Same as NewInitialize(INI), so the wrapper gets its callbacks and CurrentState is
        /// updated exactly as in that method.
        /// </summary>
        public Initialize Cast(INI obj)
        {
            return NewInitialize(obj);
        }
        /// <summary>
        /// Returns raw LANG entities rather than wrappers, so no callbacks are installed. criteria,
        /// orderBy, skip and take are passed unchanged to Language.LANGS.
        /// </summary>
        public LANG[] LANGS(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            LANG[] retVal = null;
            try
            {
                retVal = Language.LANGS(m_entity, criteria, orderBy, skip, take);
                // On success the state carries the number of rows. For example, 3 matching
                // languages give ObjectState(true, 3).
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("LANGS()", criteria, orderBy, skip, take);
            return retVal;
        }

        /// <summary>
        /// Looks up a single language row by primary key and wraps whatever FindByPK returns. What
        /// a missing key produces is decided by the Language constructor and shows up in
        /// newObj.ObjectState.
        /// </summary>
        public Language FindLanguageByPK(Guid pk)
        {
            Language newObj = null;
            try
            {
                newObj = new Language(Language.FindByPK(m_entity, pk));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindLanguageByPK()", pk);
            return newObj;
        }
        /// <summary>
        /// Lookup by language code, section and key only, without program or user scope.
        /// </summary>
        public Language FindLanguageByLangAndSectionAndKey(
            string language,
            string section,
            string key
            )
        {
            Language newObj = null;
            try
            {
                newObj = new Language(Language.FindByLangAndSectionAndKey(m_entity, language, section, key));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindLanguageByLangAndSectionAndKey()", language, section, key);
            return newObj;
        }
        /// <summary>
        /// Lookup that adds program and user scope to language, section and key. Both scopes are
        /// nullable and passed through as given.
        /// </summary>
        public Language FindLanguageByLanguage(
            string language,
            string section,
            string key,
            Guid? program,
            Guid? user
            )
        {
            Language newObj = null;
            try
            {
                newObj = new Language(Language.FindByLanguage(m_entity, language, section, key, program, user));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindLanguageByLanguage()", language, section, key, program, user);
            return newObj;
        }
        /// <summary>
        /// Creates a language entry without program or user scope. The fresh entry is built with
        /// null for both, matching the unscoped lookup used when seekFirst is true.
        /// </summary>
        public Language NewLanguage(
            string language = "UKN",
            string section = "New Section",
            string key = "New Section Key",
            bool seekFirst = false
            )
        {
            Language newObj = null;
            try
            {
                if (seekFirst)
                {
                    // The seek uses FindByLangAndSectionAndKey, the same three values the fresh
                    // entry is created from.
                    newObj = new Language(Language.FindByLangAndSectionAndKey(m_entity,
                        language, section, key));
                }
                if (!DetectDeleted("NewLanguage()", newObj))
                {
                    newObj = new Language(language, section, key, null, null);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewLanguage()", language, section, key, seekFirst);
            return newObj;
        }
        /// <summary>
        /// Wraps an existing LANG entity. Cast(LANG) also routes here.
        /// </summary>
        public Language NewLanguage(LANG obj)
        {
            Language newObj = null;
            try
            {
                newObj = new Language(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewLanguage()", obj);
            return newObj;
        }

        /// <summary>
        /// Scoped counterpart of the earlier NewLanguage. Both the seek and the fresh entry use
        /// program and user, so an entry scoped to one user is not matched for another.
        /// </summary>
        public Language NewLanguage(
            string language = "UKN",
            string section = "New Section",
            string key = "New Section Key",
            Guid? program = null,
            Guid? user = null,
            bool seekFirst = false
            )
        {
            Language newObj = null;
            try
            {
                if (seekFirst)
                {
                    newObj = new Language(Language.FindByLanguage(m_entity, language, section,
                        key, program, user));
                }
                if (!DetectDeleted("NewLanguage()", newObj))
                {
                    newObj = new Language(language, section, key, program, user);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewLanguage()", language, section, key, program, user, seekFirst);
            return newObj;
        }

        /// <summary>
        /// Same as NewLanguage(LANG).
        /// </summary>
        public Language Cast(LANG obj)
        {
            return NewLanguage(obj);
        }
        /// <summary>
        /// Returns raw SYSDAT entities. The state records the count of returned rows.
        /// </summary>
        public SYSDAT[] SYSDATS(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            SYSDAT[] retVal = null;
            try
            {
                retVal = SysDAT.SYSDATS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSDATS()", criteria, orderBy, skip, take);
            return retVal;
        }

        /// <summary>
        /// Wraps the SYSDAT row found by primary key and installs callbacks on it.
        /// </summary>
        public SysDAT FindSysDATByPK(Guid pk)
        {
            SysDAT newObj = null;
            try
            {
                newObj = new SysDAT(SysDAT.FindByPK(m_entity, pk));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysDATByPK()", pk);
            return newObj;
        }
        /// <summary>
        /// Finds a system data type by its integer type code rather than by primary key.
        /// </summary>
        public SysDAT FindSysDATByType(int type)
        {
            SysDAT newObj = null;
            try
            {
                newObj = new SysDAT(SysDAT.FindByType(m_entity, type));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysDATByType()", type);
            return newObj;
        }
        /// <summary>
        /// The seek uses only the type code. description is applied only when a fresh object is
        /// built, so an existing row with a different description is still matched.
        /// </summary>
        public SysDAT NewSysDAT(
            int type = 0,
            string description = "New Data Array Type",
            bool seekFirst = false
            )
        {
            SysDAT newObj = null;
            try
            {
                if (seekFirst)
                {
                    newObj = new SysDAT(SysDAT.FindByType(m_entity, type));
                }
                if (!DetectDeleted("NewSysDAT()", newObj))
                {
                    newObj = new SysDAT(type, description);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysDAT()", type, description, seekFirst);
            return newObj;
        }

        /// <summary>
        /// Wraps an existing SYSDAT entity. Cast(SYSDAT) delegates here.
        /// </summary>
        public SysDAT NewSysDAT(SYSDAT obj)
        {
            SysDAT newObj = null;
            try
            {
                newObj = new SysDAT(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysDAT()", obj);
            return newObj;
        }

        /// <summary>
        /// Same as NewSysDAT(SYSDAT).
        /// </summary>
        public SysDAT Cast(SYSDAT obj)
        {
            return NewSysDAT(obj);
        }
        /// <summary>
        /// Returns raw SYSTPL entities across all catalogs, filtered by criteria and paged by skip
        /// and take.
        /// </summary>
        public SYSTPL[] SYSTPLS(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            SYSTPL[] retVal = null;
            try
            {
                retVal = SysTemplate.SYSTPLS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSTPLS()", criteria, orderBy, skip, take);
            return retVal;
        }

        /// <summary>
        /// criteria filters catalog directories, not templates. Only the first matching directory
        /// is used, and its templates are returned with the given orderBy, skip and take. For
        /// example, a criteria that matches three directories returns templates from the first
        /// directory only.
        /// </summary>
        public SYSTPL[] SYSTPLSCTXS(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            SYSTPL[] retVal = null;
            CATDIR[] cdirs = null;
            try
            {
                // The directory query passes empty ordering and zeros for skip and take. The page
                // settings apply only to the template query further down.
                cdirs = CatalogDir.CATDIRS(m_entity, criteria, "", 0, 0);
                if (cdirs != null)
                {
                    if (cdirs.Length > 0)
                    {
                        // The directory is wrapped through NewCatalogDir and asked for its own
                        // templates. Any CurrentState left by those nested calls is replaced on
                        // the next line.
                        retVal = NewCatalogDir(cdirs[0]).SYSTPLS(orderBy:orderBy, skip:skip, take:take);
                        CurrentState = new ObjectState(true, retVal.Length);
                    }
                    else
                    {
                        // No matching directory counts as a success with zero rows. retVal stays
                        // null here rather than becoming an empty array.
                        CurrentState = new ObjectState(true, 0);
                    }
                }
                else
                {
                    CurrentState = new ObjectState(true, 0);
                }
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSTPLSCTXS()", criteria, orderBy, skip, take);
            return retVal;
        }

        /// <summary>
        /// Returns navigator summary objects for templates instead of full SYSTPL rows. criteria
        /// and paging are passed unchanged to SysTemplate.NavigatorShortList.
        /// </summary>
        public NavigatorObjects[] SYSTPLNavigatorShortList(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            NavigatorObjects[] retVal = null;
            try
            {
                retVal = SysTemplate.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSTPLNavigatorShortList()", criteria, orderBy, skip, take);
            return retVal;
        }

        /// <summary>
        /// Picks the default template for a country and language pair and wraps it with callbacks.
        /// </summary>
        public SysTemplate DefaultTemplate(string country, string language)
        {
            SysTemplate newObj = null;
            try
            {
                newObj = new SysTemplate(SysTemplate.DefaultTemplate(m_entity, country, language));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("DefaultTemplate()", country, language);
            return newObj;
        }

        /// <summary>
        /// Wraps the template row found by primary key.
        /// </summary>
        public SysTemplate FindSysTemplateByPK(Guid pk)
        {
            SysTemplate newObj = null;
            try
            {
                newObj = new SysTemplate(SysTemplate.FindByPK(m_entity, pk));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysTemplateByPK()", pk);
            return newObj;
        }
        /// <summary>
        /// Finds a template by its key alone.
        /// </summary>
        public SysTemplate FindSysTemplateByKey(string key)
        {
            SysTemplate newObj = null;
            try
            {
                newObj = new SysTemplate(SysTemplate.FindByKey(m_entity, key));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysTemplateByKey()", key);
            return newObj;
        }
        /// <summary>
        /// Lookup by key, type and version. How empty values among the three are treated is left to
        /// SysTemplate.FindByKeyAndOrTypeAndOrVersion.
        /// </summary>
        public SysTemplate FindSysTemplateByKeyAndOrTypeAndOrVersion(
            string key,
            string type,
            string version
            )
        {
            SysTemplate newObj = null;
            try
            {
                newObj = new SysTemplate(SysTemplate.FindByKeyAndOrTypeAndOrVersion(m_entity,
                    key, type, version));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysTemplateByKeyAndOrTypeAndOrVersion()", key, type, version);
            return newObj;
        }
        /// <summary>
        /// Same lookup as above, restricted to one catalog given by its Guid.
        /// </summary>
        public SysTemplate FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion(
            Guid catalog,
            string key,
            string type,
            string version
            )
        {
            SysTemplate newObj = null;
            try
            {
                newObj = new SysTemplate(SysTemplate.FindByCatalogAndKeyAndOrTypeAndOrVersion(m_entity,
                    catalog, key, type, version));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion()",
                catalog, key, type, version);
            return newObj;
        }
        /// <summary>
        /// Creates a template from key, type and version. The default version is 1.0.0.0.
        /// </summary>
        public SysTemplate NewSysTemplate(
            string key = "New Template",
            string type = "UKN",
            string version = "1.0.0.0",
            bool seekFirst = false
            )
        {
            SysTemplate newObj = null;
            try
            {
                if (seekFirst)
                {
                    // The seek passes an empty string instead of type, so it matches on key and
                    // version as the entity layer treats an empty type. type is used only when a
                    // fresh template is built.
                    newObj = new SysTemplate(SysTemplate.FindByKeyAndOrTypeAndOrVersion(m_entity,
                        key, "", version));
                }
                if (!DetectDeleted("NewSysTemplate()", newObj))
                {
                    newObj = new SysTemplate(key, type, version);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysTemplate()", key, type, version, seekFirst);
            return newObj;
        }

        /// <summary>
        /// Wraps an existing SYSTPL entity. Cast(SYSTPL) delegates here.
        /// </summary>
        public SysTemplate NewSysTemplate(SYSTPL obj)
        {
            SysTemplate newObj = null;
            try
            {
                newObj = new SysTemplate(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysTemplate()", obj);
            return newObj;
        }

        /// <summary>
        /// Private overload that confines the seek to one catalog. catalog is used only in the
        /// lookup and in DetectError; a fresh template is built from key, type and version without
        /// it.
        /// </summary>
        private SysTemplate NewSysTemplate(
            string key,
            string type,
            string version,
            Guid catalog,
            bool seekFirst
            )
        {
            SysTemplate newObj = null;
            try
            {
                if (seekFirst)
                {
                    // As in the public overload, type is replaced by an empty string for the
                    // lookup.
                    newObj = new SysTemplate(SysTemplate.FindByCatalogAndKeyAndOrTypeAndOrVersion(
                        m_entity, catalog, key, "", version));
                }
                if (!DetectDeleted("NewSysTemplate()", newObj))
                {
                    newObj = new SysTemplate(key, type, version);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysTemplate()", catalog, key, type, version, seekFirst);
            return newObj;
        }

        /// <summary>
        /// Same as NewSysTemplate(SYSTPL).
        /// </summary>
        public SysTemplate Cast(SYSTPL obj)
        {
            return NewSysTemplate(obj);
        }
        /// <summary>
        /// Returns raw SYSVAR entities, with the row count recorded in CurrentState.
        /// </summary>
        public SYSVAR[] SYSVARS(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            SYSVAR[] retVal = null;
            try
            {
                retVal = SysVariant.SYSVARS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSVARS()", criteria, orderBy, skip, take);
            return retVal;
        }
        /// <summary>
        /// Builds the working variant list. Without a user database it is all system variants,
        /// ordered by description and tagged SYSTEM. With a user database, the user's variants come
        /// first, tagged TEMPLATE, followed by the system variants whose description matches none
        /// of them, tagged SYSTEM.
        /// </summary>
        public USRVAR[] GetWorkingVariants(Guid? template, UserDatabase userDatabase)
        {
            USRVAR[] varbs = null;
            try
            {
                SYSVAR[] sysVars = null;
                // All system variants are loaded with no filter or paging and sorted by
                // description. Every later branch starts from this list.
                sysVars = SysVariant.SYSVARS(m_entity, "", "T0.VAR_Description", 0, 0);
                CurrentState = new ObjectState(true, sysVars.Length);
                if (userDatabase != null)
                {
                    USRVAR[] usrVars = userDatabase.USRVARS(orderBy: "T0.VAR_Description");
                    // The user database's own state replaces the state set from the system query
                    // until the merged count is recorded.
                    CurrentState = userDatabase.CurrentState;
                    // User variants are copied field by field into new USRVAR objects so the
                    // source tag can be set without changing the loaded rows.
                    varbs = usrVars.Select(r1 => new USRVAR()
                    {
                        VAR_PK = r1.VAR_PK,
                        VAR_Key = r1.VAR_Key,
                        VAR_Description = r1.VAR_Description,
                        VAR_SortOrder = r1.VAR_SortOrder,
                        VAR_SysData = r1.VAR_SysData,
                        V_VAR_Source = WCSchemaType.TEMPLATE
                    }
                          ).Union(
                        sysVars.Where(
                          r2 => !usrVars.Select(r1 => r1.VAR_Description).Contains(r2.VAR_Description)
                          ).Select(r2 => new USRVAR()
                          {
                              VAR_PK = r2.VAR_PK,
                              VAR_Key = r2.VAR_Key,
                              VAR_Description = r2.VAR_Description,
                              VAR_SortOrder = r2.VAR_SortOrder,
                              VAR_SysData = r2.VAR_SysData,
                              V_VAR_Source = WCSchemaType.SYSTEM
                          }
                         )
                        ).ToArray();
                }
                else
                {
                    // Without a user database every system variant is copied as a USRVAR tagged
                    // SYSTEM, keeping the description order of the query.
                    varbs = sysVars.Select(
                        r1 => new USRVAR()
                        {
                            VAR_PK = r1.VAR_PK,
                            VAR_Key = r1.VAR_Key,
                            VAR_Description = r1.VAR_Description,
                            VAR_SortOrder = r1.VAR_SortOrder,
                            VAR_SysData = r1.VAR_SysData,
                            V_VAR_Source = WCSchemaType.SYSTEM
                        }
                        ).ToArray();
                }
                // The final state reports the size of the merged list, replacing the states from
                // the intermediate queries.
                CurrentState = new ObjectState(true, varbs.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("GetWorkingVariant()", template, userDatabase);
            return varbs;
        }

        /// <summary>
        /// Wraps the variant found by primary key and installs callbacks on it.
        /// </summary>
        public SysVariant FindSysVariantByPK(Guid pk)
        {
            SysVariant newObj = null;
            try
            {
                newObj = new SysVariant(SysVariant.FindByPK(m_entity, pk));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysVariantByPK()", pk);
            return newObj;
        }
        /// <summary>
        /// Lookup by description and key. How an empty value of either is treated is left to
        /// SysVariant.FindByDescriptionAndOrKey.
        /// </summary>
        public SysVariant FindSysVariantByDescriptionAndOrKey(string description, string key)
        {
            SysVariant newObj = null;
            try
            {
                newObj = new SysVariant(SysVariant.FindByDescriptionAndOrKey(m_entity, description, key));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysVariantByDescriptionAndOrKey()", description, key);
            return newObj;
        }
        /// <summary>
        /// Same lookup as above, restricted to one template given by its Guid.
        /// </summary>
        public SysVariant FindSysVariantByTemplateAndDescriptionAndOrKey(
            Guid template,
            string description,
            string key
            )
        {
            SysVariant newObj = null;
            try
            {
                newObj = new SysVariant(SysVariant.FindByTemplateAndDescriptionAndOrKey(m_entity,
                    template, description, key));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysVariantByTemplateAndDescriptionAndOrKey()", template, description, key);
            return newObj;
        }
        /// <summary>
        /// Creates a variant from description and key. Both the seek and a fresh object use the
        /// same two values.
        /// </summary>
        public SysVariant NewSysVariant(
            string description = "New Variant Description",
            string key = "New Variant",
            bool seekFirst = false
            )
        {
            SysVariant newObj = null;
            try
            {
                if (seekFirst)
                {
                    newObj = new SysVariant(SysVariant.FindByDescriptionAndOrKey(m_entity,
                        description, key));
                }
                if (!DetectDeleted("NewSysVariant()", newObj))
                {
                    newObj = new SysVariant(description, key);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysVariant()", description, key, seekFirst);
            return newObj;
        }
        /// <summary>
        /// template is used only in the lookup and in DetectError. A fresh variant is built from
        /// description and key alone, exactly as in the unscoped overload.
        /// </summary>
        public SysVariant NewSysVariant(
            Guid template,
            string description,
            string key,
            bool seekFirst = false)
        {
            SysVariant newObj = null;
            try
            {
                if (seekFirst)
                {
                    newObj = new SysVariant(SysVariant.FindByTemplateAndDescriptionAndOrKey(m_entity,
                        template, description, key));
                }
                if (!DetectDeleted("NewSysVariant()", newObj))
                {
                    newObj = new SysVariant(description, key);
                }
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysVariant()", template, description, key, seekFirst);
            return newObj;
        }

        /// <summary>
        /// Wraps an existing SYSVAR entity. Cast(SYSVAR) delegates here.
        /// </summary>
        public SysVariant NewSysVariant(SYSVAR obj)
        {
            SysVariant newObj = null;
            try
            {
                newObj = new SysVariant(obj);
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysVariant()", obj);
            return newObj;
        }

        /// <summary>
        /// Same as NewSysVariant(SYSVAR).
        /// </summary>
        public SysVariant Cast(SYSVAR obj)
        {
            return NewSysVariant(obj);
        }
        /// <summary>
        /// Returns raw SYSCTX entities, passing criteria, ordering and paging unchanged to
        /// SysCTX.SYSCTXS.
        /// </summary>
        public SYSCTX[] SYSCTXS(
            string criteria = "",
            string orderBy = "",
            int skip = 0,
            int take = 0
            )
        {
            SYSCTX[] retVal = null;
            try
            {
                retVal = SysCTX.SYSCTXS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSCTXS()", criteria, orderBy, skip, take);
            return retVal;
        }

        /// <summary>
        /// Wraps the context row found by primary key and installs callbacks on it. Failures leave
        /// null and the exception in CurrentState.
        /// </summary>
        public SysCTX FindSysCTXByPK(Guid pk)
        {
            SysCTX newObj = null;
            try
            {
                newObj = new SysCTX(SysCTX.FindByPK(m_entity, pk));
                CurrentState = newObj.ObjectState;
                InstallCallBacks(newObj);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysCTXByPK()", pk);
            return newObj;
        }
    }
}
