/*
 * Builds and runs an SQL UPDATE that nulls stored shape columns, narrowed by conditions that each
 * subclass supplies. ClearCoordinates calls the subclass's PrepareConditions to fill _conditions,
 * and AddConditionsToStatemnet appends them to BaseSql so the result runs as one store command.
 * Row ids come first from the form's multi-selection and otherwise from the active filter. Null
 * ids add no id condition, so the update covers every row the other conditions allow. IsClearable
 * runs IsClearableSql on its own and uses none of these conditions.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia;
using static TORLATIX.ValvaRia.WCProject;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal abstract class BaseClearCoordinateHandler
    {
        protected VXFilterQueryDefinition _filterQuery;
        protected List<Guid> _ids;
        protected string _tableName;
        /// <summary>
        /// Only PrepareConditions fills this list and nothing clears it; the service creates a new
        /// handler for each clear.
        /// </summary>
        protected List<string> _conditions = new List<string>();

        protected TORLATIX.App.ValvaRia.VX.FormBase _form;

        protected abstract string BaseSql { get; }
        protected abstract string IsClearableSql { get; }
        protected abstract string FilteringColumn { get; }
        private UserDatabase _database => WCProject.CurrentProject.UserDatabase;

        protected VxFilter VxFilter => VxFilterProvider.VxFilter as VxFilter;

        public virtual void ClearCoordinates()
        {
            // Conditions must be prepared before the statement is built, since
            // AddConditionsToStatemnet reads _conditions.
            PrepareConditions();
            var sql = AddConditionsToStatemnet(BaseSql);

            _database.Entity.ExecuteStoreCommand(sql);
        }

        public virtual bool IsClearable() 
        {
            int count = _database.Entity.ExecuteStoreQuery<int>(IsClearableSql).FirstOrDefault();
            return count > 0;
        }

        protected string AddConditionsToStatemnet(string sql)
        {
            StringBuilder stringBuilder = new StringBuilder(sql);
            // True until the first non-empty condition is written, so that condition gets WHERE
            // and later ones get AND. Example: conditions "", "A", "B" give BaseSql + " WHERE A
            // AND B". If every condition is empty, the statement is returned unchanged.
            bool conditionAdded = true;
            for (int i = 0; i < _conditions.Count; i++)
            {
                if (!string.IsNullOrEmpty(_conditions[i]))
                {
                    if (conditionAdded)
                    {
                        stringBuilder.Append(" WHERE " + _conditions[i]);
                        conditionAdded = false;
                    }
                    else
                    {
                        stringBuilder.Append(" AND " + _conditions[i]);
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns empty for null ids, which drops the condition and widens the update; no ids
        /// give a condition that matches no rows.
        /// Example: two ids give "OBJ_PK IN ('a', 'b' )".
        /// </summary>
        protected string GetConditionFromIdsToClear(string column, List<Guid> ids)
        {
            if(ids == null)
            {
                return string.Empty;
            }
            if(ids.Count == 0)
            {
                return "1 = 0";
            }
            StringBuilder stringBuilder = new StringBuilder(column + " IN (");
            for (int i = 0; i < ids.Count; i++)
            {
                if(i != 0)
                {
                    stringBuilder.Append(", ");
                }
                // Each Guid is written in its default hyphenated text form inside single quotes.
                stringBuilder.Append($"'{ids[i]}'");
            }
            stringBuilder.Append(" )");
            return stringBuilder.ToString();
        }

        protected List<Guid> GetObjectsIdsToClear<T>()
        {
            var selectedObjectsIds = GetSelectedObjectIds();
            // An empty selection falls through to the filter, the same as no selection.
            if (selectedObjectsIds != null && selectedObjectsIds.Count() > 0)
            {
                return selectedObjectsIds;
            }
            return GetObjectsIdsToClearFromFilter<T>();
        }

        protected virtual List<Guid> GetObjectsIdsToClearFromFilter<T>()
        {
            var vxFilter = VxFilterProvider.VxFilter as VxFilter;
            // This null reaches GetConditionFromIdsToClear and adds no id condition, so with no
            // filter active the clear is not narrowed by id.
            if (_filterQuery?.Conditions == null && !vxFilter.IsAnyConnectedFilterActive())
            {
                return null;
            }
            return vxFilter.PrepareQuery<T>(_tableName, _filterQuery, null).ExecuteKeyQuery();
        }

        protected virtual List<Guid> GetSelectedObjectIds()
        {
            // A null form and an inactive multi-selection both give null, which hands the choice
            // to the filter.
            if (_form?.IsMultiSelectActive() != true)
            {
                return null;
            }
            return _form.CurrentMainObjectIds().ToList();
        }

        protected abstract void PrepareConditions();

    }
}
