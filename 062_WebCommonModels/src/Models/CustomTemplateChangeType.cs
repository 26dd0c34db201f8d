/*
 * Deleted is implicitly 2; default value 0 matches no member.
 */
namespace Web.CommonModels.Models
{
    public enum CustomTemplateChangeType
    {
        Created = 1,
        Deleted
    }
}
