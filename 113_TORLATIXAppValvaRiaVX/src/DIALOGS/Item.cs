/*
 * Holds an identifier, a key and a count; ToString shows the key, or an empty string when it is
 * null.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    internal class Item
    {
        public Guid Id { get; set; }
        public string Key { get; set; }
        public int InspectionCount { get; set; }

        public override string ToString()
        {
            return Key ?? string.Empty;
        }
    }

}
