/*
 * Holds the coded key/value entries of one Kandis block of a given sequence type. Overloads turn
 * dates and decimals into text and skip null values, and all entries pass through one filter that
 * stores only the first value per key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.TvKandis.Entities
{
    public class Block
    {
        public SequenceBlock Sequence { get; private set; }

        public Dictionary<string, string> Codes { get; private set; }

        public Block(SequenceBlock sequence)
        {
            Sequence = sequence;
            Codes = new Dictionary<string, string>();
        }

        public void AddEntryCode(string key, string value)
        {
            // Entries are kept only when the sequence value cast to byte is at most 9. The first
            // value for a key wins, and later values for the same key are silently ignored. Null
            // or empty strings are stored as given.
            if ((byte)Sequence <= 9 && !Codes.ContainsKey(key))
            {
                Codes.Add(key, value);
            }
        }

        public void AddEntryCode(string key, DateTime? value, bool time)
        {
            // A null date adds no entry at all. A set date becomes two-digit day and month and a
            // four-digit year, separated by dots.
            if (value.HasValue)
            {
                AddEntryCode(key, value.Value.ToString("dd.MM.yyyy"));
            }
        }

        public void AddEntryCode(string key, decimal? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            // The invariant culture always uses '.' as the decimal separator, so 12.5m becomes
            // "12.5" on any machine.
            AddEntryCode(key, value.Value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
