/*
 * Nulls OBJ_Shape_WKT of sections of one type, SEC or LAT. It then nulls the shapes of those
 * sections' inspections through an inspection handler given the same ids.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia;
using static TORLATIX.ValvaRia.WCProject;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class SectionClearCoordinateHandler : BaseClearCoordinateHandler
    {
        private string _type;

        protected override string BaseSql => "UPDATE SECTION SET OBJ_Shape_WKT = NULL";

        protected override string IsClearableSql => "SELECT COUNT(1) FROM SECTION WHERE OBJ_Shape_WKT IS NOT NULL";

        protected override string FilteringColumn { get => "OBJ_PK"; }


        public SectionClearCoordinateHandler(string pipeType)
        {
            _tableName = "SECTION";
            _filterQuery = pipeType == "LAT" ? VxFilter.LateralActiveFilter : VxFilter.SectionActiveFilter;
            _type = pipeType;
            _form = pipeType == "LAT" ? WCProject.CurrentProject.LSForm as TORLATIX.App.ValvaRia.VX.FormBase : 
                WCProject.CurrentProject.SectionForm as TORLATIX.App.ValvaRia.VX.FormBase;
        }

        public override void ClearCoordinates()
        {
            // This must run first: its PrepareConditions sets _ids, which the inspection handler
            // takes. Null _ids there mean inspections of all sections of this type.
            base.ClearCoordinates();

            // clear inpsections also
            var inspectionClearHandler = new InspectionClearCoordinateHandler(_type, _ids);
            inspectionClearHandler.ClearCoordinates();
        }

        protected override void PrepareConditions()
        {
            // Kept in the field, not only in the condition, so ClearCoordinates can pass it on.
            _ids = GetObjectsIdsToClear<SECTION>();
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, _ids));
            _conditions.Add(GetSectionTypeCondition(_type));
            
        }

        private string GetSectionTypeCondition(string pipeType)
        {
            // Doubles single quotes; "LAT" gives OBJ_Type = 'LAT'.
            return $"OBJ_Type = '{pipeType?.Replace("'", "''")}'";
        }

    }
}
