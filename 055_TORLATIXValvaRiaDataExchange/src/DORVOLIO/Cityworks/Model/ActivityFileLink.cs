/*
 * Carries a file link for an activity: the inherited attachment details plus the activity's id,
 * its AttachmentType kind and a path.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class ActivityFileLink : AttachmentExtendedBase
    {
        public string ActivitySid { get; set; }
        public CityworksEnums.AttachmentType ActivityType { get; set; }
        public string Path { get; set; }
    }
}
