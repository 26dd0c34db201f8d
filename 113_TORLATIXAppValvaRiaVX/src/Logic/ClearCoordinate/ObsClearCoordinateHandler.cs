/*
 * Nulls OBS_Shape_WKT in one observation table, NODOBS or SECOBS, choosing the filter and parent
 * form from the table and pipe type. Ids come from the observation control's multi-selection on
 * the parent form, else from the observation filter. For SECOBS an extra condition keeps only
 * observations whose inspection belongs to a section of the given type.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia;
using static TORLATIX.ValvaRia.WCProject;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class ObsClearCoordinateHandler : BaseClearCoordinateHandler
    {
        private string _type;

        protected override string BaseSql => $"UPDATE {_tableName} SET OBS_Shape_WKT = NULL";

        protected override string FilteringColumn { get => "OBS_PK"; }
        protected override string IsClearableSql => $"SELECT COUNT(1) FROM {_tableName} WHERE OBS_Shape_WKT IS NOT NULL";

        public ObsClearCoordinateHandler(string tableName, string pipeType = null)
        {
            _tableName = tableName;
            // NODOBS ignores pipeType. Otherwise "LAT" picks the lateral observation filter, and
            // any other value, null included, picks the section one.
            _filterQuery = tableName == "NODOBS" ? VxFilter.NodeObservationFilter : 
                pipeType == "LAT"? VxFilter.LateralObservationFilter : VxFilter.SectionObservationFilter;
            _type = pipeType;
            _form = GetObservationcontrolParentForm(tableName, pipeType);
        }

        protected override void PrepareConditions()
        {
            // The non-generic GetObjectsIdsToClear picks the entity type that matches the table.
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, GetObjectsIdsToClear()));
            if (_tableName == "SECOBS")
            {
                _conditions.Add(GetSecObsSectionTypeCondition());
            }
            
        }

        private string GetSecObsSectionTypeCondition()
        {
            // With type "SEC" this nests the inspection condition: OBS_Inspection_FK IN (SELECT
            // INS_PK FROM SECINSP WHERE INS_Section_FK IN (SELECT OBJ_PK FROM SECTION WHERE
            // OBJ_Type = 'SEC')).
            return $"OBS_Inspection_FK IN (SELECT INS_PK FROM SECINSP WHERE {InspectionClearCoordinateHandler.GetInspectionParentTypeCondition(_type)})";
        }

        private TORLATIX.App.ValvaRia.VX.FormBase GetObservationcontrolParentForm(string tableName, string pipeType = null)
        {
            if (tableName == "NODOBS")
            {
                return WCProject.CurrentProject.NodeForm as TORLATIX.App.ValvaRia.VX.FormBase;
            }
            if (pipeType == "LAT")
            {
                return WCProject.CurrentProject.LSForm as TORLATIX.App.ValvaRia.VX.FormBase;
            }

            return WCProject.CurrentProject.SectionForm as TORLATIX.App.ValvaRia.VX.FormBase;
        }

        private List<Guid> GetObjectsIdsToClear()
        {
            if(_tableName == "NODOBS")
            {
                return GetObjectsIdsToClear<NODOBS>();
            }
            return GetObjectsIdsToClear<SECOBS>();
        }

        protected override List<Guid> GetSelectedObjectIds()
        {
            // Uses the observation control's own multiselect check, not the main form's
            // multi-selection that the base uses.
            if (_form?.IsObservationsControlsMultiselectChecked != true)
            {
                return null;
            }
            return _form.GetChildObservationControlSelectedIds().ToList();
        }

        protected override List<Guid> GetObjectsIdsToClearFromFilter<T>()
        {
            var vxFilter = VxFilterProvider.VxFilter as VxFilter;
            // Unlike the base, active connected filters are not checked. Only this handler's own
            // filter conditions narrow the clear, and a null result adds no id condition.
            if (_filterQuery?.Conditions == null)
            {
                return null;
            }
            return vxFilter.PrepareQuery<T>(_tableName, _filterQuery, null).ExecuteKeyQuery();
        }
    }
}
