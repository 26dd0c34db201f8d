/*
 * Sixteen notification kinds numbered implicitly from ProjectAssignedToUser = 0 to ProjectCopied =
 * 15; inserting or reordering members shifts the number of every later member.
 */
namespace Web.CommonModels.Models
{
    public enum UserNotificationType
    {
        ProjectAssignedToUser,
        ProjectDetachedFromUser,
        ProjectUploaded,
        ProjectUploadFailed,
        ProjectDeleted,
        StorageLowSpace,
        TrialLicenseAboutExpire,
        CompanyAccountWillBeDeleted,
        CompanyAccountDeleted,
        SubscriptionCompleted,
        SubscriptionCancelled,
        SubscriptionPaymentTaken,
        SubscriptionPaymentNotTaken,
        SubscriptionNotProlonged,
        BulkSubscriptionLicenseAboutExpire,
        ProjectCopied
    }
}
