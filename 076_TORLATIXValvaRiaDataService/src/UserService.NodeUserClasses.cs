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
    #region NODUDCS

    /// <summary>
    /// Provides NodeUdc list filtered and sorted by the criteria.
    /// </summary>
    /// <param name="criteria">A string value.</param>
    /// <param name="orderBy">A string value.</param>
    /// <param name="skip">An instance of the Int32 value.</param>
    /// <param name="take">An instance of the Int32 value.</param>
    /// <returns>NodeUdc instance.</returns>
    /// <remarks>Method accepts following arguments criteria, orderBy string, skip and take numbers. It generates corresponding NodUdc instance list.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdc NODUDCS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      // Trace, Error and Close each take GetCurrentMethod; NoInlining keeps that the name of this
      // method.
      Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

      NodeUdc _result = null;
      try
      {
        // The whole page is wrapped in a single NodeUdc, so a list result and an error result
        // share one return type. criteria, orderBy, skip and take go to the business layer
        // unchanged.
        _result = new NodeUdc(Business.NodeUdc.NODUDCS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        // An exception becomes the returned object rather than a service fault. Nothing is saved
        // on this read path.
        _result = new NodeUdc(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NODUDCS

    #region FindNodeUdcByPK

    /// <summary>
    /// Finds NodeUdc by unique ID property.
    /// </summary>
    /// <param name="pk">Item unique ID.</param>
    /// <returns>NodeUdc instance.</returns>
    /// <remarks>This method finds NodeUdc record by pk property value.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdc FindNodeUdcByPK(Guid pk)
    {
      Trace(MethodInfo.GetCurrentMethod(), pk);

      NodeUdc _result = null;
      try
      {
        // The lookup result is wrapped as it comes back; no validity test or fallback instance is
        // made here, unlike the factory methods.
        _result = new NodeUdc(Business.NodeUdc.FindByPK(m_entity, pk));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdc(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdcByPK

    #region FindNodeUdcByDescription

    /// <summary>
    /// Finds NodeUdc by description.
    /// </summary>
    /// <param name="description">A string value.</param>
    /// <returns>NodeUdc instance.</returns>
    /// <remarks>This method finds NodeUdc record by description property value.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdc FindNodeUdcByDescription(String description)
    {
      Trace(MethodInfo.GetCurrentMethod(), description);

      NodeUdc _result = null;
      try
      {
        // No new instance is made when nothing matches; NewNodeUdc1 adds that fallback on the same
        // description lookup.
        _result = new NodeUdc(Business.NodeUdc.FindByDescription(m_entity, description));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdc(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdcByDescription

    #region NewNodeUdc1

    /// <summary>
    /// NodeUdc factory method.
    /// </summary>
    /// <param name="description">A string value.</param>
    /// <param name="seekFirst">A value indicating whether first to look for existing record, or to create a new one.</param>
    /// <returns>NodeUdc instance.</returns>
    /// <remarks>If seekFirst is true this method seeks for NodeUdc in database and returns it. If no NodeUdc is found in database, this method returns NodeUdc in new state. If seekFirst flag is set to false, new NodeUdc is returned.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdc NewNodeUdc1(String description, Boolean seekFirst)
    {
      Trace(MethodInfo.GetCurrentMethod(), description, seekFirst);

      NodeUdc _result = null;
      try
      {
        // Lookup and new instance both key on description, so a seekFirst call on a stored
        // description returns that record rather than a second new one.
        if (seekFirst)
          _result = new NodeUdc(Business.NodeUdc.FindByDescription(m_entity, description));
        // Reached with _result null when seekFirst is false, and with an invalid wrapper when
        // nothing was found; both cases yield a new instance.
        if (!BaseObjects.IsValid(_result))
          _result = new NodeUdc(description);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdc(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeUdc1

    #region NewNodeUdc2

    /// <summary>
    /// NodeUdc factory method.
    /// </summary>
    /// <param name="_object">An entity object.</param>
    /// <returns>NodeUdc instance.</returns>
    /// <remarks>This method converts NODUDC entity to NodeUdc instance.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdc NewNodeUdc2(NODUDC _object)
    {
      Trace(MethodInfo.GetCurrentMethod(), _object);

      NodeUdc _result = null;
      try
      {
        // Converts an entity already in hand; this method makes no call on m_entity.
        _result = new NodeUdc(_object);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdc(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeUdc2

    #region InsertNodeUdc

    /// <summary>
    /// Inserts NodeUdc record into the database.
    /// </summary>
    /// <param name="nodeUdc">NodeUdc instance to insert into the database.</param>
    /// <returns>ObjectState of the NodeUdc instance that is inserted into database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertNodeUdc(NodeUdc nodeUdc)
    {
      Trace(MethodInfo.GetCurrentMethod(), nodeUdc);

      ObjectState _result = null;
      try
      {
        _result = BaseObjects.Insert(m_entity, nodeUdc);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new ObjectState(_ex);
      }
      finally
      {
        // Save sits in finally, so it runs after success and after a caught error alike, and
        // before Close.
        Save(ref _result);
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion InsertNodeUdc

    #region UpdateNodeUdc

    /// <summary>
    /// Updates NodeUdc record in the database.
    /// </summary>
    /// <param name="nodeUdc">NodeUdc instance to update.</param>
    /// <returns>ObjectState of the NodeUdc instance that is updated in database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateNodeUdc(NodeUdc nodeUdc)
    {
      Trace(MethodInfo.GetCurrentMethod(), nodeUdc);

      ObjectState _result = null;
      try
      {
        _result = BaseObjects.Update(m_entity, nodeUdc);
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

    #endregion UpdateNodeUdc

    #region DeleteNodeUdc

    /// <summary>
    /// Deletes NodeUdc record from the database.
    /// </summary>
    /// <param name="nodeUdc">NodeUdc instance to delete from the database.</param>
    /// <param name="undoPoint">An instance of the DateTime value.</param>
    /// <param name="user">A string value.</param>
    /// <param name="workstation">A string value.</param>
    /// <param name="options">An instance of the Int32 value.</param>
    /// <returns>ObjectState of the NodeUdc instance that is deleted from database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteNodeUdc(NodeUdc nodeUdc, DateTime undoPoint, String user, String workstation, Int32 options)
    {
      Trace(MethodInfo.GetCurrentMethod(), nodeUdc, undoPoint, user, workstation, options);

      ObjectState _result = null;
      try
      {
        // undoPoint, user, workstation and options are forwarded unchanged to the business delete.
        _result = Business.NodeUdc.Delete(m_entity, nodeUdc, undoPoint, user, workstation, options);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        // A failed delete is reported in the ObjectState; Save still runs afterwards in finally.
        _result = new ObjectState(_ex);
      }
      finally
      {
        Save(ref _result);
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion DeleteNodeUdc

  }
}
