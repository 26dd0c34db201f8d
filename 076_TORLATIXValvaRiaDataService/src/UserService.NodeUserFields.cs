using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
  public sealed partial class UserService : IUserService
  {
    #region NODUDFS

    /// <summary>
    /// Provides NodeUdf list filtered and sorted by the criteria.
    /// </summary>
    /// <param name="criteria">A string value.</param>
    /// <param name="orderBy">A string value.</param>
    /// <param name="skip">An instance of the Int32 value.</param>
    /// <param name="take">An instance of the Int32 value.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>Method accepts following arguments criteria, orderBy string, skip and take numbers. It generates corresponding NodUdf instance list.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf NODUDFS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      // NoInlining keeps GetCurrentMethod naming this method for Trace, Error and Close.
      Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

      NodeUdf _result = null;
      try
      {
        // The page from the business layer is wrapped in one NodeUdf; criteria, orderBy, skip and
        // take pass through unchanged. Reads never call Save.
        _result = new NodeUdf(Business.NodeUdf.NODUDFS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NODUDFS

    #region FindNodeUdfByPK

    /// <summary>
    /// Finds NodeUdf by unique ID property.
    /// </summary>
    /// <param name="pk">Item unique ID.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>This method finds NodeUdf record by pk property value.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf FindNodeUdfByPK(Guid pk)
    {
      Trace(MethodInfo.GetCurrentMethod(), pk);

      NodeUdf _result = null;
      try
      {
        // The result is wrapped without a validity test; callers decide whether a record was
        // found.
        _result = new NodeUdf(Business.NodeUdf.FindByPK(m_entity, pk));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdfByPK

    #region FindNodeUdfByCaption

    /// <summary>
    /// Finds NodeUdf by caption.
    /// </summary>
    /// <param name="caption">A string value.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>This method finds NodeUdf record by caption property value.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf FindNodeUdfByCaption(String caption)
    {
      Trace(MethodInfo.GetCurrentMethod(), caption);

      NodeUdf _result = null;
      try
      {
        // Searches by caption alone with no udc or tdir filter, unlike the two finders below.
        _result = new NodeUdf(Business.NodeUdf.FindByCaption(m_entity, caption));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdfByCaption

    #region FindNodeUdfByUserDefinedClassAndCaption

    /// <summary>
    /// Finds NodeUdf by udc and caption.
    /// </summary>
    /// <param name="udc">An instance of Nullable of Guid value.</param>
    /// <param name="caption">A string value.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>This method finds NodeUdf record by udc, caption property values.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf FindNodeUdfByUserDefinedClassAndCaption(Guid? udc, String caption)
    {
      Trace(MethodInfo.GetCurrentMethod(), udc, caption);

      NodeUdf _result = null;
      try
      {
        // udc is nullable and passed on as is, null included.
        _result = new NodeUdf(Business.NodeUdf.FindByUserDefinedClassAndCaption(m_entity, udc, caption));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdfByUserDefinedClassAndCaption

    #region FindNodeUdfByTableDirAndUserDefinedClassAndCaption

    /// <summary>
    /// Finds NodeUdf by tdir, udc and caption.
    /// </summary>
    /// <param name="tdir">Item unique ID.</param>
    /// <param name="udc">An instance of Nullable of Guid value.</param>
    /// <param name="caption">A string value.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>This method finds NodeUdf record by tdir, udc, caption property values.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf FindNodeUdfByTableDirAndUserDefinedClassAndCaption(Guid tdir, Guid? udc, String caption)
    {
      Trace(MethodInfo.GetCurrentMethod(), tdir, udc, caption);

      NodeUdf _result = null;
      try
      {
        // tdir is required here while udc may still be null.
        _result = new NodeUdf(Business.NodeUdf.FindByTableDirAndUserDefinedClassAndCaption(m_entity, tdir, udc, caption));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdfByTableDirAndUserDefinedClassAndCaption

    #region NewNodeUdf1

    /// <summary>
    /// NodeUdf factory method.
    /// </summary>
    /// <param name="caption">A string value.</param>
    /// <param name="dataType">A string value.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>This method creates a new NodeUdf without udc.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf NewNodeUdf1(String caption, String dataType)
    {
      Trace(MethodInfo.GetCurrentMethod(), caption, dataType);

      NodeUdf _result = null;
      try
      {
        // Builds a NodeUdf with caption and dataType only, no udc and no tdir; no database call is
        // made.
        _result = new NodeUdf(caption, dataType);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeUdf1

    #region NewNodeUdf2

    /// <summary>
    /// NodeUdf factory method.
    /// </summary>
    /// <param name="_object">An entity object.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>This method converts NODUDF entity to NodeUdf instance.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf NewNodeUdf2(NODUDF _object)
    {
      Trace(MethodInfo.GetCurrentMethod(), _object);

      NodeUdf _result = null;
      try
      {
        // Converts an entity already in hand; this method makes no call on m_entity.
        _result = new NodeUdf(_object);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeUdf2

    #region NewNodeUdf3

    /// <summary>
    /// NodeUdf factory method.
    /// </summary>
    /// <param name="udc">An instance of Nullable of Guid value.</param>
    /// <param name="caption">A string value.</param>
    /// <param name="dataType">A string value.</param>
    /// <param name="seekFirst">A value indicating whether first to look for existing record, or to create a new one.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>If seekFirst is true this method seeks for NodeUdf in database and returns it. If no NodeUdf is found in database, this method returns NodeUdf in new state. If seekFirst flag is set to false, new NodeUdf is returned.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf NewNodeUdf3(Guid? udc, String caption, String dataType, Boolean seekFirst)
    {
      Trace(MethodInfo.GetCurrentMethod(), udc, caption, dataType, seekFirst);

      NodeUdf _result = null;
      try
      {
        // The lookup keys on udc and caption, and the new instance below gets udc as well as
        // caption and dataType, so it matches that key.
        if (seekFirst)
          _result = new NodeUdf(Business.NodeUdf.FindByUserDefinedClassAndCaption(m_entity, udc, caption));
        // Covers both a skipped lookup, where _result is still null, and a lookup that found
        // nothing.
        if (!BaseObjects.IsValid(_result))
          _result = new NodeUdf(caption, dataType, null, udc);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeUdf3

    #region NewNodeUdf4

    /// <summary>
    /// NodeUdf factory method.
    /// </summary>
    /// <param name="tdir">Item unique ID.</param>
    /// <param name="udc">An instance of Nullable of Guid value.</param>
    /// <param name="caption">A string value.</param>
    /// <param name="dataType">A string value.</param>
    /// <param name="seekFirst">A value indicating whether first to look for existing record, or to create a new one.</param>
    /// <returns>NodeUdf instance.</returns>
    /// <remarks>If seekFirst is true this method seeks for NodeUdf in database and returns it. If no NodeUdf is found in database, this method returns NodeUdf in new state. If seekFirst flag is set to false, new NodeUdf is returned.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdf NewNodeUdf4(Guid? tdir, Guid? udc, String caption, String dataType, Boolean seekFirst)
    {
      Trace(MethodInfo.GetCurrentMethod(), tdir, udc, caption, dataType, seekFirst);

      NodeUdf _result = null;
      try
      {
        // With seekFirst true, tdir must have a value: tdir.Value throws InvalidOperationException
        // on null, which the catch turns into an error result. With seekFirst false, a null tdir
        // goes straight to the constructor.
        if (seekFirst)
          _result = new NodeUdf(Business.NodeUdf.FindByTableDirAndUserDefinedClassAndCaption(m_entity, tdir.Value, udc, caption));
        // Unlike NewNodeUdf3, the new instance here carries tdir as well as udc, caption and
        // dataType, so it matches the key used for the lookup.
        if (!BaseObjects.IsValid(_result))
          _result = new NodeUdf(caption, dataType, tdir, udc);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdf(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeUdf4

    #region InsertNodeUdf

    /// <summary>
    /// Inserts NodeUdf record into the database.
    /// </summary>
    /// <param name="nodeUdf">NodeUdf instance to insert into the database.</param>
    /// <returns>ObjectState of the NodeUdf instance that is inserted into database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertNodeUdf(NodeUdf nodeUdf)
    {
      Trace(MethodInfo.GetCurrentMethod(), nodeUdf);

      ObjectState _result = null;
      try
      {
        // An exception from the insert is caught below, and Save in finally still runs afterwards.
        _result = BaseObjects.Insert(m_entity, nodeUdf);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new ObjectState(_ex);
      }
      finally
      {
        // Save runs after success and after a caught error alike, and before Close.
        Save(ref _result);
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion InsertNodeUdf

    #region UpdateNodeUdf

    /// <summary>
    /// Updates NodeUdf record in the database.
    /// </summary>
    /// <param name="nodeUdf">NodeUdf instance to update.</param>
    /// <returns>ObjectState of the NodeUdf instance that is updated in database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateNodeUdf(NodeUdf nodeUdf)
    {
      Trace(MethodInfo.GetCurrentMethod(), nodeUdf);

      ObjectState _result = null;
      try
      {
        _result = BaseObjects.Update(m_entity, nodeUdf);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new ObjectState(_ex);
      }
      finally
      {
        Save(ref _result);
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion UpdateNodeUdf

    #region DeleteNodeUdf

    /// <summary>
    /// Deletes NodeUdf record from the database.
    /// </summary>
    /// <param name="nodeUdf">NodeUdf instance to delete from the database.</param>
    /// <param name="undoPoint">An instance of the DateTime value.</param>
    /// <param name="user">A string value.</param>
    /// <param name="workstation">A string value.</param>
    /// <param name="options">An instance of the Int32 value.</param>
    /// <returns>ObjectState of the NodeUdf instance that is deleted from database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteNodeUdf(NodeUdf nodeUdf, DateTime undoPoint, String user, String workstation, Int32 options)
    {
      Trace(MethodInfo.GetCurrentMethod(), nodeUdf, undoPoint, user, workstation, options);

      ObjectState _result = null;
      try
      {
        // undoPoint, user, workstation and options are forwarded unchanged; their meaning is
        // settled by the business delete.
        _result = Business.NodeUdf.Delete(m_entity, nodeUdf, undoPoint, user, workstation, options);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        // The error is returned in the ObjectState instead of a service fault.
        _result = new ObjectState(_ex);
      }
      finally
      {
        Save(ref _result);
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion DeleteNodeUdf

  }
}
