using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Helpers
{
    /// <summary>
    /// Embeds/reads the originating ValvaRia observation id inside the DORVOLIO "Remarks" field.
    /// </summary>
    public static class ValvaRiaObservationRemarksHelper
    {
        public const string ValvaRiaObservationIdTag = "[wcid:";

        /// <summary>
        /// Builds the Remarks value: the user memo first, followed by the tag carrying the
        /// ValvaRia observation id.
        /// </summary>
        public static string BuildRemarks(string memo, Guid observationId)
        {
            // The Guid is written in its default hyphenated form, e.g. "[wcid:0f8fc1a2-...]".
            string tag = $"{ValvaRiaObservationIdTag}{observationId}]";
            if (!string.IsNullOrEmpty(memo))
            {
                // The memo goes first, separated by one space; a null or empty memo yields just
                // the tag.
                return memo + " " + tag;
            }

            return tag;
        }

        /// <summary>
        /// Extracts the ValvaRia observation id from an DORVOLIO Remarks value, or null if not present.
        /// </summary>
        public static string ExtractValvaRiaObservationId(string remarks)
        {
            if (string.IsNullOrEmpty(remarks))
            {
                return null;
            }

            // Only the first tag counts, and it is found ignoring case.
            int start = remarks.IndexOf(ValvaRiaObservationIdTag, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
            {
                return null;
            }

            int idStart = start + ValvaRiaObservationIdTag.Length;
            // Takes the text up to the first ']' after the tag. It is returned unvalidated and may
            // be empty.
            int end = remarks.IndexOf(']', idStart);
            if (end < 0)
            {
                return null;
            }

            return remarks.Substring(idStart, end - idStart);
        }
    }
}
