//**********************************************************************
// Custom code: entities -Business
//**********************************************************************

using System;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using TORLATIX.Data.Common;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;


namespace TORLATIX.ValvaRia.DataService
{
//**************************************************************************
//  TABLE:    Initialize
//**************************************************************************

    #region SystemService contract

    public sealed partial class SystemService : ISystemService
    {
        #region Initialize

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Initialize NewInitialize3(string section, string key, Guid? program, Guid? user, bool seekFirst) 
        {
            // Trace receives the method name and every argument before any lookup runs, so the
            // call is recorded even when the lookup later throws.
            Trace(GetMethodName(), section, key, program, user, seekFirst);
            
            // _object stays null until a lookup or constructor assigns it. When seekFirst is
            // false, it is still null when IsValid is checked below.
            Initialize _object = null;

            try
            {
                // Example: with seekFirst true and a stored record matching section, key, program
                // and user, that record is wrapped and kept. With no match, the wrapped result is
                // checked by IsValid, and a rejected one is replaced below.
                if (seekFirst == true)
                    _object = new Initialize(Initialize.FindByInitialize(m_entity, section, key, program, user));
                // Any result that BaseObjects.IsValid rejects is replaced by a new Initialize
                // built from the same four values. This includes the still-null object when
                // seekFirst is false. The method does not call Save, so storing it is left to
                // InsertInitialize or UpdateInitialize.
                if (BaseObjects.IsValid(_object) == false)
                    _object = new Initialize(section, key, program, user);
            }
            catch (Exception e)
            {
                // Exceptions are not rethrown. They are logged here and then carried inside the
                // returned object, so callers must inspect the result rather than catch.
                Error(GetMethodName(), e);
                _object = new Initialize(e);
            }
            finally
            {
                // Close sits in finally, so it runs on the success path and after the error object
                // was built. This method only reads or builds, so it has no Save step.
                Close(GetMethodName());
            }  
          

            return _object;
        }

        /// <summary>
        /// Inserts through the shared BaseObjects.Insert helper against this service's m_entity
        /// context. It returns the ObjectState that the helper produces.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertInitialize(Initialize initialize)
        {
            Trace(GetMethodName(), initialize);

            ObjectState state = null;

            try
            {
                state = BaseObjects.Insert(m_entity, initialize);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                // A failed insert becomes an ObjectState constructed from the exception. The
                // method therefore always returns normally, and the failure travels inside the
                // state.
                state = new ObjectState(e);
            }
            finally
            {
                // Save runs in finally on both paths: after a completed insert, and after the
                // error state above was built. state is passed by ref, so Save may replace the
                // ObjectState that is finally returned. Close comes after Save.
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        /// <summary>
        /// Same flow as InsertInitialize, with BaseObjects.Update doing the work. Save and Close
        /// still run in finally, whatever Update does.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateInitialize(Initialize initialize)
        {
            Trace(GetMethodName(), initialize);

            ObjectState state = null;

            try
            {
                state = BaseObjects.Update(m_entity, initialize);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                // As in InsertInitialize, Save may replace state through the ref parameter before
                // it is returned.
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        /// <summary>
        /// Deletion goes through the type's own Initialize.Delete rather than BaseObjects.
        /// undoPoint, user, workstation and options are forwarded to it unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteInitialize(Initialize initialize, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(GetMethodName(), initialize, undoPoint, user, workstation, options);

            ObjectState state = null;

            try
            {
                state = Initialize.Delete(m_entity, initialize, undoPoint, user, workstation, options);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                // Save still runs when the delete threw, receiving the ObjectState built from the
                // exception.
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

    #endregion #region Initialize
    #region Custom Methods

        #region Language Methods

        /// <summary>
        /// Runs the Language list query with a criteria string, an ordering and a skip/take window.
        /// The whole result is wrapped in one Language object rather than an array. Example: skip
        /// 20 and take 10 reach Language.LANGS exactly as given.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language LANGS(string criteria, string orderBy, int skip, int take)
        {
            Trace(GetMethodName(), criteria, orderBy, skip, take);

            Language _object = null;

            try
            {
                _object = new Language(Language.LANGS(m_entity, criteria, orderBy, skip, take));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                // On failure the caller gets a Language built from the exception instead of the
                // list result.
                _object = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Looks up one Language by its Guid primary key and wraps whatever Language.FindByPK
        /// returns. Errors are folded into the returned object, as in the other finders.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language FindLanguageByPK(Guid pk)
        {
            Trace(GetMethodName(), pk);

            Language _object = null;

            try
            {
                _object = new Language(Language.FindByPK(m_entity, pk));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Three-part lookup by language, section and key. NewLanguage1 uses the same
        /// Language.FindByLangAndSectionAndKey call for its seek step.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language FindLanguageByLangAndSectionAndKey(string language, string section, string key)
        {
            Trace(GetMethodName(), language, section, key);

            Language _object = null;

            try
            {
                _object = new Language(Language.FindByLangAndSectionAndKey(m_entity, language, section, key));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Five-part lookup that also passes program and user. NewLanguage3 uses the same
        /// Language.FindByLanguage call for its seek step.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language FindLanguageByLanguage(string language, string section, string key, Guid? program, Guid? user)
        {
            Trace(GetMethodName(), language, section, key, program, user);

            Language _object = null;

            try
            {
                _object = new Language(Language.FindByLanguage(m_entity, language, section, key, program, user));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Same seek-then-create pattern as NewInitialize3, with two differences. The lookup uses
        /// only language, section and key. A newly built Language gets null for both program and
        /// user.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language NewLanguage1(string language, string section, string key, bool seekFirst) 
        {
            Trace(GetMethodName(), language, section, key, seekFirst);
            
            Language _object = null;

            try
            {
                if (seekFirst == true)
                    _object = new Language(Language.FindByLangAndSectionAndKey(m_entity, language, section, key));
                // Reached on both paths. A record found by the lookup survives only if IsValid
                // accepts it.
                if (BaseObjects.IsValid(_object) == false)
                    _object = new Language(language, section, key, null, null);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }  
          

            return _object;
        }

        /// <summary>
        /// Wraps an already loaded LANG entity in the Language type without touching m_entity. The
        /// parameter is named _object, so the result uses _object0.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language NewLanguage2(LANG _object) 
        {
            Trace(GetMethodName(), _object);
            
            Language _object0 = null;

            try
            {

                _object0 = new Language(_object);

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object0 = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }  
          

            return _object0;
        }

        /// <summary>
        /// Seek-then-create using the five-part FindByLanguage lookup. When nothing valid is found,
        /// the new Language receives the same program and user values that were searched for.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Language NewLanguage3(string language, string section, string key, Guid? program, Guid? user, bool seekFirst) 
        {
            Trace(GetMethodName(), language, section, key, program, user, seekFirst);
            
            Language _object = null;

            try
            {
                if (seekFirst == true)
                    _object = new Language(Language.FindByLanguage(m_entity, language, section, key, program, user));
                if (BaseObjects.IsValid(_object) == false)
                    _object = new Language(language, section, key, program, user);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new Language(e);
            }
            finally
            {
                Close(GetMethodName());
            }  
          

            return _object;
        }

        /// <summary>
        /// Inserts a Language through BaseObjects.Insert. Save and Close then run in finally as for
        /// Initialize.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertLanguage(Language language)
        {
            Trace(GetMethodName(), language);

            ObjectState state = null;

            try
            {
                state = BaseObjects.Insert(m_entity, language);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        /// <summary>
        /// Updates a Language through BaseObjects.Update. Exceptions are turned into the returned
        /// ObjectState.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLanguage(Language language)
        {
            Trace(GetMethodName(), language);

            ObjectState state = null;

            try
            {
                state = BaseObjects.Update(m_entity, language);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        /// <summary>
        /// Deletes through Language.Delete, forwarding the undo point, user, workstation and
        /// options as given.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLanguage(Language language, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(GetMethodName(), language, undoPoint, user, workstation, options);

            ObjectState state = null;

            try
            {
                state = Language.Delete(m_entity, language, undoPoint, user, workstation, options);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        #endregion #region Language Methods

        #region SysDAT Methods

        /// <summary>
        /// List query for SysDAT records with criteria, ordering and a skip/take window. The result
        /// comes back wrapped in one SysDAT object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysDAT SYSDATS(string criteria, string orderBy, int skip, int take)
        {
            Trace(GetMethodName(), criteria, orderBy, skip, take);

            SysDAT _object = null;

            try
            {
                _object = new SysDAT(SysDAT.SYSDATS(m_entity, criteria, orderBy, skip, take));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysDAT(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Primary-key lookup for SysDAT. A thrown exception is returned inside a SysDAT rather
        /// than propagated.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysDAT FindSysDATByPK(Guid pk)
        {
            Trace(GetMethodName(), pk);

            SysDAT _object = null;

            try
            {
                _object = new SysDAT(SysDAT.FindByPK(m_entity, pk));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysDAT(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Looks up a SysDAT by its integer type alone. NewSysDAT1 uses the same call for its seek
        /// step.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysDAT FindSysDATByType(int type)
        {
            Trace(GetMethodName(), type);

            SysDAT _object = null;

            try
            {
                _object = new SysDAT(SysDAT.FindByType(m_entity, type));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysDAT(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Seek-then-create keyed only by type; description is used only when a new SysDAT is
        /// constructed. Example: seekFirst true, type 5 already stored. The stored record is
        /// returned with its own description, and the description argument is ignored.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysDAT NewSysDAT1(int type, string description, bool seekFirst) 
        {
            Trace(GetMethodName(), type, description, seekFirst);
            
            SysDAT _object = null;

            try
            {
                if (seekFirst == true)
                    _object = new SysDAT(SysDAT.FindByType(m_entity, type));
                // Also reached when seekFirst is false, in which case _object is still null here.
                if (BaseObjects.IsValid(_object) == false)
                    _object = new SysDAT(type, description);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysDAT(e);
            }
            finally
            {
                Close(GetMethodName());
            }  
          

            return _object;
        }

        /// <summary>
        /// Wraps an existing SYSDAT entity as a SysDAT. No lookup is made against m_entity.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysDAT NewSysDAT2(SYSDAT _object) 
        {
            Trace(GetMethodName(), _object);
            
            SysDAT _object0 = null;

            try
            {

                _object0 = new SysDAT(_object);

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object0 = new SysDAT(e);
            }
            finally
            {
                Close(GetMethodName());
            }  
          

            return _object0;
        }

        /// <summary>
        /// Inserts a SysDAT through BaseObjects.Insert. Save may replace the returned state through
        /// its ref parameter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertSysDAT(SysDAT sysDAT)
        {
            Trace(GetMethodName(), sysDAT);

            ObjectState state = null;

            try
            {
                state = BaseObjects.Insert(m_entity, sysDAT);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        /// <summary>
        /// Updates a SysDAT through BaseObjects.Update, with the same Save and Close order in
        /// finally.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateSysDAT(SysDAT sysDAT)
        {
            Trace(GetMethodName(), sysDAT);

            ObjectState state = null;

            try
            {
                state = BaseObjects.Update(m_entity, sysDAT);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        /// <summary>
        /// Deletes through SysDAT.Delete with the caller's undo point, user, workstation and
        /// options.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteSysDAT(SysDAT sysDAT, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(GetMethodName(), sysDAT, undoPoint, user, workstation, options);

            ObjectState state = null;

            try
            {
                state = SysDAT.Delete(m_entity, sysDAT, undoPoint, user, workstation, options);
            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                state = new ObjectState(e);
            }
            finally
            {
                Save(ref state);
                Close(GetMethodName());
            }       

            return state;
        }

        #endregion #region SysDAT Methods

        #region SysTemplate Methods

        /// <summary>
        /// List query for templates, wrapped in one SysTemplate object. It uses the same criteria,
        /// ordering and skip/take parameters as the other list methods.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysTemplate SYSTPLS(string criteria, string orderBy, int skip, int take)
        {
            Trace(GetMethodName(), criteria, orderBy, skip, take);

            SysTemplate _object = null;

            try
            {
                _object = new SysTemplate(SysTemplate.SYSTPLS(m_entity, criteria, orderBy, skip, take));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysTemplate(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Returns the NavigatorObjects array from SysTemplate.NavigatorShortList as is, without
        /// wrapping it in a SysTemplate.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] SYSTPLSNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(GetMethodName(), criteria, orderBy, skip, take);

            NavigatorObjects[] _object = null;

            try
            {
                _object = SysTemplate.NavigatorShortList(m_entity, criteria, orderBy, skip, take);

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                // Unlike the other methods in this class, a failure yields null rather than an
                // object carrying the exception. Callers must treat null as the only sign of an
                // error, which by then has only been logged.
                _object = null;
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Primary-key lookup for a single template, wrapped in SysTemplate.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysTemplate FindSysTemplateByPK(Guid pk)
        {
            Trace(GetMethodName(), pk);

            SysTemplate _object = null;

            try
            {
                _object = new SysTemplate(SysTemplate.FindByPK(m_entity, pk));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysTemplate(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Passes key, type and version straight to SysTemplate.FindByKeyAndOrTypeAndOrVersion. Any
        /// handling of empty or null parts is left to that method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysTemplate FindSysTemplateByKeyAndOrTypeAndOrVersion(string key, string type, string version)
        {
            Trace(GetMethodName(), key, type, version);

            SysTemplate _object = null;

            try
            {
                _object = new SysTemplate(SysTemplate.FindByKeyAndOrTypeAndOrVersion(m_entity, key, type, version));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysTemplate(e);
            }
            finally
            {
                Close(GetMethodName());
            }       

            return _object;    
        }

        /// <summary>
        /// Same lookup as FindSysTemplateByKeyAndOrTypeAndOrVersion, with a catalog Guid added as
        /// its first search argument.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SysTemplate FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion(Guid catalog, string key, string type, string version)
        {
            Trace(GetMethodName(), catalog, key, type, version);

            SysTemplate _object = null;

            try
            {
                _object = new SysTemplate(SysTemplate.FindByCatalogAndKeyAndOrTypeAndOrVersion(m_entity, catalog, key, type, version));

            }
            catch (Exception e)
            {
                Error(GetMethodName(), e);
                _object = new SysTemplate(e);
            }
            finally
            {
                // Close runs last on every path, including after the exception was wrapped into
                // the returned SysTemplate.
                Close(GetMethodName());
            }       

            return _object;    
        }
        #endregion #region SysTemplate Methods
        #endregion #region Custom Methods
    }
    #endregion SystemService contract
}
