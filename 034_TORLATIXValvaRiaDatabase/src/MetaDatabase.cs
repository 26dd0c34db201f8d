/*
 * Wraps the business-layer entity types behind one facade. Each region offers list queries that
 * return raw EF rows or navigator and tree-view projections, finders that wrap a single row in a
 * business object, factories that build a new business object or first try to reuse a found one,
 * and Cast overloads that wrap an existing row. Every method passes the m_entity field to a static
 * business-layer call, records the outcome in CurrentState, attaches callbacks to wrapped objects,
 * then hands DetectError the method label and every argument. Exceptions raised inside the try
 * blocks never reach the caller; they show up only as an error CurrentState and a null result. The
 * BTF and BOF aliases both name the business namespace, and DTO names the EF data namespace.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Resources;

using TORLATIX.ValvaRia.Business;

using BTF = TORLATIX.ValvaRia.Business;
using DTO = TORLATIX.ValvaRia.Data.EF;
using BOF = TORLATIX.ValvaRia.Business;




namespace TORLATIX.ValvaRia.Database
{
    /// <summary>Defines the <see cref="MetaDatabase" /></summary>
    public partial class MetaDatabase : Database, IDisposable
    {
        #region PARTHIST
        /// <summary>The NewPartHistory</summary>
        /// <param name="shortText">The shortText<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <param name="status">The status<see cref="string"/></param>
        /// <param name="enteringDate">The enteringDate<see cref="DateTime?"/></param>
        /// <param name="participant">The participant<see cref="Guid"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF.PartHistory"/></returns>
        public BTF.PartHistory NewPartHistory(string shortText, string type, string status, DateTime? enteringDate, 
                    Guid participant, bool seekFirst)
        {
            // Starts as null so that, if the lookup or the constructor throws before any
            // assignment, the catch path returns null to the caller.
            BTF.PartHistory obj = null;
            try
            {
                // When seekFirst is false this block is skipped, obj stays null, and the
                // DetectDeleted check below is given null.
                if (seekFirst == true)
                {
                    // The lookup matches on participant, type and entering date together. Its
                    // result is wrapped as is. If the lookup or the wrapping throws, control jumps
                    // to the catch and no new entry is built for this call.
                    obj = new BTF.PartHistory(BTF.PartHistory.FindByParticipantAndTypeAndDate(m_entity, participant,
                                                                            type, enteringDate));
                }
                // Chooses between the found object and a fresh one. The found object is kept only
                // when DetectDeleted returns true for it; otherwise it is replaced. The label
                // string tells DetectDeleted which method is asking.
                if (!DetectDeleted("NewPartHistory()", obj))
                {
                    // The fresh entry is built from shortText, type, status and enteringDate.
                    // Assigning it here discards any object the lookup above produced.
                    obj = new BTF.PartHistory(shortText, type, status, enteringDate);
                }
                // The business object carries its own state, and copying it here lets callers read
                // the outcome of this call from the database object.
                CurrentState = obj.ObjectState;
                // Runs only after CurrentState is set. If InstallCallBacks throws, obj is still
                // returned, but the catch overwrites CurrentState with the exception state.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, the construction or the callback wiring becomes
                // an error state here, replacing the state left by any earlier call.
                CurrentState = new ObjectState(ex);
            }
            // Outside the try, so it runs on both the success and the failure path, after
            // CurrentState has been set for this call. It receives the label and all six
            // arguments, seekFirst included.
            DetectError("NewPartHistory()", shortText, type, status, enteringDate, participant, seekFirst);
            // Null if an exception occurred before obj was assigned; otherwise either the reused
            // entry or the newly built one.
            return obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.PARTHIST"/></param>
        /// <returns>The <see cref="BTF.PartHistory"/></returns>
        public BTF.PartHistory Cast(DTO.PARTHIST obj)
        {
            // Delegates to the NewPartHistory overload that accepts the row; this method adds no
            // state handling of its own.
            return NewPartHistory(obj);
        }
        #endregion
        #region OPERATOR
        /// <summary>The OPERATORS</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.OPERATOR[]"/></returns>
        public DTO.OPERATOR[] OPERATORS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Stays null if the query throws, and null is then what the caller receives.
            DTO.OPERATOR[] objs = null;
            try
            {
                // criteria, orderBy, skip and take are forwarded unchanged, defaults included
                // (empty strings and zeros), together with the m_entity field. Any meaning given
                // to a zero take is decided by the static query.
                objs = BTF._Operator.OPERATORS(m_entity, criteria, orderBy, skip, take);
                // Records success with the row count; for example, a query yielding 12 rows sets
                // ObjectState(true, 12). If the query returned null, reading Length would throw,
                // the catch would record an error, and null would be returned.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // The only statements that can fail are the query and the Length read, so on this
                // path objs is either null or an array whose count never reached CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // Reports under the label OPERATORS() with the same four arguments, whether or not the
            // query succeeded.
            DetectError("OPERATORS()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The OPERATORNavigatorShortList</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="BTF.NavigatorObjects[]"/></returns>
        public BTF.NavigatorObjects[] OPERATORNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null unless the projection call completes.
            BTF.NavigatorObjects[] vmo = null;
            try
            {
                // Asks the operator type for navigator projections instead of full rows, with the
                // same pass-through of filter, order and paging arguments as OPERATORS.
                vmo = BTF._Operator.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
                // The count stored is the number of projections returned. An empty result still
                // records success, as ObjectState(true, 0).
                CurrentState = new ObjectState(true, vmo.Length);
            }
            catch (Exception ex)
            {
                // A failed projection call leaves vmo null and replaces CurrentState with the
                // exception state.
                CurrentState = new ObjectState(ex);
            }
            // Runs after either path, so the label and the four arguments are reported even when
            // the call failed.
            DetectError("OPERATORNavigatorShortList()", criteria, orderBy, skip, take);
            return vmo;
        }
        /// <summary>The OPERATORTreeViewShortList</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="BTF.TreeViewObjects[]"/></returns>
        public BTF.TreeViewObjects[] OPERATORTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null unless the tree-view projection call completes.
            BTF.TreeViewObjects[] vmo = null;
            try
            {
                // Same pattern as the navigator list, but the operator type returns tree-view
                // projections.
                vmo = BTF._Operator.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
                // Success with the projection count. For instance, 4 tree nodes returned gives
                // ObjectState(true, 4).
                CurrentState = new ObjectState(true, vmo.Length);
            }
            catch (Exception ex)
            {
                // On failure the caller receives null and must check CurrentState to tell a
                // failure apart from a successful call.
                CurrentState = new ObjectState(ex);
            }
            // Label and arguments go to DetectError on both paths.
            DetectError("OPERATORTreeViewShortList()", criteria, orderBy, skip, take);
            return vmo;
        }
        /// <summary>The FindOperatorByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF._Operator"/></returns>
        public BTF._Operator FindOperatorByPK(Guid pk)
        {
            // Remains null only when the lookup or the wrapping throws.
            BTF._Operator obj = null;
            try
            {
                // This method does not test for a missing row itself. Whatever FindByPK returns is
                // wrapped, and the outcome is read from the wrapper's ObjectState on the next
                // line.
                obj = new BTF._Operator(BTF._Operator.FindByPK(m_entity, pk));
                // The wrapper's own state, not a fixed success value, becomes CurrentState, so a
                // wrapper that reports a problem is passed through.
                CurrentState = obj.ObjectState;
                // Callbacks are attached only to a wrapper that was constructed without an
                // exception.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // An exception from the lookup, the constructor or InstallCallBacks lands here; in
                // the last case obj is still returned.
                CurrentState = new ObjectState(ex);
            }
            // Reports the primary key searched for, on success and failure alike.
            DetectError("FindOperatorByPK()", pk);
            return obj;
        }
        /// <summary>The FindOperatorByKey</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <returns>The <see cref="BTF._Operator"/></returns>
        public BTF._Operator FindOperatorByKey(string key)
        {
            // Null if the key lookup or the wrapping throws.
            BTF._Operator obj = null;
            try
            {
                // Lookup by the key string alone; the row found is wrapped in the same way as in
                // FindOperatorByPK.
                obj = new BTF._Operator(BTF._Operator.FindByKey(m_entity, key));
                // CurrentState mirrors the wrapper, so callers inspect it after the call rather
                // than catching exceptions.
                CurrentState = obj.ObjectState;
                // Attached after the state copy; a failure here still returns obj with an error
                // CurrentState.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any exception inside the try becomes the error state.
                CurrentState = new ObjectState(ex);
            }
            // Runs on both paths with the key that was searched for.
            DetectError("FindOperatorByKey()", key);
            return obj;
        }
        /// <summary>The FindOperatorByOperator</summary>
        /// <param name="name1">The name1<see cref="string"/></param>
        /// <param name="name2">The name2<see cref="string"/></param>
        /// <param name="function">The function<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <returns>The <see cref="BTF._Operator"/></returns>
        public BTF._Operator FindOperatorByOperator(string name1, string name2, string function, string type)
        {
            // Null if the lookup or the wrapping throws.
            BTF._Operator obj = null;
            try
            {
                // Matches on all four of name1, name2, function and type. NewOperator uses the
                // same lookup when seekFirst is true, so a found operator there is the one this
                // method would return.
                obj = new BTF._Operator(BTF._Operator.FindByOperator(m_entity, name1, name2, function, type));
                // State of the wrapped result, whatever the lookup produced.
                CurrentState = obj.ObjectState;
                // Only reached when construction succeeded.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Exception state replaces CurrentState; obj is returned as it stood.
                CurrentState = new ObjectState(ex);
            }
            // All four search values are reported along with the label.
            DetectError("FindOperatorByOperator()", name1, name2, function, type);
            return obj;
        }
        /// <summary>The NewOperator</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="name1">The name1<see cref="string"/></param>
        /// <param name="name2">The name2<see cref="string"/></param>
        /// <param name="function">The function<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF._Operator"/></returns>
        public BTF._Operator NewOperator(string key = null, string name1 = "New Operator",
                string name2 = null, string function = null,
                string type = "UKN", bool seekFirst = false)
        {
            // Null until either the lookup or the constructor succeeds.
            BTF._Operator obj = null;
            try
            {
                // The lookup is skipped unless the caller opts in; with the defaults, an operator
                // is always built fresh.
                if (seekFirst == true)
                {
                    // key is not part of this lookup. A match found here may carry a different key
                    // from the one requested, and if it is kept it is returned with its own key.
                    obj = new BTF._Operator(BTF._Operator.FindByOperator(m_entity, name1, name2, function, type));
                }
                // obj is null here when seekFirst is false. The fresh operator is built unless
                // DetectDeleted returns true for obj.
                if (!DetectDeleted("NewOperator()", obj))
                {
                    // With every default, this builds _Operator(null, "New Operator", null, null,
                    // "UKN"). Assigning here discards any operator found above.
                    obj = new BTF._Operator(key, name1, name2, function, type);
                }
                // The state of whichever object was chosen, found or new, becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Callbacks go onto the returned object whether it was found or built.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // A throwing lookup ends the call here without building a new operator, and obj
                // stays null.
                CurrentState = new ObjectState(ex);
            }
            // Reports all six arguments, including seekFirst, so the report shows whether a lookup
            // was attempted.
            DetectError("NewOperator()", key, name1, name2, function, type, seekFirst);
            return obj;
        }
        /// <summary>The NewOperator</summary>
        /// <param name="obj">The obj<see cref="DTO.OPERATOR"/></param>
        /// <returns>The <see cref="BTF._Operator"/></returns>
        public BTF._Operator NewOperator(DTO.OPERATOR obj)
        {
            // Named p_obj to keep it apart from the row parameter obj; it stays null if wrapping
            // throws.
            BTF._Operator p_obj = null;
            try
            {
                // Wraps the given row directly, with no lookup and no DetectDeleted check.
                p_obj = new BTF._Operator(obj);
                // The wrapper decides the state; this method adds none of its own.
                CurrentState = p_obj.ObjectState;
                // Attached only after a successful construction.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Wrapping failures become the error state, and the caller gets null.
                CurrentState = new ObjectState(ex);
            }
            // Passes the row itself as the reported argument.
            DetectError("NewOperator()", obj);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.OPERATOR"/></param>
        /// <returns>The <see cref="BTF._Operator"/></returns>
        public BTF._Operator Cast(DTO.OPERATOR obj)
        {
            // Gives the same result as NewOperator(obj), including its CurrentState and
            // DetectError reporting.
            return NewOperator(obj);
        }
        #endregion 
        #region EQUIPMENT
        /// <summary>The EQUIPMENTS</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.EQUIPMENT[]"/></returns>
        public DTO.EQUIPMENT[] EQUIPMENTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null if the equipment query throws.
            DTO.EQUIPMENT[] objs = null;
            try
            {
                // Filter, order and paging arguments are forwarded unchanged to the equipment
                // type's static query, along with m_entity.
                objs = BTF.Equipment.EQUIPMENTS(m_entity, criteria, orderBy, skip, take);
                // Success with the row count, for example ObjectState(true, 0) for an empty
                // result. A null result would throw on Length and end in the catch.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // The caller then receives null and an error CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // Runs on both paths with the label and all four arguments.
            DetectError("EQUIPMENTS()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The EQUIPMENTNavigatorShortList</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="BTF.NavigatorObjects[]"/></returns>
        public BTF.NavigatorObjects[] EQUIPMENTNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null unless the navigator projection call completes.
            BTF.NavigatorObjects[] vmo = null;
            try
            {
                // Navigator projections of equipment, using the same argument pass-through as
                // EQUIPMENTS.
                vmo = BTF.Equipment.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
                // Counts projections, not underlying rows.
                CurrentState = new ObjectState(true, vmo.Length);
            }
            catch (Exception ex)
            {
                // Failure leaves vmo null.
                CurrentState = new ObjectState(ex);
            }
            // Reported on success and failure alike.
            DetectError("EQUIPMENTNavigatorShortList()", criteria, orderBy, skip, take);
            return vmo;
        }
        /// <summary>The EQUIPMENTTreeViewShortList</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="BTF.TreeViewObjects[]"/></returns>
        public BTF.TreeViewObjects[] EQUIPMENTTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null unless the tree-view call completes.
            BTF.TreeViewObjects[] vmo = null;
            try
            {
                // Tree-view projections of equipment.
                vmo = BTF.Equipment.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
                // Success with the number of tree-view items returned.
                CurrentState = new ObjectState(true, vmo.Length);
            }
            catch (Exception ex)
            {
                // The exception becomes the state; vmo stays null.
                CurrentState = new ObjectState(ex);
            }
            // Label plus the four arguments, on both paths.
            DetectError("EQUIPMENTTreeViewShortList()", criteria, orderBy, skip, take);
            return vmo;
        }
        /// <summary>The FindEquipmentByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF.Equipment"/></returns>
        public BTF.Equipment FindEquipmentByPK(Guid pk)
        {
            // Null only when the lookup or the wrapping throws.
            BTF.Equipment obj = null;
            try
            {
                // Whatever FindByPK returns is wrapped without a separate missing-row test; the
                // wrapper's state carries the outcome.
                obj = new BTF.Equipment(BTF.Equipment.FindByPK(m_entity, pk));
                // Mirrors the wrapper's state into CurrentState.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Exceptions from any of the three steps end up here.
                CurrentState = new ObjectState(ex);
            }
            // Reports the key searched for.
            DetectError("FindEquipmentByPK()", pk);
            return obj;
        }
        /// <summary>The FindEquipmentByKey</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <returns>The <see cref="BTF.Equipment"/></returns>
        public BTF.Equipment FindEquipmentByKey(string key)
        {
            // Null on a failed lookup or wrapping.
            BTF.Equipment obj = null;
            try
            {
                // Lookup by key string only.
                obj = new BTF.Equipment(BTF.Equipment.FindByKey(m_entity, key));
                // CurrentState follows the wrapper.
                CurrentState = obj.ObjectState;
                // Only reached after a successful construction.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // The error state replaces the previous CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // Reported with the key on both paths.
            DetectError("FindEquipmentByKey()", key);
            return obj;
        }
        /// <summary>The FindEquipmentByEquipment</summary>
        /// <param name="brand">The brand<see cref="string"/></param>
        /// <param name="model">The model<see cref="string"/></param>
        /// <param name="serialNumber">The serialNumber<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <returns>The <see cref="BTF.Equipment"/></returns>
        public BTF.Equipment FindEquipmentByEquipment(string brand, string model, string serialNumber, string type)
        {
            // Null on failure.
            BTF.Equipment obj = null;
            try
            {
                // Matches on brand, model, serialNumber and type together. NewEquipment runs the
                // same lookup when seekFirst is true.
                obj = new BTF.Equipment(BTF.Equipment.FindByEquipment(m_entity, brand, model, serialNumber, type));
                // State of the wrapped result.
                CurrentState = obj.ObjectState;
                // Callbacks are attached to the found equipment.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // A failure in any step becomes the error state.
                CurrentState = new ObjectState(ex);
            }
            // All four search values are reported.
            DetectError("FindEquipmentByEquipment()", brand, model, serialNumber, type);
            return obj;
        }
        /// <summary>The NewEquipment</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="brand">The brand<see cref="string"/></param>
        /// <param name="model">The model<see cref="string"/></param>
        /// <param name="serialNumber">The serialNumber<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF.Equipment"/></returns>
        public BTF.Equipment NewEquipment(string key = "New Equipment",
                string brand = null, string model = null, string serialNumber = null, 
                string type = "UKN", bool seekFirst = false)
        {
            // Null until a lookup or a construction succeeds.
            BTF.Equipment obj = null;
            try
            {
                // Off by default, so NewEquipment() with no arguments always builds a new object.
                if (seekFirst == true)
                {
                    // key is not used for matching, so a reused equipment keeps its own key even
                    // when a different one was passed.
                    obj = new BTF.Equipment(BTF.Equipment.FindByEquipment(m_entity, brand, model, serialNumber, type));
                }
                // With seekFirst false, obj is null here. A new equipment replaces obj unless
                // DetectDeleted returns true for it.
                if (!DetectDeleted("NewEquipment()", obj))
                {
                    // With every default, this builds Equipment("New Equipment", null, null, null,
                    // "UKN").
                    obj = new BTF.Equipment(key, brand, model, serialNumber, type);
                }
                // The chosen object's state becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Callbacks go onto the returned object, found or new.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // A throwing lookup skips construction entirely, and null is returned.
                CurrentState = new ObjectState(ex);
            }
            // Reports every argument, seekFirst included.
            DetectError("NewEquipment()", key, brand, model, serialNumber, type, seekFirst);
            return obj;
        }
        /// <summary>The NewEquipment</summary>
        /// <param name="obj">The obj<see cref="DTO.EQUIPMENT"/></param>
        /// <returns>The <see cref="BTF.Equipment"/></returns>
        public BTF.Equipment NewEquipment(DTO.EQUIPMENT obj)
        {
            // Stays null if wrapping the row throws.
            BTF.Equipment p_obj = null;
            try
            {
                // Direct wrap of an existing row, with no lookup or DetectDeleted check.
                p_obj = new BTF.Equipment(obj);
                // Wrapper state becomes CurrentState.
                CurrentState = p_obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Wrapping failures are recorded, not thrown.
                CurrentState = new ObjectState(ex);
            }
            // The row itself is reported.
            DetectError("NewEquipment()", obj);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.EQUIPMENT"/></param>
        /// <returns>The <see cref="BTF.Equipment"/></returns>
        public BTF.Equipment Cast(DTO.EQUIPMENT obj)
        {
            // Same result and state reporting as NewEquipment(obj).
            return NewEquipment(obj);
        }
        #endregion
        #region EQOPX
        /// <summary>The EQOPXS</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.EQOPX[]"/></returns>
        public DTO.EQOPX[] EQOPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null if the link query throws.
            DTO.EQOPX[] objs = null;
            try
            {
                // Filter, order and paging arguments are forwarded unchanged with m_entity.
                objs = BTF.EqOpX.EQOPXS(m_entity, criteria, orderBy, skip, take);
                // Success with the number of rows returned. A null result would throw on Length
                // and be recorded as an error.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // Caller receives null with an error CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // Reported on both paths.
            DetectError("EQOPXS()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The FindEqOpXByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF.EqOpX"/></returns>
        public BTF.EqOpX FindEqOpXByPK(Guid pk)
        {
            // Null if the lookup or the wrapping fails.
            BTF.EqOpX obj = null;
            try
            {
                // Primary-key lookup; its result is wrapped without a separate missing-row test.
                obj = new BTF.EqOpX(BTF.EqOpX.FindByPK(m_entity, pk));
                // Mirrors the wrapper's state.
                CurrentState = obj.ObjectState;
                // Reached only after a successful wrap.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any failure becomes the error state.
                CurrentState = new ObjectState(ex);
            }
            // Reports the key that was searched for.
            DetectError("FindEqOpXByPK()", pk);
            return obj;
        }
        /// <summary>The FindEqOpXByEquipmentAndOperator</summary>
        /// <param name="equipment">The equipment<see cref="Guid"/></param>
        /// <param name="_operator">The operator<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF.EqOpX"/></returns>
        public BTF.EqOpX FindEqOpXByEquipmentAndOperator(Guid equipment, Guid _operator)
        {
            // Null on failure.
            BTF.EqOpX obj = null;
            try
            {
                // Equipment identifier first, operator second. Because both are Guids, swapping
                // the arguments still compiles but searches for a different pair.
                obj = new BTF.EqOpX(BTF.EqOpX.FindByEquipmentAndOperator(m_entity, equipment, _operator));
                // Wrapper state becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Failure is recorded here.
                CurrentState = new ObjectState(ex);
            }
            // Both identifiers are reported in the order they were searched.
            DetectError("FindEqOpXByEquipmentAndOperator()", equipment, _operator);
            return obj;
        }
        /// <summary>The NewEqOpX</summary>
        /// <param name="equipment">The equipment<see cref="Guid"/></param>
        /// <param name="_operator">The operator<see cref="Guid"/></param>
        /// <param name="asType">The asType<see cref="string"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF.EqOpX"/></returns>
        public BTF.EqOpX NewEqOpX(Guid equipment, Guid _operator, string asType = "UKN", bool seekFirst = false)
        {
            // Null until either the lookup or the construction succeeds.
            BTF.EqOpX obj = null;
            try
            {
                // The lookup is skipped by default, so a new link object is built each time unless
                // the caller opts in.
                if (seekFirst == true)
                {
                    // Matching uses only the equipment and operator pair. asType plays no part, so
                    // a found link with a different type is still reused unchanged.
                    obj = new BTF.EqOpX(BTF.EqOpX.FindByEquipmentAndOperator(m_entity, equipment, _operator));
                }
                // obj is null when no lookup ran. A new link replaces it unless DetectDeleted
                // returns true for obj.
                if (!DetectDeleted("NewEqOpX()", obj))
                {
                    // With the default asType, this builds EqOpX(equipment, _operator, "UKN").
                    obj = new BTF.EqOpX(equipment, _operator, asType);
                }
                // State of the chosen link.
                CurrentState = obj.ObjectState;
                // Callbacks go onto the returned link, found or new.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // A throwing lookup prevents construction, and null is returned.
                CurrentState = new ObjectState(ex);
            }
            // Reports all four arguments, including seekFirst.
            DetectError("NewEqOpX()", equipment, _operator, asType, seekFirst);
            return obj;
        }
        /// <summary>The NewEqOpX</summary>
        /// <param name="obj">The obj<see cref="DTO.EQOPX"/></param>
        /// <returns>The <see cref="BTF.EqOpX"/></returns>
        public BTF.EqOpX NewEqOpX(DTO.EQOPX obj)
        {
            // Null if wrapping throws.
            BTF.EqOpX p_obj = null;
            try
            {
                // Wraps the given row, with no lookup or DetectDeleted check.
                p_obj = new BTF.EqOpX(obj);
                // Wrapper state becomes CurrentState.
                CurrentState = p_obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Wrapping failures are recorded here.
                CurrentState = new ObjectState(ex);
            }
            // The row is reported as the argument.
            DetectError("NewEqOpX()", obj);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.EQOPX"/></param>
        /// <returns>The <see cref="BTF.EqOpX"/></returns>
        public BTF.EqOpX Cast(DTO.EQOPX obj)
        {
            // Same result and reporting as NewEqOpX(obj).
            return NewEqOpX(obj);
        }
        #endregion
        #region EQSENS
        /// <summary>The EQSENSS</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.EQSENS[]"/></returns>
        public DTO.EQSENS[] EQSENSS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null if the sensor query throws.
            DTO.EQSENS[] objs = null;
            try
            {
                // Forwards the four arguments unchanged together with m_entity.
                objs = BTF.EqSensor.EQSENSS(m_entity, criteria, orderBy, skip, take);
                // Success with the row count. A null result would throw on Length and be caught.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // The error state replaces CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // Reported on both paths.
            DetectError("EQSENSS()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The FindEqSensorByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        public BTF.EqSensor FindEqSensorByPK(Guid pk)
        {
            // Null if the lookup or the wrapping throws.
            BTF.EqSensor obj = null;
            try
            {
                // Primary-key lookup, wrapped without a separate missing-row test.
                obj = new BTF.EqSensor(BTF.EqSensor.FindByPK(m_entity, pk));
                // Mirrors the wrapper's state.
                CurrentState = obj.ObjectState;
                // Reached only after a successful wrap.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any failure in the try block lands here.
                CurrentState = new ObjectState(ex);
            }
            // Reports the primary key.
            DetectError("FindEqSensorByPK()", pk);
            return obj;
        }
        /// <summary>The FindEqSensorByKeyAndOrType</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        public BTF.EqSensor FindEqSensorByKeyAndOrType(string key, string type)
        {
            // Null on failure.
            BTF.EqSensor obj = null;
            try
            {
                // Lookup by key and type without any equipment constraint; the overload below adds
                // one.
                obj = new BTF.EqSensor(BTF.EqSensor.FindByKeyAndOrType(m_entity, key, type));
                // Wrapper state becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
                }
            catch (Exception ex)
            {
                // Failure becomes the error state.
                CurrentState = new ObjectState(ex);
            }
            // Key and type are reported on both paths.
            DetectError("FindEqSensorByKeyAndOrType()", key, type);
            return obj;
        }
        /// <summary>The FindEqSensorByKeyAndOrType</summary>
        /// <param name="equipment">The equipment<see cref="Guid"/></param>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        public BTF.EqSensor FindEqSensorByKeyAndOrType(Guid equipment, string key, string type)
        {
            // Null on failure.
            BTF.EqSensor obj = null;
            try
            {
                // The same key and type search, but limited to the given equipment. The private
                // NewEqSensor also uses this lookup for its seek-first path.
                obj = new BTF.EqSensor(BTF.EqSensor.FindByEquipmentAndKeyAndOrType(m_entity, equipment, key, type));
                // State of the wrapped result.
                CurrentState = obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // The error state replaces CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // The equipment identifier is reported along with key and type.
            DetectError("FindEqSensorByEquipmentAndKeyAndOrType()", equipment, key, type);
            return obj;
        }
        /// <summary>The NewEqSensor</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        public BTF.EqSensor NewEqSensor(string key = "New Sensor", 
            string type = "UKN")
        {
            // Null if construction throws.
            BTF.EqSensor obj = null;
            try
            {
                // This public overload never looks anything up and never calls DetectDeleted; each
                // call builds a new sensor from key and type.
                obj = new BTF.EqSensor(key, type);
                // The new sensor's state becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Construction failures are recorded, not thrown.
                CurrentState = new ObjectState(ex);
            }
            // Key and type are reported.
            DetectError("NewEqSensor()", key, type);
            return obj;
        }
        /// <summary>The NewEqSensor</summary>
        /// <param name="obj">The obj<see cref="DTO.EQSENS"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        public BTF.EqSensor NewEqSensor(DTO.EQSENS obj)
        {
            // Null if wrapping the row throws.
            BTF.EqSensor p_obj = null;
            try
            {
                // Direct wrap of an existing row.
                p_obj = new BTF.EqSensor(obj);
                // Wrapper state becomes CurrentState.
                CurrentState = p_obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Recorded failure; the caller gets null.
                CurrentState = new ObjectState(ex);
            }
            // The row is reported as the argument.
            DetectError("NewEqSensor()", obj);
            return p_obj;
        }
        /// <summary>The NewEqSensor</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <param name="equipment">The equipment<see cref="Guid"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        private BTF.EqSensor NewEqSensor(string key, string type, Guid equipment, bool seekFirst)
        {
            // Null until the lookup or the construction succeeds. Because this overload is
            // private, only code in this class can take the seek-first path for sensors.
            BTF.EqSensor p_obj = null;
            try
            {
                // The lookup runs only when the caller asks for it.
                if (seekFirst == true)
                {
                    // Searches within the given equipment by key and type. If it throws, no sensor
                    // is built.
                    p_obj = new BTF.EqSensor(BTF.EqSensor.FindByEquipmentAndKeyAndOrType(m_entity, equipment, key, type));
                }
                // p_obj is null when no lookup ran. A new sensor replaces it unless DetectDeleted
                // returns true for it.
                if (!DetectDeleted("NewEqSensor()", p_obj))
                {
                    // The fresh sensor is built from key and type alone.
                    p_obj = new BTF.EqSensor(key, type);
                }
                // State of the chosen sensor.
                CurrentState = p_obj.ObjectState;
                // Callbacks go onto the returned sensor.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Failure becomes the error state.
                CurrentState = new ObjectState(ex);
            }
            // All four arguments are reported, seekFirst included.
            DetectError("NewEqSensor()", key, type, equipment, seekFirst);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.EQSENS"/></param>
        /// <returns>The <see cref="BTF.EqSensor"/></returns>
        public BTF.EqSensor Cast(DTO.EQSENS obj)
        {
            // Same result and reporting as NewEqSensor(obj).
            return NewEqSensor(obj);
        }
        #endregion
        #region PITSTD
        /// <summary>The PITSTDS</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.PITSTD[]"/></returns>
        public DTO.PITSTD[] PITSTDS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null if the query throws.
            DTO.PITSTD[] objs = null;
            try
            {
                // Forwards the four arguments unchanged with m_entity.
                objs = BTF.PitStandard.PITSTDS(m_entity, criteria, orderBy, skip, take);
                // Success with the row count, for example ObjectState(true, 5) for five standards.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // The caller receives null and an error state.
                CurrentState = new ObjectState(ex);
            }
            // Reported on both paths.
            DetectError("PITSTDS()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The FindPitStandardByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF.PitStandard"/></returns>
        public BTF.PitStandard FindPitStandardByPK(Guid pk)
        {
            // Null on failure.
            BTF.PitStandard obj = null;
            try
            {
                // Primary-key lookup, wrapped as returned.
                obj = new BTF.PitStandard(BTF.PitStandard.FindByPK(m_entity, pk));
                // Mirrors the wrapper's state.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any failure lands here.
                CurrentState = new ObjectState(ex);
            }
            // Reports the primary key.
            DetectError("FindPitStandardByPK()", pk);
            return obj;
        }
        /// <summary>The FindPitStandardByKey</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <returns>The <see cref="BTF.PitStandard"/></returns>
        public BTF.PitStandard FindPitStandardByKey(string key)
        {
            // Null on failure.
            BTF.PitStandard obj = null;
            try
            {
                // Lookup by key alone, the same lookup NewPitStandard uses when seekFirst is true.
                obj = new BTF.PitStandard(BTF.PitStandard.FindByKey(m_entity, key));
                // Wrapper state becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Reached only after a successful wrap.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Failure is recorded here.
                CurrentState = new ObjectState(ex);
            }
            // Reports the key.
            DetectError("FindPitStandardByKey()", key);
            return obj;
        }
        /// <summary>The NewPitStandard</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="description">The description<see cref="string"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF.PitStandard"/></returns>
        public BTF.PitStandard NewPitStandard(string key = "New PIT", 
                    string description = "New PIT Standard", bool seekFirst = false)
        {
            // Null until the lookup or the construction succeeds.
            BTF.PitStandard obj = null;
            try
            {
                // Off by default, so NewPitStandard() always builds a new standard.
                if (seekFirst == true)
                {
                    // Matches on key only, so a found standard is reused with its own description
                    // even when a different description was passed.
                    obj = new BTF.PitStandard(BTF.PitStandard.FindByKey(m_entity, key));
                }
                // obj is null when no lookup ran. A new standard replaces it unless DetectDeleted
                // returns true for obj.
                if (!DetectDeleted("NewPitStandard()", obj))
                {
                    // With every default, this builds PitStandard("New PIT", "New PIT Standard").
                    obj = new BTF.PitStandard(key, description);
                }
                // State of the chosen standard.
                CurrentState = obj.ObjectState;
                // Callbacks go onto the returned standard, found or new.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // A throwing lookup prevents construction, and null is returned.
                CurrentState = new ObjectState(ex);
            }
            // All three arguments are reported.
            DetectError("NewPitStandard()", key, description, seekFirst);
            return obj;
        }
        /// <summary>The NewPitStandard</summary>
        /// <param name="obj">The obj<see cref="DTO.PITSTD"/></param>
        /// <returns>The <see cref="BTF.PitStandard"/></returns>
        public BTF.PitStandard NewPitStandard(DTO.PITSTD obj)
        {
            // Null if wrapping throws.
            BTF.PitStandard p_obj = null;
            try
            {
                // Wraps the row without a lookup or DetectDeleted check.
                p_obj = new BTF.PitStandard(obj);
                // Wrapper state becomes CurrentState.
                CurrentState = p_obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Wrapping failures are recorded here.
                CurrentState = new ObjectState(ex);
            }
            // The row is reported.
            DetectError("NewPitStandard()", obj);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.PITSTD"/></param>
        /// <returns>The <see cref="BTF.PitStandard"/></returns>
        public BTF.PitStandard Cast(DTO.PITSTD obj)
        {
            // Same result and reporting as NewPitStandard(obj).
            return NewPitStandard(obj);
        }
        #endregion
        #region INTERFACE
        /// <summary>The INTERFACES</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.INTERFACE[]"/></returns>
        public DTO.INTERFACE[] INTERFACES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null if the query throws.
            DTO.INTERFACE[] objs = null;
            try
            {
                // Forwards the four arguments unchanged with m_entity.
                objs = BTF._Interface.INTERFACES(m_entity, criteria, orderBy, skip, take);
                // Success with the row count. A null result would throw on Length and be caught.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // The error state replaces CurrentState.
                CurrentState = new ObjectState(ex);
            }
            // Reported on both paths.
            DetectError("INTERFACES()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The FindInterfaceByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF._Interface"/></returns>
        public BTF._Interface FindInterfaceByPK(Guid pk)
        {
            // Null on failure.
            BTF._Interface obj = null;
            try
            {
                // Primary-key lookup, wrapped as returned.
                obj = new BTF._Interface(BTF._Interface.FindByPK(m_entity, pk));
                // Mirrors the wrapper's state.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any failure lands here.
                CurrentState = new ObjectState(ex);
            }
            // Reports the primary key.
            DetectError("FindInterfaceByPK()", pk);
            return obj;
        }
        /// <summary>The FindInterfaceByKeyAndOrType</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <returns>The <see cref="BTF._Interface"/></returns>
        public BTF._Interface FindInterfaceByKeyAndOrType(string key, string type)
        {
            // Null on failure.
            BTF._Interface obj = null;
            try
            {
                // Key and type lookup, the same one NewInterface runs when seekFirst is true.
                obj = new BTF._Interface(BTF._Interface.FindByKeyAndOrType(m_entity, key, type));
                // Wrapper state becomes CurrentState.
                CurrentState = obj.ObjectState;
                // Reached only after a successful wrap.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Failure is recorded here.
                CurrentState = new ObjectState(ex);
            }
            // Key and type are reported.
            DetectError("FindInterfaceByKeyAndOrType()", key, type);
            return obj;
        }
        /// <summary>The NewInterface</summary>
        /// <param name="key">The key<see cref="string"/></param>
        /// <param name="type">The type<see cref="string"/></param>
        /// <param name="seekFirst">The seekFirst<see cref="bool"/></param>
        /// <returns>The <see cref="BTF._Interface"/></returns>
        public BTF._Interface NewInterface(string key = "New Interface",
            string type = "UKN", bool seekFirst = false)
        {
            // Null until the lookup or the construction succeeds.
            BTF._Interface obj = null;
            try
            {
                // Off by default, so NewInterface() builds a new interface each time.
                if (seekFirst == true)
                {
                    // Matches on both key and type. A reused interface therefore agrees with the
                    // request on those two values.
                    obj = new BTF._Interface(BTF._Interface.FindByKeyAndOrType(m_entity, key, type));
                }
                // obj is null when no lookup ran. A new interface replaces it unless DetectDeleted
                // returns true for obj.
                if (!DetectDeleted("NewInterface()", obj))
                {
                    // With every default, this builds _Interface("New Interface", "UKN").
                    obj = new BTF._Interface(key, type);
                }
                // State of the chosen interface.
                CurrentState = obj.ObjectState;
                // Callbacks go onto the returned interface.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // A throwing lookup prevents construction, and null is returned.
                CurrentState = new ObjectState(ex);
            }
            // All three arguments are reported.
            DetectError("NewInterface()", key, type, seekFirst);
            return obj;
        }
        /// <summary>The NewInterface</summary>
        /// <param name="obj">The obj<see cref="DTO.INTERFACE"/></param>
        /// <returns>The <see cref="BTF._Interface"/></returns>
        public BTF._Interface NewInterface(DTO.INTERFACE obj)
        {
            // Null if wrapping throws.
            BTF._Interface p_obj = null;
            try
            {
                // Wraps the row without a lookup or DetectDeleted check.
                p_obj = new BTF._Interface(obj);
                // Wrapper state becomes CurrentState.
                CurrentState = p_obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Wrapping failures are recorded here.
                CurrentState = new ObjectState(ex);
            }
            // The row is reported.
            DetectError("NewInterface()", obj);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.INTERFACE"/></param>
        /// <returns>The <see cref="BTF._Interface"/></returns>
        public BTF._Interface Cast(DTO.INTERFACE obj)
        {
            // Same result and reporting as NewInterface(obj).
            return NewInterface(obj);
        }
        #endregion
        #region EQINTX
        /// <summary>The EQINTXS</summary>
        /// <param name="criteria">The criteria<see cref="string"/></param>
        /// <param name="orderBy">The orderBy<see cref="string"/></param>
        /// <param name="skip">The skip<see cref="int"/></param>
        /// <param name="take">The take<see cref="int"/></param>
        /// <returns>The <see cref="DTO.EQINTX[]"/></returns>
        public DTO.EQINTX[] EQINTXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Null if the query throws.
            DTO.EQINTX[] objs = null;
            try
            {
                // Forwards the four arguments unchanged with m_entity.
                objs = BTF.EqIntX.EQINTXS(m_entity, criteria, orderBy, skip, take);
                // Success with the number of rows returned. A null result would throw on Length
                // and be caught.
                CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception ex)
            {
                // The caller receives null and an error state.
                CurrentState = new ObjectState(ex);
            }
            // Reported on both paths.
            DetectError("EQINTXS()", criteria, orderBy, skip, take);
            return objs;
        }
        /// <summary>The FindEqIntXByPK</summary>
        /// <param name="pk">The pk<see cref="Guid"/></param>
        /// <returns>The <see cref="BTF.EqIntX"/></returns>
        public BTF.EqIntX FindEqIntXByPK(Guid pk)
        {
            // Null on failure.
            BTF.EqIntX obj = null;
            try
            {
                // Primary-key lookup, wrapped as returned, with no separate missing-row test.
                obj = new BTF.EqIntX(BTF.EqIntX.FindByPK(m_entity, pk));
                // Mirrors the wrapper's state.
                CurrentState = obj.ObjectState;
                // Attached after the state copy.
                InstallCallBacks(obj);
            }
            catch (Exception ex)
            {
                // Any failure lands here.
                CurrentState = new ObjectState(ex);
            }
            // Reports the primary key.
            DetectError("FindEqIntXByPK()", pk);
            return obj;
        }
        /// <summary>The NewEqIntX</summary>
        /// <param name="obj">The obj<see cref="DTO.EQINTX"/></param>
        /// <returns>The <see cref="BTF.EqIntX"/></returns>
        public BTF.EqIntX NewEqIntX(DTO.EQINTX obj)
        {
            // Null if wrapping throws.
            BTF.EqIntX p_obj = null;
            try
            {
                // Wraps an existing row directly, with no lookup and no DetectDeleted check.
                p_obj = new BTF.EqIntX(obj);
                // Wrapper state becomes CurrentState.
                CurrentState = p_obj.ObjectState;
                // Attached after a successful wrap.
                InstallCallBacks(p_obj);
            }
            catch (Exception ex)
            {
                // Wrapping failures are recorded, not thrown.
                CurrentState = new ObjectState(ex);
            }
            // The row is reported as the argument.
            DetectError("NewEqIntX()", obj);
            return p_obj;
        }
        /// <summary>The Cast</summary>
        /// <param name="obj">The obj<see cref="DTO.EQINTX"/></param>
        /// <returns>The <see cref="BTF.EqIntX"/></returns>
        public BTF.EqIntX Cast(DTO.EQINTX obj)
        {
            // Same result and reporting as NewEqIntX(obj).
            return NewEqIntX(obj);
        }
        #endregion
    }
}
