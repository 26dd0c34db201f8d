using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Helpers
{
    /// <summary>
    /// Helper class for managing attachments when importing Cartegraph inspections.
    /// </summary>
    public static class CartegraphAttachmentsHelper
    {
        private static readonly ILogger _logger = Logger.Get("CartegraphAttachmentsHelper", VXComponent.DataExchange);

        #region Attachment Duplicate Prevention

        /// <summary>
        /// Removes such attachments from the local Cartegraph inspection whose AttachmentField
        /// already exists in the server Cartegraph inspection's attachments, to prevent
        /// duplicate creation in Cartegraph which causes "Item with Same Key" MERGE INTO failures.
        /// </summary>
        public static void RemoveExistingAttachments(cgSewerMains_cgInspectionsClass localCgInspection, cgSewerMains_cgInspectionsClass existingCgInspectionOnServer)
        {
            // The setter lambda dereferences localCgInspection without a null check; it only runs
            // when the local list is non-empty, which already implies a non-null inspection.
            RemoveExistingAttachmentsCore(
                localCgInspection?.cgSewerMains_cgInspections_cgAttachmentsClass,
                existingCgInspectionOnServer?.cgSewerMains_cgInspections_cgAttachmentsClass,
                a => a.AttachmentField,
                () => localCgInspection.cgSewerMains_cgInspections_cgAttachmentsClass = null,
                localCgInspection?.IDField);
        }

        /// <summary>
        /// Removes such attachments from the local Cartegraph inspection whose AttachmentField
        /// already exists in the server Cartegraph inspection's attachments, to prevent
        /// duplicate creation in Cartegraph which causes "Item with Same Key" MERGE INTO failures.
        /// </summary>
        public static void RemoveExistingAttachments(cgStormPipes_cgInspectionsClass localCgInspection, cgStormPipes_cgInspectionsClass existingCgInspectionOnServer)
        {
            RemoveExistingAttachmentsCore(
                localCgInspection?.cgStormPipes_cgInspections_cgAttachmentsClass,
                existingCgInspectionOnServer?.cgStormPipes_cgInspections_cgAttachmentsClass,
                a => a.AttachmentField,
                () => localCgInspection.cgStormPipes_cgInspections_cgAttachmentsClass = null,
                localCgInspection?.IDField);
        }

        /// <summary>
        /// Internal helper — performs the actual deduplication logic shared by both overloads.
        /// </summary>
        private static void RemoveExistingAttachmentsCore<T>(
            List<T> localAttachments,
            List<T> serverAttachments,
            Func<T, string> getField,
            Action setToNull,
            string inspectionId)
            where T : class
        {
            // With nothing local, there is nothing to drop, and an existing null list stays null.
            if (localAttachments == null || localAttachments.Count == 0)
                return;

            // Server values are trimmed and compared case-insensitively, so " a.JPG" on the server
            // matches "a.jpg" locally. Null entries and blank fields are ignored.
            var existingAttachmentFields = new HashSet<string>(
                (serverAttachments ?? new List<T>())
                    .Where(a => a != null && !string.IsNullOrWhiteSpace(getField(a)))
                    .Select(a => getField(a).Trim()),
                StringComparer.OrdinalIgnoreCase);

            // If the server holds no usable fields, the local list is left as it is, including an
            // empty-list check further down.
            if (existingAttachmentFields.Count == 0)
                return;

            // The names are collected before removal only for the log message; duplicates such as
            // "a.jpg" and "A.JPG" are logged once.
            var removedFields = localAttachments
                .Where(a => a != null
                    && !string.IsNullOrWhiteSpace(getField(a))
                    && existingAttachmentFields.Contains(getField(a).Trim()))
                .Select(a => getField(a)?.Trim())
                .Where(s => !string.IsNullOrEmpty(s))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            if (removedFields.Count > 0)
            {
                // This uses the same predicate as the selection above so the logged names and the
                // removed items stay in step. Local items with blank fields are always kept.
                localAttachments.RemoveAll(a => a != null
                    && !string.IsNullOrWhiteSpace(getField(a))
                    && existingAttachmentFields.Contains(getField(a).Trim()));

                _logger.Info(
                    $"Removed {removedFields.Count} attachment(s) from local inspection (ID={inspectionId ?? "(no id)"}): " +
                    $"{string.Join(", ", removedFields)}");
            }

            // An emptied list becomes null on the inspection rather than an empty collection; this
            // is reached only after at least one removal, since an empty list returns early.
            if (!localAttachments.Any())
                setToNull();
        }

        #endregion
    }
}
