namespace TORLATIX.ValvaRia.Database
{
    public abstract partial class Database
    {
        /// <summary>The separator of the fields of a stored connection string (schema;engine;source;database;...).</summary>
        public const string Separator1 = ";";
    }
}
