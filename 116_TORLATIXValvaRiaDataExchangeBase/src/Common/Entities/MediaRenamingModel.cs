/*
 * Pairs a media file's source name with its target name.
 */
namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class MediaRenamingModel
    {
        public string SourceName { get; set; }
        public string TargetName { get; set; }
    }
}
