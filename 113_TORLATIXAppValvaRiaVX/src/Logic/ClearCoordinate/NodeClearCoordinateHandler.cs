/*
 * Nulls both the WKT and the complex shape of nodes, limited to the node form's multi-selection,
 * else to rows matching the node filter, else applied to all nodes.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia;
using static TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class NodeClearCoordinateHandler : BaseClearCoordinateHandler
    {
        protected override string BaseSql => "UPDATE NODE SET OBJ_Shape_WKT = NULL, OBJ_Complex_Shape = NULL";

        protected override string IsClearableSql => "SELECT COUNT(1) FROM NODE WHERE OBJ_Shape_WKT IS NOT NULL";

        protected override string FilteringColumn { get => "OBJ_PK"; }


        public NodeClearCoordinateHandler()
        {
            _tableName = "NODE";
            // Filter and form are read once here, so the handler acts on their state at
            // construction.
            _filterQuery = VxFilter.NodeActiveFilter;
            _form = WCProject.CurrentProject.NodeForm as TORLATIX.App.ValvaRia.VX.FormBase;
        }

        protected override void PrepareConditions()
        {
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, GetObjectsIdsToClear<NODE>()));
        }
    }
}
