/*
 * Exposes catalog operations for parameter types, data array types, column types and ClX records
 * as service methods, each a thin wrapper over constructors and static methods of those business
 * types and the BaseObjects helper, working against the class's m_entity context. Every method
 * follows the same path: Trace records an operation key with the arguments, the work runs in a try
 * block, a caught exception goes to Error and is turned into a returned object or ObjectState
 * built from it, and Close runs in finally with the same key. Insert, update and delete methods
 * also pass their result by reference to Save inside finally, before Close. Failures therefore
 * reach callers as return values, not thrown exceptions.
 */
namespace TORLATIX.ValvaRia.DataService
{
    using System;
    using TORLATIX.Core_VX;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
    using System.ServiceModel;
    using System.Data.Entity.Core.Objects;
    using System.Runtime.CompilerServices;
    
    public sealed partial class CatalogService : ICatalogService
    {
        #region Methods
        /// <summary>
        /// Builds an unsaved ParamType from a type flag and description without touching m_entity,
        /// so nothing is persisted until the object is passed to InsertParamType. NoInlining keeps
        /// each of these methods as its own stack frame, which applies to every method in this
        /// file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamType NewParamType1(int typeFlag, string description)
        {
            // The trace key is a concatenation of a catalog constant and an operation constant;
            // the same key is reused for Error and Close so the three calls can be matched. The
            // operation part here is ICatalogs.NEW, while the other New methods in this file use
            // ICommon.NEW, so their keys can differ.
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), new object[] {
                        typeFlag,
                        description});
            // Starts as null, but every path through try or catch assigns it before the return, so
            // callers receive a ParamType on both success and failure.
            ParamType paramType = null;
            try
            {
                paramType = new ParamType(typeFlag, description);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), e);
                // The failure is returned as a ParamType built from the exception, so a caller
                // must inspect the returned object instead of catching; the exception is not
                // rethrown.
                paramType = new ParamType(e);
            }
            finally
            {
                // Runs after both the success and the failure path; the second argument is false
                // in every call in this file.
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), false);
            }
            return paramType;
        }
        
        /// <summary>
        /// Wraps an existing PT value in a ParamType through its PT constructor, with the same
        /// trace, error and close handling as NewParamType1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamType NewParamType2(PT _object)
        {
            // The trace array holds the single argument, so what gets logged depends on how Trace
            // renders a PT.
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), new object[] {
                        _object});
            ParamType paramType = null;
            try
            {
                paramType = new ParamType(_object);
            }
            catch (global::System.Exception ex)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), ex);
                // The exception variable is named ex here but is handled as in the other New
                // methods.
                paramType = new ParamType(ex);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), false);
            }
            return paramType;
        }
        
        /// <summary>
        /// Returns the stored ParamType for catalog and typeFlag when seekFirst is true and the
        /// lookup gives a valid object; otherwise builds a new, unsaved one. For example, with
        /// seekFirst true and no match, the result is new ParamType(typeFlag, description); with
        /// seekFirst false the lookup is skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamType NewParamType3(global::System.Guid catalog, int typeFlag, string description, bool seekFirst)
        {
            // Logs all four arguments, including seekFirst, so the trace shows whether a lookup
            // was requested.
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), new object[] {
                        catalog, 
                        typeFlag, 
                        description,
                        seekFirst});
            ParamType paramType = null;
            try
            {
                // The lookup result is wrapped in a ParamType whether or not a row was found, so
                // the validity check below, not a null test, decides whether it is used.
                if (seekFirst) paramType = new ParamType (ParamType.FindByCatalogAndTypeFlag (m_entity, catalog, typeFlag));
                // When seekFirst is false paramType is still null here, so creating a new object
                // in that case relies on IsValid treating null as not valid.
                if (!BaseObjects.IsValid(paramType))
                {
                        // The new object gets only typeFlag and description; catalog is used only
                        // by the lookup and is not passed to this constructor.
                        paramType = new ParamType (typeFlag, description);
                }
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), e);
                // A failure in either the lookup or the constructor ends here, so the caller
                // cannot tell from the outcome alone which step threw.
                paramType = new ParamType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Data.BalCatalogs.ICatalogs.NEW), false);
            }
            return paramType;
        }
        
        /// <summary>
        /// Adds a ParamType through the generic BaseObjects.Insert against m_entity and returns the
        /// ObjectState it reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertParamType(ParamType paramType)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.SET), new object[] {
                        paramType});
            ObjectState result = null;
            try
            {
                // The insert goes through the shared helper rather than a ParamType method, unlike
                // deletion, which uses ParamType.Delete.
                result = BaseObjects.Insert(m_entity, paramType);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.SET), e);
                // On failure the ObjectState wraps the exception, and it still flows into Save
                // below.
                result = new ObjectState(e);
            }
            finally
            {
                // Save runs in finally after either outcome, so it also receives the error
                // ObjectState; because it takes result by reference it can replace it, and the
                // return statement after the finally block returns whatever Save leaves there.
                // Save must precede Close, which ends the traced operation.
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.SET), false);
            }
            return result;
        }
        
        /// <summary>
        /// Applies changes to an existing ParamType through BaseObjects.Update and goes through the
        /// same Save and Close sequence as InsertParamType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateParamType(ParamType paramType)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.UPD), new object[] {
                        paramType});
            ObjectState result = null;
            try
            {
                result = BaseObjects.Update(m_entity, paramType);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.UPD), e);
                // An exception from Update becomes the returned ObjectState, which Save then sees
                // as well.
                result = new ObjectState(e);
            }
            finally
            {
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.UPD), false);
            }
            return result;
        }
        
        /// <summary>
        /// Deletes a ParamType through ParamType.Delete, forwarding the undo point, user,
        /// workstation and options unchanged, and then saves as the insert and update methods do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteParamType(ParamType paramType, global::System.DateTime undoPoint, string user, string workstation, int options)
        {
            // All five arguments are traced in parameter order, so the log records who asked for
            // the delete and from which workstation.
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.DEL), new object[] {
                        paramType,
                        undoPoint,
                        user,
                        workstation,
                        options});
            ObjectState result = null;
            try
            {
                // The trailing argument is always null in this call; the other four extra values
                // pass straight through from the caller.
                result = ParamType.Delete(m_entity, paramType, undoPoint, user, workstation, options, null);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.DEL), e);
                result = new ObjectState(e);
            }
            finally
            {
                // As in the other write methods, Save runs even when the delete threw.
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.PARAMTYPE + global::TORLATIX.Core_VX.ICommon.DEL), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns one page of data array types: criteria and orderBy are passed through to the
        /// static query along with skip and take. For example, skip 20 and take 10 asks for the
        /// third page of ten; the whole query result is wrapped in one DataArrayType instance
        /// rather than returned as a collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataArrayType DATAARRAYTYPES(string criteria, string orderBy, int skip, int take)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.LST), new object[] {
                        criteria,
                        orderBy,
                        skip,
                        take});
            DataArrayType dataArrayType = null;
            try
            {
                // The query and the wrapping constructor share one try block, so a bad criteria or
                // orderBy string produces a DataArrayType built from the exception instead of a
                // thrown error.
                dataArrayType = new DataArrayType(DataArrayType.DATAARRAYTYPES(m_entity, criteria, orderBy, skip, take));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.LST), e);
                dataArrayType = new DataArrayType(e);
            }
            finally
            {
                // List methods read only and never call Save before Close.
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.LST), false);
            }
            return dataArrayType;
        }
        
        /// <summary>
        /// Looks up one data array type by primary key and wraps the result; a missing row still
        /// yields a DataArrayType, so callers test it with BaseObjects.IsValid as NewDataArrayType3
        /// does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataArrayType FindDataArrayTypeByPK(global::System.Guid pk)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.FND), new object[] {
                        pk});
            DataArrayType dataArrayType = null;
            try
            {
                // The static FindByPK runs against m_entity and its result goes directly into the
                // wrapping constructor.
                dataArrayType = new DataArrayType(DataArrayType.FindByPK(m_entity, pk));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.FND), e);
                dataArrayType = new DataArrayType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.FND), false);
            }
            return dataArrayType;
        }
        
        /// <summary>
        /// Looks up a data array type by profile and type, the same pair NewDataArrayType3 uses
        /// when seekFirst is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataArrayType FindDataArrayTypeByProfileAndType(global::System.Guid profile, int type)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.FND), new object[] {
                        profile,
                        type});
            DataArrayType dataArrayType = null;
            try
            {
                // The result is wrapped whether or not a match exists, as in
                // FindDataArrayTypeByPK.
                dataArrayType = new DataArrayType(DataArrayType.FindByProfileAndType(m_entity, profile, type));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.FND), e);
                dataArrayType = new DataArrayType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.FND), false);
            }
            return dataArrayType;
        }
        
        /// <summary>
        /// Builds an unsaved DataArrayType from type and description; persistence needs a later
        /// call to InsertDataArrayType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataArrayType NewDataArrayType1(int type, string description)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), new object[] {
                        type,
                        description});
            DataArrayType dataArrayType = null;
            try
            {
                // No lookup is made, so calling this twice with the same values gives two separate
                // objects that could both be inserted.
                dataArrayType = new DataArrayType(type, description);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), e);
                dataArrayType = new DataArrayType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), false);
            }
            return dataArrayType;
        }
        
        /// <summary>
        /// Wraps an existing DAT value in a DataArrayType through its DAT constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataArrayType NewDataArrayType2(DAT _object)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), new object[] {
                        _object});
            DataArrayType dataArrayType = null;
            try
            {
                // Any exception from the DAT constructor is returned as a DataArrayType built from
                // it.
                dataArrayType = new DataArrayType(_object);
            }
            catch (global::System.Exception ex)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), ex);
                dataArrayType = new DataArrayType(ex);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), false);
            }
            return dataArrayType;
        }
        
        /// <summary>
        /// Same find-or-create flow as NewParamType3, keyed by profile and type: a valid match from
        /// FindByProfileAndType is returned, otherwise a new unsaved object is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataArrayType NewDataArrayType3(global::System.Guid profile, int type, string description, bool seekFirst)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), new object[] {
                        profile, 
                        type, 
                        description,
                        seekFirst});
            DataArrayType dataArrayType = null;
            try
            {
                // The lookup runs only when seekFirst is true; its wrapped result may represent no
                // match.
                if (seekFirst) dataArrayType = new DataArrayType(DataArrayType.FindByProfileAndType(m_entity, profile, type));
                // Null when seekFirst is false, so the new object is built then only if IsValid
                // reports null as not valid.
                if (!BaseObjects.IsValid(dataArrayType))
                {
                    // profile is not passed to the constructor, so a newly built object carries
                    // only type and description.
                    dataArrayType = new DataArrayType(type, description);
                }
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), e);
                dataArrayType = new DataArrayType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.NEW), false);
            }
            return dataArrayType;
        }
        
        /// <summary>
        /// Inserts a DataArrayType through BaseObjects.Insert, then runs Save and Close in finally
        /// as InsertParamType does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertDataArrayType(DataArrayType dataArrayType)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.SET), new object[] {
                        dataArrayType});
            ObjectState result = null;
            try
            {
                // Uses the same generic helper as the other insert methods, so insert behaviour is
                // shared across all three types.
                result = BaseObjects.Insert(m_entity, dataArrayType);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.SET), e);
                result = new ObjectState(e);
            }
            finally
            {
                // Save can replace result through the reference, so the returned ObjectState
                // reflects the outcome after Save has run.
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.SET), false);
            }
            return result;
        }
        
        /// <summary>
        /// Updates a DataArrayType through BaseObjects.Update and saves in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateDataArrayType(DataArrayType dataArrayType)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.UPD), new object[] {
                        dataArrayType});
            ObjectState result = null;
            try
            {
                // The ObjectState from Update is what Save receives on success.
                result = BaseObjects.Update(m_entity, dataArrayType);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.UPD), e);
                result = new ObjectState(e);
            }
            finally
            {
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.UPD), false);
            }
            return result;
        }
        
        /// <summary>
        /// Deletes a DataArrayType through its own static Delete, forwarding undo point, user,
        /// workstation and options, then saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteDataArrayType(DataArrayType dataArrayType, global::System.DateTime undoPoint, string user, string workstation, int options)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.DEL), new object[] {
                        dataArrayType,
                        undoPoint,
                        user,
                        workstation,
                        options});
            ObjectState result = null;
            try
            {
                // The final argument is null here, as in the other delete methods.
                result = DataArrayType.Delete(m_entity, dataArrayType, undoPoint, user, workstation, options, null);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.DEL), e);
                result = new ObjectState(e);
            }
            finally
            {
                // Runs after success or failure, like every Save call in this file.
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.DATAARRAYTYPE + global::TORLATIX.Core_VX.ICommon.DEL), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns one page of column types filtered by criteria and ordered by orderBy, wrapped in
        /// a single ColumnType, as DATAARRAYTYPES does for data array types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnType COLUMNTYPES(string criteria, string orderBy, int skip, int take)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.LST), new object[] {
                        criteria,
                        orderBy,
                        skip,
                        take});
            ColumnType columnType = null;
            try
            {
                // skip and take go straight to the static query; this method neither checks nor
                // adjusts them.
                columnType = new ColumnType(ColumnType.COLUMNTYPES(m_entity, criteria, orderBy, skip, take));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.LST), e);
                columnType = new ColumnType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.LST), false);
            }
            return columnType;
        }
        
        /// <summary>
        /// Finds a column type by primary key; a failed lookup is reported through the returned
        /// ColumnType, not a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnType FindColumnTypeByPK(global::System.Guid pk)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.FND), new object[] {
                        pk});
            ColumnType columnType = null;
            try
            {
                // The static FindByPK result is wrapped as is, whether or not it found a row.
                columnType = new ColumnType(ColumnType.FindByPK(m_entity, pk));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.FND), e);
                columnType = new ColumnType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.FND), false);
            }
            return columnType;
        }
        
        /// <summary>
        /// Finds a column type by profile and type, the lookup NewColumnType3 uses before creating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnType FindColumnTypeByProfileAndType(global::System.Guid profile, int type)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.FND), new object[] {
                        profile,
                        type});
            ColumnType columnType = null;
            try
            {
                // Wrapped like the other find results; callers check validity on the returned
                // object.
                columnType = new ColumnType(ColumnType.FindByProfileAndType(m_entity, profile, type));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.FND), e);
                columnType = new ColumnType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.FND), false);
            }
            return columnType;
        }
        
        /// <summary>
        /// Builds an unsaved ColumnType from type and description; it is stored only through
        /// InsertColumnType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnType NewColumnType1(int type, string description)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), new object[] {
                        type,
                        description});
            ColumnType columnType = null;
            try
            {
                // The constructor makes no lookup, so duplicates are not detected here.
                columnType = new ColumnType(type, description);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), e);
                columnType = new ColumnType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), false);
            }
            return columnType;
        }
        
        /// <summary>
        /// Wraps an existing COLT value in a ColumnType through its COLT constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnType NewColumnType2(COLT _object)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), new object[] {
                        _object});
            ColumnType columnType = null;
            try
            {
                // An exception from this constructor becomes a ColumnType built from it, returned
                // to the caller.
                columnType = new ColumnType(_object);
            }
            catch (global::System.Exception ex)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), ex);
                columnType = new ColumnType(ex);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), false);
            }
            return columnType;
        }
        
        /// <summary>
        /// Find-or-create for column types: with seekFirst true a valid match by profile and type
        /// is returned, otherwise a new unsaved ColumnType is built from type and description.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnType NewColumnType3(global::System.Guid profile, int type, string description, bool seekFirst)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), new object[] {
                        profile, 
                        type, 
                        description,
                        seekFirst});
            ColumnType columnType = null;
            try
            {
                // Skipped when seekFirst is false, leaving columnType null for the check below.
                if (seekFirst) columnType = new ColumnType(ColumnType.FindByProfileAndType(m_entity, profile, type));
                // A lookup result that is not valid is discarded and replaced by a newly built
                // object.
                if (!BaseObjects.IsValid(columnType))
                {
                    // profile is used only for the lookup; the new object is built from type and
                    // description alone.
                    columnType = new ColumnType(type, description);
                }
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), e);
                // Errors from the lookup and the constructor share this one handler.
                columnType = new ColumnType(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.NEW), false);
            }
            return columnType;
        }
        
        /// <summary>
        /// Inserts a ColumnType through BaseObjects.Insert, with Save and Close in finally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertColumnType(ColumnType columnType)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.SET), new object[] {
                        columnType});
            ObjectState result = null;
            try
            {
                // Same generic insert path as the other two types.
                result = BaseObjects.Insert(m_entity, columnType);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.SET), e);
                result = new ObjectState(e);
            }
            finally
            {
                // Save sees the error ObjectState too when Insert threw.
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.SET), false);
            }
            return result;
        }
        
        /// <summary>
        /// Updates a ColumnType through BaseObjects.Update, then saves and closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateColumnType(ColumnType columnType)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.UPD), new object[] {
                        columnType});
            ObjectState result = null;
            try
            {
                // The ObjectState from Update is passed on to Save and then returned.
                result = BaseObjects.Update(m_entity, columnType);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.UPD), e);
                result = new ObjectState(e);
            }
            finally
            {
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.UPD), false);
            }
            return result;
        }
        
        /// <summary>
        /// Deletes a ColumnType through ColumnType.Delete, forwarding undo point, user, workstation
        /// and options, then saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteColumnType(ColumnType columnType, global::System.DateTime undoPoint, string user, string workstation, int options)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.DEL), new object[] {
                        columnType,
                        undoPoint,
                        user,
                        workstation,
                        options});
            ObjectState result = null;
            try
            {
                // The last argument is null, as in the other delete methods.
                result = ColumnType.Delete(m_entity, columnType, undoPoint, user, workstation, options, null);
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.DEL), e);
                result = new ObjectState(e);
            }
            finally
            {
                // Save runs regardless of the delete outcome, before Close.
                Save(ref result);
                
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.COLUMNTYPE + global::TORLATIX.Core_VX.ICommon.DEL), false);
            }
            return result;
        }
        
        /// <summary>
        /// Returns one page of ClX records filtered by criteria and ordered by orderBy, wrapped in
        /// one ClX object. Unlike the other three types, ClX has no create, insert, update or
        /// delete methods here, only list and find.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClX CLXS(string criteria, string orderBy, int skip, int take)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.LST), new object[] {
                        criteria,
                        orderBy,
                        skip,
                        take});
            ClX clX = null;
            try
            {
                // The static CLXS query takes the same five arguments as the other list methods.
                clX = new ClX(ClX.CLXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.LST), e);
                clX = new ClX(e);
            }
            finally
            {
                // A read-only call, so no Save before Close.
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.LST), false);
            }
            return clX;
        }
        
        /// <summary>
        /// Finds one ClX by primary key and wraps the result; a missing row or an exception is
        /// reported through the returned ClX.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClX FindClXByPK(global::System.Guid pk)
        {
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.FND), new object[] {
                        pk});
            ClX clX = null;
            try
            {
                // The result of FindByPK is wrapped without a validity check; callers test it
                // themselves.
                clX = new ClX(ClX.FindByPK(m_entity, pk));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.FND), e);
                clX = new ClX(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.FND), false);
            }
            return clX;
        }
        
        /// <summary>
        /// Finds the ClX that links a given column and list, both identified by Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClX FindClXByColumnAndList(global::System.Guid column, global::System.Guid list)
        {
            // Both Guids are traced in parameter order, column first.
            Trace((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.FND), new object[] {
                        column,
                        list});
            ClX clX = null;
            try
            {
                // The column and list values are passed to FindByColumnAndList in that order, and
                // a missing match still yields a wrapped ClX.
                clX = new ClX(ClX.FindByColumnAndList(m_entity, column, list));
            }
            catch (global::System.Exception e)
            {
                Error((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.FND), e);
                clX = new ClX(e);
            }
            finally
            {
                Close((global::TORLATIX.Data.BalCatalogs.ICatalogs.CLX + global::TORLATIX.Core_VX.ICommon.FND), false);
            }
            return clX;
        }
        #endregion
    }
}
