/*
 * Describes one stored object by its key, size and modification time.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    internal class StorageObject
    {
        public string Key { get; set; }
        public long Size { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
