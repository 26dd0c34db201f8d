namespace TORLATIX.ValvaRia.Database
{
    /// <summary>The options of Insert/Update/Delete under the names the settings store passes them (the databases' default, commit at once).</summary>
    public static class DataServiceChannels
    {
        public const int DataUpdate = Database.COMMIT;

        public const int DataDelete = Database.COMMIT;
    }

    public partial class UserDatabase
    {
        /// <summary>The options of Insert/Update under the names the work order import passes them (the default, commit at once).</summary>
        public static class UpdateOption
        {
            public const int CheckFindState = COMMIT;
        }
    }
}
