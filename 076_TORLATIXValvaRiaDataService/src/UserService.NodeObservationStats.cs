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
    #region NewNodeObsStat

    /// <summary>
    /// NodeObsStat factory method.
    /// </summary>
    /// <param name="observation">A Guid value.</param>
    /// <param name="type">A string value.</param>
    /// <param name="seekFirst">A value indicating whether first to look for existing record, or to create a new one.</param>
    /// <returns>NodeObsStat instance.</returns>
    /// <remarks>If seekFirst is true this method seeks for NodeObsStat in database and returns it. If no NodeObsStat is found in database, this method returns NodeObsStat in new state. If seekFirst flag is set to false, new NodeObsStat is returned.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeObsStat NewNodeObsStat3(Guid observation, String type, Boolean seekFirst)
    {
      // NoInlining on each method keeps GetCurrentMethod reporting this method rather than a
      // caller it could be inlined into, so Trace, Error and Close all log the same method name.
      Trace(MethodInfo.GetCurrentMethod(), observation, type, seekFirst);

      NodeObsStat _result = null;
      try
      {
        // With seekFirst false the lookup is skipped and _result stays null, which the validity
        // test below turns into a fresh instance.
        if (seekFirst)
          _result = new NodeObsStat(NodeObsStat.FindByObservationAndType(m_entity, observation, type));
        // A lookup that found nothing also falls through here. The new instance is built from type
        // and tied to observation.
        if (!BaseObjects.IsValid(_result))
        {
          _result = new NodeObsStat(type);
          _result.Data.OS_Observation_FK = observation;
        }
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        // Errors go back to the client inside the result instead of as a service fault, so callers
        // must inspect the returned object.
        _result = new NodeObsStat(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NewNodeObsStat

    #region InsertNodeObsStat

    /// <summary>
    /// Inserts NodeObsStat record into the database.
    /// </summary>
    /// <param name="NodeObsStat">NodeObsStat instance to insert into the database.</param>
    /// <returns>ObjectState of the NodeObsStat instance that is inserted into database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertNodeObsStat(NodeObsStat NodeObsStat)
    {
      Trace(MethodInfo.GetCurrentMethod(), NodeObsStat);

      ObjectState _result = null;
      try
      {
        _result = BaseObjects.Insert(m_entity, NodeObsStat);
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new ObjectState(_ex);
      }
      finally
      {
        // Save sits in finally, so it runs after a caught error as well as after success, and
        // always before Close.
        Save(ref _result);
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion InsertNodeObsStat

    #region UpdateNodeObsStat

    /// <summary>
    /// Updates NodeObsStat record in the database.
    /// </summary>
    /// <param name="NodeObsStat">NodeObsStat instance to update.</param>
    /// <returns>ObjectState of the NodeObsStat instance that is updated in database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateNodeObsStat(NodeObsStat NodeObsStat)
    {
      Trace(MethodInfo.GetCurrentMethod(), NodeObsStat);

      ObjectState _result = null;
      try
      {
        _result = BaseObjects.Update(m_entity, NodeObsStat);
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

    #endregion UpdateNodeObsStat

    #region DeleteNodeObsStat

    /// <summary>
    /// Deletes NodeObsStat record from the database.
    /// </summary>
    /// <param name="NodeObsStat">NodeObsStat instance to delete from the database.</param>
    /// <param name="undoPoint">An instance of the DateTime value.</param>
    /// <param name="user">A string value.</param>
    /// <param name="workstation">A string value.</param>
    /// <param name="options">An instance of the Int32 value.</param>
    /// <returns>ObjectState of the NodeObsStat instance that is deleted from database.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteNodeObsStat(NodeObsStat NodeObsStat, DateTime undoPoint, String user, String workstation, Int32 options)
    {
      Trace(MethodInfo.GetCurrentMethod(), NodeObsStat, undoPoint, user, workstation, options);

      ObjectState _result = null;
      try
      {
        // undoPoint, user, workstation and options are passed through unchanged; their meaning is
        // settled by the business layer.
        _result = Business.NodeObsStat.Delete(m_entity, NodeObsStat, undoPoint, user, workstation, options);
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

    #endregion DeleteNodeObsStat

  }
}
