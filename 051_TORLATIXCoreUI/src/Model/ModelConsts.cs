namespace TORLATIX.Core.UI.Model
{
    /// <summary>
    /// Constants are compiled into callers, so changing a value needs those callers rebuilt.
    /// </summary>
    public class ModelConsts
    {
        /// <summary>
        /// Name of the hidden multiple action column
        /// </summary>
        public const string MultipleActionColumn = "MultipleAction";

        /// <summary>
        /// Name of the hidden validation column
        /// </summary>
        public const string ValidationColumn = "Validation";
    }
}
