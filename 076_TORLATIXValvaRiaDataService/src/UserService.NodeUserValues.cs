using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
  public sealed partial class UserService : IUserService
  {
    #region NODUDVS

    /// <summary>
    /// Provides NodeUdv list filtered and sorted by the criteria.
    /// </summary>
    /// <param name="criteria">A string value.</param>
    /// <param name="orderBy">A string value.</param>
    /// <param name="skip">An instance of the Int32 value.</param>
    /// <param name="take">An instance of the Int32 value.</param>
    /// <returns>NodeUdv instance.</returns>
    /// <remarks>Method accepts following arguments criteria, orderBy string, skip and take numbers. It generates corresponding NodUdv instance list.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdv NODUDVS(String criteria, String orderBy, Int32 skip, Int32 take)
    {
      // NoInlining keeps GetCurrentMethod naming this method for Trace, Error and Close.
      Trace(MethodInfo.GetCurrentMethod(), criteria, orderBy, skip, take);

      NodeUdv _result = null;
      try
      {
        // The page is wrapped in one NodeUdv, so list and error results share a return type.
        // criteria, orderBy, skip and take pass through unchanged, and nothing is saved.
        _result = new NodeUdv(Business.NodeUdv.NODUDVS(m_entity, criteria, orderBy, skip, take));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdv(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion NODUDVS

    #region FindNodeUdvByPK

    /// <summary>
    /// Finds NodeUdv by unique ID property.
    /// </summary>
    /// <param name="pk">Item unique ID.</param>
    /// <returns>NodeUdv instance.</returns>
    /// <remarks>This method finds NodeUdv record by pk property value.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NodeUdv FindNodeUdvByPK(Guid pk)
    {
      Trace(MethodInfo.GetCurrentMethod(), pk);

      NodeUdv _result = null;
      try
      {
        // The lookup result is wrapped without a validity test or fallback; callers must check
        // whether a record came back.
        _result = new NodeUdv(Business.NodeUdv.FindByPK(m_entity, pk));
      }
      catch (Exception _ex)
      {
        Error(MethodInfo.GetCurrentMethod(), _ex);
        _result = new NodeUdv(_ex);
      }
      finally
      {
        Close(MethodInfo.GetCurrentMethod());
      }
      return _result;
    }

    #endregion FindNodeUdvByPK
  }
}
