/*
 * An empty model with no properties, bound as the root object of the processes report.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class WorkOrderProcessesModel
    {
        public WorkOrderProcessesModel()
        {
        }
    }
}
