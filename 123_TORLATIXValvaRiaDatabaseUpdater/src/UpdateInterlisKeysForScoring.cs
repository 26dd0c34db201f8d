/*
 * Rewrites stored SECTION usage, SECTION type and NODE type values into keys via translation
 * functions from InterlisKeyValueMapper, but only for columns that hold values longer than one
 * character. IsUpdateRequired checks the three columns in turn and stops at the first whose
 * longest value exceeds one character. The public PerformUpdate repeats that length check for each
 * column on its own, collects that column's distinct values and hands them to the private
 * overload. The private overload normalizes each value, translates it and issues one raw UPDATE
 * per changed value.
 */
using TORLATIX.ValvaRia.Business.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public class UpdateInterlisKeysForScoring
    {
        public static bool IsUpdateRequired(UserDatabase userDatabase)
        {
            // A longest value of one character or less counts as already converted, so the next
            // column is tried; for example usage values of length 1 send the check on to
            // OBJ_SectionType.
            int maxLen = GetMaxLength(userDatabase.Entity.SECTION
                                              .Where(t => t.OBJ_Usage != null)
                                              .Select(t => t.OBJ_Usage.Length));
            if (maxLen <= 1)
            {
                maxLen = GetMaxLength(userDatabase.Entity.SECTION
                                                  .Where(t => t.OBJ_SectionType != null)
                                                  .Select(t => t.OBJ_SectionType.Length));
                if (maxLen <= 1)
                {
                    maxLen = GetMaxLength(userDatabase.Entity.NODE
                                                      .Where(t => t.OBJ_NodeType != null)
                                                      .Select(t => t.OBJ_NodeType.Length));
                }
            }

            return maxLen > 1;
        }

        private static int GetMaxLength(IQueryable<int> query)
        {
            // Max over an empty int sequence throws, so an empty or all-null column is reported as
            // length 0 instead.
            if (!query.Any())
            {
                return 0;
            }

            return query.Max();
        }

        private static void PerformUpdate(UserDatabase userDatabase, string[] existingEntries, Func<string, string> valueToKeyTranslation, string table, string field)
        {
            // Null and empty entries from the Distinct query are skipped; the translation only
            // ever sees normalized text.
            foreach (string v in existingEntries)
            {
                if (string.IsNullOrEmpty(v))
                {
                    continue;
                }

                string normalized = NormalizeValue(v);
                string replaceValue = valueToKeyTranslation(normalized);
                // The update runs only when the translation changes the normalized text; if it
                // returns the normalized value unchanged, the raw value is left alone even when
                // normalizing altered it.
                if (replaceValue != normalized)
                {
                    // Table and field names are concatenated into the SQL, and the values go in as
                    // parameters; the WHERE matches the original stored text v, so every row
                    // holding exactly that value gets the new key.
                    userDatabase.Entity.ExecuteStoreCommand("UPDATE " + table + " SET " + field + " = @p0 WHERE " + field + " = @p1", replaceValue, v);
                }
            }
        }

        private static string NormalizeValue(string value)
        {
            if (value != null)
            {
                // Only the listed lowercase accented letters are replaced; for example "à l'eau"
                // becomes "a_l_eau", while uppercase accented letters pass through unchanged.
                value = value.Replace(" ", "_").Replace("'", "_").Replace("ä", "a").Replace("à", "a").Replace("ö", "o")
                    .Replace("ü", "u").Replace("é", "e").Replace("è", "e");
            }

            return value;
        }

        public static void PerformUpdate(UserDatabase userDatabase)
        {
            if (GetMaxLength(userDatabase.Entity.SECTION
                                            .Where(t => t.OBJ_Usage != null)
                                            .Select(t => t.OBJ_Usage.Length)) > 1)
            {
                string[] existingEntries = userDatabase.Entity.SECTION.Select(t => t.OBJ_Usage).Distinct().ToArray();
                PerformUpdate(userDatabase, existingEntries, InterlisKeyValueMapper.ImportTranslationOBJUsage, "SECTION", "OBJ_Usage");
            }

            if (GetMaxLength(userDatabase.Entity.SECTION
                                            .Where(t => t.OBJ_SectionType != null)
                                            .Select(t => t.OBJ_SectionType.Length)) > 1)
            {
                // OBJ_SectionType and OBJ_NodeType are both translated with
                // ImportTranslationOBJxType.
                string[] existingEntries = userDatabase.Entity.SECTION.Select(t => t.OBJ_SectionType).Distinct()
                    .ToArray();
                PerformUpdate(userDatabase, existingEntries, InterlisKeyValueMapper.ImportTranslationOBJxType, "SECTION", "OBJ_SectionType");
            }

            if (GetMaxLength(userDatabase.Entity.NODE
                                            .Where(t => t.OBJ_NodeType != null)
                                            .Select(t => t.OBJ_NodeType.Length)) > 1)
            {
                string[] existingEntries = userDatabase.Entity.NODE.Select(t => t.OBJ_NodeType).Distinct().ToArray();
                PerformUpdate(userDatabase, existingEntries, InterlisKeyValueMapper.ImportTranslationOBJxType, "NODE", "OBJ_NodeType");
            }
        }
    }
}
