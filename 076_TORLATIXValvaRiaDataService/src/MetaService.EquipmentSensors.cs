/*
 * Exposes service operations that query, construct, insert, update and delete EqFunc, EqOpX,
 * EqSensor and PitStandard objects against the shared m_entity context. Every operation has the
 * same shape. Trace logs the method and its arguments, and the work runs inside try. Any exception
 * goes to Error and becomes a returned object built from that exception. The finally block then
 * calls Close for the current method. Write operations also call Save on the resulting ObjectState
 * before Close, on both the success and failure paths, while read and construct operations never
 * call Save.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Data.Entity.Core.Objects;

using TORLATIX.ValvaRia.Data.EF;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
  public sealed partial class MetaService : IMetaService
  {
    #region EQFUNCS

    /// <summary>
    /// Inlining is disabled because MethodInfo.GetCurrentMethod reports the method whose code is
    /// running. If this body were inlined into a caller, Trace, Error and Close could be handed the
    /// caller instead. Every operation here carries the attribute for that reason.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateEqFunc(EqFunc eqFunc)
    {
      // The argument array is built on each call, so Trace sees the values exactly as received,
      // including a null eqFunc.
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqFunc });
      // Stays null until either the update or the catch branch assigns it. Save in the finally
      // block receives whichever value was set.
      ObjectState state = null;
      try
      { state = BaseObjects.Update(m_entity, eqFunc); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      // Exceptions thrown by the update are not rethrown. Failure reaches the caller only through
      // the ObjectState built from the exception, so callers must inspect the returned state
      // rather than rely on catching.
      return state;
    }

    /// <summary>
    /// Unlike the update, deletion is delegated to the EqFunc type's own static Delete. The undo
    /// point, user, workstation and options values are passed to it unchanged, and this method does
    /// not check them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteEqFunc(EqFunc eqFunc, DateTime undoPoint, string user, string workstation, int options)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqFunc, undoPoint, user, workstation, options });
      ObjectState state = null;
      try
      { state = EqFunc.Delete(m_entity, eqFunc, undoPoint, user, workstation, options); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    /// <summary>
    /// Passes the caller's criteria, ordering, skip and take values straight to the static EQOPXS
    /// query and wraps the result in a single EqOpX object. On failure the same type is built from
    /// the exception, so success and error return the same shape.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqOpX EQOPXS(string criteria, string orderBy, int skip, int take)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
      EqOpX list = null;
      try
      { list = new EqOpX(EqOpX.EQOPXS(m_entity, criteria, orderBy, skip, take)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); list = new EqOpX(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      // Read operations skip Save; they only trace, query and close, passing false to Close just
      // as the write operations do.
      return list;
    }

    /// <summary>
    /// The lookup result always goes through the EqOpX constructor, so even a key with no match
    /// yields an EqOpX object and never null. Whether that object is usable is judged by
    /// BaseObjects.IsValid, as NewEqOpX1 does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqOpX FindEqOpXByPK(Guid pk)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
      EqOpX eqOpX = null;
      try
      { eqOpX = new EqOpX(EqOpX.FindByPK(m_entity, pk)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqOpX = new EqOpX(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqOpX;
    }

    /// <summary>
    /// Looks up by the pair of equipment and _operator identifiers and wraps the result the same
    /// way as FindEqOpXByPK.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqOpX FindEqOpXByEquipmentAndOperator(Guid equipment, Guid _operator)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { equipment, _operator });
      EqOpX eqOpX = null;
      try
      { eqOpX = new EqOpX(EqOpX.FindByEquipmentAndOperator(m_entity, equipment, _operator)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqOpX = new EqOpX(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqOpX;
    }

    /// <summary>
    /// Find-or-create. With seekFirst true, the existing EqOpX for this equipment and _operator is
    /// fetched first. A new EqOpX built from equipment, _operator and asType replaces it only when
    /// BaseObjects.IsValid rejects the fetched value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqOpX NewEqOpX1(Guid equipment, Guid _operator, string asType, bool seekFirst)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { equipment, _operator, asType, seekFirst });
      EqOpX eqOpX = null;
      try
      {
        if (seekFirst) eqOpX = new EqOpX(EqOpX.FindByEquipmentAndOperator(m_entity, equipment, _operator));
        // With seekFirst false nothing was fetched, and the value checked here is the initial
        // null.
        if (!BaseObjects.IsValid(eqOpX)) eqOpX = new EqOpX(equipment, _operator, asType);
      }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqOpX = new EqOpX(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      // This method calls neither Insert nor Save; storing the returned object takes a separate
      // InsertEqOpX call.
      return eqOpX;
    }

    /// <summary>
    /// Wraps a raw EQOPX value in an EqOpX; this method does not pass m_entity anywhere, so it
    /// performs no lookup or storage itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqOpX NewEqOpX2(EQOPX _object)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
      EqOpX eqOpX = null;
      try
      { eqOpX = new EqOpX(_object); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqOpX = new EqOpX(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqOpX;
    }

    /// <summary>
    /// Insertion goes through the shared BaseObjects.Insert helper with m_entity. Save then runs in
    /// finally with the resulting state, even one built from an exception. It receives that state
    /// by ref, so it may change what is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertEqOpX(EqOpX eqOpX)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqOpX });
      ObjectState state = null;
      try
      { state = BaseObjects.Insert(m_entity, eqOpX); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    /// <summary>
    /// Same flow as InsertEqOpX, but through BaseObjects.Update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateEqOpX(EqOpX eqOpX)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqOpX });
      ObjectState state = null;
      try
      { state = BaseObjects.Update(m_entity, eqOpX); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    /// <summary>
    /// Deletion again uses the type's own static Delete rather than BaseObjects, forwarding the
    /// undo point, user, workstation and options values, and is followed by Save and Close in
    /// finally.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteEqOpX(EqOpX eqOpX, DateTime undoPoint, string user, string workstation, int options)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqOpX, undoPoint, user, workstation, options });
      ObjectState state = null;
      try
      { state = EqOpX.Delete(m_entity, eqOpX, undoPoint, user, workstation, options); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    #endregion

    #region EQSENSORS

    /// <summary>
    /// Same query-and-wrap flow as EQOPXS, for EqSensor, with paging values passed through
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor EQSENSS(string criteria, string orderBy, int skip, int take)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
      EqSensor list = null;
      try
      { list = new EqSensor(EqSensor.EQSENSS(m_entity, criteria, orderBy, skip, take)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); list = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return list;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor FindEqSensorByPK(Guid pk)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
      EqSensor eqSensor = null;
      try
      { eqSensor = new EqSensor(EqSensor.FindByPK(m_entity, pk)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqSensor = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqSensor;
    }

    /// <summary>
    /// Key and type are passed unchanged to FindByKeyAndOrType. How a null or empty key or type
    /// affects the match is decided there, not in this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor FindEqSensorByKeyAndOrType(string key, string type)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { key, type });
      EqSensor eqSensor = null;
      try
      { eqSensor = new EqSensor(EqSensor.FindByKeyAndOrType(m_entity, key, type)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqSensor = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqSensor;
    }

    /// <summary>
    /// Adds the equipment identifier to the key and type lookup. NewEqSensor3 reuses this same
    /// static call for its seek step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor FindEqSensorByEquipmentAndKeyAndOrType(Guid equipment, string key, string type)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { equipment, key, type });
      EqSensor eqSensor = null;
      try
      { eqSensor = new EqSensor(EqSensor.FindByEquipmentAndKeyAndOrType(m_entity, equipment, key, type)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqSensor = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqSensor;
    }

    /// <summary>
    /// Builds a new EqSensor from key and type with no lookup beforehand.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor NewEqSensor1(string key, string type)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { key, type });
      EqSensor eqSensor = null;
      try
      { eqSensor = new EqSensor(key, type); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqSensor = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqSensor;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor NewEqSensor2(EQSENS _object)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
      EqSensor eqSensor = null;
      try
      { eqSensor = new EqSensor(_object); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqSensor = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqSensor;
    }

    /// <summary>
    /// Find-or-create in the same pattern as NewEqOpX1. The seek uses equipment, key and type,
    /// while the fallback constructor is given key and type only.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EqSensor NewEqSensor3(Guid equipment, string key, string type, bool seekFirst)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { equipment, key, type, seekFirst });
      EqSensor eqSensor = null;
      try
      {
        if (seekFirst) eqSensor = new EqSensor(EqSensor.FindByEquipmentAndKeyAndOrType(m_entity, equipment, key, type));
        if (!BaseObjects.IsValid(eqSensor)) eqSensor = new EqSensor(key, type);
      }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); eqSensor = new EqSensor(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return eqSensor;
    }

    /// <summary>
    /// Same insert-then-Save flow as InsertEqOpX, for EqSensor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertEqSensor(EqSensor eqSensor)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqSensor });
      ObjectState state = null;
      try
      { state = BaseObjects.Insert(m_entity, eqSensor); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    /// <summary>
    /// Same update-then-Save flow as UpdateEqOpX, for EqSensor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdateEqSensor(EqSensor eqSensor)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqSensor });
      ObjectState state = null;
      try
      { state = BaseObjects.Update(m_entity, eqSensor); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    /// <summary>
    /// Same delete-then-Save flow as DeleteEqOpX, forwarding the undo point, user, workstation and
    /// options to EqSensor.Delete.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState DeleteEqSensor(EqSensor eqSensor, DateTime undoPoint, string user, string workstation, int options)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { eqSensor, undoPoint, user, workstation, options });
      ObjectState state = null;
      try
      { state = EqSensor.Delete(m_entity, eqSensor, undoPoint, user, workstation, options); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    #endregion

    #region PITSTDS

    /// <summary>
    /// Same query-and-wrap flow as EQOPXS, for PitStandard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PitStandard PITSTDS(string criteria, string orderBy, int skip, int take)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
      PitStandard list = null;
      try
      { list = new PitStandard(PitStandard.PITSTDS(m_entity, criteria, orderBy, skip, take)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); list = new PitStandard(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return list;
    }

    /// <summary>
    /// As with the other primary-key lookups, the result is wrapped whatever it is, so an unmatched
    /// key still returns a PitStandard object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PitStandard FindPitStandardByPK(Guid pk)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
      PitStandard pitStandard = null;
      try
      { pitStandard = new PitStandard(PitStandard.FindByPK(m_entity, pk)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); pitStandard = new PitStandard(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return pitStandard;
    }

    /// <summary>
    /// Looks up by key alone. NewPitStandard1 uses the same FindByKey call for its seek step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PitStandard FindPitStandardByKey(string key)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { key });
      PitStandard pitStandard = null;
      try
      { pitStandard = new PitStandard(PitStandard.FindByKey(m_entity, key)); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); pitStandard = new PitStandard(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return pitStandard;
    }

    /// <summary>
    /// With seekFirst true, an existing PitStandard with this key is returned as found. The
    /// description is used only when a new object is built, and an existing record's description is
    /// not changed by this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PitStandard NewPitStandard1(string key, string description, bool seekFirst)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { key, description, seekFirst });
      PitStandard pitStandard = null;
      try
      {
        if (seekFirst) pitStandard = new PitStandard(PitStandard.FindByKey(m_entity, key));
        if (!BaseObjects.IsValid(pitStandard)) pitStandard = new PitStandard(key, description);
      }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); pitStandard = new PitStandard(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return pitStandard;
    }

    /// <summary>
    /// Wraps a raw PITSTD value without any lookup, in the same way as NewEqOpX2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PitStandard NewPitStandard2(PITSTD _object)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
      PitStandard pitStandard = null;
      try
      { pitStandard = new PitStandard(_object); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); pitStandard = new PitStandard(ex); }
      finally
      { Close(MethodInfo.GetCurrentMethod(), false); }
      return pitStandard;
    }

    /// <summary>
    /// Same insert-then-Save flow as InsertEqOpX, for PitStandard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState InsertPitStandard(PitStandard pitStandard)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { pitStandard });
      ObjectState state = null;
      try
      { state = BaseObjects.Insert(m_entity, pitStandard); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    /// <summary>
    /// Same update-then-Save flow as UpdateEqOpX, for PitStandard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectState UpdatePitStandard(PitStandard pitStandard)
    {
      Trace(MethodInfo.GetCurrentMethod(), new object[] { pitStandard });
      ObjectState state = null;
      try
      { state = BaseObjects.Update(m_entity, pitStandard); }
      catch (Exception ex)
      { Error(MethodInfo.GetCurrentMethod(), ex); state = new ObjectState(ex); }
      finally
      { Save(ref state); Close(MethodInfo.GetCurrentMethod(), false); }
      return state;
    }

    #endregion
  }
}
