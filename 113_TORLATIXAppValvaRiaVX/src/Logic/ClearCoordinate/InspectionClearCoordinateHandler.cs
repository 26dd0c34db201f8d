/*
 * Nulls INS_Shape_WKT in SECINSP for inspections of the given section ids whose parent section has
 * the given type; the section handler builds it with the ids it cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class InspectionClearCoordinateHandler : BaseClearCoordinateHandler
    {
        private string _type;

        protected override string BaseSql => "UPDATE SECINSP SET INS_Shape_WKT = NULL";

        protected override string IsClearableSql => "SELECT COUNT(1) FROM SECINSP WHERE INS_Shape_WKT IS NOT NULL";

        protected override string FilteringColumn { get => "INS_Section_FK"; }

        public InspectionClearCoordinateHandler(string parentSectionType, IEnumerable<Guid> ids)
        {
            // Null ids stay null and add no id condition, leaving only the type condition.
            _ids = ids?.ToList();
            _type = parentSectionType;
        }

        protected override void PrepareConditions()
        {
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, _ids));
            _conditions.Add(GetInspectionParentTypeCondition(_type));
        }

        public static string GetInspectionParentTypeCondition(string pipeType)
        {
            // Single quotes are doubled. "LAT" gives INS_Section_FK IN (SELECT OBJ_PK FROM SECTION
            // WHERE OBJ_Type = 'LAT'). The observation handler reuses this condition.
            return $"INS_Section_FK IN (SELECT OBJ_PK FROM SECTION WHERE OBJ_Type = '{pipeType?.Replace("'", "''")}')";
        }
    }
}
