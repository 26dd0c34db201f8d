/*
 * Upload stages numbered implicitly 0 to 4, so the default is Started.
 */
namespace Web.CommonModels.Models
{
    public enum UploadState
    {
        Started,
        Succeeded,
        Failed,
        Cancelled,
        Abandoned
    }
}
