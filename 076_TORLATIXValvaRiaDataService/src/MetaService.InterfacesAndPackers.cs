/*
 * Exposes service operations for pit standards, interfaces, EqIntX, EqSPsX and packers by handing
 * each call to static members or constructors of the business types, mostly with the shared
 * m_entity context. Every method follows one pattern. Trace logs the method name and arguments,
 * and a try block calls the business layer. A catch logs the exception with Error and turns it
 * into the returned object, and a finally block ends the call with Close. Insert, Update and
 * Delete methods also call Save in the finally block before Close, while lookups and New methods
 * call only Close. Caught exceptions are not rethrown, so callers learn of a failure from the
 * returned object.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core_VX;

namespace TORLATIX.ValvaRia.DataService
{
   /// <summary>
  /// The MetaService class contains services for the meta data tables:
  /// - INTERFACE
  /// - EQINTX (short: INTX)
  /// - EQSPSX (short: SPSX)
  /// - PACKER
  /// </summary>
  public sealed partial class MetaService : IMetaService
      {
          #region implemented methods - pit standard
          /// <summary>
          /// DeletePitStandard
          /// </summary>
          /// <param name="pitStandard"></param>
          /// <param name="undoPoint"></param>
          /// <param name="user"></param>
          /// <param name="workstation"></param>
          /// <param name="options"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState DeletePitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard, DateTime undoPoint, string user, string workstation, int options)
          {
              // Logs the operation name with its arguments in parameter order before any work, so
              // a trace entry exists even if the delete later fails.
              Trace("DeletePitStandard", new object[] { pitStandard, undoPoint, user, workstation, options });
              // Starts as null; after the try/catch it holds either the business layer's delete
              // result or an ObjectState built from the exception.
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // PitStandard.Delete does the removal against the shared m_entity context,
                  // taking the undo point, user, workstation and options exactly as the caller
                  // passed them; this method checks none of them itself.
                  ret = TORLATIX.ValvaRia.Business.PitStandard.Delete(m_entity, pitStandard, undoPoint, user, workstation, options);
              }
              catch (Exception ex)
              {
                  // The exception is logged and absorbed rather than rethrown, so a failed delete
                  // reaches the caller as an ObjectState, not as a service fault.
                  Error("DeletePitStandard", ex);
                  ret = new ObjectState(ex);
              }
              finally
              {
                  // Save sits in finally, so it follows both the successful and the
                  // caught-exception path; ret is passed by ref, so Save can replace the
                  // ObjectState the caller finally receives.
                  Save(ref ret);
                  // Every write method in this class ends with Save and then Close in this order,
                  // while the read and New methods call Close alone.
                  Close("DeletePitStandard", false);
              }
              // The returned ObjectState describes the outcome; the deleted object itself is not
              // returned.
              return ret;
          }
          #endregion

          #region implemented methods - interface
          /// <summary>
          /// INTERFACES
          /// </summary>
          /// <param name="criteria"></param>
          /// <param name="orderBy"></param>
          /// <param name="skip"></param>
          /// <param name="take"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business._Interface INTERFACES(string criteria, string orderBy, int skip, int take)
          {
              // criteria, orderBy, skip and take are forwarded unchanged to _Interface.INTERFACES;
              // this method applies no filtering or paging checks of its own.
              Trace("INTERFACES", new object[] { criteria, orderBy, skip, take });
              TORLATIX.ValvaRia.Business._Interface ret = null;
              try
              {
                  // The static query's result is passed to a new _Interface object, so the caller
                  // receives one _Interface whatever the query returned.
                  ret = new TORLATIX.ValvaRia.Business._Interface(TORLATIX.ValvaRia.Business._Interface.INTERFACES(m_entity, criteria, orderBy, skip, take));
              }
              catch (Exception ex)
              {
                  Error("INTERFACES", ex);
                  // On failure the caller still gets an _Interface, this one built from the
                  // exception, instead of a fault.
                  ret = new TORLATIX.ValvaRia.Business._Interface(ex);
              }
              finally
              {
                  // Queries call Close without Save, so nothing done in this method is persisted.
                  Close("INTERFACES", false);
              }
              // On both the success and the caught-exception path, ret is a freshly constructed
              // _Interface.
              return ret;
          }

          /// <summary>
          /// FindInterfaceByPK
          /// </summary>
          /// <param name="pk"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business._Interface FindInterfaceByPK(Guid pk)
          {
              Trace("FindInterfaceByPK", new object[] { pk });
              TORLATIX.ValvaRia.Business._Interface ret = null;
              try
              {
                  // FindByPK looks up the primary key in m_entity, and its result goes through the
                  // same _Interface constructor as the list query.
                  ret = new TORLATIX.ValvaRia.Business._Interface(TORLATIX.ValvaRia.Business._Interface.FindByPK(m_entity, pk));
              }
              catch (Exception ex)
              {
                  Error("FindInterfaceByPK", ex);
                  ret = new TORLATIX.ValvaRia.Business._Interface(ex);
              }
              finally
              {
                  Close("FindInterfaceByPK", false);
              }
              return ret;
          }

          /// <summary>
          /// FindInterfaceByKeyAndOrType
          /// </summary>
          /// <param name="key"></param>
          /// <param name="type"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business._Interface FindInterfaceByKeyAndOrType(string key, string type)
          {
              Trace("FindInterfaceByKeyAndOrType", new object[] { key, type });
              TORLATIX.ValvaRia.Business._Interface ret = null;
              try
              {
                  // key and type go to FindByKeyAndOrType unchanged; NewInterface1 reuses this
                  // same lookup when its seekFirst flag is true.
                  ret = new TORLATIX.ValvaRia.Business._Interface(TORLATIX.ValvaRia.Business._Interface.FindByKeyAndOrType(m_entity, key, type));
              }
              catch (Exception ex)
              {
                  Error("FindInterfaceByKeyAndOrType", ex);
                  ret = new TORLATIX.ValvaRia.Business._Interface(ex);
              }
              finally
              {
                  Close("FindInterfaceByKeyAndOrType", false);
              }
              return ret;
          }

          /// <summary>
          /// NewInterface1
          /// </summary>
          /// <param name="key"></param>
          /// <param name="type"></param>
          /// <param name="seekFirst"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business._Interface NewInterface1(string key, string type, bool seekFirst)
          {
              // seekFirst is traced along with key and type, so the log shows whether a lookup was
              // requested.
              Trace("NewInterface1", new object[] { key, type, seekFirst });
              TORLATIX.ValvaRia.Business._Interface ret = null;
              try
              {
                  // With seekFirst true, the method first tries to reuse an existing record
                  // through the same lookup as FindInterfaceByKeyAndOrType; with false this line
                  // is skipped and ret is still null.
                  if (seekFirst) ret = new TORLATIX.ValvaRia.Business._Interface(TORLATIX.ValvaRia.Business._Interface.FindByKeyAndOrType(m_entity, key, type));
                  // BaseObjects.IsValid decides whether ret is kept; when it is rejected, a new
                  // _Interface is built from key and type. Example: NewInterface1("K", "T", true)
                  // returns the looked-up object if IsValid accepts it, otherwise new
                  // _Interface("K", "T"); with seekFirst false, IsValid is handed the null ret.
                  if (!BaseObjects.IsValid(ret)) ret = new TORLATIX.ValvaRia.Business._Interface(key, type);
              }
              catch (Exception ex)
              {
                  Error("NewInterface1", ex);
                  ret = new TORLATIX.ValvaRia.Business._Interface(ex);
              }
              finally
              {
                  // No Save is called here even when a new object is created; InsertInterface is
                  // the method in this class that inserts an _Interface and then saves.
                  Close("NewInterface1", false);
              }
              return ret;
          }

          /// <summary>
          /// NewInterface2
          /// </summary>
          /// <param name="_object"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business._Interface NewInterface2(TORLATIX.ValvaRia.Data.EF.INTERFACE _object)
          {
              Trace("NewInterface2", new object[] { _object });
              TORLATIX.ValvaRia.Business._Interface ret = null;
              try
              {
                  // Wraps an INTERFACE entity the caller already holds in the business type
                  // without passing m_entity, so no lookup takes place.
                  ret = new TORLATIX.ValvaRia.Business._Interface(_object);
              }
              catch (Exception ex)
              {
                  Error("NewInterface2", ex);
                  ret = new TORLATIX.ValvaRia.Business._Interface(ex);
              }
              finally
              {
                  Close("NewInterface2", false);
              }
              return ret;
          }

          /// <summary>
          /// InsertInterface
          /// </summary>
          /// <param name="_interface"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState InsertInterface(TORLATIX.ValvaRia.Business._Interface _interface)
          {
              Trace("InsertInterface", new object[] { _interface });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // BaseObjects.Insert is the same shared routine used for EqIntX and EqSPsX; it
                  // works on m_entity and yields an ObjectState rather than the inserted object.
                  ret = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, _interface);
              }
              catch (Exception ex)
              {
                  Error("InsertInterface", ex);
                  // A thrown insert becomes an ObjectState carrying the exception, and that is the
                  // value the finally block passes to Save.
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  // Save follows Insert even when Insert threw, because it is in finally; ret
                  // carries the outcome into Save by ref.
                  Save(ref ret);
                  Close("InsertInterface", false);
              }
              return ret;
          }

          /// <summary>
          /// UpdateInterface
          /// </summary>
          /// <param name="_interface"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState UpdateInterface(TORLATIX.ValvaRia.Business._Interface _interface)
          {
              Trace("UpdateInterface", new object[] { _interface });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // Update goes through the same BaseObjects path as Insert, so both share the
                  // ObjectState result and the Save-then-Close ending.
                  ret = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, _interface);
              }
              catch (Exception ex)
              {
                  Error("UpdateInterface", ex);
                  // As with Insert, the failure is reported only through the returned ObjectState.
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  Save(ref ret);
                  Close("UpdateInterface", false);
              }
              return ret;
          }

          /// <summary>
          /// DeleteInterface
          /// </summary>
          /// <param name="_interface"></param>
          /// <param name="undoPoint"></param>
          /// <param name="user"></param>
          /// <param name="workstation"></param>
          /// <param name="options"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState DeleteInterface(TORLATIX.ValvaRia.Business._Interface _interface, DateTime undoPoint, string user, string workstation, int options)
          {
              Trace("DeleteInterface", new object[] { _interface, undoPoint, user, workstation, options });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // Unlike Insert and Update, deletion goes through the type's own static Delete,
                  // which also takes the undo point, user, workstation and options.
                  ret = TORLATIX.ValvaRia.Business._Interface.Delete(m_entity, _interface, undoPoint, user, workstation, options);
              }
              catch (Exception ex)
              {
                  Error("DeleteInterface", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  // Same ending as every write: Save with ret by ref, then Close.
                  Save(ref ret);
                  Close("DeleteInterface", false);
              }
              return ret;
          }

          #endregion

          #region implemented methods - EqIntX
          /// <summary>
          /// EQINTXS
          /// </summary>
          /// <param name="criteria"></param>
          /// <param name="orderBy"></param>
          /// <param name="skip"></param>
          /// <param name="take"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.EqIntX EQINTXS(string criteria, string orderBy, int skip, int take)
          {
              // Same query pattern as INTERFACES, here for EqIntX: the arguments are forwarded
              // unchanged, the result is wrapped, and no Save follows.
              Trace("EQINTXS", new object[] { criteria, orderBy, skip, take });
              TORLATIX.ValvaRia.Business.EqIntX ret = null;
              try
              {
                  // EqIntX.EQINTXS runs the query on m_entity; the wrapper constructor turns its
                  // result into the single EqIntX the service returns.
                  ret = new TORLATIX.ValvaRia.Business.EqIntX(TORLATIX.ValvaRia.Business.EqIntX.EQINTXS(m_entity, criteria, orderBy, skip, take));
              }
              catch (Exception ex)
              {
                  Error("EQINTXS", ex);
                  // Failure is reported through an EqIntX built from the exception, matching the
                  // success return type.
                  ret = new TORLATIX.ValvaRia.Business.EqIntX(ex);
              }
              finally
              {
                  Close("EQINTXS", false);
              }
              return ret;
          }

          /// <summary>
          /// FindEqIntXByPK
          /// </summary>
          /// <param name="pk"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.EqIntX FindEqIntXByPK(Guid pk)
          {
              Trace("FindEqIntXByPK", new object[] { pk });
              TORLATIX.ValvaRia.Business.EqIntX ret = null;
              try
              {
                  // EqIntX offers only a primary-key lookup in this class; there is no key-based
                  // or seek-first lookup for it here.
                  ret = new TORLATIX.ValvaRia.Business.EqIntX(TORLATIX.ValvaRia.Business.EqIntX.FindByPK(m_entity, pk));
              }
              catch (Exception ex)
              {
                  Error("FindEqIntXByPK", ex);
                  ret = new TORLATIX.ValvaRia.Business.EqIntX(ex);
              }
              finally
              {
                  Close("FindEqIntXByPK", false);
              }
              return ret;
          }

          /// <summary>
          /// NewEqIntX2
          /// </summary>
          /// <param name="_object"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.EqIntX NewEqIntX2(TORLATIX.ValvaRia.Data.EF.EQINTX _object)
          {
              Trace("NewEqIntX2", new object[] { _object });
              TORLATIX.ValvaRia.Business.EqIntX ret = null;
              try
              {
                  // Only the entity-based constructor is offered for EqIntX; m_entity is not used
                  // and nothing is looked up.
                  ret = new TORLATIX.ValvaRia.Business.EqIntX(_object);
              }
              catch (Exception ex)
              {
                  Error("NewEqIntX2", ex);
                  ret = new TORLATIX.ValvaRia.Business.EqIntX(ex);
              }
              finally
              {
                  Close("NewEqIntX2", false);
              }
              return ret;
          }

          /// <summary>
          /// InsertEqIntX
          /// </summary>
          /// <param name="eqIntX"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState InsertEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX)
          {
              Trace("InsertEqIntX", new object[] { eqIntX });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // Insert shares the BaseObjects path used by InsertInterface, so the same
                  // ObjectState and Save rules apply.
                  ret = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, eqIntX);
              }
              catch (Exception ex)
              {
                  Error("InsertEqIntX", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  // Save runs whether Insert returned or threw, then Close ends the call.
                  Save(ref ret);
                  Close("InsertEqIntX", false);
              }
              return ret;
          }

          /// <summary>
          /// UpdateEqIntX
          /// </summary>
          /// <param name="eqIntX"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState UpdateEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX)
          {
              Trace("UpdateEqIntX", new object[] { eqIntX });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // Updates go through BaseObjects.Update on m_entity; the caller gets only an
                  // ObjectState back.
                  ret = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, eqIntX);
              }
              catch (Exception ex)
              {
                  Error("UpdateEqIntX", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  Save(ref ret);
                  Close("UpdateEqIntX", false);
              }
              return ret;
          }

          /// <summary>
          /// DeleteEqIntX
          /// </summary>
          /// <param name="eqIntX"></param>
          /// <param name="undoPoint"></param>
          /// <param name="user"></param>
          /// <param name="workstation"></param>
          /// <param name="options"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState DeleteEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX, DateTime undoPoint, string user, string workstation, int options)
          {
              Trace("DeleteEqIntX", new object[] { eqIntX, undoPoint, user, workstation, options });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // EqIntX.Delete receives the same undo point, user, workstation and options
                  // arguments as the other Delete methods, forwarded unchanged.
                  ret = TORLATIX.ValvaRia.Business.EqIntX.Delete(m_entity, eqIntX, undoPoint, user, workstation, options);
              }
              catch (Exception ex)
              {
                  Error("DeleteEqIntX", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  // Save with ret by ref and then Close, as for every write.
                  Save(ref ret);
                  Close("DeleteEqIntX", false);
              }
              return ret;
          }
          #endregion

          #region implemented methods - EqSPsX
          /// <summary>
          /// EQSPSXS
          /// </summary>
          /// <param name="criteria"></param>
          /// <param name="orderBy"></param>
          /// <param name="skip"></param>
          /// <param name="take"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.EqSPsX EQSPSXS(string criteria, string orderBy, int skip, int take)
          {
              // Same query pattern again, for EqSPsX: arguments forwarded unchanged to the static
              // query, result wrapped, no Save.
              Trace("EQSPSXS", new object[] { criteria, orderBy, skip, take });
              TORLATIX.ValvaRia.Business.EqSPsX ret = null;
              try
              {
                  // EqSPsX.EQSPSXS queries m_entity, and its result is passed to a new EqSPsX
                  // object for the return.
                  ret = new TORLATIX.ValvaRia.Business.EqSPsX(TORLATIX.ValvaRia.Business.EqSPsX.EQSPSXS(m_entity, criteria, orderBy, skip, take));
              }
              catch (Exception ex)
              {
                  Error("EQSPSXS", ex);
                  ret = new TORLATIX.ValvaRia.Business.EqSPsX(ex);
              }
              finally
              {
                  Close("EQSPSXS", false);
              }
              return ret;
          }

          /// <summary>
          /// FindEqSPsXByPK
          /// </summary>
          /// <param name="pk"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.EqSPsX FindEqSPsXByPK(Guid pk)
          {
              Trace("FindEqSPsXByPK", new object[] { pk });
              TORLATIX.ValvaRia.Business.EqSPsX ret = null;
              try
              {
                  // Primary-key lookup is the only lookup offered for EqSPsX in this class.
                  ret = new TORLATIX.ValvaRia.Business.EqSPsX(TORLATIX.ValvaRia.Business.EqSPsX.FindByPK(m_entity, pk));
              }
              catch (Exception ex)
              {
                  Error("FindEqSPsXByPK", ex);
                  ret = new TORLATIX.ValvaRia.Business.EqSPsX(ex);
              }
              finally
              {
                  Close("FindEqSPsXByPK", false);
              }
              return ret;
          }

          /// <summary>
          /// NewEqSPsX2
          /// </summary>
          /// <param name="_object"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.EqSPsX NewEqSPsX2(TORLATIX.ValvaRia.Data.EF.EQSPSX _object)
          {
              Trace("NewEqSPsX2", new object[] { _object });
              TORLATIX.ValvaRia.Business.EqSPsX ret = null;
              try
              {
                  // Wraps the caller's EQSPSX entity without touching m_entity.
                  ret = new TORLATIX.ValvaRia.Business.EqSPsX(_object);
              }
              catch (Exception ex)
              {
                  Error("NewEqSPsX2", ex);
                  ret = new TORLATIX.ValvaRia.Business.EqSPsX(ex);
              }
              finally
              {
                  Close("NewEqSPsX2", false);
              }
              return ret;
          }

          /// <summary>
          /// InsertEqSPsX
          /// </summary>
          /// <param name="eqSPsX"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState InsertEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX)
          {
              Trace("InsertEqSPsX", new object[] { eqSPsX });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // Inserts through the shared BaseObjects routine, giving an ObjectState that
                  // Save then receives by ref.
                  ret = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, eqSPsX);
              }
              catch (Exception ex)
              {
                  Error("InsertEqSPsX", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  Save(ref ret);
                  Close("InsertEqSPsX", false);
              }
              return ret;
          }

          /// <summary>
          /// UpdateEqSPsX
          /// </summary>
          /// <param name="eqSPsX"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState UpdateEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX)
          {
              Trace("UpdateEqSPsX", new object[] { eqSPsX });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // BaseObjects.Update works on m_entity, exactly as for interfaces and EqIntX.
                  ret = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, eqSPsX);
              }
              catch (Exception ex)
              {
                  Error("UpdateEqSPsX", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  Save(ref ret);
                  Close("UpdateEqSPsX", false);
              }
              return ret;
          }

          /// <summary>
          /// DeleteEqSPsX
          /// </summary>
          /// <param name="eqSPsX"></param>
          /// <param name="undoPoint"></param>
          /// <param name="user"></param>
          /// <param name="workstation"></param>
          /// <param name="options"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.ObjectState DeleteEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX, DateTime undoPoint, string user, string workstation, int options)
          {
              Trace("DeleteEqSPsX", new object[] { eqSPsX, undoPoint, user, workstation, options });
              TORLATIX.ValvaRia.Business.ObjectState ret = null;
              try
              {
                  // EqSPsX.Delete takes the undo point, user, workstation and options unchanged
                  // from the caller.
                  ret = TORLATIX.ValvaRia.Business.EqSPsX.Delete(m_entity, eqSPsX, undoPoint, user, workstation, options);
              }
              catch (Exception ex)
              {
                  Error("DeleteEqSPsX", ex);
                  ret = new TORLATIX.ValvaRia.Business.ObjectState(ex);
              }
              finally
              {
                  // Save runs on both the success and failure paths before Close.
                  Save(ref ret);
                  Close("DeleteEqSPsX", false);
              }
              return ret;
          }
          #endregion

          #region implemented methods - packer

          /// <summary>
          /// PACKERS
          /// </summary>
          /// <param name="criteria"></param>
          /// <param name="orderBy"></param>
          /// <param name="skip"></param>
          /// <param name="take"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer PACKERS(string criteria, string orderBy, int skip, int take)
          {
              // Same query pattern as the other list methods, for packers: arguments unchanged,
              // result wrapped, only Close in finally.
              Trace("PACKERS", new object[] { criteria, orderBy, skip, take });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // Packer.PACKERS queries m_entity, and its result is passed to a new Packer for
                  // the single return value.
                  ret = new TORLATIX.ValvaRia.Business.Packer(TORLATIX.ValvaRia.Business.Packer.PACKERS(m_entity, criteria, orderBy, skip, take));
              }
              catch (Exception ex)
              {
                  Error("PACKERS", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  Close("PACKERS", false);
              }
              return ret;
          }

          /// <summary>
          /// FindPackerByPK
          /// </summary>
          /// <param name="pk"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer FindPackerByPK(Guid pk)
          {
              Trace("FindPackerByPK", new object[] { pk });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // Primary-key lookup in m_entity, wrapped in a new Packer on both the success
                  // and failure paths.
                  ret = new TORLATIX.ValvaRia.Business.Packer(TORLATIX.ValvaRia.Business.Packer.FindByPK(m_entity, pk));
              }
              catch (Exception ex)
              {
                  Error("FindPackerByPK", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  Close("FindPackerByPK", false);
              }
              return ret;
          }

          /// <summary>
          /// FindPackerByKey
          /// </summary>
          /// <param name="key"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer FindPackerByKey(string key)
          {
              Trace("FindPackerByKey", new object[] { key });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // Looks up by key alone; FindPackerByParticipantAndKey is the lookup that also
                  // takes a participant.
                  ret = new TORLATIX.ValvaRia.Business.Packer(TORLATIX.ValvaRia.Business.Packer.FindByKey(m_entity, key));
              }
              catch (Exception ex)
              {
                  Error("FindPackerByKey", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  Close("FindPackerByKey", false);
              }
              return ret;
          }

          /// <summary>
          /// FindPackerByParticipantAndKey
          /// </summary>
          /// <param name="participant"></param>
          /// <param name="key"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer FindPackerByParticipantAndKey(Guid participant, string key)
          {
              Trace("FindPackerByParticipantAndKey", new object[] { participant, key });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // This participant-and-key lookup is the one NewPacker3 reuses when seekFirst is
                  // true.
                  ret = new TORLATIX.ValvaRia.Business.Packer(TORLATIX.ValvaRia.Business.Packer.FindByParticipantAndKey(m_entity, participant, key));
              }
              catch (Exception ex)
              {
                  Error("FindPackerByParticipantAndKey", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  Close("FindPackerByParticipantAndKey", false);
              }
              return ret;
          }

          /// <summary>
          /// NewPacker1
          /// </summary>
          /// <param name="key"></param>
          /// <param name="description"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer NewPacker1(string key, string description)
          {
              Trace("NewPacker1", new object[] { key, description });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // Builds a Packer from key and description with no lookup and no participant;
                  // m_entity is not used.
                  ret = new TORLATIX.ValvaRia.Business.Packer(key, description);
              }
              catch (Exception ex)
              {
                  Error("NewPacker1", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  Close("NewPacker1", false);
              }
              return ret;
          }

          /// <summary>
          /// NewPacker2
          /// </summary>
          /// <param name="_object"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer NewPacker2(TORLATIX.ValvaRia.Data.EF.PACKER _object)
          {
              Trace("NewPacker2", new object[] { _object });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // Wraps the caller's PACKER entity in the business type without a lookup.
                  ret = new TORLATIX.ValvaRia.Business.Packer(_object);
              }
              catch (Exception ex)
              {
                  Error("NewPacker2", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  Close("NewPacker2", false);
              }
              return ret;
          }

          /// <summary>
          /// NewPacker3
          /// </summary>
          /// <param name="participant"></param>
          /// <param name="key"></param>
          /// <param name="description"></param>
          /// <param name="seekFirst"></param>
          /// <returns></returns>
          public TORLATIX.ValvaRia.Business.Packer NewPacker3(Guid participant, string key, string description, bool seekFirst)
          {
              // The trace records participant and seekFirst as well as key and description.
              Trace("NewPacker3", new object[] { participant, key, description, seekFirst });
              TORLATIX.ValvaRia.Business.Packer ret = null;
              try
              {
                  // With seekFirst true, an existing packer for this participant and key is looked
                  // up first; with false this line is skipped and ret is still null.
                  if (seekFirst) ret = new TORLATIX.ValvaRia.Business.Packer(TORLATIX.ValvaRia.Business.Packer.FindByParticipantAndKey(m_entity, participant, key));
                  // If IsValid rejects ret, a new Packer is built from key and description;
                  // participant reaches only the lookup and is not passed to the new Packer.
                  // Example: NewPacker3(p, "K", "D", false) skips the lookup and hands null to
                  // IsValid before deciding on new Packer("K", "D").
                  if (!BaseObjects.IsValid(ret)) ret = new TORLATIX.ValvaRia.Business.Packer(key, description);
              }
              catch (Exception ex)
              {
                  Error("NewPacker3", ex);
                  ret = new TORLATIX.ValvaRia.Business.Packer(ex);
              }
              finally
              {
                  // Like NewInterface1, this method calls no Save, so a newly built Packer is
                  // returned without being inserted here.
                  Close("NewPacker3", false);
              }
              return ret;
          }
          #endregion

      }
}
