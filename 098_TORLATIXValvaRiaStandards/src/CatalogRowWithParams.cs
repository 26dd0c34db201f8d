/*
 * Base class for catalog rows that have parameters. Assignment rows in PARAMX point to this row
 * through the column named by ParamX_FK and to a PARAM definition through PX_Param_FK. Params
 * finds the assignments, then copies each definition's values into its assignment row, so callers
 * get complete Param rows. Both steps go through a given Catalog's lookup methods when one is
 * passed, or else through the tables of this row's DataSet.
 */
using System;
using TORLATIX.Core;
using System.Data;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Standards
{
    public abstract class CatalogRowWithParams: CatalogRow
    {
        public CatalogRowWithParams(DataRowBuilder builder) : base(builder)
        { }

        #region relevant for managing parameters ...
        /// <summary>
        /// Name of the PARAMX column that holds this row's key.
        /// </summary>
        public abstract string ParamX_FK { get; }

		protected Param[] getParamByFK(Catalog catalog)
		{
            // identify parameter assignment by foreign key
            string fieldName = ParamX_FK;
            Guid key = Key;
            return catalog.ParamX_KeyField_is(fieldName, key);
        }
        protected Param[] getParamByFK()
        {
            // identify parameter assignment by foreign key
            string fieldName = ParamX_FK;
            Guid key = Key;
            // Unlike keyField_is, assignment rows with a null link are skipped rather than
            // throwing.
            List<Func<DataRow, bool>> whereList = new List<Func<DataRow,bool>>() {
                                        delegate(DataRow datarow) {return !datarow.IsNull(fieldName) && datarow.Field<Guid>(fieldName) == key;} };
            return Filter_and_Sort<Param>(Table.DataSet.Tables["PARAMX"], whereList);
        }
        public Param[] Params(Catalog catalog = null)
		{
            Param[] result = (catalog != null) ? getParamByFK(catalog) : getParamByFK();
            try {
                for (int idx = 0; idx < result.Length; idx++)
                {
                    // Throws if an assignment has no PX_Param_FK.
                    Guid key = result[idx].Field<Guid>("PX_Param_FK");
                    Param param;
                    if (catalog != null) {
                        Param[] found = catalog.Param_KeyField_is("PARAM_PK", key);
                        param = (found.Length > 0) ? found[0] : null;
                    }
                    else {
                        param = Filter_GetFirst<Param>(Table.DataSet.Tables["PARAM"], delegate(DataRow row)
                        {
                            return (row.Field<Guid>("PARAM_PK") == key);
                        });
                    }
                    // Assignments whose definition is not found keep their own values.
                    if (param != null) {
                        // Saved so that rows the caller had already changed keep their pending
                        // changes.
                        DataRowState previousState = result[idx].RowState;
                        result[idx].BeginEdit();
                        result[idx].Param_FK = param.Field<Guid>("PARAM_PK");
                        result[idx].Catalog_FK = param.Field<Guid>("PARAM_Catalog_FK");
                        result[idx].Param_ID = param["PARAM_ID"].ToString();
                        result[idx].DataType = param["PARAM_DataType"].ToString();
                        result[idx].Placeholder = param["PARAM_Placeholder"].ToString();
                        result[idx].Caption = param["PARAM_Caption"].ToString();
                        result[idx].Prefix = param["PARAM_Prefix"].ToString();
                        result[idx].Unit = param["PARAM_Unit"].ToString();
                        result[idx].Suffix = param["PARAM_Suffix"].ToString();
                        result[idx].TypeFlags = param["PARAM_TypeFlags"].ToLong(); 
                        result[idx].SortOrder = param["PARAM_SortOrder"].ToInt();
                        result[idx].EndEdit();
                        // AcceptChanges commits the copied values, so assignment rows without pending
                        // changes do not show as modified and are not written back as changes.
                        if (previousState == DataRowState.Unchanged)
                            result[idx].AcceptChanges();
                    }
                }
                return result;
			}
            catch (Exception) {
                // CancelEdit affects only a row still being edited, so rows completed before the
                // failure keep the copied values. The exception is then rethrown.
                foreach (Param row in result)
                    row.CancelEdit();
                throw;
            }
            return new Param[] { };
        }   // Params

        /// <summary>
        /// Retrieve a sorted set of parameters.
        /// </summary>
        public Param[] Params(CatalogSortOrder order, Catalog catalog = null)
        {
            // Same as calling Params(catalog), because that overload also treats null as no
            // catalog.
            Param[] result = (catalog != null) ? Params(catalog) : Params();

            // Zero or one result needs no sorting.
            if (result.Length > 1)  {
                switch (order) {
                    case CatalogSortOrder.ByCode:
                        // Culture-sensitive comparison; a null Placeholder on the left side throws
                        // NullReferenceException.
                        Array.Sort(result, delegate(Param param1, Param param2) { return param1.Placeholder.CompareTo(param2.Placeholder);});
                        break;
                    case CatalogSortOrder.ByItem:
                        Array.Sort(result, delegate(Param param1, Param param2) { return param1.Caption.CompareTo(param2.Caption);});
                        break;
                    default:
                        // Uses the default comparer for Param, so Sort throws
                        // InvalidOperationException if Param is not comparable.
                        Array.Sort<Param>(result);
                        break;
                }
            }
            return result;
        }
        #endregion
    }
}
