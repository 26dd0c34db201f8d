/*
 * Connects generic, type-keyed requests to the type-specific members of MetaDatabase, and adds
 * schema-maintenance entry points and Rehabilitation data access. MaxSortOrder, NewCB, SelectCB
 * and FindCB each test a System.Type against a fixed chain of business types and forward to the
 * matching static helper or instance method, passing the shared m_entity context where a static
 * helper needs it. InstallCallBacks subscribes SelectCB, FindCB, NewCB and DeleteCB to a
 * BaseObjects instance, so that object can later ask this database to create, load or delete
 * related objects by type. Operations record their outcome in the shared CurrentState before
 * calling DetectError, which reports failures through the OnError event when it has a handler and
 * through GenerateError otherwise.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Windows.Forms;

using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    public partial class MetaDatabase : Database, IDisposable
    {
        /// <summary>
        /// Returns the highest sort order stored for business type T, read from
        /// CurrentState.Records after the matching type helper has run against m_entity. A type
        /// with no branch leaves CurrentState as it was newly built with (true, 0), so the value
        /// returned is whatever that state holds in Records. Any exception from a helper replaces
        /// CurrentState with an error state before DetectError reports it.
        /// </summary>
        public override Int32 MaxSortOrder(Type T)
        {
            try
            {
                // CurrentState is reset first so that a leftover failure from an earlier call is
                // never reported for this one.
                CurrentState = new ObjectState(true, 0);
                if (T.Equals(typeof(WorkGroup)))
                {
                    CurrentState.Records = WorkGroup.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(WorkProcess)))
                {
                    CurrentState.Records = WorkProcess.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(TermsOfPayment)))
                {
                    CurrentState.Records = TermsOfPayment.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(Participant)))
                {
                    CurrentState.Records = Participant.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(PartHistory)))
                {
                    CurrentState.Records = PartHistory.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(_Operator)))
                {
                    CurrentState.Records = _Operator.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(Equipment)))
                {
                    CurrentState.Records = Equipment.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(EqOpX)))
                {
                    CurrentState.Records = EqOpX.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(EqSensor)))
                {
                    CurrentState.Records = EqSensor.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(PitStandard)))
                {
                    CurrentState.Records = PitStandard.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(_Interface)))
                {
                    CurrentState.Records = _Interface.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(EqIntX)))
                {
                    CurrentState.Records = EqIntX.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(EqSPsX)))
                {
                    CurrentState.Records = EqSPsX.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(Packer)))
                {
                    CurrentState.Records = Packer.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(_Directory)))
                {
                    CurrentState.Records = _Directory.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(MetaColumn)))
                {
                    CurrentState.Records = MetaColumn.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(MetaIndex)))
                {
                    CurrentState.Records = MetaIndex.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(MetaObject)))
                {
                    CurrentState.Records = MetaObject.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(MetaClass)))
                {
                    CurrentState.Records = MetaClass.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(MetaTrash)))
                {
                    CurrentState.Records = MetaTrash.MaxSortOrder(m_entity);
                }
                else if (T.Equals(typeof(MetaVers)))
                {
                    CurrentState.Records = MetaVers.MaxSortOrder(m_entity);
                }
            }
            catch (Exception e)
            {
                // The exception is wrapped in an ObjectState so DetectError can see that the call
                // failed and pass the details on.
                CurrentState = new ObjectState(e);
            }

            DetectError("MaxSortOder", T);

            // After a caught exception this reads Records from the error state built around the
            // exception, not from a type helper.
            return CurrentState.Records;
        }

        /// <summary>
        /// obj is passed by ref because BaseObjects.Attach returns the instance the caller must use
        /// from now on, which replaces the caller's variable.
        /// </summary>
        public override void Attach(ref BaseObjects obj, string[] referenceNames)
        {
            obj = BaseObjects.Attach(m_entity, obj, referenceNames);
        }

        /// <summary>
        /// Same as the overload above, but the scope of loading is set by a numeric loadingLevel
        /// rather than by named references.
        /// </summary>
        public override void Attach(ref BaseObjects obj, Int32 loadingLevel)
        {
            obj = BaseObjects.Attach(m_entity, obj, loadingLevel);
        }

        public override void Detach(BaseObjects obj)
        {
            BaseObjects.Detach(m_entity, obj);
        }


        /// <summary>
        /// Factory callback raised by business objects through OnNewCallBack. It wraps an EF entity
        /// in its business type T. items[0] is matched by exact runtime type (GetType().Equals), so
        /// an instance of a class derived from the entity type does not match. A null items[0]
        /// throws NullReferenceException, and an empty items throws IndexOutOfRangeException.
        /// </summary>
        public BaseObjects NewCB(Type T, params object[] items)
        {
            if (T.Equals(typeof(WorkGroup)))
            {
                // For example, with T = typeof(WorkGroup) and items = { someWORKGROUP }, this
                // calls NewWorkGroup(someWORKGROUP). Any other kind of object in items[0] returns
                // null.
                if (items[0].GetType().Equals(typeof(WORKGROUP)))
                {
                    return NewWorkGroup((WORKGROUP)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(WorkProcess)))
            {
                if (items[0].GetType().Equals(typeof(WORKPROC)))
                {
                    return NewWorkProc((WORKPROC)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(WgWpX)))
            {
                if (items[0].GetType().Equals(typeof(WGWPX)))
                {
                    return NewWgWpX((WGWPX)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(TermsOfPayment)))
            {
                if (items[0].GetType().Equals(typeof(TOFP)))
                {
                    return NewTermsOfPayment((TOFP)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(Participant)))
            {
                if (items[0].GetType().Equals(typeof(PARTICIPANT)))
                {
                    return NewParticipant((PARTICIPANT)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(PartHistory)))
            {
                if (items[0].GetType().Equals(typeof(PARTHIST)))
                {
                    return NewPartHistory((PARTHIST)items[0]);
                }

                // When items[0] is not a PARTHIST, the record is built from positional values:
                // three strings at 1–3, a nullable DateTime at 4, a Guid at 5 and a bool at 6.
                // Each cast throws InvalidCastException if the boxed value has a different type,
                // for example a boxed long where the bool should be.
                return NewPartHistory((string)items[1], (string)items[2], (string)items[3], (DateTime?)items[4], (Guid)items[5], (bool)items[6]);
            }
            if (T.Equals(typeof(_Operator)))
            {
                if (items[0].GetType().Equals(typeof(OPERATOR)))
                {
                    return NewOperator((OPERATOR)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(Equipment)))
            {
                if (items[0].GetType().Equals(typeof(EQUIPMENT)))
                {
                    return NewEquipment((EQUIPMENT)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(EqOpX)))
            {
                if (items[0].GetType().Equals(typeof(EQOPX)))
                {
                    return NewEqOpX((EQOPX)items[0]);
                }

                // EqOpX fallback layout: two Guids at items[1] and items[2], a string at items[3]
                // and a bool at items[4]. items[0] is only used to choose this path.
                return NewEqOpX((Guid)items[1], (Guid)items[2], (string)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(EqSensor)))
            {
                if (items[0].GetType().Equals(typeof(EQSENS)))
                {
                    return NewEqSensor((EQSENS)items[0]);
                }

                // EqSensor fallback layout: two strings, then a Guid and a bool at items[1]
                // through items[4].
                return NewEqSensor((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(_Interface)))
            {
                if (items[0].GetType().Equals(typeof(INTERFACE)))
                {
                    return NewInterface((INTERFACE)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(EqIntX)))
            {
                if (items[0].GetType().Equals(typeof(EQINTX)))
                {
                    return NewEqIntX((EQINTX)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(EqSPsX)))
            {
                if (items[0].GetType().Equals(typeof(EQSPSX)))
                {
                    return NewEqSPsX((EQSPSX)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(Packer)))
            {
                if (items[0].GetType().Equals(typeof(PACKER)))
                {
                    return NewPacker((PACKER)items[0]);
                }

                // Packer uses the same positional layout as EqSensor: string, string, Guid, bool.
                return NewPacker((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(MetaColumn)))
            {
                if (items[0].GetType().Equals(typeof(METACOL)))
                {
                    return NewMetaColumn((METACOL)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(MetaIndex)))
            {
                if (items[0].GetType().Equals(typeof(METAIDX)))
                {
                    return NewMetaIndex((METAIDX)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(MetaObject)))
            {
                if (items[0].GetType().Equals(typeof(METAOBJ)))
                {
                    return NewMetaObject((METAOBJ)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(_Directory)))
            {
                if (items[0].GetType().Equals(typeof(DIRECTORY)))
                {
                    return NewDirectory((DIRECTORY)items[0]);
                }

                return null;
            }
            if (T.Equals(typeof(MetaClass)))
            {
                if (items[0].GetType().Equals(typeof(METACLASS)))
                {
                    return NewMetaClass((METACLASS)items[0]);
                }

                // MetaClass fallback is the only one with a decimal, at items[3], between the two
                // strings and the Guid. A boxed double or int there fails the unboxing cast.
                return NewMetaClass((string)items[1], (string)items[2], (decimal)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(MetaVers)))
            {
                if (items[0].GetType().Equals(typeof(METAVER)))
                {
                    return NewMetaVers((METAVER)items[0]);
                }

                return null;
            }

            // Types with no branch here, including PitStandard and MetaTrash, which the other
            // dispatchers do handle, produce null.
            return null;
        }

        /// <summary>
        /// Query callback raised through OnSelectCallBack. items must hold criteria (string),
        /// orderBy (string), skip (int) and take (int) in that order. Each value is unboxed with an
        /// exact cast, so a boxed long for skip throws. The matching instance query method, for
        /// example WORKGROUPS for WorkGroup, runs the query and its entity array is returned as
        /// EntityObject[].
        /// </summary>
        public EntityObject[] SelectCB(Type T, params object[] items)
        {
            EntityObject[] retVal;

            if (T.Equals(typeof(WorkGroup)))
            {
                retVal = WORKGROUPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(WorkProcess)))
            {
                retVal = WORKPROCS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(TermsOfPayment)))
            {
                retVal = TOFPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(Participant)))
            {
                retVal = PARTICIPANTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(PartHistory)))
            {
                retVal = PARTHISTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(_Operator)))
            {
                retVal = OPERATORS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(Equipment)))
            {
                retVal = EQUIPMENTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(EqOpX)))
            {
                retVal = EQOPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(EqSensor)))
            {
                retVal = EQSENSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(PitStandard)))
            {
                retVal = PITSTDS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(_Interface)))
            {
                retVal = INTERFACES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(EqIntX)))
            {
                retVal = EQINTXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(EqSPsX)))
            {
                retVal = EQSPSXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(Packer)))
            {
                retVal = PACKERS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(_Directory)))
            {
                retVal = DIRECTORYS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(MetaColumn)))
            {
                retVal = METACOLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(MetaIndex)))
            {
                retVal = METAIDXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(MetaObject)))
            {
                retVal = METAOBJS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(MetaClass)))
            {
                retVal = METACLASSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(MetaTrash)))
            {
                retVal = METATRASHS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else if (T.Equals(typeof(MetaVers)))
            {
                retVal = METAVERS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
            }
            else
            {
                // An unrecognised type returns null rather than an empty array, so callers must
                // check for null.
                return null;
            }

            return retVal;
        }

        /// <summary>
        /// Lookup callback raised through OnFindCallBack. It maps T to the matching Find…ByPK
        /// method and passes pk through unchanged, and it returns null for any type not listed.
        /// </summary>
        public BaseObjects FindCB(Type T, Guid pk)
        {
            if (T.Equals(typeof(WorkGroup)))
            {
                return FindWorkGroupByPK(pk);
            }
            if (T.Equals(typeof(WorkProcess)))
            {
                return FindWorkProcByPK(pk);
            }
            if (T.Equals(typeof(TermsOfPayment)))
            {
                return FindTermsOfPaymentByPK(pk);
            }
            if (T.Equals(typeof(Participant)))
            {
                return FindParticipantByPK(pk);
            }
            if (T.Equals(typeof(PartHistory)))
            {
                return FindPartHistoryByPK(pk);
            }
            if (T.Equals(typeof(_Operator)))
            {
                return FindOperatorByPK(pk);
            }
            if (T.Equals(typeof(Equipment)))
            {
                return FindEquipmentByPK(pk);
            }
            if (T.Equals(typeof(EqOpX)))
            {
                return FindEqOpXByPK(pk);
            }
            if (T.Equals(typeof(EqSensor)))
            {
                return FindEqSensorByPK(pk);
            }
            if (T.Equals(typeof(PitStandard)))
            {
                return FindPitStandardByPK(pk);
            }
            if (T.Equals(typeof(_Interface)))
            {
                return FindInterfaceByPK(pk);
            }
            if (T.Equals(typeof(EqIntX)))
            {
                return FindEqIntXByPK(pk);
            }
            if (T.Equals(typeof(EqSPsX)))
            {
                return FindEqSPsXByPK(pk);
            }
            if (T.Equals(typeof(Packer)))
            {
                return FindPackerByPK(pk);
            }
            if (T.Equals(typeof(_Directory)))
            {
                return FindDirectoryByPK(pk);
            }
            if (T.Equals(typeof(MetaColumn)))
            {
                return FindMetaColumnByPK(pk);
            }
            if (T.Equals(typeof(MetaIndex)))
            {
                return FindMetaIndexByPK(pk);
            }
            if (T.Equals(typeof(MetaObject)))
            {
                return FindMetaObjectByPK(pk);
            }
            if (T.Equals(typeof(MetaClass)))
            {
                return FindMetaClassByPK(pk);
            }
            if (T.Equals(typeof(MetaTrash)))
            {
                return FindMetaTrashByPK(pk);
            }
            if (T.Equals(typeof(MetaVers)))
            {
                return FindMetaVersByPK(pk);
            }

            return null;
        }

        /// <summary>
        /// Loads a single named reference on obj by wrapping it in a one-element array for Attach.
        /// The object returned may be a different instance from the one passed in, because Attach
        /// reassigns through ref.
        /// </summary>
        BaseObjects AttachCB(Type T, BaseObjects obj, string reference)
        {
            Attach(ref obj, new string[] { reference });

            return obj;
        }

        /// <summary>
        /// Callbacks are installed before Delete so the object carries this database's handlers
        /// while Delete runs.
        /// </summary>
        bool DeleteCB(BaseObjects obj, int options, Guid? reference)
        {
            InstallCallBacks(obj);

            return this.Delete(obj, options, reference);
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this more than once on the same
        /// object still leaves one subscription per callback rather than stacking duplicates. A
        /// null obj is ignored.
        /// </summary>
        private void InstallCallBacks(BaseObjects obj)
        {
            if (obj != null)
            {
                obj.OnSelectCallBack -= SelectCB;
                obj.OnFindCallBack -= FindCB;
                obj.OnNewCallBack -= NewCB;
                obj.OnDeleteCallBack -= DeleteCB;
                obj.OnSelectCallBack += SelectCB;
                obj.OnFindCallBack += FindCB;
                obj.OnNewCallBack += NewCB;
                obj.OnDeleteCallBack += DeleteCB;
            }
        }

        /// <summary>
        /// Reports the outcome recorded in CurrentState by the operation that just ran. It does
        /// nothing when Executed is true. It returns true whether or not an error was reported, so
        /// callers cannot use the result to detect failure. The OnError handler receives both
        /// CurrentState and PriorState.
        /// </summary>
        private bool DetectError(string method, params object[] paramArray)
        {
            if (CurrentState.Executed == false)
            {
                if (OnError != null)
                {
                    OnError(this, method, CurrentState, PriorState);
                }
                else
                {
                    GenerateError(method, 4, null, CurrentState.Dump("\r\n"));
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true for a valid object. For an object marked deleted, it raises OnDeleted and
        /// returns true only if the handler cleared obj.Deleted, meaning it restored or replaced
        /// the object. Without a handler, it reports the object's state, the current state and the
        /// object itself through GenerateError and returns false. An object that is neither valid
        /// nor deleted also gives false.
        /// </summary>
        private bool DetectDeleted(string method, BaseObjects obj)
        {
            if (BaseObjects.IsValid(obj) == true)
            {
                return true;
            }
            else if (BaseObjects.IsDeleted(obj) == true)
            {
                if (OnDeleted != null)
                {
                    OnDeleted(this, method, obj.ObjectState, CurrentState, obj);
                    if (obj.Deleted.HasValue == false)
                    {
                        return true;
                    }
                }
                else
                {
                    GenerateError(method, 4, null, obj.ObjectState.Dump("\r\n"), CurrentState.Dump("\r\n"), obj.Dump("\r\n"));
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a database of the METADB schema type through the shared Database.Create. mode
        /// and creationInfo are passed through unchanged, and metaRoot is passed as the last
        /// argument.
        /// </summary>
        public new static object Create(int mode, ConnectionInfo creationInfo, string metaRoot)
        {
            return Database.Create(mode, WCSchemaType.METADB, creationInfo, metaRoot);
        }

        public new static object CleanDatabase(int mode, ConnectionInfo deletionInfo)
        {
            throw new NotImplementedException("Method not yet implemented for this database type!");
        }

        /// <summary>
        /// Init, both UpdateSchema overloads and UpdateData all target the METADB schema with
        /// Connector.Connector.InformationEx. They differ only in the mode flags passed and the
        /// Database routine called.
        /// </summary>
        public object Init()
        {
            return Database.Init(16 | 0, WCSchemaType.METADB, Connector.Connector.InformationEx);
        }

        public object UpdateSchema()
        {
            return Database.UpdateSchema(4 | 0, WCSchemaType.METADB, Connector.Connector.InformationEx);
        }

        public object UpdateData()
        {
            return Database.UpdateData(32 | 0, WCSchemaType.METADB, Connector.Connector.InformationEx);
        }

        /// <summary>
        /// This overload calls FastUpdateSchema instead of UpdateSchema and passes the caller's
        /// currentVersion along. The mode flags are the same as the parameterless overload.
        /// </summary>
        public object UpdateSchema(string currentVersion)
        {
            return Database.FastUpdateSchema(4 | 0, WCSchemaType.METADB, Connector.Connector.InformationEx, currentVersion);
        }

        /// <summary>
        /// Passes this instance to the shared integrity check together with
        /// Connector.Connector.Information, not InformationEx. The result text comes back through
        /// message. throwError and checkForeignKeys are passed through unchanged, and both default
        /// to true.
        /// </summary>
        public bool CheckDbIntegrity(out string message, bool throwError = true, bool checkForeignKeys = true)
        {
            return Database.CheckDbIntegrity(Connector.Connector.Information, this, out message, throwError, checkForeignKeys);
        }

        /// <summary>
        /// Follows the same query pattern as SelectCB's targets. The static Rehabilitation helper
        /// runs the query against m_entity, and on success CurrentState records the row count. On
        /// an exception, retVal stays null, CurrentState holds the exception, and DetectError
        /// reports it before null is returned.
        /// </summary>
        public REHABILITATION[] REHABILITATIONS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            REHABILITATION[] retVal = null;

            try
            {
                retVal = Rehabilitation.REHABILITATIONS(m_entity, criteria, orderBy, skip, take);
                // retVal.Length is read inside the try, so a null array from the helper also ends
                // up as an error state rather than escaping to the caller.
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }

            DetectError("REHABILITATIONS()", criteria, orderBy, skip, take);

            return retVal; 
        }

        /// <summary>
        /// Wraps the entity found by primary key in a Rehabilitation. CurrentState is taken from
        /// the wrapper's own ObjectState, so DetectError reports the wrapper's status. If the
        /// lookup or the wrapping throws, null is returned and the exception is reported.
        /// </summary>
        public Rehabilitation FindRehabilitationByPK(Guid pk)
        {
            Rehabilitation retVal = null;

            try
            {
                retVal = new Rehabilitation(Rehabilitation.FindByPK(m_entity, pk));
                CurrentState = retVal.ObjectState;
                // Installing callbacks here lets the returned object use SelectCB, FindCB, NewCB
                // and DeleteCB for its related data.
                InstallCallBacks(retVal);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }

            DetectError("FindRehabilitationByPK()", pk);

            return retVal;
        }

        /// <summary>
        /// Same wrap, state and callback steps as FindRehabilitationByPK, but the entity is located
        /// by the four strings baseType, custType, country and language instead of by key.
        /// </summary>
        public Rehabilitation FindRehabByRehab(string baseType, string custType, string country, string language)
        {
            Rehabilitation retVal = null;

            try
            {
                retVal = new Rehabilitation(Rehabilitation.FindByRehab(m_entity, baseType, custType, country, language));
                CurrentState = retVal.ObjectState;
                InstallCallBacks(retVal);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }

            DetectError("FindRehabByRehab()", baseType, custType, country, language);

            return retVal;
        }

        /// <summary>
        /// Wraps an entity the caller already holds, without a lookup. The state and callback
        /// handling match the Find methods above.
        /// </summary>
        public Rehabilitation NewRehabilitation(REHABILITATION obj)
        {
            Rehabilitation retVal = null;

            try
            {
                retVal = new Rehabilitation(obj);
                CurrentState = retVal.ObjectState;
                InstallCallBacks(retVal);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }

            DetectError("NewRehabilitation()", obj);

            return retVal;
        }

        /// <summary>
        /// Another name for NewRehabilitation, with the same wrapping, state and error reporting.
        /// </summary>
        public Rehabilitation Cast(REHABILITATION obj)
        {
            return NewRehabilitation(obj);
        }

        /// <summary>
        /// Same query pattern as REHABILITATIONS, for attribute rows through the static RehabAttr
        /// helper. It returns null and reports the error when the query throws.
        /// </summary>
        public REHABATTR[] REHABATTRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            REHABATTR[] retVal = null;

            try
            {
                retVal = RehabAttr.REHABATTRS(m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, retVal.Length);
            }
            catch (Exception e)
            {
                CurrentState = new ObjectState(e);
            }

            DetectError("REHABATTRS()", criteria, orderBy, skip, take);

            return retVal;
        }
    }
}
