/*
 * Exposes catalog service operations for character extensions, parameters (Param), parameter
 * cross-references (ParamX) and profiles (CatPro) by wrapping calls to the business layer and the
 * shared m_entity context. Every method follows the same path: it looks up its own MethodInfo,
 * passes it to Trace with the arguments, runs one business or entity call, and on an exception
 * logs it with Error and returns an object built from that exception instead of throwing. Close
 * always runs last in a finally block. Insert, update and delete methods also call Save on the
 * result before Close, while queries and New* builders never call Save.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Reflection;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
  public sealed partial class CatalogService : ICatalogService
  {

    #region Charater Extension

    /// <summary>
    /// Inserts a character extension through m_entity.Insert and returns the ObjectState it
    /// reports; a thrown exception becomes an ObjectState built from that exception, so the caller
    /// always receives a state object.
    /// </summary>
    public ObjectState InsertCharExt(Business.CharExt charExt)
    {
      // Reflection supplies this method's own MethodInfo, so Trace, Error and Close all identify
      // the call without a hard-coded name.
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, charExt);

      ObjectState _ret = null;
      try
      {
        _ret = m_entity.Insert(charExt);        
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        // Save runs in finally, so it sees the result whether Insert returned or threw; it
        // receives _ret by ref and may replace it, and the caller gets whatever Save leaves there.
        // Close follows Save, so it is the last step even for a failed insert.
        Save(ref _ret);
        Close(_method);
      }

      return _ret;
    }

    /// <summary>
    /// Same flow as InsertCharExt, but through m_entity.Update; Save then Close still run after a
    /// failed update, with the exception-built state.
    /// </summary>
    public ObjectState UpdateCharExt(Business.CharExt charExt)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, charExt);

      ObjectState _ret = null;
      try
      {
        _ret = m_entity.Update(charExt);        
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return _ret;
    }


    /// <summary>
    /// Deletion is delegated to the static CharExt.Delete, which gets the shared context together
    /// with undoPoint, user, workstation and options unchanged; all five arguments are also traced.
    /// </summary>
    public ObjectState DeleteCharExt(CharExt charExt, DateTime undoPoint, string user, string workstation, int options)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, charExt, undoPoint, user, workstation, options);

      ObjectState _ret = null;
      try
      {
        _ret = CharExt.Delete(m_entity, charExt, undoPoint, user, workstation, options);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return (_ret);
    }

    #endregion

    #region Param

    /// <summary>
    /// Runs a filtered, ordered, paged query (skip rows, then take rows) and wraps the query result
    /// in a new Param; read methods never call Save, and a failure comes back as a Param built from
    /// the exception rather than a fault.
    /// </summary>
    public Param PARAMS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, criteria, orderBy, skip, take);

      Param _ret = null;
      try
      {
        _ret = new Param(Param.PARAMS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new Param(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Looks up one parameter by its Guid key and wraps the result in a Param; as in every reader
    /// here, an exception is logged and turned into a Param rather than propagated.
    /// </summary>
    public Param FindParamByPK(Guid pk)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method,pk);

      Param _ret = null;
      try
      {
        _ret = new Param(Param.FindByPK(m_entity, pk));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new Param(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Searches by catalog id plus the dataType, placeholder and caption strings; NewParam3 uses
    /// this same lookup for its find-first path.
    /// </summary>
    public Param FindParamByCatalogAndParam(Guid catalog, string dataType, String placeholder, String caption)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, catalog, dataType, placeholder, caption);

      Param _ret = null;
      try
      {
        _ret = new Param(Param.FindByCatalogAndParam(m_entity, catalog, dataType, placeholder, caption));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new Param(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }


    /// <summary>
    /// Builds a Param in memory from dataType, placeholder and caption without touching m_entity or
    /// calling Save, so nothing is stored until the object is passed to InsertParam.
    /// </summary>
    public Param NewParam1(String dataType, String placeholder, String caption)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, dataType, placeholder, caption);

      Param _ret = null;
      try
      {
        _ret = new Param(dataType, placeholder, caption);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new Param(e);
      }
      finally
      {
        Close(_method);
      }

      return _ret;
    }

    /// <summary>
    /// Wraps an existing PARAM data object in a business Param; like NewParam1 it stores nothing.
    /// </summary>
    public Param NewParam2(PARAM _object)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, _object);

      Param _ret = null;
      try
      {
        _ret = new Param(_object);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new Param(e);
      }
      finally
      {
        Close(_method);
      }
      return _ret;
    }

    /// <summary>
    /// Find-or-create: with seekFirst true it tries FindByCatalogAndParam first and keeps a valid
    /// match; otherwise, or when the match is not valid, it returns a new unsaved Param.
    /// </summary>
    public Param NewParam3(Guid catalog, String dataType, String placeholder, String caption, Boolean seekFirst)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, catalog, dataType, placeholder, caption, seekFirst);

      Param _ret = null;
      try
      {
        // When seekFirst is false no lookup runs and _ret is still null when the validity test
        // below is reached.
        if (seekFirst)
          _ret = new Param(Param.FindByCatalogAndParam(m_entity, catalog, dataType, placeholder, caption));
        // Any _ret that IsValid rejects is replaced by a fresh Param from dataType, placeholder
        // and caption; the catalog id is used only for the lookup and is not given to the new
        // object.
        if (!Business.BaseObjects.IsValid(_ret))
        {
          _ret = new Param(dataType, placeholder, caption);
        }
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new Param(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Inserts a parameter through m_entity.Insert; as with character extensions, Save and Close
    /// run in finally on both success and failure.
    /// </summary>
    public ObjectState InsertParam(Param param)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, param);

      ObjectState _ret = null;
      try
      {
        _ret = m_entity.Insert(param);        
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return _ret;
    }

    /// <summary>
    /// Updates a parameter through m_entity.Update, with the same exception-to-ObjectState handling
    /// and the same Save-then-Close order.
    /// </summary>
    public ObjectState UpdateParam(Param param)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, param);

      ObjectState _ret = null;
      try
      {
        _ret = m_entity.Update(param);        
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return _ret;
    }


    /// <summary>
    /// Delegates to the static Param.Delete with the context, undo point, user, workstation and
    /// options; the resulting state, or the exception-built one, is then passed to Save.
    /// </summary>
    public ObjectState DeleteParam(Param param, DateTime undoPoint, string user, string workstation, int options)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, param, undoPoint, user, workstation, options);

      ObjectState _ret = null;
      try
      {
        _ret = Param.Delete(m_entity, param, undoPoint, user, workstation, options);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return (_ret);
    }

    #endregion

    #region ParamX

    /// <summary>
    /// Paged query for ParamX records using the same criteria, orderBy, skip and take arguments as
    /// PARAMS; the result is wrapped in a new ParamX.
    /// </summary>
    public ParamX PARAMXS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, criteria, orderBy, skip, take);

      ParamX _ret = null;
      try
      {
        _ret = new ParamX(ParamX.PARAMXS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Looks up one ParamX by Guid key; an exception yields a ParamX built from it.
    /// </summary>
    public ParamX FindParamXByPK(Guid pk)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, pk);

      ParamX _ret = null;
      try
      {
        _ret = new ParamX(ParamX.FindByPK(m_entity, pk));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Finds the ParamX that links a base code to a parameter, keyed by both Guids; NewParamX3
    /// reuses this lookup.
    /// </summary>
    public ParamX FindParamXByBaseCodeAndParam(Guid baseCode, Guid param)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, baseCode, param);

      ParamX _ret = null;
      try
      {
        _ret = new ParamX(ParamX.FindByBaseCodeAndParam(m_entity, baseCode, param));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Finds the ParamX that links a character extension to a parameter; NewParamX4 reuses this
    /// lookup.
    /// </summary>
    public ParamX FindParamXByCharExtAndParam(Guid charExt, Guid param)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, charExt, param);

      ParamX _ret = null;
      try
      {
        _ret = new ParamX(ParamX.FindByCharExtAndParam(m_entity, charExt, param));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }
    
    /// <summary>
    /// Builds an unsaved ParamX from a parameter Guid and a column id; nothing is stored until
    /// InsertParamX.
    /// </summary>
    public ParamX NewParamX1(Guid param, String columnID)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, param, columnID);

      ParamX _ret = null;
      try
      {
        _ret = new ParamX(param, columnID);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return _ret;
    }

    /// <summary>
    /// Wraps an existing PARAMX data object in a business ParamX without storing anything.
    /// </summary>
    public ParamX NewParamX2(PARAMX _object)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, _object);

      ParamX _ret = null;
      try
      {
        _ret = new ParamX(_object);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }
      return _ret;
    }

    /// <summary>
    /// Find-or-create keyed by base code: with seekFirst true a valid FindByBaseCodeAndParam match
    /// is returned; otherwise a new ParamX is built from param and columnID only, so baseCode never
    /// reaches the new object.
    /// </summary>
    public ParamX NewParamX3(Guid baseCode, Guid param, String columnID, Boolean seekFirst)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, baseCode, param, columnID, seekFirst);

      ParamX _ret = null;
      try
      {
        if (seekFirst)
          _ret = new ParamX(ParamX.FindByBaseCodeAndParam(m_entity, baseCode, param));
        if (!Business.BaseObjects.IsValid(_ret))
        {
          _ret = new ParamX(param, columnID);
        }
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Same find-or-create as NewParamX3, but the lookup is keyed by charExt; the created object is
    /// built from the same param and columnID, so the two methods differ only in which link they
    /// search.
    /// </summary>
    public ParamX NewParamX4(Guid charExt, Guid param, String columnID, Boolean seekFirst)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, charExt, param, columnID, seekFirst);

      ParamX _ret = null;
      try
      {
        if (seekFirst)
          _ret = new ParamX(ParamX.FindByCharExtAndParam(m_entity, charExt, param));
        if (!Business.BaseObjects.IsValid(_ret))
        {
          _ret = new ParamX(param, columnID);
        }
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ParamX(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Inserts a ParamX through m_entity.Insert, with Save then Close in finally whatever the
    /// outcome.
    /// </summary>
    public ObjectState InsertParamX(ParamX paramX)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, paramX);

      ObjectState _ret = null;
      try
      {
        _ret = m_entity.Insert(paramX);        
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return _ret;
    }

    /// <summary>
    /// Updates a ParamX through m_entity.Update, with the same error handling and the same
    /// Save-then-Close order.
    /// </summary>
    public ObjectState UpdateParamX(ParamX paramX)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, paramX);

      ObjectState _ret = null;
      try
      {
        _ret = m_entity.Update(paramX);        
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return _ret;
    }


    /// <summary>
    /// Delegates to the static ParamX.Delete with the undo point, user, workstation and options
    /// unchanged, then saves and closes as the other write methods do.
    /// </summary>
    public ObjectState DeleteParamX(ParamX paramX, DateTime undoPoint, string user, string workstation, int options)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, paramX, undoPoint, user, workstation, options);

      ObjectState _ret = null;
      try
      {
        _ret = ParamX.Delete(m_entity, paramX, undoPoint, user, workstation, options);
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new ObjectState(e);
      }
      finally
      {
        Save(ref _ret);
        Close(_method);
      }

      return (_ret);
    }
    #endregion

    #region Profile

    /// <summary>
    /// Paged query for profiles, returned as a CatPro wrapper; like the other readers it calls
    /// Close but not Save.
    /// </summary>
    public CatPro PROFILES(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, criteria, orderBy, skip, take);

      CatPro _ret = null;
      try
      {
        _ret = new CatPro(CatPro.PROFILES(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new CatPro(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Looks up one profile by its Guid key and wraps the result in a CatPro.
    /// </summary>
    public CatPro FindCatProByPK(Guid pk)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, pk);

      CatPro _ret = null;
      try
      {
        _ret = new CatPro(CatPro.FindByPK(m_entity, pk));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new CatPro(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Looks up a profile by its format string alone, with no catalog restriction.
    /// </summary>
    public CatPro FindCatProByFormat(String format)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, format);

      CatPro _ret = null;
      try
      {
        _ret = new CatPro(CatPro.FindByFormat(m_entity, format));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new CatPro(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    /// <summary>
    /// Looks up a profile by catalog id together with the format string, narrowing the format-only
    /// search of FindCatProByFormat to one catalog.
    /// </summary>
    public CatPro FindCatProByCatalogAndFormat(Guid catalog, String format)
    {
      MethodInfo _method = MethodBase.GetCurrentMethod() as MethodInfo;
      Trace(_method, catalog, format);

      CatPro _ret = null;
      try
      {
        _ret = new CatPro(CatPro.FindByCatalogAndFormat(m_entity, catalog, format));
      }
      catch (Exception e)
      {
        Error(_method, e);
        _ret = new CatPro(e);
      }
      finally
      {
        Close(_method);
      }

      return (_ret);
    }

    #endregion
  
  }
}
