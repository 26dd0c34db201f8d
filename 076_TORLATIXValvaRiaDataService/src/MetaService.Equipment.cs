/*
 * Exposes service operations for OpFunc, Equipment and EqFunc records, each a thin wrapper that
 * forwards to a static method of the matching business type or of BaseObjects, using the shared
 * m_entity context. Every operation has the same shape: Trace records the method and its
 * arguments, a try block does the work, a catch hands the exception to Error and returns a result
 * built from that exception instead of rethrowing, and a finally calls Close with false. Query and
 * construct operations return a contract object or an array. Insert, Update and Delete return an
 * ObjectState and also call Save by reference just before Close, so Save runs whether the write
 * succeeded or threw.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using TORLATIX.Core_VX;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataService.DataContracts;
using TORLATIX.Data.Tools;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Configuration;
using System.Data.Metadata.Edm;
using System.Runtime.CompilerServices;


namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class MetaService : IMetaService
    {
        /// <summary>
        /// NoInlining keeps MethodBase.GetCurrentMethod reporting this method; if the JIT inlined
        /// it into a caller, Trace, Error and Close would be given the caller instead. Every
        /// operation below carries the attribute for the same reason. This one passes criteria,
        /// orderBy, skip and take unchanged to OpFunc.OPFUNCS and wraps what comes back in a new
        /// OpFunc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpFunc OPFUNCS(string criteria, string orderBy, int skip, int take)
        {
            // Trace sits before the try, so an exception thrown by Trace itself is not caught here
            // and Close is never reached; the same holds in every operation in this file.
            Trace(MethodBase.GetCurrentMethod(), criteria, orderBy, skip, take);
            
            OpFunc result = null;
            try
            {
                result = new OpFunc(OpFunc.OPFUNCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                // MethodInfo.GetCurrentMethod is the same static call as
                // MethodBase.GetCurrentMethod, inherited through MethodInfo, so both name this
                // method.
                Error(MethodInfo.GetCurrentMethod(), ex);
                // The exception becomes the returned OpFunc rather than propagating, so a service
                // caller learns of the failure by inspecting the result.
                result = new OpFunc(ex);
            }
            finally
            {
                // Close runs on both the success and the failure path; every operation in this
                // file passes false to it.
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Looks up one OpFunc by its Guid key and wraps the lookup result; a failure in the lookup
        /// returns an OpFunc built from the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpFunc FindOpFuncByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod(), pk);

            OpFunc result = null;
            try
            {
                result = new OpFunc(OpFunc.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new OpFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Same shape as FindOpFuncByPK, keyed by the integer typeFlag; NewOpFunc1 reuses the same
        /// OpFunc.FindByTypeFlag lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpFunc FindOpFuncByTypeFlag(int typeFlag)
        {
            Trace(MethodBase.GetCurrentMethod(), typeFlag);

            OpFunc result = null;
            try
            {
                result = new OpFunc(OpFunc.FindByTypeFlag(m_entity, typeFlag));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new OpFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Same shape again, keyed by the function string passed straight to OpFunc.FindByFunction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpFunc FindOpFuncByFunction(string function)
        {
            Trace(MethodBase.GetCurrentMethod(), function);

            OpFunc result = null;
            try
            {
                result = new OpFunc(OpFunc.FindByFunction(m_entity, function));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new OpFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns either an existing OpFunc or a newly built one; nothing in this method calls
        /// Insert or Save, so persisting a new object takes a separate InsertOpFunc call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpFunc NewOpFunc1(int typeFlag, string function, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod(), typeFlag, function, seekFirst);

            OpFunc result = null;
            try
            {
                // The lookup uses typeFlag alone and ignores the function argument: if typeFlag 3
                // matches a stored record, that record is returned with its own function value
                // even when the caller passed a different one.
                if (seekFirst)
                    result = new OpFunc(OpFunc.FindByTypeFlag(m_entity, typeFlag));
                // Whatever IsValid rejects is replaced by a new OpFunc built from typeFlag and
                // function; with seekFirst false, the value checked here is the still-null result.
                if (!BaseObjects.IsValid(result))
                    result = new OpFunc(typeFlag, function);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new OpFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Wraps the given OPFUNC object in the OpFunc contract type without using m_entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpFunc NewOpFunc2(OPFUNC _object)
        {
            Trace(MethodBase.GetCurrentMethod(), _object);

            OpFunc result = null;
            try
            {
                result = new OpFunc(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new OpFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Inserts through the generic BaseObjects.Insert, passing the shared context, rather than
        /// through an OpFunc-specific method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertOpFunc(OpFunc opFunc)
        {
            Trace(MethodBase.GetCurrentMethod(), opFunc);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(m_entity, opFunc);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save receives result by reference, so it can replace the ObjectState that is
                // returned. It runs after either a successful insert or a caught exception, and it
                // runs before Close.
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Mirrors InsertOpFunc with BaseObjects.Update, including the Save-then-Close order in the
        /// finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateOpFunc(OpFunc opFunc)
        {
            Trace(MethodBase.GetCurrentMethod(), opFunc);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(m_entity, opFunc);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Deletion goes through OpFunc.Delete rather than BaseObjects, forwarding undoPoint, user,
        /// workstation and options unchanged. Save and Close then follow, as in the other writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteOpFunc(OpFunc opFunc, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod(), opFunc, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                result = OpFunc.Delete(m_entity, opFunc, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Equipment counterpart of OPFUNCS: the four query arguments go unchanged to
        /// Equipment.EQUIPMENTS, and the result is wrapped in a new Equipment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Equipment EQUIPMENTS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod(), criteria, orderBy, skip, take);

            Equipment result = null;
            try
            {
                result = new Equipment(Equipment.EQUIPMENTS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new Equipment(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns the NavigatorObjects array from Equipment.NavigatorShortList as is, without a
        /// contract wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] EQUIPMENTNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod(), criteria, orderBy, skip, take);

            NavigatorObjects[] result = null;
            try
            {
                result = Equipment.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                // An array cannot carry the exception, so on failure the caller gets null after
                // Error has logged the exception.
                result = null;
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Tree-view variant of the short list; failures are handled the same way, returning null
        /// after Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeViewObjects[] EQUIPMENTTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod(), criteria, orderBy, skip, take);

            TreeViewObjects[] result = null;
            try
            {
                result = Equipment.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = null;
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Looks up one Equipment by its Guid key and wraps it; a failure returns an Equipment
        /// built from the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Equipment FindEquipmentByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod(), pk);

            Equipment result = null;
            try
            {
                result = new Equipment(Equipment.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new Equipment(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Looks up one Equipment by its string key, with the same wrapping and error handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Equipment FindEquipmentByKey(string key)
        {
            Trace(MethodBase.GetCurrentMethod(), key);

            Equipment result = null;
            try
            {
                result = new Equipment(Equipment.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new Equipment(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Looks up by the four descriptive fields together; NewEquipment1 uses this same lookup
        /// when seekFirst is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Equipment FindEquipmentByEquipment(string brand, string model, string serialNumber, string type)
        {
            Trace(MethodBase.GetCurrentMethod(), brand, model, serialNumber, type);

            Equipment result = null;
            try
            {
                result = new Equipment(Equipment.FindByEquipment(m_entity, brand, model, serialNumber, type));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new Equipment(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns either an existing Equipment or a new one built from the arguments; as with
        /// NewOpFunc1, nothing here inserts or saves it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Equipment NewEquipment1(string key, string brand, string model, string serialNumber, string type, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod(), key, brand, model, serialNumber, type, seekFirst);

            Equipment result = null;
            try
            {
                // The key argument takes no part in this lookup. A stored record matching brand,
                // model, serialNumber and type but holding a different key is returned with its
                // own key.
                if (seekFirst)
                    result = new Equipment(Equipment.FindByEquipment(m_entity, brand, model, serialNumber, type));
                // If IsValid rejects the result, either the lookup wrapper or the still-null value
                // when seekFirst is false, a new Equipment is built, and only here is key used.
                if (!BaseObjects.IsValid(result))
                    result = new Equipment(key, brand, model, serialNumber, type);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new Equipment(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Wraps the given EQUIPMENT object in the Equipment contract type without using m_entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Equipment NewEquipment2(EQUIPMENT _object)
        {
            Trace(MethodBase.GetCurrentMethod(), _object);

            Equipment result = null;
            try
            {
                result = new Equipment(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new Equipment(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Inserts through BaseObjects.Insert; the finally block calls Save by reference and then
        /// Close, as InsertOpFunc does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertEquipment(Equipment equipment)
        {
            Trace(MethodBase.GetCurrentMethod(), equipment);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(m_entity, equipment);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Updates through BaseObjects.Update, with the same Save-then-Close order on both paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateEquipment(Equipment equipment)
        {
            Trace(MethodBase.GetCurrentMethod(), equipment);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(m_entity, equipment);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Deletion goes through Equipment.Delete, which receives the undo point, user, workstation
        /// and options unchanged, rather than through BaseObjects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteEquipment(Equipment equipment, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(MethodBase.GetCurrentMethod(), equipment, undoPoint, user, workstation, options);

            ObjectState result = null;
            try
            {
                result = Equipment.Delete(m_entity, equipment, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// EqFunc counterpart of OPFUNCS: the query arguments go to EqFunc.EQFUNCS, and the result
        /// is wrapped in a new EqFunc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EqFunc EQFUNCS(string criteria, string orderBy, int skip, int take)
        {
            Trace(MethodBase.GetCurrentMethod(), criteria, orderBy, skip, take);

            EqFunc result = null;
            try
            {
                result = new EqFunc(EqFunc.EQFUNCS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new EqFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }


        /// <summary>
        /// Looks up one EqFunc by its Guid key; a failure comes back as an EqFunc built from the
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EqFunc FindEqFuncByPK(Guid pk)
        {
            Trace(MethodBase.GetCurrentMethod(), pk);

            EqFunc result = null;
            try
            {
                result = new EqFunc(EqFunc.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new EqFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Looks up one EqFunc by typeFlag through the same EqFunc.FindByTypeFlag call that
        /// NewEqFunc1 uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EqFunc FindEqFuncByTypeFlag(int typeFlag)
        {
            Trace(MethodBase.GetCurrentMethod(), typeFlag);

            EqFunc result = null;
            try
            {
                result = new EqFunc(EqFunc.FindByTypeFlag(m_entity, typeFlag));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new EqFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Looks up one EqFunc by the function string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EqFunc FindEqFuncByFunction(string function)
        {
            Trace(MethodBase.GetCurrentMethod(), function);

            EqFunc result = null;
            try
            {
                result = new EqFunc(EqFunc.FindByFunction(m_entity, function));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new EqFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Returns either an existing EqFunc or a new one, with the same flow as NewOpFunc1 and no
        /// insert or save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EqFunc NewEqFunc1(int typeFlag, string function, bool seekFirst)
        {
            Trace(MethodBase.GetCurrentMethod(), typeFlag, function, seekFirst);

            EqFunc result = null;
            try
            {
                // Only typeFlag drives this lookup; a found record keeps its stored function,
                // whatever function string was passed.
                if (seekFirst)
                    result = new EqFunc(EqFunc.FindByTypeFlag(m_entity, typeFlag));
                // A result that IsValid rejects, including the null left when seekFirst is false,
                // is replaced by a new EqFunc built from typeFlag and function.
                if (!BaseObjects.IsValid(result))
                    result = new EqFunc(typeFlag, function);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new EqFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }

        /// <summary>
        /// Wraps the given EQFUNC object in the EqFunc contract type without using m_entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EqFunc NewEqFunc2(EQFUNC _object)
        {
            Trace(MethodBase.GetCurrentMethod(), _object);

            EqFunc result = null;
            try
            {
                result = new EqFunc(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new EqFunc(ex);
            }
            finally
            {
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }


        /// <summary>
        /// Inserts through BaseObjects.Insert using the shared context, following the same pattern
        /// as the other inserts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertEqFunc(EqFunc eqFunc)
        {
            Trace(MethodBase.GetCurrentMethod(), eqFunc);

            ObjectState result = null;
            try
            {
                result = BaseObjects.Insert(m_entity, eqFunc);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                result = new ObjectState(ex);
            }
            finally
            {
                // Save may replace result through its ref parameter before Close runs, so the
                // returned ObjectState reflects whatever Save leaves there.
                Save(ref result);
                Close(MethodBase.GetCurrentMethod(), false);
            }

            return result;
        }
    }
}
