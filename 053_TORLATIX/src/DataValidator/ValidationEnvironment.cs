/*
 * Exposes one process-wide storage provider, which defaults to the local file system and can be
 * replaced through the setter.
 */
using TORLATIX.ValvaRia.DataValidator;

namespace DataValidator
{
    public class ValidationEnvironment
    {
        public static IStorageProvider StorageProvider { get; set; }
        static ValidationEnvironment()
        {
            StorageProvider = new LocalStorageProvider();
        }
    }
}
