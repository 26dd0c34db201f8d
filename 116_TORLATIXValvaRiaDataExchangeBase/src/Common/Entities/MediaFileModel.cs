/*
 * Marks an export file as a media file and adds nothing to ExportFileModel.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class MediaFileModel : ExportFileModel
    {
    }
}
