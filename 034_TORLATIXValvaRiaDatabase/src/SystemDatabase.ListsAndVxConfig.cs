using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Database
{
    public partial class SystemDatabase : Database, IDisposable
    {
        #region Public Interface Methods

        // *****************************************************************************
        // Procedure:           GetWorkingList()
        // Created:             05.09.2012
        // Returns the items of the named list from the user lists. If none are found for
        // the variant, the list without variant is used, then the system lists.
        // *****************************************************************************
        public USRLIST[] GetWorkingList(string listName, UserDatabase userDatabase, Guid? variant = null)
        {
            // Starts as an empty array rather than null, so the length checks below work when
            // userDatabase is null. Any query that throws leaves this empty array in place, so a
            // failed lookup returns an empty array rather than null.
            USRLIST[] lst = new  USRLIST[] { };
            SYSLIST[] sys_Lst = null;
            // Single quotes are doubled so the name can sit inside the quoted literal built below,
            // e.g. Joint's becomes Joint''s. A null name stays null and concatenates as an empty
            // string, so the query then compares LIST_Name with ''.
            string safeName = listName == null ? null : listName.Replace("'", "''");

            // Rows must match the name and, if a variant is given, that exact variant. Without a
            // variant, only rows whose variant reference is null qualify, so variant-specific rows
            // are never returned for a plain name.
            string criteria = "(" + ESQL.EqualSTRING("LIST_Name") + " '" + safeName + "')";
            if (variant != null)
                criteria += " AND (" + ESQL.EqualGUID("LIST_Variant_REF") + " '" + variant + "')";
            else
                criteria += " AND (T0.LIST_Variant_REF Is null)";

            // This is the fallback filter: same name, no variant. It differs from criteria only
            // when a variant is supplied. With a variant set, criteria needs LIST_Variant_REF
            // equal to that GUID, while this filter needs it to be null.
            string listCriteria = "(" + ESQL.EqualSTRING("LIST_Name") + " '" + safeName + "')";
            listCriteria += " AND (T0.LIST_Variant_REF Is null)";
            try
            {
                if (userDatabase != null)
                {
                    // User lists take precedence over system lists and are read in LIST_SortOrder
                    // order.
                    lst = userDatabase.USRLISTS(criteria, "T0.LIST_SortOrder");
                    // The variant-less retry runs only when a variant was asked for. Without one,
                    // criteria already selects the variant-less rows, and a retry would repeat the
                    // same query.
                    if (lst.Length == 0 && variant != null)
                    {
                        lst = userDatabase.USRLISTS(listCriteria, "T0.LIST_SortOrder");
                    }
                }
                // The system lists are consulted only when the user side produced nothing, which
                // includes the case where no user database was given. The full order is: user list
                // for the variant, user list without variant, system list for the variant, system
                // list without variant. The first non-empty result wins, and later sources are
                // never merged into it.
                if (lst.Length == 0)
                {
                    sys_Lst = SYSLISTS(criteria, "T0.LIST_SortOrder");
                    if (sys_Lst.Length == 0 && variant != null)
                    {
                        sys_Lst = SYSLISTS(listCriteria, "T0.LIST_SortOrder");
                    }
                    // System rows are copied into USRLIST objects so callers always receive one
                    // type, whatever the source. Only these seven fields are carried over; any
                    // other USRLIST property keeps its default value. Select keeps the
                    // LIST_SortOrder order from the query.
                    lst = sys_Lst.Select(rs => new USRLIST
                    {
                        LIST_PK = rs.LIST_PK,
                        LIST_Name = rs.LIST_Name,
                        LIST_Item = rs.LIST_Item,
                        LIST_Caption = rs.LIST_Caption,
                        LIST_Internal = rs.LIST_Internal,
                        LIST_Color = rs.LIST_Color,
                        LIST_Icon_ID = rs.LIST_Icon_ID
                    }).ToArray();
                }
                // Success is recorded with the item count. An empty result is still a success,
                // with count 0.
                CurrentState = new ObjectState(true, lst.Length);
            }
            catch (Exception ex)
            {
                // Every assignment to lst that can throw happens while lst is still empty, so the
                // caller receives an empty array here, not null.
                CurrentState = new ObjectState(ex);
            }
            // Runs on both the success and the failure path, after CurrentState has been set. It
            // receives listName and userDatabase, not the built criteria.
            DetectError("GetWorkingList()", listName, userDatabase);
            return lst;
        }

        /// <summary>
        /// Returns an array with item types from all records on or from the SYSLISTS table matching
        /// the supplied search criteria that are distinct.
        /// Empty strings are excluded
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <param name="emptyItem"></param>
        /// <returns></returns>
        public string[] SysListItemTypes
                   (
                     string criteria = "",
                     string orderBy = "",
                     int skip = 0,
                     int take = 0,
                     bool emptyItem = false
                   )
        {
            string[] ret = null;

            try
            {
                // If the query throws, ret stays null. Callers then get null rather than an empty
                // array, unlike GetWorkingList. emptyItem is passed through to the query
                // unchanged.
                ret = SysListItem.SysListTypes(m_entity,
                                                    criteria,
                                                    orderBy,
                                                    skip,
                                                    take,
                                                    emptyItem);
                // Reading ret.Length also covers a null result: a null array from the query would
                // throw here and be recorded as a failure instead of a success.
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            // The query arguments are passed so that the call's context is available whether it
            // succeeded or failed.
            DetectError("SysListItemTypes()", criteria, orderBy, skip, take, emptyItem);
            return ret;
        }

        /// <summary>
        /// Finds a record on the SYSLISTS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public SysListItem FindSysListItemByPK(Guid pk)
        {
            SysListItem ret = null;

            try
            {
                ret = new SysListItem(SysListItem.FindByPK(m_entity, pk));
                // The state comes from the wrapper rather than from a count, so the outcome of
                // this call is whatever the wrapper records about the loaded row.
                CurrentState = ret.ObjectState;
                // Callbacks are installed only after the state is set. If the wrapper constructor
                // throws, null is returned and no callbacks are installed.
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysListItemByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Seeks the first record that matches the supplied criteria on or from the SYSLISTS table.
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="variant"></param>
        /// <param name="item"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public SysListItem FindSysListByNameAndVariantAndItemAndOrCaption
                (
                    string listName,
                    Guid? variant,
                    string item,
                    string caption)
        {
            SysListItem ret = null;

            try
            {
                // All four values are passed to the lookup as given, nulls included.
                ret = new SysListItem(SysListItem.FindByNameAndVariantAndItemAndOrCaption(
                                            m_entity,
                                            listName,
                                            variant,
                                            item,
                                            caption));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysListByNameAndVariantAndItemAndOrCaption()", listName, variant, item, caption);
            return ret;
        }

        /// <summary>
        /// Creates a new record in the SYSLISTS table with seek option.
        /// Creates a record with the supplied values in all relevant properties.
        /// Seeks the first record that matches the supplied search conditions
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="variant"></param>
        /// <param name="item"></param>
        /// <param name="caption"></param>
        /// <param name="seekFirst"></param>
        /// <returns></returns>
        public SysListItem NewSysListItem
                   (
                        string listName = "New List",
                        Guid? variant = null,
                        string item = null,
                        string caption = "New List Item",
                        bool seekFirst = false
                    )
        {
            SysListItem ret = null;

            try
            {
                if (seekFirst)
                {
                    // The seek uses the same four values that a new item would be created with,
                    // nulls included.
                    ret = new SysListItem(SysListItem.FindByNameAndVariantAndItemAndOrCaption(
                        m_entity,
                        listName,
                        variant,
                        item,
                        caption));
                }

                // Whether a sought record is kept or replaced by a new item rests entirely on
                // DetectDeleted. A new item is built whenever it returns false. When seekFirst is
                // false, DetectDeleted is called with a null ret.
                if (!DetectDeleted("NewSysListItem()", ret))
                {
                    // The new item takes the supplied values. Omitted arguments give the name "New
                    // List", the caption "New List Item", and a null variant and item.
                    ret = new SysListItem(listName, variant, item, caption);
                }

                // If any step throws, ret is returned as it stood at that point, which may be null
                // or a sought item without callbacks.
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysListItem()", listName, variant, item, caption, seekFirst);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the SYSLISTS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public SysListItem NewSysListItem(SYSLIST obj)
        {
            SysListItem ret = null;

            try
            {
                // The wrapper is built around the given entity. No lookup takes place in this
                // method, so obj is not checked against the table here.
                ret = new SysListItem(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSysListItem()", obj);
            return ret;
        }

        /// <summary>
        /// The Cast overloads differ only in parameter type, so the compiler picks the wrapper from
        /// the static type of the entity. Each one delegates to the matching New method, so state
        /// handling and error reporting are the same.
        /// </summary>
        public SysListItem Cast(SYSLIST obj)
        {
            return NewSysListItem(obj);
        }
        
        // *****************************************************************************
        // Procedure:           VXCFGS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXCFGS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXCFG[] VXCFGS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws. No empty array is substituted, so callers must
            // handle null.
            VXCFG[] ret = null;

            try
            {
                // criteria, orderBy, skip and take are forwarded unchanged. Any quoting inside
                // criteria is the caller's responsibility, unlike GetWorkingList, which escapes
                // its own list name.
                ret = VxConfig.VXCFGS(m_entity,
                                           criteria,
                                           orderBy,
                                           skip,
                                           take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXCFGS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXCFGS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxConfig FindVxConfigByPK(Guid pk)
        {
            VxConfig ret = null;

            try
            {
                ret = new VxConfig(VxConfig.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxConfigByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXCFGS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxConfig NewVxConfig(VXCFG obj)
        {
            VxConfig ret = null;

            try
            {
                ret = new VxConfig(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxConfig()", obj);
            return ret;
        }

        public VxConfig Cast(VXCFG obj)
        {
            return NewVxConfig(obj);
        }
        
        // *****************************************************************************
        // Procedure:           VXDTS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXDTS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXDT[] VXDTS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXDT[] ret = null;

            try
            {
                ret = VxDataType.VXDTS(m_entity,
                                           criteria,
                                           orderBy,
                                           skip,
                                           take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXDTS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXDTS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxDataType FindVxDataTypeByPK(Guid pk)
        {
            VxDataType ret = null;

            try
            {
                ret = new VxDataType(VxDataType.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxDataTypeByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXDTS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxDataType NewVxDataType(VXDT obj)
        {
            VxDataType ret = null;

            try
            {
                ret = new VxDataType(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxDataType()", obj);
            return ret;
        }

        public VxDataType Cast(VXDT obj)
        {
            return NewVxDataType(obj);
        }
        
        // *****************************************************************************
        // Procedure:           VXTABLES()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXTABLES table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXTABLE[] VXTABLES
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXTABLE[] ret = null;

            try
            {
                ret = VxTable.VXTABLES(m_entity,
                                           criteria,
                                           orderBy,
                                           skip,
                                           take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXTABLES()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXTABLES table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxTable FindVxTableByPK(Guid pk)
        {
            VxTable ret = null;

            try
            {
                ret = new VxTable(VxTable.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxTableByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXTABLES table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxTable NewVxTable(VXTABLE obj)
        {
            VxTable ret = null;

            try
            {
                ret = new VxTable(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxTable()", obj);
            return ret;
        }

        public VxTable Cast(VXTABLE obj)
        {
            return NewVxTable(obj);
        }
        
        // *****************************************************************************
        // Procedure:           <newable>VXCOLUMNS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXCOLUMNS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXCOLUMN[] VXCOLUMNS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXCOLUMN[] ret = null;

            try
            {
                // Unlike the other list queries in this class, this one calls the Ex variant of
                // the query.
                ret = VxColumn.VXCOLUMNSEx(m_entity,
                                           criteria,
                                           orderBy,
                                           skip,
                                           take);
                // As in the other list queries, a null result would throw on Length and be
                // recorded as a failure.
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXCOLUMNS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXCOLUMNS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxColumn FindVxColumnByPK(Guid pk)
        {
            VxColumn ret = null;

            try
            {
                ret = new VxColumn(VxColumn.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxColumnByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXCOLUMNS table by the table and columnName.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public VxColumn FindVxColumnByTableAndColumnName(Guid table, String columnName)
        {
            VxColumn ret = null;

            try
            {
                // table is a GUID key. columnName is passed to the lookup as given, null included.
                ret = new VxColumn(VxColumn.FindByTableAndColumnName(m_entity, table, columnName));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxColumnByTableAndColumnName()", table, columnName);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXCOLUMNS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxColumn NewVxColumn(VXCOLUMN obj)
        {
            VxColumn ret = null;

            try
            {
                ret = new VxColumn(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxColumn()", obj);
            return ret;
        }

        public VxColumn Cast(VXCOLUMN obj)
        {
            return NewVxColumn(obj);
        }
        
        // *****************************************************************************
        // Procedure:           VXCONSTRAINTS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXCONSTRAINTS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXCONSTRAINT[] VXCONSTRAINTS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXCONSTRAINT[] ret = null;

            try
            {
                ret = VxConstraint.VXCONSTRAINTS(m_entity,
                                                      criteria,
                                                      orderBy,
                                                      skip,
                                                      take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXCONSTRAINTS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXCONSTRAINTS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxConstraint FindVxConstraintByPK(Guid pk)
        {
            VxConstraint ret = null;

            try
            {
                ret = new VxConstraint(VxConstraint.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxConstraintByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXCONSTRAINTS table by the constraint name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public VxConstraint FindVxConstraintByName(String name)
        {
            VxConstraint ret = null;

            try
            {
                // name is passed to the lookup as given, null included.
                ret = new VxConstraint(VxConstraint.FindByName(m_entity, name));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxConstraintByName()", name);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXCONSTRAINTS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxConstraint NewVxConstraint(VXCONSTRAINT obj)
        {
            VxConstraint ret = null;

            try
            {
                ret = new VxConstraint(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxConstraint()", obj);
            return ret;
        }

        public VxConstraint Cast(VXCONSTRAINT obj)
        {
            return NewVxConstraint(obj);
        }
        
        // *****************************************************************************
        // Procedure:           VXSQLS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXSQLS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXSQL[] VXSQLS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXSQL[] ret = null;

            try
            {
                ret = VxSql.VXSQLS(m_entity,
                                        criteria,
                                        orderBy,
                                        skip,
                                        take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXSQLS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXSQLS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxSql FindVxSqlByPK(Guid pk)
        {
            VxSql ret = null;

            try
            {
                ret = new VxSql(VxSql.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxSqlByPK()", pk);
            return ret;
        }
        
        // *****************************************************************************
        // Procedure:           VXVERSIONS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXVERSIONS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXVERSION[] VXVERSIONS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXVERSION[] ret = null;

            try
            {
                ret = VxVersion.VXVERSIONS(m_entity,
                                                criteria,
                                                orderBy,
                                                skip,
                                                take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXVERSIONS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXVERSIONS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxVersion FindVxVersionByPK(Guid pk)
        {
            VxVersion ret = null;

            try
            {
                ret = new VxVersion(VxVersion.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxVersionByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXVERSIONS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxVersion NewVxVersion(VXVERSION obj)
        {
            VxVersion ret = null;

            try
            {
                ret = new VxVersion(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxVersion()", obj);
            return ret;
        }

        public VxVersion Cast(VXVERSION obj)
        {
            return NewVxVersion(obj);
        }
        
        // *****************************************************************************
        // Procedure:           VXBUILDS()
        // Created:             06.12.2013 12:38
        // Returns an array with the records matching the supplied search criteria on or from the VXBUILDS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public VXBUILD[] VXBUILDS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            VXBUILD[] ret = null;

            try
            {
                ret = VxBuild.VXBUILDS(m_entity,
                                           criteria,
                                           orderBy,
                                           skip,
                                           take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("VXBUILDS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXBUILDS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public VxBuild FindVxBuildByPK(Guid pk)
        {
            VxBuild ret = null;

            try
            {
                ret = new VxBuild(VxBuild.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxBuildByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Finds a record on the VXBUILDS table with the specified number.
        /// </summary>
        /// <param name="number"></param>
        public VxBuild FindVxBuildByNumber(int number)
        {
            VxBuild ret = null;

            try
            {
                // The lookup uses the number alone. The state recorded comes from the wrapper, as
                // with the key lookups.
                ret = new VxBuild(VxBuild.FindByNumber(m_entity, number));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindVxBuildByNumber()", number);
            return ret;
        }

        /// <summary>
        /// Creates a new record in the VXBUILDS table with seek option.
        /// Creates a record with the supplied values in all relevant properties.
        /// Seeks the first record that matches the supplied search conditions
        /// </summary>
        /// <param name="number"></param>
        /// <param name="date"></param>
        /// <param name="seekFirst"></param>
        /// <returns></returns>
        public VxBuild NewVxBuild
                   (
                        int number,
                        DateTime date,
                        bool seekFirst = false
                    )
        {
            VxBuild ret = null;

            try
            {
                if (seekFirst)
                {
                    // The seek uses the number only. A found build keeps its own stored date, and
                    // the supplied date is then ignored. For example, NewVxBuild(42, someDate,
                    // true) returns the existing build 42 with its stored date when IsValid
                    // accepts it.
                    ret = new VxBuild(VxBuild.FindByNumber(m_entity, number));
                }
                // This check uses BaseObjects.IsValid, unlike the DetectDeleted check in
                // NewSysListItem. When seekFirst is false, ret is still null at this point.
                if (!BaseObjects.IsValid(ret))
                {
                    // The new build takes the supplied number and date.
                    ret = new VxBuild(number, date);
                }
                // If any step throws, ret is returned as it stood at that point, which may be null
                // or a found build without callbacks.
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxBuild()", number, date, seekFirst);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the VXBUILD table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public VxBuild NewVxBuild(VXBUILD obj)
        {
            VxBuild ret = null;

            try
            {
                ret = new VxBuild(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewVxBuild()", obj);
            return ret;
        }

        /// <summary>
        /// Delegates to the entity overload of NewVxBuild, not the one that seeks by number, so no
        /// lookup takes place.
        /// </summary>
        public VxBuild Cast(VXBUILD obj)
        {
            return NewVxBuild(obj);
        }


        // *****************************************************************************
        // Procedure:           SYSTRASHS()
        // Created:             11.06.2014 10:38
        // Returns an array with the records matching the supplied search criteria on or from the SYSTRASHS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public SYSTRASH[] SYSTRASHS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            SYSTRASH[] ret = null;

            try
            {
                ret = SysTrash.SYSTRASHS(m_entity,
                                              criteria,
                                              orderBy,
                                              skip,
                                              take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSTRASHS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the SYSTRASHS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public SysTrash FindSystemTrashByPK(Guid pk)
        {
            SysTrash ret = null;

            try
            {
                ret = new SysTrash(SysTrash.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSystemTrashByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Finds a record on the SYSTRASHS table by the table directory and the record.
        /// </summary>
        /// <param name="tableDir"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public SysTrash FindSystemTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            SysTrash ret = null;

            try
            {
                // The lookup needs both the table directory key and the record key.
                ret = new SysTrash(SysTrash.FindSysTrashByTableDirAndRecord(m_entity, tableDir, record));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSystemTrashByTableDirAndRecord()", tableDir, record);
            return ret;
        }

        /// <summary>
        /// Instantiates the new record from an existing record in the SYSTRASHS table.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public SysTrash NewSystemTrash(SYSTRASH obj)
        {
            SysTrash ret = null;

            try
            {
                ret = new SysTrash(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewSystemTrash()", obj);
            return ret;
        }

        /// <summary>
        /// Delegates to NewSystemTrash, so state handling and error reporting match that method.
        /// </summary>
        public SysTrash Cast(SYSTRASH obj)
        {
            return NewSystemTrash(obj);
        }


        // *****************************************************************************
        // Procedure:           SYSLOGS()
        // Created:             05.10.2015 12:38
        // Returns an array with the records matching the supplied search criteria on or from the SYSLOGS table.
        // The values for the parameters will be passed to the underlying Server-Object.
        // *****************************************************************************
        public SYSLOG[] SYSLOGS
                   (
                        string criteria = "",
                        string orderBy = "",
                        int skip = 0,
                        int take = 0
                    )
        {
            // Stays null if the query throws, so callers must handle null.
            SYSLOG[] ret = null;

            try
            {
                ret = SysLog.SYSLOGS(m_entity,
                                          criteria,
                                          orderBy,
                                          skip,
                                          take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("SYSLOGS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Finds a record on the SYSLOGS table by the primary key.
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public SysLog FindSysLogByPK(Guid pk)
        {
            SysLog ret = null;

            try
            {
                ret = new SysLog(SysLog.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindSysLogByPK()", pk);
            return ret;
        }

        #endregion
    }
}
