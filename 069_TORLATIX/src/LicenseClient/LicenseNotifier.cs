/*
 * Turns licensing outcomes into WinForms dialogs. Most public methods pick a pair of translated
 * title and remark strings, format in a count, id, date or status code, and hand them to
 * ShowNotification. Three others instead open a selection dialog and return what the user chose.
 * ShowNotification finds an owner window through FindOwnerForm. It then shows a modal
 * NotificationForm centered on that owner, marshalled to the owner's thread when needed, or a
 * topmost screen-centered dialog when no owner exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Resources;
using TORLATIX.Net;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.UI;

namespace LicenseClient
{
    internal class LicenseNotifier : ILicenseState
    {
        private const string LogSource = "TORLATIX.Net.Net";
        /// <summary>
        /// Each text is resolved once through NetTranslation.Txt when the type is first
        /// initialized, and the static readonly fields keep that result for the life of the
        /// process.
        /// </summary>
        private static readonly string KeySelectionTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString825(), StringTable.LookupString826());
        private static readonly string KeySelectionRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString827(), StringTable.LookupString828());
        private static readonly string AccessDeniedTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString829(), StringTable.LookupString830());
        private static readonly string AccessDeniedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString831(), StringTable.LookupString832());
        private static readonly string LicenseExpiredTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString833(), StringTable.LookupString834());
        private static readonly string LicenseExpiredRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString835(), StringTable.LookupString836());
        private static readonly string LicenseStatusTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString837(), StringTable.LookupString838());
        private static readonly string LicenseStatusRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString839(), StringTable.LookupString840());
        private static readonly string RevalidationFailedTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString841(), StringTable.LookupString842());
        private static readonly string ConnectionFailedTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString843(), StringTable.LookupString844());
        private static readonly string OperationCancelledTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString845(), StringTable.LookupString846());
        private static readonly string OperationCompletedTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString847(), StringTable.LookupString848());
        private static readonly string OperationCancelledByIdRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString849(), StringTable.LookupString850());
        private static readonly string OperationCompletedByIdRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString851(), StringTable.LookupString852());
        private static readonly string OperationCompletedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString853(), StringTable.LookupString854());
        private static readonly string PreviousOperationRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString855(), StringTable.LookupString856());
        private static readonly string AutomaticOperationBlockedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString857(), StringTable.LookupString858());
        private static readonly string OperationLockedTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString859(), StringTable.LookupString860());
        private static readonly string OperationAlreadyRunningTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString861(), StringTable.LookupString862());
        private static readonly string InsufficientMaintenanceTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString863(), StringTable.LookupString864());
        private static readonly string InsufficientMaintenanceRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString865(), StringTable.LookupString866());
        private static readonly string DownloadLinkText = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString867(), StringTable.GetCachedString689());
        private static readonly string MultipleKeysSelectionTitle = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString868(), StringTable.LookupString869());
        private static readonly string LicenseInvalidRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString870(), StringTable.LookupString871());
        private static readonly string InvalidSignatureRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString872(), StringTable.LookupString873());
        private static readonly string InvalidRegistryModifiedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString874(), StringTable.LookupString875());
        private static readonly string InvalidDateModifiedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString876(), StringTable.LookupString877());
        private static readonly string InvalidExpiredRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString878(), StringTable.LookupString879());
        private static readonly string InvalidNotActiveRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString880(), StringTable.LookupString881());
        private static readonly string InvalidNotExistRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString882(), StringTable.LookupString883());
        private static readonly string InvalidHardwareIdChangedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString884(), StringTable.LookupString885());
        private static readonly string InvalidOnVirtualMachinesRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString886(), StringTable.LookupString887());
        private static readonly string UnknownErrorRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString888(), StringTable.LookupString889());
        private static readonly string UnknownErrorLocalizedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString890(), StringTable.LookupString891());
        private static readonly string UnsupportedVersionRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString892(), StringTable.LookupString893());
        private static readonly string MultiSeatsDeniedRemarks = NetTranslation.Txt(StringTable.LookupString788(), StringTable.LookupString894(), StringTable.LookupString895());

        /// <summary>
        /// Only shows the access-denied title and remarks; no state is changed here.
        /// </summary>
        public void ResetState()
        {
            ShowNotification(AccessDeniedTitle, AccessDeniedRemarks);
        }

        public void SetSessionCount(int small_ParameterAdd)
        {
            // A count of 1 or more is formatted into UnknownErrorRemarks, so 3 yields that text
            // with 3 in its placeholder. A count of 0 or below falls back to the fixed
            // UnknownErrorLocalizedRemarks.
            var writeTime = small_ParameterAdd >= 1 ? string.Format(UnknownErrorRemarks, small_ParameterAdd) : UnknownErrorLocalizedRemarks;
            ShowNotification(ConnectionFailedTitle, writeTime);
        }

        public void StoreLicenseInfo(string name, int count, DateTime expiry)
        {
            // The format arguments are count, name, and then the expiry as short date and short
            // time joined by the GetCachedString558 separator. The notice carries no link.
            ShowNotification(LicenseExpiredTitle, string.Format(LicenseExpiredRemarks, count, name, expiry.ToShortDateString() + StringTable.GetCachedString558() + expiry.ToShortTimeString()), null, null);
        }

        /// <summary>
        /// Blocks in a modal KeySelectionForm seeded with the licenses and the preselected key, and
        /// returns whatever SelectedKey holds once the dialog closes, however it was closed. The
        /// using block disposes the form on return.
        /// </summary>
        public string BuildPayload(Dictionary<string, string> licenses, string selectedKey)
        {
            using (var licenseSelectionForm = new KeySelectionForm(licenses, selectedKey))
            {
                licenseSelectionForm.Title = KeySelectionTitle;
                licenseSelectionForm.Remarks = KeySelectionRemarks;
                licenseSelectionForm.ShowDialog();
                return licenseSelectionForm.SelectedKey;
            }
        }

        /// <summary>
        /// Adds a reason line for each listed failure status, followed by the GetCachedString558
        /// separator, and then appends the numeric code. For example, InvalidExpired yields
        /// InvalidExpiredRemarks, the separator, and then LicenseStatusRemarks formatted with the
        /// enum's integer value. A status with no case gets only the code line.
        /// </summary>
        private string GetStatusRemarks(LicenseStatus status)
        {
            var remarksInvalid = string.Empty;

            switch (status)
            {
                case LicenseStatus.Invalid:
                    remarksInvalid += LicenseInvalidRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidSignature:
                    remarksInvalid += InvalidSignatureRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidRegistryModified:
                    remarksInvalid += InvalidRegistryModifiedRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidDateModified:
                    remarksInvalid += InvalidDateModifiedRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidExpired:
                    remarksInvalid += InvalidExpiredRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidNotActive:
                    remarksInvalid += InvalidNotActiveRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidNotExist:
                    remarksInvalid += InvalidNotExistRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidHardwareIdChanged:
                    remarksInvalid += InvalidHardwareIdChangedRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidNotAllowedOnVirtualMaschines:
                    remarksInvalid += InvalidOnVirtualMachinesRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidUnSupportedVersion:
                    remarksInvalid += UnsupportedVersionRemarks + StringTable.GetCachedString558();
                    break;
                case LicenseStatus.InvalidMultiSeatsDenied:
                    remarksInvalid += MultiSeatsDeniedRemarks + StringTable.GetCachedString558();
                    break;
            }

            // Runs for every status, including those with no case above, so the code line is
            // always present.
            remarksInvalid += string.Format(LicenseStatusRemarks, (int)status);
            return remarksInvalid;
        }

        /// <summary>
        /// Shows the composed reason and status code under the license status title.
        /// </summary>
        public void SetStatus(LicenseStatus status)
        {
            var remarks = this.GetStatusRemarks(status);
            ShowNotification(LicenseStatusTitle, remarks, null, null);
        }

        /// <summary>
        /// ClearCache, SaveState and ShowGenericNotice each show only a title with empty remarks;
        /// none of them touches a cache or stored state.
        /// </summary>
        public void ClearCache()
        {
            ShowNotification(OperationLockedTitle, string.Empty, null, null);
        }

        public void SaveState()
        {
            ShowNotification(OperationAlreadyRunningTitle, string.Empty, null, null);
        }

        public void ShowGenericNotice()
        {
            ShowNotification(RevalidationFailedTitle, string.Empty, null, null);
        }

        public void SetAliasFlag(string id, bool preview)
        {
            // The id fills the cancelled-by-id template. When preview is true,
            // PreviousOperationRemarks is appended after it.
            ShowNotification(OperationCancelledTitle, string.Format(OperationCancelledByIdRemarks, id) + (preview ? PreviousOperationRemarks : string.Empty), null, null);
        }

        public void ShowUnsupportedServerVersion(string id, bool preview)
        {
            // Uses the cancelled title with the completed-by-id remarks. The preview flag appends
            // the same extra remark as in SetAliasFlag.
            ShowNotification(OperationCancelledTitle, string.Format(OperationCompletedByIdRemarks, id) + (preview ? PreviousOperationRemarks : string.Empty), null, null);
        }

        public void SetAliasMode(bool preview)
        {
            // Follows the same preview suffix rule, under the completed title and without an id.
            ShowNotification(OperationCompletedTitle, OperationCompletedRemarks + (preview ? PreviousOperationRemarks : string.Empty), null, null);
        }

        public void LoadState()
        {
            // Reuses the connection-failed title that SetSessionCount also uses, here with the
            // automatic-operation-blocked remarks.
            ShowNotification(ConnectionFailedTitle, AutomaticOperationBlockedRemarks, null, null);
        }

        public void SetLicenseAlias(string text = "")
        {
            // The link target falls back in order: the argument, then
            // Net.InsufficientMaintenanceDownloadUrl, then the string-table default. At each step,
            // null and empty both count as absent.
            var url = !string.IsNullOrEmpty(text) ? text : !string.IsNullOrEmpty(TORLATIX.Net.Net.InsufficientMaintenanceDownloadUrl) ? TORLATIX.Net.Net.InsufficientMaintenanceDownloadUrl : StringTable.LookupString824();
            // This is the only notice that passes a link, labelled with DownloadLinkText.
            ShowNotification(InsufficientMaintenanceTitle, InsufficientMaintenanceRemarks, url, DownloadLinkText);
        }

        public string FormatSessionList(string customerId, IReadOnlyList<AvailableSessionModel> licenses)
        {
            // Shows a modal SessionSelectionForm and returns its LicenseId after the form closes.
            var licenseSelectionForm = new SessionSelectionForm(customerId, licenses);
            licenseSelectionForm.ShowDialog();
            return licenseSelectionForm.LicenseId;
        }

        public IReadOnlyList<int> ResolveFeatureIds(Func<IReadOnlyList<QuantityFeature>> getQuantityFeatures, IReadOnlyList<int> featureIds)
        {
            // The getter delegate is handed to the form rather than called here. The form's
            // FeatureIds after it closes is the result.
            var featureSelectionForm = new FeaturesSelectionForm(getQuantityFeatures, featureIds);
            featureSelectionForm.ShowDialog();
            return featureSelectionForm.FeatureIds;
        }

        private void ShowNotification(string title, string remarks, string linkUrl = null, string linkText = null)
        {
            // The owner is looked up on the calling thread, reading Form.ActiveForm and
            // Application.OpenForms there, before any marshalling; Show captures the result.
            Form ownerForm = FindOwnerForm();

            void Show()
            {
                // The form is built inside Show, so when Show is marshalled the form is created,
                // shown and disposed on the owner's thread.
                using (var notificationForm = new NotificationForm())
                {
                    notificationForm.Title = title;
                    notificationForm.Remarks = remarks;
                    notificationForm.LinkUrl = linkUrl;
                    notificationForm.LinkText = linkText;

                    // With an owner, the dialog is modal to it and centered over it. Without one,
                    // the dialog is centered on screen and set topmost so it stays above other
                    // windows.
                    if (ownerForm != null)
                    {
                        notificationForm.StartPosition = FormStartPosition.CenterParent;
                        notificationForm.ShowDialog(ownerForm);
                        return;
                    }

                    notificationForm.StartPosition = FormStartPosition.CenterScreen;
                    notificationForm.TopMost = true;
                    notificationForm.BringToFront();
                    notificationForm.ShowDialog();
                }
            }

            // When the owner belongs to another thread, Show is queued with BeginInvoke and this
            // method returns at once without waiting for the user. Otherwise the dialog blocks the
            // caller until it is closed. With no owner, Show runs on the calling thread, whatever
            // thread that is.
            if (ownerForm != null && ownerForm.InvokeRequired)
            {
                ownerForm.BeginInvoke(new Action(Show));
                return;
            }

            Show();
        }

        /// <summary>
        /// Picks an owner in falling priority: the active form, then the first visible modal form,
        /// then any visible form. Each of these checks skips disposed forms and forms whose type
        /// name is in the excluded list. The method returns null only when no form is open at all.
        /// </summary>
        internal static Form FindOwnerForm()
        {
            // These type names come from the string table. Forms of these types are never chosen
            // by the first three checks.
            string[] notificationFormTypeNames = new[]
            {
                StringTable.LookupString896(),
                StringTable.LookupString897(),
                StringTable.GetCachedString690()
            };

            // Try the currently active Form first
            Form active = Form.ActiveForm;
            if (active != null && active.Visible && !active.IsDisposed && !notificationFormTypeNames.Contains(active.GetType().Name))
            {
                return active;
            }
            // Then try visible modal forms
            Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !f.IsDisposed && !notificationFormTypeNames.Contains(f.GetType().Name));

            if (modal != null)
            {
                return modal;
            }
            // Then try any visible form (non-modal windows)
            Form anyVisible = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !f.IsDisposed && !notificationFormTypeNames.Contains(f.GetType().Name));

            // If nothing qualifies, the fallback below returns the first open form without any of
            // the visibility, disposal or type-name checks.
            if (anyVisible != null)
            {
                return anyVisible;
            }
            // Finally, try the first open form
            return Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
        }
    }
}
