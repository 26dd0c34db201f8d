/*
 * Marks an export file as a report file and adds nothing to ExportFileModel.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class ReportFileModel : ExportFileModel
    {
    }
}
